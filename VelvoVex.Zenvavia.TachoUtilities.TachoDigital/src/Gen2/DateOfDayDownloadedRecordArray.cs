/*
 * Reads an array of download dates. The base header gives the count, each record is a date-time
 * value, and the list is sorted in ascending order afterward.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class DateOfDayDownloadedRecordArray : Shared.RecordArrayBase<Shared.TimeReal>
	{
		public DateOfDayDownloadedRecordArray ()
		{
			
		}

		public override void Read (PackedAlignedReader r)
		{
			base.Read (r);

			// Replacing the list on each Read keeps repeated reads from accumulating records.
			Records = new List<Shared.TimeReal> ();

			for (int i = 0; i < NoOfRecords; i++) {
				Shared.TimeReal t = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);

				Records.Add (t);
			}

			// The sort is skipped when zero records were read.
			if (Records.Count > 0) {
				Records.Sort ();
			}
		}

		public override string ToString ()
		{
			return string.Format ("[DateOfDayDownloadedRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString (), RecordSize.ToString (), NoOfRecords.ToString ());
		}
	}
}
