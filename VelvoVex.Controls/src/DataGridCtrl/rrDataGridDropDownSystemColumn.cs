/*
 * Replaces stored codes with display text from a system lookup list that clsSystemLookups supplies
 * for the lookup name and an optional condition. The list is fetched once in the constructor, and
 * each row is then matched in memory on the value column. An empty list turns lookup off after
 * telling the user, so the base column shows raw values.
 */
using System;
using System.Windows.Forms;
using System.Data;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridDropDownSystemColumn : rrDataGridDropDownColumn
    {
        public rrDataGridDropDownSystemColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon)
        {
            if (MustLookup)
            {
                string condition = string.Empty;
                // Conditions after the first are ignored, and the first is passed on only when its
                // type is V and its lookup field is System; otherwise the list is requested with
                // an empty condition.
                if (LookupInfo.Conditions != null && LookupInfo.Conditions.Count > 0)
                {
                    // Only 1 condition is supported at this time.
                    // And it will be of a character type "V"(variable 
                    rrLookupCondition condCondition = LookupInfo.Conditions[0];
                    if (condCondition.Type == "V" && condCondition.LookupField == "System")
                        condition = condCondition.Condition;
                }
                clsSystemLookups sysLup = new clsSystemLookups(sqlCon);
                dtLookupList = sysLup.GetSystemLookup(LookupName, condition);

                if (dtLookupList.Rows.Count <= 0)
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show("The static lookup list '" + LookupName + "' did not populate correctly.", "rrDataGrid Column style : Static Lookup");
                    MustLookup = false;
                }
            }
        } // rrDataGridDropDownSystemColumn(rrDataGrid, RRColumnDetails, sqlCon)

        protected override object GetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum)
        {
            if (MustLookup)
            {
                string s = base.GetColumnValueAtRow(source, rowNum).ToString();
                object ret = string.Empty;
                if (s != string.Empty)
                {
                    // Apostrophes are doubled for the DataTable filter syntax, so a code A'1
                    // becomes the literal 'A''1'. Unmatched codes show as #NOT FOUND# and empty
                    // codes as an empty string.
                    string filter = this.LookupInfo.ValueCode + " = '" + s.Replace("'", "''") + "'";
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
    } // public class rrDataGridDropDownSystemColumn : rrDataGridDropDownColumn
} // namespace VelvoVex.Controls.DataGridCtrl
