/*
 * Reads a header through the base, then NoOfRecords over-speeding control data records, each
 * through that type's static Read in stream order. The records are then sorted by that type's
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Over speeding control data record array 
	/// </summary>
	public class VuOverSpeedingControlDataRecordArray : RecordArrayBase<Shared.VuOverSpeedingControlData>
	{
		public VuOverSpeedingControlDataRecordArray()
		{			
			Records = new List<Shared.VuOverSpeedingControlData>();
		}		

		public override void Read (PackedAlignedReader r)
		{
			base.Read(r);
			
			for(int i = 0; i < NoOfRecords; i++)
			{
				// Records are read back to back from r, and the count comes from the header that
				// the base read.
				Shared.VuOverSpeedingControlData rec = Shared.VuOverSpeedingControlData.Read(r);
				Records.Add(rec);
			}
			
			if(Records.Count > 0)
				Records.Sort();		
		}
		
		public override string ToString ()
		{
			return string.Format("[VuOverSpeedingControlDataRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
