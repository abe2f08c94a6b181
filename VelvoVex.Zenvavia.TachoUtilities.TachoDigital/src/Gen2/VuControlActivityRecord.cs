/*
 * Holds one Gen2 control activity record. After the shared base fields it reads the control card
 * number and generation, then the begin and end of the downloaded period. Records compare by
 * control time.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuControlActivityRecord : Shared.VuControlActivityRecordBase, Shared.IReadable,IComparable<VuControlActivityRecord>
	{
		public Shared.FullCardNumberAndGeneration ControlCardNumberAndGeneration;
		public Shared.TimeReal DownloadPeriodBeginTime;
		public Shared.TimeReal DownloadPeriodEndTime;

		public VuControlActivityRecord()
		{
		}

		public int CompareTo(VuControlActivityRecord other)
		{
			// Records with a null ControlTime.Time sort before records that have a time.
			return Nullable.Compare<DateTime>(ControlTime.Time, other.ControlTime.Time);
		}

		public override void Read(PackedAlignedReader r)
		{
			// The three extra fields follow the base fields in the stream, so reordering these
			// reads would shift every later byte.
			base.Read(r);

			ControlCardNumberAndGeneration = Shared.FullCardNumberAndGeneration.Read(r);
			// Both period bounds are read with TimeReal's DateTime length.
			DownloadPeriodBeginTime = Shared.TimeReal.Read(r, Shared.TimeReal.ETimeLength.DateTime);
			DownloadPeriodEndTime = Shared.TimeReal.Read(r, Shared.TimeReal.ETimeLength.DateTime);
		}

		public override string ToString()
		{
			return string.Format("[VuControlActivityRecord: ControlType={0}, ControlTime={1}, ControlCardNumberAndGeneration={2}, DownloadPeriodBeginTime={3}, DownloadPeriodEndTime={4}]",
								 new Object[] { ControlType.ToString(), ControlTime.ToString(), ControlCardNumberAndGeneration.ToString(), DownloadPeriodBeginTime.ToString(), DownloadPeriodEndTime.ToString() }
								);
		}
	}
}
