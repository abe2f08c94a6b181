/*
 * Holds the three Gen2 record counts of an ApplicationIdentification file, serialised as XML
 * attributes.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class Gen2ApplicationIdentification
    {
        [XmlAttribute]
        public int NoOfGNSSADRecords { get; set; }
        [XmlAttribute]
        public int NoOfSpecificConditionRecords { get; set; }
        [XmlAttribute]
        public int NoOfCardVehicleUnitRecords { get; set; }

        public Gen2ApplicationIdentification() { }

        public Gen2ApplicationIdentification(int noGnss, int noSpec, int noVehUnits)
        {
            NoOfGNSSADRecords = noGnss; // 2
            NoOfSpecificConditionRecords = noSpec; // 2
            NoOfCardVehicleUnitRecords = noVehUnits; // 2
        }

        /// <summary>
        /// Reads three 16-bit counts back to back, in the order GNSS, specific conditions, vehicle
        /// units; the card readers pass each one as the record count for its matching file.
        /// </summary>
        public static Gen2ApplicationIdentification Read(PackedAlignedReader r)
        {
            int noGnss = (int)r.ReadUInt16();
            int noSpec = (int)r.ReadUInt16();
            int noVehUnits = (int)r.ReadUInt16();

            return new Gen2ApplicationIdentification(noGnss, noSpec, noVehUnits);
        }
    }
}
