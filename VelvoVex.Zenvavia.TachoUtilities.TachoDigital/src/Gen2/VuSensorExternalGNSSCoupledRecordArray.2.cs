using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// ExternalGNSSCoupledRecord record
    /// </summary>
    public class VuSensorExternalGNSSCoupledRecordArray : RecordArrayBase<SensorExternalGNSSCoupledRecord>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the VuSensorExternalGNSSCoupledRecordArray class
        /// </summary>
        public VuSensorExternalGNSSCoupledRecordArray()
        {
            this.Records = new List<SensorExternalGNSSCoupledRecord>();
        }

        #endregion

        #region Read

        /// <summary>
        /// Reading VuSensorExternalGNSSCoupledRecordArray
        /// </summary>
        /// <param name="r">Byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            // The base reads the array header first, which sets NoOfRecords. The loop below
            // depends on that count.
            base.Read(r);
            List<SensorExternalGNSSCoupledRecord> tmpRecords = LoopLogic.LoopRead<SensorExternalGNSSCoupledRecord>(r, this.NoOfRecords);
            // The records are appended to the list made in the constructor, so reading twice into
            // the same instance adds to it rather than replacing it.
            this.Records.AddDerivedRange(tmpRecords);
            // The sort uses the record type's own CompareTo.
            this.Records.Sort();
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format("[VuSensorExternalGNSSCoupledRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                this.RecordType.ToString(),
                this.RecordSize.ToString(),
                this.NoOfRecords.ToString());
        }
        #endregion
    }
}
