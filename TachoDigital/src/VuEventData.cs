/*
 * Reads the VU event list: a one-byte count, then that many VuEventRecord entries read in order
 * from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    /// <summary>
    /// Vu Events Data.
    /// </summary>
    public class VuEventData {
        [XmlAttribute]
        public Int32 noOfVuEvents;
        [XmlArrayItem(typeof(TachoDigital.VuEventRecord))]
        public List<VuEventRecord> vuEventRecords;
        public VuEventData() { }
        public static VuEventData Read(PackedAlignedReader r) {
            VuEventData v = new VuEventData();
            // At most 255 events; zero gives an empty list.
            v.noOfVuEvents = r.ReadByte();
            v.vuEventRecords = new List<VuEventRecord>(v.noOfVuEvents);
            for (int i=0; i < v.noOfVuEvents; i++) {
                VuEventRecord rec = VuEventRecord.Read(r);
                v.vuEventRecords.Add(rec);
            }
            return v;
        }
    }  
} // namespace
