/*
 * Reads the company lock list: a one-byte count, then that many VuCompanyLocksRecord entries read
 * in order from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Collections.Generic;
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VuCompanyLocksData 
    /// </summary>
    public class VuCompanyLocksData {
        /// <summary>
        /// Read from a single byte, so 0 to 255. Without XmlAttribute, unlike the counts in the
        /// sibling classes, it serializes as a child element.
        /// </summary>
        public Int32 noOfLocks;
        [XmlArrayItem(typeof(TachoDigital.VuCompanyLocksRecord))]
        public List<VuCompanyLocksRecord> vuCompanyLocksRecords;
        public VuCompanyLocksData() { }
        public static VuCompanyLocksData Read(PackedAlignedReader r) {
            VuCompanyLocksData v = new VuCompanyLocksData();
            v.noOfLocks = r.ReadByte();
            v.vuCompanyLocksRecords = new List<VuCompanyLocksRecord>(v.noOfLocks);
            for (int i=0; i < v.noOfLocks; i++) {
                VuCompanyLocksRecord rec = VuCompanyLocksRecord.Read(r);
                v.vuCompanyLocksRecords.Add(rec);
            }
            return v;
        }
    } 
} // namespace
