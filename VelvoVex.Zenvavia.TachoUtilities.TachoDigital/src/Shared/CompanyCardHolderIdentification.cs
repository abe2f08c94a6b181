/*
 * Reads a company card holder block in fixed order: company name, company address, then a
 * two-character preferred language decoded with code page 1. Each read advances the shared reader,
 * so the order must match the data.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CompanyCardHolderIdentification
	{
		#region Serialised Fields
    public Name CompanyName;
    public Address CompanyAddress;
    [XmlAttribute]
    public string CardHolderPreferredLanguage;

		#endregion
		
		#region Consructors
		public CompanyCardHolderIdentification()
		{
		}
		
		public static CompanyCardHolderIdentification Read(PackedAlignedReader r)
		{
			var t = new CompanyCardHolderIdentification();
			t.CompanyName = Name.Read(r);
			t.CompanyAddress = Address.Read(r);
			t.CardHolderPreferredLanguage = r.ReadString(2, 1);
			return t;
		}
		#endregion
		
		public override string ToString()
		{
			// Throws if the name or address is null, as on an instance built with the
			// parameterless constructor and never read.
			return string.Format("[CompanyCardHolderIdentification: CompanyName={0}, CompanyAddress={1},CardHolderPreferredLanguage={2}]", CompanyName.ToString(), CompanyAddress.ToString(), CardHolderPreferredLanguage);
		}		
	}
}
