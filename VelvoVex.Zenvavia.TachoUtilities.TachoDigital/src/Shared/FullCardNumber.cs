/*
 * Reads a card type, an issuing member state and a card number, with the card type choosing the
 * card number subclass. For a null card all three are still read, so the reader moves past the
 * whole field, and the nation and number are blanked afterwards.
 */
using System.Xml.Serialization;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class FullCardNumber
	{
		#region Serialised Fields		
    public EquipmentType CardType;
    public NationNumeric CardIssuingMemberState;
    /// <summary>
    /// The two XmlElement attributes let the serialiser write either card number subclass under
    /// this field.
    /// </summary>
    [XmlElement(typeof(CardNumberDriver))]
    [XmlElement(typeof(CardNumberOwner))]
    public CardNumber CardNumber;

		#endregion 
    
		#region Constructors
		public FullCardNumber()
		{
		}
		
		public static FullCardNumber Read(PackedAlignedReader r)
		{
			var c = new FullCardNumber();
			c.CardType = EquipmentType.Read(r);
			
			// Note - if null card, there is no subsequent information
			c.CardIssuingMemberState = NationNumeric.Read(r);
			c.CardNumber = CardNumber.Read(r, c.CardType.Val);
			
			if (c.CardType.Val == EquipmentTypeCode.NullCard)
			{
				// Blank out other values
				c.CardIssuingMemberState.Val = NationNumericCode.No_information_available;
				c.CardNumber.Val=string.Empty;
			}
			return c;
		}
		#endregion


		public override string ToString()
		{
			return string.Format("[FullCardNumber: CardType={0}, CardIssuingMemberState={1}, CardNumber={2}] \r\n", CardType.ToString(), CardIssuingMemberState.ToString(), CardNumber.ToString());
		}		

  }
}
