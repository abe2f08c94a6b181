/*
 * Parses a certificate profile by reading its parts one after another from a single
 * PackedAlignedReader and keeping each in a public field. The static Read creates the instance,
 * has each part consume its bytes in sequence, and returns the filled profile, so the order of the
 * read calls decides which bytes each part receives.
 */
using Shared = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// A profile made with the public constructor leaves every field null until Read assigns it.
    /// </summary>
    public class CertificateProfile
    {
        public Gen2.ECCCertificate ECCCertificate;
        public Gen2.ECCCertificateBody ECCCertificateBody;
        public Gen2.CertificateProfileIdentifier CertificateProfileIdentifier;
        public Gen2.CertificateAuthorityReference CertificateAuthorityReference;
        public Gen1.CertificateHolderAuthorisation CertificateHolderAuthorisation;
        public Shared.PublicKey PublicKey;
        public Gen2.CertificateHolderReference CertificateHolderReference;
        public Gen2.CertificateEffectiveDate CertificateEffectiveDate;
        public Gen2.CertificateExpirationDate CertificateExpirationDate;

        public CertificateProfile()
        {
        }

        /// <summary>
        /// Reads the profile parts in fixed byte order. Certificate.Read sizes Val from how far
        /// this advances, so any change in bytes consumed here changes Val's length.
        /// </summary>
        public static CertificateProfile Read(PackedAlignedReader r)
        {
            CertificateProfile cp = new CertificateProfile();

            var newECCCertificate = new ECCCertificate();
            // The lengths 2, 2 and 1 are passed to the first three parts. The parts after the
            // authority reference pass null.
            newECCCertificate.Read(r, (int?)2);
            cp.ECCCertificate = newECCCertificate;

            var newECCCertificateBody = new ECCCertificateBody();
            newECCCertificateBody.Read(r, (int?)2);
            cp.ECCCertificateBody = newECCCertificateBody;

            var newCertificateProfileIdentifier = new CertificateProfileIdentifier();
            newCertificateProfileIdentifier.Read(r, (int?)1);
            cp.CertificateProfileIdentifier = newCertificateProfileIdentifier;

            // The authority reference comes back from its own static Read, while the parts around
            // it are created first and then read in place.
            cp.CertificateAuthorityReference = CertificateAuthorityReference.Read(r);

            // The holder authorisation uses the Gen1 type, so a change to that reader also shifts
            // the bytes left for the key, holder reference and dates.
            var cha = new Gen1.CertificateHolderAuthorisation();
            cha.Read(r, null);
            cp.CertificateHolderAuthorisation = cha;
            var key = new Shared.PublicKey();
            key.Read(r, null);
            cp.PublicKey = key;
            var r2 = new CertificateHolderReference();
            r2.Read(r, null);
            cp.CertificateHolderReference = r2;
            var r3 = new CertificateEffectiveDate();
            r3.Read(r, null);
            cp.CertificateEffectiveDate = r3;
            var r4 = new CertificateExpirationDate();
            r4.Read(r, null);
            cp.CertificateExpirationDate = r4;

            // On return the reader sits just past the expiration date.
            return cp;
        }
    }
}
