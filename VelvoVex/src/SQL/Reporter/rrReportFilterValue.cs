/*
 * Holds one stored filter value: the owning filter column's code, its position, the raw value as
 * an object, and a user name and profile that default to "*". The three-argument constructor keeps
 * those defaults, while the five-argument one overwrites them, even with null. Value is kept as an
 * object and turned into text with ToString when the filter SQL is built, so a null Value fails at
 * that point.
 */
using System;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportFilterValue.
    /// </summary>
    public class rrReportFilterValue
    {
        long _FilterColumn; public long FilterColumn { get { return _FilterColumn; } set { _FilterColumn = value; } }
        int _Sequence; public int Sequence { get { return _Sequence; } set { _Sequence = value; } }
        Object _Value; public Object Value { get { return _Value; } set { _Value = value; } }
        string _UserName = "*"; public string UserName { get { return _UserName; } set { _UserName = value; } }
        string _Profile = "*"; public string Profile { get { return _Profile; } set { _Profile = value; } }

        public rrReportFilterValue() { }
        public rrReportFilterValue(long filtercolumn, int sequence, Object value) { FilterColumn = filtercolumn; Sequence = sequence; Value = value; }
        public rrReportFilterValue(long filtercolumn, int sequence, Object value, string username, string profile) 
        { FilterColumn = filtercolumn; Sequence = sequence; Value = value; UserName = username; Profile = profile; }
    }
}
