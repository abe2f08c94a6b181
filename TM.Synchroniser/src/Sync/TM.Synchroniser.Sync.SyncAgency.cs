/*
 * Synchronises this company's agency table with the TGAccess_S web service in three stages. First
 * it downloads server records using the newest local lastUpdate as the cutoff. Next it uploads
 * every local agency with a positive recId. Last it compares full id lists to mark local-only rows
 * and fetch server-only ones. Synchronise runs the stages in that order and stops at the first one
 * that returns false. Each stage sends exceptions to Sync.HandleException and calls itself again
 * when retry comes back true. The shared counters are written to the server sync log in finally
 * blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using TM;
using TM.Settings;
using TM.Objects;
using TM.Synchroniser.Insert;
using TM.Synchroniser.Sync;
using TM.Server;

namespace TM.Synchroniser.Sync
{
	public class SyncAgency
	{
		#region Declarations

		#region SqlConnection sqlCon

		/// <summary>
		/// Handed, together with the connection passed into each method, to InsertAgency,
		/// rrDbFilterCollection and rrDataObjectAgency; the plain SQL text in this class runs only
		/// on the passed connection.
		/// </summary>
		private SqlConnection m_sqlCon;

		#endregion SqlConnection sqlCon

		#region SynchroniserLog log

		private SynchroniserLog m_log;

		#endregion SynchroniserLog log

		#region TGAccess syncService

		private TM.Server.WebService4.TGAccess_S m_syncService;

		#endregion TGAccess syncService

		#region bool silentMode

		private bool m_silentMode;

		#endregion bool silentMode

		#region int uploadedCount

		/// <summary>
		/// This and the other counters below are running totals that every stage adds to; nothing
		/// in this class resets them, so a second sync on the same instance reports cumulative
		/// figures.
		/// </summary>
		private int m_uploadedCount = 0;

		#endregion int uploadedCount

		#region int downloadedCount

		private int m_downloadedCount = 0;

		#endregion int downloadedCount

		#region int deletedClientCount

		private int m_deletedClientCount = 0;

		#endregion int deletedClientCount

		#region int errorCount

		private int m_errorCount = 0;

		#endregion int errorCount

		#region int readCount

		/// <summary>
		/// Counts only the records fetched one by one in DoubleCheck's missed-records pass, kept
		/// apart from m_downloadedCount, which ServerToClient raises.
		/// </summary>
		private int m_readCount = 0;

		#endregion int readCount

		#region SynchroniserProgress syncProgress

		private SynchroniserProgress m_syncProgress = null;

		#endregion SynchroniserProgress syncProgress

		#region Constructors

		#region SyncAgency(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)

		public SyncAgency(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
		{
			m_sqlCon = sync.SqlCon;
			m_log = sync.Log;
			m_syncProgress = syncprogress;
			m_silentMode = silentMode;
			m_syncService = new TM.Server.WebService4.TGAccess_S();
		}

		#endregion SyncAgency(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)

		#region SyncAgency(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)

		/// <summary>
		/// This constructor leaves m_silentMode at its default of false, and that value is what
		/// HandleException receives.
		/// </summary>
		public SyncAgency(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
		{
			m_sqlCon = sqlCon;
			m_log = synclog;
			m_syncProgress = syncprogress;
			m_syncService = new TM.Server.WebService4.TGAccess_S();
		}

		#endregion SyncAgency(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)

		#endregion Constructors

		#endregion Declarations

		#region Synchronise

		#region Synchronise(SqlConnection sqlTrans)

		public bool Synchronise(SqlConnection sqlTrans)
		{
			string location = "SyncAgency.Synchronise(SqlConnection sqlTrans)" ;

			// Taken before any work so the finally entry spans the whole run; a retry calls
			// Synchronise again, and that call's own finally writes a second entry with the totals
			// so far.
			DateTime syncStarted = DateTime.Now;

			try
			{
				if (m_syncProgress != null)
				{
					m_syncProgress.MajorDescription = Language.GetText("Agency");
					m_syncProgress.MinorDescription = Language.GetText("Uploading agencies");
				}

				// The cutoff is read once, before downloading, so rows inserted by ServerToClient
				// do not move it during this run; if the newest positive-recId row has lastUpdate
				// 10:00, 10:00 is the lastSync sent to the server.
				DateTime lastSynced = GetLastSynced(sqlTrans);

				if (!ServerToClient(sqlTrans, lastSynced))
				{
					return false;
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMajorAction += 1;
					m_syncProgress.MinorDescription = Language.GetText("Downloading agencies");
				}

				// A false result from any stage returns at once, so DoubleCheck runs only after
				// both the download and the upload have succeeded.
				if (!ClientToServer(sqlTrans))
				{
					return false;
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMajorAction += 1;
					m_syncProgress.MinorDescription = Language.GetText("Checking agencies");
				}

				if (!DoubleCheck(sqlTrans))
				{
					return false;
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMajorAction += 1;
					m_syncProgress.MinorDescription = String.Empty;
				}

				return true;
			}
			catch (Exception ex)
			{
				string errorLoc = null;

				bool retry = false;

				TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref errorLoc, ref retry);

				if (retry)
				{
					// The retry restarts all three stages and reads lastSynced again, which now
					// reflects whatever earlier stages already wrote.
					return Synchronise(sqlTrans);
				}

				m_log.LogError(location, errorLoc, ex);

				return false;
			}
			finally
			{
				m_log.UpdateServerSyncLog("Sync Agency", m_downloadedCount, m_readCount, m_deletedClientCount, m_uploadedCount, m_errorCount, syncStarted);
			}
		}

		#endregion Synchronise(SqlConnection sqlTrans)

		#endregion Synchronise

		#region ServerToClient

		#region ServerToClient(SqlConnection b)

		/// <summary>
		/// Runs only the download stage; it computes its own cutoff and logs the counters the same
		/// way Synchronise does.
		/// </summary>
		internal bool ServerToClient(SqlConnection b)
		{
			DateTime syncStart = DateTime.Now;

			try
			{
				DateTime lastSync = GetLastSynced(b);

				return ServerToClient(b, lastSync);
			}
			finally
			{
				m_log.UpdateServerSyncLog("Sync Agency", m_downloadedCount, m_readCount, m_deletedClientCount, m_uploadedCount, m_errorCount, syncStart);
			}
		}

		#endregion ServerToClient(SqlConnection b)

		#region ServerToClient(SqlConnection b, DateTime lastSync)

		private bool ServerToClient(SqlConnection b, DateTime lastSync)
		{
			string location = "SyncAgency.ServerToClient(SqlConnection b, DateTime lastSync)";

			int count = 0;
			int itemIndex = 0;
			int added = 0;

			InsertAgency insertAgency = new InsertAgency();

			try
			{
				count = m_syncService.SelectAgencyArrayCount(TM.Server.ws.Sync.SessionId, lastSync);

				if (m_syncProgress != null)
				{
					// The extra step is the single increment after the loop; with count 250 and a
					// DownloadLimit of 100, pages start at itemIndex 0, 100 and 200, and the bar
					// has 251 steps.
					m_syncProgress.TotalMinorActions = count + 1;
				}

				// The server returns pages of at most DownloadLimit records starting at itemIndex,
				// and itemIndex advances once per record received. If the server returns an empty
				// page before count is reached, this loop stops.
				while (count > itemIndex)
				{
					int pageStart = itemIndex;
					foreach (TM.Server.WebService4.TgAgency recsArr in m_syncService.SelectAgencyArray(TM.Server.ws.Sync.SessionId, lastSync, Synchroniser.DownloadLimit, itemIndex))
					{
						itemIndex += 1;

						SyncError se;

						// The first record that fails to insert logs its SyncError and ends the
						// download; later records and pages are not requested.
						if (insertAgency.Insert(recsArr, m_sqlCon, b, out se))
						{
							added += 1;

							ClientSettings.Log.LogEvent("Downloaded agency: " + added.ToString() + ", recId: " + recsArr.recId.ToString());

							if (m_syncProgress != null)
							{
								m_syncProgress.CurrentMinorAction++;
							}

							m_downloadedCount += 1;
						}
						else
						{
							m_log.LogError(se);

							return false;
						}
					}
					if (itemIndex == pageStart)
					{
						break;
					}
				}

				ClientSettings.Log.LogEvent("Downloaded " + added.ToString() + " agencies");

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMinorAction++;
				}

				return true;
			}
			catch (Exception ex)
			{
				string errorLoc = null;

				bool retry = false;

				TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref errorLoc, ref retry);

				if (retry)
				{
					// A retry restarts at itemIndex 0 with the same lastSync, so records from
					// pages already handled are requested and passed to Insert again.
					return ServerToClient(b, lastSync);
				}

				m_log.LogError(location, errorLoc, ex);

				return false;
			}
		}

		#endregion ServerToClient(SqlConnection b, DateTime lastSync)

		#endregion ServerToClient

		#region ClientToServer(SqlConnection b)

		#region ClientToServer(SqlConnection b)

		/// <summary>
		/// Uploads every local agency with a positive recId, whether or not it changed, one row at
		/// a time. The full id list is read and the reader closed before any row is opened, and the
		/// server's recId, lastUpdate and created are then written back into each row.
		/// </summary>
		private bool ClientToServer(SqlConnection b)
		{
			string location = "SyncAgency.ClientToServer(SqlConnection b)";

			string errorLoc = null;
			
			bool retry = false;

			int added = 0;

			TM.Server.WebService4.TgAgency recsArr;

			string sql;

			rrDataObjectAgency agency = null;

            TM.Server.WebService4.TReturn ret;

			ArrayList ids = new ArrayList();

			sql = "select recId from agency ";
			sql += "where companyCode = " + TM.Settings.tmCompany.CompanyCode;
			sql += " and recId > 0 ";

			rrDbDataReader dr = b.Query(sql);
			
			while (dr.Read())
			{
				ids.Add(dr.GetInt32(0));
			}

			dr.Close();

			if (m_syncProgress != null)
			{
				m_syncProgress.TotalMinorActions = ids.Count + 1;
			}

			foreach (int idx in ids)
			{
				try
				{
					rrDbFilterCollection coll = new rrDbFilterCollection(m_sqlCon);

					coll.Add("recId", idx, "=");

					agency = new rrDataObjectAgency(m_sqlCon, b, coll, false);

					agency.CheckUpdated = false;

					// A row that cannot be locked stops the whole upload, so ids after it are not
					// sent in this run.
					if (!agency.GotLock)
					{
						m_log.LogError(location, Language.GetText("Cannot lock agency {0} for uploading, Message: {1}", idx.ToString(), agency.LockMessage));

						return false;
					}

					recsArr = new TM.Server.WebService4.TgAgency();

					// recId and lastUpdate go through the wsData helpers, while the text fields
					// use ToString and created uses ToDateTime.
					recsArr.recId = wsData.GetInt32(agency.fRecId);
					recsArr.compCode = agency.fCompanyCode.ToString();
					recsArr.agency = agency.fAgency.ToString();
					recsArr.contactName = agency.fContactName.ToString();
					recsArr.address1 = agency.fAddress1.ToString();
					recsArr.address2 = agency.fAddress2.ToString();
					recsArr.address3 = agency.fAddress3.ToString();
					recsArr.town = agency.fTown.ToString();
					recsArr.county = agency.fCounty.ToString();
					recsArr.postCode = agency.fPostCode.ToString();
					recsArr.country = agency.fCountry.ToString();
					recsArr.phone1 = agency.fPhone1.ToString();
					recsArr.fax = agency.fFax.ToString();
					recsArr.email = agency.fEmail.ToString();
					recsArr.agencyCompCode = agency.fAgencyCompCode.ToString();
					recsArr.created = agency.fCreated.ToDateTime();
					recsArr.lastUpdate = wsData.GetDateTime(agency.fLastUpdate);

					ret = m_syncService.InsertAmendAgency(TM.Server.ws.Sync.SessionId, recsArr);

					// The local row takes the key and timestamps the server returned, so its recId
					// can change here, and these lastUpdate values are what GetLastSynced reads on
					// the next run.
					agency.fRecId.Value = ret.recId;
					agency.fLastUpdate.Value = ret.lastUpdate;
					agency.fCreated.Value = ret.created;
					agency.fUpdated.Value = false;

					// On a failed commit the row is rolled back and the upload ends; rows
					// committed for earlier ids stay counted in m_uploadedCount.
					if (!agency.DbCommit())
					{
						m_log.LogError(location, agency.LastInfoMessage);
						agency.DbRollback();
						return false;
					}

					if (m_syncProgress != null)
					{
						m_syncProgress.CurrentMinorAction++;
					}

					this.m_uploadedCount += 1;
					added += 1;

				}
				catch (Exception sx)
				{
					TM.Server.ws.Sync.HandleException(sx, m_silentMode, ref errorLoc, ref retry);

					if (retry)
					{
						// The retry reruns the id query, so every id, including ones already
						// uploaded in this call, is sent again.
						return ClientToServer(b);
					}

					m_log.LogError(location, errorLoc, sx);

					if (agency != null)
					{
						agency.DbRollback();
					}

					return false;
				}
			}

			ClientSettings.Log.LogEvent("Done Agency Uploads: " + added.ToString());

			if (m_syncProgress != null)
			{
				m_syncProgress.CurrentMinorAction++;
			}

			return true;
		}

		#endregion ClientToServer(SqlConnection b)

		#endregion ClientToServer(SqlConnection b)

		#region DoubleCheck(SqlConnection b)

		/// <summary>
		/// Reconciles the full id sets only when the local row count differs from the server's
		/// unfiltered count. With 120 rows on each side nothing is checked, while 120 local rows
		/// against 118 on the server starts the comparison. The local count has no recId &gt; 0
		/// filter, so it includes rows already marked with non-positive ids, but the id list below
		/// does not.
		/// </summary>
		private bool DoubleCheck(SqlConnection b)
		{
			string location = "SyncAgency.DoubleCheck(SqlConnection b)";

			string sql;

			string overallLoc;

			int count = 0;

			ArrayList clis = new ArrayList();

			ArrayList serverOnlyIds = new ArrayList();

			int deleted = 0;

			int idx = 0, itemIndex = 0;

			InsertAgency insertAgency = new InsertAgency();

			overallLoc = Language.GetText("Double Check Agencies");

			rrDbDataReader dr;

			try
			{
				if (m_syncProgress != null)
				{
					m_syncProgress.MinorDescription = overallLoc + ", " + Language.GetText("Getting all agencies");
					// The three steps are the local count, the server count and the final jump to
					// TotalMinorActions.
					m_syncProgress.TotalMinorActions = 3;
				}

				sql = "select count(*) ";
				sql += "from agency ";
				sql += "where companyCode = " + TM.Settings.tmCompany.CompanyCode;

				count = b.QueryInt32(sql);

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMinorAction++;
				}

				idx = m_syncService.SelectAgencyArrayCount(TM.Server.ws.Sync.SessionId, wsData.NullDate);

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMinorAction++;
				}

				if (count != idx)
				{
					if (m_syncProgress != null)
					{
						m_syncProgress.MinorDescription = overallLoc + Language.GetText(", Checking downloads");
						m_syncProgress.TotalMinorActions = count;
					}

					clis = new ArrayList();
					serverOnlyIds = new ArrayList();

					sql = "select recId ";
					sql += "from agency ";
					sql += "where companyCode = " + TM.Settings.tmCompany.CompanyCode;
					sql += " and recId > 0";

					dr = b.Query(sql);

					while (dr.Read())
					{
						clis.Add(dr.GetInt32(0));

						if (m_syncProgress != null)
						{
							m_syncProgress.CurrentMinorAction++;
						}
					}

					dr.Close();

					if (m_syncProgress != null)
					{
						m_syncProgress.MinorDescription = overallLoc + Language.GetText(", Getting agencies from server");
						m_syncProgress.TotalMinorActions = idx;
					}

					while (idx > itemIndex)
					{
						int pageStart = itemIndex;
						// Ids alone are paged with DownloadKeyLimit starting at itemIndex, and a
						// NullDate cutoff is passed as in the count call above.
						foreach (int recId in m_syncService.SelectAgencyIdArray(TM.Server.ws.Sync.SessionId, wsData.NullDate, Synchroniser.DownloadKeyLimit, itemIndex))
						{
							itemIndex += 1;

							// Any id found on both sides is struck off the local list. What
							// remains in clis exists only locally, and serverOnlyIds holds ids the server
							// has that are missing locally.
							if (clis.Contains(recId))
							{
								clis.Remove(recId);
							}
							else
							{
								serverOnlyIds.Add(recId);
							}

							if (m_syncProgress != null)
							{
								m_syncProgress.CurrentMinorAction++;
							}
						}
						if (itemIndex == pageStart)
						{
							break;
						}
					}

					if (m_syncProgress != null)
					{
						m_syncProgress.MinorDescription = overallLoc + Language.GetText(", Deleting redundant");
						m_syncProgress.TotalMinorActions = clis.Count + 1;
					}

					// Example: with local ids {1,2,3} and server ids {2,3,4}, clis ends as {1},
					// which deleteRec marks, and serverOnlyIds as {4}, which is fetched below.
					foreach (int recId in clis)
					{
						if (!deleteRec(b, recId))
						{
							return false;
						}

						if (m_syncProgress != null)
						{
							m_syncProgress.CurrentMinorAction++;
						}

						deleted += 1;

						m_deletedClientCount += 1;
					}

					if (m_syncProgress != null)
					{
						m_syncProgress.MinorDescription = overallLoc + Language.GetText(", Checking missed records");
						m_syncProgress.TotalMinorActions = serverOnlyIds.Count + 1;
					}

					// serverOnlyIds holds records that were missed locally. Each one is
					// fetched singly from the server and inserted.
					foreach (int recId in serverOnlyIds)
					{
						// Each missing record costs one SelectAgency call; a failed insert logs
						// its SyncError and ends the check.
						TM.Server.WebService4.TgAgency agency = m_syncService.SelectAgency(TM.Server.ws.Sync.SessionId, recId);

						SyncError se;

						if (!insertAgency.Insert(agency, m_sqlCon, b, out se))
						{
							m_log.LogError(se);

							return false;
						}

						if (m_syncProgress != null)
						{
							m_syncProgress.CurrentMinorAction++;
						}

						this.m_readCount += 1;
					}
				}

				ClientSettings.Log.LogEvent("Double check deleted " + deleted.ToString());

				if (m_syncProgress != null)
				{
					// Sets the bar to full whether or not the reconciliation branch ran.
					m_syncProgress.CurrentMinorAction = m_syncProgress.TotalMinorActions;
				}

				return true;
			}
			catch (Exception ex)
			{
				string errorLoc = null;
				
				bool retry = false;

				TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref errorLoc, ref retry);

				if (retry)
				{
					// The retry starts again from both counts, and rows already marked by
					// deleteRec now have negative recIds and are left out of the id list.
					return DoubleCheck(b);
				}

				m_log.LogError(location, errorLoc, ex);

				return false;
			}
		}

		#endregion DoubleCheck(SqlConnection b)

		#region deleteRec(VelvoVex.SQL.SqlConnection b, int recIdx)

		/// <summary>
		/// Marks a row as removed by negating its recId instead of deleting it; the id lists and
		/// the cutoff query in this class filter on recId &gt; 0, so recId 42 becomes -42 and drops
		/// out of later syncs. The retry flag from HandleException is not acted on here, so any
		/// exception gives false.
		/// </summary>
		private bool deleteRec(VelvoVex.SQL.SqlConnection b, int recIdx)
		{
			string searchText = "SyncAgency.deleteRec(VelvoVex.SQL.SqlConnection b, int recIdx)";

			try
			{
				string sql = "update agency set recId = -recId where recId = " + recIdx.ToString();

				b.ExecuteNoReturn(sql);

				return true;
			}
			catch(Exception ex)
			{
				string errorLoc = null;

				bool retry = false;

				TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref errorLoc, ref retry);

				m_log.LogError(searchText, errorLoc, ex);

				return false;
			}
		}

		#endregion deleteRec(VelvoVex.SQL.SqlConnection b, int recIdx)

		#region GetLastSynced(SqlConnection b)

		/// <summary>
		/// Returns the newest lastUpdate among this company's positive-recId rows, or
		/// wsData.NullDate when there are no such rows or the max is NULL; NullDate is also the
		/// value DoubleCheck passes to SelectAgencyArrayCount.
		/// </summary>
		private DateTime GetLastSynced(SqlConnection b)
		{
			DateTime lastSynced = wsData.NullDate;

			string sql = "select max(lastUpdate) from agency ";

			sql += "where companyCode = " + TM.Settings.tmCompany.CompanyCode;
			sql += " and recId > 0";

			rrDbDataReader dr = b.Query(sql);

			if (dr.Read() && !dr.IsDBNull(0))
			{
				lastSynced = dr.GetDateTime(0);
			}

			dr.Close();

			return lastSynced;
		}

		#endregion GetLastSynced(SqlConnection b)
	}
}
