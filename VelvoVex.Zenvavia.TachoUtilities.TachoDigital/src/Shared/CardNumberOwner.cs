/*
 * Owner form of a card number: characters 0-12 are the owner identification and character 13 is
 * the consecutive index. For "ABCDEFGHIJKLMNOP" that gives "ABCDEFGHIJKLM" and "N", while "O" and
 * "P" are the base class's replacement and renewal indexes.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CardNumberOwner : CardNumber
	{			
		#region Consructors
		public CardNumberOwner()
		{
		}
    
    public new static CardNumberOwner Read(PackedAlignedReader r)
    {
    	return (CardNumberOwner)CardNumber.Read(r, EquipmentTypeCode.WorkshopCard);
    }
    
		#endregion
    
    public string OwnerIdentification 
    {
    	get
    	{
    		return Val.Length>0 ? Val.Substring(0,13) : string.Empty;
    	}
    }
    public string CardConsecutiveIndex 
    {
    	get
    	{
    		return Val.Length>0 ? Val.Substring(13,1) : string.Empty;
    	}
    }
    
    public override string ToString()
    {
    	return string.Format("[CardNumberOwner: OwnerIdentification={0}, CardConsecutiveIndex={1}]",OwnerIdentification,CardConsecutiveIndex);
    }
		
    
	}
}
