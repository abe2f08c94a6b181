/*
 * Reads the array header and NoOfRecords VuPowerSupplyInterruptionRecord entries, then sorts them
 * with that type's default comparer.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuPowerSupplyInterruptionRecordArray : RecordArrayBase<VuPowerSupplyInterruptionRecord>
	{
		
		public VuPowerSupplyInterruptionRecordArray() {
			Records = new List<VuPowerSupplyInterruptionRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			// The header is consumed from r before the records, since they follow it on the same
			// reader and NoOfRecords gives their count.
			base.Read(r);
			List<VuPowerSupplyInterruptionRecord> records = LoopLogic.LoopRead<VuPowerSupplyInterruptionRecord>(r, NoOfRecords);
			Records.AddDerivedRange(records);
			Records.Sort();
		}
		
		/// <summary>
		/// Reports the header values only.
		/// </summary>
		public override string ToString()
		{
			return string.Format ("[VuPowerSupplyInterruptionRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
