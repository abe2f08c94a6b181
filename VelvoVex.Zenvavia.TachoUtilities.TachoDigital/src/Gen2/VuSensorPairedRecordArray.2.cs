/*
 * Reads the array header and NoOfRecords SensorPairedRecord entries, then sorts them with the
 * default comparer of SensorPairedRecord.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuSensorPairedRecordArray : RecordArrayBase<SensorPairedRecord>
	{
		public VuSensorPairedRecordArray () {
			Records = new List<SensorPairedRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			List<SensorPairedRecord> records = LoopLogic.LoopRead<SensorPairedRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// The sort is unstable, so records that compare equal may end up in any order; an
			// empty list is sorted as well.
			Records.Sort ();
		}
		
		/// <summary>
		/// Only the header values appear in the text.
		/// </summary>
		public override string ToString()
		{
			return string.Format ("[VuSensorPairedRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
