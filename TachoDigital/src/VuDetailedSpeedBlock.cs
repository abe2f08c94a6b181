namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity - Vehicle Unit Data Block: VuDetailedSpeedBlock
    /// </summary>
    public class VuDetailedSpeedBlock {
        public TimeReal speedBlockBeginDate;
        // These are single chars, but parsed as ints
        [XmlAttribute]
        public Int32[] speedsPerSecond;
        public VuDetailedSpeedBlock() { }
        /// <summary>
        /// A block is one start time followed by exactly 60 one-byte speeds, one for each second.
        /// </summary>
        public static VuDetailedSpeedBlock Read(PackedAlignedReader r) {
            VuDetailedSpeedBlock v = new VuDetailedSpeedBlock();
            v.speedBlockBeginDate = TimeReal.Read(r);
            // 60 speed chars
            v.speedsPerSecond = new Int32[60]; 
            for (int i=0; i < 60; i++) {
                // Each byte is widened to an int, so every value is between 0 and 255.
                v.speedsPerSecond[i] = r.ReadByte();
            }
            return v;
        }
    }
} // namespace
