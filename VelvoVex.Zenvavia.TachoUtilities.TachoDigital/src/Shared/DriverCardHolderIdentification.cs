/*
 * Reads a driver card holder block in fixed order: surname and first names, the birth date as BCD
 * digits, then a two-character preferred language decoded with code page 1.
 */
using System.Xml.Serialization;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class DriverCardHolderIdentification
	{
		#region Serialised Fields		
    public HolderName CardHolderName;
    public Datef CardHolderBirthDate;
    [XmlAttribute]
    public string CardHolderPreferredLanguage;    
		#endregion
    
		#region Consructors
		public DriverCardHolderIdentification()
		{
		}
		
		public static DriverCardHolderIdentification Read(PackedAlignedReader r)
		{
			var d = new DriverCardHolderIdentification();
			
  		d.CardHolderName = HolderName.Read(r);
  		d.CardHolderBirthDate = Datef.Read(r);
  		d.CardHolderPreferredLanguage = r.ReadString(2, 1);    	

  		return d;
		}
			
		#endregion
		
		public override string ToString()
		{
			// The birth date appears through Datef.Val, which joins its digit strings with dashes;
			// any null part throws.
			return string.Format("[DriverCardHolderIdentification: CardHolderName={0}, CardHolderBirthDate={1}, CardHolderPreferredLanguage={2}]", CardHolderName.ToString(), CardHolderBirthDate.Val, CardHolderPreferredLanguage.ToString());
		}				
	}
}
