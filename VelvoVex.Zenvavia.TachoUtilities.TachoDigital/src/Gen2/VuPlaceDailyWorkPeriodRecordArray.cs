/*
 * Reads a header through the base, then NoOfRecords VU place daily work period records. LoopRead
 * receives 1 as its third argument for G2v2 data and 0 otherwise. The records are then sorted by
 * the element type's own comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// A collection of VU Place Daily Work Period Records.
	/// </summary>
	public class VuPlaceDailyWorkPeriodRecordArray : RecordArrayBase<VuPlaceDailyWorkPeriodRecord>
	{
		private readonly bool _isG2v2;

		public VuPlaceDailyWorkPeriodRecordArray(bool isG2V2)
		{
			_isG2v2 = isG2V2;
			Records = new List<VuPlaceDailyWorkPeriodRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{			
			base.Read(r);
			
			List<VuPlaceDailyWorkPeriodRecord> ximples = LoopLogic.LoopRead<VuPlaceDailyWorkPeriodRecord>(r, NoOfRecords, _isG2v2 ? 1 : 0);
			Records.AddDerivedRange<VuPlaceDailyWorkPeriodRecord, VuPlaceDailyWorkPeriodRecord>(ximples);
			
			// No count check is needed before sorting, because List.Sort leaves an empty list
			// unchanged.
			Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuPlaceDailyWorkPeriodRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
