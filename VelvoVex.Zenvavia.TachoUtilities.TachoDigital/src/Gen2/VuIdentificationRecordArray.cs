/*
 * Reads a header through the base, then NoOfRecords VU identifications, and sorts the result by
 * manufacturer name. LoopRead's third argument is 12 for G2v2 data and 0 otherwise.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// VU Identification Record Array
	/// </summary>
	public class VuIdentificationRecordArray : RecordArrayBase<VuIdentification>
	{
		private readonly bool _isG2v2;

		public VuIdentificationRecordArray(bool isG2V2)
		{
			_isG2v2 = isG2V2;
			Records = new List<VuIdentification>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			List<VuIdentification> ximples = LoopLogic.LoopRead<VuIdentification>(r, NoOfRecords, _isG2v2 ? 12 : 0);
			Records.AddDerivedRange(ximples);
			// Sorting uses VuIdentification.CompareTo, which compares the VuManufacturerName
			// values.
			if(Records.Count > 0)
				Records.Sort();
		}

		public override string ToString ()
		{
			return string.Format("[VuIdentificationRecordArray: RrecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
	}
}
