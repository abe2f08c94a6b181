/*
 * Fetches the commands queued on the server for this client, runs each against the local database
 * connection, and uploads one result per command in a single call. ProcessClientCommands drives
 * the cycle. processClientCommand routes each command by its text to the special-command, select
 * or update path. Each path builds a TGClientCommandResult holding the command's recId, a UTC
 * execute time, a row count, and either output text or an exception message with error set. A
 * failing command is reported in its own result and does not stop the batch. Progress goes to an
 * optional SynchroniserProgress, and every update to it is guarded against null.
 */
using System;
using VelvoVex.SQL;
using VelvoVex.Tools;
using TM.Server;
using TM.Settings;

namespace TM.Synchroniser
{
    /// <summary>
    /// Processes client commands executing them and reporting back the result
    /// </summary>
    public class ClientCommands
    {
        /// <summary>
        /// Connection every command runs on. The update path sets its CommandTimeout before
        /// executing and nothing here resets it, so later commands on this connection inherit that
        /// value.
        /// </summary>
        private SqlConnection m_sqlCon;
        private SynchroniserLog m_syncLog;
        /// <summary>
        /// Web service proxy used both to read the command list and to upload the results; each
        /// instance creates its own.
        /// </summary>
        private TM.Server.WebService4.TGAccess_S m_access;
        private SynchroniserProgress m_syncProgress;
        /// <summary>
        /// Passed to HandleException on every failure; nothing in this class changes it from true.
        /// </summary>
        private bool m_reportExceptionToServer = true;

        #region Constructor
        /// <summary>
        /// Takes the connection and log from the synchroniser; syncprogress may be null.
        /// </summary>
        public ClientCommands(Synchroniser sync, SynchroniserProgress syncprogress)
        {
            this.m_sqlCon = sync.SqlCon;
            this.m_syncLog = sync.Log;
            this.m_syncProgress = syncprogress;
            this.m_access = new TM.Server.WebService4.TGAccess_S();
        }
        /// <summary>
        /// Same setup as the other constructor, for callers that already hold the connection and
        /// log.
        /// </summary>
        public ClientCommands(SqlConnection sqlCon, SynchroniserLog syncLog, SynchroniserProgress syncProgress)
        {
            this.m_sqlCon = sqlCon;
            this.m_syncLog = syncLog;
            this.m_syncProgress = syncProgress;
            this.m_access = new TM.Server.WebService4.TGAccess_S();
        }

        #endregion

        #region Private Methods

        public void ProcessClientCommands()
        {
            string procedureName = tmConst.ClientCommandsProcedureName;
            bool retry;
            int commandsProcd = 0;
            try
            {
                if (m_syncProgress != null)
                {
                    m_syncProgress.MajorDescription = VelvoVex.Language.GetText(tmConst.ClientCommandsLocaleGroup, tmConst.ClientCommandsLocaleText);
                    m_syncProgress.MinorDescription = VelvoVex.Language.GetText("Client Commands", "Initialising");
                }

                // The session id and the configured client id select whose command queue is read;
                // a null or empty list returns before any progress total is set.
                TM.Server.WebService4.TGClientCommand[] commands = m_access.SelectTGClientCommandList(TM.Server.ws.Sync.SessionId, TM.Settings.tmSettings.ClientID);
                if (commands == null || commands.Length == 0)
                {
                    // There are no commands to execute
                    return;
                }

                if (m_syncProgress != null)
                {
                    // One minor action per command plus one for the upload; for example, 3
                    // commands give a total of 4. Only the step after a successful upload advances
                    // CurrentMinorAction, and it adds 1.
                    m_syncProgress.TotalMinorActions = commands.Length + 1;
                }

                TM.Server.WebService4.TGClientCommandResult[] results = new TM.Server.WebService4.TGClientCommandResult[commands.Length];
                if (m_syncProgress != null)
                {
                    m_syncProgress.MinorDescription = VelvoVex.Language.GetText("Client Commands", "Processing");
                }

                // commandsProcd doubles as the array index, so results[i] always answers
                // commands[i]. Its final value is the count written to the event log after the
                // upload.
                foreach (TM.Server.WebService4.TGClientCommand command in commands)
                {
                    results[commandsProcd] = processClientCommand(command);
                    commandsProcd++;
                }

                if (m_syncProgress != null)
                {
                    m_syncProgress.MinorDescription = VelvoVex.Language.GetText("Client Commands", "Reporting results");
                }

                // Repeats the upload while HandleException asks for a retry. A non-retryable error
                // is logged and the method returns, so the success log line and the progress
                // increments below are skipped.
                while (true)
                {
                    try
                    {
                        m_access.UpdateTGClientCommandResult(TM.Server.ws.Sync.SessionId, results);
                        break;
                    }
                    catch (Exception uploadExp)
                    {
                        string uploadError;
                        TM.Server.ws.Sync.HandleException(uploadExp, m_reportExceptionToServer, out uploadError, out retry);
                        if (!retry)
                        {
                            m_syncLog.LogError(procedureName, uploadError, uploadExp);
                            return;
                        }
                    }
                }
                VelvoVex.ClientSettings.Log.LogEvent("Client Command Results Sent - Count = " + commandsProcd.ToString());

                if (m_syncProgress != null)
                {
                    m_syncProgress.CurrentMinorAction += 1;
                    m_syncProgress.CurrentMajorAction += 1;
                }
            }
            catch (Exception exp)
            {
                string errorMessage;
                // A retryable failure restarts the whole method recursively, which reads the
                // command list again and executes the commands again; how many restarts happen is
                // decided only by HandleException.
                TM.Server.ws.Sync.HandleException(exp, m_reportExceptionToServer, out errorMessage, out retry);
                if (retry)
                {
                    ProcessClientCommands();
                    return;
                }

                m_syncLog.LogError(procedureName, errorMessage, exp);
            }
        }

        private TM.Server.WebService4.TGClientCommandResult processClientCommand(TM.Server.WebService4.TGClientCommand command)
        {
            // The tgSpecial: prefix is matched case-sensitively, while SELECT is matched after
            // upper-casing and needs a following space. For example, "select *" takes the select
            // path, and "SELECT\t*" or any other statement is executed as a non-query. A null
            // command text throws here, outside the per-command catches, and ends up in
            // ProcessClientCommands' outer catch.
            if (command.command.StartsWith("tgSpecial:"))
            {
                return processTGSpecialQuery(command);
            }
            else if (command.command.ToUpper().StartsWith("SELECT "))
            {
                return processSelectQuery(command);
            }
            else
            {
                return processUpdateQuery(command);
            }
        }

        /// <summary>
        /// Returns all rows as comma-separated text: fields are passed through sqlDress and joined
        /// with commas, rows are joined with Environment.NewLine, and rowsAffected counts the rows
        /// read. Example: rows (1, "a,b") and (2, "c") give 1,"a,b" then a new line then 2,c, with
        /// rowsAffected 2.
        /// </summary>
        private TM.Server.WebService4.TGClientCommandResult processSelectQuery(TM.Server.WebService4.TGClientCommand command)
        {
            TM.Server.WebService4.TGClientCommandResult result = new TM.Server.WebService4.TGClientCommandResult();
            result.recId = command.recId;
            result.executeTime = System.DateTime.UtcNow;
            result.rowsAffected = 0;
            result.result = string.Empty;
            try
            {
                rrDbDataReader dbRead = m_sqlCon.Query(command.command);
                while (dbRead.Read())
                {
                    string row = string.Empty;
                    for (int i = 0; i < dbRead.FieldCount; i++)
                    {
                        if (row != string.Empty)
                        {
                            row += ",";
                        }

                        row += sqlDress(dbRead[i].ToString());
                    }

                    if (result.result != string.Empty)
                    {
                        result.result += System.Environment.NewLine;
                    }

                    result.result += row;
                    result.rowsAffected++;
                }
                dbRead.Close();
            }
            catch (Exception exp)
            {
                // Any partial output is replaced by the exception message, but rowsAffected keeps
                // the number of rows read before the failure.
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        private TM.Server.WebService4.TGClientCommandResult processUpdateQuery(TM.Server.WebService4.TGClientCommand command)
        {
            TM.Server.WebService4.TGClientCommandResult result = new TM.Server.WebService4.TGClientCommandResult();
            result.recId = command.recId;
            result.executeTime = System.DateTime.UtcNow;
            result.rowsAffected = 0;
            result.result = string.Empty;
            try
            {
                int rowAffected = 0;
                // Raises the timeout on the shared connection before every non-query.
                m_sqlCon.CommandTimeout = 400;
                // rowsAffected takes whatever count ExecuteNoReturn reports; on success
                // result.result stays empty.
                m_sqlCon.ExecuteNoReturn(command.command, out rowAffected);
                result.rowsAffected = rowAffected;
            }
            catch (Exception exp)
            {
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Dispatches on the exact full text, so any other case or extra characters fall to the
        /// default and return an error carrying UnknownClientSpecialCommand. Each handler fills and
        /// returns the result prepared above. Note that the reindexDb key runs the vacuum handler.
        /// </summary>
        private TM.Server.WebService4.TGClientCommandResult processTGSpecialQuery(TM.Server.WebService4.TGClientCommand command)
        {
            TM.Server.WebService4.TGClientCommandResult result = new TM.Server.WebService4.TGClientCommandResult();
            result.recId = command.recId;
            result.executeTime = System.DateTime.UtcNow;
            result.rowsAffected = 0;
            result.result = string.Empty;
            try
            {
                string execute = command.command;

                switch (execute)
                {
                    case "tgSpecial:reindex":
                        return processTGSpecialReindex(result);

                    case "tgSpecial:reindexDb":
                        return processTGSpecialVaccumDb(result);

                    case "tgSpecial:reindexSystem":
                        return processTGSpecialReindexSys(result);

                    case "tgSpecial:reindexAll":
                        return processTGSpecialReindexAll(result);

                    case "tgSpecial:readSchedulerLog":
                        return processTGSpecialReadSchedulerLog(result);
                    
                    case "tgSpecial:refreshProxy":
                        // Reloads proxy settings from the database, then leaves the switch and
                        // returns the prepared result unchanged: no error flag, empty text, zero
                        // rows.
                        TM.Settings.TMProxy.LoadProxyConfiguration(m_sqlCon);
                        break;
                        
                    default:
                        result.error = true;
                        result.result = tmConst.UnknownClientSpecialCommand;
                        return result;

                }

            }
            catch (Exception exp)
            {
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Calls Vacumm with both flags true and the configured install, log and temp folders, then
        /// reports the tool's output as one text block.
        /// </summary>
        private TM.Server.WebService4.TGClientCommandResult processTGSpecialVaccumDb(TM.Server.WebService4.TGClientCommandResult result)
        {
            PostgreSQLUtilities ut = new PostgreSQLUtilities();

            try
            {
                ut.Vacumm(tmSettings.PostgreSqlFolder, true, true, tmSettings.PostgreSqlLogFolder, tmSettings.PostgreSqlTempFolder);
                
                result.error = false;
                // Layout is "Completed with no error", newline, StandardLog, newline, "Error
                // Log:", newline, ErrorLog. For example, StandardLog "ok" and an empty ErrorLog
                // give three text lines ending in "Error Log:". error stays false whatever
                // ErrorLog holds.
                result.result = "Completed with no error" + System.Environment.NewLine;
                result.result += ut.StandardLog;
                result.result += System.Environment.NewLine;
                result.result += "Error Log:";
                result.result += System.Environment.NewLine;
                result.result += ut.ErrorLog;

                // The success entry is written only when the utility call returned without
                // throwing.
                tmMessage.LogInfo("processTGSpecialReindexDb_5", this.GetType().FullName, "processTGSpecialReindexDb_5", "Success");
            }
            catch (Exception exp)
            {
                tmMessage.LogError(exp, "processTGSpecialReindexDb_4");
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same reporting layout as the vacuum handler, but calls Reindex with the install, log and
        /// temp folders.
        /// </summary>
        private TM.Server.WebService4.TGClientCommandResult processTGSpecialReindex(TM.Server.WebService4.TGClientCommandResult result)
        {
            PostgreSQLUtilities ut = new PostgreSQLUtilities();
            
            try
            {
                ut.Reindex(tmSettings.PostgreSqlFolder, tmSettings.PostgreSqlLogFolder, tmSettings.PostgreSqlTempFolder);
                
                result.error = false;
                result.result = "Completed with no error" + System.Environment.NewLine;
                result.result += ut.StandardLog;
                result.result += System.Environment.NewLine;
                result.result += "Error Log:";
                result.result += System.Environment.NewLine;
                result.result += ut.ErrorLog;

                tmMessage.LogInfo("processTGSpecialReindexDb_2", this.GetType().FullName, "processTGSpecialReindexDb_2", "Success");
            }
            catch (Exception exp)
            {
                tmMessage.LogError(exp, "processTGSpecialReindexDb_1");
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Same reporting layout again, calling ReindexSystem with the same three folders.
        /// </summary>
        private TM.Server.WebService4.TGClientCommandResult processTGSpecialReindexSys(TM.Server.WebService4.TGClientCommandResult result)
        {
            PostgreSQLUtilities ut = new PostgreSQLUtilities();

            try
            {
                ut.ReindexSystem(tmSettings.PostgreSqlFolder, tmSettings.PostgreSqlLogFolder, tmSettings.PostgreSqlTempFolder);

                result.error = false;
                result.result = "Completed with no error" + System.Environment.NewLine;
                result.result += ut.StandardLog;
                result.result += System.Environment.NewLine;
                result.result += "Error Log:";
                result.result += System.Environment.NewLine;
                result.result += ut.ErrorLog;

                tmMessage.LogInfo("processTGSpecialReindexDb_3", this.GetType().FullName, "processTGSpecialReindexDb_3", "Success");
            }
            catch (Exception exp)
            {
                tmMessage.LogError(exp, "processTGSpecialReindexDb_2");
                result.error = true;
                result.result = exp.Message;
            }

            return result;

        }

        private TM.Server.WebService4.TGClientCommandResult processTGSpecialReindexAll(TM.Server.WebService4.TGClientCommandResult result)
        {
            PostgreSQLUtilities ut = new PostgreSQLUtilities();

            try
            {
                // ReindexAll receives only the log and temp folders, not the install folder.
                ut.ReindexAll(tmSettings.PostgreSqlLogFolder, tmSettings.PostgreSqlTempFolder);
                
                result.error = false;
                result.result = "Completed with no error" + System.Environment.NewLine;
                result.result += ut.StandardLog;
                result.result += System.Environment.NewLine;
                result.result += "Error Log:";
                result.result += System.Environment.NewLine;
                result.result += ut.ErrorLog;

                tmMessage.LogInfo("tmSync_Reindex_9", this.GetType().FullName, "tmSync_Reindex_8", "tmSync_Reindex_7");
            }
            catch (Exception exp)
            {
                tmMessage.LogError(exp, "tmSync_Reindex_6");
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        private TM.Server.WebService4.TGClientCommandResult processTGSpecialReadSchedulerLog(TM.Server.WebService4.TGClientCommandResult result)
        {
            try
            {
                result.error = false;
                // Returns the scheduler log text from SchedulerLogger's cache; rowsAffected stays
                // 0.
                result.result = SchedulerLogger.GetCachedLog();
            }
            catch (Exception exp)
            {
                tmMessage.LogError(exp, "WELBERIX_115");
                result.error = true;
                result.result = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Adds quotes to the data if it has a comma in it
        /// Also escapes double quotes
        /// </summary>
        private string sqlDress(string input)
        {
            // Quoting is triggered by a comma anywhere, a leading "{" or a trailing "}". Only then
            // are embedded double quotes doubled. For example, a"b,c becomes "a""b,c", while a"b
            // with no trigger is returned unchanged.
            bool quote = false;
            if (input.IndexOf(",") >= 0)
            {
                quote = true;
            }

            if (input.StartsWith("{"))
            {
                quote = true;
            }

            if (input.EndsWith("}"))
            {
                quote = true;
            }

            if (quote)
            {
                input = input.Replace("\"", "\"\"");
                input = "\"" + input + "\"";
            }

            return input;
        }
        #endregion
    }
}
