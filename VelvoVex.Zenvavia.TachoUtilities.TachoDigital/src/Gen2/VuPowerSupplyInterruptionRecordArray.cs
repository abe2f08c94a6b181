/*
 * Reads a header through the base, then NoOfRecords power supply interruption records, hands them
 * to Records and sorts them with the element type's comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// V U power supply interruption record array.
	/// </summary>
	public class VuPowerSupplyInterruptionRecordArray : RecordArrayBase<VuPowerSupplyInterruptionRecord>
	{
		public VuPowerSupplyInterruptionRecordArray()
		{
			// Records is created in the constructor, so it is an empty list rather than null even
			// before Read runs.
			Records = new List<VuPowerSupplyInterruptionRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			List<VuPowerSupplyInterruptionRecord> ximples = LoopLogic.LoopRead<VuPowerSupplyInterruptionRecord>(r, NoOfRecords);
			Records.AddDerivedRange<VuPowerSupplyInterruptionRecord, VuPowerSupplyInterruptionRecord>(ximples);
			
			// List.Sort throws InvalidOperationException if the element type supplies no
			// comparison.
			Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuPowerSupplyInterruptionRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
