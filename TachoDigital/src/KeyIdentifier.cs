/*
 * Parses a key identifier as three consecutive parts: an extended serial number, a certificate
 * request id and a certification authority key id.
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
	public class KeyIdentifier {
		public TachoDigital.ExtendedSerialNumber extendedSerialNumber;
		public TachoDigital.CertificateRequestID certificateRequestID;
		public TachoDigital.CertificationAuthorityKID certificationAuthorityKID;

		// Parameterless constructor required for XML serialization
		public KeyIdentifier() {}

		public static TachoDigital.KeyIdentifier Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.KeyIdentifier o = new TachoDigital.KeyIdentifier();
			// Order matters: each Read consumes its bytes from the shared reader, so swapping two
			// calls would misparse both parts.
			o.extendedSerialNumber = TachoDigital.ExtendedSerialNumber.Read(r);
			o.certificateRequestID = TachoDigital.CertificateRequestID.Read(r);
			o.certificationAuthorityKID = TachoDigital.CertificationAuthorityKID.Read(r);
			return o;
		}
	}
}
