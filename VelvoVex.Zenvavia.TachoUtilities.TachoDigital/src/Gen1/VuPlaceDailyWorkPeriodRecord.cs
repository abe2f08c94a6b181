/*
 * Pairs a card number with one place record for the vehicle unit places list. CompareTo orders
 * records by the place record's entry time, which VuPlaceDailyWorkPeriodData relies on when it
 * sorts the list after reading.
 */
using System;
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	public class VuPlaceDailyWorkPeriodRecord : IComparable<VuPlaceDailyWorkPeriodRecord>
	{
		public FullCardNumber FullCardNumber;
		public PlaceRecord PlaceRecord;

		/// <summary>
		/// The card number precedes the place record in the data.
		/// </summary>
		public static VuPlaceDailyWorkPeriodRecord Read(PackedAlignedReader r)
		{
			VuPlaceDailyWorkPeriodRecord sec = new VuPlaceDailyWorkPeriodRecord();
			sec.FullCardNumber = FullCardNumber.Read(r);
			sec.PlaceRecord = new PlaceRecord(); // note! diff from tacho
			sec.PlaceRecord.Read(r);
			return sec;
		}
		public int CompareTo(VuPlaceDailyWorkPeriodRecord other)
		{
			// A record with no entry time sorts before all dated ones.
			return Nullable.Compare(this.PlaceRecord.EntryTime.Time, other.PlaceRecord.EntryTime.Time);
		}

		public override string ToString()
		{
			return String.Format("[VuPlaceDailyWorkPeriodRecord: FullCardNumber={0}, PlaceRecord={1}]", FullCardNumber.ToString(), PlaceRecord.ToString());
		}


	}
}
