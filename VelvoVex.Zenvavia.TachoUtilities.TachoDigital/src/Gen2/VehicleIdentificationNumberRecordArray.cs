/*
 * Reads vehicle identification numbers as strings, one per record counted in the base header, and
 * does not sort them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VehicleIdentificationNumberRecordArray : Shared.RecordArrayBase<string>
	{
		public VehicleIdentificationNumberRecordArray ()
		{
			
		}

		public override void Read (PackedAlignedReader r)
		{
			base.Read (r);

			Records = new List<string> ();

			for (int i = 0; i < NoOfRecords; i++) {
				// Each record is a fixed ReadString(17, 1) read, independent of the RecordSize
				// value in the header.
				Records.Add (r.ReadString (17, 1));
			}
		}

		public override string ToString ()
		{
			return string.Format ("[VehicleIdentificationNumberRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString (), RecordSize.ToString (), NoOfRecords.ToString ());
		}
	}
}
