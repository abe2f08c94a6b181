/*
 * Reads the array header and NoOfRecords VuGNSSADRecord entries, then sorts them by timestamp via
 * VuGNSSADRecord.CompareTo; ToString shows only the header values.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	
	/// https://dtc.jrc.ec.europa.eu/dtc_public_details.php?id=1236
	public class VuGNSSADRecordArray : RecordArrayBase<VuGNSSADRecord>
	{
		public VuGNSSADRecordArray () {
			Records = new List<VuGNSSADRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			List<VuGNSSADRecord> records = LoopLogic.LoopRead<VuGNSSADRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// Sorting is skipped when no record was read; with equal timestamps the unstable
			// List.Sort may reorder entries.
			if(Records.Count > 0)
				Records.Sort();
		}
		
		public override string ToString()
		{
			return string.Format ("[VuGNSSADRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
