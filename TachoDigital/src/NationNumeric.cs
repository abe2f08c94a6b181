/*
 * Holds a one-byte nation code read from a packed reader, stored as an enum and written to XML as
 * an attribute.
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
	public class NationNumeric {
		[XmlAttribute] public TachoDigital.NationNumericCode val;

		// Parameterless constructor required for XML serialization
		public NationNumeric() {}

		public static TachoDigital.NationNumeric Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.NationNumeric o = new TachoDigital.NationNumeric();
			// Unknown bytes are kept as raw enum values rather than rejected.
			o.val = (TachoDigital.NationNumericCode) r.ReadByte();
			return o;
		}
	}
}
