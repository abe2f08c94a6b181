/*
 * Reads a header through the base, then NoOfRecords Gen2 over-speeding event records, hands them
 * to Records and sorts them by event begin time, with undated events first.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Over Speeding Events
	/// </summary>
	public class VuOverSpeedingEventRecordArray : RecordArrayBase<VuOverSpeedingEventRecord>
	{
		public VuOverSpeedingEventRecordArray()
		{			
			Records = new List<VuOverSpeedingEventRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			List<VuOverSpeedingEventRecord> ximples = LoopLogic.LoopRead<Gen2.VuOverSpeedingEventRecord>(r, NoOfRecords);
			Records.AddDerivedRange<VuOverSpeedingEventRecord, Gen2.VuOverSpeedingEventRecord>(ximples);
			// Sorting relies on VuOverSpeedingEventRecord.CompareTo, which applies
			// Nullable.Compare to EventBeginTime.
			if(Records.Count > 0)
				Records.Sort();
		}

		public override string ToString ()
		{
			return string.Format("[VuOverSpeedingEventRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
