/*
 * Reads a header through the base, then NoOfRecords Gen2 time adjustment records, hands them to
 * Records and sorts them by old time value, with undated ones first.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// V U time adjustment records
	/// </summary>
	public class VuTimeAdjustmentRecordArray : RecordArrayBase<Gen2.VuTimeAdjustmentRecord>
	{
		public VuTimeAdjustmentRecordArray()
		{
			Records = new System.Collections.Generic.List<Gen2.VuTimeAdjustmentRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			// The Gen2 record type reads the extra workshop card number after the base time
			// adjustment fields.
			List<Gen2.VuTimeAdjustmentRecord> ximples = LoopLogic.LoopRead<Gen2.VuTimeAdjustmentRecord>(r, NoOfRecords);
			Records.AddDerivedRange<Gen2.VuTimeAdjustmentRecord, Gen2.VuTimeAdjustmentRecord>(ximples);
			
			Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuTimeAdjustmentRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
