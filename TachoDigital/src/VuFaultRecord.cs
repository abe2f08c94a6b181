/*
 * Reads one fault entry: type and purpose bytes, begin and end times, then card numbers for the
 * driver and co-driver slots at begin and at end, in that stream order.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VuFaultRecord 
    /// </summary>
    public class VuFaultRecord {
        /// <summary>
        /// faultType and faultRecordPurpose lack XmlAttribute, unlike the matching fields of
        /// VuEventRecord, so they serialize as child elements.
        /// </summary>
        public EventFaultTypeCode faultType;
        public EventFaultRecordPurposeCode faultRecordPurpose;
        public TimeReal faultBeginTime;
        public TimeReal faultEndTime;
        public FullCardNumber cardNumberDriverSlotBegin;
        public FullCardNumber cardNumberCodriverSlotBegin;
        public FullCardNumber cardNumberDriverSlotEnd;
        public FullCardNumber cardNumberCodriverSlotEnd;
        [XmlAttribute]
        public Int32 similarEventsNumber;
        public VuFaultRecord() { }
        public static VuFaultRecord Read(PackedAlignedReader r) {
            VuFaultRecord v = new VuFaultRecord();
            // These bytes are cast without range checks, so unnamed values are kept as their
            // numbers.
            v.faultType = (EventFaultTypeCode) r.ReadByte();
            v.faultRecordPurpose = (EventFaultRecordPurposeCode) r.ReadByte();
            v.faultBeginTime = TimeReal.Read(r);
            v.faultEndTime = TimeReal.Read(r);
            v.cardNumberDriverSlotBegin = FullCardNumber.Read(r);
            v.cardNumberCodriverSlotBegin = FullCardNumber.Read(r);
            v.cardNumberDriverSlotEnd = FullCardNumber.Read(r);
            v.cardNumberCodriverSlotEnd = FullCardNumber.Read(r);
            return v;
        }
    }     
} // namespace
