/*
 * Collects PeriodEnd records, each a type with start and end times, in the order they are added,
 * and hands them out either as an array copy through getBreaks or by enumeration. remove drops
 * every record whose end time falls within a given range.
 */
using System;
using System.Collections;

namespace telvavel.dh.dh_07
{


/// <summary>
/// Summary description for PeriodEndsLog.
/// </summary>
public class PeriodEndLog : System.Collections.IEnumerable
{
    private ArrayList al = new ArrayList();

    public void add(EPeriodEndType EPeriodEndType, DateTime dtStart, DateTime dtEnd)
    {
        al.Add(new PeriodEnd(EPeriodEndType, dtStart, dtEnd));
    }

    public PeriodEnd[] getBreaks
    {
        get 
        {
            // ToArray builds a new typed array each time; since PeriodEnd is a struct the elements
            // are copies, so changing them leaves the log unchanged.
            return (PeriodEnd[])this.al.ToArray(typeof(PeriodEnd));
        }
    }

    public PeriodEndLog()
    {
    }

    /// <summary>
    /// Both bounds are inclusive: with dt0 08:00 and dt1 10:00, ends at 08:00 and 10:00 are dropped
    /// and 10:01 is kept. A new list is built because removing from an ArrayList inside foreach
    /// would throw.
    /// </summary>
    public void remove(DateTime dt0, DateTime dt1)
    {
        ArrayList alKept = new ArrayList();
        foreach(PeriodEnd be in al)
        {
            if(be.dtEnd >= dt0 && be.dtEnd <= dt1)
                continue;
            alKept.Add(be);
        }
        al = alKept;
    }

    public IEnumerator GetEnumerator()
    {
        return al.GetEnumerator();
    }
}
    /// <summary>
    /// Used in break logs for break periods as logged by DriveWallet graphics window
    /// </summary>
    public struct PeriodEnd
    {
        public EPeriodEndType ePeriodEndType;
        public DateTime dtEnd;
        public DateTime dtStart;

        /// <summary>
        /// Argument order is type, start, end, although the fields are declared type, end, start.
        /// </summary>
        public PeriodEnd(EPeriodEndType ePeriodEndType, 
            DateTime dtStart,
            DateTime dtEnd)
        {
            this.ePeriodEndType = ePeriodEndType;

            // start of epoch
            this.dtStart = dtStart; 
            // resting end of epoch
            this.dtEnd = dtEnd;
        }

        public override string ToString()
        {
            // Renders one XML-like element with both times to the second.
            return string.Format("<PeriodEnd start='{0}' end='{1}' type='{2}' />", dtStart.ToString("yyyy-MM-dd HH:mm:ss"), 
                dtEnd.ToString("yyyy-MM-dd HH:mm:ss"), ePeriodEndType);
        }
    }


}
