/*
 * Shows static lookup codes as their display text in a plain text-box grid column. The list of
 * codes and texts for one lookup name and language is read once in the constructor. Each row's
 * value is then looked up in that table, and a code that is empty or not in the list shows as an
 * empty string. An empty list only raises a message, so every row then shows blank.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex.SQL;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridStaticLookupColumn : DataGridTextBoxColumn
    {
        private SqlConnection L_SQL;
        private string LookupCode;
        private DataTable dtLookupList = null;

        public rrDataGridStaticLookupColumn(SqlConnection Link_SQL, string StaticLookupCode, string Language)
        {
            L_SQL = Link_SQL;
            LookupCode = StaticLookupCode;

            string LookupSql = "SELECT lookup_code, display_code FROM sys_static_lookups"
                    + " WHERE (lookup = '" + SqlFunc.Escape(LookupCode) + "') AND (language = '" + SqlFunc.Escape(Language) + "')";

            // The query runs once here; later rows are resolved from this table without going to
            // the database.
            dtLookupList = L_SQL.QueryAsDataTable(LookupSql);
            if (dtLookupList.Rows.Count <= 0)
            {
                rrMessageBox.Show("The static lookup list '" + StaticLookupCode + "' did not populate correctly.", "rrDataGrid Column style : Static Lookup");
            }
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }

        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            base.SetColumnValueAtRow(source, rowNum, value);
        }

       

        protected override object GetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum)
        {
            string s = base.GetColumnValueAtRow(source, rowNum).ToString();
            object ret = string.Empty;
            if (s != string.Empty)
            {
                // The code is put in the filter with its apostrophes doubled.
                string filter = "lookup_code = '" + s.Replace("'", "''") + "'";
                // For a code O'Brien the filter is lookup_code = 'O''Brien', and only the first
                // matching row's display_code is used.
                DataRow[] rows = dtLookupList.Select(filter);
                if (rows.Length > 0)
                    ret = rows[0]["display_code"].ToString();
            }

            return ret;
        }
    } // public class rrDataGridStaticLookupColumn : DataGridTextBoxColumn
} // namespace VelvoVex.Controls.DataGridCtrl
