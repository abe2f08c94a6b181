/*
 * Base for card identifications, holding the shared CardIdentification part. Read picks the
 * subclass reader from the equipment type: company, control, driver and workshop cards each have
 * one. Any other type, including a null card, throws.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class Identification
  {
    #region Serialised Fields
    public CardIdentification CardIdentification;
    #endregion
    
		#region Constructors    
    public Identification()
    {
    }
    
    public static Identification Read(PackedAlignedReader r, EquipmentTypeCode e)
    {
    	switch (e)
    	{
    		case EquipmentTypeCode.CompanyCard: 
    			return CompanyCardIdentification.Read(r);
				case EquipmentTypeCode.ControlCard: 
    			return ControlCardIdentification.Read(r);
				case EquipmentTypeCode.DriverCard:
    			return DriverCardIdentification.Read(r);
				case EquipmentTypeCode.WorkshopCard: 
					return WorkshopCardIdentification.Read(r);
    		default:
					throw new DigitalTachoException("Unknown card type decoding identification");
    	}
    	
    }
    #endregion
    
    
  }
}
