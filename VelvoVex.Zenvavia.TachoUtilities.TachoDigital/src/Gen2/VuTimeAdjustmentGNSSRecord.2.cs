using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VU time adjustment due to GNSS record
    /// </summary>
    public class VuTimeAdjustmentGNSSRecord : IReadable, IComparable<VuTimeAdjustmentGNSSRecord>
    {
        #region Variables

        /// <summary>
        /// Adjustment old time (before adjust)
        /// </summary>
        public TimeReal OldTimeValue;

        /// <summary>
        /// Adjustment new time (after adjust)
        /// </summary>
        public TimeReal NewTimeValue;

        #endregion

        #region Read

        /// <summary>
        /// Read Time adjustment GNSS Record
        /// </summary>
        /// <param name="r">byte reader</param>
        public virtual void Read(PackedAlignedReader r)
        {
            // Both times are read as full date-times, one after the other; swapping these two
            // lines would swap old and new, because the stream carries the old time first.
            this.OldTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            this.NewTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuTimeAdjustmentGNSSRecord: oldTimeValue={0}, newTimeValue={1}]",
                this.OldTimeValue.ToString(),
                this.NewTimeValue.ToString());
        }

        /// <summary>
        /// CompareTo calls the DateTime CompareTo method with the local DateTime set against the passed other
        /// DateTime object.
        /// </summary>
        /// <param name="other">A VuTimeAdjustmentGNSSRecord object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuTimeAdjustmentGNSSRecord other)
        {
            // Records are ordered by the time before the adjustment. Nullable.Compare puts a
            // record with no time before any record that has one, and two missing times count as
            // equal.
            return Nullable.Compare(this.OldTimeValue.Time, other.OldTimeValue.Time);
        }

        #endregion
    }
}
