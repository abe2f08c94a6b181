/*
 * Brings the local database schema up to date by running encrypted SQL upgrade scripts. RunUpgrade
 * reads the stored structure version through the connection passed to the constructor. It then
 * opens a separate DBA session through a script executor and, in list order, runs each script
 * whose version sorts above the stored one. A progress form stays up during the work. On failure
 * the exception is logged, kept in Error and reported as false rather than thrown.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using VelvoVex;
using Settings = TM.Settings;

namespace TM
{
	public class DatabaseUpgrader
	{
		const string DbUser = "rr_dba";
		const string DbPassword = "<DB_PASSWORD_BASE8>";

		VelvoVex.EventLogger UpgradeLog;

		/// <summary>
		/// Used only by GetDatabaseVersion; the scripts run over the executor's own connection.
		/// </summary>
		VelvoVex.SQL.SqlConnection sqlCon;

		private Exception error = null;

		public DatabaseUpgrader(VelvoVex.SQL.SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
			UpgradeLog = new VelvoVex.EventLogger(true, "tm-db-updrade");
			UpgradeLog.LogEvent("---------------------------------------");
			UpgradeLog.LogEvent("rt_web_local Database Upgrade");
			UpgradeLog.LogEvent("---------------------------------------");
		}

		/// <summary>
		/// Set only in RunUpgrade's catch block and never cleared, so after a later successful run
		/// it still holds the earlier exception.
		/// </summary>
		public Exception Error
		{
			get { return this.error; }
		}

		public bool RunUpgrade()
		{
			UpdateMessage upd = new UpdateMessage();

			try
			{
				string runVersion = "";

				string filePath = Application.StartupPath;
				filePath = System.IO.Path.Combine(filePath, "db");
			
				#region Build the list of Upgrade to run

				// Keep entries ascending and zero-padded because the loop compares them as
				// strings. For example, "00.002.011" sorts below "00.003.000" because '2' < '3' at
				// the sixth character, whereas unpadded "00.2.10" would sort before "00.2.9".
				ArrayList updateList = new ArrayList();

				updateList.Add("00.002.002");
				updateList.Add("00.002.003");
				updateList.Add("00.002.004");
				updateList.Add("00.002.005");
				updateList.Add("00.002.006");
				updateList.Add("00.002.007");
				updateList.Add("00.002.008");
				updateList.Add("00.002.009");
				updateList.Add("00.002.010");
				updateList.Add("00.002.011");

				updateList.Add("00.003.000");
				updateList.Add("00.003.001");
				updateList.Add("00.003.002");
				updateList.Add("00.003.003");
				updateList.Add("00.003.004");
				updateList.Add("00.003.005");
				updateList.Add("00.003.006");
				updateList.Add("00.003.007");
				updateList.Add("00.003.008");
				updateList.Add("00.003.009");
				updateList.Add("00.003.010");
				updateList.Add("00.003.011");
				updateList.Add("00.003.012");
				updateList.Add("00.003.013");
				updateList.Add("00.003.014");
				updateList.Add("00.003.015");
				updateList.Add("00.003.016");
				updateList.Add("00.003.017");
				updateList.Add("00.003.018");
				updateList.Add("00.003.019");
				updateList.Add("00.003.020");
				updateList.Add("00.003.021");
				updateList.Add("00.003.022");
				updateList.Add("00.003.023");
				updateList.Add("00.003.024");

				#endregion

				// Display the Upgrade form
				upd.Label1 = Language.GetText("upd.db", "Upgrading Database");
				upd.Label2 = Language.GetText("upd.plswait..", "Please wait...");
				upd.Show();
				// Lets the form paint before the blocking work that follows on the UI thread.
				Application.DoEvents();

				// Get the current version number
				string curVersion = GetDatabaseVersion();
				UpgradeLog.LogEvent("Current Version: " + curVersion);
			
				// Connect to database (as the DBA) so the upgrades can actually do something
				Encryptor enc = new  Encryptor();
				// The DBA password is stored as base-8 text and is converted and decrypted only
				// when the executor is built.
				Byte[] bString = CommonFunctions.Base8StringToByte(DbPassword);
				VelvoVex.Tools.SqlScript.Executor hp 
					= new VelvoVex.Tools.SqlScript.Executor(ClientSettings.Database, ClientSettings.Server, DbUser, enc.Decrypt(bString));
			
				// curVersion is read once and not refreshed between scripts. An empty version (no
				// flags row) sorts below every entry, so every script runs.
				foreach (string scriptVersion in updateList)
				{
					// Check if the current version requires this upgrade
					// If  it does then run it
					if (curVersion.CompareTo(scriptVersion) < 0)
					{
						UpgradeLog.LogEvent("Run Upgrade: " + scriptVersion);

						// Make a file name from 99.999.999
						runVersion = scriptVersion.Replace(".", "_");
						// For example, "00.003.005" becomes
						// rt_web_upgrade_00_003_005.sql.encyrpted in the db folder beside the
						// executable.
						string fileName = @"rt_web_upgrade_" + runVersion + ".sql.encyrpted";
						fileName = Path.Combine(filePath, fileName);
						UpgradeLog.LogEvent("file: " + fileName);
						// Run the upgrade
						if (hp.RunScript(fileName))
						{
							UpgradeLog.LogEvent("Upgrade Done.");
						}
					}
				}
				hp.Close();

				// Means only that no exception occurred; individual scripts may still have
				// returned false.
				return true;
			}
			catch (Exception err)
			{
				UpgradeLog.LogEvent("---------------------------------------");
				UpgradeLog.LogEvent("Error:");
				UpgradeLog.LogEvent("---------------------------------------");
				UpgradeLog.LogEvent(CommonFunctions.ExceptionToString(err));
				Console.WriteLine(err.Message);
				this.error = err;
				TM.Server.tmError.Log(err, "DatabaseUpgrader");
				return false;
			}
			finally
			{
				// Runs on success and on failure, so the progress form is always closed.
				upd.Close();
				Application.DoEvents();
			}
		}


		/// <summary>
		/// Returns the value of the first flags row named db_structure_version, or an empty string
		/// if there is none. Any failure is logged and rethrown wrapped, which RunUpgrade then
		/// catches.
		/// </summary>
		public string GetDatabaseVersion() 
		{
			string SqlQry = string.Empty;
			string curVer = string.Empty;
			try
			{
				SqlQry = "SELECT value FROM flags WHERE name = 'db_structure_version'";
				VelvoVex.SQL.rrDbDataReader rdr = sqlCon.Query(SqlQry);

				if (rdr.Read())
					curVer = rdr.GetString(0);

				rdr.Close();

				return curVer;
			}
			catch (Exception err)
			{
				UpgradeLog.LogEvent("Exception: Getting db version");
				UpgradeLog.LogEvent(err.Message);
				throw new System.Exception("Error Attemting to get the current database version", err);
			}
		}

	}
}
