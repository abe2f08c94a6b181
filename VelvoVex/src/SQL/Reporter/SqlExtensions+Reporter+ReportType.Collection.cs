/*
 * Holds the tables of one report type in a typed list: Add builds a table from its join parts, and
 * Get finds one by TableCode. Position 0 is what rrReportType.PrimaryTable returns, so the first
 * table added is the primary one.
 */
using System;
using System.Collections;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportType.
    /// </summary>
    public class rrReportTypeTablesCollection : CollectionBase
    {// Reporter Report Type Tables Collection
        public rrReportTypeTablesCollection() { }

        public void Add(rrReportTypeTable rrRTT)
        { base.List.Add(rrRTT); }

        public void Add(long TableCode, string TableName, string Join, string JoinCondition, string DisplayName, string EditorTable, bool InDbFilter)
        {
            rrReportTypeTable rrRTT = new rrReportTypeTable();
            rrRTT.TableCode = TableCode;
            rrRTT.TableName = TableName;
            rrRTT.Join = Join;
            rrRTT.JoinCondition = JoinCondition;
            rrRTT.DisplayName = DisplayName;
            rrRTT.EditorTable = EditorTable;
            rrRTT.InDbFilter = InDbFilter;
            base.List.Add(rrRTT);
        }

        public rrReportTypeTable this[int index]
        { // Index
            get { return (rrReportTypeTable)(rrReportTypeTable)base.List[index]; }
        }// Index
        /// <summary>
        /// Linear scan that returns the first table with a matching code, so when codes repeat,
        /// later tables are never found. Returns null when none match, and the TableConfig getters
        /// that call it then fail on first use.
        /// </summary>
        public rrReportTypeTable Get(long TableCode)
        {// Get
            foreach(rrReportTypeTable t in List)
            {
                if (t.TableCode == TableCode)
                { return t; }
            }
            return null;
        }// Get
    }// Reporter Report Type Tables Collection
}
