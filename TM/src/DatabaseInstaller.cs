/*
 * Prepares the local PostgreSQL server and application database before first use. RunInstaller
 * first makes sure the server is set up, which may need administrator rights and a restart, then
 * checks for the two application roles, the database and its tables. Whatever is missing is
 * created in a fixed order: the dba role through the postgres superuser, then the database and web
 * role as that dba role, then the schema script, after which the upgrader and first-time
 * configuration functions run. Both stages report failures in an error box and the log and return
 * false, which stops RunInstaller.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex.Tools.SqlScript;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Postgresql;
using VelvoVex.Postgresql.Tools;
using VelvoVex.Tools;
using EventLog = VelvoVex.Postgresql.PGLog;
using TM.Server;

namespace TM
{
	/// <summary>
	/// Summary description for DatabaseInstaller.
	/// </summary>
	public class DatabaseInstaller
	{
        private const string pgUser = "postgres";
        /// <summary>
        /// These values are never used as plain text. Each one is decoded with Base8StringToByte
        /// and passed through VelvoVex.Encryptor.Decrypt before use.
        /// </summary>
        private const string pgPassword = "PG_PASSWORD_PLACEHOLDER";
        private const string pgPasswordOld = "PG_PASSWORD_OLD_PLACEHOLDER";
		private const string rrDbaUser = "rr_dba";
		private const string rrDbaPassword = "RR_DBA_PASSWORD_PLACEHOLDER";
		private const string rtWebUser = "rt_web";
		private const string rtWebPassword = "RT_WEB_PASSWORD_PLACEHOLDER";
		private const string tmpDatabase = "template1";
		/// <summary>
		/// Name of the encrypted setup script, looked up in the db folder beside the executable.
		/// </summary>
		private const string DbFileName = "rt_web_local_install_00_003_015.sql.encyrpted";
		
		public DatabaseInstaller()
		{
		}
		
		public bool RunInstaller()
		{
			// checkDatabase runs only after checkPostgresql succeeds, since it needs a working
			// server to connect to.
			if(!checkPostgresql()) return false;
			if(!checkDatabase()) return false;
			return true;
		}
		
		private bool checkPostgresql()
		{
			// When the configured server is one where no local PostgreSQL is expected, there is
			// nothing to set up here.
			if(!PGServerInformation.ShouldPostgresExist(VelvoVex.ClientSettings.Server)) return true;
			PGServerInformation pgCheck;
			// Without a Windows service manager (Mono) there is no service to set up: the server this machine runs is used as it is.
			try { pgCheck = new PGServerInformation(); } catch (NotImplementedException) { return true; }
			
			// A set QuickSetupFlag means the server was already initialised, so setup is skipped.
			if(pgCheck.QuickSetupFlag)
			{
				return true;
			}
			else
			{
				// Without admin rights, ensureRunningAsAdmin either starts an elevated copy or
				// exits the application; either way setup stops here.
				if(!ensureRunningAsAdmin()) 
					return false;

				UpdateMessage updDlg = new UpdateMessage();
				updDlg.Label1 = VelvoVex.Language.GetText("init-local-db", "Initialising Local Database.");
				updDlg.Label2 = VelvoVex.Language.GetText("plese-wait", "Please wait...");
				try
				{
					updDlg.Show();
					Application.DoEvents();
					
					string pgDirectory = GetPostgresqlDirectory();
					
					PGSetup instPg = new PGSetup(pgDirectory);
					instPg.RunSetup();
					
					// The flag is read again after the setup and a ten-second wait, and setup
					// counts as successful only if it is now set.
					System.Threading.Thread.Sleep(10000);
					if(pgCheck.QuickSetupFlag)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				catch (Exception ex)
				{
					string caption = "Zenvavia Initial Setup";
	                string msg = "An error occurecd while trying to setup postgresql";
					msg += "\r\n\r\n";
					msg += VelvoVex.Language.GetText("err.pls_contact_support", "Please contact support either at % or by calling % ", TM.Settings.tmSettings.SupportEmail, TM.Settings.tmSettings.SupportTel);				
					VelvoVex.Controls.MessageBox.rrErrorBox.Show(msg, caption, ex, TM.Settings.tmSettings.ClientID);
					tmError.Log(ex, caption + " - Postgresql");
					return false;
				}
				finally
				{
					// The progress dialog is closed on every path, including the returns above,
					// and DoEvents lets the screen repaint before the next step.
					updDlg.Close();
					Application.DoEvents();
				}
								
			}
		}

		/// <summary>
		/// Probes in order: a PostgreSQL folder next to the application folder, then the two fixed
		/// install paths. The last path is returned without checking that it exists, so PGSetup
		/// receives it even when it is absent.
		/// </summary>
		private string GetPostgresqlDirectory()
		{ 
			// first check for shared directory
			string pgDirectory = Application.StartupPath;
			pgDirectory = System.IO.Directory.GetParent(pgDirectory).FullName;
			pgDirectory = Path.Combine(pgDirectory, "PostgreSQL");
			if(Directory.Exists(pgDirectory)) return pgDirectory;
			
			// now check for single user version in x86 folder on 64 bit machines
			pgDirectory = @"C:\Program Files (x86)\VelvoVex\PostgreSQL";
			if(Directory.Exists(pgDirectory)) return pgDirectory;
			
			// finally check for single user version
			pgDirectory = @"C:\Program Files\VelvoVex\PostgreSQL";
			return pgDirectory;
		}

		private bool ensureRunningAsAdmin()
		{
			if(OperatingSystemInfo.IsAdmin()) return true;
			
			string caption = TM.Settings.tmSettings.ServiceProductName + " Setup";
			string msg = TM.Settings.tmSettings.ServiceProductName + " needs to initialise it's local database.";
			msg += "\r\n";
			msg += "This requires Administrator privileges.";
			msg += "\r\n";
			msg += "\r\n";
			// On Vista the user may restart elevated; answering Yes starts the elevated copy and
			// returns false here without the Application.Exit call below, while No falls through
			// to it.
			if(OperatingSystemInfo.IsVista)
			{
                msg += "Click yes to restart " + TM.Settings.tmSettings.ServiceProductName;
				msg += " with required privileges.";
				rrDialogResult result = rrMessageBox.Show(msg, caption, Buttons.YesNo);
				if(result == rrDialogResult.Yes)
				{
					OperatingSystemInfo.RestartElevated();
					return false;
				}
			}
			else
			{
				msg += "Please log on as an Administrator to run " + TM.Settings.tmSettings.ServiceProductName;
				msg += " for the first time.";
				System.Windows.Forms.MessageBox.Show(msg, caption);
			}
			
			Application.Exit();
			return false;
		}
		
		private bool checkDatabase()
		{
			UpdateMessage updDlg = null;
			try 
			{				
				string server = VelvoVex.ClientSettings.Server;				
				string database = VelvoVex.ClientSettings.Database;
								
				bool databaseExists = false;
				bool tablesExist = false;
				bool dbaUserExists = false;
				bool webUserExists = false;
				
				string scriptFile = Path.Combine(Application.StartupPath, "db");
				scriptFile = Path.Combine(scriptFile, DbFileName);
				VelvoVex.Encryptor encrypt = new VelvoVex.Encryptor();
				byte[] pass = VelvoVex.CommonFunctions.Base8StringToByte(pgPassword);
				SqlConnection PgCon;
				
				EventLog.LogEvent("Check if Database exists");
				PgCon = new SqlConnection(false);
				try
				{
					try
					{
						// Connects as postgres to template1, which exists even before the
						// application database does. If the current password fails, the older one
						// is tried; pass then holds the password that connected, or the current
						// one after the dialog, and is reused for later postgres connections.
						PgCon.Connect(pgUser, encrypt.Decrypt(pass), server, tmpDatabase, 30);	
					}
					catch(Exception ex)
					{
						EventLog.LogEvent("Failed to connect to database.");
						EventLog.LogEvent(ex.Message);
						pass = VelvoVex.CommonFunctions.Base8StringToByte(pgPasswordOld);
						PgCon.Connect(pgUser, encrypt.Decrypt(pass), server, tmpDatabase, 0);	
					}
				}
				catch
				{
					// When neither password connects, frmConnect is given the current password and
					// fills PgCon by reference; when it reports failure through isOk, the check
					// ends with false.
					bool isOk;
					pass = VelvoVex.CommonFunctions.Base8StringToByte(pgPassword);
					frmConnect conform = new frmConnect(pgUser, encrypt.Decrypt(pass), tmpDatabase, server, ref PgCon, out isOk);
					if(!isOk) return false;
				}	
			
				dbaUserExists = checkUserExists(PgCon, rrDbaUser);
				webUserExists = checkUserExists(PgCon, rtWebUser);
				databaseExists = checkDatabaseExists(PgCon, database);
				// Tables can only be listed from inside the target database, so the connection is
				// reopened there when it exists.
				if(databaseExists)
				{
					PgCon.Close();
					PgCon.Connect(pgUser, encrypt.Decrypt(pass), server, database, 0);	
					tablesExist = checkDatabaseHasTables(PgCon);
				}
				PgCon.Close();
				
				// Returns early only when all four checks pass; any missing piece sends control on
				// to create it.
				if(databaseExists)
				{
					if(tablesExist)
					{
						if(dbaUserExists)
						{
							if(webUserExists)
							{
								return true;
							}
						}
					}
				}
				
				string logFileName = "tm-setup-database-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
				string logFileDir = Path.Combine(Application.StartupPath, "Log");
				if(!Directory.Exists(logFileDir)) Directory.CreateDirectory(logFileDir);
				string logFile = Path.Combine(logFileDir, logFileName);
				// Later events go to a new log file started with this prefix in the Log folder.
				EventLog.StartNewLogFile("tm-setup-database", logFileDir);
				EventLog.LogEvent("Continue setting up database...");
				updDlg = new UpdateMessage();
				updDlg.Label1 = VelvoVex.Language.GetText("create-local-db", "Creating Local Database.");
				updDlg.Label2 = VelvoVex.Language.GetText("please-wait", "Please wait...");
				updDlg.Show();
				Application.DoEvents();
				
				// The rr_dba role is created first, through the postgres superuser, because the
				// database, the web role and the script below are all created as rr_dba.
				if(!dbaUserExists)
				{
					EventLog.LogEvent("Create rr_dba User");
					DatabaseAdministration databaseAdministration = new DatabaseAdministration(server, pgUser, encrypt.Decrypt(pass), true);
					pass = VelvoVex.CommonFunctions.Base8StringToByte(rrDbaPassword);
					databaseAdministration.CreateUser(rrDbaUser, encrypt.Decrypt(pass), true, true);
					databaseAdministration.Disconnect();
				}
				
				// One connection as rr_dba serves both steps; e.g. with the database present but
				// rt_web missing, only CreateUser runs.
				if(!databaseExists || !webUserExists)
				{
					pass = VelvoVex.CommonFunctions.Base8StringToByte(rrDbaPassword);
                    DatabaseAdministration databaseAdministration = new DatabaseAdministration(server, rrDbaUser, encrypt.Decrypt(pass), true);
					if(!databaseExists)
					{
						EventLog.LogEvent("Create rt_web_local Database");
						databaseAdministration.CreateNewDatabase(database);
					}
					if(!webUserExists)
					{
						EventLog.LogEvent("Create rt_web user");
						pass = VelvoVex.CommonFunctions.Base8StringToByte(rtWebPassword);
						databaseAdministration.CreateUser(rtWebUser, encrypt.Decrypt(pass), false, false);
					}
					databaseAdministration.Disconnect();
				}
				
				// The schema script runs only when the public schema had no tables, so it is not
				// re-run against a populated database.
				if(!tablesExist)
				{
					EventLog.LogEvent("Run Database Setup Script");
					EventLog.LogEvent(scriptFile);
					pass = VelvoVex.CommonFunctions.Base8StringToByte(rrDbaPassword);
					VelvoVex.Tools.SqlScript.Executor scriptRunner = new VelvoVex.Tools.SqlScript.Executor(database, server, rrDbaUser, encrypt.Decrypt(pass));
					scriptRunner.RunScript(scriptFile);
					scriptRunner.Close();
				}
				
				// Reached only when some check failed, so the upgrader never runs on an install
				// where everything already existed.
				pass = VelvoVex.CommonFunctions.Base8StringToByte(rrDbaPassword);
				PgCon = new SqlConnection(false);
				PgCon.Connect(rrDbaUser, encrypt.Decrypt(pass), VelvoVex.ClientSettings.Server, database, 0);

				EventLog.LogEvent("Run Database Upgrade Script");
				DatabaseUpgrader du = new DatabaseUpgrader(PgCon);
				du.RunUpgrade();
				
				// First-time configuration runs only for a newly created database or schema, not
				// when just a role was missing.
				if(!databaseExists || !tablesExist)
				{
					EventLog.LogEvent("Run Setup Server Function");
					string sql = "SELECT sys_reset_company_config()";
					PgCon.ExecuteNoReturn(sql);

					sql = "select sys_set_web_live()";
					PgCon.ExecuteNoReturn(sql);

					EventLog.LogEvent("skin=" + TM.Settings.tmSettings.AppSkin);
					// The function name is built from the skin: for example, ApplicationSkins.AA
					// produces SELECT sys_set_server_aa().
					sql = "SELECT sys_set_server_" + GetServerSetupFunction(TM.Settings.tmSettings.AppSkin);
					sql += "()";
					
					PgCon.ExecuteNoReturn(sql);

					// The three proxy settings are blanked after setup.
					sql = "UPDATE flags SET value = '' WHERE name = 'ict_proxy_password'";
					PgCon.ExecuteNoReturn(sql);

					sql = "UPDATE flags SET value = '' WHERE name = 'ict_proxy_user'";
					PgCon.ExecuteNoReturn(sql);

					sql = "UPDATE flags SET value = '' WHERE name = 'ict_proxy_server'";
					PgCon.ExecuteNoReturn(sql);

				}

				PgCon.Close();
				return true;

			}
			catch(Exception ex)
			{
				string caption = "Zenvavia Initial Setup";
                string msg = "An error occurecd while trying to setup local database";
				msg += "\r\n\r\n";
				msg += VelvoVex.Language.GetText("err.pls_contact_support", "Please contact support either at % or by calling % ", TM.Settings.tmSettings.SupportEmail, TM.Settings.tmSettings.SupportTel);
				VelvoVex.Controls.MessageBox.rrErrorBox.Show(msg, caption, ex, TM.Settings.tmSettings.ClientID);
				tmError.Log(ex, caption + " - Database");
				return false;
			}
			finally
			{
				// updDlg is null until the creation stage starts, so failures during the checks
				// have no dialog to close.
				if(updDlg != null)
				{
					updDlg.Close();
					Application.DoEvents();
				}
			}
		}
		
		/// <summary>
		/// Maps the configured skin to the suffix of a sys_set_server_ function in the database.
		/// </summary>
		private string GetServerSetupFunction(TM.Settings.ApplicationSkins skin)
		{
			switch(skin)
			{
				case TM.Settings.ApplicationSkins.AA: return "aa";
                case TM.Settings.ApplicationSkins.Abbey: return "abbey";
                case TM.Settings.ApplicationSkins.SYMERIO: return "symerio";
                case TM.Settings.ApplicationSkins.Fellows_Dorvolix: return "fw";
                case TM.Settings.ApplicationSkins.Zalrivex: return "zalrivex";
                case TM.Settings.ApplicationSkins.ZalroVia: return "zalrovia";
                case TM.Settings.ApplicationSkins.Selmedor: return "selmedor";
                case TM.Settings.ApplicationSkins.Braritia: return "braritia";
                case TM.Settings.ApplicationSkins.NorteRa: return "nortera";
                case TM.Settings.ApplicationSkins.Man: return "man";
                case TM.Settings.ApplicationSkins.Bradeto: return "bradeto";
                case TM.Settings.ApplicationSkins.Seldezo: return "seldezo";
                case TM.Settings.ApplicationSkins.Fenbedor: return "fenbedor";
                case TM.Settings.ApplicationSkins.Recovery: return "rec";
                case TM.Settings.ApplicationSkins.Jalberex: return "jalberex";
                case TM.Settings.ApplicationSkins.WELTAVIK: return "weltavik";
                case TM.Settings.ApplicationSkins.RHACS: return "rhacs";
                case TM.Settings.ApplicationSkins.NORTERO: return "nortero";
                case TM.Settings.ApplicationSkins.Norrolia: return "norrolia";
                case TM.Settings.ApplicationSkins.PeldaTor: return "peldator";
                case TM.Settings.ApplicationSkins.Veltalix: return "veltalix";
				// Any skin not listed uses the velvovex setup function.
				default: return "velvovex";
			}	
		}
		
		/// <summary>
		/// Doubles each single quote so names stay inside the SQL literal.
		/// </summary>
		private static string sqlQuote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		/// <summary>
		/// Any returned row counts as existing; the reader is closed before returning, as the same
		/// connection runs the next check.
		/// </summary>
		private bool checkUserExists(SqlConnection sqlCon, string username)
		{
			string sql;
			rrDbDataReader dr;
			bool userExists = false;
			sql = "SELECT * FROM pg_user WHERE usename = '" + sqlQuote(username) + "'";
			dr = sqlCon.Query(sql);
			if(dr.Read())
			{
				userExists = true;
			}
			dr.Close();
			return userExists;
		}
		
		private bool checkDatabaseExists(SqlConnection sqlCon, string database)
		{
			string sql;
			rrDbDataReader dr;
			bool exists = false;
			sql = "SELECT datname FROM pg_database WHERE datname = '" + sqlQuote(database) + "'";
			dr = sqlCon.Query(sql);
			if(dr.Read())
			{
				exists = true;
			}
			dr.Close();
			return exists;
		}
		
		/// <summary>
		/// True as soon as the public schema holds at least one table of any name.
		/// </summary>
		private bool checkDatabaseHasTables(SqlConnection sqlCon)
		{
			string sql;
			rrDbDataReader dr;
			bool exists = false;
			sql = "SELECT * FROM pg_tables WHERE schemaname = 'public'";
			dr = sqlCon.Query(sql);
			if(dr.Read())
			{
				exists = true;
			}
			dr.Close();
			return exists;
		}
		
	}
}
