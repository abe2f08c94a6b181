/*
 * Reads ECC certificate body content: base.Read first, then RecordSize bytes into a private field
 * that XmlSerializer skips.
 */
using Shared = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class ECCCertificateBody : Shared.CertificateContentBase
    {
        private byte[] Data;

        public ECCCertificateBody()
        {
        }

        public override void Read(PackedAlignedReader r, int? length)
        {
            base.Read(r, length);

            Data = r.ReadBytes(RecordSize);
        }
    }
}
