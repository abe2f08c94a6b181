/*
 * Holds the VU event records of one record array. The base reads the header, NoOfRecords event
 * records follow, and they are sorted with VuEventRecord's comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Event Records
	/// </summary>
	public class VuEventRecordArray : RecordArrayBase<VuEventRecord> 
	{
		public VuEventRecordArray()
		{
			// Records is created here, so Read can hand records to it without a null check.
			Records = new List<VuEventRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			List<VuEventRecord> ximples = LoopLogic.LoopRead<VuEventRecord>(r, NoOfRecords);
			Records.AddDerivedRange<VuEventRecord, VuEventRecord>(ximples);
			if(Records.Count > 0)
				Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuEventRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
