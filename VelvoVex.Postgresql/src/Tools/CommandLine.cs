using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// Runs a command line program (pg_ctl, initdb, pg_dumpall, psql, net, icacls) and waits for it.
    /// </summary>
    public class CommandLine
    {
        /// <summary>
        /// Returns what the program wrote (standard output, then standard error). A program that
        /// cannot start, or ends with a non-zero exit code, throws. The arguments are not logged,
        /// as they can hold passwords.
        /// </summary>
        public static string Run(string program, string arguments)
        {
            PGLog.LogEvent("Run : " + program);

            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.CreateNoWindow = true;

            StringBuilder errors = new StringBuilder();
            using (Process process = Process.Start(info))
            {
                process.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e)
                {
                    if (e.Data != null) lock (errors) errors.AppendLine(e.Data);
                };
                process.BeginErrorReadLine();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                lock (errors) output += errors.ToString();

                if (process.ExitCode != 0)
                    throw new Exception(Path.GetFileName(program) + " failed (exit code " + process.ExitCode + ") : " + output);
                return output;
            }
        }
    }
}
