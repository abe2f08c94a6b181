using System.Data.SqlClient;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportArea.
    /// </summary>
    public class rrReportArea
    {// Reporter Report Layout Area
        /// <summary>
        /// AreaCode is a string, unlike the long codes used elsewhere. FriendlyName has no fallback
        /// to Name here.
        /// </summary>
        string _AreaCode; public string AreaCode { get { return _AreaCode; } set { _AreaCode = value; } }
        string _Name = string.Empty; public string Name { get { return _Name; } set { _Name = value; } }
        string _FriendlyName = string.Empty; public string FriendlyName { get { return _FriendlyName; } set { _FriendlyName = value; } }
        long _DefaultType;  public long DefaultType { get { return _DefaultType; } set { _DefaultType = value; } }
        public rrReportArea() { }

    }// Reporter Report Layout Area
}
