/*
 * Driver form of a card number, whose first 14 characters are the driver identification.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CardNumberDriver : CardNumber
	{
    
		#region Constructors
		public CardNumberDriver()
		{
		}
		
		public string DriverIdentification
		{
			// Requires at least 14 characters; there is no empty-value guard.
			get { return Val.Substring(0, 14); }
		}
    
    public new static CardNumberDriver Read(PackedAlignedReader r)
    {
    	// The cast holds because the base Read builds a CardNumberDriver for DriverCard.
    	return (CardNumberDriver)CardNumber.Read(r, EquipmentTypeCode.DriverCard);
    }
    
		#endregion
		
    public override string ToString()
    {
    	return string.Format("[CardNumberDriver: DriverIdentification={0}]",DriverIdentification);
    }
		    
	}
}
