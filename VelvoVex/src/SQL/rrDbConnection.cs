/*
 * Exposes an Npgsql connection through the standard IDbConnection interface, so code written
 * against that interface can use PostgreSQL. Every member forwards directly to the wrapped
 * connection. Only code in the same assembly can supply that connection, through the constructor
 * or the Converted property.
 */
namespace VelvoVex.SQL
{
    using System.Data;
    using System.Data.SqlClient;
    using Npgsql;

    public class rrDbConnection : System.Data.IDbConnection
    {
        private NpgsqlConnection pgCon;

        internal NpgsqlConnection Converted
        {
            get { return pgCon; }
            set { pgCon = value; }
        }

        internal rrDbConnection(NpgsqlConnection con)
        {
            pgCon = con;
        }

		#region IDbConnection Members

		public string ConnectionString
		{
			get { return pgCon.ConnectionString; }
			set { pgCon.ConnectionString = value; }
		}


		public string Database
		{
			get { return pgCon.Database; }
		}


		public int ConnectionTimeout
		{
			get { return pgCon.ConnectionTimeout; }
		}

		public ConnectionState State
		{
			get { return pgCon.State; }
		}


		public void ChangeDatabase(string dbname)
		{
			pgCon.ChangeDatabase(dbname);
		}


		public void Open()
		{
			pgCon.Open();
		}

		public void Close()
		{
			pgCon.Close();
		}

		public void Dispose()
		{
			pgCon.Dispose();
		}

		/// <summary>
		/// Returns the Npgsql command typed as IDbCommand; commands and transactions are not
		/// wrapped the way this connection is.
		/// </summary>
		public IDbCommand CreateCommand()
		{
			return pgCon.CreateCommand();
		}


		public IDbTransaction BeginTransaction()
		{
			return pgCon.BeginTransaction();
		}

		public IDbTransaction BeginTransaction(IsolationLevel level)
		{
			return pgCon.BeginTransaction(level);
		}


		#endregion

	

		
	}
}
