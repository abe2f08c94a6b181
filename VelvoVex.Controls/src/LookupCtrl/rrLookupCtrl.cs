/*
 * Plain data structs for building lookups, with no behaviour of their own. The source is either a
 * ready DataTable or a connection plus SELECT, FROM, JOIN and WHERE parts, and both name the
 * value-code, display-code and display-text columns and carry column widths. LookupSettings holds
 * limits, sizes and an owner form, and HierarchicalListIndex pairs a code with a branch number.
 */
using System.Data;
using VelvoVex.SQL;
using VelvoVex;
using System.Windows.Forms;

namespace VelvoVex.Controls.LookupCtrl
 {
	//Private struct for holding onto the code and indexes associated with it.
	struct HierarchicalListIndex
	{
		public string Code;
		public int Branch;
	}

	//Public structures for constructing new rrlookups

	public struct LookupColoumnWidth
	{
		public string dbColumnName;
		public int DisplayWidth;
		public rrLookupColumnWidthCollection ColumnWidths;
	}
	public struct LookupDataTableDetails
	{
		public DataTable LookupTable;
		public bool AddAllOption;
		public bool StaticLookup;
		public rrLookupColumnWidthCollection ColumnWidths;
		public string ColValueCode;
		public string ColDisplayCode;
		public string ColDisplayText;
	}
	public struct LookupDatabaseDetails
	{
		public VelvoVex.SQL.SqlConnection sqlCon;
		public string SqlSELECT ;
		public string SqlFromTable;
		public string SqlJOIN ;
		public string SqlWHERE;
		public rrLookupColumnWidthCollection ColumnWidths;
		public string ColValueCode;
		public string ColDisplayCode;
		public string ColDisplayText;
	}
	public struct LookupSettings
	{
		public int MaxResults;
		public int MaxRowDisplay;
		public int MaxLength;
		public int txtBoxWidth;
		public int Width;
		public int Height;
		public string LookupText;
		public Form OwnerForm;
	}
}
