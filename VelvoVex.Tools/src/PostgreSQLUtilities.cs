/*
 * Runs the PostgreSQL command-line tools vacuumdb and reindexdb as child processes and collects
 * what they print. Each run clears the logs and sets PGPASSWORD in this process's environment so
 * the child inherits it. It then starts the tool with redirected streams and waits for it to exit;
 * a finally block clears the password. Output and error lines arrive through event handlers that
 * append to this instance's log strings, which ErrorLog and StandardLog expose after the call
 * returns. The exit code is only printed, so a failing tool raises no exception; the caller has to
 * inspect the logs.
 */
using System;
using System.Diagnostics;



namespace VelvoVex.Tools
{
    public class PostgreSQLUtilities
    {
        public PostgreSQLUtilities()
        {
        }

        /// <summary>
        /// Per-run log state, reset by ClearOutLogs at the start of each tool run and appended to
        /// by the DataReceived handlers.
        /// </summary>
        int _errorCounter = 0;
        string _errorOut = string.Empty;
        int _standardCounter = 0;
        string _standardOut = string.Empty;

        private void ClearOutLogs()
        {
            _errorOut = string.Empty;
            _errorCounter = 0;
            _standardOut = string.Empty;
            _standardCounter = 0;
        }
      

        public string ErrorLog
        {
            get { return _errorOut; }
        }

        public string StandardLog
        {
            get { return _standardOut; }
        }

        /// <summary>
        /// For user "admin" and database "sales" with both flags set, the arguments are: --dbname
        /// --full --analyze --username="admin" "sales". Each optional switch is added only when its
        /// flag is true.
        /// </summary>
        public void Vacumm(string database, bool full, bool analyse, string user, string password)
        {
            try
            {
                Console.WriteLine("running vacumm command");
                ClearOutLogs();

                string vacuummBinPath = @"C:\Program Files (x86)\PostgreSQL\9.1\bin\vacuumdb.exe";
                string vacuummParms = @"--dbname";
                if (full) { vacuummParms += @" --full"; }
                if (analyse) { vacuummParms += @" --analyze"; }


                vacuummParms += @" --username=" + QuoteArgument(user) + " " + QuoteArgument(database);

                // Set just before Start because the child copies this process's environment at
                // launch. The finally block clears it whether the run succeeds or throws.
                SetPassword(password);

                Process newProcess = new Process();
                newProcess.StartInfo.FileName = vacuummBinPath;
                newProcess.StartInfo.Arguments = vacuummParms;

                newProcess.StartInfo.CreateNoWindow = true;
                newProcess.StartInfo.UseShellExecute = false;
                newProcess.StartInfo.RedirectStandardError = true;
                newProcess.StartInfo.RedirectStandardOutput = true;
                newProcess.StartInfo.RedirectStandardInput = true;

                newProcess.OutputDataReceived += new DataReceivedEventHandler(DoStandardReceived);
                newProcess.ErrorDataReceived += new DataReceivedEventHandler(DoErrorReceived);


                newProcess.Start();
                // Asynchronous reads can only begin after Start. WaitForExit with no timeout also
                // waits for the redirected streams to drain, so the logs are complete once it
                // returns.
                newProcess.BeginErrorReadLine();
                newProcess.BeginOutputReadLine();
                newProcess.WaitForExit();

                Console.WriteLine("vacumm command exit code=" + newProcess.ExitCode.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("vacumm command failed");
                Console.WriteLine(ex.Message);
                throw ex;
            }
            finally
            {
                ClearPassword();
            }
        }


        /// <summary>
        /// An empty database string leaves only the quoted username in the arguments, so reindexdb
        /// is given no database name.
        /// </summary>
        public void ReindexAll(string user, string password)
        {
            Reindex("", user, password);
        }


        /// <summary>
        /// Prefixes the name with "SYSTEM ", giving for example --username="admin" SYSTEM sales.
        /// </summary>
        public void ReindexSystem(string database, string user, string password)
        {
            Reindex("SYSTEM " + database, user, password);
        }
        public void Reindex(string database, string user, string password)
        {
            try
            {
                Console.WriteLine("running reindex command");
                ClearOutLogs();

                string reindexBinPath = @"C:\Program Files (x86)\PostgreSQL\9.1\bin\reindexdb.exe";
                // The database text is appended unquoted, unlike in Vacumm; this lets
                // ReindexSystem pass its extra word through the same parameter.
                string reindexParms = @"--username=" + QuoteArgument(user) + " " + database;

                SetPassword(password);

                Process newProcess = new Process();
                newProcess.StartInfo.FileName = reindexBinPath;
                newProcess.StartInfo.Arguments = reindexParms;
                newProcess.StartInfo.UseShellExecute = false;
                newProcess.StartInfo.RedirectStandardError = true;
                newProcess.StartInfo.RedirectStandardOutput = true;
                newProcess.StartInfo.RedirectStandardInput = true;

                newProcess.OutputDataReceived += new DataReceivedEventHandler(DoStandardReceived);
                newProcess.ErrorDataReceived += new DataReceivedEventHandler(DoErrorReceived);


                newProcess.Start();
                newProcess.BeginErrorReadLine();
                newProcess.BeginOutputReadLine();
                newProcess.WaitForExit();

                Console.WriteLine("vacumm command exit code=" + newProcess.ExitCode.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("vacumm command failed");
                Console.WriteLine(ex.Message);
                throw ex;
            }
            finally
            {
                ClearPassword();
            }
        }

        //Handle Error Messages
        private void DoErrorReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Runs on a thread-pool thread while the tool runs. At end of stream, Data is null,
            // and appending it still adds a newline, so each non-empty log ends with one blank
            // line.
            _errorOut += outLine.Data;
            _errorOut += System.Environment.NewLine;
            _errorCounter++;
            Console.WriteLine("Error Data " + outLine.Data);
        }

        //Handle StandardOutput
        private void DoStandardReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Same handling as the error stream, applied to the standard log.
            _standardOut += outLine.Data;
            _standardOut += System.Environment.NewLine;
            _standardCounter++;
            Console.WriteLine("Standard data " + outLine.Data);
        }

        private void SetPassword(string password)
        {
            Console.WriteLine("Setting password:");
            // EnvironmentVariableTarget.Process scopes the variable to this process and the
            // children it starts afterwards, not the user or machine environment.
            System.Environment.SetEnvironmentVariable("PGPASSWORD", password, EnvironmentVariableTarget.Process);
        }


        private void ClearPassword()
        {
            Console.WriteLine("Clearing password:");
            // An empty value removes the variable from the process environment.
            System.Environment.SetEnvironmentVariable("PGPASSWORD", string.Empty, EnvironmentVariableTarget.Process);
        }

        /// <summary>
        /// Wraps the value in double quotes after removing embedded quotes and trailing
        /// backslashes, so my"user\ becomes "myuser". A trailing backslash would escape the closing
        /// quote. Null or empty values come back unchanged.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return "\"" + value.Replace("\"", string.Empty).TrimEnd('\\') + "\"";
        }

    }
}
