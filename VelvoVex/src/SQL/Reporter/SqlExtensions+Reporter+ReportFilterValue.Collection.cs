/*
 * Holds the stored values of one filter column in a typed list. The shorter Add leaves UserName
 * and Profile at their "*" defaults. Insertion order is the order that GetValue(index) and the 1OF
 * list read values in.
 */
using System;
using System.Collections;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportFilterValue.
    /// </summary>
    public class rrReportFilterValuesCollection : CollectionBase
    {
        public rrReportFilterValuesCollection() { }

        public void Add(rrReportFilterValue rrRFV)
        { base.List.Add(rrRFV); }

        public void Add(long filtercolumn, int sequence, Object value  )
        { base.List.Add(new rrReportFilterValue(filtercolumn, sequence, value)); }

        public void Add(long filtercolumn, int sequence, Object value, string username, string profile)
        { base.List.Add(new rrReportFilterValue(filtercolumn, sequence, value, username, profile)); }

        public rrReportFilterValue this[int index]
        { // Index
            get { return (rrReportFilterValue)base.List[index]; }
        }// Index
    }
}
