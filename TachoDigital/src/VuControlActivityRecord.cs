/*
 * Reads one control entry: the control-type byte, the control time, the controller's card number,
 * and the begin and end of the downloaded period, in that stream order.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity record - Vehicle Unit Data Block: VuControlActivityRecord
    /// </summary>
    public class VuControlActivityRecord {
        [XmlAttribute]
        public ControlTypeCode controlType;
        public TimeReal controlTime;
        public FullCardNumber controlCardNumber;
        public TimeReal downloadPeriodBeginTime;
        public TimeReal downloadPeriodEndTime;
        public VuControlActivityRecord() { }
        public static VuControlActivityRecord Read(PackedAlignedReader r) {
            VuControlActivityRecord v = new VuControlActivityRecord();
            // Cast from one byte without a range check, so an unnamed value is kept as its number.
            v.controlType = (ControlTypeCode) r.ReadByte();
            v.controlTime = TimeReal.Read(r); 
            v.controlCardNumber = FullCardNumber.Read(r);
            v.downloadPeriodBeginTime = TimeReal.Read(r);
            v.downloadPeriodEndTime = TimeReal.Read(r);
            return v;
        }
    }   
} // namespace
