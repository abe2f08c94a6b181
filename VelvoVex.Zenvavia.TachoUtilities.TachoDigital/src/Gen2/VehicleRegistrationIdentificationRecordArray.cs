/*
 * Reads the vehicle registration records that follow a record array header and keeps them sorted.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VehicleRegistrationIdentificationRecordArray : RecordArrayBase<VehicleRegistrationIdentification>
    {
        public VehicleRegistrationIdentificationRecordArray()
        {
            Records = new List<VehicleRegistrationIdentification>();
        }

        public override void Read(PackedAlignedReader r)
        {
            // The base header read runs first; the loop then reads exactly NoOfRecords entries.
            base.Read(r);
            var lst = new List<VehicleRegistrationIdentification>();
            for (int i = 0; i < NoOfRecords; i++)
                lst.Add(VehicleRegistrationIdentification.Read(r));
            
            // Appends to the list made in the constructor, so a second Read adds to the earlier
            // records.
            Records.AddDerivedRange(lst);
            // Sort uses VehicleRegistrationIdentification's default comparison, so file order is
            // not kept.
            Records.Sort();
        }

        public override string ToString()
        {
            return string.Format("[VehicleRegistrationIdentificationRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
        }
    }
}
