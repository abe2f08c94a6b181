using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuControlActivityRecord
    /// </summary>
    public class VuControlActivityRecord : VuControlActivityRecordBase, IReadable, IComparable<VuControlActivityRecord>
    {
        /// <summary>
        /// ControlCardNumberAndGeneration
        /// </summary>
        public FullCardNumberAndGeneration ControlCardNumberAndGeneration;

        /// <summary>
        /// DownloadPeriodBeginTime
        /// </summary>
        public TimeReal DownloadPeriodBeginTime;

        /// <summary>
        /// DownloadPeriodEndTime
        /// </summary>
        public TimeReal DownloadPeriodEndTime;
        
        /// <summary>
        /// Initializes a new instance of the VuControlActivityRecord class
        /// </summary>
        public VuControlActivityRecord()
        {
        }

        /// <summary>
        /// CompareTo calls the DateTime CompareTo method with the local DateTime set against the passed other
        /// DateTime object.
        /// </summary>
        /// <param name="other">A VuControlActivityRecord object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuControlActivityRecord other)
        {
            // Records are ordered by control time. A record with no control time sorts first.
            return Nullable.Compare(this.ControlTime.Time, other.ControlTime.Time);
        }

        /// <summary>
        /// Read VuControlActivityRecord
        /// </summary>
        /// <param name="r">byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            // The base fields come first in the stream. The card number and the two
            // download-period times follow, in that order.
            base.Read(r);

            this.ControlCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r);
            // Both bounds of the download period are full date-times, read begin first and then
            // end.
            this.DownloadPeriodBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            this.DownloadPeriodEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuControlActivityRecord: ControlType={0}, ControlTime={1}, ControlCardNumberAndGeneration={2}, " +
                "DownloadPeriodBeginTime={3}, DownloadPeriodEndTime={4}]",
                this.ControlType.ToString(),
                this.ControlTime.ToString(),
                this.ControlCardNumberAndGeneration.ToString(),
                this.DownloadPeriodBeginTime.ToString(),
                this.DownloadPeriodEndTime.ToString());
        }
    }
}
