using VelvoVex.SQL;

namespace VelvoVex.Data
{
	/// <summary>Options appended to a select; OPLOCK locks the rows read inside a transaction.</summary>
	public class CommandOption
	{
		public static readonly CommandOption OPLOCK = new CommandOption(" FOR UPDATE");

		private readonly string sql;

		private CommandOption(string sql)
		{
			this.sql = sql;
		}

		public string OptionSqlString(SqlConnection sqlCon)
		{
			return sql;
		}
	}
}
