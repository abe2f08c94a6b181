/*
 * Reads the calibration history: a one-byte count, then that many VuCalibrationRecord entries in
 * stored order, each read by VuCalibrationRecord.Read from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    /// <summary>
    /// Vu Calibration Data
    /// </summary>
    public class VuCalibrationData {
        [XmlAttribute]
        public Int32 noOfVuCalibrationRecords;
        [XmlArrayItem(typeof(TachoDigital.VuCalibrationRecord))]
        public List<VuCalibrationRecord> vuCalibrationRecords;
        public VuCalibrationData() { }
        public static VuCalibrationData Read(PackedAlignedReader r) {
            VuCalibrationData v = new VuCalibrationData();
            // A single byte, so at most 255 records; the Int32 field only widens it for the XML
            // attribute.
            v.noOfVuCalibrationRecords = r.ReadByte();
            v.vuCalibrationRecords = new List<VuCalibrationRecord>(v.noOfVuCalibrationRecords);
            for (int i=0; i < v.noOfVuCalibrationRecords; i++) {
                VuCalibrationRecord vcalrec = VuCalibrationRecord.Read(r);
                v.vuCalibrationRecords.Add(vcalrec);
            }
            return v;
        }
    }
} // namespace
