/*
 * Collects the VU's sensor pairing records. The base reads a header, NoOfRecords
 * SensorPairedRecord values follow, and they are sorted by that type's comparison.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuSensorPairedRecordArray : RecordArrayBase<SensorPairedRecord>
	{
		public VuSensorPairedRecordArray()
		{
			// The list starts empty, so a Read with a zero count still leaves an empty list.
			Records = new List<SensorPairedRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{			
			base.Read(r);
			
			List<SensorPairedRecord> ximples = LoopLogic.LoopRead<SensorPairedRecord>(r, NoOfRecords);
			Records.AddDerivedRange<SensorPairedRecord, SensorPairedRecord>(ximples);
			Records.Sort();		
		}

		public override string ToString ()
		{
			return string.Format("[VuSensorPairedRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
