/*
 * Driver card identification: the shared card identification read as a driver card, followed by
 * the driver card holder block, in that order.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class DriverCardIdentification : Identification
	{
		#region Serialised Fields
    public DriverCardHolderIdentification DriverCardHolderIdentification;
		#endregion
		
		#region Consructors
		public DriverCardIdentification()
		{
		}
		
		public new static DriverCardIdentification Read(PackedAlignedReader r)
		{
			var e = new DriverCardIdentification();
			
			e.CardIdentification = CardIdentification.Read(r, EquipmentTypeCode.DriverCard);
    	e.DriverCardHolderIdentification = DriverCardHolderIdentification.Read(r);
			
			return e;
		}
    
		#endregion    
	}
}
