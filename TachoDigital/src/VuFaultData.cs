/*
 * Reads the VU fault list: a one-byte count, then that many VuFaultRecord entries read in order
 * from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    /// <summary>
    /// VU.Events - Vehicle Unit Data Block: VUFaultData 
    /// </summary>
    public class VuFaultData {
        [XmlAttribute]
        public Int32 noOfVuFaults;
        [XmlArrayItem(typeof(TachoDigital.VuFaultRecord))]
        public List<VuFaultRecord> vuFaultRecords;
        public VuFaultData() { }
        public static VuFaultData Read(PackedAlignedReader r) {
            VuFaultData v = new VuFaultData();
            // At most 255 faults; zero gives an empty list.
            v.noOfVuFaults = r.ReadByte();
            v.vuFaultRecords = new List<VuFaultRecord>(v.noOfVuFaults);
            for (int i=0; i < v.noOfVuFaults; i++) {
                VuFaultRecord rec = VuFaultRecord.Read(r);
                v.vuFaultRecords.Add(rec);
            }
            return v;
        }
    } // class VuFaultData
} // namespace
