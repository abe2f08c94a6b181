/*
 * Reads the Gen2 download activity block: the header through the base, NoOfRecords records through
 * LoopLogic, then a sort by downloading time.
 */
using System;
using System.Collections.Generic;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuDownloadActivityDataRecordArray : Shared.RecordArrayBase<VuDownloadActivityData>
	{
		public VuDownloadActivityDataRecordArray(): base()
		{
            Records = new List<VuDownloadActivityData>();
		}

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);

            List<VuDownloadActivityData> list = Shared.LoopLogic.LoopRead<VuDownloadActivityData>(r, NoOfRecords);
            Records.AddDerivedRange(list);

            // With zero records the sort is skipped and the list stays empty.
            if (Records.Count > 0)
                Records.Sort();
        }

		public override string ToString()
		{
			return string.Format("[VuDownloadActivityDataRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",RecordType.ToString(),RecordSize.ToString(),NoOfRecords.ToString());
		}
	}
}
