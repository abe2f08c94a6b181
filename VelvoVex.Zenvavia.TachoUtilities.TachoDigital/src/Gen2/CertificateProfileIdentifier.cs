using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Android: CertificateProfileIdentifier, iOS: MemberStateCertificateFileIdentifier, (Describes the format of a member state certificate).
	/// </summary>
	public class CertificateProfileIdentifier : Shared.CertificateContentBase
	{
		/// <summary>
		/// Raw data 
		/// </summary>
		[XmlElement()]
		private byte[] Data;

		public CertificateProfileIdentifier()
		{
		}

		public override void Read(PackedAlignedReader r, int? length)
		{
			// The header's RecordSize gives the byte length of the data that follows, so the
			// header must be read before the data.
			base.Read(r);

			// Data
			Data = r.ReadBytes(RecordSize);
		}
	}
}
