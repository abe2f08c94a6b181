/*
 * Reads a block of Gen2 calibration records. The base reads the array header, LoopLogic reads
 * NoOfRecords records, and the list is then sorted by workshop name through
 * VuCalibrationRecord.CompareTo.
 */
using System;
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuCalibrationRecordArray : Shared.RecordArrayBase<VuCalibrationRecord>, Shared.IReadable
	{
        private bool _isG2v2;

		/// <summary>
		/// The flag is kept so Read can choose the extra LoopRead argument. Records is created here
		/// so Read has a list to append to.
		/// </summary>
		public VuCalibrationRecordArray(bool isG2V2): base()
        {
            _isG2v2 = isG2V2;
            Records = new List<VuCalibrationRecord>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			// The third argument is 30 when the v2 flag is set and 0 otherwise.
			List<VuCalibrationRecord> list = Shared.LoopLogic.LoopRead<VuCalibrationRecord>(r, NoOfRecords, _isG2v2 ? 30 : 0);
			Records.AddDerivedRange(list);

			// With zero records the sort is skipped and Records stays empty.
			if (Records.Count > 0)
			{
				Records.Sort();
			}
		}

		public override string ToString()
		{
			return string.Format("[VuCalibrationRecordArray: recordType={0}, recordSize={1}, noOfRecords={2}]", RecordType.ToString(),RecordSize.ToString(),NoOfRecords.ToString());
		}
	}
}
