/*
 * Parses the holder block of a control card: the control body's name and address, the holder's
 * surname and first names, and a two-character preferred language code, read back to back from the
 * same reader.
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
	public class ControlCardHolderIdentification {
		public TachoDigital.Name controlBodyName;
		public TachoDigital.Address controlBodyAddress;
		public TachoDigital.HolderName cardHolderName;
		[XmlAttribute] public string cardHolderPreferredLanguage;

		// Parameterless constructor required for XML serialization
		public ControlCardHolderIdentification() {}

		public static TachoDigital.ControlCardHolderIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.ControlCardHolderIdentification o = new TachoDigital.ControlCardHolderIdentification();
			o.controlBodyName = TachoDigital.Name.Read(r);
			o.controlBodyAddress = TachoDigital.Address.Read(r);
			o.cardHolderName = TachoDigital.HolderName.Read(r);
			// Two bytes decoded with code page number 1 as mapped by the reader, and cut at the
			// first NUL character, so an all-NUL field becomes an empty string.
			o.cardHolderPreferredLanguage = r.ReadString(2, 1);
			return o;
		}
	}
}
