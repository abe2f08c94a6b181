/*
 * A date-time column edited with an rrDataGridDateTime control; cells are shown through the "F"
 * format, whose full date-time pattern is replaced here with day/month/year and 24-hour hours and
 * minutes.
 */
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex.SQL.Data;
using VelvoVex.SQL;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridDateTimeColumn : rrDataGridColumn
    {
        public rrDataGridDateTimeColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon, new rrDataGridDateTime(false))
        {
            System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
            dtFormat.FullDateTimePattern = "dd/MM/yyyy HH:mm";

            this.FormatInfo = dtFormat;
            this.Format = "F";
        }
    }
}
