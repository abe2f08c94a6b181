/*
 * Reads one overspeeding event: type and purpose bytes, begin and end times, maximum and average
 * speed bytes, the driver-slot card number at begin, then a similar-events byte.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity record - Vehicle Unit Data Block: VuOverSpeedingEventRecord 
    /// </summary>
    public class VuOverSpeedingEventRecord {
        [XmlAttribute]
        public EventFaultTypeCode eventType;
        [XmlAttribute]
        public EventFaultRecordPurposeCode eventRecordPurpose;
        public TimeReal eventBeginTime;
        public TimeReal eventEndTime;
        [XmlAttribute]
        public byte maxSpeedValue;
        [XmlAttribute]
        public byte averageSpeedValue;
        public FullCardNumber cardNumberDriverSlotBegin;
        [XmlAttribute]
        public byte similarEventsNumber;
        public VuOverSpeedingEventRecord() { }
        public static VuOverSpeedingEventRecord Read(PackedAlignedReader r) {
            VuOverSpeedingEventRecord v = new VuOverSpeedingEventRecord();
            // These bytes are cast without range checks, so unnamed values are kept as their
            // numbers.
            v.eventType = (EventFaultTypeCode) r.ReadByte();
            v.eventRecordPurpose = (EventFaultRecordPurposeCode) r.ReadByte();
            v.eventBeginTime = TimeReal.Read(r);
            v.eventEndTime = TimeReal.Read(r);
            // Both speeds are single bytes, so each ranges from 0 to 255.
            v.maxSpeedValue = r.ReadByte();
            v.averageSpeedValue = r.ReadByte();
            v.cardNumberDriverSlotBegin = FullCardNumber.Read(r);
            v.similarEventsNumber = r.ReadByte();
            return v;
        }
    }
} // namespace
