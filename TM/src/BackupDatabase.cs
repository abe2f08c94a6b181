using System;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Windows.Forms;
using VelvoVex.Postgresql;
using VelvoVex.Postgresql.Configuration;
using VelvoVex.Controls.MessageBox;

namespace TM
{
	/// <summary>
	/// Summary description for BackupDatabase.
	/// </summary>
	public class BackupDatabase
	{
		public BackupDatabase()
		{
		}
	
		/// <summary>
		/// Writes a plain-text pg_dump of rt_web_local as rr_dba to the given file. Failures are
		/// rethrown to the caller, so a failed dump is not taken for a good one.
		/// </summary>
		private void backup(string file)
		{
			try 
			{
				Console.WriteLine("Attempt Backup");
				string cmdString = "pg_dump";
				string argString = "-U rr_dba rt_web_local --file=\"" + file + "\"";
                
				Process pgdump;
				ProcessStartInfo startInfo = new ProcessStartInfo(cmdString,argString);
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardInput = true;
				pgdump = Process.Start(startInfo);
				
				// pg_dump is given the password on standard input only after this fixed 2.5 second
				// pause. If the prompt appears later than that, the line may not reach it.
				System.Threading.Thread.Sleep(2500);
				// A pg_dump that needs no password may have ended by now; its exit code below decides.
				try { pgdump.StandardInput.WriteLine("PG_DUMP_PASSWORD"); } catch (IOException) { }
				
				// The exit code is written to the console. A non-zero result throws so that
				// RunBackup does not encrypt whatever tmp.bak holds.
				pgdump.WaitForExit();
				Console.WriteLine("backup returned: " + pgdump.ExitCode);
				if (pgdump.ExitCode != 0)
					throw new Exception("pg_dump returned " + pgdump.ExitCode);
			}
			catch (Exception) 
			{
				throw;
			}
		}

		/// <summary>
		/// The file name carries a timestamp to the second, for example
		/// tm-local-bak-20240131153005.bak, so runs at least a second apart never overwrite each
		/// other.
		/// </summary>
		public void RunBackup()
		{
			try 
			{
				string bakFile = Path.Combine
					(Application.StartupPath, "tm-local-bak-" + DateTime.Now.ToString("yyyyMMddHHmmss") +  ".bak");
				string tmpFile = Path.Combine(Application.StartupPath, "tmp.bak");

				// Mono has no Windows service manager (PGService throws); the backup itself needs none.
				try { PGService pg = new PGService(); } catch (NotImplementedException) { }
						
				// The dump goes to a fixed tmp.bak first and only the encrypted copy keeps the
				// timestamped name. A second backup running at the same time would share that
				// temporary file.
				backup(tmpFile);
				
				VelvoVex.FileEncryptor.FileEncryption encrypt = new VelvoVex.FileEncryptor.FileEncryption();
				encrypt.Encrypt(tmpFile, bakFile);
					                
				// Reached only if encryption did not throw, so on an error the unencrypted tmp.bak
				// stays in the startup folder.
				System.IO.File.Delete(tmpFile);

				string msg = "Backup Complete";
				msg += "\r\n\r\n";
				msg += bakFile;
				rrMessageBox.Show(msg);
			}
			catch (Exception ex) 
			{
                rrMessageBox.Show("Backup Error: " + ex.Message);
			}
		}

		private bool setPostgresqlAccessMethod(string method)
		{
			string pg_DataPath = PGSystemPath.GetPgData();
			ClientAuthenticationFile authFile = new ClientAuthenticationFile(pg_DataPath);
			foreach(ClientConnection c in authFile.ClientConnetions)
			{
				if(c.Address == "127.0.0.1/32")
				{
					c.Method = method;
					authFile.Save();
					return true;
				}
			}
			return false;
		}
	}
}
