/*
 * Reads the overspeeding event list: a one-byte count, then that many VuOverSpeedingEventRecord
 * entries read back to back from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;		
    /// <summary>
    /// VU.Overview - Vehicle Unit Data Block: VuOverSpeedingEventData 
    /// </summary>
    public class VuOverSpeedingEventData {
        [XmlAttribute]
        public Int32 noOfVuOverSpeedingEvents;
        [XmlArrayItem(typeof(TachoDigital.VuOverSpeedingEventRecord))]
        public List<VuOverSpeedingEventRecord> vuOverSpeedingEventRecords;
        public VuOverSpeedingEventData() { }
        public static VuOverSpeedingEventData Read(PackedAlignedReader r) {
            VuOverSpeedingEventData v = new VuOverSpeedingEventData();
            // At most 255 events; zero leaves an empty list and reads nothing more.
            v.noOfVuOverSpeedingEvents = r.ReadByte();
            v.vuOverSpeedingEventRecords = new List<VuOverSpeedingEventRecord>(v.noOfVuOverSpeedingEvents);
            for (int i=0; i < v.noOfVuOverSpeedingEvents; i++) {
                VuOverSpeedingEventRecord rec = VuOverSpeedingEventRecord.Read(r);
                v.vuOverSpeedingEventRecords.Add(rec);
            }
            return v;
        }
    }
} // namespace
