/*
 * Reads the daily work-period places: a one-byte count, then that many
 * VuPlaceDailyWorkPeriodRecord entries, each a card number followed by a place record.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    /// <summary>
    /// Vu Place Daily Work Period Data.
    /// </summary>
    public class VuPlaceDailyWorkPeriodData {
        [XmlAttribute]
        public Int32 noOfPlaceRecords;
        [XmlArrayItem(typeof(TachoDigital.VuPlaceDailyWorkPeriodRecord))]
        public List<VuPlaceDailyWorkPeriodRecord> vuPlaceDailyWorkPeriodRecords;
        public VuPlaceDailyWorkPeriodData() { }
        public static VuPlaceDailyWorkPeriodData Read(PackedAlignedReader r) {
            VuPlaceDailyWorkPeriodData v = new VuPlaceDailyWorkPeriodData();
            // At most 255 records; zero leaves an empty list and reads nothing more.
            v.noOfPlaceRecords = r.ReadByte();
            v.vuPlaceDailyWorkPeriodRecords = new List<VuPlaceDailyWorkPeriodRecord>(v.noOfPlaceRecords);
            for (int i=0; i < v.noOfPlaceRecords; i++) {
                VuPlaceDailyWorkPeriodRecord vuPDWP = VuPlaceDailyWorkPeriodRecord.Read(r);
                v.vuPlaceDailyWorkPeriodRecords.Add(vuPDWP);
            }
            return v;
        }
    } 
} // namespace
