/*
 * Reads the array header and NoOfRecords time adjustments, then sorts them by old time value
 * through VuTimeAdjustmentRecord.CompareTo.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTimeAdjustmentRecordArray : RecordArrayBase<VuTimeAdjustmentRecord> {
		
		public VuTimeAdjustmentRecordArray () {
			Records = new List<VuTimeAdjustmentRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			List<VuTimeAdjustmentRecord> records = LoopLogic.LoopRead<VuTimeAdjustmentRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// List.Sort is unstable, so adjustments with the same old time may be reordered; a
			// null old time sorts first.
			Records.Sort ();
		}
		
		/// <summary>
		/// Header values only.
		/// </summary>
		public override string ToString()
		{
			return string.Format ("[VuTimeAdjustmentRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
