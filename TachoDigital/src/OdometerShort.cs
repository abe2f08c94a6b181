/*
 * Holds an odometer reading taken as a three-byte unsigned value.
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
	public class OdometerShort {
		[XmlAttribute] public uint val;

		// Parameterless constructor required for XML serialization
		public OdometerShort() {}

		public static TachoDigital.OdometerShort Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.OdometerShort o = new TachoDigital.OdometerShort();
			// Three bytes, high byte first in both shown readers, so the value is 0 to 16777215;
			// bytes 0x01 0x00 0x00 give 65536.
			o.val = r.ReadUInt24();
			return o;
		}
	}
}
