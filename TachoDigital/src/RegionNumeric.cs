/*
 * Holds a one-byte region code read from a packed reader, stored as an enum and written to XML as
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
	public class RegionNumeric
	{
		[XmlAttribute] public TachoDigital.RegionNumericCode val;

		// Parameterless constructor required for XML serialization
		public RegionNumeric() {}

		public static TachoDigital.RegionNumeric Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.RegionNumeric o = new TachoDigital.RegionNumeric();
			// Any byte value is accepted; codes without a named member remain raw numbers.
			o.val = (TachoDigital.RegionNumericCode) r.ReadByte();
			return o;
		}
	}
}
