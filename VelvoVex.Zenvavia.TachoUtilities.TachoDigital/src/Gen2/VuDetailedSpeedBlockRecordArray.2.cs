using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuDetailedSpeedBlockRecordArray
    /// </summary>
    public class VuDetailedSpeedBlockRecordArray : RecordArrayBase<VuDetailedSpeedBlock>, IReadable
    {
        /// <summary>
        /// Initializes a new instance of the VuDetailedSpeedBlockRecordArray class
        /// </summary>
        public VuDetailedSpeedBlockRecordArray()
        {
            this.Records = new List<VuDetailedSpeedBlock>();
        }

        /// <summary>
        /// Read VuDetailedSpeedBlockRecordArray
        /// </summary>
        /// <param name="r">byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // Speed blocks are read in stream order and then sorted using VuDetailedSpeedBlock's
            // own comparison.
            List<VuDetailedSpeedBlock> tmpRecords = LoopLogic.LoopRead<VuDetailedSpeedBlock>(r, this.NoOfRecords);
            this.Records.AddDerivedRange(tmpRecords);
            this.Records.Sort();
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format("[VuCalibrationRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                this.RecordType.ToString(),
                this.RecordSize.ToString(),
                this.NoOfRecords.ToString());
        }
    }
}
