/*
 * Reads a record array of date-time values. The base header supplies the record count, then that
 * many date-time values are read and sorted in ascending order.
 */
using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Current date time record array.
	/// </summary>
	public class CurrentDateTimeRecordArray : Shared.RecordArrayBase<Shared.TimeReal>
	{
		public CurrentDateTimeRecordArray ()
		{
			
		}

		public override void Read (PackedAlignedReader r)
		{
			base.Read (r);

			// A fresh list replaces any earlier records, so calling Read again does not append to
			// them.
			Records = new List<Shared.TimeReal> ();

			for (int i = 0; i < NoOfRecords; i++) {
				Shared.TimeReal ot = new Shared.TimeReal ();
			
				ot = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);

				Records.Add (ot);
			}

			// The sort uses TimeReal's default comparer. An empty array skips the sort.
			if (Records.Count > 0) {
				Records.Sort ();
			}
		}

		public override string ToString ()
		{
			return string.Format ("[CurrentDateTimeRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString (), RecordSize.ToString (), NoOfRecords.ToString ());
		}
	}
}
