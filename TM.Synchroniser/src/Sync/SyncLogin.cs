/*
 * Brings the local loginid table into line with the server for the manager and user logins of the
 * current company, driven by Synchronise in three steps. It downloads active logins selected by
 * the last download date, then uploads local logins flagged with serverupdate = 1. Last, it
 * compares the local and server key sets, deleting local-only logins and fetching server-only
 * ones. Logins are matched by a text key joining login_code and domain with a comma, built and
 * split by the two GetLoginCodeKey overloads. Server work goes through one TGAccess_S instance,
 * local SQL through the sqlTrans argument, and the count fields shared by every step are written
 * to the sync log in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Zenvavia.Model;

using VelvoVex;
using VelvoVex.SQL;

using TM.Objects;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;

namespace TM.Synchroniser.Sync
{	
	/// <summary>
	/// Synchronises all <see cref="TM.Server.WebService4.WMLogin">Login</see> objects by Last Update 
	/// Date and Id deleted after that date.
	/// </summary>
    [Obsolete]
	public class SyncLogin
	{
		/// <summary>
		/// Passed to InsertLogin.Insert and to the Login model for loading and saving uploaded
		/// logins; the SQL text built here runs on sqlTrans.
		/// </summary>
		private SqlConnection _SqlCon;
		private SynchroniserLog _SynchroniserLog;
		private TGAccess_S _TGAccess;
		private bool _SilentMode;
		/// <summary>
		/// Running totals for the instance that nothing here resets; each finally block reports
		/// their current values through UpdateServerSyncLog.
		/// </summary>
		private int _DownloadCount;
		private int _UploadCount;
		private int _DeleteDownCount;
		private int _DeleteUpCount;
		private int _Failed;
		private SynchroniserProgress _SynchroniserProgress;

		/// <summary>
		/// Standard calling of the <see cref="SyncLogin"/> class.
		/// </summary>
		/// <param name="sync">Calling Synchroniser object.</param>
		/// <param name="syncprogress">SynchroniserProgress handler.</param>
		/// <param name="silentMode">Defines whether to execute in silent mode.</param>
		public SyncLogin( Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode )
		{
			// Set Variables.
			_SqlCon = sync.SqlCon;
			_SynchroniserLog = sync.Log;
			_SynchroniserProgress = syncprogress;
			_SilentMode = silentMode;

			_TGAccess	= new TGAccess_S();
		}

		/// <summary>
		/// Synchronises all <see cref="TM.Server.WebService4.WMLogin">Login</see> objects by Last Update 
		/// Date and Id deleted after that date.
		/// </summary>
		/// <param name="sqlCon">SQL Connection object.</param>
		/// <param name="synclog">SynchroniserLog object.</param>
		/// <param name="syncprogress">SynchroniserProgress handler.</param>
		public SyncLogin( SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress )
		{
			// Set Variables.
			_SqlCon = sqlCon;
			_SynchroniserLog = synclog;
			// _SilentMode is not assigned by this overload, so it keeps its default of false.
			_SynchroniserProgress = syncprogress;

			_TGAccess = new TGAccess_S();
		}

		/// <summary>
		/// Synchronises all <see cref="TM.Server.WebService4.WMLogin">Login</see> objects synchronised upon.
		/// </summary>
		/// <param name="sqlTrans">SQL Transaction object.</param>
		public bool Synchronise( SqlConnection sqlTrans )
		{
			// Start time of this attempt, handed to UpdateServerSyncLog in the finally block.
			DateTime transactionDate = DateTime.Now;
			try
			{
				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.MajorDescription = Language.GetText( "Login" );
					_SynchroniserProgress.MinorDescription = Language.GetText( "Getting last download date", "Synchroniser" );
				}
				// GET LAST SYNC TIME
				DateTime lastSyncDate = GetLastDownloadDate( sqlTrans );

				// GET SERVER LOGIN
				if ( !GetServerLogin( sqlTrans, lastSyncDate ) ) { return false; }

				// A false from any step returns at once, skipping the later steps and their
				// progress updates, while the finally still logs the counters.
				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMajorAction++;
					_SynchroniserProgress.MinorDescription = Language.GetText( "Resetting Login table ServerUpdate field", "SyncUnit" );
				}

				// UPLOAD CHANGED CLIENT LOGINS
				if ( !SetClientLoginUpdate( sqlTrans ) ) { return false; }

				// The upload runs before the deletion pass, so locally flagged logins are sent to
				// the server before its key list is read for comparison.
				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMajorAction++;
					_SynchroniserProgress.MinorDescription = Language.GetText( "Downloading deleted Login list", "Synchroniser" );
				}

				// GET SERVER LOGIN DELETED
				if ( !GetServerLoginDeleted( sqlTrans ) ) { return false; }

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMajorAction++;
					_SynchroniserProgress.MinorDescription = string.Empty;
				}
				return true;
			}
			catch ( Exception ex )
			{
				string description = null;
				bool retryConnection = false;

				// Call function to help find problem.
				ws.Sync.HandleException( ex, _SilentMode, ref description, ref retryConnection );

				// A retry reruns all three steps from the start through recursion, and each
				// level's finally logs the counters again.
				if ( retryConnection == true )
				{
					return Synchronise( sqlTrans );
				}
				else
				{
					_SynchroniserLog.LogError( "Login", description, ex );
					return false;
				}
			}
			finally
			{
				_SynchroniserLog.UpdateServerSyncLog( "Login", _DownloadCount, _UploadCount, _DeleteDownCount, _DeleteUpCount, _Failed, transactionDate );
			}
		}

		/// <summary>
		/// Download-only entry point; without a catch, an exception from GetLastDownloadDate passes
		/// to the caller after the finally has logged the counters.
		/// </summary>
		internal bool GetServerLogin( SqlConnection sqlTrans )
		{
			DateTime transactionDate = DateTime.Now;
			try
			{
				DateTime lastSyncDate = GetLastDownloadDate( sqlTrans );

				return GetServerLogin( sqlTrans, lastSyncDate );
			}
			finally
			{
				_SynchroniserLog.UpdateServerSyncLog( "Login", _DownloadCount, _UploadCount, _DeleteDownCount, _DeleteUpCount, _Failed, transactionDate );
			}
		}

		/// <summary>
		/// Pages through server logins of type manager or user with status active, selected by
		/// lastSyncDate, inserting each through InsertLogin; the first failed Insert logs its
		/// SyncError and returns false.
		/// </summary>
		private bool GetServerLogin( SqlConnection sqlTrans, DateTime lastSyncDate )
		{
			// Filters sent with both the count call and every page call in this method.
			string[] logintype = new string[2] { "manager", "user" };
            string[] status = new string[1] { "active" };
			string errorDescription = null;
			bool retryConnection = false;
			
			int total = 0;
			int readInAmount = 0;
			int inserted = 0;

			Insert.InsertLogin insertLogin = new Insert.InsertLogin();
			
			try
			{
				total = _TGAccess.SelectLoginArrayCount( ws.Sync.SessionId, logintype, status, lastSyncDate );

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.TotalMinorActions = total + 1;
				}

				// Paging advances by the number of records actually returned. An empty page
				// before total is reached ends this loop.
				while ( total > readInAmount )
				{
					// readInAmount is both the offset of the next page and the number of records
					// handled; with total 1200 and pages of Synchroniser.DownloadLimit rows, say
					// 500, the offsets are 0, 500 and 1000.
					int pageStart = readInAmount;
					foreach ( WMLogin serverWMLogin in _TGAccess.SelectLoginArray( ws.Sync.SessionId, logintype, status, lastSyncDate, Synchroniser.DownloadLimit, readInAmount ) )
					{
						readInAmount++;
						SyncError syncError;

						// If not in local database, insert into database
						if ( insertLogin.Insert( serverWMLogin, _SqlCon, sqlTrans, out syncError ) )
						{
							inserted++;
						    ClientSettings.Log.LogEvent("Inserted LoginCode: " + inserted + " - login_code: " + serverWMLogin.login_code + "/" + serverWMLogin.domain);
							if ( _SynchroniserProgress != null )
							{
								_SynchroniserProgress.CurrentMinorAction++;
							}
							_DownloadCount++;
						}
						else { _SynchroniserLog.LogError( syncError ); return false; }
					}
					if ( readInAmount == pageStart ) { break; }
				}
				ClientSettings.Log.LogEvent( "Inserted " + inserted.ToString() + " Logins" );

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMinorAction++;
				}
				return true;
			}
			catch ( Exception ex )
			{
                // Call function to help find problem.
                ws.Sync.HandleException(ex, _SilentMode, ref errorDescription, ref retryConnection);

				if ( retryConnection == true )
				{
					// A retry restarts the paging at offset 0 with the same lastSyncDate; the
					// local inserted counter starts over while _DownloadCount keeps earlier
					// additions.
					return GetServerLogin( sqlTrans, lastSyncDate );
				}
				else
				{
					_SynchroniserLog.LogError( "SyncUnit", errorDescription, ex );
					return false;
				}
			}
		}

		/// <summary>
		/// Uploads every local login of the company with serverupdate = 1. Keys are collected first
		/// and the reader closed, then each login is loaded, sent with InsertAmendLogin and saved
		/// back with the server's values.
		/// </summary>
		private bool SetClientLoginUpdate( SqlConnection sqlTrans )
		{
			string functionReturn = "SyncLogin.SetClientLoginUpdate";
			string errorDescription = null;
			bool retryConnection = false;

			int uploaded = 0;
			ArrayList changedLogins = new ArrayList();

			string sql = "SELECT login_code, domain ";
			sql += "FROM loginid ";
			sql += "WHERE comp_code = ";
			sql += "'" + tmCompany.CompanyCode + "'";
			sql += " AND serverupdate = 1";

			// This query sits outside the per-login try, so an error here goes to the handler in
			// Synchronise.
			rrDbDataReader reader = sqlTrans.Query( sql );
			while ( reader.Read() )
			{
				WMLoginCode loginCode = new WMLoginCode();
				loginCode.login_code = reader.GetString( 0 );
				loginCode.domain = reader.GetString( 1 );
				changedLogins.Add( loginCode );
			}
			reader.Close();

			if ( _SynchroniserProgress != null )
			{
				_SynchroniserProgress.TotalMinorActions = changedLogins.Count + 1;
			}

			foreach ( WMLoginCode loginCode in changedLogins )
			{
				try
				{
					WMLogin serverRecord = new WMLogin();
					// Loads the full login through _SqlCon rather than sqlTrans, using the code
					// and domain read above.
					Zenvavia.Model.Login login = Zenvavia.Model.Login.LoadLkLoginCode( _SqlCon, loginCode.login_code, loginCode.domain );

					// A user login with an empty code is given, as its code, the text of the
					// member code looked up from LkMemCode before upload.
					if ( string.IsNullOrEmpty( login.LoginCode ) && login.Domain == "user" )
					{
						login.LoginCode = tmCache.GetMemberCode( login.LkMemCode, sqlTrans ).ToString();
					}

					serverRecord.login_code = login.LoginCode;
					serverRecord.domain = login.Domain;
					serverRecord.mem_code = tmCache.GetMemberCode( login.LkMemCode, sqlTrans );
					serverRecord.creation_date = wsData.GetDateTime( login.CreationDate );
					serverRecord.last_update = wsData.GetDateTime( login.LastUpdate );

					// The password is encrypted with a key made of the company code followed by
					// the session id, so the key depends on the current session.
					string encryptionKey = tmCompany.CompanyCode + ws.Sync.SessionId.ToString();
					serverRecord.epword = wsEncryption.encrypt( login.Password, encryptionKey );

					// The server's returned record replaces the one sent, so its login_code,
					// last_update and creation_date are what get written back locally.
					serverRecord = _TGAccess.InsertAmendLogin( ws.Sync.SessionId, serverRecord );

					login.LoginCode = serverRecord.login_code;
					login.LastUpdate = serverRecord.last_update;
					login.CreationDate = serverRecord.creation_date;
					// Cleared only after InsertAmendLogin has returned, just before the record is
					// saved through _SqlCon.
					login.ServerUpdate = false;
					login.Save( _SqlCon );

					if ( _SynchroniserProgress != null )
					{
						_SynchroniserProgress.CurrentMinorAction++;
					}

					uploaded++;
					_DeleteUpCount++;
				}
				catch ( Exception ex )
				{
					// Call function to help find problem.
					ws.Sync.HandleException( ex, _SilentMode, ref errorDescription, ref retryConnection );

					// A retry calls the whole method again, which re-runs the serverupdate = 1
					// query and starts the upload loop from its first login.
					if ( retryConnection == true )
					{
						return SetClientLoginUpdate( sqlTrans );
					}
					else
					{
						_SynchroniserLog.LogError( functionReturn, errorDescription, ex );
						return false;
					}
				}
			}

			ClientSettings.Log.LogEvent( "Uploaded Logins: " + uploaded.ToString() );

			if ( _SynchroniserProgress != null )
			{
				_SynchroniserProgress.CurrentMinorAction++;
			}
			return true;
		}

        /// <summary>
        /// Compares all local manager and user logins of the company with all active manager and
        /// user logins on the server, passing wsData.NullDate as the date. Only when the counts
        /// differ are the key sets compared, local-only logins deleted and server-only ones fetched
        /// and inserted.
        /// </summary>
        private bool GetServerLoginDeleted(SqlConnection sqlTrans)
        {
            string errorDescription = null;
            bool retryConnection = false;

            string[] logintype = new string[2] { "manager", "user" };
            string[] status = new string[1] { "active" };
            int total = 0;
            int readInAmount = 0;

            int clientTotal;
            int deleted = 0;

            string sql;

            List<string> clientRecords = new List<string>();
            List<WMLoginCode> downloadRecords = new List<WMLoginCode>();

            string updateDescription;

            try
            {
                updateDescription = Language.GetText("Downloading deleted Login");

                if (_SynchroniserProgress != null)
                {
                    _SynchroniserProgress.MinorDescription = updateDescription + "..." + Language.GetText("Getting client count", "SyncLogin");
                    _SynchroniserProgress.TotalMinorActions = 3;
                }
               
                sql = "SELECT count(*) FROM ";
                sql += "loginid ";
                sql += "WHERE comp_code = ";
                sql += "'" + tmCompany.CompanyCode + "'";
                sql += " AND logintype IN ('manager','user') ";

                clientTotal = sqlTrans.QueryInt32(sql);

                if (_SynchroniserProgress != null)
                {
                    _SynchroniserProgress.CurrentMinorAction++;
                }

                total = _TGAccess.SelectLoginArrayCount(ws.Sync.SessionId, logintype, status, wsData.NullDate);

                if (_SynchroniserProgress != null)
                {
                    _SynchroniserProgress.CurrentMinorAction++;
                }

                // Equal counts skip the key comparison and its deletes and inserts; only the log
                // line and the final progress update run.
                if (clientTotal != total)
                {
                    if (_SynchroniserProgress != null)
                    {
                        _SynchroniserProgress.MinorDescription = updateDescription + Language.GetText("Getting list of client Ids", "SyncLogin");
                        _SynchroniserProgress.TotalMinorActions = clientTotal;
                    }

                    sql = "SELECT login_code, domain FROM ";
                    sql += "loginid "; 
                    sql += "WHERE comp_code = ";
                    sql += "'" + tmCompany.CompanyCode + "'";
                    sql += " AND logintype IN ('manager','user') ";

                    rrDbDataReader reader = sqlTrans.Query(sql);
                    while (reader.Read())
                    {
                        WMLoginCode login = new WMLoginCode();

                        login.login_code = reader.GetString(0);
                        login.domain = reader.GetString(1);

                        // Local rows are held as "login_code,domain" strings so they match server
                        // keys built by the same method.
                        clientRecords.Add(GetLoginCodeKey(login));

                        if (_SynchroniserProgress != null)
                        {
                            _SynchroniserProgress.CurrentMinorAction++;
                        }
                    }
                    reader.Close();

                    if (_SynchroniserProgress != null)
                    {
                        _SynchroniserProgress.MinorDescription = updateDescription + Language.GetText("Downloading list of deleted Ids", "SyncLogin");
                        _SynchroniserProgress.TotalMinorActions = total;
                    }

                    string _stringServerId;
                                        
                    while (total > readInAmount)
                    {
                        int pageStart = readInAmount;
                        // Pages of 500 keys: with total 1200 the offsets are 0, 500 and 1000, and
                        // a page that returns nothing leaves readInAmount equal to pageStart and
                        // ends the loop.
                        foreach (WMLoginCode serverId in _TGAccess.SelectLoginCodeArray(ws.Sync.SessionId, logintype, status, wsData.NullDate, 500, readInAmount))
                        {
                            readInAmount++;
                            _stringServerId = GetLoginCodeKey(serverId);

                            // Example: local keys "a,user" and "b,user" against server keys
                            // "b,user" and "c,manager" leave "a,user" in clientRecords to be
                            // deleted and put "c,manager" in downloadRecords to be fetched.
                            if (clientRecords.Contains(_stringServerId))
                            {
                                clientRecords.Remove(_stringServerId);
                            }
                            else
                            {
                                downloadRecords.Add(serverId);
                            }

                            if (_SynchroniserProgress != null)
                            {
                                _SynchroniserProgress.CurrentMinorAction++;
                            }
                        }
                        if (readInAmount == pageStart) { break; }
                    }

                    if (_SynchroniserProgress != null)
                    {
                        _SynchroniserProgress.MinorDescription = updateDescription + Language.GetText("Deleting records on client", "SyncLogin");
                        _SynchroniserProgress.TotalMinorActions = clientRecords.Count + 1;
                    }

                    WMLoginCode delete;
                    // Each leftover key is split back into code and domain for DeleteLogin; the
                    // first false return stops the method with false before any inserts run.
                    foreach (string serverID in clientRecords)
                    {
                        delete = GetLoginCodeKey(serverID);

                        if (!DeleteLogin(sqlTrans, delete.login_code, delete.domain))
                        {
                            return false;
                        }

                        if (_SynchroniserProgress != null)
                        {
                            _SynchroniserProgress.CurrentMinorAction++;
                        }

                        deleted++;
                        _DeleteDownCount++;
                    }
                
                    if (_SynchroniserProgress != null)
                    {
                        _SynchroniserProgress.MinorDescription = updateDescription + Language.GetText("Inserting records on client", "SyncLogin");
                        _SynchroniserProgress.TotalMinorActions = downloadRecords.Count + 1;
                    }

                    TM.Server.WebService4.WMLogin serverRecord;                

                    Insert.InsertLogin insertLogin = new Insert.InsertLogin();

                    foreach (WMLoginCode idRecord in downloadRecords) 
                    {
                        // Each server-only login costs one SelectLogin call by code and domain
                        // before it is inserted.
                        serverRecord = _TGAccess.SelectLogin(ws.Sync.SessionId, idRecord.login_code, idRecord.domain);
                        SyncError syncError;

                        if (!insertLogin.Insert(serverRecord, _SqlCon, sqlTrans, out syncError)) 
                        { 
                            _SynchroniserLog.LogError(syncError); 
                            return false; 
                        }

                        _UploadCount++;
                    }
                }

                ClientSettings.Log.LogEvent("Deleted Logins: " + deleted.ToString());

                if (_SynchroniserProgress != null)
                {
                    _SynchroniserProgress.CurrentMinorAction = _SynchroniserProgress.TotalMinorActions;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Call function to help find problem.
                ws.Sync.HandleException(ex, _SilentMode, ref errorDescription, ref retryConnection);

                if (retryConnection == true)
                {
                    // A retry re-reads both counts and both key lists from the start.
                    return GetServerLoginDeleted(sqlTrans);
                }
                else
                {
                    _SynchroniserLog.LogError("SyncUnit", errorDescription, ex);
                    return false;
                }
            }
        }

		/// <summary>
		/// Refuses, logs and returns false when loginId equals the current company code; otherwise
		/// it deletes the matching loginid row with both values passed through SqlFunc.Escape. An
		/// exception is logged and returns false.
		/// </summary>
		private bool DeleteLogin( SqlConnection sqlCon, string loginId, string domain )
		{
			string functionReturn = "SyncLogin.DeleteLogin";
			try
			{
				if (loginId == tmCompany.CompanyCode)
				{
					_SynchroniserLog.LogError(functionReturn, Language.GetText("Host company is not allowed to be deleted", "Synchroniser"));
					return false;
				}

				string sql = "DELETE FROM loginid WHERE login_id = "+ SqlFunc.Escape(loginId) +" AND domain = "+ SqlFunc.Escape(domain) + ";";
				
				sqlCon.ExecuteNoReturn( sql );
				
				return true;
			}
			catch ( Exception ex )
			{
				_SynchroniserLog.LogError( functionReturn, ex.Message, ex );
				return false;
			}
		}

		/// <summary>
		/// Builds the match key; login_code "abc" with domain "user" gives "abc,user".
		/// </summary>
		private string GetLoginCodeKey( WMLoginCode loginId )
		{
			return loginId.login_code + "," + loginId.domain;
		}

        /// <summary>
        /// Reverses the key by splitting at commas and taking the first two parts, so the round
        /// trip returns the original pair only when login_code contains no comma.
        /// </summary>
        private WMLoginCode GetLoginCodeKey(string loginId)
		{
			string[] removeTableName = loginId.Split(',');
			WMLoginCode login = new WMLoginCode()
			{
                login_code = removeTableName[0],
				domain = removeTableName[1]
			};

			return login;
		}

		/// <summary>
		/// Reads last_download from the sync_log row with the highest synch_id for the company, or
		/// returns wsData.NullDate when there is no row or the value is NULL; query errors
		/// propagate to the caller.
		/// </summary>
		private DateTime GetLastDownloadDate( SqlConnection sqlTrans )
		{
			DateTime lastSyncDate = wsData.NullDate;
			
			string sql = RegistrySettings.GetLastSync;
			sql += "last_download ";
			sql += "FROM sync_log ";
			sql += "WHERE comp_code = ";
			sql += "'" + tmCompany.CompanyCode + "'";
			sql += " ORDER BY synch_id DESC";

			rrDbDataReader reader = sqlTrans.Query( sql );
			if ( reader.Read() )
			{
				if ( !reader.IsDBNull( 0 ) )
				{
					lastSyncDate = reader.GetDateTime( 0 );
				}
			}
			reader.Close();

			return lastSyncDate;
		}
	}
}
