/*
 * Reads the time adjustment history: a one-byte count, then that many VuTimeAdjustmentRecord
 * entries read in order from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// Vu.Overview - Vehicle Unit Data Block: VuTimeAdjustmentDataRecord 
    /// </summary>
    public class VuTimeAdjustmentData {
        [XmlAttribute]
        public Int32 noOfVuTimeAdjRecords;
        [XmlArrayItem(typeof(TachoDigital.VuTimeAdjustmentRecord))]
        public System.Collections.Generic.List<VuTimeAdjustmentRecord> vuTimeAdjustmentRecords;
        public VuTimeAdjustmentData() { }
        public static VuTimeAdjustmentData Read(PackedAlignedReader r) {
            VuTimeAdjustmentData v = new VuTimeAdjustmentData();
            v.noOfVuTimeAdjRecords = r.ReadByte();
            // The full type name is used because this file has no using for
            // System.Collections.Generic.
            v.vuTimeAdjustmentRecords = new System.Collections.Generic.List<VuTimeAdjustmentRecord>(v.noOfVuTimeAdjRecords);
            for (int i=0; i < v.noOfVuTimeAdjRecords; i++) {
                VuTimeAdjustmentRecord rec = VuTimeAdjustmentRecord.Read(r);
                v.vuTimeAdjustmentRecords.Add(rec);
            }
            return v;
        }
    }    
} // namespace
