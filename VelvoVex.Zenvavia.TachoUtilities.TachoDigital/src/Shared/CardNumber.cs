/*
 * Reads a 16-character card number with code page 1 and returns a driver or owner subclass
 * depending on the card type: only DriverCard yields CardNumberDriver, and every other type yields
 * CardNumberOwner. The index properties read fixed positions 14 and 15 of that value.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class CardNumber
  {
    #region Serialised Fields
    [XmlAttribute]
    public string Val;
    #endregion

		#region Constructors
		public CardNumber()
		{
		}
		
		public static CardNumber Read(PackedAlignedReader r)
    {
    	return Read(r, EquipmentTypeCode.DriverCard);
    }

		public static CardNumber Read(PackedAlignedReader r, EquipmentTypeCode cardType)
		{
			CardNumber c;
    	if (cardType == EquipmentTypeCode.DriverCard)
    	{
    		c = new CardNumberDriver();
    	}
    	else
    	{
    		c = new CardNumberOwner();
    	}
    	c.Val = r.ReadString(16, 1);
    	return c;
		}
		#endregion
   
    public string CardReplacementIndex 
    {
    	get
    	{
    		// An empty Val gives an empty index; a non-empty value needs at least 15 characters
    		// here and 16 for the renewal index, or Substring throws.
    		return Val.Length>0 ? Val.Substring(14,1) : string.Empty;
    	}
    }
    public string CardRenewalIndex 
    {
    	get
    	{
    		return Val.Length>0 ? Val.Substring(15,1) : string.Empty;
    	}
    }
    
    public override string ToString()
    {
    	return string.Format("[CardNumber:{0}, CardReplacementIndex={1}, CardRenewalIndex={2}]",Val,CardReplacementIndex, CardRenewalIndex);
    }
  }
}
