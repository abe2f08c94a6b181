using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// An array of VU control activity records. 
	/// </summary>
	public class VuControlActivityRecordArray : Shared.RecordArrayBase<VuControlActivityRecord>
	{
		public VuControlActivityRecordArray ()
		{

		}

		/// <summary>
		/// Reads fields from stream.
		/// </summary>
		/// <param name="r">The input stream to be read</param>
		public override void Read (PackedAlignedReader r)
		{
			// The header supplies NoOfRecords, so it must be read before the loop.
			base.Read (r);

			Records = new List<VuControlActivityRecord> ();

			// The records keep their storage order here and are not sorted.
			for (int i = 0; i < NoOfRecords; i++) {
				VuControlActivityRecord r1 = new VuControlActivityRecord ();

				r1.Read (r);
					
				Records.Add (r1);
			}
		}

		public override string ToString ()
		{
			return string.Format ("[VuControlActivityRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString (), RecordSize.ToString (), NoOfRecords.ToString ());
		}
	}
}
