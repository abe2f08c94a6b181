using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuDownloadablePeriodRecordArray
    /// </summary>
    public class VuDownloadalePeriodRecordArray : RecordArrayBase<VuDownloadablePeriod>
    {
        /// <summary>
        /// Initializes a new instance of the VuDownloadalePeriodRecordArray class
        /// </summary>
        public VuDownloadalePeriodRecordArray()
        {
            this.Records = new List<VuDownloadablePeriod>();
        }

        /// <summary>
        /// Reading VuDownloadablePeriodRecordArray
        /// </summary>
        /// <param name="r">Byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // The count comes from the header that base.Read has just read.
            List<VuDownloadablePeriod> tmpRecords = LoopLogic.LoopRead<VuDownloadablePeriod>(r, this.NoOfRecords);
            this.Records.AddDerivedRange(tmpRecords);
            this.Records.Sort();
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format("[VuDownloadablePeriodRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                this.RecordType.ToString(),
                this.RecordSize.ToString(),
                this.NoOfRecords.ToString());
        }
    }
}
