/*
 * Holds a session key as two 8-byte parts, A then B, read straight from the packed reader.
 */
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
	public class TDesSessionKey {
		public byte[] tDesKeyA;
		public byte[] tDesKeyB;

		// Parameterless constructor required for XML serialization
		public TDesSessionKey() {}

		public static TachoDigital.TDesSessionKey Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.TDesSessionKey o = new TachoDigital.TDesSessionKey();
			// Sixteen bytes in all; the bytes are stored as read, with no key object built.
			o.tDesKeyA = r.ReadBytes(8);
			o.tDesKeyB = r.ReadBytes(8);
			return o;
}	}	}
