/*
 * Decodes a certificate's content from a packed stream in a fixed order. The fields are a profile
 * identifier byte, the authority key identifier, the holder authorisation, an end-of-validity date
 * and time, the holder key identifier and the public key. Each field is read by its own type's
 * Read, so the stream advances by the sum of their sizes and the call order must match the byte
 * layout.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class CertificateContent
    {
        [XmlAttribute]
        public Byte CertificateProfileIdentifier;
        public KeyIdentifier CertificationAuthorityReference;
        public CertificateHolderAuthorisation CertificateHolderAuthorisation;
        public TimeReal CertificateEndOfValidity;
        public KeyIdentifier CertificateHolderReference;
        public PublicKey PublicKey;

        public CertificateContent () {}

        public static  CertificateContent Read (PackedAlignedReader r) {
            CertificateContent certificateContent = new CertificateContent ();
            certificateContent.CertificateProfileIdentifier = r.ReadByte ();
            certificateContent.CertificationAuthorityReference = KeyIdentifier.Read (r);
            certificateContent.CertificateHolderAuthorisation = CertificateHolderAuthorisation.Read (r);
            // Read as a full date and time, unlike the date-only form used for daily activity
            // records.
            certificateContent.CertificateEndOfValidity = TimeReal.Read (r, TimeReal.ETimeLength.DateTime);
            certificateContent.CertificateHolderReference = KeyIdentifier.Read (r);
            certificateContent.PublicKey = PublicKey.Read (r);
            return certificateContent;
        }

        public override string ToString ()
        {
            // Leaves out the public key. It calls ToString on each other member, so an object with
            // unset fields, as from the parameterless constructor, throws here.
            return String.Format("[Certificate Content: CertificateProfileIdentifier-{0}, CertificationAuthorityReference={1}, CertificateHolderAuthorisation={2}, CertificateEndOfValidity={3},CertificateHolderReference={4}]", this.CertificateProfileIdentifier.ToString(), this.CertificationAuthorityReference.ToString(), this.CertificateHolderAuthorisation.ToString(), this.CertificateEndOfValidity.ToString(), this.CertificateHolderReference.ToString());
        }

    }
}
