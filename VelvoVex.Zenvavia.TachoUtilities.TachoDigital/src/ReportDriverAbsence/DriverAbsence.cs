using System;
using System.Xml.Serialization;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ReportDriverAbsence
{

    /// <summary>
    /// Contains driver absence information
    /// </summary>
    [Serializable]
    public class DriverAbsence
    {
        /// <summary>
        /// The start date of the absence (the last record for this date was not a drive time)
        /// </summary>
        public DateTime From { get; set; }

        /// <summary>
        /// The end date of the absence (the first record for this date was not a drive time)
        /// </summary>
        public DateTime To { get; set; }

        /// <summary>
        /// The absence length in whole days (as a whole days since the start of 'From' to the start of 'To'
        /// </summary>
        [XmlIgnore()]
        public TimeSpan Length
        {
            get
            {
                // From and To are the bounding days with activity, and both are excluded. From
                // Monday to Thursday gives 3 days minus 1, so 2 days (Tuesday and Wednesday).
                // Adjacent days give zero.
                return (To - From) - TimeSpan.FromDays(1);
            }
        }

        /// <summary>
        /// If the absence starts at the black era.
        /// </summary>
        public bool FromIsStartOfData { get; set; }

        /// <summary>
        /// If the absence ends at the end of data.
        /// </summary>
        public bool ToIsEndOfData { get; set; }


        /// <summary>
        /// Default constructor used for serilaisation
        /// </summary>
        public DriverAbsence()
        {

        }

        /// <summary>
        /// DriverAbsence constructor
        /// </summary>
        /// <param name="from">The start date of the absence (the last record for this date was not a drive time)</param>
        /// <param name="to">The end date of the absence (the first record for this date was not a drive time)</param>
        /// <param name="fromIsStartOfDate">If the from date as at the start of the black era.</param>
        /// <param name="toIsEndOfData">If the end of the to date is at the end of data.</param>
        public DriverAbsence(DateTime from, DateTime to, bool fromIsStartOfDate, bool toIsEndOfData)
        {
            // No ordering check is made. GetDriverAbsence always passes a To later than From.
            this.From = from;
            this.To = to;
            this.FromIsStartOfData = fromIsStartOfDate;
            this.ToIsEndOfData = toIsEndOfData;
        }


        public override string ToString()
        {
            // Dates are printed without time, and the length is printed as fractional days.
            return string.Format("[DriverAbsence From='{0}' To='{1}' Length='{2}d' FromIsStartOfDate='{3}' ToIsEndOfData='{4}']", this.From.ToString("yyyy-MM-dd"), this.To.ToString("yyyy-MM-dd"), this.Length.TotalDays, this.FromIsStartOfData, this.ToIsEndOfData);
        }




        /// <summary>
        /// Equality
        /// </summary>
        /// <param name="a">First DriverAbsence to test.</param>
        /// <param name="b">Second DriverAbsence to test.</param>
        /// <returns>True if they are equal, false otherwise.</returns>
        public static bool operator ==(DriverAbsence a, DriverAbsence b)
        {
            // Both operands must be non-null. A null on either side, including a test like x ==
            // null, throws NullReferenceException.
            return a.From == b.From &&
                   a.To == b.To &&
                   a.FromIsStartOfData == b.FromIsStartOfData &&
                   a.ToIsEndOfData == b.ToIsEndOfData;
        }



        /// <summary>
        /// Inequality
        /// </summary>
        /// <param name="a">First DriverAbsence to test.</param>
        /// <param name="b">Second DriverAbsence to test.</param>
        /// <returns>True if they are not equal, false otherwise.</returns>
        public static bool operator !=(DriverAbsence a, DriverAbsence b)
        {
            // This mirrors == field by field, so a field added to one operator must be added to
            // the other.
            return a.From != b.From ||
                   a.To != b.To ||
                   a.FromIsStartOfData != b.FromIsStartOfData ||
                   a.ToIsEndOfData != b.ToIsEndOfData;
        }


        /// <summary>
        /// Equality with an object
        /// </summary>
        /// <param name="obj">Object to test</param>
        /// <returns>True if they are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Null and other types return false before the cast, so the operator never receives
            // null from here.
            if (!(obj is DriverAbsence))
                return false;

            return this == (DriverAbsence)obj;
        }



        public override int GetHashCode()
        {
            // The hash uses dates only, while equality compares full DateTime values. Equal
            // objects still hash alike, and values differing only by time of day simply collide.
            string key = string.Format("{0}_{1}_{2}_{3}", this.From.ToString("yyyy-MM-dd"), this.To.ToString("yyyy-MM-dd"), this.FromIsStartOfData, this.ToIsEndOfData);
            return key.GetHashCode();
        }



    }


}
