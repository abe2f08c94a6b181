using System;
using System.IO;

namespace VelvoVex.Postgresql.Tools
{
    /// <summary>
    /// Dumps every database of the local server to one file (pg_dumpall) and restores such a file
    /// (psql), as the root user.
    /// </summary>
    public class PGBackup
    {
        public void BackupAll(string backupFile, int port, Version pgVersion, string binDir)
        {
            PGLog.LogEvent("pg_dumpall of PostgreSQL " + pgVersion + " to " + backupFile);
            string args = "-h localhost -p " + port + " -U " + PGServerInformation.PGRootUser + " -f \"" + backupFile + "\"";
            run(PGServerInformation.PGRootPassword, Path.Combine(binDir, "pg_dumpall"), args);
        }

        /// <summary>The output of psql is kept in a log file of logDir.</summary>
        public void RestoreAll(string rootPassword, int port, string backupFile, string logDir, string binDir)
        {
            PGLog.LogEvent("restore " + backupFile);
            string args = "-h localhost -p " + port + " -U " + PGServerInformation.PGRootUser + " -d postgres -f \"" + backupFile + "\"";
            string output = run(rootPassword, Path.Combine(binDir, "psql"), args);
            Directory.CreateDirectory(logDir);
            File.WriteAllText(Path.Combine(logDir, "pg-restore-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log"), output);
        }

        private string run(string rootPassword, string program, string args)
        {
            PGPassword password = new PGPassword();
            password.CreateEnvironmentVariable(rootPassword);
            try
            {
                return CommandLine.Run(program, args);
            }
            finally
            {
                password.RemoveEnvironmentVariable();
            }
        }
    }
}
