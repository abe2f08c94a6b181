/*
 * Reads one day's activity changes: a 16-bit count, then that many ActivityChangeInfo records read
 * back to back from the same reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Collections.Generic;
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VuActivityDailyData 
    /// </summary>
    public class VuActivityDailyData {
        [XmlAttribute]
        public Int32 noOfActivityChanges;
        [XmlArrayItem(typeof(TachoDigital.ActivityChangeInfo))]
        public List<ActivityChangeInfo> activityChangeInfos;
        public VuActivityDailyData() { }
        public static VuActivityDailyData Read(PackedAlignedReader r) {
            VuActivityDailyData v = new VuActivityDailyData();
            v.noOfActivityChanges = r.ReadUInt16();
            // The count ranges from 0 to 65535 and sizes the list up front; a count of 0 leaves an
            // empty list and reads nothing more.
            v.activityChangeInfos = new List<ActivityChangeInfo>(v.noOfActivityChanges);
            for (int i=0; i < v.noOfActivityChanges; i++) {
                ActivityChangeInfo info = ActivityChangeInfo.Read(r);
                v.activityChangeInfos.Add(info);
            }
            return v;
        }
    }     
} // namespace
