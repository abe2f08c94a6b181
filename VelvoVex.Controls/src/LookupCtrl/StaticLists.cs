using System;

using System.Collections.Generic;

using System.Data;
using VelvoVex.SQL;
using VelvoVex.Controls.MessageBox;


namespace VelvoVex.Controls.LookupCtrl
{
    /// <summary>
    /// Reads translated pick lists from sys_static_lookups. The user language is tried first, and
    /// the default language only when that gives no rows.
    /// </summary>
    public class StaticLists
    {
        SqlConnection sqlCon;

        string UsrLang;
        string DefLang;

        #region Constructors
        public StaticLists(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;

            UsrLang = ClientSettings.UserLanguage;
            DefLang = ClientSettings.DefaultLanguage; 
        }

        public StaticLists(Linkage link)
        {
            this.sqlCon = link.SqlCon;

            UsrLang = ClientSettings.UserLanguage;
            DefLang = ClientSettings.DefaultLanguage; 
        }

        /// <summary>
        /// This overload opens its own connection from the given settings. The other constructors
        /// reuse a connection already set up.
        /// </summary>
        public StaticLists(rrDbConnection DbConnnection, string UserLanguage, string DefaultLanguage)
        {
            sqlCon = new VelvoVex.SQL.SqlConnection();
            sqlCon.Connect(DbConnnection);

            UsrLang = UserLanguage;
            DefLang = DefaultLanguage;
        }
        #endregion

        /// <summary>
        /// Creates an SQL string with the passed parameters about the lookup and language to use.
        /// </summary>
        /// <param name="lookup">What lookup to Query</param>
        /// <param name="language">Which language to use</param>
        private string sqlcode(string lookup, string language, bool OrderByCode, string ValueCode, string DisplayCode, string DisplayText)
        { 
            // Tracks whether a comma is needed before the next field name. An empty field name is
            // left out of the select list.
            bool AtLeastOneFieldNameSpecified = false;

            string sql = "SELECT";
			if (ValueCode != String.Empty) {sql = sql + " " + ValueCode; AtLeastOneFieldNameSpecified = true;}
			if (DisplayCode != String.Empty) {if (AtLeastOneFieldNameSpecified) {sql = sql + ",";};sql = sql + " " + DisplayCode; AtLeastOneFieldNameSpecified = true;} 
			if (DisplayText != String.Empty) {if (AtLeastOneFieldNameSpecified) {sql = sql + ",";};sql = sql + " " + DisplayText; AtLeastOneFieldNameSpecified = true;} 
			// Lookup and language are quoted as literals with single quotes doubled. Field names
			// are inserted as given.
			sql = sql + " FROM sys_static_lookups WHERE (lookup = '" + 
                EscapeSqlValue(lookup) + "') AND (language = '" + EscapeSqlValue(language) + "') ";

			// Default fields with lookup "TITLE" and language "EN" give SELECT lookup_code,
			// display_code, display_descript FROM sys_static_lookups WHERE (lookup = 'TITLE') AND
			// (language = 'EN') ORDER BY display_code.
			if (OrderByCode) {sql = sql + "ORDER BY lookup_code";}
			else {sql = sql + "ORDER BY display_code";}
            
			return sql;

		
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubling keeps O'Neil as one literal, 'O''Neil'. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }


        #region Return as a Data Table
        /// <summary>
        /// Returns a DataTable
        /// </summary>
        /// <param name="Lookup">The lookup to return.</param>
        public DataTable GetDataTable(string Lookup)
        {
            return GetDataTable(Lookup, false, "lookup_code", "display_code", "display_descript");
        }

        /// <summary>
        /// Returns a DataTable
        /// </summary>
        /// <param name="Lookup">The lookup to return.</param>
        /// <param name="OrderByCode">Determines the ordering of the tables.</param>
        public DataTable GetDataTable(string Lookup, bool OrderByCode)
        {
            return GetDataTable(Lookup, OrderByCode, "lookup_code", "display_code", "display_descript");
        }

        /// <summary>
        /// Returns a DataTable
        /// </summary>
        /// <param name="Lookup">The lookup to return.</param>
        /// <param name="OrderByCode">Determines the ordering of the tables.</param>
        /// <param name="ValueCode">The name of the underlying data value (read from sys_static_lookups).</param>
        /// <param name="DisplayCode">The name of the code to display (read from sys_static_lookups).</param>
        /// <param name="DisplayText">The name of the text to display (read from sys_static_lookups).</param>
        public DataTable GetDataTable(string Lookup, bool OrderByCode, string ValueCode, string DisplayCode, string DisplayText)
        {
            // Lookup must not be null: this line runs outside the try, so a null throws to the
            // caller.
            string synthesisLookup = Lookup.ToString();
            DataTable dt = new DataTable(synthesisLookup);

            try
            {   
                //Try and get it in the selected Language.
                dt = sqlCon.QueryAsDataTable(sqlcode(synthesisLookup.ToUpper(), UsrLang, OrderByCode, ValueCode, DisplayCode, DisplayText));
               
                //If no records found try and get it in the Default Language
                if (dt.Rows.Count <= 0)
                {
                    // The fallback happens only when the user language returns no rows at all. A
                    // partly translated list is not merged with the default one.
                    dt = sqlCon.QueryAsDataTable(sqlcode(synthesisLookup.ToUpper(), DefLang, OrderByCode, ValueCode, DisplayCode, DisplayText));
                }
            }
            catch (Exception e)
            {
                // A failure is shown to the user rather than thrown. The table is returned as it
                // stood at that point, possibly empty.
                rrMessageBox.Show(e.Message);
            }

            return dt;
        }
        #endregion

        #region Return as a list of items
        /// <summary>
        /// Returns a RTComboBoxItem[] array object, to be passed to a ComboBox
        /// </summary>
        /// <param name="Lookup">The lookup to return.</param>
        /// <returns>RTComboBoxItem[]</returns>
        public RTComboBoxItem[] GetItemList(string Lookup)
        {
            return GetItemList(Lookup, false, "lookup_code", "display_code", "display_descript");
        }

        /// <summary>
        /// Returns a RTComboBoxItem[] array object, to be passed to a ComboBox
        /// </summary>
        /// <param name="Lookup">The lookup to return.</param>
        /// <param name="OrderByCode">Determines the ordering of the tables.</param>
        /// <returns>RTComboBoxItem[]</returns>
        public RTComboBoxItem[] GetItemList(string Lookup, bool OrderByCode)
        {
            return GetItemList(Lookup, OrderByCode, "lookup_code", "display_code", "display_descript");
        }

        /// <summary>
        /// Returns a RTComboBoxItem[] array object, to be passed to a ComboBox
        /// </summary>
        /// <param name="Lookup">The lookup to return.</param>
        /// <param name="OrderByCode">Determines the ordering of the tables.</param>
        /// <param name="ValueCode">The name of the underlying data value (read from sys_static_lookups).</param>
        /// <param name="DisplayCode">The name of the code to display (read from sys_static_lookups).</param>
        /// <param name="DisplayText">The name of the text to display (read from sys_static_lookups).</param>
        /// <returns>RTComboBoxItem[]</returns>
        public RTComboBoxItem[] GetItemList(string Lookup, bool OrderByCode, string ValueCode, string DisplayCode, string DisplayText)
        {
            // Unlike GetDataTable, errors here reach the caller. Lookup is upper-cased, so lookup
            // names are stored in upper case.
            List<RTComboBoxItem> l = new List<RTComboBoxItem>();

            try
            {

                //Query the Data - By User Locale!

                string sql = sqlcode(Lookup.ToUpper(), UsrLang, OrderByCode, ValueCode, DisplayCode, DisplayText);
                VelvoVex.SQL.rrDbDataReader dataReader = sqlCon.Query(sql);

                //Populate the Combo
                while (dataReader.Read())
                {
                    // Only the first two selected columns are used, as value then display text. At
                    // least two field names must therefore be given, and a third is read but
                    // ignored.
                    RTComboBoxItem item = new RTComboBoxItem(dataReader[0].ToString(), dataReader[1].ToString());
                    l.Add(item);
                }
                dataReader.Close();

                // As in GetDataTable, the default language is queried only when the user language
                // gave no items.
                if (l.Count == 0)
                {
                    //Query the Data - By Default Locale!
                    sql = sqlcode(Lookup.ToUpper(), DefLang, OrderByCode, ValueCode, DisplayCode, DisplayText);
                    dataReader = sqlCon.Query(sql);
                    while (dataReader.Read())
                    {
                        RTComboBoxItem item = new RTComboBoxItem(dataReader[0].ToString(), dataReader[1].ToString());
                        l.Add(item);
                    }
                    dataReader.Close();
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return l.ToArray();
        }
        #endregion
    }
}
