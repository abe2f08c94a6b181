/*
 * Gen2 vehicle unit record that reads only the base fields, formats them for display and orders
 * records by TimeStamp.Time.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardVehicleUnitRecord :CardVehicleUnitRecordBase
        ,IReadable
        ,IComparable<CardVehicleUnitRecord>
    {
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
        }

        public override string ToString()
        {
            return string.Format("[CardVehicleUnitRecord: TimeStamp={0}, ManufacturerCode={1}, DeviceID={2}, VuSoftwareVersion={3}]",
            TimeStamp.ToString(),
            ManufacturerCode.ToString(),
            DeviceID.ToString(),
            VuSoftwareVersion);
        }

        public int CompareTo(CardVehicleUnitRecord other)
        {
            // Nullable.Compare ranks a null time below any value, so records without a timestamp
            // come first when compared.
            return Nullable.Compare(this.TimeStamp.Time, other.TimeStamp.Time);
        }
    }
}
