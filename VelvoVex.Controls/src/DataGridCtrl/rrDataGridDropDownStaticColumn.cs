/*
 * Replaces stored codes with display text from a static lookup list, which is loaded once for the
 * column's lookup name and language when the column is built. Rows are then resolved from that
 * in-memory table only, with no query per row. If the list comes back empty, the user is told and
 * the column falls back to showing raw values.
 */
using System;
using System.Windows.Forms;
using System.Data;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridDropDownStaticColumn : rrDataGridDropDownColumn
    {
        public rrDataGridDropDownStaticColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon)
        {
            if (MustLookup)
            {
                string LookupSql = "SELECT lookup_code, display_code, display_descript FROM sys_static_lookups"
                    + " WHERE (lookup = '" + SqlFunc.Escape(LookupName) + "') AND (language = '" + SqlFunc.Escape(this.Language) + "')";

                // Creates the LookList that is then used as a source.
                dtLookupList = sqlCon.QueryAsDataTable(LookupSql);
                // An empty list turns lookup off, so GetColumnValueAtRow hands every row to the
                // base column.
                if (dtLookupList.Rows.Count <= 0)
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show("The static lookup list '" + LookupName + "' did not populate correctly.", "rrDataGrid Column style : Static DropDown");
                    MustLookup = false;
                }
            }
        } // rrDataGridDropDownStaticColumn(rrDataGrid, RRColumnDetails, sqlCon)

        protected override object GetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum)
        {
            if (MustLookup)
            {
                string s = base.GetColumnValueAtRow(source, rowNum).ToString();
                object ret = string.Empty;
                // An empty code gives an empty string without a search.
                if (s != string.Empty)
                {
                    // The code is put in the filter with its apostrophes doubled.
                    string filter = "lookup_code = '" + s.Replace("'", "''") + "'";
                    // For a code O'Brien the filter reads lookup_code = 'O''Brien'; a code absent
                    // from the list shows as #NOT FOUND#.
                    DataRow[] rows = dtLookupList.Select(filter);
                    if (rows.Length > 0)
                        ret = rows[0][DisplayColumn].ToString();
                    else
                    {
                        ret = "#NOT FOUND#";
                    }                        
                }
                return ret;
            }
            else
            {
                return base.GetColumnValueAtRow(source, rowNum);
            }
        }
    } // public class rrDataGridDropDownStaticColumn : rrDataGridDropDownColumn
} // namespace VelvoVex.Controls.DataGridCtrl
