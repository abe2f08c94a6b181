/*
 * Holds three Gen2 record counts that the card readers use to size their record loops. Read takes
 * them as three consecutive unsigned 16-bit values.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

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
            NoOfGNSSADRecords = noGnss;
            NoOfSpecificConditionRecords = noSpec;
            NoOfCardVehicleUnitRecords =noVehUnits;
        }

        public static Gen2ApplicationIdentification Read(PackedAlignedReader r)
        {
            // The order on the card is GNSS, then specific conditions, then vehicle units. Each
            // count lies between 0 and 65535, so the int cast never overflows.
            var noGnss = (int)r.ReadUInt16();
            var noSpec = (int)r.ReadUInt16();
            var noVehUnits = (int)r.ReadUInt16();
            return new Gen2ApplicationIdentification(noGnss, noSpec, noVehUnits);
        }
    }
}
