/*
 * Reads the array header and NoOfRecords VuTimeAdjustmentGNSSRecord entries, then sorts them with
 * that type's default comparer; ToString shows only the header.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTimeAdjustmentGNSSRecordArray : RecordArrayBase<VuTimeAdjustmentGNSSRecord> {
		
		public VuTimeAdjustmentGNSSRecordArray () {
			Records = new List<VuTimeAdjustmentGNSSRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			// Records are read only after base.Read, since they follow the header on the same
			// reader.
			List<VuTimeAdjustmentGNSSRecord> records = LoopLogic.LoopRead<VuTimeAdjustmentGNSSRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// Runs even on an empty list.
			Records.Sort ();
		}
		
		public override string ToString()
		{
			return string.Format ("[VuTimeAdjustmentGNSSRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
