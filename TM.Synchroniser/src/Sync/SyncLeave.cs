/*
 * Brings the local leave table of the current company into line with the server in one pass driven
 * by Synchronise. First it downloads the leave records selected by the last download date read
 * from sync_log. It then stamps every local leave row of the company with _LastSync. Finally it
 * compares local and server leave ids, deleting local-only rows and fetching server-only ones.
 * Server work goes through one TGAccess_S instance and local SQL through the sqlTrans argument,
 * while the per-run counters are shared fields written to the server sync log in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;

using TM.Objects;
using TM.Server;
using TM.Settings;
using TM.Server.WebService4;

namespace TM.Synchroniser.Sync
{
	/// <summary>
	/// Synchronises all <see cref="TM.Server.WebService4.TGLeave">TGLeave</see> objects by Last Update 
	/// Date and Id deleted after that date.
	/// </summary>
	public class SyncLeave
	{
		/// <summary>
		/// Handed to InsertLeave.Insert alongside sqlTrans; the SQL text built in this class runs
		/// on the sqlTrans argument instead.
		/// </summary>
		private SqlConnection _SqlCon;
		private SynchroniserLog _SynchroniserLog;
		private TGAccess_S _TGAccess;
		private bool _SilentMode;
		/// <summary>
		/// Running totals for this instance that nothing here resets, so retried or repeated calls
		/// keep adding to them before UpdateServerSyncLog reports them.
		/// </summary>
		private int _DownloadCount;
		private int _UploadCount;
		private int _DeleteDownCount;
		private int _DeleteUpCount;
		private int _Failed;
		private SynchroniserProgress _SynchroniserProgress;
		/// <summary>
		/// Upper date bound for the server queries and the value written into local lastupdate; an
		/// instance created at 14:30 on any day holds 00:00 of the previous day.
		/// </summary>
		private DateTime _LastSync;

		/// <summary>
		/// Standard calling of the <see cref="SyncLeave"/> class.
		/// </summary>
		/// <param name="sync">Calling Synchroniser object.</param>
		/// <param name="syncprogress">SynchroniserProgress handler.</param>
		/// <param name="silentMode">Defines whether to execute in silent mode.</param>
		public SyncLeave( Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode )
		{
			// Set Variables.
			_SqlCon = sync.SqlCon;
			_SynchroniserLog = sync.Log;
			_SynchroniserProgress = syncprogress;
			_SilentMode = silentMode;

			_TGAccess	= new TGAccess_S();

			// Taking Date before subtracting a day keeps the bound at a midnight whatever the time
			// of construction.
			_LastSync = DateTime.Now.Date;
			_LastSync = _LastSync.AddDays(-1);
		}

		/// <summary>
		/// Synchronises all <see cref="TM.Server.WebService4.TGLeave">TGLeave</see> objects by Last Update 
		/// Date and Id deleted after that date.
		/// </summary>
		/// <param name="sqlCon">SQL Connection object.</param>
		/// <param name="synclog">SynchroniserLog object.</param>
		/// <param name="syncprogress">SynchroniserProgress handler.</param>
		public SyncLeave( SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress )
		{
			// Set Variables.
			_SqlCon = sqlCon;
			// _SilentMode is not assigned by this overload, so it keeps its default of false when
			// passed to HandleException.
			_SynchroniserLog = synclog;
			_SynchroniserProgress = syncprogress;

			_TGAccess = new TGAccess_S();

			_LastSync = DateTime.Now.Date;
			_LastSync = _LastSync.AddDays( -1 );
		}

		/// <summary>
		/// Synchronises all <see cref="TM.Server.WebService4.TGLeave">TGLeave</see>.
		/// </summary>
		/// <param name="sqlTrans">SQL Transaction object.</param>
		public bool Synchronise( SqlConnection sqlTrans )
		{
			// Time at the start of this attempt, passed to UpdateServerSyncLog in the finally
			// block.
			DateTime transactionDate = DateTime.Now;
			try
			{
				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.MajorDescription = Language.GetText( "Leave" );
					_SynchroniserProgress.MinorDescription = Language.GetText( "Getting last download date", "Synchroniser" );
				}
				// GET LAST SYNC TIME
				DateTime lastSyncDate = GetLastDownloadDate( sqlTrans );

				// GET SERVER LEAVE
				if ( !GetServerLeave( sqlTrans, lastSyncDate ) ) { return false; }

				// Each completed step moves the major counter on by one; a false return from any
				// step skips the later steps and their progress updates.
				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMajorAction++;
					_SynchroniserProgress.MinorDescription = Language.GetText( "Resetting client LastUpdate", "SyncUnit" );
				}

				// SET CLIENT LEAVE LASTUPDATE
				if ( !SetClientLeaveLastUpdate( sqlTrans ) ) { return false; }

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMajorAction++;
					_SynchroniserProgress.MinorDescription = Language.GetText( "Downloading deleted leave", "Synchroniser" );
				}

				// Must run after SetClientLeaveLastUpdate: that step sets every local leave row of
				// the company to _LastSync, so the lastupdate <= _LastSync filters in
				// GetServerLeaveDeleted then cover all of those rows.
				if ( !GetServerLeaveDeleted( sqlTrans ) ) { return false; }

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

				// When HandleException asks for a retry, the whole sequence starts again through a
				// recursive call with the same sqlTrans, and each level's finally logs the
				// counters once more.
				if ( retryConnection == true )
				{
					return Synchronise( sqlTrans );
				}
				else
				{
					_SynchroniserLog.LogError( "SyncUnit", description, ex );
					return false;
				}
			}
			finally
			{
				// Runs on success, on a false return and on an exception alike, so the sync log
				// always receives the counters for this attempt.
				_SynchroniserLog.UpdateServerSyncLog( "Leave", _DownloadCount, _UploadCount, _DeleteDownCount, _DeleteUpCount, _Failed, transactionDate );
			}
		}

		/// <summary>
		/// Download-only entry point that skips the stamping and deletion steps; it has no catch,
		/// so an exception from GetLastDownloadDate reaches the caller once the finally has logged
		/// the counters.
		/// </summary>
		internal bool GetServerLeave( SqlConnection sqlTrans )
		{
			DateTime transactionDate = DateTime.Now;
			try
			{
				DateTime lastSyncDate = GetLastDownloadDate( sqlTrans );
				return GetServerLeave( sqlTrans, lastSyncDate );
			}
			finally
			{
				_SynchroniserLog.UpdateServerSyncLog( "Leave", _DownloadCount, _UploadCount, _DeleteDownCount, _DeleteUpCount, _Failed, transactionDate );
			}
		}

		/// <summary>
		/// Pages through server leave records selected by lastSyncDate and _LastSync, inserting
		/// each through InsertLeave; the first failed Insert logs its SyncError and returns false,
		/// leaving the rest of that page unprocessed.
		/// </summary>
		private bool GetServerLeave( SqlConnection sqlTrans, DateTime lastSyncDate )
		{
			string errorDescription = null;
			bool retryConnection = false;
			
			int total = 0;
			int readInAmount = 0;
			int inserted = 0;

			Insert.InsertLeave insertTGLeave = new Insert.InsertLeave();
			
			try
			{
				// GET LAST UPDATE
				total = _TGAccess.SelectTGLeaveArrayCount( ws.Sync.SessionId, lastSyncDate, _LastSync );

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.TotalMinorActions = total + 1;
				}

				// readInAmount is both the paging offset and the loop guard. An empty page, when the
				// server returns fewer rows than total, ends this loop.
				while ( total > readInAmount )
				{
					// With total 1200 and pages of Synchroniser.DownloadLimit rows, say 500, the
					// offsets passed are 0, 500 and 1000, because readInAmount grows by one per
					// record returned.
					int pageStart = readInAmount;
					foreach ( TGLeave serverRecord in _TGAccess.SelectTgLeaveArray( ws.Sync.SessionId, lastSyncDate, _LastSync, Synchroniser.DownloadLimit, readInAmount ) )
					{
						readInAmount++;
						SyncError syncError;

						// If not in local database, insert into database
						if ( insertTGLeave.Insert( serverRecord, _SqlCon, sqlTrans, out syncError ) )
						{
							inserted++;
							ClientSettings.Log.LogEvent( "Inserted TGLeave LastUpdate: " + inserted + " - id: " + serverRecord.leave_id );
							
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
				ClientSettings.Log.LogEvent( "Inserted " + inserted.ToString() + " TGLeaves" );
				// Reports only this call's inserted count, while _DownloadCount keeps the running
				// total across calls.
				_SynchroniserLog.LogDownloaded_Leave( inserted );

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
					// local inserted counter starts over while _DownloadCount keeps what the
					// earlier attempt added.
					return GetServerLeave( sqlTrans, lastSyncDate );
				}
				else
				{
					_SynchroniserLog.LogError( "SyncUnit", errorDescription, ex );
					return false;
				}
			}
		}

		/// <summary>
		/// Counts local rows with lastupdate &lt;= _LastSync and server leave from wsData.NullDate
		/// up to _LastSync; only when the two counts differ are the id sets compared, local-only
		/// rows deleted and server-only records fetched.
		/// </summary>
		private bool GetServerLeaveDeleted( SqlConnection sqlTrans )
		{
			string errorDescription = null;
			bool retryConnection = false;

			int total = 0;
			int readInAmount = 0;

			int clientTotal;
			int deleted = 0;

			string sql;

			List<int> clientRecords  = new List<int>();
			List<int> downloadRecords = new List<int>();

			string updateDescription;
			
			try
			{
				updateDescription = Language.GetText( "Downloading deleted leave" );

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.MinorDescription = updateDescription + "..." + Language.GetText( "Getting client count", "SyncUnit" );
					_SynchroniserProgress.TotalMinorActions = 3;
				}

				sql = "SELECT count(*) FROM leave ";
				sql += "WHERE comp_code = ";
				sql += "'" + tmCompany.CompanyCode + "'";
				sql += " and lastupdate <= ";
				sql += "'" + CommonFunctions.DateToString( _LastSync ) + "'";
				
				clientTotal = sqlTrans.QueryInt32( sql );

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMinorAction++;
				}
				
				// wsData.NullDate takes the place of the last download date used by
				// GetServerLeave, and the result is compared directly with clientTotal.
				total = _TGAccess.SelectTGLeaveArrayCount( ws.Sync.SessionId, wsData.NullDate, _LastSync );

				if ( _SynchroniserProgress != null )
				{
					_SynchroniserProgress.CurrentMinorAction++;
				}

				// Equal counts skip the id comparison, the deletes and the inserts, leaving only
				// the logging and the final progress update.
				if ( clientTotal != total )
				{
					if ( _SynchroniserProgress != null )
					{
						_SynchroniserProgress.MinorDescription = updateDescription + Language.GetText( "Getting list of client Ids", "SyncUnit" );
						_SynchroniserProgress.TotalMinorActions = clientTotal + 1;
					}

					sql = "SELECT leave_id FROM leave ";
					sql += "WHERE comp_code = ";
					sql += "'" + tmCompany.CompanyCode + "'";
					sql += " and lastupdate <= ";
					sql += "'" + CommonFunctions.DateToString( _LastSync ) + "'";
					

					// All matching local ids are loaded into clientRecords and the reader closed
					// before any server page is read or any delete runs on sqlTrans.
					rrDbDataReader reader = sqlTrans.Query( sql );
					while ( reader.Read() )
					{
						clientRecords.Add( reader.GetInt32( 0 ) );

						if ( _SynchroniserProgress != null )
						{
							_SynchroniserProgress.CurrentMinorAction++;
						}
					}
					reader.Close();

					if ( _SynchroniserProgress != null )
					{
						_SynchroniserProgress.MinorDescription = updateDescription + Language.GetText( "Downloading list of deleted Ids", "SyncUnit" );
						_SynchroniserProgress.TotalMinorActions = total + 1;
					}

					while ( total > readInAmount )
					{
						int pageStart = readInAmount;
						foreach ( int serverId in _TGAccess.SelectTgLeaveIdArray( ws.Sync.SessionId, wsData.NullDate, _LastSync, Synchroniser.DownloadKeyLimit, readInAmount ) )
						{
							readInAmount++;

							// Example: local ids 1, 2, 3 and server ids 2, 3, 4 leave
							// clientRecords holding 1, to be deleted, and downloadRecords holding
							// 4, to be fetched.
							if ( clientRecords.Contains( serverId ) )
							{
								clientRecords.Remove( serverId );
							}
							else
							{
								downloadRecords.Add( serverId );
							}

							if ( _SynchroniserProgress != null )
							{
								_SynchroniserProgress.CurrentMinorAction++;
							}
						}
						if ( readInAmount == pageStart ) { break; }
					}

					if ( _SynchroniserProgress != null )
					{
						_SynchroniserProgress.MinorDescription = updateDescription + Language.GetText( "Deleting records on client", "Synchroniser" );
						_SynchroniserProgress.TotalMinorActions = clientRecords.Count + 1;
					}

					// Ids still in clientRecords exist locally but were not returned by the
					// server; a false from ExecuteNoReturn returns false at once, before any
					// further deletes or inserts.
					foreach ( int delete in clientRecords )
					{
						sql = "DELETE FROM leave WHERE leave_id = " + delete.ToString() + ";";

						if ( !sqlTrans.ExecuteNoReturn( sql ) )
						{
							return false;
						}

						if ( _SynchroniserProgress != null )
						{
							_SynchroniserProgress.CurrentMinorAction++;
						}

						deleted++;
						_DeleteDownCount++;
					}

					if ( _SynchroniserProgress != null )
					{
						_SynchroniserProgress.MinorDescription = updateDescription + Language.GetText( "Inserting records on client", "Synchroniser" );
						_SynchroniserProgress.TotalMinorActions = downloadRecords.Count + 1;
					}

					Insert.InsertLeave insertTGLeave = new Insert.InsertLeave();

					// Each server-only id costs one SelectTGLeave call with the company code, then
					// goes through the same InsertLeave used by the normal download.
					foreach ( int serverId in downloadRecords )
					{
						TGLeave serverRecord = _TGAccess.SelectTGLeave( ws.Sync.SessionId, tmCompany.CompanyCode, serverId );
						SyncError syncError;

						if ( !insertTGLeave.Insert( serverRecord, _SqlCon, sqlTrans, out syncError ) ) { _SynchroniserLog.LogError( syncError ); return false; }

						if ( _SynchroniserProgress != null )
						{
							_SynchroniserProgress.CurrentMinorAction++;
						}
						_UploadCount++;
					}
				}
				ClientSettings.Log.LogEvent( "Deleted TGLeaves: " + deleted.ToString() );
				_SynchroniserLog.LogDownloaded_DeletedLeave( deleted );
				if ( _SynchroniserProgress != null )
				{
					// Sets the minor bar to full, which also covers the path where equal counts
					// skipped the id work.
					_SynchroniserProgress.CurrentMinorAction = _SynchroniserProgress.TotalMinorActions;
				}
				return true;
			}
			catch ( Exception ex )
			{
				// Call function to help find problem.
				ws.Sync.HandleException( ex, _SilentMode, ref errorDescription, ref retryConnection );

				if ( retryConnection == true )
				{
					// A retry starts the reconciliation over, re-reading both counts and both id
					// lists.
					return GetServerLeaveDeleted( sqlTrans );
				}
				else
				{
					_SynchroniserLog.LogError( "SyncUnit", errorDescription, ex );
					return false;
				}
			}
		}

		/// <summary>
		/// Writes _LastSync into lastupdate of every leave row of the company, whatever its current
		/// value; an exception is logged and returns false, so Synchronise stops before the
		/// deletion pass.
		/// </summary>
		private bool SetClientLeaveLastUpdate( SqlConnection sqlTrans )
		{
			try
			{
				string sql = "UPDATE leave SET lastupdate = ";
				sql += "'" + CommonFunctions.DateToString( _LastSync ) + "'";
				sql += " WHERE comp_code = ";
				sql += "'" + tmCompany.CompanyCode + "'";

				sqlTrans.ExecuteNoReturn( sql );
				return true;
			}
			catch ( Exception ex )
			{
				_SynchroniserLog.LogError( "SyncUnit", ex.Message, ex );
				return false;
			}
		}

		/// <summary>
		/// Reads last_download from the sync_log row with the highest synch_id for the company,
		/// using the SQL prefix from RegistrySettings.GetLastSync; no row or a NULL value yields
		/// wsData.NullDate. It has no catch, so query errors reach the caller's handler.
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
