/*
 * Reads an array of short odometer values, one per record counted in the base header, then sorts
 * them with OdometerShort's default ordering.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class OdometerValueMidnightRecordArray : Shared.RecordArrayBase<Shared.OdometerShort>
	{
		public OdometerValueMidnightRecordArray ()
		{
		}

		public override void Read (PackedAlignedReader r)
		{
			base.Read (r);

			// Because a new list is created on every Read, any earlier contents are discarded.
			Records = new List<Shared.OdometerShort> ();

			for (int i = 0; i < NoOfRecords; i++) {
				Shared.OdometerShort ot = Shared.OdometerShort.Read (r);

				Records.Add (ot);
			}

			// The sort is skipped when no records were read.
			if (Records.Count > 0) {
				Records.Sort ();
			}
		}

		public override string ToString ()
		{
			return string.Format ("[OdometerValueMidnightRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString (), RecordSize.ToString (), NoOfRecords.ToString ());
		}
	}
}
