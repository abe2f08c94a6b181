/*
 * Reads a header through the base, then NoOfRecords Gen2 GNSS time adjustment records, hands them
 * to Records and sorts them with VuTimeAdjustmentGNSSRecord's comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// VU time adjustment GNSS records
	/// </summary>
	public class VuTimeAdjustmentGNSSRecordArray : RecordArrayBase<Gen2.VuTimeAdjustmentGNSSRecord>
	{
		public VuTimeAdjustmentGNSSRecordArray()
		{
			// Records is created empty, so it is not null before Read runs.
			Records = new System.Collections.Generic.List<Gen2.VuTimeAdjustmentGNSSRecord>();
		}		

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			List<Gen2.VuTimeAdjustmentGNSSRecord> ximples = LoopLogic.LoopRead<Gen2.VuTimeAdjustmentGNSSRecord>(r, NoOfRecords);
			Records.AddDerivedRange<Gen2.VuTimeAdjustmentGNSSRecord, Gen2.VuTimeAdjustmentGNSSRecord>(ximples);
			
			// The sort runs after all records are added, so the list is in comparison order only
			// once Read returns.
			Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuTimeAdjustmentGNSSRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
