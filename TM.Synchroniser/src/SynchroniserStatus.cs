using System;
using System.Data;
using System.Globalization;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;

using TM.Server;
using TM.Server.WebService4;
using TM.Settings;

namespace TM.Synchroniser
{
	/// <summary>
	/// Provides methods that check the state of the Synchroniser
	/// ie Current Status
	/// Last Synchronisation
	/// Whether the Synchroniser should be run
	/// </summary>
	public class SynchroniserStatus
	{

		#region Private Member Variables

		private SqlConnection m_dbCon;

		/// <summary>
		/// SyncFailwarning is the maximum time that a sign in/tacho sync can go without a synchronisation before the user is warned.
		/// SyncFailDeny is the maximum time that a sign in/tacho sync can go without a sync before the user is blocked and forced to synchronise.
		/// SyncInterval is the time between synchronisations by the scheduler.
		/// </summary>
		private int m_SyncInterval;
		private bool m_VehicleUpToDate;
		private int m_SyncFailWarning;
		private int m_SyncFailDeny;
		private int m_DBSyncInterval;
		private int m_DBSyncFailWarning;
		private int m_DBSyncFailDeny;
		private int m_ServerSyncInterval;
		private int m_ServerSyncFailWarning;
		private int m_ServerSyncFailDeny;
		
		private Scheduler m_Scheduler;
		private Flags m_SyncFlags;
		private bool m_ShouldRunSync = true;
		private bool m_Online = true; //Assume online as more efficient
		private bool m_SyncOverdue = false;
		private bool m_SyncRunning = false;
		private DateTime m_SyncRunErrorMessageDate = System.DateTime.Today;

		#endregion Private Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SynchroniserStatus"/> class.
		/// </summary>
		/// <param name="link">The rrSQLLink object that the SynchroniserStatus should use.</param>
		public SynchroniserStatus(Linkage link) : this(link, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SynchroniserStatus"/> class.
		/// </summary>
		/// <param name="link">The rrSQLLink object that the SynchroniserStatus should use.</param>
		/// <param name="online">Can the DB call the Web?</param>
		public SynchroniserStatus(Linkage link, bool online)
		{
			// The connection is opened before the flags object and settings reads, which both
			// query through it.
			m_dbCon = new SqlConnection(link.SqlCon, Application.ProductName);
			m_SyncFlags = new Flags(m_dbCon); //new database active flags object
			// Online is set before the settings refresh because the server settings fetch returns
			// early when offline.
			SetOnline(online);
			// Settings are refreshed before the overdue check so the check uses the resolved
			// warning threshold.
			RefershSettings();
			CheckSyncOverdue();
		}

		#endregion Constructor


		#region Database Connection Methods

		/// <summary>
		/// gets the sql connection
		/// </summary>
		/// <returns>the sql connection</returns>
		public SqlConnection SqlCon
		{ 
			// Every external read of the connection first checks it and recreates it if it is
			// null, unset or closed.
			get { CheckDatabaseConnection(); return m_dbCon; }
		}


		/// <summary>
		/// After Close the field is null; later use of SqlCon rebuilds a new connection through
		/// CheckDatabaseConnection.
		/// </summary>
		public void Close()
		{
			try
			{
				if (m_dbCon != null)
				{
					this.m_dbCon.Close();

				}
				m_dbCon = null;
			}
			catch (Exception ex)
			{
				tmMessage.LogError(ex, "Synchroniser Status, dispose.");
			}
		}

		/// <summary>
		/// Disconnects and reconnects the synchroniser database connection
		/// </summary>
		private void DisconnectSyncDatabase()
		{
			try
			{
				// Errors from the disconnect are swallowed so the reconnect below is still
				// attempted.
				try
				{
					if (m_dbCon != null)
					{
						this.m_dbCon.Disconnect(true);
					}
				}
				catch
				{
				}
				// Connect is called even when the field was null, which lands in the outer catch
				// and is only logged.
				this.m_dbCon.Connect();
				tmMessage.LogWarning("Synchroniser database connection reset",
					String.Empty,
					"Synchroniser database connection reset",
					"Synchroniser Status, DisconnectSynchroniserStatus.");
			}
			catch (Exception ex)
			{
				tmMessage.LogError(ex, "Synchroniser Status, DisconnectSynchroniserStatus.");

			}
		}

		/// <summary>
		/// Sees if the Database connection is still active
		/// </summary>
		public void CheckDatabaseConnection()
		{
			try
			{
				// The three checks run in order; the null check must come first because the later
				// ones dereference the field.
				if (m_dbCon == null)
				{
					this.CreateDbAccess();
					SchedulerLogger.Log("Reconnected Database Connection");
				}
				if ((m_dbCon.DbConnection == null))
				{
					this.CreateDbAccess();
					SchedulerLogger.Log("Reconnected Database Connection");
				}
				if (m_dbCon.IsOpen == false)
				{
					this.CreateDbAccess();
					SchedulerLogger.Log("Reconnected Database Connection");
				}

			}
			catch (Exception ex)
			{
				// Failures are logged, not thrown, so callers still receive whatever connection
				// the field now holds.
				SchedulerLogger.Log("*** ERROR *** Database connection Failed");
				SchedulerLogger.Log(ex.Message);
				SchedulerLogger.Log(ex.StackTrace);
				tmMessage.LogError(ex, "Synchroniser Status, CheckDatabaseConnection.");
			}
		}

		/// <summary>
		/// Creates a database access object that uses the DBA username and password
		/// </summary>
		private void CreateDbAccess()
		{
			Encryptor enc = new Encryptor();
			// The stored DBA password is converted to bytes and decrypted before connecting.
			byte[] pass = CommonFunctions.Base8StringToByte(ClientSettings.sDBAPass);

			m_dbCon = new SqlConnection();
			m_dbCon.Connect(ClientSettings.sDBAUser,
							enc.Decrypt(pass),
							ClientSettings.Server,
							ClientSettings.Database,
							ClientSettings.DatabaseTimeout);
		}

		#endregion Database Connection Methods

		#region Information Methods

		public int SyncInterval
		{
			get { return this.m_SyncInterval; }
		}


		public int SyncFailWarning
		{
			get { return this.m_SyncFailWarning; }
		}

		public int SyncFailDeny
		{
			get { return this.m_SyncFailDeny; }
		}

		public DateTime LastSynchronisation
		{
			get { return this.GetLastSyncTime(); }
		}

		/// <summary>
		/// Should the Scheduler run a sync
		/// </summary>
		public bool ShouldRunSync
		{
			get { return this.m_ShouldRunSync; }
		}

		/// <summary>
		/// Is a Synchronisation overdue ie Have't had a sync for sometime
		/// </summary>
		public bool SyncOverdue
		{
			get { return this.m_SyncOverdue; }
		}

		/// <summary>
		/// Is the Synchroniser currently running ?
		/// </summary>
		public bool SyncRunning
		{
			get { return this.m_SyncRunning; }
		}

		/// <summary>
		/// Is the Synchroniser online ie able to reach the web service ?
		/// </summary>
		public bool Online
		{
			get { return this.m_Online; }
		}

		/// <summary>
		/// Is the Synchroniser offline ie not able to reach the web service ?
		/// </summary>
		public bool Offline
		{
			get { return !this.m_Online; }
		}

		public string SynchroniserState
		{
			get
			{
				rrDbDataReader rdr;
				string state = String.Empty;

				// Queries on the shared connection are serialised by locking this instance.
				lock (this)
				{
					rdr = m_dbCon.Query("SELECT [adIdle]FROM [DTO_active]");
					// An empty active-flags table leaves the state as an empty string.
					if (rdr.Read())
					{
						if (rdr.GetBoolean(0) == true)
						{
							state = "Idle";
						}
						else
						{
							state = "Sync";
						}
					}
					rdr.Close();
				}

				return state;
			}
		}


		public void RefershSettings()
		{
			// Server values are fetched first because the three Get methods below fall back to or
			// overwrite the database flags using them.
			GetServerSyncSettings();
			GetSyncFailWarning();
			GetSyncFailDeny();
			GetSyncInterval();
		}


		public void SetSyncOverdue(bool set)
		{
			// Events fire only on a real change, so setting the same value twice raises nothing.
			if (this.m_SyncOverdue != set)
			{
				this.m_SyncOverdue = set;
				OnSyncOverdueChanged();
			}

		}


		public void SetSyncRunning(bool set)
		{
			if (this.m_SyncRunning != set)
			{
				this.m_SyncRunning = set;
				OnSyncRunningChanged();
			}
		}

		internal void SyncHasFinished()
		{
			OnSyncFinished();
		}

		public void SetVehicleUpToDate(bool set)
		{
			this.m_VehicleUpToDate = set;
		}

		public void SetOnline(bool set)
		{
			if (this.m_Online != set)
			{
				this.m_Online = set;
				ClientSettings.Log.LogEvent("Online = " + set.ToString());
				OnOfflineChanged();
			}
		}

		/// <summary>
		/// Tests the web service connection via a pinging method.
		/// Also Sets the sync status database flags to Online or Offline depending on the test result
		/// </summary>
		/// <returns></returns>
		public bool TestWebConnection()
		{
			// TestPhpWebConnection returns true when offline, so the result is inverted for
			// SetOnline but returned unchanged.
			bool offline = WebServerInfo.TestPhpWebConnection();
			SetOnline(!offline);
			return offline;
		}

		#endregion Information Methods

		#region Events and event handlers


		public event System.EventHandler SyncOverdueChanged;
		public event System.EventHandler SyncRunningChanged;
		public event System.EventHandler OfflineChanged;
		public event System.EventHandler SyncFinished;

		protected void OnSyncOverdueChanged()
		{
			if (SyncOverdueChanged != null)
			{
				SyncOverdueChanged(this, new System.EventArgs());
			}
		}


		protected void OnSyncRunningChanged()
		{
			if (SyncRunningChanged != null)
				SyncRunningChanged(this, new System.EventArgs());
		}

		protected void OnOfflineChanged()
		{
			if (OfflineChanged != null)
				OfflineChanged(this, new System.EventArgs());
		}


		protected void OnSyncFinished()
		{
			if (SyncFinished != null)
				SyncFinished(this, new System.EventArgs());
		}

		#endregion

		#region synchronisation checking

		/// <summary>
		/// Returns true when no sync time exists or more than the given hours have passed; for
		/// example a last sync 25 hours ago with a limit of 24 is overdue.
		/// </summary>
		private bool IsSynchronsationOverdue(int hoursInterval)
		{
			TimeSpan span;
			DateTime lastdatetime = this.LastSynchronisation;

			//Last synchronisation never occured
			if (lastdatetime == DateTime.MinValue)
			{
				// This path also sets the stored flag directly without raising SyncOverdueChanged.
				this.m_SyncOverdue = true;
				return this.m_SyncOverdue;
			}

			span = DateTime.Now.Subtract(lastdatetime);
			if (span.TotalHours > hoursInterval)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Checks whether a synchronisation is required soon
		/// </summary>
		/// <returns></returns>
		public bool CheckSyncOverdue()
		{
			bool overdue = this.IsSynchronsationOverdue(this.SyncFailWarning);
			SetSyncOverdue(overdue);
			return overdue;
		}


		/// <summary>
		/// Checks whether a synchronisation is required to continue
		/// </summary>
		/// <returns></returns>
		public bool CheckSyncRequired()
		{
			if (this.IsSynchronsationOverdue(this.SyncFailDeny))
			{
				return true;
			}

			// mandatory from settings
			if (tmCompany.MustSynchronise)
			{
				return true;
			}

			return false;
		}

		public TimeSpan GetSinceLastSync()
		{
			// MinValue is returned when no sync row exists, giving a very large span.
			DateTime lastsync = Convert.ToDateTime(GetLastSyncTime());
			return DateTime.Now.Subtract(lastsync);
		}

		public DateTime GetLastSyncTime()
		{
			try
			{
				DateTime lastsync = DateTime.MinValue;
				// Without loaded company info no query is run and MinValue is returned, which
				// counts as never synchronised.
				if (tmCompany.LoadedCompanyInfo)
				{
					lock (this)
					{
						// Rows are ordered newest first so the first read is the latest sync.
						string sql = "SELECT [adCreateDtm]"
									+ "FROM [LKBACsvPath] "
									+ "WHERE [FKlkCoNo] = "
									+ SqlCompanyCode(Convert.ToString(tmCompany.CompanyCode))
									+ " ORDER BY [adCreateDtm] DESC";

						rrDbDataReader rdr = m_dbCon.Query(sql);
						if (rdr.Read())
						{
							if (rdr.IsDBNull(0) == false)
							{
								lastsync = rdr.GetDateTime(0);
							}
						}
						rdr.Close();
					}
				}
				return lastsync;

			}
			catch (rrSQLException)
			{
				// The query is T-SQL ([LKBACsvPath]), which PostgreSQL refuses: no last sync can be
				// read, so the company counts as never synchronised.
				DisconnectSyncDatabase();
				return DateTime.MinValue;
			}
			catch
			{
				// The connection is reset on any other failure and the exception is rethrown to the
				// caller.
				DisconnectSyncDatabase();
				throw;
			}
		}


		private void GetServerSyncSettings()
		{
			try
			{
				// Server values stay at their previous value (zero at start) when offline, unset
				// up or without company info.
				if (this.Offline)
				{
					return;
				}
				if (tmSettings.IsClientSetup(this.m_dbCon) == false)
				{
					return;
				}
				if (tmCompany.LoadedCompanyInfo == false)
				{
					return;
				}

				TGAccess_S sync = new TGAccess_S();
				string sessionid = String.Empty;
				tmSettings.SoapLog.LogEvent("*** connect to web service using soap, url= ", sync.Url);
				WMRegistry result = sync.SelectRegistry(TM.Server.ws.Sync.SessionId, Synchroniser.SyncFailWarning, sessionid);
				tmSettings.SoapLog.LogEvent("*** reply from web service using soap, message= ", result.ToString());
				this.m_ServerSyncFailWarning = SafeInt32FromServerString(result.regValue);
				tmSettings.SoapLog.LogEvent("*** connect to web service using soap, url= ", sync.Url);

				result = sync.SelectRegistry(TM.Server.ws.Sync.SessionId, Synchroniser.SyncFailDeny, sessionid);
				tmSettings.SoapLog.LogEvent("*** reply from web service using soap, message= ", result.ToString());
				this.m_ServerSyncFailDeny = SafeInt32FromServerString(result.regValue);
				tmSettings.SoapLog.LogEvent("*** connect to web service using soap, url= ", sync.Url);

				result = sync.SelectRegistry(TM.Server.ws.Sync.SessionId, Synchroniser.SyncInterval, sessionid);
				tmSettings.SoapLog.LogEvent("*** reply from web service using soap, message= ", result.ToString());
				this.m_ServerSyncInterval = SafeInt32FromServerString(result.regValue);

			}
			catch (Exception ex)
			{
				// Any web service failure marks the instance offline, which raises OfflineChanged.
				this.SetOnline(false);
				ClientSettings.Log.LogEvent("GetServerSyncSettings webService", ex.Message);
				tmSettings.SoapLog.LogEvent("GetServerSyncSettings webService", ex.Message);
			}
		}

		private int SafeInt32FromServerString(string returnValue)
		{
			try
			{
				// Null, empty and unparsable replies all become zero, which later code treats as
				// no server value.
				if ((returnValue != null) && (returnValue != String.Empty))
				{
					return Convert.ToInt32(returnValue);
				}
				return 0;
			}
			catch
			{
				return 0;
			}

		}

		/// <summary>
		/// Retrieve any new sync fail warning values passed back from the web service.
		/// </summary>
		public void GetSyncFailWarning()
		{
			int webvalue = 0;

			// The database flag is read only while its cached value is zero.
			if (m_DBSyncFailWarning == 0)
			{
				ReadDBSyncFailWarning();
			}
			webvalue = ServerSyncFailWarning;
			if (webvalue == 0)
			{
				// A zero server value falls back to the database value; a differing non-zero one
				// is written back to the database.
				webvalue = m_DBSyncFailWarning;
			}
			else if (webvalue != m_DBSyncFailWarning)
			{
				WriteDBSyncFailWarning(webvalue);
			}
			if (webvalue > 0)
			{
				this.m_SyncFailWarning = webvalue;
			}
			else if (m_DBSyncFailWarning > 0)
			{
				this.m_SyncFailWarning = m_DBSyncFailWarning;
			}
			else
			{
				// With neither source positive the warning threshold defaults to 24 hours.
				this.m_SyncFailWarning = 24;
			}
		}

		private int ReadDBSyncFailWarning()
		{
			this.m_DBSyncFailWarning = m_SyncFlags.GetFlagInt32(Synchroniser.SyncFailWarning);
			return this.m_DBSyncFailWarning;
		}

		private void WriteDBSyncFailWarning(int warning)
		{
			m_SyncFlags.UpdateFlag(Synchroniser.SyncFailWarning, warning.ToString());
		}

		public int ServerSyncFailWarning
		{
			get { return this.m_ServerSyncFailWarning; }
		}

		/// <summary>
		/// Retrieve any new sync fail deny values passed back from the web service.
		/// </summary>
		public void GetSyncFailDeny()
		{
			int webvalue = 0;

			if (m_DBSyncFailDeny == 0)
			{
				ReadDBSyncFailDeny();
			}
			webvalue = ServerSyncFailDeny;
			if (webvalue == 0)
			{
				webvalue = m_DBSyncFailDeny;
			}
			else if (webvalue != m_DBSyncFailDeny)
			{
				WriteDBSyncFailDeny(webvalue);
			}
			if (webvalue > 0)
			{
				this.m_SyncFailDeny = webvalue;
			}
			else if (m_DBSyncFailDeny > 0)
			{
				this.m_SyncFailDeny = m_DBSyncFailDeny;
			}
			else
			{
				// With neither source positive the deny threshold defaults to 48 hours.
				this.m_SyncFailDeny = 48;
			}
		}


		private int ReadDBSyncFailDeny()
		{
			string value = m_SyncFlags.GetFlag(Synchroniser.SyncFailDeny);
			// Unlike the warning read, this conversion can throw on a non-numeric flag.
			this.m_DBSyncFailDeny = Convert.ToInt32(value);
			return this.m_DBSyncFailDeny;
		}


		private void WriteDBSyncFailDeny(int deny)
		{
			m_SyncFlags.UpdateFlag(Synchroniser.SyncFailDeny, deny.ToString());
		}


		public int ServerSyncFailDeny
		{
			get { return this.m_ServerSyncFailDeny; }
		}

		/// <summary>
		/// Gets the accepted sync timings as per this computer and those retrieved from the web service (via the dbase flags)
		/// Updates the scheduler setting if required. 
		/// </summary>
		public void GetSyncInterval()
		{
			int lsyncint = 0;
			int wsyncint = 0;

			// get the interval for this computer (local)
			lsyncint = ReadLocalSyncInterval();

			// get the interval from the db (remote)
			wsyncint = ServerSyncInterval;
			if (wsyncint == 0)
			{
				// use the database if we cant reach the web
				wsyncint = ReadDBSyncInterval();
			}
			// The cached database interval is only set when the database was read, so a server
			// value may be written even when unchanged.
			if (wsyncint != m_DBSyncInterval)
			{
				WriteDBSyncInterval(wsyncint);
			}

			// which is more

			if (lsyncint > wsyncint)
			{
				this.m_SyncInterval = lsyncint;
			}
			else
			{
				this.m_SyncInterval = wsyncint;
			}

			// lets not run every minute if all else fails
			if (m_SyncInterval == 0)
			{
				// Zero from both sources falls back to 600.
				this.m_SyncInterval = 600;
			}

		}

		private int ReadLocalSyncInterval()
		{
			return Convert.ToInt32(m_SyncFlags.GetFlag(Synchroniser.SyncInterval));
		}


		private int ReadDBSyncInterval()
		{
			this.m_DBSyncInterval = Convert.ToInt32(
				m_SyncFlags.GetFlag(Synchroniser.DynSyncInterval));

			return this.m_DBSyncInterval;
		}


		private void WriteDBSyncInterval(int interval)
		{
			m_SyncFlags.UpdateFlag(Synchroniser.DynSyncInterval, interval.ToString());
		}


		public int ServerSyncInterval
		{
			get { return this.m_ServerSyncInterval; }
		}

		/// <summary>
		/// Get / Set the scheduler object.
		/// </summary>
		public Scheduler SyncScheduler
		{
			get { return this.m_Scheduler; }
			set { this.m_Scheduler = value; }
		}

		#endregion synchronisation checking

		#region Data Validation

		/// <summary>
		/// Returns the company code as a number that is safe to place in a query.
		/// </summary>
		private static string SqlCompanyCode(string compCode)
		{
			long code;
			// Only an integer parse is accepted; anything else becomes NULL, which matches no
			// rows.
			if (long.TryParse(compCode, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
			{
				return code.ToString(CultureInfo.InvariantCulture);
			}
			return "NULL";
		}

		/// <summary>
		/// Does anything need to be synchronised yet ?
		/// </summary>
		public bool CheckForItemsToBeSynchronised(string compCode)
		{
			try
			{
				//If the user was asked less than a minute ago then exit
				TimeSpan span = DateTime.Now.Subtract(m_SyncRunErrorMessageDate);
				// The prompt is suppressed for 60 seconds after the last answer; the field starts
				// at midnight today so the first call normally passes.
				if (span.TotalSeconds <= 60)
				{
					return false;
				}
				if ((this.TimesToSync(compCode) > 0) ||
					(this.TachoCardImagesToSync(compCode) > 0) ||
					(this.TachoCardsToSync(compCode) > 0) ||
					(this.TachoChartImagesToSync(compCode) > 0) )
				{
					//I should not be able to get here if sync running
					if (this.SyncRunning)
					{
						return false;
					}
					rrDialogResult result = rrMessageBox.Show(
						VelvoVex.Language.GetText("Sync_Transfer_to_BAAdmin",
							"There are items waiting to be transferred. Do you want to synchronise now?"),
						tmSettings.ServiceProductName,
						Buttons.YesNo);

					// The time is recorded after the prompt, whatever the answer.
					m_SyncRunErrorMessageDate = System.DateTime.Now;
					if (result == rrDialogResult.Yes)
					{
						CommonFunctions.SetCursorToWait();
						Synchroniser sync = new Synchroniser(m_dbCon, this);
						bool OK = sync.RunSynchroniser();
						sync.Close();
						CommonFunctions.SetCursorToDefault();
						return OK;
					}
					else
					{
						// Declining still returns true, meaning items are waiting.
						return true;
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				tmMessage.LogError(ex, "Check For Items To Be Synchronised.");
				return false;
			}
		}
		public bool ItemsToSync(string compCode)
		{
			if (this.TimesToSync(compCode) > 0)
			{
				return true;
			}
			if (this.MembersToSync(compCode) > 0)
			{
				return true;
			}
			if (this.SitesToSync(compCode) > 0)
			{
				return true;
			}
			if (this.DepartmentsToSync(compCode) > 0)
			{
				return true;
			}
			if (this.TachoCardsToSync(compCode) > 0)
			{
				return true;
			}
			if (this.TachoCardImagesToSync(compCode) > 0)
			{
				return true;
			}
			if (this.TachoChartImagesToSync(compCode) > 0)
			{
				return true;
			}
			return false;
		}

		public int MembersToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM LKBACsvPath tl, LKFleet lf";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND tl.FKlkFleet= lf.LKFleetIndex AND lf.FKsyRecordUUID is null AND tl.lkOutstanding = 1";
				return m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				DisconnectSyncDatabase();
				throw;
			}
		}


		public int TimesToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*)";
				sql += " FROM LKBATimeSheetPath with (NOLOCK)";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND lkOutstanding = 1";

				return m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				DisconnectSyncDatabase();
				throw;
			}
		}


		public int SitesToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM LKBASitePath with (NOLOCK)";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND lkOutstanding = 1";

				return m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				this.DisconnectSyncDatabase();
				throw;
			}
		}

		public int DepartmentsToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM LKBADeptPath with (NOLOCK) ";
				sql = sql + "WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND lkOutstanding = 1";

				return m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				this.DisconnectSyncDatabase();
				throw;
			}
		}

		public int TachoCardsToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*)";
				sql += " FROM LUTachoCardPath with (NOLOCK) LEFT OUTER JOIN LKMember with (NOLOCK) ON FKlkMemID = PKLkMemID";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND lkOutstanding = 1";
				int count = m_dbCon.QueryInt32(sql);

				sql = "SELECT COUNT(*)";
				sql += " FROM LUTachoCardPath with (NOLOCK) LEFT OUTER JOIN LKFleet ON FKlkVehInFK = PKlkFleet";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND (lkOutstanding = 1)";

				// The result is the sum of the two counts, so one row can be counted twice.
				return count + m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				this.DisconnectSyncDatabase();
				throw;
			}
		}



		public int TachoCardImagesToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM LUTachoCardImagePath with (NOLOCK)";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";

				return m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				this.DisconnectSyncDatabase();
				throw;
			}
		}

		public int TachoChartImagesToSync(string compCode)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM LUTachoChartImagePath with (NOLOCK)";
				sql = sql + " WHERE FKlkCoNo = " + SqlCompanyCode(compCode) + " ";
				sql += "AND lkOutstanding = 1 ";
				sql += "AND adDeleted = 0 ";

				return m_dbCon.QueryInt32(sql);
			}
			catch (VelvoVex.SQL.rrSQLException)
			{
				this.DisconnectSyncDatabase();
				throw;
			}
		}

		#endregion Data Validation

	}
}
