/*
 * A Gen2 GNSS place record that reads exactly as its base and sorts by timestamp.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class GNSSPlaceRecord : GNSSPlaceRecordBase, Shared.IReadable, IComparable<GNSSPlaceRecord>
	{
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
		}
		public int CompareTo(GNSSPlaceRecord other)
		{
			// Nullable.Compare puts records without a time before all timed ones.
			return Nullable.Compare(TimeStamp.Time, other.TimeStamp.Time);
		}
		public override string ToString()
		{
			return string.Format("[GNSSPlaceRecord: GnssAccuracy={0}, TimeStamp={1}]",
			                     GnssAccuracy.ToString(),
			                     TimeStamp.ToString());
		}
	}
}
