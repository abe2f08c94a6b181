/*
 * Reads a header through the base, then NoOfRecords VU fault records, hands them to Records and
 * sorts them by fault begin time, with undated faults first.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Fault Records
	/// </summary>
	public class VuFaultRecordArray : RecordArrayBase<VuFaultRecord> 
	{
		public VuFaultRecordArray()
		{
			Records = new List<VuFaultRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			List<VuFaultRecord> ximples = LoopLogic.LoopRead<VuFaultRecord>(r, NoOfRecords);
			Records.AddDerivedRange<VuFaultRecord, VuFaultRecord>(ximples);
			
			// An unguarded List.Sort is fine here: an empty list sorts to itself, and
			// VuFaultRecord supplies the comparison.
			Records.Sort();		
		}
		
		public override string ToString ()
		{
			return string.Format("[VuFaultRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
