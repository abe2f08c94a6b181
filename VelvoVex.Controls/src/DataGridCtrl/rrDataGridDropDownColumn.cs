/*
 * Abstract base for lookup columns edited with an rrDropDownBox; it keeps the connection and, from
 * the column's lookup details, the lookup name and display code for subclasses.
 */
using System.Data;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.DataGridCtrl
{
    public abstract class rrDataGridDropDownColumn : rrDataGridColumn
    {
        protected SqlConnection sqlCon;
        protected string LookupName = string.Empty;
        protected string DisplayColumn = string.Empty;
        protected bool MustLookup = false;
        protected rrLookup LookupInfo;
        protected DataTable dtLookupList;
        protected string Language = "ENG";
        
        public rrDataGridDropDownColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon, new rrDropDownBox())
        {
            this.sqlCon = sqlCon;
            // LookupDetails must be set on the column details, because its fields are read
            // straight away.
            LookupInfo = rrcol.LookupDetails;

            LookupName = LookupInfo.LookupName;
            DisplayColumn = LookupInfo.DisplayCode;

            // MustLookup is true only when the lookup's value code and display code differ.
            if (LookupInfo.ValueCode != LookupInfo.DisplayCode)
            {
                MustLookup = true;
            }
        }

        /// <summary>
        /// Returns the stored cell value unchanged; no lookup translation happens in this class.
        /// </summary>
        public override object GetValue(System.Windows.Forms.CurrencyManager cm, int row)
        {
            return base.GetColumnValueAtRow(cm, row);
        }
    }
}
