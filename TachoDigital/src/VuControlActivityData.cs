namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    /// <summary>
    /// Vu ControlActivity Data
    /// </summary>
    public class VuControlActivityData {
        /// <summary>
        /// Reads the control list: a one-byte count, then that many VuControlActivityRecord entries
        /// in stored order, each consuming its own fields.
        /// </summary>
        [XmlAttribute]
        public Int32 noOfControls;
        [XmlArrayItem(typeof(TachoDigital.VuControlActivityRecord))]
        public List<VuControlActivityRecord> vuControlActivityRecords;
        public VuControlActivityData() { }
        public static VuControlActivityData Read(PackedAlignedReader r) {
            VuControlActivityData v = new VuControlActivityData();
            // One byte caps the list at 255 controls; a count of 0 leaves an empty list.
            v.noOfControls = r.ReadByte();
            v.vuControlActivityRecords = new List<VuControlActivityRecord>(v.noOfControls);
            for (int i=0; i < v.noOfControls; i++) {
                VuControlActivityRecord con = VuControlActivityRecord.Read(r);
                v.vuControlActivityRecords.Add(con);
            }
            return v;
        }
    }
} // namespace
