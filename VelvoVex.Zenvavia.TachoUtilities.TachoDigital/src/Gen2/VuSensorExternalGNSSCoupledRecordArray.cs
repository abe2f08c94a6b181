/*
 * Reads NoOfRecords external GNSS-coupled sensor records after the array header through the shared
 * loop reader, and keeps them sorted.
 */
using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuSensorExternalGNSSCoupledRecordArray : RecordArrayBase<SensorExternalGNSSCoupledRecord>
    {
        public VuSensorExternalGNSSCoupledRecordArray()
        {
            Records = new List<SensorExternalGNSSCoupledRecord>();
        }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            var lst =
                LoopLogic.LoopRead<SensorExternalGNSSCoupledRecord>(r, NoOfRecords);
            // Appends to the list made in the constructor; Sort then uses the record type's own
            // comparison.
            Records.AddDerivedRange(lst);
            Records.Sort();
        }

        public override string ToString()
        {
            return string.Format("[VuSensorExternalGNSSCoupledRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
        }
    }
}
