using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuCompanyLocksRecord
    /// </summary>
    public class VuCompanyLocksRecord : VuCompanyLocksRecordBase, IReadable, IComparable<VuCompanyLocksRecord>
    {
        /// <summary>
        /// CompanyCardNumberAndGeneration
        /// </summary>
        public FullCardNumberAndGeneration CompanyCardNumberAndGeneration;

        /// <summary>
        /// Read VuCompanyLocksRecord
        /// </summary>
        /// <param name="r">byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // The company card number comes after all the fields of the base record.
            this.CompanyCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r);
        }

        /// <summary>
        /// CompareTo calls the DateTime CompareTo method with the local DateTime set against the passed other
        /// DateTime object.
        /// </summary>
        /// <param name="other">A VuCompanyLocksRecord object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuCompanyLocksRecord other)
        {
            // Records are ordered by lock-in time. A missing lock-in time sorts first.
            return Nullable.Compare(this.LockInTime.Time, other.LockInTime.Time);
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuCompanyLocksRecord: LockInTime={0}, LockOutTime={1}, CompanyName={2}, CompanyAddress={3}, " +
                "CompanyCardNumberAndGeneration={4}",
                this.LockInTime.ToString(),
                this.LockOutTime.ToString(),
                this.CompanyName.ToString(),
                this.CompanyAddress.ToString(),
                this.CompanyCardNumberAndGeneration.ToString());
        }
    }
}
