/*
 * Reads the Gen2 company lock block: first the base header, then NoOfRecords records through
 * LoopLogic, then a sort by lock-in time.
 */
using System;
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuCompanyLocksRecordArray : Shared.RecordArrayBase<VuCompanyLocksRecord>, Shared.IReadable
	{
		public VuCompanyLocksRecordArray(): base()
		{
			Records = new List<VuCompanyLocksRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			List<VuCompanyLocksRecord> list = Shared.LoopLogic.LoopRead<VuCompanyLocksRecord>(r, NoOfRecords);
			Records.AddDerivedRange(list);

			// Sort uses VuCompanyLocksRecord.CompareTo, so the earliest lock-in comes first and
			// records without a time lead the list.
			Records.Sort();
		}

		public override string ToString()
		{
			return string.Format("[VuCompanyLocksRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(),RecordSize.ToString(),NoOfRecords.ToString());
		}
	}
}
