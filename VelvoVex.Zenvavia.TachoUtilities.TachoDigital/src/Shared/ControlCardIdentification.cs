/*
 * Control card identification: the shared card identification read as a control card, then the
 * control card holder block, consumed from the reader in that order.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class ControlCardIdentification : Identification
	{
		#region Serialised Fields
    public ControlCardHolderIdentification controlCardHolderIdentification;
		#endregion
		
		#region Consructors
		public ControlCardIdentification()
		{
		}
    
    public new static ControlCardIdentification Read(PackedAlignedReader r)
    {
    	var e = new ControlCardIdentification();
    	
    	e.CardIdentification = CardIdentification.Read(r, EquipmentTypeCode.ControlCard);
    	e.controlCardHolderIdentification = ControlCardHolderIdentification.Read(r);
			
			return e;
    }
    
		#endregion		
	}
}
