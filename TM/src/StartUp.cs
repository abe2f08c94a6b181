/*
 * Starts the desktop client: Main fills the shared ClientSettings values, loads colours and
 * language text, reads command-line switches, then shows a splash form that gets this StartUp
 * object and reports whether to go on. A login loop then either picks a company or makes sure the
 * local database is set up, chooses admin or sign-in mode, and shows that mode's main form,
 * passing it the Linkage and SyncState held here. Helper methods connect to the local database and
 * run the version, sync and membership checks. Other helpers open one-off tools such as the
 * internet settings form and the system menu. Whatever path is taken, Main ends the process
 * through Environment.Exit(0).
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls;
using VelvoVex.Controls.MessageBox;
using TM.Server;
using TM.Settings;
using TM.Synchroniser;
using TM.Synchroniser.Sync;
using TM.Synchroniser.Setup;
using TM.Admin;
using System.ServiceProcess;

using TM.SignIn;
using VelvoVex.Tools;

namespace TM
{
	public class StartUp
	{
		/// <summary>
		/// Application version handed to ClientSettings.AppVersion and shown by the -v switch.
		/// </summary>
		internal static System.Version version = new System.Version( 2, 3, 3, 0 );

		/// <summary>
		/// Lowest database structure version CheckDatabaseVersion accepts; an older stored value
		/// makes it run DatabaseUpgrader.
		/// </summary>
		internal static System.Version minDbVersion = new System.Version( 0, 3, 24 );

		/// <summary>
		/// Lowest language dictionary version CheckLanguageVersion accepts before it runs
		/// LangDictionaryUpgrader.
		/// </summary>
		internal static System.Version minLangVersion = new System.Version( 0, 0, 6 );

		internal const string appName = "Zenvavia.NET";
		/// <summary>
		/// Local database link exposed as L; it stays null until SetupLocalDatabaseConnection
		/// succeeds, and Main closes its connection at exit when it is set.
		/// </summary>
		internal Linkage l = null;
		internal const string dbName = "rt_web_local";
		internal const string release = "20071211-0935";

		internal const string dbaUserName = "rt_web";
		/// <summary>
		/// Kept in the encoded form that SetupLocalDatabaseConnection turns into bytes with
		/// Base8StringToByte and passes through Encryptor.Decrypt before connecting.
		/// </summary>
		internal const string dbaPassword = "ENCRYPTED_DBA_PASSWORD_PLACEHOLDER";

		/// <summary>
		/// Also the process name CheckOtherZenvaviaInstances searches for and the title text put in
		/// the language cache.
		/// </summary>
		internal const string RegKeyProductName = "Zenvavia";

		/// <summary>
		/// Set by command-line switches in LoadStatupOptions; when both the admin and kiosk
		/// switches are given, Main picks admin mode.
		/// </summary>
		internal bool KioskMode = false;
		internal bool AdminMode = false;
		/// <summary>
		/// Makes RunSyncRequiredCheck run a required sync directly instead of showing the must-sync
		/// form.
		/// </summary>
		internal bool SilentStartup = false;
		internal bool StartOffline = false;
		internal const bool	LogSql = false;

		internal frmSplash SplashForm = null;

		const string regLanguage = "Language";
		const string regLangDebug = "LangDebug";
		const string regLangAddToDb = "LangAddToDb";
		const string regLangShowToken = "LangShowToken";
		const string regColourSchemeDebug = "ColourDebug";

		/// <summary>
		/// Created only by StartSynchroniser when the sync interval is positive; Main stops it
		/// after the login loop when it exists.
		/// </summary>
		internal Scheduler scheduler;
		internal SynchroniserStatus syncstate;

		public StartUp()
		{
		}

		public Linkage L
		{
			get
			{
				return l;
			}
			set
			{
				l = value;
			}
		}

		public SynchroniserStatus SyncState
		{
			get
			{
				return syncstate;
			}
			set
			{
				syncstate = value;
			}
		}

		public static Version MinDatabaseVersion
		{
			get
			{
				return minDbVersion;
			}
		}

		[STAThread]
		static void Main(string[] args)
		{
			bool ok = true;

			try
			{
				StartUp startUp;

				Application.EnableVisualStyles();
				Application.DoEvents();

				startUp = new StartUp();
				startUp.LoadColourScheme();

				// These shared settings must be filled first, because SetupLocalDatabaseConnection
				// reads Database, sDBAUser and sDBAPass from ClientSettings.
				ClientSettings.AppName = appName;
				ClientSettings.AppVersion = version;
				ClientSettings.AppRelease = release;
				ClientSettings.Database = dbName;

				ClientSettings.sDBAUser = dbaUserName;
				ClientSettings.sDBAPass = dbaPassword;
				ClientSettings.RegKeyProductName = RegKeyProductName;
				ClientSettings.LogSQL = LogSql;
				// The icon is read from the startup folder; if the file cannot be loaded the
				// constructor throws, and the general catch below reports the error before the
				// process exits.
				ClientSettings.AppIcon =  new System.Drawing.Icon( Application.StartupPath + @"\Zenvavia.ico" );
				
				tmSettings.GetSkin();

				ClientSettings.CheckDevMode(dbName);

				startUp.LoadLanguageOptions();

				// Load the startup parameters / startup mode
				ok = startUp.LoadStatupOptions(args);	// Load parameters from the command line
				// A false result means a one-shot switch such as -v, help, -i or -sys has already
				// done its work, so startup stops here; the finally block still exits the process.
				if (!ok) { return; }

				new frmSplash(startUp, out ok);			// Check offline mode and setup local database
				if (!ok) {	return;	}

				ClientSettings.AttemptLogin = true;
				// Each pass clears AttemptLogin first, so the loop runs again only if the flag is
				// true again once the chosen mode's form has closed.
				while (ClientSettings.AttemptLogin)
				{
					ClientSettings.AttemptLogin = false;

					// Multi-company installs pick a company and run its checks; otherwise the
					// single local database must be set up. A failure on either path ends startup.
					if (tmSettings.IsMultiCompany(startUp.L))
					{
						// Multi-Comany Version...
						if (!startUp.SelectCompany()) 
						{ 
							return; 
						}
					} 
					else 
					{
						if (!startUp.CheckLocalDbIsSetup()) 
						{ 
							return; 
						}
					}

					// Which mode? admin or Sign-In
					AppMode mode;

					// Switches win over asking: admin beats kiosk, and with neither switch the
					// frmMode dialog supplies the mode.
					if (startUp.AdminMode)
					{
						mode = AppMode.Admin;
					}
					else if (startUp.KioskMode)
					{
						mode = AppMode.SignIn;
					}
					else
					{
						new frmMode(out mode);
					}

					tmSession.ApplicationMode = mode;
					Console.WriteLine("");
					Console.WriteLine("MODE: " + mode.ToString());

					// Handlind the menu mode...
					switch (mode)
					{
						case AppMode.SignIn:
							startUp.LoadSignInMode();
							break;

						case AppMode.Admin:
							startUp.LoadAdminMode();
							break;

						// None loads no form; the loop then ends unless AttemptLogin was set
						// again.
						case AppMode.None:
							break;
					}	// switch (mode)
				}	// while (ClientSettings.AttemptLogin)

				// scheduler is still null when no mode form started the synchroniser or the sync
				// interval was not positive.
				if (startUp.scheduler != null) 
				{ 
					startUp.scheduler.Stop(); 
				}
				
				if (startUp.L != null)
				{
					startUp.L.SqlCon.Close();
				}
			}
			catch (rrSQLException SqlException)
			{
				string[] msgText = new string[8];
				msgText[0] = SqlException.Method;
				msgText[1] = "";
				msgText[2] = SqlException.SQL;
				msgText[3] = "";
				msgText[4] = SqlException.Message;
				msgText[5] = "";
				msgText[6] = SqlException.StackTrace;
				msgText[7] = SqlException.Source;

				ClientSettings.Log.LogEvent("");
				ClientSettings.Log.LogEvent("***********************************");
				ClientSettings.Log.LogEvent("Error @ Application start: rrSQLException");
				ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(SqlException));
				ClientSettings.Log.LogEvent("***********************************");
				
				rrMessageBox.Show(msgText, "Error @ Application start: rrSQLException");

				tmError.Log(SqlException, "StartUp.Main");
			}
			catch (Exception e)
			{
				string[] msgText = new string[5];
				msgText[0] = e.Message;
				msgText[1] = "";
				msgText[2] = e.StackTrace;
				msgText[3] = "";
				msgText[4] = e.Source;

				ClientSettings.Log.LogEvent("");
				ClientSettings.Log.LogEvent("***********************************");
				ClientSettings.Log.LogEvent("Error @ Application start: Exception");
				ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
				ClientSettings.Log.LogEvent("***********************************");
				
				rrMessageBox.Show(msgText, "Error @ Application start : Exception");

				tmError.Log(e, "StartUp.Main");
			}
			finally
			{
				// Runs on every path, including the early returns inside the try, so the process
				// always ends with exit code 0, even after an error.
				Environment.Exit(0);
			}
		}

		// *************************************************************************************
		// Load the startup options from the command line
		internal bool LoadStatupOptions(string[] args)
		{
			// Switches are matched exactly and case-sensitively in order, and unknown text is
			// ignored. Flag switches keep scanning, while each action switch returns false at
			// once, so later arguments are never read; for example, args -k -v set KioskMode, show
			// the version box and stop startup.
			foreach (string arg in args)
			{
				switch (arg)
				{
					case "-a":
					case "/a":
						this.AdminMode = true;
						Console.Out.WriteLine("Admin Mode");
						break;

					case "-s":
					case "/s":
						this.SilentStartup = true;
						Console.Out.WriteLine("Silent Startup");
						break;

					case "-k":
					case "/k":
						this.KioskMode = true;
						Console.Out.WriteLine("Kiosk Mode");
						break;

					case "-v":
					case "/v":
						string[] msgText = new string[4];
						msgText[0] = ClientSettings.AppName + " Version:";
						msgText[1] = "";
						msgText[2] = "Version\t: " + ClientSettings.AppVersion.ToString();
						msgText[3] = "Release\t: " + ClientSettings.AppRelease;

						rrMessageBox.Show(msgText);
						return false;

					case "/?":
					case "help":
					case "--help":
					{
						string skin = RegistrySettings.GetValue("Skin");

						string helpFile;
						string lang = RegistrySettings.GetValue(regLanguage);
						// An unset or LOCAL language falls back to the three-letter name of the
						// current culture. Only DEU picks the German help file; any other language
						// gets an English file chosen by skin, with a default file for any skin
						// not listed.
						if (lang == "LOCAL" || lang == string.Empty)
						{
							lang = Application.CurrentCulture.ThreeLetterISOLanguageName;
						}

						if (lang == "DEU")
						{
							helpFile = "tm.help.deu.tm.chm";
						}
						else
						{
							switch (skin)
							{ 
								case "DAF":
									helpFile = "tm.help.eng.daf.chm";
									break;

								case "Mercedes":
									helpFile = "tm.help.eng.mb.chm";
									break;

								default:
									helpFile = "tm.help.eng.tm.chm";
									break;
							}
						}

						tmFunctions.LoadHelp(helpFile);

						return false;
					}

					case "-i":
					case "/i":
					{
						// Connect to the DB
						LoadBaseRegistry.LoadAllBaseRegistryInfo();

						// Connects without offering the connect form; if that fails, a message is
						// shown and the settings form is skipped.
						if (SetupLocalDatabaseConnection(null, false))
						{
							// Load Languge
							Language.IntialiseLanguage(this.L);
							tmSettings.LoadInternetConnectionFlags(this.L.SqlCon);

							// Show the connection dialog...
							InternetSettingsForm frm = new InternetSettingsForm(this.l);
							frm.StartPosition = FormStartPosition.CenterScreen;
							frm.ShowInTaskbar = true;
						
							// Set the main application to the system menu...
							L.MainForm = frm;

							frm.ShowDialog();
						}
						else
						{
							rrMessageBox.Show(Language.GetText("st.fail.ict", "Failed to load Internet Connection Settings"), tmSettings.ServiceProductName);
						}

						return false;
					}

					// Opens the system menu tool instead of the normal application and stops
					// startup afterwards.
					case "-sys":
					case "/sys":
						LoadSystemMenu();
						return false;
				}
			}

			return true;
		}

		// *************************************************************************************
		// Load the Admin Mode dialog and application
		public void LoadAdminMode()
		{
			bool res = false;

			ClientSettings.Log.LogEvent("Load Admin Mode");
		
			string strUserName = null;

			// Admin/Edit Zenvavia Login (Get Password)
			new TM.Admin.frmLogin(this.L, ref res, ref strUserName);
			
			// res and strUserName come back by ref from the login form; only a true res opens the
			// admin window, otherwise the method returns to Main's loop.
			if (res)
			{
				// Admin Program
				TM.Admin.frmMain frm = new TM.Admin.frmMain(this.l, this.SyncState);
				// The form is registered in both ClientSettings and the Linkage before the
				// synchroniser starts; ShowDialog then blocks until the admin window closes.
				ClientSettings.MainForm = frm;
				L.MainForm = frm;

				this.StartSynchroniser();

				ClientSettings.Log.LogEvent("-----------------------------------------------");
				ClientSettings.Log.LogEvent("App User Name  = " + ClientSettings.UserName);
				ClientSettings.Log.LogEvent("Soap User Name = " + tmCompany.SoapUser);
				ClientSettings.Log.LogEvent("-----------------------------------------------");

				frm.WindowState = FormWindowState.Maximized;
				frm.ShowDialog();
			}
		}

		// *************************************************************************************
		// Load the Sign-In Mode dialog and application
		public void LoadSignInMode()
		{
			ClientSettings.Log.LogEvent("Load Sign In Mode");

			// No login form runs in this mode; a fixed user name is recorded instead.
			ClientSettings.UserName = "SignIn";

			// Sign-In King Program
			DisplaySettings.InitiateDisplaySettings();

			frmMenu frm = new frmMenu(this.L, this.SyncState);
			ClientSettings.MainForm = frm;
			L.MainForm = frm;

			this.StartSynchroniser();
			frm.ShowDialog();
		}

		// *************************************************************************************
		// Connect to the local database
		internal bool SetupLocalDatabaseConnection(Form fMain)
		{
			// Overload that offers the interactive connect form when the first connection attempt
			// throws.
			return SetupLocalDatabaseConnection(fMain, true);
		}
		internal bool SetupLocalDatabaseConnection(Form fMain, bool showConnectForm)
		{
			ClientSettings.Log.LogEvent("Attempt to connect to the local database...");

			// A fresh Linkage is built on each call and copied into the l field only when a
			// connection is made, so a failed attempt leaves any earlier L untouched.
			Linkage l = new Linkage(fMain);
			// Assume no end user comments
			ClientSettings.FormsHaveNotes = false;
			l.SqlCon.Description = RegKeyProductName;

			bool ok;
			SqlConnection sqlCon;

			Encryptor enc = new Encryptor();
			byte[] pass = CommonFunctions.Base8StringToByte(ClientSettings.sDBAPass);

			try
			{
				ClientSettings.Log.LogEvent("database : " + ClientSettings.Database);
				ClientSettings.Log.LogEvent("server   : " + ClientSettings.Server);
				ClientSettings.Log.LogEvent("user     : " + ClientSettings.sDBAUser);

				// A false return without an exception goes straight to the failure path below,
				// without showing the connect form.
				if (l.SqlCon.Connect(
					ClientSettings.sDBAUser, 
					enc.Decrypt(pass), 
					ClientSettings.Server, 
					ClientSettings.Database,
					ClientSettings.DatabaseTimeout))
				{
					this.l = l;
					return true;
				}
			}
			catch (Exception e)
			{
				ClientSettings.Log.LogEvent("-----------------------------------");
				ClientSettings.Log.LogEvent("Local Database Connection failed");
				ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
				ClientSettings.Log.LogEvent("-----------------------------------");
				
				if (showConnectForm)
				{
					// The connect form works on the existing connection when L is already set,
					// otherwise on the new one; the new Linkage is adopted only when there was no
					// earlier one.
					sqlCon = (this.L != null) ? this.L.SqlCon : l.SqlCon;

					new frmConnect(
									ClientSettings.sDBAUser, 
									enc.Decrypt(pass), 
									ClientSettings.Database, 
									ClientSettings.Server, 
									ref sqlCon, out ok);

					if (ok)
					{
						if (this.L == null) { this.l = l; }
						return true;
					}
				}
			}

			ClientSettings.Log.LogEvent("Database Connection Failed!");
			return false;
		}

		void StartSynchroniser()
		{
			// A zero or negative SyncInterval means no scheduled sync and leaves scheduler as it
			// was; each call with a positive interval puts a new Scheduler in the field.
			int interval = this.SyncState.SyncInterval;
			if (interval > 0)
			{
				// Set up the Scheduler for Synchroniser
				this.scheduler = new Scheduler(SyncState);
				this.scheduler.Start();
			}
		}

		// *************************************************************************************
		// Check the local database is setup (or can be setup)...

		internal bool CheckLocalDbIsSetup()
		{
			// With no connection yet, the interactive overload is used so the user can correct the
			// connection details.
			if (this.L == null)
			{
				if (! SetupLocalDatabaseConnection(null)) 
				{ 
					return false; 
				}
			}
			
			SetupClient setupClient = new SetupClient(this.L.SqlCon, this.SyncState);
			
			string host = null;
			string companyName = null;
			string password = null;

			// Check that the database is set-up...
			if (!tmSettings.IsClientSetup(this.L))
			{
				// The Client needs to be setup, so get the details from the use and request setup from the web service...
				new frmSetupLogin(this.L, out host, out companyName, out password);

				if (host != null)
				{
					// The setup result is returned as is; base flags and tmSettings flags are
					// loaded only after a successful setup.
					bool ok = setupClient.RunSetup(host, companyName, password);
					if (ok)
					{
						LoadBaseFlags loadBaseFlags = new LoadBaseFlags(this.L);
						loadBaseFlags.LoadAllBaseFlagsInfo();
						tmSettings.LoadFlags(this.L);
					}

					return ok;
				}
				else
				{
					// User cancelled setup...
					return false;
				}
			}

			// A client that is already set up needs no further work.
			return true;
		}


		/// <summary>
		/// Shows the company chooser; for a chosen company it swaps the loaded company settings,
		/// then runs the sync-required, sync-overdue, membership and on-stop checks in that order.
		/// Closing without a choice, or a blocking check, returns false, which ends startup in
		/// Main.
		/// </summary>
		private bool SelectCompany()
		{
			TM.Admin.Forms.frmMultiCompany frmMulitCompany = new TM.Admin.Forms.frmMultiCompany(L, SyncState);
			frmMulitCompany.StartPosition = FormStartPosition.CenterScreen;
			frmMulitCompany.ShowDialog();
		
			if (frmMulitCompany.CompanySelected)
			{
				// Clear the current company settings
				tmCompany.Clear();

				// Load the new settings...
				tmCompany.Load(L.SqlCon, frmMulitCompany.CompanyCode);

				// Reset web service session objects...
				ws.ResetSessions();

				// Renew the sync settings...
				SyncState.RefershSettings();

				if (! RunSyncRequiredCheck()) { return false; }

				// Check for sync overdue
				SyncState.CheckSyncOverdue();

				RunRefreshMembershipState();
				if (! RunOnStopCheck()) { return false; }
				
				return true;
			}
			else
			{
				return false;
			}
		}

		internal bool CheckNewVerisonRequired()
		{
			// Offline clients skip the server version check and always continue.
			if ( SyncState.Offline ) { return true; }
			
			if (WebServerInfo.IsOlderThanRequiredVersion() )
			{
				frmNewVersionRequired req = new frmNewVersionRequired();
				req.ShowDialog();
				return false;
			}

			return true;
		}

		internal bool CheckNewVerisonRecommended()
		{
			bool toReturn = true;

			if ( SyncState.Offline ) { return true; }
			// Companies that opted out of updates are never prompted.
			if ( tmCompany.UpdateOptOut ) { return true; }

			// Only a version older than the minimum shows the update form, and its Continue value
			// decides whether startup goes on.
			if (WebServerInfo.IsOlderThanMinimumVersion())
			{
				WebServerInfo.GetLatestAvailableAppVersion();

				frmNewVersionAvailable rec = new frmNewVersionAvailable();
				rec.ShowDialog();
				
				toReturn = rec.Continue;
			}

			return toReturn;
		}

		public void CheckOtherZenvaviaInstances()
		{
			try 
			{
				Process currentProcess = Process.GetCurrentProcess();
				// Processes are matched by name against RegKeyProductName; when more than one is
				// found, each one except the current process is killed.
				Process[] processes = Process.GetProcessesByName(RegKeyProductName);

				if (processes.Length > 1) 
				{
					foreach (Process process in processes) 
					{
						if (process.Id != currentProcess.Id) 
						{
							process.Kill();
						}
					}
				}
			}
			catch (Exception e) 
			{
				ClientSettings.Log.LogEvent("Error Clearing previous instances");
				ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
			}
		}

		public bool CheckDatabaseVersion()
		{
			Flags flags = new Flags(this.L);
			string sDbStructureVersion = String.Empty;
			Version dbStructureVersion;
			Version TMminDbVersion = minDbVersion;

			// Check that the database is up to date....
			sDbStructureVersion = flags.GetFlag("db_structure_version");

			// An empty flag means no readable version, so the method returns false rather than
			// attempting an upgrade.
			if (sDbStructureVersion == string.Empty)
			{
			
				string msg = Language.GetText("chkdb.cantgetversion", "Cannot determine the version of the current database!");

				tmError.Log(new Exception("Cannot determine the version of the current database!"), "CheckDatabaseVersion");

				ClientSettings.Log.LogEvent(msg);
				rrMessageBox.Show(msg);

				return false;
			}

			dbStructureVersion = CommonFunctions.GetVersion(sDbStructureVersion);

			// Example: if the stored flag gives version 0.3.20, that is below 0.3.24, so
			// DatabaseUpgrader runs, and the flag is then read again and must no longer be below
			// the minimum.
			if (dbStructureVersion < TMminDbVersion)
			{
				DatabaseUpgrader upgrader = new DatabaseUpgrader(this.L.SqlCon);

				if (!upgrader.RunUpgrade())
				{
					string msg = Language.GetText("chkdb.upgfail", "Database upgrade failed!");
					msg += "\r\n\r\n";
					if (upgrader.Error != null)
					{
						msg += upgrader.Error.Message;
					}
					
					tmError.Log(new Exception(msg), "RunDatabaseUpdrage");
					rrErrorBox.Show(msg, appName, upgrader.Error, TM.Settings.tmSettings.ClientID);

					return false;
				}

				// Reading the flag again confirms that the upgrade actually raised the stored
				// version; an upgrade that reports success but leaves it low still returns false.
				sDbStructureVersion = flags.GetFlag("db_structure_version");
				dbStructureVersion = CommonFunctions.GetVersion(sDbStructureVersion);

				if (dbStructureVersion < TMminDbVersion)
				{
					tmError.Log(new Exception("Database out of date!"), "ConfirmDatabaseUpdrage");
					rrMessageBox.Show(Language.GetText("chkdb.outofdate", "Database out of date!"));

					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Check that the language databse structure is the right version
		/// </summary>
		public bool CheckLanguageVersion()
		{
			Flags flags = new Flags(this.L);
			string sVersion = String.Empty;
			Version version;
			Version v = TM.StartUp.minLangVersion;

			// Check that the language dictionary is up to date....
			sVersion = flags.GetFlag("lang_dictionary_version");

			if (sVersion == string.Empty)
			{
			
				string msg = VelvoVex.Language.GetText("chklang.cantgetversion", "Cannot determine the version of the languge dictionary!");

				tmError.Log(new Exception("Cannot determine the version of the languge dictionary!"), "CheckLanguageVersion");

				VelvoVex.ClientSettings.Log.LogEvent(msg);
				rrMessageBox.Show(msg);

				return false;
			}

			version = CommonFunctions.GetVersion(sVersion);

			// Same pattern as CheckDatabaseVersion, checked against minLangVersion, with the
			// upgrader given the whole Linkage instead of only its connection.
			if (version < v)
			{
				LangDictionaryUpgrader upgrader = new LangDictionaryUpgrader(this.L);

				if (!upgrader.RunUpgrade())
				{
					string msg = VelvoVex.Language.GetText("chklang.upgfail", "language upgrade failed!");
					msg += "\r\n\r\n";
					if (upgrader.Error != null)
					{
						msg += upgrader.Error.Message;
					}
					
					tmError.Log(new Exception(msg), "RunLanguageUpdrage");

					rrErrorBox.Show(msg, appName, upgrader.Error, TM.Settings.tmSettings.ClientID);

					return false;
				}

				sVersion = flags.GetFlag("lang_dictionary_version");
				version = CommonFunctions.GetVersion(sVersion);

				if (version < v)
				{
					tmError.Log(new Exception("Database out of date!"), "ConfirmDatabaseUpdrage");

					rrMessageBox.Show(VelvoVex.Language.GetText("chklang.outofdate", "Language dictionary out of date!"));

					return false;
				}
			}

			return true;
		}
		
		public void SetDefaultServiceDetails()
		{
			try
			{
				// The function name is built from the skin: a skin whose name is Abc, for
				// instance, gives SELECT sys_set_server_abc(); a skin without a matching function
				// only produces a logged error.
				string sql = "SELECT sys_set_server_";
					   sql += tmSettings.AppSkin.ToString().ToLower();
					   sql += "()";
					   
				this.L.SqlCon.ExecuteNoReturn(sql);
			}
			catch (Exception e)
			{
				// Not a critical error, so don't warn the user.
				tmError.Log(e, "Startup.SetDefaultServiceDetails()");
			}
		}

		#region System menu
		void LoadSystemMenu()
		{
			VelvoVex.LoadBaseRegistry.LoadAllBaseRegistryInfo();

			// The connection result is ignored: when no connection exists, language and flag
			// loading are skipped, but the menu still opens with whatever L holds once access is
			// granted.
			SetupLocalDatabaseConnection(null, false);

			if ( L != null )
			{
				// Load Languge
				VelvoVex.Language.IntialiseLanguage(this.L);
				TM.Settings.tmSettings.LoadFlags(L);
			}
			
			if (! GetSystemAccess()) { return; }

			frmSystem frmSystemMenu = new frmSystem(this.L);
			frmSystemMenu.StartPosition = FormStartPosition.CenterScreen;
			frmSystemMenu.ShowInTaskbar = true;

			// Set the main application to the system menu...
			if ( L != null )
			{
				L.MainForm = frmSystemMenu;
			}

			frmSystemMenu.ShowDialog();
		}

		// Get access to the system menu
		bool GetSystemAccess()
		{
			// frmSystemCode reports through its out parameter whether access is granted; false
			// ends LoadSystemMenu without showing the menu.
			bool acc = false;
			new frmSystemCode(out acc);
			return acc;
		}
		#endregion

		// *************************************************************************************
		// Load Language Dictionary
		
		private void LoadLanguageOptions()
		{
			ClientSettings.Log.LogEvent("Load Language Options");

			// DEU is the only language added to the list here; the debug, show-token and
			// add-to-database switches come from registry booleans.
			Language.AddToLanguageList("DEU");
			Language.LanguageOn = true;
			Language.LanguageDebug = RegistrySettings.GetBoolean(regLangDebug);
			Language.ShowToken = RegistrySettings.GetBoolean(regLangShowToken);
			Language.LanguageAddToDatabase = RegistrySettings.GetBoolean(regLangAddToDb);

			string language = RegistrySettings.GetValue(regLanguage);
			// The registry language value is passed as stored, so an empty or unset value is left
			// for Language.SetLanguage to handle.
			Language.SetLanguage(language);

			string path = Application.StartupPath + "\\tmlanguage.tmlang";
			// Tokens are loaded from the language file in the startup folder after the language is
			// set.
			Language.LoadTokensFromXml(path, true);

			// Cached title values supply the product name to language text.
			Language.AddToGlobalCache("site_title_full", RegKeyProductName);
			Language.AddToGlobalCache("site_title", RegKeyProductName);
			Language.AddToGlobalCache("site_owner", "Example Software Company");
		}

		private void LoadColourScheme()
		{
			// With the colour debug registry flag on, none of these overrides apply and rrColours
			// keeps its existing values.
			if (!RegistrySettings.GetBoolean(regColourSchemeDebug))
			{
				rrColours.ButtonBackgound = SystemColors.ControlLight;
				rrColours.FormBackground = SystemColors.ControlLight;
				rrColours.FormForeground = Color.Black;
				rrColours.Line = Color.Navy;

				rrColours.TextFont = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
			}
		}
		
		internal bool RunSyncRequiredCheck()
		{
			if ( SyncState.CheckSyncRequired())
			{
				bool ok = false;

				// Silent startup runs the synchroniser at once as a manual run and closes it,
				// while a normal start shows frmMustSync; either way a false result makes this
				// check return false.
				if (SilentStartup)
				{
					TM.Synchroniser.Synchroniser sync = new TM.Synchroniser.Synchroniser(this.L.SqlCon, SyncState);
					ok = sync.RunSynchroniser(RunBy.Manually, null, true);
					sync.Close();
				}
				else
				{
					new frmMustSync(L, SyncState, out ok);
				}

				if (!ok) { return false; }
			}

			return true;
		}		

		internal void RunRefreshMembershipState()
		{
			Console.WriteLine("Check membership");

			// Subscription status is refreshed only when online; offline starts skip the refresh.
			if (!SyncState.Offline)
			{
				SyncCompany syncCompany = new SyncCompany(L.SqlCon, l.SqlCon);
				syncCompany.RefreshSubscriptionStatus();
			}
		}

		internal bool RunOnStopCheck()
		{
			Console.WriteLine("Check subscrition status");

			bool back;

			OnStopStates stopState = tmSettings.CheckCompanyOnStop();
			
			// Only Non_Member shows frmOnStop, and a true back result returns false; every other
			// stop state passes.
			switch (stopState)
			{
				case OnStopStates.Non_Member:
					new frmOnStop(L, stopState, out back);
					if (back) { return false; }
					break;
			}

			return true;
		}
	}
}
