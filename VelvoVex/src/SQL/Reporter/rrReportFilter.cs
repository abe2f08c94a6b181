/*
 * Holds one saved filter: a code, a name, a report type and a list of filter columns. Each column
 * resolves its table through this ReportType, so ReportType must be set before a column's SQL is
 * built. FriendlyName falls back to FilterName when null or empty.
 */
using System.Data.SqlClient;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportFilter.
    /// </summary>
    public class rrReportFilter
    {// Reporter Report Filter
        long _FilterCode;  public long FilterCode { get { return _FilterCode; } set { _FilterCode = value; } }
        string _FilterName; public string FilterName { get { return _FilterName; } set { _FilterName = value; } }
        rrReportType _ReportType;  public rrReportType ReportType { get { return _ReportType; } set { _ReportType = (rrReportType)value; } }
        string _FriendlyName;
        public string FriendlyName { get { if (_FriendlyName != null && _FriendlyName != string.Empty) { return _FriendlyName; } return _FilterName; } set { _FriendlyName = value; } }
        rrReportFilterColumnsCollection _Columns;  public rrReportFilterColumnsCollection Columns { get { return _Columns; } set { _Columns = value; } }
        

        /// <summary>
        /// Starts with an empty column list; ReportType stays null until assigned.
        /// </summary>
        public rrReportFilter()
        { _Columns = new rrReportFilterColumnsCollection(); }

    }// Reporter Report Filter
}
