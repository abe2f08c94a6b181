/*
 * Reads one time adjustment: old and new time values, then the workshop name, address and card
 * number, in that stream order.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Overview record - Vehicle Unit Data Block: VuTimeAdjustmentRecord 
    /// </summary>
    public class VuTimeAdjustmentRecord {
        public TimeReal oldTimeValue;
        public TimeReal newTimeValue;
        public Name workshopName;
        public Address workshopAddress;
        public FullCardNumber workshopCardNumber;
        public VuTimeAdjustmentRecord() { }
        public static VuTimeAdjustmentRecord Read(PackedAlignedReader r) {
            VuTimeAdjustmentRecord v = new VuTimeAdjustmentRecord();
            v.oldTimeValue = TimeReal.Read(r);
            v.newTimeValue = TimeReal.Read(r);
            v.workshopName = Name.Read(r);
            v.workshopAddress = Address.Read(r);
            v.workshopCardNumber = FullCardNumber.Read(r);
            return v;
        }
    }     
} // namespace
