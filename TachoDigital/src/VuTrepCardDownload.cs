/*
 * Reads a card-download block by letting Card.Read parse the card data, then optionally reads a
 * 128-byte signature.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.
    /// </summary>
    public class VuTrepCardDownload : VuTrep {
        /// <summary>
        /// XmlSerializer writes card as a DriverCard or WorkshopCard element, chosen by the runtime
        /// type of the object Card.Read returns.
        /// </summary>
        [XmlElement(typeof(TachoDigital.DriverCard))]
        [XmlElement(typeof(TachoDigital.WorkshopCard))]
        public Card card;
        public VuTrepCardDownload() { }
        public static VuTrepCardDownload Read(PackedAlignedReader r, bool readSig) {
            VuTrepCardDownload v = new VuTrepCardDownload();
            v.card = Card.Read(r);
            if (readSig)
                v.signature = r.ReadBytes(0x80);
            return v;
        }
    }   
} // namespace
