/*
 * Reads a header through the base, then NoOfRecords GNSS records, and sorts the records by
 * TimeStamp. The third argument to LoopRead depends on whether the data is G2v2.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// V U GNSSAD records
	/// </summary>
	public class VuGNSSADRecordArray : RecordArrayBase<VuGNSSADRecord>
	{
		/// <summary>
		/// Fixed at construction; it decides the value passed to LoopRead.
		/// </summary>
		private readonly bool _isG2v2;

		public VuGNSSADRecordArray(bool isG2V2)
		{
			_isG2v2 = isG2V2;
			Records = new List<VuGNSSADRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
		
			List<VuGNSSADRecord> ximples = LoopLogic.LoopRead<VuGNSSADRecord>(r, NoOfRecords, _isG2v2 ? 1 : 0);
			Records.AddDerivedRange<VuGNSSADRecord, VuGNSSADRecord>(ximples);
			if(Records.Count > 0)
				Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuGNSSADRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
