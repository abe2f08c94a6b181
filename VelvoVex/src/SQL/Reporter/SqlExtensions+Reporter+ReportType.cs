/*
 * Describes a report type: its name, editor and exploder strings, and default layout and filter
 * codes. It owns the table list that layouts and filters resolve against by TableCode.
 * rrReportTypeTable holds one table's join settings and derives its instance name through
 * SqlConnection.GetTableInstance from the table name and code. String fields start empty rather
 * than null.
 */
using System;
using System.Data.SqlClient;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportType.
    /// </summary>
    public class rrReportType
    {// Reporter Report Type
        long _TypeCode;  public long TypeCode { get { return _TypeCode; } set { _TypeCode = value; } }
        string _Name = string.Empty; public string Name { get { return _Name; } set { _Name = value; } }
        string _FriendlyName = string.Empty;
        /// <summary>
        /// Because _FriendlyName starts empty, a type with no friendly name shows Name; setting it
        /// to null makes the getter return null.
        /// </summary>
        public string FriendlyName { get { if (_FriendlyName != string.Empty) { return _FriendlyName; } return _Name; } set { _FriendlyName = value; } }
        string _Editor = string.Empty; public string Editor { get { return _Editor; } set { _Editor = value; } }
        string _Exploder = string.Empty; public string Exploder { get { return _Exploder; } set { _Exploder = value; } }
        long _DefaultLayout; public long DefaultLayout { get { return _DefaultLayout; } set { _DefaultLayout = value; } }
        long _DefaultFilter; public long DefaultFilter { get { return _DefaultFilter; } set { _DefaultFilter = value; } }
        /// <summary>
        /// Replaceable; assigning null makes PrimaryTable and every Get lookup throw.
        /// </summary>
        rrReportTypeTablesCollection _Tables; public rrReportTypeTablesCollection Tables { get { return _Tables; } set { _Tables = value; } }

        /// <summary>
        /// Returns the first table added. With no tables it returns a fresh blank table (code 0,
        /// empty strings) instead of null. That blank is new on each read, so changes made to it
        /// are lost.
        /// </summary>
        public rrReportTypeTable PrimaryTable
        {
            get
            {
                if (_Tables.Count > 0)
                {
                    return (rrReportTypeTable)_Tables[0];
                }
                return new rrReportTypeTable();
            }
        }

        public rrReportType() { _Tables = new rrReportTypeTablesCollection(); }

    }// Reporter Report Type

    /// <summary>
    /// Summary description for rrReportTableType.
    /// </summary>
    public class rrReportTypeTable
    {// Reporter Report Table Type
        long _TableCode; public long TableCode { get { return _TableCode; } set { _TableCode = value; } }
        string _TableName = string.Empty; public string TableName { get { return _TableName; } set { _TableName = value; } }
        string _Join = string.Empty; public string Join { get { return _Join; } set { _Join = value; } }
        string _JoinCondition = string.Empty; public string JoinCondition { get { return _JoinCondition; } set { _JoinCondition = value; } }
        string _DisplayName = string.Empty; public string DisplayName { get { return _DisplayName; } set { _DisplayName = value; } }
        string _EditorTable = string.Empty; public string EditorTable { get { return _EditorTable; } set { _EditorTable = value; } }
        bool _InDbFilter;  public bool InDbFilter { get { return _InDbFilter; } set { _InDbFilter = value; } }
        /// <summary>
        /// Recomputed on every read from the current TableName and TableCode, never stored.
        /// </summary>
        public string TableInstance
        {
            get
            {
                return SqlConnection.GetTableInstance(_TableName, _TableCode);
            }
        }
        public rrReportTypeTable()
        {
        }


    }// Reporter Report Table Type
}
