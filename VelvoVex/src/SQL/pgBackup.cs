/*
 * Has the same members and behaviour as pgVacuum. CanBackup applies the same PostgreSQL and
 * local-server test. VacuumDb runs the vacuumdb tool, not a dump tool, with a temporary
 * pgpass.conf written before the run and removed after it, and returns the tool's output or an
 * exception message.
 */
namespace VelvoVex.SQL
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

	/// <summary>
	/// Summary description for PGDump.
	/// </summary>
	public class pgBackup
	{
        public static bool CanBackup
        {
            get
            {
                if (ClientSettings.DBMS != "PostgreSQL") return false;
                if (ClientSettings.Server == "localhost" ||
                    ClientSettings.Server == "127.0.0.1" ||
                    ClientSettings.Server == ClientSettings.ClientIpAddress)
                    return true;
                return false;
            }
        }

		/// <summary>
		/// Builds -U and -d from the quoted user and database, then adds -f, -z and -v for full,
		/// analyse and verbose. No host option is passed.
		/// </summary>
		public static string VacuumDb(string user, string pwd, string database, 
			bool full, bool analyse, bool verbose)
		{
			string prog = @"vacuumdb";

			string arg = string.Empty;

            //  -d database
            // -f (full)
            // -z (analyze)
            // -v (verbose)
            arg = arg + "-U "  + QuoteArgument(user);
            arg = arg + " -d " + QuoteArgument(database);
            if (full) arg += " -f";
            if (analyse) arg += " -z";
            if (verbose) arg += " -v";

            // Write the password file
            CreatePasswordFile(pwd);

			// Because Run catches its exceptions, the delete step below is reached after every
			// run.
			string result = Run(prog, arg);

            // Remove the password file
            DeletePasswordFile();
			return result;
		}
		private static string pwdFile		= "pgpass.conf";
		private static string pwdDir		= "postgresql";

		/// <summary>
		/// Quotes a value and escapes inner quotes; a trailing backslash is doubled so it cannot
		/// escape the closing quote. Null or empty values are returned as they are.
		/// </summary>
		private static string QuoteArgument(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;
			if (value.EndsWith("\\")) value += "\\";
			return "\"" + value.Replace("\"", "\\\"") + "\"";
		}

		private static void CreatePasswordFile(string password) 
		{
			Console.WriteLine("AP_APPDATA: " + GetAppDataPath);

			string targetDir = GetAppDataPath + "\\" + pwdDir;
			if (!Directory.Exists(targetDir)) 
			{
				Directory.CreateDirectory(targetDir);
			}
			targetDir = targetDir + "\\" + pwdFile;
			StreamWriter pw = new StreamWriter(targetDir);
			// Escapes backslashes before colons, as the password file format needs; for example
			// a:b\c is written as a\:b\\c.
			pw.WriteLine("*:*:*:*:" + password.Replace("\\", "\\\\").Replace(":", "\\:"));
			pw.WriteLine("");
			pw.Close();
		}

		private static void DeletePasswordFile() 
		{
			string targetDir = GetAppDataPath + "\\" + pwdDir + "\\" + pwdFile;
			if (File.Exists(targetDir))
			{
				File.Delete(targetDir);
			}
		}


		private static string GetAppDataPath
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
		}


		#region Execute Application
		/// <summary>
		/// Starts the program hidden with output redirected, which requires UseShellExecute to be
		/// false. It waits for the program to exit, then returns what it printed, or the exception
		/// message if anything throws.
		/// </summary>
		private static string Run(string program, string arguments)
		{
            Process pg_process = new Process();

			try
			{
				Console.WriteLine("Progam    : " + program);
				Console.WriteLine("Arguments : " + arguments);

				pg_process.EnableRaisingEvents = false;
				pg_process.StartInfo = new ProcessStartInfo(program);
				pg_process.StartInfo.Arguments = arguments;
				pg_process.StartInfo.UseShellExecute = false;
				pg_process.StartInfo.RedirectStandardOutput = true;
				pg_process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pg_process.StartInfo.WorkingDirectory = Application.StartupPath;
				pg_process.StartInfo.CreateNoWindow = true;
				pg_process.StartInfo.Verb = "dragon";
				Console.WriteLine("dir  :" + pg_process.StartInfo.WorkingDirectory);
				Console.WriteLine("file :" + pg_process.StartInfo.FileName);
				pg_process.Start();
				pg_process.WaitForExit();
				string output =  pg_process.StandardOutput.ReadToEnd();
				Console.WriteLine(output);
				return output;
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception occured!");
				Console.WriteLine(e.Message);
				return e.Message;
			}
		}
		#endregion Execute Application
	}
}
