// Stand-in for System.Data.SQLite (its native interop does not load under Mono on every machine):
// the members the project calls, handing on to Mono.Data.Sqlite, which reads the same files.
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
	public class SQLiteConnection : IDisposable
	{
		internal readonly SqliteConnection Inner;

		public SQLiteConnection(string connectionString) { Inner = new SqliteConnection(connectionString); }

		public ConnectionState State { get { return Inner.State; } }

		public void Open() { Inner.Open(); }

		public void Close() { Inner.Close(); }

		public void Dispose() { Inner.Dispose(); }
	}

	public class SQLiteCommand : IDisposable
	{
		private readonly SqliteCommand inner;

		/// <summary>
		/// A null connection throws NullReferenceException here, whereas System.Data.SQLite accepts
		/// null and lets the connection be set afterwards; this stub has no way to set it later.
		/// </summary>
		public SQLiteCommand(string sql, SQLiteConnection connection) { inner = new SqliteCommand(sql, connection.Inner); }

		public SQLiteParameterCollection Parameters { get { return new SQLiteParameterCollection(inner.Parameters); } }

		public SQLiteDataReader ExecuteReader() { return new SQLiteDataReader(inner.ExecuteReader()); }

		public void Dispose() { inner.Dispose(); }
	}

	public class SQLiteParameterCollection
	{
		private readonly SqliteParameterCollection inner;

		internal SQLiteParameterCollection(SqliteParameterCollection parameters) { inner = parameters; }

		public void AddWithValue(string name, object value) { inner.AddWithValue(name, value); }
	}

	public class SQLiteDataReader : IDisposable
	{
		private readonly SqliteDataReader inner;

		internal SQLiteDataReader(SqliteDataReader reader) { inner = reader; }

		public bool Read() { return inner.Read(); }

		public string GetString(int i) { return inner.GetString(i); }

		public void Close() { inner.Close(); }

		public void Dispose() { inner.Dispose(); }
	}
}
