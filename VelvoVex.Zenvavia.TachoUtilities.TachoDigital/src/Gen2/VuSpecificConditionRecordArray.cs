/*
 * Reads a header through the base, then NoOfRecords specific condition records, hands them to
 * Records and sorts them. The order comes from SpecificConditionRecord's own comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// V U specific condition record array
	/// </summary>
	public class VuSpecificConditionRecordArray : RecordArrayBase<Shared.SpecificConditionRecord>
	{
		public VuSpecificConditionRecordArray()
		{
			Records = new List<Shared.SpecificConditionRecord>();
		}   
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			// The element type comes from the Shared namespace, not Gen2.
			List<Shared.SpecificConditionRecord> ximples = LoopLogic.LoopRead<Shared.SpecificConditionRecord>(r, NoOfRecords);
			Records.AddDerivedRange<Shared.SpecificConditionRecord, Shared.SpecificConditionRecord>(ximples);
			
			// An empty list sorts to itself.
			Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuSpecificConditionRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
