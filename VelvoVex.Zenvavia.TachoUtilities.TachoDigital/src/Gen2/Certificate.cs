/*
 * Holds certificate bytes and shows them as Base64. With a size it reads a profile first and then
 * the rest of that size; without one it reads r.Length bytes.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class Certificate
    {
        [System.Xml.Serialization.XmlIgnore]
        public byte[] Val;
        public string ValString
        {
            // Val is ignored in XML, so this Base64 text is what is written; a null Val throws.
            get { return System.Convert.ToBase64String(Val); }
            // The setter discards its value, so deserialising does not restore Val.
            set { }
        }

        public CertificateProfile CertificateProfile;

        public Certificate()
        { }

        public static Certificate Read(PackedAlignedReader r, int? size = null)
        {
            var c = new Certificate();
            if (size.HasValue)
            {
                var pos = (int)r.Position;
                c.CertificateProfile = CertificateProfile.Read(r);

                // Example: size 204 and a profile taking 10 bytes leaves 194 bytes for Val.
                var read = (int)r.Position - pos;
                c.Val = r.ReadBytes(size.Value - read);
            }
            else
            {
                c.Val = r.ReadBytes((int)r.Length);
            }
            return c;
        }

        public override string ToString()
        {
            return string.Format("[Certificate:{0}]", ValString);
        }
    }
}
