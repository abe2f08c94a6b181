using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuDownloadActivityDataRecordArray
    /// </summary>
    public class VuDownloadActivityDataRecordArray : RecordArrayBase<VuDownloadActivityData>
    {
        /// <summary>
        /// Initializes a new instance of the VuDownloadActivityDataRecordArray class
        /// </summary>
        public VuDownloadActivityDataRecordArray()
        {
            this.Records = new List<VuDownloadActivityData>();
        }

        /// <summary>
        /// Reading VuDownloadActivityDataRecordArray
        /// </summary>
        /// <param name="r">Byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            List<VuDownloadActivityData> tmpRecords = LoopLogic.LoopRead<VuDownloadActivityData>(r, this.NoOfRecords);
            this.Records.AddDerivedRange(tmpRecords);

            // The sort runs only when at least one record was read.
            if (this.Records.Count > 0)
            {
                this.Records.Sort();
            }
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format("[VuDownloadActivityDataRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                this.RecordType.ToString(),
                this.RecordSize.ToString(),
                this.NoOfRecords.ToString());
        }
    }
}
