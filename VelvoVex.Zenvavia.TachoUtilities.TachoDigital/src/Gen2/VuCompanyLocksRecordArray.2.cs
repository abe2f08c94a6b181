using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuCompanyLocksRecord
    /// </summary>
    public class VuCompanyLocksRecordArray : RecordArrayBase<VuCompanyLocksRecord>, IReadable
    {
        /// <summary>
        /// Initializes a new instance of the VuCompanyLocksRecordArray class
        /// </summary>
        public VuCompanyLocksRecordArray()
        {
            this.Records = new List<VuCompanyLocksRecord>();
        }

        /// <summary>
        /// Reading VuCompanyLocksRecordArray
        /// </summary>
        /// <param name="r">Byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // NoOfRecords has been set by base.Read on the line before.
            List<VuCompanyLocksRecord> tmpRecords = LoopLogic.LoopRead<VuCompanyLocksRecord>(r, this.NoOfRecords);
            this.Records.AddDerivedRange(tmpRecords);
            // The sort order is by lock-in time, as defined by VuCompanyLocksRecord.CompareTo.
            this.Records.Sort();
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format("[VuCompanyLocksRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                this.RecordType.ToString(),
                this.RecordSize.ToString(),
                this.NoOfRecords.ToString());
        }
    }
}
