/*
 * Reads the Gen2 downloadable period block. The base reads the header, LoopLogic reads NoOfRecords
 * shared period records, and the list is sorted with that type's default comparer.
 */
using System;
using System.Collections.Generic;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuDownloadalePeriodRecordArray : Shared.RecordArrayBase<Shared.VuDownloadablePeriod>
	{
		public VuDownloadalePeriodRecordArray(): base() 
		{
			Records = new List<Shared.VuDownloadablePeriod>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			List<Shared.VuDownloadablePeriod> list = Shared.LoopLogic.LoopRead<Shared.VuDownloadablePeriod>(r, NoOfRecords);
			Records.AddDerivedRange(list);

			// The list is sorted without a count check; sorting an empty list leaves it unchanged.
			Records.Sort();
		}

		public override string ToString()
		{
			return string.Format("[VuDownloadablePeriodRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(),RecordSize.ToString(),NoOfRecords.ToString());
		}
	}
}
