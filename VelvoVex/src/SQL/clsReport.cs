/*
 * Abstract base that only declares report operations and holds no state or code of its own. A
 * concrete report class must supply each way of loading a report, by type name or number, with an
 * optional filter and connection, shown modal or not. It must also supply the setup of a DataGrid
 * on a parent form.
 */
namespace VelvoVex.SQL
{
	using System.Data.SqlClient;
	using VelvoVex;
	using VelvoVex.SQL;
	using VelvoVex.SQL.Reporter;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public abstract class clsReport
	{
        #region Abstract Methods

        public abstract void LoadReport(bool Modal);
		public abstract void LoadReport(string ReportType, bool Modal);
		public abstract void LoadReport(long ReportType, rrReportFilter filter, bool Modal);
		public abstract void LoadReport(long ReportType, rrReportFilter filter, SqlConnection sqlCon,  bool Modal);
		public abstract void LoadDefault(long ReportType, bool Modal);

        public abstract void SetupReporterGrid(System.Windows.Forms.DataGrid datagrid, 
                                               long ReportType, 
                                               rrReportFilter filter, 
                                               SqlConnection sqlCon, 
                                               Form parentform);
        #endregion Abstract Methods
	}
}
