/*
 * Reads a counted block of VuEventRecord entries from the reader after the array header and keeps
 * them in the order that the records' own comparison defines.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuEventRecordArray : RecordArrayBase<VuEventRecord>
	{
		public VuEventRecordArray()
		{
			Records = new List<VuEventRecord>();
		}
		
		public override void Read (PackedAlignedReader r)
		{
			// base.Read has to consume the header first, because NoOfRecords is used as the loop
			// count only after it has run.
			base.Read (r);
			List<VuEventRecord> records = LoopLogic.LoopRead<VuEventRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			if(Records.Count > 0)
				Records.Sort ();
		}
		
		public override string ToString()
		{
			return string.Format ("[VuEventRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
