/*
 * Reads a control card holder block in fixed order: control body name, control body address, the
 * holder's surname and first names, then a two-character preferred language decoded with code page
 * 1. The reads must stay in this order because each one advances the shared reader.
 */
using System.Xml.Serialization;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class ControlCardHolderIdentification
	{
		#region Serialised Fields		
    public Name ControlBodyName;
    public Address ControlBodyAddress;
    public HolderName CardHolderName;
    [XmlAttribute]
    public string CardHolderPreferredLanguage;
		#endregion
    
		#region Consructors
		public ControlCardHolderIdentification()
		{
		}
		
		public static  ControlCardHolderIdentification Read(PackedAlignedReader r)
		{
    	var t = new ControlCardHolderIdentification();
    	t.ControlBodyName = Name.Read(r);    	
    	t.ControlBodyAddress = Address.Read(r);
    	t.CardHolderName = HolderName.Read(r);
    	t.CardHolderPreferredLanguage = r.ReadString(2, 1);
			return t;
		}
		#endregion
		
		public override string ToString()
		{
			// Throws if any of the three parts is null.
			return string.Format("[ControlCardHolderIdentification: ControlBodyName={0}, ControlBodyAddress={1}, CardHolderName={2}, CardHolderPreferredLanguage={3}]", ControlBodyName.ToString(), ControlBodyAddress.ToString(), CardHolderName.ToString(), CardHolderPreferredLanguage);
		}				
	}
}
