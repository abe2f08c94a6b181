/*
 * Reads the header and NoOfRecords VuIdentification entries, then sorts them by
 * VuManufacturerName.Val through VuIdentification.CompareTo.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {

	public class VuIdentificationRecordArray : RecordArrayBase<VuIdentification>
	{
		public VuIdentificationRecordArray () {
			Records = new List<VuIdentification>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			// The header is consumed first so that NoOfRecords is known before the records are
			// read.
			base.Read (r);
			List<VuIdentification> records = LoopLogic.LoopRead<VuIdentification>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			// Runs only when at least one record was read.
			if(Records.Count > 0)
				Records.Sort();
		}
		
		public override string ToString ()
		{
			return string.Format ("[VuIdentificationRecordArray: RrecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
