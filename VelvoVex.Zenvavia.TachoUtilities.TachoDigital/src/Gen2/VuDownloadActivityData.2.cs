using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuDownloadActivityData
    /// </summary>
    public class VuDownloadActivityData : VuDownloadActivityDataBase, IReadable, IComparable<VuDownloadActivityData>
    {
        /// <summary>
        /// Full Card Number And Generation
        /// </summary>
        public FullCardNumberAndGeneration FullCardNumberAndGeneration;

        /// <summary>
        /// Company Or Workshop Name
        /// </summary>
        public Name CompanyOrWorkshopName;

        /// <summary>
        /// Read VuDownloadActivityData
        /// </summary>
        /// <param name="r">byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            // The base fields come first, then the card number, then the name.
            base.Read(r);

            this.FullCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r);
            this.CompanyOrWorkshopName = Name.Read(r);
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuDownloadActivityData: DownloadingTime={0}, FullCardNumberAndGeneration={1}, CompanyOrWorkshopName={2}]",
                this.DownloadingTime.ToString(),
                this.FullCardNumberAndGeneration.ToString(),
                this.CompanyOrWorkshopName.ToString());
        }

        /// <summary>
        /// CompareTo calls the DateTime CompareTo method with the local DateTime set against the passed other
        /// DateTime object.
        /// </summary>
        /// <param name="other">A VuDownloadActivityData object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuDownloadActivityData other)
        {
            // Records are ordered by downloading time, and a missing time sorts first.
            return Nullable.Compare(this.DownloadingTime.Time, other.DownloadingTime.Time);
        }
    }
}
