/*
 * Reads the Gen2 detailed speed block. The base reads the header, LoopLogic reads NoOfRecords
 * shared speed blocks, and the list is then sorted with that type's default comparer.
 */
using System;
using System.Collections.Generic;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuDetailedSpeedBlockRecordArray : Shared.RecordArrayBase<Shared.VuDetailedSpeedBlock>, Shared.IReadable
	{
		public VuDetailedSpeedBlockRecordArray(): base()
		{
			// Records is created here so Read has a list to append to.
			Records = new List<Shared.VuDetailedSpeedBlock>();
		}

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

			List<Shared.VuDetailedSpeedBlock> list = Shared.LoopLogic.LoopRead<Shared.VuDetailedSpeedBlock>(r, NoOfRecords);
			Records.AddDerivedRange(list);

			Records.Sort();
		}

		public override string ToString()
		{
			return string.Format("[VuCalibrationRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]", RecordType.ToString(),RecordSize.ToString(),NoOfRecords.ToString());
		}
	}
}
