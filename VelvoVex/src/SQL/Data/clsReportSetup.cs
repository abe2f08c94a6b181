/*
 * Builds report areas, report types, layouts and filters from the report tables and keeps each
 * finished object in rrCache under its code, so a repeated request returns the stored object
 * without querying again. Each public Get method first reads the base row on sqlCon. It then
 * fetches translated names through clsSetup.GetFromSchemaLanguage, which falls back from the
 * user's language and schema to the defaults. Personal defaults and filter values come through
 * GetFromUserProfile, which falls back from the user to the profiles to the '*' profile. Layouts
 * and filters load their report type through GetReportType, and every reader is closed before the
 * next query runs on the connection.
 */
using System;
using System.Data;
using VelvoVex.SQL.Reporter;

namespace VelvoVex.SQL.Data
{
    /// <summary>
    /// Holds only the connection. Each lookup creates its own clsSetup on it, and finished objects
    /// go to rrCache, which is reached through its type rather than through this instance, so
    /// separate instances see the same cached objects.
    /// </summary>
    public class clsReportSetup
    {
        /// <summary>
        /// For every constant passed to GetFromSchemaLanguage, the table name prefixes the language
        /// and schema conditions that the method appends, so it must match the table in the FROM
        /// clause of the SQL it goes with.
        /// </summary>
        private const string tbReportArea  = "report_area";
        private const string tbReportAreaSetup = "report_area_setup";
        private const string tbReportAreaPersonalDefaults = "report_area_personal_defaults";
        private const string tbReportType = "report_type";
        private const string tbReportTypeSetup = "report_type_setup";
        private const string tbReportTypeTables = "report_type_tables";
        private const string tbReportTypeTablesJoins = "report_type_tables_joins";
        private const string tbReportTypeTablesSetup = "report_type_tables_setup";
        private const string tbReportTypePersonalDefaults = "report_type_personal_defaults";
        private const string tbReportLayout = "report_layout";
        private const string tbReportLayoutSetup = "report_layout_setup";
        private const string tbReportLayoutColumns = "report_layout_columns";
        private const string tbReportLayoutColumnsSetup = "report_layout_columns_setup";
        private const string tbReportLayoutOrders = "report_layout_orders";
        private const string tbReportFilter = "report_filter";
        private const string tbReportFilterSetup = "report_filter_setup";
        private const string tbReportFilterColumns = "report_filter_columns";
        private const string tbReportFilterValues = "report_filter_values";
        /// <summary>
        /// Every query in this class runs on this connection, including those of the clsSetup
        /// helpers created here.
        /// </summary>
        SqlConnection sqlCon;

        public string TableName
        {
            get
            {
                return _dbTableName;
            }
        }
        private string _dbTableName = String.Empty;
        private string UserTableUAL = String.Empty;
        private string UserDbUAL = String.Empty;
        private string DefaultTableUAL = String.Empty;
        private string DefaultDbUAL = String.Empty;

        public clsReportSetup(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
        }

        #region Report Area
        /// <summary>
        /// AreaCode is a string key, so it is escaped and quoted in the SQL, unlike the numeric
        /// codes in the other Get methods. A code that matches no rows still yields an area holding
        /// only AreaCode, and that area is cached as well.
        /// </summary>
        public rrReportArea GetReportArea(string AreaCode)
        {
            ClientSettings.Log.LogEvent("Get Report Area", AreaCode);
            rrReportArea ra = new rrReportArea();
            rrDbDataReader rsArea;
            clsSetup setup = new clsSetup(sqlCon);

            // A cached area is returned as stored, so the three queries below run only on the
            // first request for a code.
            if (rrCache.ReportArea.ContainsKey(AreaCode))
            {
                ra = (rrReportArea)rrCache.ReportArea[AreaCode];
                return ra;
            }
            ra.AreaCode = AreaCode;

            string mSQL = "SELECT name FROM report_area WHERE code = '"
                + SqlFunc.Escape(AreaCode) + "'";
            
            rsArea = sqlCon.Query(mSQL);
            // Only the first matching row is read, and Name keeps its default value when the code
            // is unknown.
            if (rsArea.Read()) ra.Name = rsArea.GetString(0);
            rsArea.Close();

            mSQL = "SELECT * FROM report_area_setup WHERE (type = '"
                + SqlFunc.Escape(AreaCode) + "')";

            // The statement must end inside its WHERE clause, because the language and schema
            // conditions are appended to it with AND. A null result means none of the three
            // language/schema fallbacks matched.
            rsArea = setup.GetFromSchemaLanguage(mSQL, tbReportAreaSetup);
            if (rsArea != null)
            {
                // The friendly name is the fourth column of the chosen setup row.
                if (rsArea.Read()) ra.FriendlyName = rsArea.GetString(3);
                rsArea.Close();
            }

            mSQL = "SELECT * FROM report_area_personal_defaults WHERE (type = '"
                + SqlFunc.Escape(AreaCode) + "')";

            // Takes the row for the current user, else the first of the user's profiles that has
            // one, else the '*' row. DefaultType stays unset when all of these miss.
            rsArea = setup.GetFromUserProfile(mSQL);

            if (rsArea != null)
            {
                if (rsArea.Read()) ra.DefaultType = rsArea.GetInt64(3);
                rsArea.Close();
            }

            // The area is added only after all three queries, so this method never caches a
            // half-built area.
            AddToCacheReportArea(ra);

            return ra;
        }

        private void AddToCacheReportArea(rrReportArea rrArea)
        {
                rrCache.ReportArea.Add(rrArea.AreaCode, rrArea);
        }

        #endregion

        #region Report Type

        /// <summary>
        /// TypeCode is a long, so it goes into the SQL unquoted. The build order is: base row,
        /// friendly name, tables with joins and display names, then the user's default layout and
        /// filter, and only then the cache entry.
        /// </summary>
        public rrReportType GetReportType(long TypeCode)
        {
            ClientSettings.Log.LogEvent("Get Report Type", TypeCode.ToString());
            rrReportType rt = new rrReportType();
            rrDbDataReader rsType;
            clsSetup setup = new clsSetup(sqlCon);

            string mSQL; 
            string TC = TypeCode.ToString();

            if (rrCache.ReportType.ContainsKey(TypeCode))
            {
                rt = (rrReportType)rrCache.ReportType[TypeCode];
                return rt;
            }

            rt.TypeCode = TypeCode;
            
            // Editor and Exploder come from the editor and explode columns. When no row matches,
            // all three fields stay unset.
            mSQL = "SELECT name, editor, explode FROM report_type WHERE code = " + TC;
            rsType = sqlCon.Query(mSQL);
            if (rsType.Read())
            {
                rt.Name = rsType.GetString(0);
                rt.Editor = rsType.GetString(1);
                rt.Exploder = rsType.GetString(2);
            }
            rsType.Close();

            mSQL = "SELECT * FROM report_type_setup WHERE (type = " + TC + ")";
            rsType = setup.GetFromSchemaLanguage(mSQL, tbReportTypeSetup);
            if (rsType!=null)
            {
                if (rsType.Read()) rt.FriendlyName = rsType.GetString(3);
                rsType.Close();
            }

            // The tables are loaded before the type is cached, so a cached type already carries
            // its tables and join conditions.
            rt = GetReportTypeTables(rt);

            mSQL = "SELECT * FROM report_type_personal_defaults WHERE (type = " + TC + ")";
            // Columns 3 and 4 of the personal-defaults row give the default layout and filter
            // codes. The row is chosen from the user, then the profiles, then '*'.
            rsType = setup.GetFromUserProfile(mSQL);
            if (rsType != null)
            {
                if (rsType.Read())
                {
                    rt.DefaultLayout = rsType.GetInt64(3);
                    rt.DefaultFilter = rsType.GetInt64(4);
                }
                rsType.Close();
            }

            AddToCacheReportType(rt);

            return rt;
            
        }

        /// <summary>
        /// Fills type.Tables in three passes: the tables in sequence order, then each table's join
        /// condition, then each table's display name. Joins are built in a separate pass because a
        /// join names its parent by table code. That parent must already be in type.Tables, even
        /// when its sequence comes after the child's.
        /// </summary>
        private rrReportType GetReportTypeTables(rrReportType type)
        {
            string mSQL;
            rrDbDataReader ds;
            clsSetup setup = new clsSetup(sqlCon);

            mSQL = "SELECT * FROM report_type_tables" +
                " WHERE type = " + type.TypeCode + " ORDER BY sequence";

            // This reader is closed before the join queries start, and those queries run once per
            // loaded table.
            ds = sqlCon.Query(mSQL);

            while (ds.Read())
            {
                long TableCode = ds.GetInt64(0);
                string TableName = ds.GetString(2);
                string Table = ds.GetString(3);
                string JoinType = ds.GetString(5);
                bool IsMainTable = ds.GetBoolean(6);
                type.Tables.Add(TableCode, TableName, Table, String.Empty,String.Empty, JoinType, IsMainTable);
            }

            ds.Close();

            foreach (rrReportTypeTable tbl in type.Tables)
            {
                bool foundFirst = false;
                string joincon = String.Empty;

                mSQL = "SELECT * FROM report_type_tables_joins WHERE tablecode = "
                    + tbl.TableCode;

                ds = sqlCon.Query(mSQL);

                // Each join row adds one equality, and rows are linked with AND. Example: rows
                // (parent P, id, pid) and (parent P, x, y) for child instance C give "P.id = C.pid
                // AND P.x = C.y ", including the trailing space. A table with no join rows keeps
                // an empty condition.
                while (ds.Read())
                {
                    long ParentCode = ds.GetInt64(1); 
                    string parentfield = ds.GetString(2);
                    string childfield = ds.GetString(3);

                    if (foundFirst) joincon += "AND ";

                    // The parent is found by its code among the tables loaded in the first pass,
                    // and both sides are written as TableInstance.field.
                    joincon += type.Tables.Get(ParentCode).TableInstance 
                        + "." + parentfield 
                        + " = " + tbl.TableInstance 
                        + "." + childfield + " ";

                    foundFirst = true;

                }

                tbl.JoinCondition = joincon;
                ds.Close();

            }

            foreach (rrReportTypeTable tbl in type.Tables)
            {
                mSQL = "SELECT * FROM report_type_tables_setup WHERE code = " + tbl.TableCode;
                // The display name is the fourth column of the setup row chosen by language and
                // schema. Tables with no setup row keep their existing DisplayName.
                ds = setup.GetFromSchemaLanguage(mSQL, tbReportTypeTablesSetup);
                if (ds != null)
                {
                    if (ds.Read()) tbl.DisplayName = ds.GetString(3);
                    ds.Close();
                }
             }

            return type;
        }

        private void AddToCacheReportType(rrReportType rrType)
        {
            rrCache.ReportType.Add(rrType.TypeCode, rrType);
        }

        #endregion

        #region Report Layout

        /// <summary>
        /// Unlike GetReportArea and GetReportType, this method reads the cache only when
        /// rrCache.ReportLayout is not null. The build order is: name and type, friendly name,
        /// columns, sort orders, then caching.
        /// </summary>
        public rrReportLayout GetReportLayout(long LayoutCode)
        {
            ClientSettings.Log.LogEvent("Get Report Layout", LayoutCode.ToString());
            rrReportLayout layout = new rrReportLayout();

            rrDbDataReader ds;
            clsSetup setup = new clsSetup(sqlCon);

            string mSQL;
            string LC = LayoutCode.ToString();

            if (rrCache.ReportLayout != null && rrCache.ReportLayout.ContainsKey(LayoutCode))
            {
                layout = (rrReportLayout)rrCache.ReportLayout[LayoutCode];
                return layout;
            }

            layout.LayoutCode = LayoutCode;

            mSQL = "SELECT name, type FROM report_layout WHERE code = " + LC;
            ds = sqlCon.Query(mSQL);
            long? layoutTypeCode = null;
            if (ds.Read())
            {
                layout.Name = ds.GetString(0);
                // The type is loaded after this reader is closed, as it may run queries of its own.
                layoutTypeCode = ds.GetInt64(1);
            }
            ds.Close();
            // GetReportType may return a cached type. A layout code with no row gets no report
            // type.
            if (layoutTypeCode.HasValue) layout.ReportType = GetReportType(layoutTypeCode.Value);

            mSQL = "SELECT name FROM report_layout_setup WHERE layout = " + LC;
            ds = setup.GetFromSchemaLanguage(mSQL, tbReportLayoutSetup);
            if (ds != null)
            {
                // This setup query selects only name, so the friendly name is column 0, not column
                // 3 as in the other setup lookups.
                if (ds.Read()) layout.FriendlyName = ds.GetString(0);
                ds.Close();
            }

            layout = GetReportLayoutColumns(layout);
            layout = GetReportLayoutOrders(layout);

            AddToCacheReportLayout(layout);

            return layout;

        }

        /// <summary>
        /// Reads the layout's columns in sequence order. For each column it takes the display name
        /// from the language/schema setup, then completes the column from its entry in
        /// clsDbSetup.GetRRColumnSetup.
        /// </summary>
        private rrReportLayout GetReportLayoutColumns(rrReportLayout layout)
        {
            ClientSettings.Log.LogEvent("Get Report Layout - Columns");

            string mSQL;
            rrDbDataReader ds;
            clsSetup setup = new clsSetup(sqlCon);
            clsDbSetup DbSetup = new clsDbSetup(sqlCon);

            mSQL = "SELECT * FROM report_layout_columns WHERE layout = " +        
                layout.LayoutCode.ToString() + " ORDER BY sequence";
            ds = sqlCon.Query(mSQL);

            while (ds.Read())
            {
                long ColumnCode = ds.GetInt64(0);
                long SequenceNumber = ds.GetInt64(3);
                string FieldName = ds.GetString(4);
                // A stored width of 0 means the dictionary width is used further down.
                int IsPrinted = ds.GetInt32(5);
                int ColumnWidth = ds.GetInt32(6);
                layout.Columns.Add(ColumnCode, SequenceNumber, FieldName, String.Empty,
                    IsPrinted,ColumnWidth, layout);
            }
            ds.Close();

            foreach (rrReportLayoutColumn col in layout.Columns)
            {
                mSQL = "SELECT * FROM report_layout_columns_setup WHERE column_code = "
                    + col.ColumnCode;
                ds = setup.GetFromSchemaLanguage(mSQL, tbReportLayoutColumnsSetup);
                if (ds != null)
                {
                    if (ds.Read()) col.DisplayName = ds.GetString(3);
                    ds.Close();
                }

                // Column settings are found by field and table name. An access level of "H" forces
                // width 0 and skips both fallbacks. Otherwise an empty display name takes the
                // dictionary friendly name, and a zero width takes the dictionary width. Example:
                // a column stored with width 0 and a dictionary width of 120 ends with width 120,
                // unless its level is "H", in which case it stays 0.
                RRColumnDetails cd = DbSetup.GetRRColumnSetup(col.FieldName, col.TableName);

                if (cd.UserAccessLevel == "H")
                {
                    col.Width = 0;
                }
                else
                {
                    if (col.DisplayName == String.Empty)
                    {
                        col.DisplayName = cd.FriendlyName;
                    }

                    if (col.Width == 0)
                    {
                        col.Width = cd.ColumnWidth;
                    }
                }
            }

            return layout;
        }

        /// <summary>
        /// Sort orders are read in sequence order. AscDesc is kept as stored text and IsSubTotal as
        /// an integer, with no setup or profile lookup.
        /// </summary>
        private rrReportLayout GetReportLayoutOrders(rrReportLayout layout)
        {
            ClientSettings.Log.LogEvent("Get Report Layout - Orders");

            string mSQL;
            rrDbDataReader ds;
            clsSetup setup = new clsSetup(sqlCon);

            mSQL = "SELECT * FROM report_layout_orders WHERE layout = " +        
                layout.LayoutCode.ToString() + " ORDER BY sequence";
            ds = sqlCon.Query(mSQL);

            while (ds.Read())
            {
                long OrderCode = ds.GetInt64(0);
                long SequenceNumber = ds.GetInt64(3);
                string FieldName = ds.GetString(4);
                string AscDesc = ds.GetString(5);
                int IsSubTotal = ds.GetInt32(6);
                layout.Orders.Add(OrderCode, SequenceNumber, FieldName, 
                    AscDesc, IsSubTotal, layout);

            }
            ds.Close();

            return layout;
        }

        private void AddToCacheReportLayout(rrReportLayout layout)
        {
            rrCache.ReportLayout.Add(layout.LayoutCode, layout);
        }

        #endregion

        #region Report Filter

        /// <summary>
        /// Builds a filter the same way a layout is built: name and report type, friendly name,
        /// then columns with their values. The filter is cached last.
        /// </summary>
        public rrReportFilter GetReportFilter(long FilterCode)
        {
            ClientSettings.Log.LogEvent("Get Report Filter", FilterCode.ToString());
            rrReportFilter filter = new rrReportFilter();

            rrDbDataReader ds;
            clsSetup setup = new clsSetup(sqlCon);

            string mSQL;
            string FC = FilterCode.ToString();

            if (rrCache.ReportFilter != null && rrCache.ReportFilter.ContainsKey(FilterCode))
            {
                filter = (rrReportFilter)rrCache.ReportFilter[FilterCode];
                return filter;
            }

            filter.FilterCode = FilterCode;

            mSQL = "SELECT name, type FROM report_filter WHERE code = " + FC;
            ds = sqlCon.Query(mSQL);
            long? filterTypeCode = null;
            if (ds.Read())
            {
                filter.FilterName = ds.GetString(0);
                filterTypeCode = ds.GetInt64(1);
            }
            ds.Close();
            // As with layouts, GetReportType runs only after the reader is closed, because it
            // queries the same connection.
            if (filterTypeCode.HasValue) filter.ReportType = GetReportType(filterTypeCode.Value);

            mSQL = "SELECT name FROM report_filter_setup WHERE filter = " + FC;
            ds = setup.GetFromSchemaLanguage(mSQL, tbReportFilterSetup);
            if (ds != null)
            {
                // Only name is selected, so the friendly name is column 0.
                if (ds.Read()) filter.FriendlyName = ds.GetString(0);
                ds.Close();
            }

            filter = GetReportFilterColumns(filter);

            AddToCacheReportFilter(filter);

            return filter;

        }

        /// <summary>
        /// Adds the filter's columns in sequence order, then loads each column's values for the
        /// current user, falling back to the profiles and then to '*'. A column's values all come
        /// from one level: the first level that has any rows supplies every value.
        /// </summary>
        private rrReportFilter GetReportFilterColumns(rrReportFilter filter)
        {
            ClientSettings.Log.LogEvent("Get Report Filter - Columns");
            string mSQL;
            rrDbDataReader ds;
            clsSetup setup = new clsSetup(sqlCon);

            mSQL = "SELECT * FROM report_filter_columns WHERE filter = " +        
                filter.FilterCode.ToString() + " ORDER BY sequence";
            ds = sqlCon.Query(mSQL);

            while (ds.Read())
            {
                // Here the column code is taken from column 1, whereas layout columns take it from
                // column 0. Condition comes from column 6 and ForReport from column 5.
                long ColumnCode = ds.GetInt64(1);
                long SequenceNumber = ds.GetInt64(3);
                string FieldName = ds.GetString(4);
                string Condition = ds.GetString(6);
                int ForReport = ds.GetInt32(5);
                filter.Columns.AddFilter(ColumnCode, SequenceNumber, FieldName, Condition,
                    ForReport, sqlCon, filter);
            }
            ds.Close();

            foreach (rrReportFilterColumn col in filter.Columns)
            {
                mSQL = "SELECT * FROM report_filter_values WHERE filter = " +        
                    col.Filter.FilterCode + " AND filter_column = " + col.ColumnCode;
                // ORDER BY is passed separately because GetFromUserProfile has to append its user
                // or profile condition before it. Leaving it inside mSQL would put that condition
                // after the ORDER BY.
                ds = setup.GetFromUserProfile(mSQL, "ORDER BY sequence");
                if (ds != null)
                {
                    while (ds.Read())
                    {
                        long ValueCode = ds.GetInt64(1);
                        int Sequence = ds.GetInt32(4);
                        string Value = ds.GetString(5);
                        col.Values.Add(ValueCode, Sequence, Value);
                    }
                    ds.Close();
                }
            }

            return filter;
        }

        private void AddToCacheReportFilter(rrReportFilter filter)
        {
            rrCache.ReportFilter.Add(filter.FilterCode, filter);
        }

        // CLONING...
        public rrReportFilter GetReportFilterClone(long FilterCode)
        {
            // Builds a separate rrReportFilter from the cached one. The name fields and report
            // type are copied over, and each cached column is handed to the new filter's Columns
            // through AddFilter.
            rrReportFilter nf = new rrReportFilter();

            // If the filter is not cached yet, this call loads it and caches it first.
            rrReportFilter of = GetReportFilter(FilterCode);    // get it from the cache

            nf.ReportType = of.ReportType;
            nf.FilterCode = of.FilterCode;
            nf.FilterName = of.FilterName;
            nf.FriendlyName = of.FriendlyName;

            // Columns are added in the same order as in the cached filter.
            foreach (rrReportFilterColumn col in of.Columns)
            {
                nf.Columns.AddFilter(col);
            }


            return nf;
        }

        #endregion


    }
}
