/*
 * Reads one day of activity: date and midnight odometer, then the card insertion, activity, place
 * and specific-condition lists, each consuming its part of the stream in turn.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.
    /// </summary>
    public class VuTrepActivity : VuTrep {
        public TimeReal dateOfDayDownloaded;
        public OdometerShort odometerValueMidnight;
        public VuCardIWData vuCardIWData;
        public VuActivityDailyData vuActivityDailyData;
        public VuPlaceDailyWorkPeriodData vuPlaceDailyWorkPeriodData;
        public VuSpecificConditionData vuSpecificConditionData;
        public VuTrepActivity() { }
        public static VuTrepActivity Read(PackedAlignedReader r, 
            bool readSig) {
            VuTrepActivity v = new VuTrepActivity();
            v.dateOfDayDownloaded = TimeReal.Read(r);
            v.odometerValueMidnight = OdometerShort.Read(r);
            v.vuCardIWData = VuCardIWData.Read(r);
            v.vuActivityDailyData = VuActivityDailyData.Read(r);
            v.vuPlaceDailyWorkPeriodData = VuPlaceDailyWorkPeriodData.Read(r);
            v.vuSpecificConditionData = VuSpecificConditionData.Read(r);
            // Only with readSig does it read the 128-byte signature; otherwise signature stays
            // null. A short read here throws, and VU.Read then drops the whole block.
            if (readSig)
                v.signature = r.ReadBytes(0x80);
            return v;
        }
    }  
} // namespace
