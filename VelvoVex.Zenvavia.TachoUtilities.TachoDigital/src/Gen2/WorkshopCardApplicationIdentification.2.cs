/*
 * Extends the shared application identification with card counts, Gen2 counts and a calibration
 * record count for workshop cards. Read pulls the parts in stream order, and ToString lists all of
 * them.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class WorkshopCardApplicationIdentification
        : VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ApplicationIdentification
    {
        public CardApplicationIdentification CardAIFields;
        public Gen2ApplicationIdentification Gen2Fields;

        /// <summary>
        /// A single byte on the card, so the value lies between 0 and 255.
        /// </summary>
        [XmlAttribute]
        public int NoOfCalibrationRecords;

        public WorkshopCardApplicationIdentification()
        {
        }

        public WorkshopCardApplicationIdentification(
            TachoDigital.Shared.ApplicationIdentification appid,
            CardApplicationIdentification cardai,
            Gen2ApplicationIdentification gen2,
            int noCalib
            )
           : base()
        {
            this.TypeOfTachographCardId = appid.TypeOfTachographCardId;
            this.CardStructureVersion = appid.CardStructureVersion;
            this.CardAIFields = cardai;
            this.Gen2Fields = gen2;
            this.NoOfCalibrationRecords = noCalib;
        }

        public static WorkshopCardApplicationIdentification Read(PackedAlignedReader r)
        {
            var appid = TachoDigital.Shared.ApplicationIdentification.Read(r);
            var cai = CardApplicationIdentification.Read(r);
            // The calibration count sits between the card fields and the Gen2 fields; reading it
            // anywhere else would shift all three Gen2 counts by one byte.
            var noCalib = (int)r.ReadByte();
            var gen2 = Gen2ApplicationIdentification.Read(r);

            // Arguments are passed in constructor order, which differs from read order: the
            // calibration count comes last here.
            return new WorkshopCardApplicationIdentification(appid, cai, gen2,noCalib);
        }

        public override string ToString()
        {
            return string.Format("WorkshopCardApplicationIdentification: TypeOfTachographCardId={0}, CardStructureVersion={1}, CardAIFields={2}, Gen2Fields={3}, NoOfCalibrationRecords={4}",
            	TypeOfTachographCardId.ToString(),
            	CardStructureVersion.ToString(),
            	CardAIFields.ToString(),
            	Gen2Fields.ToString(),
            	NoOfCalibrationRecords.ToString());
        }
    }
}
