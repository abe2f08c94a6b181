/*
 * Holds a distance read from a packed reader as one unsigned 16-bit number and written to XML as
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
	public class Distance {
		[XmlAttribute] public uint val;

		// Parameterless constructor required for XML serialization
		public Distance() {}

		private Distance(uint c) {
			val = c;
		}

		public static new TachoDigital.Distance Read(TachoDigital.PackedAlignedReader r) {
			// Widened from UInt16 to uint, so the stored value stays between 0 and 65535.
			uint v = r.ReadUInt16();
			return new TachoDigital.Distance(v);
		}
	}
}
