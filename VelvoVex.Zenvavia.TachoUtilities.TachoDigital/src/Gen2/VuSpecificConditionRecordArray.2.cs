/*
 * Reads the array header and NoOfRecords SpecificConditionRecord entries from r and sorts them
 * with the default comparer of SpecificConditionRecord.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuSpecificConditionRecordArray : RecordArrayBase<SpecificConditionRecord>
	{
		public VuSpecificConditionRecordArray () {
			Records = new List<SpecificConditionRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			// NoOfRecords is taken only after base.Read has consumed the header.
			List<SpecificConditionRecord> records = LoopLogic.LoopRead<SpecificConditionRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// List.Sort is unstable, so equal conditions may change order.
			Records.Sort();
		}
		
		public override string ToString()
		{
			return string.Format ("[VuSpecificConditionRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
