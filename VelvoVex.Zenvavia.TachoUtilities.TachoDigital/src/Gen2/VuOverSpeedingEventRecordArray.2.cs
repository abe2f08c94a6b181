/*
 * Reads the array header and NoOfRecords over speeding events, then sorts them by event begin time
 * through VuOverSpeedingEventRecord.CompareTo.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuOverSpeedingEventRecordArray : RecordArrayBase<VuOverSpeedingEventRecord>{
		
		public VuOverSpeedingEventRecordArray () {
			Records = new List<VuOverSpeedingEventRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			// base.Read must run first: it consumes the header from r, and NoOfRecords is only
			// used after it.
			base.Read (r);
			List<VuOverSpeedingEventRecord> records = LoopLogic.LoopRead<VuOverSpeedingEventRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			if(Records.Count > 0)
				Records.Sort ();
		}

		/// <summary>
		/// Shows the header values only, not the records.
		/// </summary>
		public override string ToString() {
			return string.Format ("[VuOverSpeedingEventRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
