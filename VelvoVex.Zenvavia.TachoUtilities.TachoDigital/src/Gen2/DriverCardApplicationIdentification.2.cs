/*
 * Combines the shared application identification with the card counts and Gen2 counts for a driver
 * card. Read takes the three parts from the reader in a fixed order and merges them into one
 * object.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class DriverCardApplicationIdentification : VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ApplicationIdentification
    {
        public CardApplicationIdentification CardAIFields;
        public Gen2ApplicationIdentification Gen2Fields;

        public DriverCardApplicationIdentification() : base()
        {

        }

        public DriverCardApplicationIdentification(
            TachoDigital.Shared.ApplicationIdentification appid,
            CardApplicationIdentification cardai,
            Gen2ApplicationIdentification gen2)
                : base()
        {
            // Only the card type and the structure version are copied from the shared part.
            this.TypeOfTachographCardId = appid.TypeOfTachographCardId;
            this.CardStructureVersion = appid.CardStructureVersion;
            this.CardAIFields = cardai;
            this.Gen2Fields = gen2;
        }

        /// <summary>
        /// Each part reads from where the previous one stopped, so changing the call order would
        /// misread every later field.
        /// </summary>
        public static DriverCardApplicationIdentification Read(PackedAlignedReader r)
        {
            var appid = TachoDigital.Shared.ApplicationIdentification.Read(r);
            var cai = CardApplicationIdentification.Read(r);
            var gen2 = Gen2ApplicationIdentification.Read(r);

            return new DriverCardApplicationIdentification(appid, cai, gen2);
        }


    }
}
