/*
 * Reads the detailed speed section: a 16-bit count, then that many VuDetailedSpeedBlock entries,
 * each a TimeReal start followed by 60 one-byte speeds.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Collections.Generic;
    /// <summary>
    /// VU.Activity dataBlock - Vehicle Unit Data Block: VuDetailedSpeedData 
    /// </summary>
    public class VuDetailedSpeedData {
        [XmlAttribute]
        public Int32 noOfSpeedBlocks;
        [XmlArrayItem(typeof(TachoDigital.VuDetailedSpeedBlock))]
        public List<VuDetailedSpeedBlock> vuDetailedSpeedBlocks;
        public VuDetailedSpeedData() { }
        public static VuDetailedSpeedData Read(PackedAlignedReader r) {
            VuDetailedSpeedData v = new VuDetailedSpeedData();
            // A count of 3, for example, consumes three blocks, each a TimeReal plus 60 bytes.
            v.noOfSpeedBlocks = r.ReadUInt16();
            v.vuDetailedSpeedBlocks = new List<VuDetailedSpeedBlock>(v.noOfSpeedBlocks);
            for (int i=0; i < v.noOfSpeedBlocks; i++) {
                VuDetailedSpeedBlock speedBlock = VuDetailedSpeedBlock.Read(r);
                v.vuDetailedSpeedBlocks.Add(speedBlock);
            }
            return v;
        }
    }  
} // namespace
