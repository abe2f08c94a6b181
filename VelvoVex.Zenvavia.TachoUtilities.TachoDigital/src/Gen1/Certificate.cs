using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    // A Certificate is issued to identify the public key of a DT or DE.
    // TREP 0x05 G2v1 2.2.5.2.5, G1 A_0212   
    // used as the CertificateOfOriginal files for the cardz
    public class Certificate
    {
        [XmlIgnore]
        public byte[] Val;
        /// <summary>
        /// Serializers see the raw bytes as base64 through this property, since Val is ignored in
        /// XML. The empty setter means deserializing never restores Val.
        /// </summary>
        public string ValString
        {
            get { return System.Convert.ToBase64String(Val); }
            set { }
        }

        public Certificate() { }

        public static Certificate Read(PackedAlignedReader r)
        {
            Certificate certificate = new Certificate();
            // Fixed 194-byte block with no length prefix, so the read consumes exactly that much.
            certificate.Val = r.ReadBytes(194);
            return certificate;
        }
    }
}
