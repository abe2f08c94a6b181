/*
 * Models a report layout: the output columns and sort orders of one report type. Each column and
 * order keeps a back-reference to its layout and finds its table in Layout.ReportType.Tables by
 * TableCode, caching the table on first use. The layout's ReportType must therefore be set and
 * must hold that table before TableInstance, EditorTable or TableName is read. Removing a column
 * matches on the instance-qualified field name built by SqlConnection.GetFieldInstance.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace VelvoVex.SQL.Reporter
{// Reporter Report Layout
    /// <summary>
    /// Summary description for rrReportLayout.
    /// </summary>
    public class rrReportLayout
    {
        long _LayoutCode;  public long LayoutCode { get { return _LayoutCode; } set { _LayoutCode = value; } }
        rrReportType _ReportType;  public rrReportType ReportType { get { return _ReportType; } set { _ReportType = (rrReportType)value; } }
        string _Name; public string Name { get { return _Name; } set { _Name = value; } }
        string _FriendlyName;
        /// <summary>
        /// A friendly name set to an empty string falls back to Name.
        /// </summary>
        public string FriendlyName { get { if (_FriendlyName != string.Empty) { return _FriendlyName; } return _Name; } set { _FriendlyName = value; } }
        rrReportLayoutColumnsCollection _Columns;  public rrReportLayoutColumnsCollection Columns { get { return _Columns; } set { _Columns = value; } }
        /// <summary>
        /// Orders has no setter, so the collection created in the constructor is the only one the
        /// layout ever has; Columns can be replaced.
        /// </summary>
        rrReportLayoutOrdersCollection _Orders;  public rrReportLayoutOrdersCollection Orders { get { return _Orders; } }

        /// <summary>
        /// Both collections start empty so Add can be called at once; ReportType is left null until
        /// assigned.
        /// </summary>
        public rrReportLayout()
        {
            _Columns = new rrReportLayoutColumnsCollection();
            _Orders = new rrReportLayoutOrdersCollection();
        }
    }// Reporter Report Layout

    /// <summary>
    /// Summary description for rrReportLayoutColumn.
    /// </summary>
    public class rrReportLayoutColumn
    {// Reporter Report Layout Column
        long _ColumnCode;  public long ColumnCode { get { return _ColumnCode; } set { _ColumnCode = value; } }
        long _TableCode;  public long TableCode { get { return _TableCode; } set { _TableCode = value; } }
        string _FieldName;  public string FieldName { get { return _FieldName; } set { _FieldName = value; } }
        int _Width;  public int Width { get { return _Width; } set { _Width = value; } }
        int _Sequence;  public int Sequence { get { return _Sequence; } set { _Sequence = value; } }
        string _DisplayName;  public string DisplayName { get { return _DisplayName; } set { _DisplayName = value; } }
        rrReportLayout rrlayout; public rrReportLayout Layout { get { return rrlayout; } }
        /// <summary>
        /// Cache for TableConfig, filled on the first read and never reset.
        /// </summary>
        rrReportTypeTable tableconfig;
        /// <summary>
        /// Looks the table up once by TableCode and reuses it. Changing TableCode after the first
        /// read therefore has no effect. If Get finds nothing, the null is not cached and the next
        /// property that dereferences it throws NullReferenceException.
        /// </summary>
        rrReportTypeTable TableConfig
        {
            get
            {
                if (tableconfig == null)
                {
                    tableconfig = Layout.ReportType.Tables.Get(TableCode);
                }
                return tableconfig;
            }
        }
        public string TableInstance
        {
            get
            {
                return TableConfig.TableInstance;
            }
        }
        public string EditorTable
        {
            get
            {
                return TableConfig.EditorTable;
            }
        }

        public string TableName
        {
            get
            {
                return TableConfig.TableName;
            }
        }

        /// <summary>
        /// The layout is fixed here, since Layout has no setter, and is what TableConfig resolves
        /// through.
        /// </summary>
        public rrReportLayoutColumn(rrReportLayout rrLayout) { rrlayout = rrLayout; }

    }// Reporter Report Layout Column

    /// <summary>
    /// Summary description for rrReportLayout.
    /// </summary>
    public class rrReportLayoutColumnsCollection : CollectionBase
    {// Reporter Report Layout Columns Collection
        public rrReportLayoutColumnsCollection() { }

        public void Add(rrReportLayoutColumn rrRLC)
        { base.List.Add((rrReportLayoutColumn)rrRLC); }

        /// <summary>
        /// The layout argument becomes the column's back-reference, so it must be the layout whose
        /// ReportType holds TableCode.
        /// </summary>
        public void Add(long ColumnCode, long TableCode, string fieldname, string DisplayName, int Width, int sequence, rrReportLayout layout)
        {
            rrReportLayoutColumn rrRLC = new rrReportLayoutColumn(layout);
            rrRLC.ColumnCode = ColumnCode;
            rrRLC.TableCode = TableCode;
            rrRLC.FieldName = fieldname;
            rrRLC.DisplayName = DisplayName;
            rrRLC.Width = Width;
            rrRLC.Sequence = sequence;
            base.List.Add(rrRLC);
        }

        public rrReportLayoutColumn this[int index]
        { // Index
            get { return (rrReportLayoutColumn)base.List[index]; }
        }// Index

        /// <summary>
        /// Builds each column's instance-qualified name and removes only the first column that
        /// equals ColumnName; if nothing matches, nothing happens. The break is needed because
        /// removing from the list during the foreach would make the next enumerator step throw
        /// InvalidOperationException. Every column checked before a match must have a resolvable
        /// table.
        /// </summary>
        public void Remove(string ColumnName)
        {// RemoveColumn
            foreach (rrReportLayoutColumn obj in base.List)
            {
                string fname = SqlConnection.GetFieldInstance(obj.FieldName, obj.TableInstance);
                if (ColumnName == fname)
                { base.List.Remove( obj); break; }
            }
        }// RemoveColumn
    }// Reporter Report Layout Columns Collection

    /// <summary>
    /// Summary description for rrReportLayoutOrder.
    /// </summary>
    public class rrReportLayoutOrder
    {// Reporter Report Layout Order
        long _OrderCode;  public long OrderCode { get { return _OrderCode; } set { _OrderCode = value; } }
        long _TableCode;  public long TableCode { get { return _TableCode; } set { _TableCode = value; } }
        string _FieldName;  public string FieldName { get { return _FieldName; } set { _FieldName = value; } }
        string _OrderType;  public string OrderType { get { return _OrderType; } set { _OrderType = value; } }
        int _Sequence;  public int Sequence { get { return _Sequence; } set { _Sequence = value; } }
        rrReportLayout rrlayout; public rrReportLayout Layout { get { return rrlayout; } }
        rrReportTypeTable tableconfig;
        /// <summary>
        /// Same lazy, never-reset lookup as the layout column: TableCode must be final before the
        /// first read.
        /// </summary>
        rrReportTypeTable TableConfig
        {
            get
            {
                if (tableconfig == null)
                {
                    tableconfig = Layout.ReportType.Tables.Get(TableCode);
                }
                return tableconfig;
            }
        }
        public string TableInstance
        {
            get
            {
                return TableConfig.TableInstance;
            }
        }
        public rrReportLayoutOrder(rrReportLayout rrLayout) { rrlayout = rrLayout; }

    }// Reporter Report Layout Order

    /// <summary>
    /// Summary description for rrReportLayoutOrder.
    /// </summary>
    public class rrReportLayoutOrdersCollection : CollectionBase
    {// Reporter Report Layout Orders Collection
        public rrReportLayoutOrdersCollection() { }

        public void Add(rrReportLayoutOrder rrRLO)
        { base.List.Add((rrReportLayoutOrder)rrRLO); }

        /// <summary>
        /// The ColumnCode argument is stored as OrderCode, and OrderSequence as Sequence.
        /// </summary>
        public void Add(long ColumnCode, long TableCode, string FieldName, string OrderType, int OrderSequence, rrReportLayout layout)
        {
            rrReportLayoutOrder rrRLO = new rrReportLayoutOrder(layout);
            rrRLO.OrderCode = ColumnCode;
            rrRLO.TableCode = TableCode;
            rrRLO.FieldName = FieldName;
            rrRLO.Sequence = OrderSequence;
            rrRLO.OrderType = OrderType;
            base.List.Add(rrRLO);
        }

        public rrReportLayoutOrder this[int index]
        { // Index
            get { return (rrReportLayoutOrder)base.List[index]; }
        }// Index
    }// Reporter Report Layout Orders Collection
}
