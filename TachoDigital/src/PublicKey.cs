/*
 * Holds an RSA public key as raw byte arrays, read as a fixed 128-byte modulus followed by an
 * 8-byte public exponent.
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
	public class PublicKey {
		public byte[] rSAKeyModulus;
		public byte[] rsaKeyPublicExponent;

		// Parameterless constructor required for XML serialization
		public PublicKey() {}

		public static TachoDigital.PublicKey Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.PublicKey o = new TachoDigital.PublicKey();
			// Stored as read, with no conversion to a numeric key or key object.
			o.rSAKeyModulus = r.ReadBytes(128);
			o.rsaKeyPublicExponent = r.ReadBytes(8);
			return o;
		}
	}
}
