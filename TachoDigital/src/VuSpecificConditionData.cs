/*
 * Reads the specific-condition list: a 16-bit count, then that many SpecificConditionRecord
 * entries read in order from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Collections.Generic;
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VUSpecificConditionData
    /// </summary>
    public class VuSpecificConditionData {
        [XmlAttribute]
        public Int32 noOfSpecificConditionRecords;
        [XmlArrayItem(typeof(TachoDigital.SpecificConditionRecord))]
        public List<SpecificConditionRecord> specificConditionRecords;
        public VuSpecificConditionData() { }
        public static VuSpecificConditionData Read(PackedAlignedReader r) {
            VuSpecificConditionData v = new VuSpecificConditionData();
            // The count ranges from 0 to 65535; zero leaves an empty list and reads nothing more.
            v.noOfSpecificConditionRecords = r.ReadUInt16();
            v.specificConditionRecords = new List<SpecificConditionRecord>(v.noOfSpecificConditionRecords);
            for (int i=0; i < v.noOfSpecificConditionRecords; i++) {
                SpecificConditionRecord rec = SpecificConditionRecord.Read(r);
                v.specificConditionRecords.Add(rec);
            }
            return v;
        }
    }    
} // namespace
