/*
 * Holds a workshop card's ApplicationIdentification file, read in this order: the common fields,
 * the card record counts, a one-byte calibration record count and the Gen2 counts.
 * WorkshopCard.Read uses these values as sizes for its file reads.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class WorkshopCardApplicationIdentification
        : Shared.ApplicationIdentification
    {
        public Shared.CardApplicationIdentification CardAIFields;
        public Gen2ApplicationIdentification Gen2Fields;
		[XmlAttribute]
		public int NoOfCalibrationRecords;

        public WorkshopCardApplicationIdentification() { }

        /// <summary>
        /// Keeps only the type code and structure version of appid, not the object itself.
        /// </summary>
        public WorkshopCardApplicationIdentification(
			Shared.ApplicationIdentification appid,
            Shared.CardApplicationIdentification cardai, 
            Gen2ApplicationIdentification gen2, int noCalib
            )
        {
        	TypeOfTachographCardId = appid.TypeOfTachographCardId;
			CardStructureVersion = appid.CardStructureVersion;
            CardAIFields = cardai;
            Gen2Fields = gen2;
            NoOfCalibrationRecords = noCalib; // 1
        }

        public static WorkshopCardApplicationIdentification Read(PackedAlignedReader r)
        {
            Shared.ApplicationIdentification appid =
                Shared.ApplicationIdentification.Read(r);

            Shared.CardApplicationIdentification cardai =
                Shared.CardApplicationIdentification.Read(r);

            // The calibration count is one byte between the card counts and the Gen2 counts;
            // reading it at any other point would misalign the three Gen2 values.
            int noCalib = (int)r.ReadByte();

            Gen2ApplicationIdentification workcai = Gen2ApplicationIdentification.Read(r);

            return new WorkshopCardApplicationIdentification(appid, cardai,
                                                             workcai, noCalib);
        }

        /// <summary>
        /// Calls ToString on each part, so CardAIFields and Gen2Fields must be set, as Read sets
        /// them.
        /// </summary>
        public override string ToString()
        {
			return
				string.Format(
                    "WorkshopCardApplicationIdentification: TypeOfTachographCardId={0}, CardStructureVersion={1}, CardAIFields={2}, Gen2Fields={3}, NoOfCalibrationRecords={4}",
						TypeOfTachographCardId.ToString(),
						CardStructureVersion.ToString(),
						CardAIFields.ToString(),
						Gen2Fields.ToString(),
						NoOfCalibrationRecords.ToString()
                );
        }
    }
}
