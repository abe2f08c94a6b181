/*
 * Applies an encrypted, signed SQL script file to a PostgreSQL database on a connection that can
 * be rolled back, guarded by a dbversion flag. RunScript decrypts the file into memory, checks its
 * signature and compares the signature's required version with the database's flag. It then feeds
 * each command from SqlScriptReader to ExecuteCommand. After the last command it reads the flag
 * again through the same connection and rolls back unless a version was set or advanced. When
 * IgnoreAlreadyExists is set, ExecuteCommand skips certain object-exists errors and logs them
 * through LogScriptMsg to the console and the optional EventLogger.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;

using VelvoVex.SQL;
using VelvoVex.FileEncryptor;

namespace VelvoVex.Tools.SqlScript
{
    /// <summary>
    /// Class to read and execute .rts files
    /// </summary> 
    public class Executor
    {
        Linkage _link;
        /// <summary>
        /// Reads flags such as dbversion through the link's own connection, outside the script's
        /// transaction.
        /// </summary>
        Flags _flg;
        EventLogger _logger;
        bool _ignoreAlreadyExists; //ignore already exists errors
        bool _ignoreDropDoesNotExist; //ignore drop does not exists errors
        int _dbTimeOut = ClientSettings.DatabaseTimeout;
        /// <summary>
        /// Command timeout in seconds, 900 = 15 × 60, applied to the link's connection by both
        /// constructors.
        /// </summary>
        int _dbCommandTimeout = 900; //15 minutes - i.e. 15*60

        public Executor(Linkage link)
        {
            _link = link;
            _flg = new Flags(_link);
            _link.SqlCon.CommandTimeout = _dbCommandTimeout;
        }

        public Executor(string database, string server, string username, string passord) //connect to the database - minimum connection admin@postgres for example
        {
            _link = new Linkage(false);
            // Connects with the ClientSettings connection timeout before the flags reader and
            // command timeout are set up on this link.
            _link.SqlCon.Connect(username, passord, server, database, _dbTimeOut);
            _flg = new Flags(_link);
            _link.SqlCon.CommandTimeout = _dbCommandTimeout;
        }

        public bool IgnoreAlreadyExists
        {
            get { return _ignoreAlreadyExists; }
            set { _ignoreAlreadyExists = value; }
        }

        public bool IgnoreDropDoesNotExist
        {
            get { return _ignoreDropDoesNotExist; }
            set { _ignoreDropDoesNotExist = value; }
        }

        public EventLogger Log
        {
            get { return _logger; }
            set { _logger = value; }
        }

        /// <summary>
        /// Returns true or throws. The file must exist, decrypt to a non-null stream and pass the
        /// signature check before the database is touched. A missing file throws before the try, so
        /// that message is not wrapped; every later failure is rethrown with the reader's line
        /// number and command added once reading has begun.
        /// </summary>
        public bool RunScript(string filename) //run the rts scipr4t in filename, returns true if success
        {
            SqlScriptReader sqlReader = null;
            MemoryStream msData = null;
            string msg = string.Empty;
            string curVerStr = string.Empty;

            if (!File.Exists(filename)) { throw new Exception("File does not exist: " + filename); }

            try
            {
                FileEncryption be = new FileEncryption();
                msData = be.DecryptFile(filename);

                if (msData == null) { throw new Exception("File cannot be decrypted ensure correct Key is in place"); }
                FileSigner bef = new FileSigner();
                if (bef.CheckFile(msData) == false) { msData.Close(); throw new Exception("Encryption checksum invalid, file may be corrupted"); }

                Signature sig = bef.ReadSignature(msData);
                // An empty signature version marks a script for a fresh database. It is accepted
                // only when no table exists that is owned by someone other than postgres and lies
                // outside the gis schema.
                if (sig.DatabaseVersion == string.Empty)
                {
                    int intOCounter = 0;
                    string strOCounter = @"SELECT COUNT(*) FROM pg_tables WHERE tableowner <> 'postgres' AND schemaname <> 'gis'";
                    rrDbDataReader rc = _link.SqlCon.Query(strOCounter);

                    if (rc.Read()) { intOCounter = rc.GetInt32(0); }
                    rc.Close();
                    if (intOCounter > 0)
                    {
                        msData.Close();
                        throw new Exception("Database Version for Old database undetermined, please contact VelvoVex Support.");
                    }
                }
                else
                {
                    // The database's dbversion flag must equal the signature's value exactly; any
                    // difference, even in case or spacing, refuses the script.
                    curVerStr = _flg.GetFlag("dbversion");
                    if (curVerStr != sig.DatabaseVersion)
                    {
                        throw new Exception("Database only accepts updates from " + sig.DatabaseVersion);
                    }
                }

                LogScriptMsg("starting transaction");
                LogScriptMsg("intitialising transaction");

                //start a transaction
                SqlConnection sqlCon = new SqlConnection(_link.SqlCon, "Begin Script Execution");

                sqlReader = new SqlScriptReader(msData, filename);
                string lastCommand = string.Empty;
                while (sqlReader.ReadSqlCommand())
                {
                    // The first command ending with --TERMINATOR-- is held back and run after all
                    // others. Later commands ending that way run in place as they are read.
                    if (lastCommand == string.Empty && sqlReader.CurrentCommand.EndsWith("--TERMINATOR--"))
                    {
                        lastCommand = sqlReader.CurrentCommand;
                    }
                    else
                    {
                        ExecuteCommand(sqlCon, sqlReader); // execute the sql
                    }
                }

                if (!string.IsNullOrEmpty(lastCommand))
                {
                    sqlCon.ExecuteNoReturn(lastCommand);
                }

                //check database version before finishing the transaction
                string newVerStr = new Flags(sqlCon).GetFlag("dbversion");
                // The new version is read through the transactional connection, so it sees the
                // script's uncommitted changes. With no prior version, any non-empty value passes.
                // Otherwise it must sort after the old one by string.CompareTo, so "10" sorts
                // before "9" and is rejected.
                if (curVerStr == string.Empty) //old db didn't have a version
                {
                    if (newVerStr == string.Empty)
                    {
                        sqlCon.Rollback();
                        sqlCon.Close();
                        sqlReader.Close();
                        msData.Close();
                        throw new Exception("Applied script didn't contain a version number.");
                    }
                }
                else
                {
                    if (newVerStr.CompareTo(curVerStr) <= 0)
                    {
                        sqlCon.Rollback();
                        sqlCon.Close();
                        sqlReader.Close();
                        msData.Close();
                        throw new Exception("Applied script didn't update the Database Version or version is older.");
                    }
                }


                //all done - commit
                sqlCon.Close();
                sqlReader.Close();
                msData.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Failures before the reader exists, such as decryption or version errors, carry
                // only the original message; the original exception is kept as InnerException.
                msg = string.Empty;
                if (sqlReader != null)
                {
                    msg += "command line number " + sqlReader.LineNumber.ToString();
                    msg += System.Environment.NewLine;
                    msg += "command: " + sqlReader.CurrentCommand;
                    msg += System.Environment.NewLine;
                }

                msg += ex.Message;

                throw new Exception(msg, ex);
            }
            finally
            {
                // Runs on every exit path, including paths that already closed the reader and
                // stream.
                if (sqlReader != null) { sqlReader.Close(); }
                if (msData != null) { msData.Close(); }
            }
        }

        /// <summary>
        /// Only three error patterns are swallowed, all requiring IgnoreAlreadyExists; any other
        /// error goes back to RunScript, which aborts the script.
        /// </summary>
        private void ExecuteCommand(SqlConnection sqlCon, SqlScriptReader sqlReader)
        {
            try
            {
                sqlCon.ExecuteNoReturn(sqlReader.CurrentCommand);
            }
            catch (Exception ex)
            {
                // Schema commands (not IsDataCommand) whose error mentions "already exists" are
                // logged and skipped, so rerunning a script over existing objects carries on.
                if (IgnoreAlreadyExists && !sqlReader.IsDataCommand && ex.Message.Contains("already exists"))
                {
                    LogScriptMsg("ignoring line");
                    LogScriptMsg(ex.Message);
                    LogScriptMsg(string.Empty);
                    LogScriptMsg(sqlReader.CurrentCommand);
                    LogScriptMsg(string.Empty);
                    return;
                }

                // This second schema-command case applies only when the message contains " table
                // exists" and the command contains the text StringTable.ai returns for this key.
                if (IgnoreAlreadyExists && !sqlReader.IsDataCommand && ex.Message.Contains(" table exists") && sqlReader.CurrentCommand.Contains(StringTable.ai(1377363922)))
                {
                    LogScriptMsg("ignoring line");
                    LogScriptMsg(ex.Message);
                    LogScriptMsg(string.Empty);
                    LogScriptMsg(sqlReader.CurrentCommand);
                    LogScriptMsg(string.Empty);
                    return;
                }

                // For data commands, an error containing "does not exists" is skipped only when
                // the command carries the "--dropifexists-- create" marker.
                if (IgnoreAlreadyExists && sqlReader.IsDataCommand && ex.Message.Contains("does not exists") && sqlReader.CurrentCommand.Contains("--dropifexists-- create"))
                {
                    LogScriptMsg("ignoring old style line");
                    LogScriptMsg(ex.Message);
                    LogScriptMsg(string.Empty);
                    LogScriptMsg(sqlReader.CurrentCommand);
                    LogScriptMsg(string.Empty);
                    return;
                }

                throw ex;
            }

        }

        /// <summary>
        /// Close Link
        /// </summary> 
        public void Close() //close the database connection
        {
            // Closes the link's connection, including a link the caller passed into the first
            // constructor.
            _link.SqlCon.Close();
        }

        /// <summary>
        /// Console output always happens; the EventLogger gets the message only when Log has been
        /// set.
        /// </summary>
        private void LogScriptMsg(string msg)
        {
            Console.WriteLine(msg);
            if (_logger != null) { _logger.LogEvent(msg); }
        }
    }
}
