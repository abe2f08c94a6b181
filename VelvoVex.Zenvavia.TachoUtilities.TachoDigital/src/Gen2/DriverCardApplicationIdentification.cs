/*
 * Holds a driver card's ApplicationIdentification file, parsed in three consecutive parts: the
 * common type and structure fields, the card record counts in CardAIFields, and the Gen2 record
 * counts in Gen2Fields.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class DriverCardApplicationIdentification
        : Shared.ApplicationIdentification
    {
        public Shared.CardApplicationIdentification CardAIFields;
        public Gen2ApplicationIdentification Gen2Fields;

        public DriverCardApplicationIdentification() { }

        /// <summary>
        /// Copies only the type code and structure version from appid; the appid object itself is
        /// not kept.
        /// </summary>
        public DriverCardApplicationIdentification(
            Shared.ApplicationIdentification appid,
            Shared.CardApplicationIdentification cardai, 
            Gen2ApplicationIdentification gen2
            )
        {
            TypeOfTachographCardId = appid.TypeOfTachographCardId;
            CardStructureVersion = appid.CardStructureVersion;
            CardAIFields = cardai;
            Gen2Fields = gen2;
        }

        /// <summary>
        /// Reads the parts in file order; reordering these calls would shift every later field.
        /// </summary>
        public static DriverCardApplicationIdentification Read(PackedAlignedReader r)
        {
            Shared.ApplicationIdentification appid =
                Shared.ApplicationIdentification.Read(r);

            Shared.CardApplicationIdentification cardai =
                Shared.CardApplicationIdentification.Read(r);

            Gen2ApplicationIdentification dcai = Gen2ApplicationIdentification.Read(r);

            return new DriverCardApplicationIdentification(appid, cardai,
                                                            dcai);
        }
    }
}
