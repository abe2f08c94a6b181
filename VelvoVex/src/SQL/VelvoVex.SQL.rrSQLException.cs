/*
 * Exception that keeps the SQL text and a method name next to the message and inner exception, and
 * exposes them read-only as SQL and Method.
 */
namespace VelvoVex.SQL
{
	using System;
	using System.Data.SqlClient;
	using System.Windows.Forms;

	public class rrSQLException : Exception
	{
		#region Constructor
		public rrSQLException(string message, string sql, string method, Exception innerException)
		: base (message, innerException)
		{
			_sql = sql;
			_method = method;
		}
		#endregion

		#region Properties
		public string SQL
		{
			get { return _sql;}
		}

		public string Method
		{
			get { return _method;}
		}
		#endregion

		#region Fields
		private string _sql;
		private	string _method;
		#endregion
	}
}
