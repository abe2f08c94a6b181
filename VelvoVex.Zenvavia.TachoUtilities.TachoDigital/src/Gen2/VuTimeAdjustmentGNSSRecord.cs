/*
 * Holds one clock adjustment as the old and new time, read in that order, each as a full date and
 * time.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuTimeAdjustmentGNSSRecord : IReadable, IComparable<VuTimeAdjustmentGNSSRecord>
    {
        public TimeReal OldTimeValue;
        public TimeReal NewTimeValue;

        public VuTimeAdjustmentGNSSRecord()
        {
        }

        public virtual void Read(PackedAlignedReader r)
        {
            OldTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            NewTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
        }

        public override string ToString()
        {
            return string.Format("[VuTimeAdjustmentGNSSRecord: oldTimeValue={0}, newTimeValue={1}]", OldTimeValue.ToString(), NewTimeValue.ToString());
        }

        public int CompareTo(VuTimeAdjustmentGNSSRecord other)
        {
            // Orders by the time before adjustment; a null old time sorts first.
            return Nullable.Compare(OldTimeValue.Time, other.OldTimeValue.Time);
        }
    }
}
