/*
 * Builds one filter condition as a SQL WHERE fragment. sqlFilter qualifies the field with its
 * table instance and asks clsDbSetup for the column's setup, which formats each value as SQL text.
 * It then picks the operator from FilterType. GetValue reads a stored value by position and passes
 * it through DynamicValues, so tokens such as TODAY become server dates, and unrecognised text is
 * used as written. The table is found lazily from the owning filter's report type by TableCode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportFilterColumn.
    /// </summary>
    public class rrReportFilterColumn
    {// Reporter Report Filter Column
        /// <summary>
        /// Used both for the clsDbSetup column lookup and for the DynamicValues server clock.
        /// </summary>
        SqlConnection sqlCon = null;
        long _ColumnCode;  public long ColumnCode { get { return _ColumnCode; } set { _ColumnCode = value; } }
        string _FieldName;  public string FieldName { get { return _FieldName; } set { _FieldName = value; } }
        string _FilterType;  public string FilterType { get { return _FilterType; } set { _FilterType = value; } }
        long _TableCode;  public long TableCode { get { return _TableCode; } set { _TableCode = value; } }
        int _Sequence;  public int Sequence { get { return _Sequence; } set { _Sequence = value; } }
        rrReportFilterValuesCollection _Values; public rrReportFilterValuesCollection Values { get { return _Values; } set { _Values = value; } }
        rrReportFilter rrfilter; public rrReportFilter Filter { get { return rrfilter; } }
        rrReportTypeTable tableconfig;
        /// <summary>
        /// Resolved once by TableCode and never reset, so TableCode must be final before the first
        /// read.
        /// </summary>
        rrReportTypeTable TableConfig {
            get {
                if (tableconfig == null)
                {
                    tableconfig = Filter.ReportType.Tables.Get(TableCode);
                }
                return tableconfig;
            }
        }
        public string TableInstance
        {
            get {  return TableConfig.TableInstance;}
        }
        public string DbTableName
        {
            get { return TableConfig.TableName;}
        }

        public rrReportFilterColumn(rrReportFilter filter, SqlConnection sqlCon) 
        {
            rrfilter = filter;
            this.sqlCon = sqlCon;
            _Values = new rrReportFilterValuesCollection();
        }

        /// <summary>
        /// The first step must stay first: reading TableInstance fills tableconfig, and the
        /// clsDbSetup line reads the tableconfig field directly, which would still be null without
        /// it. A new clsDbSetup is built on every call.
        /// </summary>
        public string sqlFilter()
        {// oFilter
            string sql = TableInstance + "." + FieldName;
            string v = string.Empty;
            VelvoVex.SQL.Data.clsDbSetup dbSetup = new VelvoVex.SQL.Data.clsDbSetup(sqlCon, tableconfig.TableName);
            VelvoVex.SQL.Data.RRColumnDetails rrc = dbSetup.GetRRColumnSetup(FieldName);

            switch (FilterType)
            {
                // ISNULL and ISNOTNULL never read Values.
                case "ISNULL":
                    sql = sql + " IS NULL";
                    break;
                case "ISNOTNULL":
                    sql = sql + " IS NOT NULL";
                    break;
                // When the formatted value equals SqlConnection.DbNull the fragment becomes
                // "instance.field  IS NULL", because "= NULL" never matches a row in SQL.
                case "=":
                    v = rrc.SqlValue(GetValue(0));
                    sql = sql + " ";
                    if (v == SqlConnection.DbNull)
                    {
                        sql += " IS NULL";
                    }
                    else
                    {
                        sql += " = " + v;
                    }
                    break;
                // "<>" here is a range, not inequality: BETWEEN value 0 AND value 1, with both
                // ends inclusive. It needs two values; a missing second value makes GetValue(1)
                // throw.
                case "<>":
                    sql = sql + " BETWEEN " + rrc.SqlValue(GetValue(0)) + " AND " + rrc.SqlValue(GetValue(1));
                    break;
                case ">":
                    sql = sql + " > " + rrc.SqlValue(GetValue(0));
                    break;
                case "<":
                    sql = sql + " < " + rrc.SqlValue(GetValue(0));
                    break;
                case ">=":
                    sql = sql + " >= " + rrc.SqlValue(GetValue(0));
                    break;
                case "<=":
                    sql = sql + " <= " + rrc.SqlValue(GetValue(0));
                    break;
                // Builds an IN list from every value, skipping those that format to DbNull and
                // adding an IS NULL branch for them. For example, A, a null value and B give
                // "(instance.field IN (A, B)  OR instance.field IS NULL)". These values are not
                // passed through DynamicValues, and a null Value object throws on ToString.
                case "1OF":
                    bool anyListed = false;
                    bool nullValuesExist = false;
                    sql = sql + " IN (";
                    foreach (rrReportFilterValue rfv in Values)
                    {
                        v = rrc.SqlValue(rfv.Value.ToString());
                        if (v == SqlConnection.DbNull)
                        {
                            nullValuesExist = true;
                            continue;
                        }
                        if (anyListed) { sql += ", "; } else { anyListed = true; }
                        sql += rrc.SqlValue(rfv.Value.ToString());
                    }
                    sql += ") ";
                    // With nothing listed, only nulls give "instance.field IS NULL", and no values
                    // at all give "1 = 0", which matches no rows.
                    if (!anyListed)
                    {
                        sql = nullValuesExist ? TableInstance + "." + FieldName + " IS NULL " : "1 = 0 ";
                    }
                    else if (nullValuesExist)
                    {
                        sql = "(" + sql + " OR " + TableInstance + "." + FieldName + " IS NULL) ";
                    }
                    break;
                default:
                    // unknown filter types give no condition
                    sql = string.Empty;
                    break;
            }
            return sql;
        }// oFilter

        /// <summary>
        /// An unrecognised token is logged as a warning and returned as the literal text, so "ABC"
        /// stays "ABC". Any other failure is rethrown with a message naming the index: an index out
        /// of range, a null Value or a bad TODAY(n) offset.
        /// </summary>
        public string GetValue(int index)
        {
            // A new DynamicValues on each call reads the server clock afresh.
            DynamicValues dyn = new DynamicValues(sqlCon);
            string value = string.Empty;
            string sqlValue = string.Empty;
            try
            {
                value = Values[index].Value.ToString();
                return dyn.GetValue(value);
            }
            catch (DynamicValueNotRecognisedException exp)
            { // return literal value....
                ClientSettings.Log.LogEvent("WARNING: " + exp.Message);
                sqlValue = value;
                return sqlValue;
            }
            catch (Exception exp)
            { throw new Exception("rr Report Filter Value @" + index.ToString() + " does not exist.", exp); }
         }// GetValue
    }// Reporter Report Filter Column
}
