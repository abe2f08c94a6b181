/*
 * A Gen2 place record: the base place fields followed directly by a GNSS place record, ordered by
 * entry time.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class PlaceRecord : PlaceRecordBase, IComparable<PlaceRecord>
    {
        public GNSSPlaceRecord EntryGNSSPlaceRecord;

        public override void Read(PackedAlignedReader r)
        {
            // The GNSS record starts right after the base fields, so base.Read must run first on
            // the same reader.
            base.Read(r);
            GNSSPlaceRecord eGNSSPlaceRecord = new GNSSPlaceRecord();
            eGNSSPlaceRecord.Read(r);
            this.EntryGNSSPlaceRecord = eGNSSPlaceRecord;
        }
        /// <summary>
        /// Consumes one byte from the reader and discards it.
        /// </summary>
        public void G2v2SkipOver(PackedAlignedReader r)
        {
            r.ReadByte();
        }

        public override string ToString()
        {
            return string.Format("[PlaceRecord: EntryTime={0}, EntryTypeDailyWorkPeriod={1}, DailyWorkPeriodCountry={2}, DailyWorkPeriodRegion={3}, VehicleOdometerValue={4}, EntryGNSSPlaceRecord={5}]",
                EntryTime.ToString(),
                EntryTypeDailyWorkPeriod.ToString(),
                DailyWorkPeriodCountry.ToString(),
                DailyWorkPeriodRegion.ToString(),
                VehicleOdometerValue.ToString(),
                EntryGNSSPlaceRecord.ToString());
        }

        public int CompareTo(PlaceRecord other)
        {
            // A record with no entry time sorts before every timed one.
            return Nullable.Compare(EntryTime.Time, other.EntryTime.Time);
        }
    }
}
