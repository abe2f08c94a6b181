using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Android: CertificateAuthorityReference,iOS: MemberStateCertificateAuthorityReference, Tacho:CertificateAuthorityReference
	/// The concatenation of the certificate content type(1B) and the length of the Certificate Authority KID (1B):
	/// 1B 1B 8B
	/// </summary>
	public class CertificateAuthorityReference : Shared.CertificateContentBase
	{
		/// <summary>
		/// Id of the certificate holder of the certificate used to verify this certificate: Id of the signer, and the extended serial nr of the signer:
		/// 2B 3B 8B 8B
		/// </summary>
		public Shared.CertificationAuthorityKID CertificationAuthorityKID;

		public CertificateAuthorityReference ()
		{ 
		}

		/// <summary>
		/// Reads the 1-byte content type, then the 1-byte size, then the authority key identifier,
		/// in stream order.
		/// </summary>
		public static CertificateAuthorityReference Read (PackedAlignedReader r)
		{
			CertificateAuthorityReference certificateAuthetificationReference = new CertificateAuthorityReference ();

			// Enum.ToObject does not check the byte, so a value outside CertificateContentType is
			// kept as an undefined enum value.
			certificateAuthetificationReference.RecordType = (Shared.CertificateContentType)Enum.ToObject (typeof(Shared.CertificateContentType), r.ReadByte ());
			// The size is stored but not used here; the key identifier reads its own fixed length.
			certificateAuthetificationReference.RecordSize = r.ReadByte ();
			certificateAuthetificationReference.CertificationAuthorityKID = Shared.CertificationAuthorityKID.Read (r);

			return certificateAuthetificationReference;
		}
	}
}
