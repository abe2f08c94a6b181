/*
 * Reads a record array of overspeeding control data. base.Read leaves NoOfRecords set, and the
 * loop reads that many entries into Records. The list is sorted when it is not empty.
 */
using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuOverSpeedingControlDataRecordArray :
        RecordArrayBase<VuOverSpeedingControlData>
    {
        
        public VuOverSpeedingControlDataRecordArray()
            : base()
        {
            // Read appends to this list and never clears it, so a second Read on the same object
            // keeps the entries from the first.
            Records = new List<VuOverSpeedingControlData>();
        }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);

            for (int i = 0; i < NoOfRecords; i++)
            {
                VuOverSpeedingControlData ocd = VuOverSpeedingControlData.Read(r);
                Records.Add(ocd);
            }

            if (Records.Count > 0)
            {
                Records.Sort();
            }
        }

        public override string ToString()
        {
            return string.Format("[VuOverSpeedingControlDataRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
            RecordType.ToString(),
            RecordSize.ToString(),
            NoOfRecords.ToString());
        }

    }
}
