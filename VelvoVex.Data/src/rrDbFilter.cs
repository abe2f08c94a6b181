/*
 * Holds one equality condition on a field of a table and turns it into a SQL fragment. The value
 * is set through SetupEquals or the Value setter. ToSql then formats that value with the column
 * setup, which it loads over the stored connection.
 */
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
	public class rrDbFilter
	{
		private SqlConnection sqlCon;

		private string _FieldName = string.Empty;
		private string _TableName = string.Empty;
		private string _Value = string.Empty;

		
		/// <summary>
		/// The connection is only stored here, so that ToSql can load the table setup later.
		/// </summary>
		public rrDbFilter(SqlConnection sqlCon, string Field, string Table)
		{
			this.sqlCon = sqlCon;

			this._FieldName = Field;
			this._TableName = Table;
		}

		public void SetupEquals(string val)
		{
			this._Value = val;
		}

		public string FieldName
		{
			get { return _FieldName; }
		}

		public string TableName
		{
			get { return _TableName; }
		}

		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		/// <summary>
		/// Builds "table.field = value", using the column's own SQL formatting of the value. Each
		/// call reloads the table setup.
		/// </summary>
		public string ToSql()
		{
			clsDbSetup dbSetup = new clsDbSetup(sqlCon, this.TableName);

			RRColumnDetails rrColFilter = dbSetup.GetRRColumnSetup(this.FieldName);

			string returnValue = string.Empty;

			RRTableDetails dbTable = dbSetup.GetRRTableSetup();

			// The table part comes from the setup's DbName, while the field part is FieldName
			// exactly as it was passed in.
			returnValue = dbTable.DbName + "." + this.FieldName + " = " + rrColFilter.SqlValue(this.Value);

			return returnValue;
		}
	}
}
