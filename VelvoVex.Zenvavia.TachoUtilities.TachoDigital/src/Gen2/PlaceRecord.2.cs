/*
 * Gen2 place record that extends the base place entry with a nested GNSS place record, read
 * straight after it. Records are ordered by EntryTime.Time.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class PlaceRecord : PlaceRecordBase, IReadable
        ,IComparable<PlaceRecord>
    {
        public GNSSPlaceRecord EntryGNSSPlaceRecord;

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);

            // The nested record reads from the same reader, so its bytes must directly follow the
            // base fields.
            var x = new GNSSPlaceRecord();

            x.Read(r);

            EntryGNSSPlaceRecord = x;
        }

        public override string ToString()
        {
            // Needs Read to have run first, because EntryGNSSPlaceRecord is set only there.
            return string.Format("[PlaceRecord: EntryTime={0}, EntryTypeDailyWorkPeriod={1}, DailyWorkPeriodCountry={2}, DailyWorkPeriodRegion={3}, VehicleOdometerValue={4}, EntryGNSSPlaceRecord={5}]",
            this.EntryTime.ToString(),
            this.EntryTypeDailyWorkPeriod.ToString(),
            this.DailyWorkPeriodCountry.ToString(),
            this.DailyWorkPeriodRegion.ToString(),
            this.VehicleOdometerValue.ToString(),
            this.EntryGNSSPlaceRecord.ToString());
        }

        public int CompareTo(PlaceRecord other)
        {
            return Nullable.Compare(this.EntryTime.Time, other.EntryTime.Time);
        }
    }
}
