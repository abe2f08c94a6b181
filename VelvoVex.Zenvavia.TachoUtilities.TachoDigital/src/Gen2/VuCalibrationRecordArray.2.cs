using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuCalibrationRecordArray record
    /// </summary>
    public class VuCalibrationRecordArray : RecordArrayBase<VuCalibrationRecord>, IReadable
    {
        /// <summary>
        /// Initializes a new instance of the VuCalibrationRecordArray class
        /// </summary>
        public VuCalibrationRecordArray()
        {
            this.Records = new List<VuCalibrationRecord>();
        }

        /// <summary>
        /// Read VuCalibrationRecordArray
        /// </summary>
        /// <param name="r">Byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // The records are read in stream order, then sorted by workshop name.
            List<VuCalibrationRecord> tmpRecords = LoopLogic.LoopRead<VuCalibrationRecord>(r, this.NoOfRecords);
            this.Records.AddDerivedRange(tmpRecords);

            // With no records there is nothing to sort, so the sort is skipped.
            if (this.Records.Count > 0)
            {
                this.Records.Sort();
            }
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format("[VuCalibrationRecordArray: recordType={0}, recordSize={1}, noOfRecords={2}]",
                this.RecordType.ToString(),
                this.RecordSize.ToString(),
                this.NoOfRecords.ToString());
        }
    }
}
