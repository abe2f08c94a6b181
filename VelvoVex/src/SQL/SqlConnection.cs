/*
 * Wraps one Npgsql connection to PostgreSQL and runs SQL text on it, returning readers, scalars,
 * data tables, row counts or single typed values. Connect opens the connection and records the
 * session's backend PID in sys_connections, and Disconnect normally deletes that row and releases
 * the connection, command and adapter. Each command method locks the instance and first closes the
 * previous reader, so a reader from Query is valid only until the next command. After a command
 * fails inside a transaction, later commands return null, false or -1 without running until
 * Rollback. A broken transport triggers reconnect attempts, or DbLostConnectionException inside a
 * transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;

using System.IO;
using System.Threading;

using Npgsql;

namespace VelvoVex.SQL
{
    /// <summary>
    /// Handles connections to database. Provides methods for working with Data API.
    /// </summary>
    public class SqlConnection
    {
        public const string appName = "VelvoVex Base .NET";
        public const string release = "20140428-1545";
        public static Version version = new Version(3, 0, 1, 0);
        
        /// <summary>
        /// Counts successful opens by Connect() across all instances; nothing in this class
        /// decrements it, and it is printed to the console after each open.
        /// </summary>
        private static int connectionCount = 0;

        /// <summary>
        /// The object which provides the connectivity to the database. This is mainly for internal use
        /// You shouldn't create new instances of this, this is just here in case you need the ADO.NET library
        /// this uses so you can work with some of the Data Objects in ADO.NET
        /// </summary>
        private rrDbConnection dbConnection;

        /// <summary>
        /// The reader used for the last query
        /// </summary>
        private rrDbDataReader dataReader;

        /// <summary>
        /// Indicates whether we are doing updates in a transaction
        /// </summary>
        private bool TransactionInProgress;
        /// <summary>
        /// Set when any command fails while a transaction is in progress; while it stays set inside
        /// that transaction, every command method returns without running SQL.
        /// </summary>
        private bool transactionfailed;
        /// <summary>
        /// Set when a broken transport is detected during a transaction or when reconnecting gives
        /// up; Commit and Rollback then skip sending SQL, and BeginTransaction clears it.
        /// </summary>
        private bool lostconnection;//the database connection was lost during a transaction
        private bool IsChildConnection;

        /// <summary>
        /// Indicates whether this connection is in the process of attempting to reconnect to the database after a lost connection
        /// </summary>
        private bool ReConnecting;

        /// <summary>
        /// Read each time a connection string is built, so a change affects only connections opened
        /// afterwards; it is shared by all instances.
        /// </summary>
        private static bool connectionPooling = false;

        /// <summary>
        /// Written into the connection string as Maximum Pool Size only when pooling is enabled.
        /// </summary>
        private static int connectionPoolMaxSize = 10;

        /// <summary>
        /// Indicates whether this connection is recorded in the sys_connections table
        /// </summary>
        private bool LogConnection = true;

        /// <summary>
        /// Indicated what the timeout is for the internal datareader
        /// </summary>
        private int connectionTimeout = 30;
        /// <summary>
        /// Seconds allowed per command; copied onto the shared command before every Query,
        /// QueryAsDataTable, ExecuteScalar and ExecuteNoReturn call, but not onto commands passed
        /// to Execute.
        /// </summary>
        private int commandTimeout = 60;
        
        /// <summary>
        /// Holds the message of the last failure from any method, not only connection attempts; it
        /// is never cleared on success.
        /// </summary>
        private string error;//the error from the last connection attempt
        /// <summary>
        /// The login, address and database are kept so Connect() can rebuild the connection string
        /// after a reconnect and so child connections can copy them.
        /// </summary>
        private string user;
        private string password;
        private string database;
        private string description = string.Empty;//a description/name for the connection
        private string server;
        /// <summary>
        /// PostgreSQL's default port, used when the Connect overload without a port is called.
        /// </summary>
        private int port = 5432;
        /// <summary>
        /// One command reused by the text-based methods; created on first use and disposed in
        /// Disconnect.
        /// </summary>
        private NpgsqlCommand dbCommand;
        /// <summary>
        /// Created on the first QueryAsDataTable call and disposed in Disconnect.
        /// </summary>
        private NpgsqlDataAdapter dbAdapter;

        /// <summary>
        /// Cached server backend PID; zero means it has not been fetched yet.
        /// </summary>
        private long _ConnectionPID;

        /// <summary>
        /// Raised after each successful ExecuteNoReturn or Execute, while the instance lock is
        /// still held.
        /// </summary>
        public event EventHandler WrittenToDatabase;
        private void OnWrittenToDatabase()
        {
            if (WrittenToDatabase != null)
            {
                WrittenToDatabase(this, new EventArgs());
            }

        }

        /// <summary>
        /// Gets the object which provides the connectivity to the database. This is mainly for internal use
        /// You shouldn't create new instances of this, this is just here in case you need the ADO.NET library
        /// this uses so you can work with some of the Data Objects in ADO.NET
        /// </summary>
        public rrDbConnection DbConnection
        {
            get { return this.dbConnection; }

        }

        /// <summary>
        /// True only while a transaction is in progress and a command in it has failed; once
        /// Rollback clears TransactionInProgress it reads false, even if the raw failure flag is
        /// still set.
        /// </summary>
        public bool TransactionFailed
        {
            get
            {
                if (this.TransactionInProgress && this.transactionfailed)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a string representation of a true data in the current database connection type
        /// </summary>
        public static string DbTrue
        {
            get { return "true"; }
        }

        /// <summary>
        /// Gets a string representation of a false dat type in the current database connection type
        /// </summary>
        public static string DbFalse
        {
            get { return "false"; }
        }

        /// <summary>
        /// Gets a string representation of the NULL data type in the current database connection type
        /// </summary>
        public static string DbNull
        {
            get { return "NULL"; }
        }

        /// <summary>
        /// Gets the like operator in the current database connection type
        /// </summary>
        public static string LIKE
        {
            // ILIKE is PostgreSQL's case-insensitive pattern match.
            get {   return "ILIKE";   }
        }

        public string DBMS
        {
            get { return "PostgreSQL"; }
        }

        public string DBMS_Version
        {
            get
            {
                // Runs a query on every read; the result is not cached.
                return this.select_DBMS_version();
            }
        }

        public string Server
        {
            get { return this.server; }
        }

        public Int32 Port
        {
            get { return this.port; }
        }

        public DateTime DateTimeAtServer
        {
            get
            {
                // Falls back to the client's clock when the query fails or returns NULL; a null
                // reader from Query, as returned in a failed transaction or on a closed
                // connection, also ends in the catch, so the local time is returned.
                DateTime DateNow = DateTime.Now;
                rrDbDataReader dr;
                // LOCALTIMESTAMP(0) gives the server's local time without time zone, to whole
                // seconds.
                string sql = "SELECT LOCALTIMESTAMP(0)";
                try
                {
                    dr = this.Query(sql);
                    if (dr.Read() && !dr.IsDBNull(0))
                    {
                        DateNow = dr.GetDateTime(0);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    ClientSettings.Log.LogEvent("Error getting DateTimeAtServer: " + ex.Message);
                }
                return DateNow;
            }
        }

        /// <summary>
        /// Gets a representation of the last error that occured from any SqlConnection activity
        /// </summary>
        public string Error
        {
            get { return this.error; }
        }

        /// <summary>
        /// Gets a value indicating whether this connection is still open or not
        /// </summary>
        public bool IsOpen
        {
            // Only checks that a connection object exists, not its State; Query checks State
            // separately before running.
            get
            {
                if (this.DbConnection == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool LostConnection
        {
            get { return this.lostconnection; }
        }

        /// <summary>
        /// Gets the name of the database which is being connected to
        /// </summary>
        public string DatabaseName
        {
            get { return this.database; }
        }

        /// <summary>
        /// Written into the sys_connections row when the connection opens, so setting it after
        /// Connect does not change that row.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public int CommandTimeout
        {
            get { return this.commandTimeout; }
            set { this.commandTimeout = value; }
        }

        public static bool ConnectionPooling
        {
            get
            {
                return connectionPooling;
            }
            set
            {
                connectionPooling = value;
            }
        }

        public static int ConnectionPoolMaxSize
        {
            get
            {
                return connectionPoolMaxSize;
            }
            set
            {
                connectionPoolMaxSize = value;
            }
        }
        
        
        public long ConnectionPID
        {
            get
            {
                // Fetched on first read and cached; that first read runs a query, so it needs an
                // open connection.
                if (_ConnectionPID == 0)
                {
                    this._ConnectionPID = this.get_connection_pid();
                }
                return _ConnectionPID;
            }
        }

        #region Constructors

        public SqlConnection() :
            this(true)              {                            }

        /// <summary>
        /// Opens nothing; one of the Connect overloads must be called before any command.
        /// </summary>
        public SqlConnection(bool log_connection)
        {
            this.LogConnection = log_connection;
            Console.WriteLine("SqlConnection complied for: " + this.DBMS);
        }

        /// <summary>
        /// Opens a second, independent session with the parent's login, server, port, database and
        /// open timeout, so its transactions are separate from the parent's; a failed connect
        /// throws out of the constructor.
        /// </summary>
        public SqlConnection(SqlConnection sqlCon, string desc)
        {
            this.LogConnection = sqlCon.LogConnection;
            this.IsChildConnection = true;
            this.description = desc;
            this.Connect(sqlCon.user, sqlCon.password, sqlCon.Server, sqlCon.Port,
                         sqlCon.DatabaseName, sqlCon.connectionTimeout);
        }

        public static SqlConnection GetPartitionConnection(SqlConnection sqlCon, string compCode)
        {
            return GetPartitionConnection(sqlCon, compCode, sqlCon.user, sqlCon.password);
        }

        /// <summary>
        /// Looks up the partition's host and database through the parent connection, then opens a
        /// new connection there with the given login and the parent's port and timeout.
        /// </summary>
        public static SqlConnection GetPartitionConnection(SqlConnection sqlCon, string compCode, string user, string pass)
        {
            // The new instance takes the parent's logging choice, so its sys_connections row is
            // written through the new connection on the partition database.
            SqlConnection sql_new = new SqlConnection(sqlCon.LogConnection);
            sql_new.IsChildConnection = true;
            sql_new.description = sqlCon.description + " : Partition";

             string sql;
            string server_new = string.Empty;
            string db_new = string.Empty;

            //get the connection for this subsidiary's DB
            sql = "SELECT db_host, db_name FROM company WHERE comp_code=" + SqlFunc.SqlValue(compCode);
            rrDbDataReader dr = sqlCon.Query(sql);
            // Only the first matching row is used; when no row matches, server and database stay
            // empty and Connect is attempted with those empty values.
            if (dr.Read())
            {
                server_new = dr.GetString(0);
                db_new = dr.GetString(1);
                // A fixed domain suffix is appended to the host name read from the table.
                server_new += ".partitions.example";
            }

            dr.Close();
            sql_new.Connect(user, pass, server_new, sqlCon.Port, db_new, sqlCon.connectionTimeout);
            return sql_new;
        }

        #endregion

        /// <summary>
        /// Closes this database connection down
        /// </summary>
        public void Close()
        {
            // Rolls back only when a command inside the transaction has failed; a healthy open
            // transaction is neither committed nor rolled back here.
            if (this.TransactionFailed)
            {
                this.Rollback();
            }
            // Disconnect is skipped when there is no connection object, because it throws in that
            // case.
            if (this.DbConnection != null)
            {
                this.Disconnect();
            }
        }

        /// <summary>
        /// Any failure, including a null reader from Query, is stored in error and rethrown wrapped
        /// with a method prefix.
        /// </summary>
        private string select_DBMS_version()
        {
            rrDbDataReader dr;
            string SQL;
            string dbmsVersion = string.Empty;
            SQL = "SELECT version()";
            try
            {
                dr = this.Query(SQL);
                if (dr.Read())
                {
                    dbmsVersion = dr.GetString(0);
                }
                dr.Close();
                return dbmsVersion;
            }
            catch (Exception ex)
            {
                this.error = ex.Message;
                throw new Exception("rrSQL.DBMS version : " + this.error, ex);
            }
        }

        /// <summary>
        /// Connects to the database
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            string s;

            // The string is rebuilt from the stored fields on every call, so the Connect overloads
            // only have to set those fields first.
            s = "Server=" + this.server;
            s += ";Port=" + port;
            s += ";Database=" + this.database;
            s += ";User Id=" + this.user;
            s += ";Password=" + this.password;

            // Example with pooling on and a maximum of 10: the string ends with ;pooling=true;
            // Maximum Pool Size=10 before the timeout is added.
            if (!ConnectionPooling)
            {
                s += ";pooling=false";
            }
            else
            {
                s += ";pooling=true";
                s += "; Maximum Pool Size=" + ConnectionPoolMaxSize;
            }

            // An existing connection object is reused as is: the call returns true without
            // reopening, so settings stored by an overload take effect only after Disconnect
            // clears dbConnection.
            if (this.DbConnection == null)
            {
                // Timeout is the open timeout in seconds, from the value passed to a Connect
                // overload or copied from a parent connection.
                s += ";Timeout=" + this.connectionTimeout;
                this.dbConnection = new rrDbConnection(new Npgsql.NpgsqlConnection());
                this.dbConnection.ConnectionString = s;
            }
            else
            {
                return true;//already connected
            }

            try
            {
                this.dbConnection.Open();
            }
            catch (Exception ex)
            {
                // The connection object is dropped so a later Connect() starts over instead of
                // returning true for a failed object.
                error = ex.Message;
                this.dbConnection = null;

                // On a first attempt, a recognised transport error starts the reconnect loop,
                // which calls this method again with ReConnecting set.
                if (!this.ReConnecting)
                {
                    if (this.AttemptToReconnect(ex))
                    {//a succesful reconnect to the database occured
                        return true;
                    }
                }
                // Inside the reconnect loop a failure gives up this attempt: the flag is cleared,
                // the connection is marked lost and DbLostConnectionException goes to the loop,
                // which logs it.
                if (this.ReConnecting)
                { //if we are attempting to reconnect (daemon type) give up this attempt
                    this.ReConnecting = false;
                    this.lostconnection = true;
                    ClientSettings.Log.LogEvent("Could not reconnected to Database");
                    throw new DbLostConnectionException("The Database connection has been lost! \r\nAttempts to reconnect were unsuccessful! \r\n\r\n" + error, ex);
                }
                // Reached when the error is not a transport error or when the reconnect loop ran
                // out of attempts.
                throw new Exception("rrSQL.Connect : " + error, ex);
            }
            // Guards against Open returning without the connection reaching the Open state, with
            // the same reconnecting and normal split as a thrown error.
            if (this.DbConnection.State != ConnectionState.Open)
            {
                this.dbConnection = null;
                if (this.ReConnecting)
                {
                    this.ReConnecting = false;
                    this.lostconnection = true;
                    ClientSettings.Log.LogEvent("Could not reconnected to Database");
                    throw new DbLostConnectionException("The Database connection has been lost! \r\nAttempts to reconnect were unsuccessful! \r\n\r\nrrSQL.Connect : Connection is not open!");
                }
                else
                {
                    throw new Exception("rrSQL.Connect : Connection is not open!");
                }
            }

            // Runs only once the connection is open, because it queries the backend PID and writes
            // to sys_connections through this instance.
            this.ConnectionLog_InsertInfo();

            connectionCount++;
            Console.WriteLine("Connection count: " + connectionCount);
            return true;
        }

        /// <summary>
        /// Same as the overload with a port, but keeps the current port, 5432 unless it was set
        /// earlier.
        /// </summary>
        public bool Connect(string user, string password, string server, string database, int timeout)
        {
            this.user = user;
            this.password = password;
            this.database = database;
            this.server = server;
            this.connectionTimeout = timeout;
            return this.Connect();
        }

        
        public bool Connect(string user, string password, string server, int port, string database, int timeout)
        {
            this.user = user;
            this.password = password;
            this.database = database;
            this.server = server;
            this.port = port;
            this.connectionTimeout = timeout;
            return this.Connect();
        }
        
        /// <summary>
        /// Connects to a DbConnection object that has already been opened against a database server
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public bool Connect(rrDbConnection Con)
        {
            // Adopts a connection object from elsewhere; no sys_connections row is written and
            // connectionCount is unchanged, but Disconnect will still close and dispose it.
            this.dbConnection = Con;
            if (this.dbConnection.State == ConnectionState.Open)
            {
                return true;
            }
            else
            {
                try
                {
                    this.dbConnection.Open();
                    // The command timeout is taken from the connection's open timeout only when
                    // this method had to open it; an already open connection leaves commandTimeout
                    // unchanged.
                    this.commandTimeout = Con.ConnectionTimeout;
                    return true;
                }
                catch (Exception ex)
                {
                    this.error = ex.Message;
                    throw new Exception(this.error, ex);
                }
            }
        }

        /// <summary>
        /// Terminates the database connection
        /// </summary>
        /// <returns></returns>
        public bool Disconnect()
        {
            // Non-silent, so failures are rethrown wrapped.
            return this.Disconnect(false);
        }

        /// <summary>
        /// Terminates the database connection
        /// </summary>
        /// <returns></returns>
        public bool Disconnect(bool silent)
        {
            try
            {
                ClientSettings.Log.LogEvent("Db Connection : Disconnect");
                // The sys_connections row is removed only while the session is usable: a failed
                // transaction would make ExecuteNoReturn skip the DELETE, and a lost connection
                // cannot reach the server.
                if (this.TransactionFailed == false && this.LostConnection == false)
                {
                    this.ConnectionLog_RemoveInfo();
                }
               
                // The adapter and command are disposed before the connection they use.
                if (this.dbAdapter != null)
                {
                    this.dbAdapter.Dispose();
                }
                if (this.dbCommand != null)
                {
                    this.dbCommand.Dispose();
                }
                // Throws when there is no connection object; the catch then logs it and either
                // rethrows or returns false.
                this.DbConnection.Close();
                this.DbConnection.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent("Exception @ SqlConnection.Disconnect");
                ClientSettings.Log.LogEvent(ex.Message);
                ClientSettings.Log.LogEvent(ex.StackTrace);
                this.error = ex.Message;
                if (!silent) {  throw new Exception("rrSQL.Disconnect : " + this.error, ex); }
                else { return false; }
            }
            finally
            {   
                // Cleared even after a failure, so IsOpen reports false and the next Connect()
                // builds a fresh connection, command and adapter.
                this.dbConnection = null;

                this.dbAdapter = null;
                this.dbCommand = null;
            }
        }

        /// <summary>
        /// Executes a query that returns results
        /// </summary>
        /// <param name="sql">The query to execute</param>
        public rrDbDataReader Query(string sql)
        {
            // Inside a failed transaction nothing runs and null is returned; Rollback has to end
            // the transaction before commands run again.
            if (this.TransactionFailed)
            {
                return null;
            }

            // Unlike the other command methods, a missing or closed connection returns null with
            // error set instead of throwing.
            if (dbConnection == null || dbConnection.State != ConnectionState.Open)
            {
                this.error = "Error : Query attempt : DbConnection is not open.";
                return null;
            }
            try
            {
                // Locking the instance keeps threads from using the shared command and reader at
                // the same time.
                lock (this)
                {
                    this.CheckDbConnection();
                    // Closes the reader from the previous call, so callers must finish with a
                    // returned reader before running another command on this instance.
                    this.checkDataReader();
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query Reader: Start", sql);
                    }
                    if (dbCommand == null)
                    {
                        // The command is created once on the underlying Npgsql connection and then
                        // reused with new text.
                        dbCommand = this.DbConnection.Converted.CreateCommand();
                    }
                    dbCommand.CommandText = sql;
                    dbCommand.CommandTimeout = this.commandTimeout;
                    // The reader is kept in dataReader so the next command can close it.
                    dataReader = new rrDbDataReader(dbCommand.ExecuteReader());
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query Reader: Finished");
                    }
                    return dataReader;
                }
            }
            catch (IOException ioEx)
            {
                // A transport failure closes the connection and, outside a transaction, reconnects
                // and runs the same SQL again on the new connection; inside a transaction
                // AttemptToReconnect throws DbLostConnectionException to the caller instead.
                if (this.AttemptToReconnect(ioEx))
                {
                    return this.Query(sql);
                }
                // RaiseSQLException always throws, so the caller receives an rrSQLException
                // carrying the SQL and this method's name.
                this.RaiseSQLException(ioEx, sql, "rrSQL.Query");
                return null;
            }
            catch (Exception ex)
            {
                
                // Other exception types also get a reconnect check, because AttemptToReconnect
                // matches on message text rather than type.
                if (this.AttemptToReconnect(ex))
                {
                    return this.Query(sql);
                }
                this.error = ex.Message;
                // A failure inside a transaction marks it failed, which blocks later commands
                // until Rollback.
                if (this.TransactionInProgress)
                {
                    this.transactionfailed = true;
                }
                throw new rrSQLException(ex.Message, sql, "rrSQL.Query", ex);
            }
        }

        /// <summary>
        /// Fills the given table and returns it; DataAdapter.Fill adds the rows to any already in
        /// the table.
        /// </summary>
        public DataTable QueryAsDataTable(string sql, DataTable DataTableIn)
        {
            if (this.TransactionFailed)
            {
                return null;
            }

            // The adapter is created before the lock and the connection check, then kept for later
            // calls.
            if (dbAdapter == null)
            {
                dbAdapter = new NpgsqlDataAdapter();
            }

            try
            {
                lock (this)
                {
                    // A missing connection object makes CheckDbConnection throw, and the general
                    // catch below turns that into an rrSQLException.
                    this.CheckDbConnection();
                    this.checkDataReader();
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query DataTable: Start", sql);
                    }
                    if (dbCommand == null)
                    {
                        dbCommand = this.DbConnection.Converted.CreateCommand();
                    }
                    dbCommand.CommandText = sql;
                    dbCommand.CommandTimeout = this.commandTimeout;
                    // The shared command becomes the adapter's select command.
                    this.dbAdapter.SelectCommand = dbCommand;
                    this.dbAdapter.Fill(DataTableIn);
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query DataTable: Finished");
                    }
                    return DataTableIn;
                }
            }
            catch (IOException ioEx)
            {
                if (this.AttemptToReconnect(ioEx))
                {
                    return this.QueryAsDataTable(sql, DataTableIn);
                }
                this.RaiseSQLException(ioEx, sql, "rrSQL.Query as Datatable");
                return null;
            }
            catch (Exception ex)
            {
                // Errors that are not IOException are not given a reconnect check here, unlike in
                // Query.
                this.error = ex.Message;
                if (this.TransactionInProgress)
                {
                    this.transactionfailed = true;
                }
                throw new rrSQLException(ex.Message, sql, "rrSQL.Query as Datatable", ex);   
            }
        }

        public DataTable QueryAsDataTable(string sQuery)
        {
            // Fills a new, empty table.
            return QueryAsDataTable(sQuery, new System.Data.DataTable());
        }

        /// <summary>
        /// Executes a query that returns results
        /// </summary>
        /// <param name="sql">The query to execute</param>
        public object ExecuteScalar(string sql)
        {
            // This null cannot be told apart from the null ExecuteScalar returns when the query
            // yields no rows.
            if (this.TransactionFailed)
            {
                return null;
            }

            try
            {
                lock (this)
                {
                    this.CheckDbConnection();
                    this.checkDataReader();
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL ExecuteScalar: Start", sql);
                    }

                    if (dbCommand == null)
                    {
                        dbCommand = this.DbConnection.Converted.CreateCommand();
                    }
                    dbCommand.CommandText = sql;
                    dbCommand.CommandTimeout = this.commandTimeout;
                    // Returns the first column of the first row.
                    object scalarReader = dbCommand.ExecuteScalar();
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query Reader: Finished");
                    }
                    return scalarReader;
                }
            }
            catch (IOException ioEx)
            {
                if (this.AttemptToReconnect(ioEx))
                {
                    // Runs the query again on the new connection after a successful reconnect, as
                    // in Query.
                    return this.ExecuteScalar(sql);
                }
                this.RaiseSQLException(ioEx, sql, "rrSQL.ExecuteScalar");
                return null;
            }
            catch (Exception ex)
            {
                this.error = ex.Message;
                if (this.TransactionInProgress)
                {
                    this.transactionfailed = true;
                }
                throw new rrSQLException(ex.Message, sql, "rrSQL.ExecuteScalar", ex);
            }
        }

        /// <summary>
        /// Executes a query that does not return results
        /// </summary>
        /// <param name="sql">The query to execute</param>
        public bool ExecuteNoReturn(string sql)
        {
            Int32 i;
            // Discards the affected-row count.
            return this.ExecuteNoReturn(sql, out i);
        }

        /// <summary>
        /// Executes a query that does not return results
        /// </summary>
        /// <param name="sql">The query to execute</param>
        public bool ExecuteNoReturn(string sql, out Int32 rowsAffected)
        {
            // Set first so the out value is 0 on every early return.
            rowsAffected = 0;
            // Returns false without running inside a failed transaction; Commit relies on this
            // false to leave TransactionInProgress set.
            if (this.TransactionFailed)
            {
                return false;
            }

            try
            {
                lock (this)
                {
                    this.CheckDbConnection();
                    this.checkDataReader();
                    if (ClientSettings.LogSQL)
                    {
                        string loggedSql;
                        // Long statements are cut only in the log: a 2500-character statement is
                        // logged as its first 1000 characters plus ....truncated!, while the full
                        // text is executed.
                        if (sql.Length > 1000)
                        {
                            loggedSql = sql.Substring(0, 1000) + "....truncated!";
                        }
                        else
                        {
                            loggedSql = sql;
                        }
                        ClientSettings.Log.LogEvent("SQL Query Execute: Start", loggedSql);
                    }
                    if (this.dbCommand == null)
                    {
                        this.dbCommand = this.DbConnection.Converted.CreateCommand();
                    }
                    this.dbCommand.CommandText = sql;
                    this.dbCommand.CommandTimeout = this.commandTimeout;
                    rowsAffected = this.dbCommand.ExecuteNonQuery();
                    // Handlers run inside the lock; the lock is re-entrant for the same thread, so
                    // a handler may run further commands on this instance.
                    this.OnWrittenToDatabase();
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query Execute: Finished");
                    }
                    return true;
                }
            }
            catch (IOException ioEx)
            {
                // After a reconnect the statement runs again; a DbLostConnectionException thrown
                // by AttemptToReconnect during a transaction propagates to the caller.
                if (this.AttemptToReconnect(ioEx))
                {
                    return this.ExecuteNoReturn(sql);
                }
                this.RaiseSQLException(ioEx, sql, "rrSQL.QueryNoReturn");
                return false;
            }
            catch (Exception ex)
            {
                this.error = ex.Message;
                if (this.TransactionInProgress)
                {
                    this.transactionfailed = true;
                }
                throw new rrSQLException(ex.Message, sql, "rrSQL.QueryNoReturn", ex);
            }
        }

        /// <summary>
        /// Runs a command built by the caller, such as one with parameters, and returns its
        /// affected row count; -1 is returned without running when the transaction has already
        /// failed.
        /// </summary>
        public Int32 Execute(NpgsqlCommand cmd)
        {
            if (this.TransactionFailed)
            {
                return -1;
            }

            try
            {
                lock (this)
                {
                    this.CheckDbConnection();
                    this.checkDataReader();
                    if (ClientSettings.LogSQL)
                    {
                        string loggedSql = string.Empty;
                        if (cmd.CommandText.Length > 1000)
                        {
                            loggedSql = cmd.CommandText.Substring(0, 1000) + "....truncated!";
                        }
                        else
                        {
                            loggedSql = cmd.CommandText;
                        }
                        ClientSettings.Log.LogEvent("SQL Query Execute: Start", loggedSql);
                    }

                    // The command is attached to this connection on every call, so one command
                    // object can be passed to several instances; its own CommandTimeout is kept.
                    cmd.Connection = dbConnection.Converted;
                    Int32 i = cmd.ExecuteNonQuery();
                    this.OnWrittenToDatabase();
                    if (ClientSettings.LogSQL)
                    {
                        ClientSettings.Log.LogEvent("SQL Query Execute: Finished");
                    }
                    return i;
                }
            }
            catch (IOException ioEx)
            {
                if (this.AttemptToReconnect(ioEx))
                {
                    // Runs the same command object again after a reconnect; its Connection is
                    // reassigned to the new connection on that call.
                    return this.Execute(cmd);
                }
                this.RaiseSQLException(ioEx, cmd.CommandText, "rrSQL.QueryNoReturn");
                return -1;
            }
            catch (Exception ex)
            {
                this.error = ex.Message;
                if (this.TransactionInProgress)
                {
                    this.transactionfailed = true;
                }
                throw new rrSQLException(ex.Message, cmd.CommandText, "rrSQL.QueryNoReturn", ex);
            }
        }

        #region Private methods

        /// <summary>
        /// Closes the most recent reader if it is still open; all five command methods call this
        /// before running anything.
        /// </summary>
        private void checkDataReader()
        {
            if (this.dataReader != null)
            {
                if (this.dataReader.IsClosed == false)
                {
                    this.dataReader.Close();
                }
            }
        }

        #endregion

        #region Different field grabbers

        /// <summary>
        /// Each grabber reads only the first column of the first row and returns its default (0,
        /// DateTime.MinValue, empty string or false) when no row comes back.
        /// </summary>
        public short QueryInt16(string sql)
        {
            short val = 0;
            // A null reader from Query, returned in a failed transaction or on a closed
            // connection, makes dr.Read throw a NullReferenceException.
            rrDbDataReader dr = Query(sql);
            if (dr.Read()) { val = dr.GetInt16(0); }
            dr.Close();
            return val;
        }

        public Int32 QueryInt32(string sql)
        {
            Int32 val = 0;
            rrDbDataReader dr = Query(sql);
            if (dr.Read()) { val = dr.GetInt32(0); }
            dr.Close();
            return val;
        }

        public Int64 QueryInt64(string sql)
        {
            Int64 val = 0;
            rrDbDataReader dr = Query(sql);
            if (dr.Read()) { val = dr.GetInt64(0); }
            dr.Close();
            return val;
        }

        public DateTime QueryDateTime(string sql)
        {
            DateTime val = DateTime.MinValue;
            rrDbDataReader dr = Query(sql);
            // NULL is checked first and leaves DateTime.MinValue; Convert.ToDateTime accepts any
            // column type it can convert.
            if (dr.Read() && dr.IsDBNull(0) == false) { val = Convert.ToDateTime(dr[0]); }
            dr.Close();
            return val;
        }

        public string QueryString(string sql)
        {
            string val = string.Empty;
            rrDbDataReader dr = Query(sql);
            // DBNull.ToString() gives an empty string, so NULL and no row both return
            // string.Empty.
            if (dr.Read()) { val = dr[0].ToString(); }
            dr.Close();
            return val;
        }

        public bool QueryBoolean(string sql)
        {
            bool val = false;
            rrDbDataReader dr = Query(sql);
            // NULL is checked first and gives false, the same as no row.
            if (dr.Read() && dr.IsDBNull(0) == false) { val = dr.GetBoolean(0); }
            dr.Close();
            return val;
        }

        #endregion

        #region Last identity

        /// <summary>
        /// Gets the LAST identity field from a table
        /// </summary>
        /// <param name="table">The table we want this from</param>
        /// <param name="field">The field we want the value from</param>
        /// <returns>the last identity value from the table</returns>
        private string GetLastAutoIncrementSql(string table, string field)
        {
            // Uses PostgreSQL's serial sequence naming: table orders and field id give SELECT
            // currval('orders_id_seq'). currval returns the value last produced by nextval in this
            // session, so it must run on the same connection as the insert, and it fails if the
            // sequence was not used in this session.
            return "SELECT currval('" + table + "_" + field + "_seq')";
        }

        /// <summary>
        /// Gets the LAST identity field from a table
        /// </summary>
        /// <param name="table">The table we want this from</param>
        /// <param name="field">The field we want the value from</param>
        /// <returns>the last identity value from the table</returns>
        public string GetLastAutoIncrement(string table, string field)
        {
            string sql;
            rrDbDataReader dr;
            // Returned as text, or "0" when no row is read; GetValue below accepts any column
            // type.
            string valToReturn = "0";

            try
            {
                sql = this.GetLastAutoIncrementSql(table, field);
                dr = this.Query(sql);
                if (dr.Read())
                {
                    valToReturn = dr.GetValue(0).ToString();
                }
                dr.Close();
                return valToReturn;
            }
            catch (Exception ex)
            {
                throw new Exception("Get Last inserted ID : " + ex.Message, ex);
            }
        }

        public Int32 GetLastAutoIncrement32(string table, string field)
        {
            string sql;
            rrDbDataReader dr;
            Int32 valToReturn = 0;

            try
            {
                // Same query as GetLastAutoIncrement, read with GetInt32; 0 when no row is read.
                sql = this.GetLastAutoIncrementSql(table, field);
                dr = this.Query(sql);
                if (dr.Read())
                {
                    valToReturn = dr.GetInt32(0);
                }
                dr.Close();
                return valToReturn;
            }
            catch (Exception ex)
            {
                throw new Exception("Get Last inserted ID : " + ex.Message, ex);
            }
        }

        public Int64 GetLastAutoIncrement64(string table, string field)
        {
            string sql;
            rrDbDataReader dr;
            Int64 valToReturn = 0;

            try
            {
                // Same query again, read with GetInt64; 0 when no row is read.
                sql = this.GetLastAutoIncrementSql(table, field);
                dr = this.Query(sql);
                if (dr.Read()) { valToReturn = dr.GetInt64(0); }
                dr.Close();
                return valToReturn;
            }
            catch (Exception ex)
            {
                throw new Exception("Get Last inserted ID : " + ex.Message, ex);

            }
        }

        #endregion

        #region Relational table helpers

        public static string GetFieldInstance(string FieldName, string TableInstance)
        {
            // quote is empty, so the alias is unquoted: ('code', 'orders_5') gives orders_5__code.
            string quote = "";
            return quote + TableInstance + "__" + FieldName + quote;
        }

        public static string GetTableInstance(string newTableName, string SourceField, string SourceTableInstance)
        {
            // Joins with '2' and '0' as separators: ('customer', 'cust_code', 'orders_5') gives
            // customer2cust_code0orders_5.
            return newTableName + "2" + SourceField + "0" + SourceTableInstance;
        }

        public static string GetTableInstance(string TableName, Int64 TableCode)
        {
            // Example: ('orders', 42) gives orders_42.
            return TableName + "_" + TableCode.ToString();
        }

        #endregion

        #region Transaction Management

        /// <summary>
        /// Begin a database transaction
        /// </summary>
        /// <returns></returns>
        public bool BeginTransaction()
        {
            // Nesting is not supported: with a transaction already in progress BEGIN is not sent
            // and false is returned. BEGIN runs before TransactionInProgress is set, so a failure
            // of BEGIN itself does not mark a transaction failed.
            if (!this.TransactionInProgress && this.ExecuteNoReturn("BEGIN;"))
            {
                this.TransactionInProgress = true;
                // A new transaction starts with the lost-connection flag cleared.
                this.lostconnection = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Commit a database transaction
        /// </summary>
        public void Commit()
        {
            // COMMIT is skipped after a lost connection, and in a failed transaction
            // ExecuteNoReturn returns false, so TransactionInProgress stays set until Rollback; if
            // COMMIT itself throws, the transaction is marked failed and the exception propagates.
            if (this.TransactionInProgress && !this.LostConnection && this.ExecuteNoReturn("COMMIT;"))
            {
                this.TransactionInProgress = false;
            }
        }

        public void Rollback()
        {
            // ExecuteNoReturn will not run while the transaction is marked failed, so the flag is
            // cleared just for the ROLLBACK and then restored.
            bool bHasTransactionAlreadyFailed = this.TransactionFailed;
            // Skipped after a lost connection, because the transaction belonged to the session
            // that is gone.
            if (this.TransactionInProgress && !this.LostConnection)
            {
                //we have an error in a transaction and need to rollback.
                //set the flag so we can rollback
                if (bHasTransactionAlreadyFailed) { this.transactionfailed = false; }
                this.ExecuteNoReturn("ROLLBACK;");
                if (bHasTransactionAlreadyFailed) { this.transactionfailed = true; }
            }
            // Cleared in every case, which also makes TransactionFailed read false from here on.
            this.TransactionInProgress = false;
        }

        #endregion

        #region Table Functions

        public string CountSyntax(string fieldname)
        {
            // The bigint cast fixes the result type so RecordExits can read it with GetInt64; '*'
            // gives count(*)::bigint.
            return "count(" + fieldname + ")::bigint";
        }

        /// <summary>
        /// Checks if there is a current record in the database that uses the name and cName provided
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="whereList"></param>
        /// <returns>true, already exits as a child of pCode, false, no conflicts</returns>
        public bool RecordExits(string tablename, params sqlWhereCondition[] whereList)
        {
            return this.RecordExits(tablename, whereList, string.Empty);
        }

        /// <summary>
        /// Checks if there is a current record in the database that uses the name and cName provided
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="stringToCompare"></param>
        /// <param name="stringValue"></param>
        /// <param name="currentID"></param>
        /// <returns>true, already exits as a child of pCode, false, no conflicts</returns>
        public bool RecordExits(string tablename, sqlWhereCondition[] whereList, string WhereSQL)
        {
            long iCount = 0;
            bool addAnd = false;// we dont' want to start the where clause with an 'AND'
            rrDbDataReader dr;
            // Builds SELECT count(*)::bigint FROM tablename WHERE field = 'value' AND ... from the
            // conditions; the table and field names go in as given.
            string sql = "SELECT " + this.CountSyntax("*") +" FROM " + tablename + " WHERE ";

            foreach (sqlWhereCondition item in whereList)
            {   //check that values are not pre quoted.
                // One pair of surrounding quotes is stripped before escaping so a pre-quoted value
                // is not quoted twice: 'abc' with quotes becomes abc and is compared as field =
                // 'abc'. The stripped value is written back into the caller's condition object.
                if (item.Value.StartsWith("'") && item.Value.EndsWith("'"))
                {
                    item.Value = item.Value.Remove(0, 1);
                    item.Value = item.Value.Remove(item.Value.Length - 1, 1);
                }
                if (addAnd) { sql += "AND "; }                
                sql += item.Field + " = '" + SqlFunc.Escape(item.Value) + "' ";

                addAnd = true;
            }
            // Extra SQL follows an AND, so it must be a complete condition on its own.
            if (WhereSQL != string.Empty)
            {
                sql = sql + "AND " + WhereSQL;
            }

            dr = this.Query(sql);
            if (dr.Read()) { if (!dr.IsDBNull(0)) { iCount = dr.GetInt64(0); } }
            dr.Close();
            // Any count above zero means a matching row exists.
            if (iCount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if there is a current record in the database that uses the name and cName provided
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="value_1"></param>
        /// <param name="value_2"></param>
        /// <param name="currentID"></param>
        /// <returns>true, already exits as a child of pCode, false, no conflicts</returns>
        public bool RecordExits(string tablename, string field_1, string value_1)
        {
            return RecordExits(tablename, field_1, value_1, string.Empty);
        }

        /// <summary>
        /// Checks if there is a current record in the database that uses the name and cName provided
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="field_1"></param>
        /// <param name="value_1"></param>
        /// <param name="WhereSQL"></param>
        /// <returns>true, already exits as a child of pCode, false, no conflicts</returns>
        public bool RecordExits(string tablename, string field_1, string value_1, string WhereSQL)
        {
            sqlWhereCondition[] wh = new sqlWhereCondition[1];
            wh[0] = new sqlWhereCondition(field_1, value_1);
            // A null WhereSQL is treated as empty, so no extra condition is added.
            return RecordExits(tablename, wh, WhereSQL ?? string.Empty);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// True from a successful BEGIN until Commit or Rollback ends the transaction, whether or
        /// not a command in it has failed.
        /// </summary>
        public bool TransactionLive
        {
            get { return this.TransactionInProgress; }
        }

        /// <summary>
        /// Relies on IsOpen, which checks only for a connection object, not its State.
        /// </summary>
        private void CheckDbConnection()
        {
            if (!this.IsOpen)
            {
                throw new Exception("Database Connection is not open!");
            }
        }

        /// <summary>
        /// Returns true only after the connection has been reopened; returns false when the error
        /// is not a transport error or the attempts run out, and throws DbLostConnectionException
        /// when a transaction was in progress.
        /// </summary>
        private bool AttemptToReconnect(Exception ioEx)
        {
            // The error is recognised by message text alone, so any exception carrying one of
            // these messages qualifies and all others return false at once.
            if (ioEx.Message.Contains("Unable to write data to the transport connection") ||
                ioEx.Message.Contains("Unable to read data from the transport connection") ||
                ioEx.Message.Contains("The Connection is broken"))
            {
                Thread.Sleep(500);
                ClientSettings.Log.LogEvent("Lost Database Connection");
                // The broken connection is closed silently so Connect() builds a new one instead
                // of returning true for the old object.
                this.Disconnect(true);
                {
                    // An open transaction cannot carry over to a new session, so instead of
                    // reconnecting the connection is marked lost and the caller gets
                    // DbLostConnectionException.
                    if (this.TransactionInProgress)
                    {
                        this.lostconnection = true;
                        throw new DbLostConnectionException("This transaction has lost it's Database connection! \r\nChanges to this object will not be saved! \r\n\r\n" + ioEx.Message, ioEx);
                    }
                    Int32 attempted = 0;
                    Int32 staggeredTime = ClientSettings.ReconnectWait;
                    int MaxWait = ClientSettings.ReconnectMaxWait;
                    // ReConnecting tells Connect to give up with DbLostConnectionException rather
                    // than start a nested reconnect loop.
                    this.ReConnecting = true;
                    while (this.ShouldReconnect(attempted))
                    {
                        ClientSettings.Log.LogEvent("Attempting to reconnect to Database: " + attempted.ToString() + " @ " + DateTime.Now.ToString());
                        try
                        {
                            // Exceptions from Connect are logged below and the loop moves on to
                            // the next attempt.
                            if (this.Connect())
                            {
                                this.ReConnecting = false;
                                ClientSettings.Log.LogEvent("Succesfully reconnected to Database");
                                // Raise a WarninEvent
                                RTException.OnWarningFired(ioEx, "SqlConnection.AttemptReconnect - Successfull");
                                return true;
                            }
                        }
                        catch (Exception ex)
                        {
                            ClientSettings.Log.LogEvent("Connection Attempt Exception: " + ex.Message);
                        }
                        attempted++;
                        // With staggering each wait grows by ReconnectWait up to MaxWait:
                        // ReconnectWait 1000 and MaxWait 3000 give sleeps of 2000, 3000, 3000 ms.
                        // Without it every wait is ReconnectWait.
                        if (ClientSettings.ReconnectStaggered)
                        {
                            staggeredTime += ClientSettings.ReconnectWait;
                            if (staggeredTime > MaxWait)
                            {
                                staggeredTime = MaxWait;
                            }
                        }
                        Thread.Sleep(staggeredTime);
                    }
                    // Reached when ShouldReconnect ends the loop; the caller then raises its own
                    // error.
                    this.ReConnecting = false;
                }
            }
            ClientSettings.Log.LogEvent("Stopped attempting to reconnect!");
            return false;
        }

        private bool ShouldReconnect(Int32 Attempted)
        {
            // Daemon mode keeps trying until Connect succeeds; otherwise attempts count from 0, so
            // ReconnectAttempts of 3 allows attempts 0, 1 and 2, and 0 allows none.
            if (ClientSettings.ReconnectDaemonMode)
            {
                return true;
            }
            else
            {
                if (Attempted < ClientSettings.ReconnectAttempts)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Records the message, marks an in-progress transaction failed and always throws an
        /// rrSQLException carrying the SQL and the method name.
        /// </summary>
        private void RaiseSQLException(Exception ex, string sql, string OccuredIn)
        {
            this.error = ex.Message;
            if (this.TransactionInProgress)
            {
                this.transactionfailed = true;
            }
            throw new rrSQLException(ex.Message, sql, OccuredIn, ex);
        }

        #endregion
        
        private Int64 get_connection_pid()
        {
            // pg_backend_pid() returns the server process serving this session; it is read as a
            // 32-bit integer and widened.
            string sql = "SELECT pg_backend_pid()";
            return this.QueryInt32(sql);
        }

        #region ConnectionLogSupport

        private void ConnectionLog_InsertInfo()
        {
            // Connections created with log_connection false, or copied from such a parent, write
            // no row.
            if (this.LogConnection == false)
            {
                return;
            }
            string SQl;
            // A leftover row with the same PID is deleted first so the table holds one row per
            // backend process.
            if (this.RecordExits("sys_connections", "procpid", this.ConnectionPID.ToString()))
            {
                SQl = "DELETE FROM sys_connections WHERE procpid = '" + this.ConnectionPID.ToString() + "'";
                this.ExecuteNoReturn(SQl);
            }
            // Values are positional, so their order must match the column order of
            // sys_connections: PID, 0, user, client name, client IP, application, version, NOW()
            // and description.
            SQl = "INSERT INTO sys_connections VALUES (";
            SQl += "'" + this.ConnectionPID.ToString() + "'";
            SQl += ",0";
            SQl += "," + SqlFunc.SqlValue(ClientSettings.UserName, 30);
            SQl += "," + SqlFunc.SqlValue(ClientSettings.ClientName, 100);
            SQl += "," + SqlFunc.SqlValue(ClientSettings.ClientIpAddress, 30);
            SQl += "," + SqlFunc.SqlValue(ClientSettings.AppName, 100);
            SQl += "," + SqlFunc.SqlValue(ClientSettings.AppVersion.ToString(), 30);
            SQl += ", NOW()";
            SQl += "," + SqlFunc.SqlValue(this.Description) + ")";
            this.ExecuteNoReturn(SQl);
            ClientSettings.Log.LogEvent("Created Connection Log for", this.ConnectionPID.ToString());
        }

        private void ConnectionLog_RemoveInfo()
        {
            if (this.LogConnection == false)
            {
                return;
            }
            string sql;
            // Deletes by the cached PID, the same value used for the insert.
            sql = "DELETE FROM sys_connections WHERE procpid = '" + this.ConnectionPID.ToString() + "'";
            this.ExecuteNoReturn(sql);
            ClientSettings.Log.LogEvent("Removed Connection Log for", this.ConnectionPID.ToString());
        }

        #endregion

        private void copyIn()
        {
            
        }

        /// <summary>
        /// Disconnects if the instance is not null and catches any error, printing it to the
        /// console instead of rethrowing.
        /// </summary>
        public static void EnsureDisconnected(SqlConnection sqlCon)
        {
            try
            {
                if (sqlCon != null)
                {
                    sqlCon.Disconnect();
                }
            }
            catch (Exception exCon)
            {
                Console.WriteLine("Error @ EnsureDisconnected : " + exCon.Message);
            }
        }

    }
}
