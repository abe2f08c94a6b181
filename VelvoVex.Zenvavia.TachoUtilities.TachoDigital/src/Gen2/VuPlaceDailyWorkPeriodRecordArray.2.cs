/*
 * Reads the array header and NoOfRecords VuPlaceDailyWorkPeriodRecord entries from the reader,
 * then sorts them with the default comparer of that type.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuPlaceDailyWorkPeriodRecordArray : RecordArrayBase<VuPlaceDailyWorkPeriodRecord> {
		
		public VuPlaceDailyWorkPeriodRecordArray () {
			Records = new List<VuPlaceDailyWorkPeriodRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			List<VuPlaceDailyWorkPeriodRecord> records = LoopLogic.LoopRead<VuPlaceDailyWorkPeriodRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// Sort runs with no count check; List.Sort is unstable, so entries that compare equal
			// may swap places.
			Records.Sort ();
		}
		
		/// <summary>
		/// Reports the header, not the records.
		/// </summary>
		public override string ToString()
		{
			return string.Format ("[VuPlaceDailyWorkPeriodRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
