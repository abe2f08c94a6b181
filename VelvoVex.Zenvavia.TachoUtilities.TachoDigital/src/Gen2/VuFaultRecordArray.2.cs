/*
 * Reads the header and a counted run of VuFaultRecord entries, then sorts them by fault begin time
 * through VuFaultRecord.CompareTo.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuFaultRecordArray : RecordArrayBase<VuFaultRecord>
	{
		public VuFaultRecordArray () {
			Records = new List<VuFaultRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			List<VuFaultRecord> records = LoopLogic.LoopRead<VuFaultRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// Sorting runs even for an empty list; List.Sort is not stable, so records with equal
			// begin times may change their relative order.
			Records.Sort ();
		}
		
		public override string ToString()
		{
			return string.Format ("[VuFaultRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
