/*
 * Reads one tagged card file from a card image: a 2-byte ID, a 1-byte appendix, a 2-byte length
 * and then that many data bytes. When nothing follows the header, the file keeps null data and
 * carries a note instead, which CombinedCard.Read copies into the card's notes.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class CardFile
    {
        internal CardFileID ID;
        internal byte Appendix;
        /// <summary>
        /// Raw bytes are left out of XML output. signature is filled in later, when the signature
        /// file with the same ID is read.
        /// </summary>
        [XmlIgnore]
        public byte[] data;
        [XmlIgnore]
        public byte[] signature;

        public CardFile()
        {
            //For XML Serialisation
        }

        private CardFile(CardFileID ID, byte Appendix, byte[] data)
        {
            this.ID = ID;
            this.Appendix = Appendix;
            this.data = data;
            cardFileNotes = "";
        }

        public override string ToString()
        {
            return string.Format("<Card File Id='{0}' Appendix='{1}' DataLen='{2}' Nortes='{3}' >", ID, Appendix, data == null ? 0 : data.Length, cardFileNotes);
        }

        public string cardFileNotes;

        public static CardFile Read(PackedAlignedReader r)
        {
            CardFileID id = (CardFileID)r.ReadUInt16();

            byte appendix = r.ReadByte();

            int len = r.ReadUInt16();

            if (r.Position == r.Length)
            {
                var x = new CardFile(id, appendix, null);
                x.cardFileNotes += "Missing data after card file header";
                return x;
            }

            byte[] data = r.ReadBytes(len);

            return new CardFile(id, appendix, data);
        }
    }
}
