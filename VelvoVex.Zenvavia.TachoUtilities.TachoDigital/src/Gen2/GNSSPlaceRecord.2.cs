/*
 * Gen2 GNSS place record that reads only the base fields and orders records by TimeStamp.Time. A
 * null time sorts before any set time, because Nullable.Compare ranks null lowest.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class GNSSPlaceRecord :  GNSSPlaceRecordBase, IReadable
        , IComparable<GNSSPlaceRecord>
    {
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
        }

        public int CompareTo(GNSSPlaceRecord other)
        {
            return Nullable.Compare(this.TimeStamp.Time, other.TimeStamp.Time);
        }

        public override string ToString()
        {
            return string.Format("[GNSSPlaceRecord: GnssAccuracy={0}, TimeStamp={1}]",
            this.GnssAccuracy.ToString(),
            this.TimeStamp.ToString());
        }
    }
}
