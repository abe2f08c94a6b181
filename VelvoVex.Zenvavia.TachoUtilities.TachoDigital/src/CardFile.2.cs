/*
 * Holds one raw file block from a card image: its ID, appendix byte, payload, an optional
 * signature and free-text notes about problems found while reading.
 */
using System.Diagnostics;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class CardFile
    {
        public CardFile()
        {
        }

        public string cardFileNotes;

        internal CardFileID ID;

        /// <summary>
        /// Even values carry data and odd values a signature; CombinedCard.Read routes 0/1 to
        /// generation 1 and 2/3 to generation 2.
        /// </summary>
        internal byte Appendix;

        internal byte[] data;

        /// <summary>
        /// Left empty by Read; CombinedCard.Read fills it from the following odd-appendix block
        /// with the same ID.
        /// </summary>
        internal byte[] signature;

        private CardFile(CardFileID ID, byte Appendix, byte[] data)
        {
            this.ID = ID;
            this.Appendix = Appendix;
            this.data = data;
            this.cardFileNotes = "";
        }

        [DebuggerStepThrough]
        public override string ToString()
        {
            return string.Format("<Card File Id='{0}' Appendix='{1}' DataLen='{2}' Nortes='{3}' >", new object[]
            {
                this.ID,
                this.Appendix,
                this.data.Length,
                this.cardFileNotes
            });
        }

        /// <summary>
        /// The header is a 2-byte ID, a 1-byte appendix and a 2-byte length; if the stream ends
        /// right after it, the file gets null data and a note instead of a payload read.
        /// </summary>
        public static CardFile Read(PackedAlignedReader r)
        {
            CardFileID id = (CardFileID)r.ReadUInt16();
            byte appendix = r.ReadByte();
            int length = (int)r.ReadUInt16();

            if (r.Position == r.Length)
            {
                CardFile cardfile = new CardFile(id, appendix, null);
                cardfile.cardFileNotes += "Missing data after card file header";
                return cardfile;
            }
            byte[] data = r.ReadBytes(length);
            return new CardFile(id, appendix, data);
        }
    }
}
