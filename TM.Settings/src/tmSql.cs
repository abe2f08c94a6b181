using System.Data;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>The parameterised reads and writes of the TM.Settings classes (@p0, @p1, … in the SQL).</summary>
	internal static class tmSql
	{
		public static DataTable Read(SqlConnection sqlCon, string sql, params object[] values)
		{
			DataTable t = new DataTable();
			using (IDbCommand cmd = Command(sqlCon, sql, values))
			using (IDataReader r = cmd.ExecuteReader())
				t.Load(r);
			return t;
		}

		/// <summary>The first column of the first row, or null when there is none.</summary>
		public static object Value(SqlConnection sqlCon, string sql, params object[] values)
		{
			DataTable t = Read(sqlCon, sql, values);
			return t.Rows.Count == 0 || t.Rows[0][0] == System.DBNull.Value ? null : t.Rows[0][0];
		}

		public static int Execute(SqlConnection sqlCon, string sql, params object[] values)
		{
			using (IDbCommand cmd = Command(sqlCon, sql, values))
				return cmd.ExecuteNonQuery();
		}

		private static IDbCommand Command(SqlConnection sqlCon, string sql, object[] values)
		{
			IDbCommand cmd = sqlCon.DbConnection.CreateCommand();
			cmd.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
			{
				IDbDataParameter p = cmd.CreateParameter();
				p.ParameterName = "p" + i;
				p.Value = values[i] ?? System.DBNull.Value;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}
	}
}
