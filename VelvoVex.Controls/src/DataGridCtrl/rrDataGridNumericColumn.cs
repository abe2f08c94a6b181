/*
 * Formats numeric cells with a fixed number of decimal places taken from the column details, and
 * edits through a numeric box.
 */
using System.Windows.Forms;
using System.Globalization;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridNumericColumn : rrDataGridColumn
    {
        public rrDataGridNumericColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon, new rrNumericBox())
        {
            // Set up the Numeric Properties
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = rrcol.DecimalPlaces;
            // The standard F format takes its digit count from NumberDecimalDigits, so with 2
            // decimal places 3.14159 is shown as 3.14.
            Format = "F";
            FormatInfo = nfi;
        } // rrDataGridNumericColumn(rrDataGrid, RRColumnDetails, SqlConnection)
    } // public class rrDataGridNumericColumn : rrDataGridColumn
} // namespace VelvoVex.Controls.DataGridCtrl
