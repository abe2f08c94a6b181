/*
 * Reads one event entry: type and purpose bytes, begin and end times, four card numbers, then a
 * one-byte similar-events count, in that stream order.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity record - Vehicle Unit Data Block: VuEventRecord
    /// </summary>
    public class VuEventRecord {
        /// <summary>
        /// eventType and eventRecordPurpose are cast from single bytes without range checks, so
        /// unnamed values are kept as their numbers.
        /// </summary>
        [XmlAttribute]
        public EventFaultTypeCode eventType;
        [XmlAttribute]
        public EventFaultRecordPurposeCode eventRecordPurpose;
        public TimeReal eventBeginTime;
        public TimeReal eventEndTime;
        /// <summary>
        /// The four card numbers cover the driver and co-driver slots at the event's begin and at
        /// its end.
        /// </summary>
        public FullCardNumber cardNumberDriverSlotBegin;
        public FullCardNumber cardNumberCodriverSlotBegin;
        public FullCardNumber cardNumberDriverSlotEnd;
        public FullCardNumber cardNumberCodriverSlotEnd;
        [XmlAttribute]
        public Int32 similarEventsNumber;
        public VuEventRecord() { }
        public static VuEventRecord Read(PackedAlignedReader r) {
            VuEventRecord v = new VuEventRecord();
            v.eventType = (EventFaultTypeCode) r.ReadByte();
            v.eventRecordPurpose = (EventFaultRecordPurposeCode) r.ReadByte();
            v.eventBeginTime = TimeReal.Read(r);
            v.eventEndTime = TimeReal.Read(r);
            v.cardNumberDriverSlotBegin = FullCardNumber.Read(r);
            v.cardNumberCodriverSlotBegin = FullCardNumber.Read(r);
            v.cardNumberDriverSlotEnd = FullCardNumber.Read(r);
            v.cardNumberCodriverSlotEnd = FullCardNumber.Read(r);
            // One byte, so 0 to 255, widened to Int32 for the attribute.
            v.similarEventsNumber = r.ReadByte();
            return v;
        }
    } 
} // namespace
