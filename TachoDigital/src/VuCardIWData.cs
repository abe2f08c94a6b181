/*
 * Reads the card insertion and withdrawal list: a 16-bit count, then that many VuCardIWRecord
 * entries, each consuming its own fixed sequence of fields.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;		
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VuCardIWData 
    /// </summary>
    public class VuCardIWData {
        [XmlAttribute]
        public Int32 noOfIWRecords;
        [XmlArrayItem(typeof(TachoDigital.VuCardIWRecord))]
        public List<VuCardIWRecord> vuCardIWRecords;
        public VuCardIWData() { }
        public static VuCardIWData Read(PackedAlignedReader r) {
            VuCardIWData v = new VuCardIWData();
            v.noOfIWRecords = r.ReadUInt16();
            // The count ranges from 0 to 65535; zero gives an empty list and no further reads.
            v.vuCardIWRecords = new List<VuCardIWRecord>(v.noOfIWRecords);
            for (int i=0; i < v.noOfIWRecords; i++) {
                VuCardIWRecord record = VuCardIWRecord.Read(r);
                v.vuCardIWRecords.Add(record);
            }
            return v;
        }
    }     
} // namespace
