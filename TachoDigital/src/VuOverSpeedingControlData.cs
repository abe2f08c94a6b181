/*
 * Reads the overspeed control summary: the last control time, the first overspeed since then, and
 * a one-byte count of overspeeds since.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// Vu.Overview Data Block - VuOverSpeedingControlData 
    /// </summary>
    public class VuOverSpeedingControlData {
        public TimeReal lastOverspeedControlTime;
        public TimeReal firstOverspeedSince;
        [XmlAttribute]
        public byte numberOfOverspeedSince;
        public VuOverSpeedingControlData() { }
        public static VuOverSpeedingControlData Read(PackedAlignedReader r) {
            VuOverSpeedingControlData v = new VuOverSpeedingControlData();
            v.lastOverspeedControlTime = TimeReal.Read(r);
            v.firstOverspeedSince = TimeReal.Read(r);
            // Stored as a plain number (0 to 255); nothing is read based on it.
            v.numberOfOverspeedSince = r.ReadByte();
            return v;
        }
    }	  
} // namespace
