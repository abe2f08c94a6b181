/*
 * Reads a header through the base, then NoOfRecords ITS consent records one by one through
 * VuITSConsentRecord.Read. No sort is applied, so the records stay in stream order.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// V U ITS consent records.
	/// </summary>
	public class VuITSConsentRecordArray : RecordArrayBase<Shared.VuITSConsentRecord>
	{
		public VuITSConsentRecordArray()
		{
			Records = new List<Shared.VuITSConsentRecord>();
		}		
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			// When NoOfRecords is zero or negative, the loop does not run and Records stays empty.
			for(int i = 0; i < NoOfRecords; i++)
			{
				Shared.VuITSConsentRecord rec = Shared.VuITSConsentRecord.Read(r);
				Records.Add(rec);
			}	
		}

		public override string ToString ()
		{
			return string.Format("[VuITSConsentRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
