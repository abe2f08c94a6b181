/*
 * Reads the downloadable time span as two TimeReal values, the earliest first and the latest
 * second.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Overview - Vehicle Unit Data Block: VuDownloadablePeriod 
    /// </summary>
    public class VuDownloadablePeriod {
        public TimeReal minDownloadableTime;
        public TimeReal maxDownloadableTime;
        public VuDownloadablePeriod() { }
        public static VuDownloadablePeriod Read(PackedAlignedReader r) {
            VuDownloadablePeriod v = new VuDownloadablePeriod();
            v.minDownloadableTime = TimeReal.Read(r);
            v.maxDownloadableTime = TimeReal.Read(r);
            return v;
        }
    }
} // namespace
