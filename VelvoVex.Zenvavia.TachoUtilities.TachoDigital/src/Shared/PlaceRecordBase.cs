/*
 * Base for a daily work period place record. Read decodes entry time, entry type, country, region
 * and odometer in that order, CompareTo sorts in ascending order of entry time, and ToString lists
 * every field.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;
	using System.Xml.Serialization;

	public abstract class PlaceRecordBase : IReadable, IComparable<PlaceRecordBase> {
		public TimeReal EntryTime;
		public EntryTypeDailyWorkPeriod EntryTypeDailyWorkPeriod;
		public NationNumeric DailyWorkPeriodCountry;
		public RegionNumeric DailyWorkPeriodRegion;
		public OdometerShort VehicleOdometerValue;

		public PlaceRecordBase ()
		{
		}

		/// <summary>
		/// Nullable.Compare puts a record with a null entry time before dated ones. Both records
		/// must have EntryTime set.
		/// </summary>
		public int CompareTo (PlaceRecordBase other)
		{
			return Nullable.Compare<DateTime> (EntryTime.Time, other.EntryTime.Time);
		}

		public virtual void Read (PackedAlignedReader r)
		{
			EntryTime = TimeReal.Read (r, TimeReal.ETimeLength.DateTime);
			EntryTypeDailyWorkPeriod = EntryTypeDailyWorkPeriod.Read (r);
			DailyWorkPeriodCountry = NationNumeric.Read (r);
			DailyWorkPeriodRegion = RegionNumeric.Read (r);
			VehicleOdometerValue = OdometerShort.Read (r);
		}

		/// <summary>
		/// Every field is dereferenced, so call this only after Read has filled them.
		/// </summary>
		public override string ToString (){
			return string.Format ("[PlaceRecordBase: EntryTime={0},EntryTypeDailyWorkPeriod={1},DailyWorkPeriodCountry={2}, DailyWorkPeriodRegion={3}, VehicleOdometerValue={4} \r\n]",
				EntryTime.ToString(),
				EntryTypeDailyWorkPeriod.ToString(),
				DailyWorkPeriodCountry.ToString(),
				DailyWorkPeriodRegion.ToString(),
				VehicleOdometerValue.ToString()
			);
		}
	}
}
