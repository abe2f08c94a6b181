/*
 * Uploads locally kept usage statistics to the server in a single batch, resets them, and then
 * clears old logs. Synchronise calls ClientToServer and runs ClearOldLogs only when that returns
 * true. Exceptions from either method go to Sync.HandleException, and a returned retry reruns that
 * method recursively. m_count holds the number of entries sent and is reported to the server sync
 * log in finally.
 */
using System;
using System.Collections.Generic;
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
	public class SyncClientAccounting
	{
		#region Declarations

		#region SqlConnection sqlCon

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

		#region int itemCount

		private int m_count = 0;

		#endregion int itemCount

		#region SynchroniserProgress syncProgress

		private SynchroniserProgress m_syncProgress = null;

		#endregion SynchroniserProgress syncProgress

		#region Constructors

		#region SyncClientAccounting(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)

		public SyncClientAccounting(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
		{
			m_sqlCon = sync.SqlCon;
			m_log = sync.Log;
			m_syncProgress = syncprogress;
			m_silentMode = silentMode;
			m_syncService = new TM.Server.WebService4.TGAccess_S();
		}

		#endregion SyncClientAccounting(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)

		#region SyncClientAccounting(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)

		/// <summary>
		/// This constructor leaves m_silentMode at false.
		/// </summary>
		public SyncClientAccounting(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
		{
			m_sqlCon = sqlCon;
			m_log = synclog;
			m_syncProgress = syncprogress;
			m_syncService = new TM.Server.WebService4.TGAccess_S();
		}

		#endregion SyncClientAccounting(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)

		#endregion Constructors

		#endregion Declarations

		#region Synchronise

		#region Synchronise(SqlConnection sqlTrans)

		public bool Synchronise(SqlConnection sqlTrans)
		{
			DateTime syncStart = DateTime.Now;

			try
			{
				if (m_syncProgress != null)
				{
					m_syncProgress.MajorDescription = Language.GetText("Usage Stats");
					m_syncProgress.MinorDescription = Language.GetText("Uploading stats");
				}

				if (!ClientToServer())
				{
					return false;
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMajorAction += 1;

					m_syncProgress.TotalMinorActions = 1;

					m_syncProgress.MinorDescription = Language.GetText("Clearing old logs");
				}

				// Reached only after the upload and resets succeeded, because a false result above
				// returns first.
				ClientAccounting.ClearOldLogs(m_sqlCon);

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMinorAction++;
					m_syncProgress.CurrentMajorAction += 1;
					m_syncProgress.MinorDescription = string.Empty;
				}

				return true;
			}
			catch (Exception ex)
			{
				string errorLoc = null; bool retry = false;

				TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref errorLoc, ref retry);

				if (retry)
				{
					return Synchronise(sqlTrans);
				}

				m_log.LogError("SyncClientAccounting.Synchronise(SqlConnection sqlTrans)", errorLoc, ex);

				return false;
			}
			finally
			{
				// Runs on success, failure and after a retry; m_count stays at its previous value,
				// 0 on a fresh instance, if ClientToServer failed before assigning it.
				m_log.UpdateServerSyncLogUploaded("Support Stats", this.m_count, syncStart);
			}
		}

		#endregion Synchronise(SqlConnection sqlTrans)

		#region ClientToServer()

		private bool ClientToServer()
		{
			string errorLoc = null;

			bool retry = false;

			try
			{
				// Every stat from GetAllLogs is looked at; those whose Total is zero are not
				// uploaded but are still reset below.
				ClientAccounting[] stats = ClientAccounting.GetAllLogs(m_sqlCon);

				if (m_syncProgress != null)
				{
					// Only non-zero stats advance the bar in the first loop, so 5 stats with 2
					// non-zero move 2 of 6 steps, plus one after the upload call; the total is set
					// again before the reset loop.
					m_syncProgress.TotalMinorActions = stats.Length + 1;
				}

				List<TM.Server.WebService4.TWorkLog> logs = new List<TM.Server.WebService4.TWorkLog>();

				foreach (ClientAccounting stat in stats)
				{
					if (stat.Total != 0)
					{
						TM.Server.WebService4.TWorkLog workLog = new TM.Server.WebService4.TWorkLog();
						workLog.clientId = stat.ClientId;
						// The member code comes from tmCache, looked up from the stat's
						// UserLkMemCode on m_sqlCon.
						workLog.memCode = tmCache.GetMemberCode(stat.UserLkMemCode, this.m_sqlCon);
						workLog.day = stat.Day;
						workLog.cardRead = stat.CardRead;
						workLog.vuRead = stat.VURead;
						workLog.chartScanned = stat.ChartScanned;
						workLog.chartCentreField = stat.ChartCentreField;
						workLog.chartAnalysed = stat.ChartAnalysed;
						workLog.chartAudit = stat.ChartAudit;
						workLog.chartSent = stat.ChartSent;
						workLog.chartDeleteClient = stat.ChartDeleteClient;
						workLog.chartDeleteServer = stat.ChartDeleteServer;
						workLog.chartReanalyse = stat.ChartReanalyse;
 
						logs.Add(workLog);

						if (m_syncProgress != null)
						{
							m_syncProgress.CurrentMinorAction++;
						}
					}
				}

				// All entries go in one InsertClientStats call; when no stat is non-zero, no call
				// is made.
				if (logs.Count > 0)
				{
					m_syncService.InsertClientStats(TM.Server.ws.Sync.SessionId, logs.ToArray());
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMinorAction++;
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.TotalMinorActions = stats.Length + 1;
				}

				// Resets happen only after the upload call has returned, so an exception from the
				// upload leaves every stat in place for the next run.
				foreach (ClientAccounting stat in stats)
				{
					stat.ResetStats(m_sqlCon);

					if (m_syncProgress != null)
					{
						m_syncProgress.CurrentMinorAction++;
					}
				}

				if (m_syncProgress != null)
				{
					m_syncProgress.CurrentMinorAction++;
				}

				this.m_count = logs.Count;
			}
			catch (Exception ex)
			{
				TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref errorLoc, ref retry);

				if (retry)
				{
					// The retry calls GetAllLogs again and rebuilds the batch from what it now
					// returns.
					return ClientToServer();
				}

				m_log.LogError("SyncClientAccounting.ClientToServer()", errorLoc, ex);

				return false;
			}

			return true;
		}

		#endregion ClientToServer()

		#endregion Synchronise
	}
}
