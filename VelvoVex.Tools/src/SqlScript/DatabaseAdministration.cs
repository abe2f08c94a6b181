/*
 * Wraps a connection it creates itself to a PostgreSQL server for administrative work: creating
 * and dropping databases, creating users and schemas, enabling plpgsql, and querying catalog
 * tables for existence checks, counts and sizes. A Connect overload must run, directly or through
 * the four-argument constructor, before any other call, because every method uses the connection
 * it creates. Names used as SQL identifiers pass through Identifier, while string values are
 * escaped or formatted by SqlFunc. The create, alter and drop methods log any exception through
 * ClientSettings.Log and rethrow it; the query methods let exceptions pass unlogged.
 */
using System;
using System.Text;
using VelvoVex.SQL;

namespace VelvoVex.Tools.SqlScript
{
    /// <summary>
    /// Class for performing Database Administration tasks.
    /// Requires ownership of the connection. The connection must be connected to the postgreSql database.
    /// </summary> 
    public class DatabaseAdministration
    {
        private bool _silentMode;
        /// <summary>
        /// Holds the result of the last Connect and is set to false by Disconnect.
        /// </summary>
        private bool _connectionOpen;
        private SqlConnection _sConn;
        /// <summary>
        /// The connection timeout is read from ClientSettings when the instance is created and
        /// passed to every Connect.
        /// </summary>
        private int _dbTimeOut = ClientSettings.DatabaseTimeout;
        private string _db = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary> 
        public DatabaseAdministration(bool silentmode)
        {
            _silentMode = silentmode;
        }

        /// <summary>
        /// Constructor that connects to the "postgres" database on the default port (5432)
        /// </summary> 
        public DatabaseAdministration(string server, string username, string password, bool silentmode) : this(silentmode)
        {
            // Uses the "postgres" maintenance database so that CREATE DATABASE and DROP DATABASE
            // can run from outside the target database.
            Connect(username, password, server, 5432);
        }

        /// <summary>
        /// Quick access to the Connection if needed *CAUTION*
        /// </summary> 
        public SqlConnection SqlCon
        {
            get { return _sConn; }
        }



        /// <summary>
        /// Connect to a database
        /// </summary> 
        public void Connect(string username, string password, string server, int port)
        {
            Connect(username, password, server, port, "postgres");
        }

        public void Connect(string username, string password, string server, int port, string database)
        {
            // The database name is recorded even when Connect returns false, so CurrentDatabase
            // alone does not prove a live connection.
            _sConn = new SqlConnection(false);
            _connectionOpen = _sConn.Connect(username, password, server, port, database, _dbTimeOut);
            _db = database;
        }


        public void Disconnect()
        {
            // Throws NullReferenceException if no Connect has run yet, because _sConn is still
            // null.
            _sConn.Disconnect();
            _connectionOpen = false;
            _db = string.Empty;
        }


        /// <summary>
        /// The Current DataBase Name
        /// </summary> 
        public string CurrentDatabase
        {
            get { return _db; }
        } 

        /// <summary>
        /// The Status of the connection - "ConnectionOpen"
        /// </summary> 
        public bool ConnectionOpen
        {
            get { return _connectionOpen; }
        }


        /// <summary>
        /// Create a new Database
        /// </summary> 
        public bool CreateNewDatabase(string DatabaseName)
        {
            return CreateNewDatabase(DatabaseName, "UTF8");
        }
        public bool CreateNewDatabase(string DatabaseName, string Encoding)
        {
            try
            {
                // "sales" gives CREATE DATABASE sales WITH ENCODING ='UTF8' CONNECTION LIMIT=-1,
                // where -1 means no limit. The name is unquoted, so PostgreSQL folds it to lower
                // case.
                string sql = @"CREATE DATABASE " + Identifier(DatabaseName);
                sql += @" WITH ENCODING ='"+ SqlFunc.Escape(Encoding) + @"'";
                sql += @" CONNECTION LIMIT=-1";
                return _sConn.ExecuteNoReturn(sql);
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                throw;
            }
        }


        /// <summary>
        /// Create a Database user
        /// </summary> 
        public bool CreateUser(string User, string Password)
        {
            return CreateUser(User, Password, false, false);
        }
        public bool CreateUser(string User, string Password, bool AllowCreateUser, bool AllowCreateDb)
        {
            try
            {
                // With both flags set, the statement ends in CREATEUSER CREATEDB. The password is
                // escaped as a string literal, while the user name must be a plain identifier.
                string sql = @"CREATE USER " + Identifier(User) + @" WITH PASSWORD '" + SqlFunc.Escape(Password) + @"'";
                if (AllowCreateUser) { sql += @" CREATEUSER"; }
                if (AllowCreateDb) { sql += @" CREATEDB"; }

                return _sConn.ExecuteNoReturn(sql);
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                throw;
            }
        }


        /// <summary>
        /// Create a schema
        /// </summary> 
        public bool CreateSchema(string schema)
        {
            try
            {
                string sql = @"CREATE SCHEMA " + Identifier(schema);
                return _sConn.ExecuteNoReturn(sql);
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                throw;
            }
        }



        /// <summary>
        /// Create a Language Type
        /// </summary> 
        public bool CreateLanguagePlpgSql() //create the plpgsql language
        {
            try
            {
                // No IF NOT EXISTS is used, so this throws if the extension is already installed;
                // LanguagePLpgSqlExists can be checked first.
                return _sConn.ExecuteNoReturn(@"CREATE EXTENSION plpgsql");
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                throw;
            }
        }

      


        /// <summary>
        /// Set a password
        /// </summary> 
        public bool SetPassword(string User, string Password)
        {
            try
            {
                string sql = @"ALTER USER " + Identifier(User) + @" WITH PASSWORD '" + SqlFunc.Escape(Password) + @"'";
                return _sConn.ExecuteNoReturn(sql);
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                throw;
            }
        }


        /// <summary>
        /// Does a user exist on a database
        /// </summary> 
        public bool UserExists(string username)
        {
            // The name is matched exactly as given. CreateUser("App", ...) creates role app, so
            // UserExists("App") is false while UserExists("app") is true.
            string sql = @"SELECT COUNT(*) FROM pg_user WHERE usename ='" + SqlFunc.Escape(username) + @"'";
            if (_sConn.QueryInt32(sql) > 0) { return true; }
            return false;
        }




        /// <summary>
        /// Does a database with the given name exist on the SQL Server
        /// </summary> 
        public bool DatabaseExists(string database)
        {
            // Matched exactly like UserExists, so a database created through CreateNewDatabase
            // must be looked up by its lower-case name.
            string sql = @"SELECT COUNT(*) FROM pg_database WHERE datname ='" + SqlFunc.Escape(database) + @"'";
            if (_sConn.QueryInt32(sql) > 0) { return true; }
            return false;

        }

        public int GetTableCount() //count all the user defined tables
        {
           return GetTableCount(string.Empty);
        }

        /// <summary>
        /// An empty schema counts tables in every schema except gis, and a non-empty schema counts
        /// only that schema. Tables owned by the postgres role are excluded either way.
        /// </summary>
        public int GetTableCount(string schema) //count all the user defined tables
        {
            string sql = @"SELECT COUNT(*) FROM pg_catalog.pg_tables WHERE tableowner <> 'postgres' ";
            if (schema != string.Empty)
                sql += @" AND schemaname=" + SqlFunc.SqlValue(schema);
            else
                sql += @" AND schemaname<>'gis'";
            
            return _sConn.QueryInt32(sql);
        }

      

        public bool SchemaExists(string schema) //does the schema exist
        {
            string sql = @"SELECT COUNT(*) FROM information_schema.schemata WHERE schema_name=" + SqlFunc.SqlValue(schema);
            if (_sConn.QueryInt32(sql) > 0) { return true; }
            return false;
        }

        //tests for the languages
        public bool LanguagePLpgSqlExists()
        {
            // pg_language is per database, so the result depends on which database this connection
            // is on.
            if (_sConn.QueryInt32(@"SELECT COUNT(*) FROM pg_language WHERE lanname = 'plpgsql'") > 0) 
            { return true; }
            return false;
        }

        public bool LanguageJavaExists()
        {
            // Counts pg_language rows named 'plpython' in the connected database and returns true
            // for any.
            if (_sConn.QueryInt32(@"SELECT COUNT(*) FROM pg_language WHERE lanname = 'plpython'") > 0)
            { return true; }
            return false;
        }

        /// <summary>
        /// Drop a database
        /// </summary> 
        public bool RemoveDatabase(string DatabaseName)
        {
            try
            {
                // PostgreSQL refuses to drop a database that has open sessions, including this
                // connection's own; GetConnectionCount can check for them first.
                string sql = @"DROP DATABASE " + Identifier(DatabaseName);
                return _sConn.ExecuteNoReturn(sql);
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                throw;
            }
        }

        public long GetDatabaseSize(string database)//gets the file size in Bytes
        {
            // pg_database_size returns a bigint byte count, hence QueryInt64; a result of 8388608
            // is 8 MiB.
            string sql = @"SELECT pg_database_size(" + SqlFunc.SqlValue(database) + @")";
            return _sConn.QueryInt64(sql);
        }

        public int GetConnectionCount(string dbname)
        {
            // An empty name counts sessions on every database, including this connection itself; a
            // name limits the count to that database.
            string sql = "SELECT COUNT(pid) FROM pg_stat_activity ";
            if (dbname != string.Empty)
                sql += " WHERE datname =" + SqlFunc.SqlValue(dbname );

            return _sConn.QueryInt32(sql);
        }

        /// <summary>
        /// Accepts names such as sales_2 or app$x, and rejects "2sales", "$x", "my-db" and the
        /// empty string. Null also gets ArgumentException because IsNullOrEmpty is tested first.
        /// char.IsLetterOrDigit accepts non-ASCII letters too.
        /// </summary>
        private static string Identifier(string name)
        {
            if (string.IsNullOrEmpty(name) || char.IsDigit(name[0]) || name[0] == '$')
                throw new ArgumentException("Invalid identifier: " + name);
            foreach (char c in name)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_' || c == '$'))
                    throw new ArgumentException("Invalid identifier: " + name);
            }
            return name;
        }
    }
}
