/*
 * Parses a driver card holder block: the holder's surname and first names, the birth date as BCD
 * year, month and day, and a two-character preferred language code, in that byte order.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class DriverCardHolderIdentification {
		public TachoDigital.HolderName cardHolderName;
		public TachoDigital.Datef cardHolderBirthDate;
		[XmlAttribute] public string cardHolderPreferredLanguage;

		// Parameterless constructor required for XML serialization
		public DriverCardHolderIdentification() {}

		public static TachoDigital.DriverCardHolderIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.DriverCardHolderIdentification o = new TachoDigital.DriverCardHolderIdentification();
			o.cardHolderName = TachoDigital.HolderName.Read(r);
			o.cardHolderBirthDate = TachoDigital.Datef.Read(r);
			// Decoded with code page number 1 as mapped by the reader and cut at the first NUL
			// character.
			o.cardHolderPreferredLanguage = r.ReadString(2, 1);
			return o;
		}
	}
}
