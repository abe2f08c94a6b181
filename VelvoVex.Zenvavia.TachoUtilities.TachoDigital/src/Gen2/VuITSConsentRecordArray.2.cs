/*
 * Reads the array header and then NoOfRecords consent records one by one through
 * VuITSConsentRecord.Read, keeping them in stream order with no sort.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {

	/// https://dtc.jrc.ec.europa.eu/dtc_public_details.php?id=1157
	public class VuITSConsentRecordArray : RecordArrayBase<VuITSConsentRecord>
	{
		public VuITSConsentRecordArray () {
			Records = new List<VuITSConsentRecord>();
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			// With NoOfRecords at zero the loop does nothing and Records stays empty; each record
			// is added as soon as it is read.
			for(int i=0; i<NoOfRecords; i++) {
				VuITSConsentRecord o = VuITSConsentRecord.Read(r); 
				Records.Add(o);
			}
		}
		
		public override string ToString()
		{
			return string.Format ("[VuITSConsentRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
			                      RecordType.ToString (),
			                      RecordSize.ToString (),
			                      NoOfRecords.ToString ()
			                      );
		}
	}
}
