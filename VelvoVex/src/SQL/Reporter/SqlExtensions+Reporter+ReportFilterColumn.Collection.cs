/*
 * Keeps the filter columns of one rrReportFilter in a typed CollectionBase list. The AddFilter
 * overloads build each column bound to its filter and connection before adding it. Columns stay in
 * insertion order; Sequence is stored on each column but never reorders the list.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

namespace VelvoVex.SQL.Reporter
{
    /// <summary>
    /// Summary description for rrReportFilterColumn.
    /// </summary>
    public class rrReportFilterColumnsCollection : CollectionBase
    {// Reporter Report Filter Column Collection

        public rrReportFilterColumnsCollection() { }

        public void AddFilter(rrReportFilterColumn rrRFC)
        { base.List.Add( (rrReportFilterColumn)rrRFC); }

        /// <summary>
        /// This overload swaps in the given values collection for the empty one the column
        /// constructor made. The overload below keeps that empty collection, so values must then be
        /// added through Values before sqlFilter is used for a comparison.
        /// </summary>
        public void AddFilter(long ColumnCode, long TableCode, string FieldName, string FilterType, int sequence, SqlConnection sqlCon, rrReportFilter filter, rrReportFilterValuesCollection values)
        {
            rrReportFilterColumn rrRFC = new rrReportFilterColumn(filter, sqlCon);
            rrRFC.ColumnCode = ColumnCode;
            rrRFC.TableCode = TableCode;
            rrRFC.FieldName = FieldName;
            rrRFC.FilterType = FilterType;
            rrRFC.Values = values;
            rrRFC.Sequence = sequence;
            base.List.Add(rrRFC); 
        }

        public void AddFilter(long ColumnCode, long TableCode, string FieldName, string FilterType, int sequence, SqlConnection sqlCon, rrReportFilter filter) 
        {
            rrReportFilterColumn rrRFC = new rrReportFilterColumn(filter, sqlCon);
            rrRFC.ColumnCode = ColumnCode;
            rrRFC.TableCode = TableCode;
            rrRFC.FieldName = FieldName;
            rrRFC.FilterType = FilterType;
            rrRFC.Sequence = sequence;
            base.List.Add(rrRFC); 
        }

        /// <summary>
        /// Read-only and cast back to the column type; an index out of range throws
        /// ArgumentOutOfRangeException from the underlying list.
        /// </summary>
        public rrReportFilterColumn this[int index]
        { // Index
            get { return (rrReportFilterColumn)base.List[index]; }
        }// Index


    }// Reporter Report Filter Column Collection
}
