/*
 * Reads one place entry: the card number first, then the PlaceRecord, each consuming its own bytes
 * in that order.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VuPlaceDailyWorkPeriodRecord
    /// </summary>
    public class VuPlaceDailyWorkPeriodRecord {
        public FullCardNumber fullCardNumber;
        public PlaceRecord placeRecord;
        public VuPlaceDailyWorkPeriodRecord() { }
        public static VuPlaceDailyWorkPeriodRecord Read(PackedAlignedReader r) {
            VuPlaceDailyWorkPeriodRecord v = new VuPlaceDailyWorkPeriodRecord();
            v.fullCardNumber = FullCardNumber.Read(r);
            v.placeRecord = PlaceRecord.Read(r);	
            return v;
        }
    } 
} // namespace
