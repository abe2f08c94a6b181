/*
 * Holds a worker's working-time summary as received from the server. The constructor copies eight
 * fields from a TGWorkerSummary, and the getters return them unchanged; with no setters, the
 * object does not change after construction.
 */
using TM.Server.WebService4;


namespace TM.Tacho.WorkerCalendar
{
    /// <summary>
    /// Holds the working time summary of a worker, taken
    /// from a TGWorkerSummary obtained from the server.
    /// </summary>
    public class WorkerSummary
    {
        /// <summary>
        /// Values are kept with the types read from the server and are not converted here;
        /// WorkerSummaryControl multiplies the decimal values by 60 when it formats them as hours
        /// and minutes.
        /// </summary>
        private int referencePeriod;
        private string weeks;
        private decimal totalTimeWorked;
        private decimal averageTimeWeek;
        private decimal timeThisWeek;
        private decimal timeNextWeek;
        private int fortnightDrive;
        private int weekRestRequired;

        /// <summary>
        /// Copies the values from the server's summary.
        /// </summary>
        /// <param name="tgWorkerSum"></param>
        public WorkerSummary(TGWorkerSummary tgWorkerSum)
        {
            // A null argument throws NullReferenceException on this first read, before any field
            // is set.
            referencePeriod = tgWorkerSum.reference_period;
            weeks = tgWorkerSum.weeks;
            totalTimeWorked = tgWorkerSum.total_time_worked;
            averageTimeWeek = tgWorkerSum.average_time_week;
            timeThisWeek = tgWorkerSum.time_available_this_week;
            timeNextWeek = tgWorkerSum.time_available_next_week;
            fortnightDrive = tgWorkerSum.fortnight_drive;
            weekRestRequired = tgWorkerSum.week_rest_required;
        }

        public int ReferencePeriod
        {
            get { return referencePeriod; }
        }

        public string Weeks
        {
            get { return weeks; }
        }

        public decimal TotalTimeWorked
        {
            get { return totalTimeWorked; }
        }

        public decimal AverageTimeWeek
        {
            get { return averageTimeWeek; }
        }

        public decimal TimeThisWeek
        {
            get { return timeThisWeek; }
        }

        public decimal TimeNextWeek
        {
            get { return timeNextWeek; }
        }

        public int FortnightDrive
        {
            get { return fortnightDrive; }
        }

        public int WeekRestRequired
        {
            get { return weekRestRequired; }
        }
    }
}
