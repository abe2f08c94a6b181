/*
 * Shows display text in place of each stored code by looking it up in a database table named by
 * the column's lookup settings. The constructor checks those settings and builds a two-column
 * cache table and a query prefix. GetColumnValueAtRow answers from the cache first and queries the
 * database only for codes it has not seen, adding each match to the cache. Columns without a
 * usable lookup defer to the base column.
 */
using System.Windows.Forms;
using System.Data;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridDropDownDatabaseColumn : rrDataGridDropDownColumn
    {
        /// <summary>
        /// Query prefix built by SetupSql; the condition for each value is appended to a copy of
        /// it.
        /// </summary>
        private string sql = string.Empty;

        /// <summary>
        /// Turns lookup off when the lookup settings have no display column, so rows then go to the
        /// base column; otherwise it prepares the cache table and the query prefix.
        /// </summary>
        public rrDataGridDropDownDatabaseColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon)
        {
            // MustLookup
            if (MustLookup && LookupInfo.DisplayCode == string.Empty)
            {
                // If the LookupInfo is not set fully, we can't run lookup
                MustLookup = false;
            }

            if (MustLookup)
            {
                // Setup the Datable for the LookupList
                dtLookupList = new DataTable("Database Lookup");
                // The value column comes first and the display column second, because rows added
                // from query results are filled by position in that order.
                dtLookupList.Columns.Add(LookupInfo.ValueCode);
                dtLookupList.Columns.Add(LookupInfo.DisplayCode);
                SetupSql();
            }
        } // rrDataGridDropDownDatabaseColumn(rrDataGrid, RRColumnDetails, sqlCon)
        
        /// <summary>
        /// Leaves WHERE open for the condition on each value; for ValueCode id, DisplayCode name
        /// and LookupName customers it builds SELECT id, name FROM customers WHERE .
        /// </summary>
        private void SetupSql()
        {
            sql = string.Empty;
            sql += "SELECT " + LookupInfo.ValueCode + ", ";
            sql += LookupInfo.DisplayCode;
            sql += " FROM " + LookupInfo.LookupName;
            sql += " WHERE ";
        }

        protected override object GetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum)
        {
            if (MustLookup)
            {
                string s = this.GetValue(source, rowNum).ToString();
                object ret = string.Empty;
                if (s != string.Empty)
                {
                    // The same condition serves both the cache search and, appended to a copy of
                    // the prefix, the database query.
                    string filter = this.LookupInfo.ValueCode + " = '" + SqlFunc.Escape(s) + "'";
                    //If the value is new to us, go to the database
                    DataRow[] rows = dtLookupList.Select(filter);
                    if (rows.Length > 0)
                        ret = rows[0][DisplayColumn].ToString();
                    else
                    {
                        string nsql = sql;
                        nsql += filter;

                        rrDbDataReader dr = sqlCon.Query(nsql);
                        // Only the first returned row is used and cached; a code with no row shows
                        // #NOT FOUND# and is queried again on a later call.
                        if (dr.Read())
                        {
                            DataRow nr = dtLookupList.NewRow();
                            nr[0] = dr.GetValue(0).ToString();
                            nr[1] = dr.GetValue(1).ToString();
                            dtLookupList.Rows.Add(nr);
                            ret = dr.GetValue(1).ToString();
                        }
                        else
                        {
                            ret = "#NOT FOUND#";
                        }

                        dr.Close();
                    }
                }

                return ret;
            }
            else
            {
                return base.GetColumnValueAtRow(source, rowNum);
            }
        } // GetColumnValueAtRow(CurrencyManager, int)
    } // public class rrDataGridDropDownDatabaseColumn : rrDataGridDropDownColumn
} // namespace VelvoVex.Controls.DataGridCtrl
