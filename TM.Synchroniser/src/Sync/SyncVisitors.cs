/*
 * Keeps the local visit, visit-company, visitor and visitor-log tables in step with the server web
 * service, doing all local reads and writes through the SqlConnection passed in as sqlTrans.
 * Synchronise runs a fixed order of steps and stops at the first one that returns false: download
 * new visits, upload local adds and amends, push deletions, purge other sites' rows, reconcile
 * visit ids, then the same download, upload and reconcile pattern for visitors, and finally
 * download and upload visit logs. Every step uses the date window set at construction and reports
 * to the optional progress object. Exceptions go through the shared HandleException, which can ask
 * for a retry; a retry calls the failing method again from its beginning.
 */
#region IMPORTS
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;

using TM.Objects.Visitors;
using TM.Server.WebService4;
using TM.Synchroniser.Insert;
using TM.Settings;
#endregion

namespace TM.Synchroniser.Sync
{
	/// <summary>
	/// An instance can run Synchronise more than once. Each run reads the latest upload date and
	/// log id from the database again, but the date window stays as it was computed when the
	/// instance was built.
	/// </summary>
	public class SyncVisitors
	{
		#region Fields

        /// <summary>
        /// Web-service proxy created by each constructor. Every server count, page fetch,
        /// single-record fetch, insert/amend and delete in this class goes through it, always with
        /// the shared Sync.SessionId.
        /// </summary>
        private TM.Server.WebService4.TGAccess_S mWsdl = null;

		/// <summary>
		/// Handed to rrDbFilterCollection, to the rrDataObject constructors and to InsertVisitors.
		/// The SQL text built in this class runs through the sqlTrans argument of each method
		/// instead.
		/// </summary>
		private SqlConnection mSqlCon;
		private SynchroniserLog mLog;
		/// <summary>
		/// Passed to HandleException on every failure. Only the first constructor assigns it.
		/// </summary>
		private bool mSilentMode;
		/// <summary>
		/// Optional progress sink. Every use is guarded by a null check, so null simply turns
		/// progress reporting off.
		/// </summary>
		private SynchroniserProgress mSyncProgress;

		/// <summary>
		/// Visit-date window sent with every server query. It also bounds the local reconcile and
		/// clean-up queries. Set once by Initialise_Properties.
		/// </summary>
		private DateTime mMinDate;
		private DateTime mMaxDate;

		#endregion Fields 

		#region Constructors

		/// <summary>
		/// Takes the connection and log from the running Synchroniser, so this object writes
		/// through the same connection and log as its owner.
		/// </summary>
		public SyncVisitors(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
		{
            this.mSqlCon = sync.SqlCon;
            this.mLog = sync.Log;
			this.mSyncProgress = syncprogress;
			this.mSilentMode = silentMode;
			this.mWsdl = new TM.Server.WebService4.TGAccess_S();
			this.Initialise_Properties();
		}

		/// <summary>
		/// Builds the helper from explicit parts. mSilentMode is not assigned here and keeps its
		/// default of false, so HandleException is always called in non-silent mode for objects
		/// built this way.
		/// </summary>
		public SyncVisitors(SqlConnection sqlCon, SynchroniserLog synclog, string company_code,
			SynchroniserProgress syncprogress)
		{
            this.mSqlCon = sqlCon;
			this.mLog = synclog;
			this.mSyncProgress = syncprogress;
			this.mWsdl = new TM.Server.WebService4.TGAccess_S();
			this.Initialise_Properties();
		}

		#endregion Constructors 

		#region Methods

		#region Public Methods

		/// <summary>
		/// Returns true only when every step returns true. The first step that returns false ends
		/// the run and its false is returned. Whatever earlier steps already wrote through sqlTrans
		/// is left as it is.
		/// </summary>
		public bool Synchronise(VelvoVex.SQL.SqlConnection sqlTrans)
		{
			// Both are filled by HandleException only after an exception. The retry flag stays
			// false unless HandleException sets it.
			string rrInfoMessage = null;
			bool rrInfoSuggestRetry = false;

			try
			{
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.MajorDescription = VelvoVex.Language.GetText("_major_download_visits", "Downloading visits");
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_addups", "Counting add-ups");
				}
				// The latest upload timestamp is read before the download and passed to it as its
				// max filter. The same read-then-download pattern repeats for visitors and for
				// visit log ids further down.
				DateTime max = this.GetMaxAddDateUploaded(sqlTrans);
				if (!this.DownloadVisitsAdd(sqlTrans, max))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_upload_addamend", "Uploading Add/Amend visits");
				}
				// In each group the upload runs after the matching download, so rows fetched from
				// the server are stored before local adds and amends are sent.
				if (!this.UploadVisitsAddAmend(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					// In a full successful run CurrentMajorAction is advanced six times, each time
					// after a group of steps finishes.
					this.mSyncProgress.CurrentMajorAction++;
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_removes", "Downloading Removes");
				}
				// Sends this site's deleted visits to the server, as its summary describes. This
				// happens before the clean-up and reconcile steps run.
				if (!this.DownloadVisitsDel(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.CurrentMajorAction++;
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_cleanup", "Deleting unused downloaded records");
				}
				// Removes visits that belong to other sites: those dated before the window, and
				// those whose company does not belong to another site.
				if (!this.CleanUpTable(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.CurrentMajorAction++;
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_edits", "Downloading Edits");
				}
				if (!this.DownloadVisitsEdit(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_addupspeople", "Downloading Add-up People");
				}
				// Recomputed for the visitor table, so the visitor download gets its own latest
				// update time rather than the visit one.
				max = this.GetMaxPeopleDateUploaded(sqlTrans);
				if (!this.DownloadVisitsPeopleAdd(sqlTrans, max))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_upload_addamendpeople", "Uploading Add/Amend People");
				}
				if (!this.UploadVisitsPeopleAddAmend(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.CurrentMajorAction++;
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_removepeople", "Downloading Remove-up People");
				}
				if (!this.DownloadVisitsPeopleDel(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.CurrentMajorAction++;
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_editupspeople", "Downloading Edit-up People");
				}
				if (!this.DownloadVisitsPeopleEdit(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_download_visitlogs", "Downloading visit logs");
				}
				// Visit logs use the highest stored log id, not a timestamp, as the value sent
				// with their download requests.
				int maxid = this.GetMaxVisitLogId(sqlTrans);
				if (!this.DownloadVisitsLogAdd(sqlTrans, maxid))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.MinorDescription = VelvoVex.Language.GetText("_minor_upload_visitlogs", "Uploading visit logs");
				}
				if (!this.UploadVisitLogAdds(sqlTrans))
				{
					return false;
				}
				if (this.mSyncProgress != null)
				{
					this.mSyncProgress.CurrentMajorAction++;
					// Clearing the minor text keeps the display from showing a stale step name
					// after the last step.
					this.mSyncProgress.MinorDescription = string.Empty;
				}
				return true;
			}
			catch (Exception err)
			{
				// HandleException turns the exception into a message and may set the retry flag.
				// Exceptions that reach this handler come from code outside the steps' own
				// handlers, such as the max lookups and the upload SELECTs.
				TM.Server.ws.Sync.HandleException(err, this.mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
				if (rrInfoSuggestRetry)
				{
					// A retry starts again from the first step and recomputes every maximum. Steps
					// that already finished run a second time.
					return this.Synchronise(sqlTrans);
				}
				this.mLog.LogError("Synchronising Visitors", rrInfoMessage, err);
				return false;
			}
		}
		#endregion Public Methods 

        #region Private Methods
        /// <summary>
        /// Lets other synchroniser code run only the visit download. It looks up the latest upload
        /// date itself, just as Synchronise does before its own call.
        /// </summary>
        internal bool DownloadVisitsAdd(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            DateTime max = GetMaxAddDateUploaded(sqlTrans);
            return DownloadVisitsAdd(sqlTrans, max);
        }

        /// <summary>
        /// Pages through the server's visits for the date window and stores each one through
        /// InsertVisitors, company first and then visit. It returns false on the first insert that
        /// fails, after logging that insert's SyncError. The progress total is the server count
        /// plus one. For example, with 5 visits TotalMinorActions is 6, and the five per-record
        /// ticks plus the final tick reach it.
        /// </summary>
        private bool DownloadVisitsAdd(VelvoVex.SQL.SqlConnection rrSqlTrans, DateTime max)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            int visits = 0;
            int startrec = 0;
            InsertVisitors insert = new InsertVisitors();

            try
            {
                // The server count is read once and is not refreshed while paging. It is the only
                // bound the while loop checks.
                int total = mWsdl.SelectVisitArrayCount
                    (TM.Server.ws.Sync.SessionId, mMinDate, mMaxDate, max);
                if (mSyncProgress != null)
                {
                    mSyncProgress.TotalMinorActions = (total + 1);
                }
                // startrec grows once per record received, so it serves as the next page offset.
                // If the server returns fewer records than total, an empty page ends this loop.
                while (total > startrec)
                {
                    int pageStart = startrec;
                    // Each request passes the page size Synchroniser.DownloadLimit and the offset
                    // startrec. If pages come back full at a size of 100 with a total of 250, the
                    // offsets are 0, 100 and 200, and the loop ends when startrec reaches 250.
                    foreach (WMVisit commit in mWsdl.SelectVisitArray
                        (TM.Server.ws.Sync.SessionId
                        , mMinDate
                        , mMaxDate
                        , max
                        , Synchroniser.DownloadLimit
                        , startrec))
                    {
                        // Incremented before the inserts. A record whose insert fails has already
                        // advanced the offset, but the method returns at once, so this does not
                        // matter.
                        startrec++;
                        SyncError err = null;
                        // The company is stored before the visit that points at it. Either insert
                        // failing logs the SyncError and stops the whole download, without rolling
                        // back earlier records.
                        if (insert.InsertCompany(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            // visits is the zero-based position of the record. It is used only in
                            // the log text, next to the record's own id.
                            ClientSettings.Log.LogEvent("The insert of visit company " + visits.ToString() + " is correct, id: " + commit.comp_id.ToString());
                        }
                        else
                        {
                            mLog.LogError(err);
                            return false;
                        }

                        if (insert.InsertVisit(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            ClientSettings.Log.LogEvent("The insert of visit " + visits.ToString() + " is correct, id: " + commit.visit_id.ToString());

                        }
                        else
                        {
                            mLog.LogError(err);
                            return false;
                        }
                        visits++;
                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                    }
                    if (startrec == pageStart) break;
                }
                // Reports the number of visits inserted, which can be lower than the server count
                // if a page came back empty early.
                ClientSettings.Log.LogEvent("There are " + visits.ToString() + " visit records downloaded.");

                if (mSyncProgress != null)
                {
                    // This extra tick matches the +1 added to TotalMinorActions, so progress
                    // reaches its total even when the server had no records.
                    mSyncProgress.CurrentMinorAction++;
                }
                return true;
            }
            catch (Exception err)
            {
                // A retry calls this method again with the same max. Paging restarts at offset 0,
                // so records already stored in this call are handed to InsertVisitors a second
                // time.
                TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                if (rrInfoSuggestRetry)
                {
                    return this.DownloadVisitsAdd(rrSqlTrans, max);
                }
                mLog.LogError("Downloading visits"
                            , rrInfoMessage, err);
                return false;
            }
        }

        /// <summary>
        /// Lets other synchroniser code run only the visitor download, using the visitor table's
        /// latest update time as the filter.
        /// </summary>
        internal bool DownloadVisitsPeopleAdd(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            DateTime max = this.GetMaxPeopleDateUploaded(sqlTrans);
            return DownloadVisitsPeopleAdd(sqlTrans, max);
        }

        /// <summary>
        /// Same paging and progress pattern as DownloadVisitsAdd. Each record is a visitor stored
        /// by InsertVisitor alone, with no company insert. The first failing insert stops the
        /// download.
        /// </summary>
        private bool DownloadVisitsPeopleAdd(VelvoVex.SQL.SqlConnection rrSqlTrans, DateTime max)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            int visits = 0;
            int startrec = 0;
            InsertVisitors insert = new InsertVisitors();
            try
            {
                int total = mWsdl.SelectVisitPeopleArrayCount(TM.Server.ws.Sync.SessionId
                            , mMinDate
                            , mMaxDate
                            , max);
                if (mSyncProgress != null)
                {
                    mSyncProgress.TotalMinorActions = (total + 1);
                }
                // With a total of 0 the loop body never runs, and the method logs zero records,
                // ticks once and returns true.
                while (total > startrec)
                {
                    int pageStart = startrec;

                    foreach (WMVisitPeople commit in mWsdl.SelectVisitPeopleArray(TM.Server.ws.Sync.SessionId
                                , mMinDate
                                , mMaxDate
                                , max
                                , Synchroniser.DownloadLimit
                                , startrec))
                    {
                        startrec++;
                        SyncError err = null;

                        if (insert.InsertVisitor(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            ClientSettings.Log.LogEvent("The insert of visit person " + visits.ToString() + " is correct, id: " + commit.id.ToString());
                        }
                        else
                        {
                            mLog.LogError(err);
                            return false;
                        }
                        visits++;
                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                    }
                    if (startrec == pageStart) break;
                }
                ClientSettings.Log.LogEvent("There are " + visits.ToString() + " visit persons downloaded.");

                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction++;
                }
                return true;
            }
            catch (Exception err)
            {
                TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                if (rrInfoSuggestRetry)
                {
                    // A retry restarts paging at offset 0 with the same max, so visitors already
                    // stored in this call are inserted again through InsertVisitor.
                    return this.DownloadVisitsPeopleAdd(rrSqlTrans, max);
                }
                mLog.LogError("Downloading visit persons"
                            , rrInfoMessage, err);
                return false;
            }
        }

        /// <summary>
        /// Lets other synchroniser code run only the log download. It uses the highest local log id
        /// as its filter, which is 0 when there are no matching rows.
        /// </summary>
        internal bool DownloadVisitsLogAdd(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            int max = this.GetMaxVisitLogId(sqlTrans);
            return DownloadVisitsLogAdd(sqlTrans, max);
        }

        /// <summary>
        /// Same paging pattern, but the filter sent with both the count and the page requests is an
        /// int log id rather than a date. Each record is stored through InsertVisitorLog, and the
        /// first failure stops the download.
        /// </summary>
        private bool DownloadVisitsLogAdd(VelvoVex.SQL.SqlConnection rrSqlTrans, int max)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            int visits = 0;
            int startrec = 0;
            InsertVisitors insert = new InsertVisitors();
            try
            {
                int total = mWsdl.SelectVisitLogArrayCount(TM.Server.ws.Sync.SessionId
                    , mMinDate
                    , mMaxDate
                    , max);
                if (mSyncProgress != null)
                {
                    mSyncProgress.TotalMinorActions = (total + 1);
                }
                while (total > startrec)
                {
                    int pageStart = startrec;
                    foreach (WMVisitLog commit in mWsdl.SelectVisitLogArray(TM.Server.ws.Sync.SessionId
                                , mMinDate
                                , mMaxDate
                                , max
                                , Synchroniser.DownloadLimit
                                , startrec))
                    {
                        startrec++;

                        SyncError err = null;

                        if (insert.InsertVisitorLog(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            ClientSettings.Log.LogEvent("The insert of visit person " + visits.ToString() + " is correct, id: " + commit.id.ToString());

                        }
                        else
                        {
                            mLog.LogError(err);
                            return false;
                        }
                        visits++;
                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                    }
                    if (startrec == pageStart) break;
                }
                ClientSettings.Log.LogEvent("There are " + visits.ToString() + " visit logs downloaded.");

                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction++;
                }
                return true;
            }
            catch (Exception err)
            {
                TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                if (rrInfoSuggestRetry)
                {
                    // A retry repeats the download from offset 0 with the same id filter.
                    return this.DownloadVisitsLogAdd(rrSqlTrans, max);
                }
                mLog.LogError("Downloading visit logs"
                            , rrInfoMessage, err);
                return false;
            }
        }
        /// <summary>
        /// Sends each pending local visit, together with its company, to the server, and writes the
        /// ids the server returns back into the local rows. It stops at the first lock failure,
        /// failed commit or unhandled exception. Records earlier in the list stay committed, and
        /// later ones are not attempted.
        /// </summary>
        private bool UploadVisitsAddAmend(VelvoVex.SQL.SqlConnection rrSqlTrans)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            string action = "Uploading Add/Amend visit records";
            int uploaded = 0;

            ArrayList commits = new ArrayList();

            TM.Objects.Visitors.rrDataObjectVisit visit = null;
            TM.Objects.Visitors.rrDataObjectVisitCompany cvisit = null;

            // SyncWhereAdded is appended straight after the select list, so it supplies the FROM
            // and WHERE start. Each condition added after it begins with AND.
            string sqlSelect = "SELECT hd_ID";
            sqlSelect += SyncCommon.SyncWhereAdded;
            sqlSelect += SyncCommon.SyncWhereUploadedVisit;
            
            // Only visits of a company that is not deleted, that has an empty pass code or is not
            // private, and that is not listed in Settings as blocked for all reports under this
            // site's company code are uploaded.
            sqlSelect += " AND Visit.hd_CompsID IN (SELECT comp_id FROM Comps"
                + " WHERE comp_deleted = 0 AND ((comp_pass_code = '') OR (comp_private = 0))"
                + " AND comp_id NOT IN (SELECT st_blocked_comp_id FROM Settings WHERE st_type = 'BlockedComps' AND st_report_type = 'ALL' AND st_export_txt = '"
                + QuoteSql(tmCompany.CompanyCode)
                + "'))";
            
            // All ids are read and the reader is closed before any record is loaded, so no reader
            // stays open while the data objects query and commit through the same sqlTrans.
            rrDbDataReader tRead = rrSqlTrans.Query(sqlSelect);

            while (tRead.Read())
            {
                // Stored boxed as long. The foreach below unboxes with long, which works only
                // because GetInt64 returns a long; a boxed int here would throw
                // InvalidCastException there.
                commits.Add(tRead.GetInt64(0));
            }
            tRead.Close();
            if (mSyncProgress != null)
            {
                mSyncProgress.TotalMinorActions = (commits.Count + 1);
            }
            foreach (long id in commits)
            {
                try
                {
                    rrDbFilterCollection rrFilters1 = new rrDbFilterCollection(this.mSqlCon);
                    rrFilters1.Add("_ID", id, "Visit_View");
                    // The loaded visit must report GotLock. Otherwise the error names the row and
                    // lock message and the whole upload returns false.
                    visit = new TM.Objects.Visitors.rrDataObjectVisit(mSqlCon, rrSqlTrans, rrFilters1, false);
                    visit.CheckUpdated = false;
                    if (!visit.GotLock)
                    {
                        mLog.LogError(action, VelvoVex.Language.GetText("_error_gettings_lock_on_visit", "Error getting lock on Visit. ID:{0}, Info:{1}", visit.f_LkID.ToString(), visit.LockMessage));
                        return false;
                    }
                    rrDbFilterCollection rrFilters2 = new rrDbFilterCollection(this.mSqlCon);
                    // The company is loaded through the visit's own company link, so it is the row
                    // this visit points to, and it must also be locked.
                    rrFilters2.Add("_ID", visit.f_LkCompsId.Value, "VisitCompany_View");
                    cvisit = new TM.Objects.Visitors.rrDataObjectVisitCompany(mSqlCon, rrSqlTrans, rrFilters2, false);
                    cvisit.CheckUpdated = false;
                    if (!cvisit.GotLock )
                    {
                        mLog.LogError(action, VelvoVex.Language.GetText("_error_gettings_lock_on_comp", "Error getting lock on Comps. ID:{0}, Info:{1}", cvisit.f_LkID.ToString(), cvisit.LockMessage));
                        return false;
                    }                 
                    WMVisit commit = new WMVisit();
                    // Only these fields go to the server. wsData.GetInt32 provides the int form of
                    // each local id field for the web-service record.
                    commit.visit_id = TM.Server.wsData.GetInt32(visit.f_ID);
                    commit.online_code = visit.f_OnlineCode.ToString();
                    commit.comp_letter = visit.f_CompLetter.ToString();
                    commit.visit_date = visit.f_VisitDate.ToDateTime();
                    commit.created = visit.f_Created.ToDateTime();

                    commit.comp_id = TM.Server.wsData.GetInt32(cvisit.f_ID);
                    commit.comp_name = cvisit.f_CompanyName.ToString();

                    // The server returns its copy of the record. Its visit_id, created time and
                    // comp_id replace the local values, and Updated is cleared on both rows before
                    // they are committed.
                    commit = this.mWsdl.InsertAmendVisit(TM.Server.ws.Sync.SessionId, commit);
                    visit.f_Updated.Value = false;
                    visit.f_ID.Value = commit.visit_id;
                    visit.f_Created.Value = commit.created;
                    
                    cvisit.f_Updated.Value = false;
                    cvisit.f_ID.Value = commit.comp_id;

                    // The visit is committed before the company. If the company commit then fails,
                    // only cvisit is rolled back here, and the committed visit is left as it is.
                    if (!visit.DbCommit())
                    {
                        this.mLog.LogError(action, visit.LastInfoMessage);
                        visit.DbRollback();
                        return false;
                    }
                    if (!cvisit.DbCommit())
                    {
                        this.mLog.LogError(action, cvisit.LastInfoMessage);
                        cvisit.DbRollback();
                        return false;
                    }
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.CurrentMinorAction++;
                    }
                    uploaded++;
                }
                catch (Exception err)
                {
                    // A retry re-runs the whole method, including the SELECT, so the id list is
                    // rebuilt from the table as it stands at that moment. Without a retry, both
                    // objects are rolled back if they are not null, and the upload returns false.
                    TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                    if (rrInfoSuggestRetry)
                    {
                        return this.UploadVisitsAddAmend(rrSqlTrans);
                    }
                    mLog.LogError(action, rrInfoMessage, err);
                    if (visit != null)
                    {
                        visit.DbRollback();
                    }
                    if (cvisit != null)
                    {
                        cvisit.DbRollback();
                    }
                    return false;
                }
            }
            // Counts only records that reached both commits, so after an early return this line is
            // never reached.
            VelvoVex.ClientSettings.Log.LogEvent("Add/Amend visit records uploaded: " + uploaded.ToString());
            if (mSyncProgress != null)
            {
                mSyncProgress.CurrentMinorAction++;
            }                

            return true;
        }
        /// <summary>
        /// Uploads pending local visitor rows one by one. The local company id is mapped through
        /// tmCache.GetVisitCompanyId to the server's company id. The code treats a result of 0 as
        /// an unknown company and stops before anything is sent for that visitor.
        /// </summary>
        private bool UploadVisitsPeopleAddAmend(VelvoVex.SQL.SqlConnection rrSqlTrans)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            string action = "Uploading Add/Amend visit peson records";
            int uploaded = 0;

            ArrayList commits = new ArrayList();


            TM.Objects.Visitors.rrDataObjectVisitor commit = null;
            string sqlSelect = "SELECT visitor_ID";
            sqlSelect += SyncCommon.SyncWhereAdded;
            sqlSelect += SyncCommon.SyncWhereUploadedVisitPeople;
            
            // Uses the same company filter as the visit upload, here applied to the visitor's
            // company link.
            sqlSelect += "AND visitor_LkCompsID IN (SELECT comp_id FROM Comps WHERE comp_deleted = 0 AND ((comp_pass_code = '') OR (comp_private = 0))"
                + " AND comp_id NOT IN (SELECT st_blocked_comp_id FROM Settings WHERE st_type = 'BlockedComps' AND st_report_type = 'ALL' AND st_export_txt = '"
                + QuoteSql(tmCompany.CompanyCode)
                + "'))";
            
            rrDbDataReader tRead = rrSqlTrans.Query(sqlSelect);

            while (tRead.Read())
            {
                // Narrowed to int before boxing, because the foreach below unboxes as int. A boxed
                // long would throw InvalidCastException there.
                commits.Add((int)tRead.GetInt64(0));
            }
            tRead.Close();
            if (mSyncProgress != null)
            {
                mSyncProgress.TotalMinorActions = (commits.Count + 1);
            }
            foreach (int id in commits)
            {
                try
                {
                    VelvoVex.Data.rrDbFilterCollection rrFilters = new VelvoVex.Data.rrDbFilterCollection(this.mSqlCon);
                    rrFilters.Add("_ID", id, "Visitor_View");
                    // The visitor object must hold its lock. A missing lock is logged with the
                    // local id and ends the upload.
                    commit = new rrDataObjectVisitor(mSqlCon, rrSqlTrans, rrFilters, false);
                    commit.CheckUpdated = false;
                    if (!commit.GotLock)
                    {
                        mLog.LogError(action, VelvoVex.Language.GetText("_error_gettings_lock_on_wmvisitor", "Error getting lock on Visitor. ID:{0}, Info:{1}", id.ToString(), commit.LockMessage));
                        return false;
                    }


                    WMVisitPeople wmvisit = new WMVisitPeople();
                    wmvisit.id = TM.Server.wsData.GetInt32(commit.f_ID);
                    wmvisit.online_code = commit.f_OnlineCode.ToString();
                    wmvisit.comp_letter = commit.f_CompLetter.ToString();
                    wmvisit.name = commit.f_Name.ToString();
                    wmvisit.deleted = commit.f_Deleted.ToBoolean();
                    wmvisit.last_update = commit.f_LastUpdate.ToDateTime();
                    wmvisit.comp_id = TM.Settings.tmCache.GetVisitCompanyId(rrSqlTrans, commit.f_LkCompsId.ToInt32());
                    if (wmvisit.comp_id == 0)
                    {
                        this.mLog.LogError(action, VelvoVex.Language.GetText("_err_comp_unknown", "Company unknown!"));
                        return false;
                    }
                    // The server's id and last-update time are written back and Updated is cleared
                    // before the commit. A failed commit is rolled back and ends the upload.
                    wmvisit = this.mWsdl.InsertAmendVisitPeople(TM.Server.ws.Sync.SessionId, wmvisit);
                    commit.f_ID.Value = wmvisit.id;
                    commit.f_LastUpdate.Value = wmvisit.last_update;
                    commit.f_Updated.Value = false;
                    if (!commit.DbCommit())
                    {
                        this.mLog.LogError(action, "Insert Visitor: " + commit.LastInfoMessage);
                        commit.DbRollback();
                        return false;
                    }
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.CurrentMinorAction++;
                    }
                    uploaded++;
                }
                catch (Exception err)
                {
                    TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                    if (rrInfoSuggestRetry)
                    {
                        // A retry rebuilds the id list with the same SELECT and starts the uploads
                        // again from the first id.
                        return this.UploadVisitsPeopleAddAmend(rrSqlTrans);
                    }
                    mLog.LogError(action, rrInfoMessage, err);
                    if (commit != null)
                    {
                        commit.DbRollback();
                    }
                    return false;
                }
            }
            VelvoVex.ClientSettings.Log.LogEvent("Add/Amend visit peson records uploaded: " + uploaded.ToString());

            if (mSyncProgress != null)
            {
                mSyncProgress.CurrentMinorAction++;
            }

            return true;
        }

        /// <summary>
        /// Uploads this site's pending visitor-log rows. Both the company and the person must map
        /// to non-zero server ids through tmCache, and either being 0 stops the upload. Only the
        /// returned id is written back to the local row.
        /// </summary>
        private bool UploadVisitLogAdds(VelvoVex.SQL.SqlConnection rrSqlTrans)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            string action = "Uploading visit logs";
            int uploaded = 0;

            ArrayList commits = new ArrayList();


            TM.Objects.Visitors.rrDataObjectVisitorLog commit = null;
            string sqlSelect = "SELECT _ID";
            sqlSelect += SyncCommon.SyncWhereAdded;
            // Unlike the visit and visitor uploads, this filters on the row's own online code
            // rather than on a company filter.
            sqlSelect += " AND _OnlineCode = N'" + QuoteSql(tmCompany.CompanyCode) + "'";
            sqlSelect += SyncCommon.SyncWhereUploadedVisitLog;
            
            rrDbDataReader tRead = rrSqlTrans.Query(sqlSelect);

            while (tRead.Read())
            {
                // Stored boxed as long to match the long unboxing in the foreach below.
                commits.Add(tRead.GetInt64(0));
            }
            tRead.Close();
            if (mSyncProgress != null)
            {
                mSyncProgress.TotalMinorActions = (commits.Count + 1);
            }
            foreach (long id in commits)
            {
                try
                {
                    VelvoVex.Data.rrDbFilterCollection rrFilters = new VelvoVex.Data.rrDbFilterCollection(this.mSqlCon);
                    rrFilters.Add("_ID", id, "VisitorLog_View");
                    commit = new rrDataObjectVisitorLog(mSqlCon, rrSqlTrans, rrFilters, false);
                    if (!commit.GotLock)
                    {
                        mLog.LogError(action, VelvoVex.Language.GetText("_error_gettings_lock_on_wmtripslog", "Error getting lock on Visitor Log. ID:{0}, Info:{1}", id.ToString(), commit.LockMessage));
                        return false;
                    }

                    WMVisitLog wmvisitlog = new WMVisitLog();
                    wmvisitlog.online_code = commit.f_OnlineCode.ToString();
                    wmvisitlog.comp_letter = commit.f_CompLetter.ToString();
                    wmvisitlog.at_date_time = commit.f_AtDateTime.ToDateTime();
                    wmvisitlog.descript = commit.f_Description.ToString();
                    // Both ids are looked up before either is checked, so a missing company is
                    // reported first even when the person is also missing.
                    wmvisitlog.comp_id = TM.Settings.tmCache.GetVisitCompanyId(rrSqlTrans, commit.f_LkCompsId.ToInt32());
                    wmvisitlog.people_id = TM.Settings.tmCache.GetVisitPeopleId(rrSqlTrans, commit.f_LkPeopleId.ToInt32());
                    if (wmvisitlog.comp_id == 0)
                    {
                        this.mLog.LogError(action, VelvoVex.Language.GetText("_err_comp_unknown", "Company unknown!"));
                        return false;
                    }
                    if (wmvisitlog.people_id == 0)
                    {
                        this.mLog.LogError(action, VelvoVex.Language.GetText("_err_peopleid_unknown", "People ID unknown!"));
                        return false;
                    }
                    // The returned record's id is the only value copied back before the commit.
                    wmvisitlog = this.mWsdl.InsertAmendVisitLog(TM.Server.ws.Sync.SessionId, wmvisitlog);
                    commit.f_ID.Value = wmvisitlog.id;
                    if (!commit.DbCommit())
                    {
                        this.mLog.LogError(action, "Insert Log: " + commit.LastInfoMessage);
                        commit.DbRollback();
                        return false;
                    }
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.CurrentMinorAction++;
                    }
                    uploaded++;
                }
                catch (Exception err)
                {
                    TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                    if (rrInfoSuggestRetry)
                    {
                        return this.UploadVisitLogAdds(rrSqlTrans);
                    }
                    mLog.LogError(action, rrInfoMessage, err);
                    if (commit != null)
                    {
                        commit.DbRollback();
                    }
                    return false;
                }
            }
            VelvoVex.ClientSettings.Log.LogEvent("Add visit logs uploaded: " + uploaded.ToString());

            if (mSyncProgress != null)
            {
                mSyncProgress.CurrentMinorAction++;
            }

            return true;
        }

        /// <summary>
        /// Pushes local deletions of this site's visits. When the server accepts a delete, the
        /// local visit and company rows are removed. Otherwise the visit and its company are only flagged as
        /// deleted and stamped with the current UTC time.
        /// </summary>
        private bool DownloadVisitsDel(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            string sqlSelect;
            string visiting = "Visits removed";
            int removed = 0;

            ArrayList removes = new ArrayList();
            // Reads both the visit id and its company id for rows matching the deleted and
            // uploaded fragments, this site's online code and the company-code fragment.
            sqlSelect = "SELECT hd_ID, hd_CompsID";
            sqlSelect += SyncCommon.SyncWhereDeleted;
            sqlSelect += SyncCommon.SyncWhereUploadedVisit;
            sqlSelect += " AND _OnlineCode = N'" + QuoteSql(tmCompany.CompanyCode) + "'";
            sqlSelect += SyncCommon.SyncWhereCompanyCode;
            rrDbDataReader rDelete = sqlTrans.Query(sqlSelect);
            while (rDelete.Read())
            {
                // Both ids are narrowed from Int64 to int for the web-service record. This site's
                // company code and letter identify the sender.
                WMVisit commit = new WMVisit();
                commit.visit_id = (int)rDelete.GetInt64(0);
                commit.comp_id = (int)rDelete.GetInt64(1);
                commit.online_code = TM.Settings.tmCompany.CompanyCode;
                commit.comp_letter = TM.Settings.tmCompany.CompanyLetter;

                removes.Add(commit);
            }
            rDelete.Close();
            if (mSyncProgress != null)
            {
                // One tick per queued deletion plus the final tick after the loop.
                mSyncProgress.TotalMinorActions = (removes.Count + 1);
            }
            foreach (WMVisit commit in removes)
            {
                try
                {
                    if (this.mWsdl.DeleteVisit(TM.Server.ws.Sync.SessionId, commit))
                    {
                        // The visit row is deleted first, then its company row.
                        sqlSelect = "DELETE FROM Visit WHERE hd_ID = " + commit.visit_id.ToString();
                        sqlTrans.ExecuteNoReturn(sqlSelect);
                        sqlSelect = "DELETE FROM Comps WHERE comp_id = " + commit.comp_id.ToString();
                        sqlTrans.ExecuteNoReturn(sqlSelect);
                    }
                    else
                    {
                        sqlSelect = "UPDATE Visit SET hd_Deleted = 1, hd_LastUpdate = GETUTCDATE() WHERE hd_ID = " + commit.visit_id.ToString();
                        sqlTrans.ExecuteNoReturn(sqlSelect);

                        // Only the visit row gets a timestamp. The company row just has
                        // comp_deleted set.
                        sqlSelect = "UPDATE Comps SET comp_deleted = 1 WHERE comp_id = " + commit.comp_id.ToString();
                        sqlTrans.ExecuteNoReturn(sqlSelect);
                    }
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.CurrentMinorAction++;
                    }
                    removed++;
                }
                catch (Exception err)
                {
                    // A retry re-runs the SELECT, so visits hard-deleted earlier in this call are
                    // no longer found. Progress and the removed count start again from zero.
                    TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                    if (rrInfoSuggestRetry)
                    {
                        return this.DownloadVisitsDel(sqlTrans);
                    }
                    this.mLog.LogError(visiting
                                , rrInfoMessage, err);
                    return false;
                }
            }
            VelvoVex.ClientSettings.Log.LogEvent("Visits removed: " + removed.ToString());

            if (mSyncProgress != null)
            {
                mSyncProgress.CurrentMinorAction++;
            }

            return true;
        }

        private bool DownloadVisitsPeopleDel(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            return true;
        }

        /// <summary>
        /// Compares this site's visits in the window with the server's list of visit ids. The
        /// comparison runs only when the local value differs from the server count. For example,
        /// local ids {1,2,3} against server ids {2,3,4,5}: 3 differs from 4, rec2d ends as {1},
        /// removes ends as {4,5}, visit 1 gets its hd_LastUpdate refreshed, and visits 4 and 5 are
        /// fetched and inserted.
        /// </summary>
        private bool DownloadVisitsEdit(VelvoVex.SQL.SqlConnection rrSqlTrans)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            string sqlSelect;
            int adds = 0;
            int startrec = 0;
            // rec2d starts as every matching local id and shrinks as server ids are matched.
            // removes collects server ids that have no local match.
            List<int> rec2d = new List<int>();
            List<int> removes = new List<int>();
            int localCount = 0;
            int total = 0;
            string visiting = VelvoVex.Language.GetText("_sync_visiting", "Visiting");

            try
            {
                if (mSyncProgress != null)
                {
                    mSyncProgress.MinorDescription = visiting + " - " + VelvoVex.Language.GetText("_sync_counting", "Counting");
                    // The counting phase has three slots but ticks only twice. The last line of
                    // the try forces progress to its total to close the gap.
                    mSyncProgress.TotalMinorActions = 3;
                }
                sqlSelect = "SELECT hd_ID";
                sqlSelect += SyncCommon.SyncWhereAdded;
                sqlSelect += SyncCommon.SyncWhereUploadedVisit;
                sqlSelect += " AND _OnlineCode = N'" + QuoteSql(tmCompany.CompanyCode) + "'";
                sqlSelect += " AND hd_VisitDate >= '" + VelvoVex.CommonFunctions.DateToString(mMinDate) + "'";
                // localCount holds what QueryInt32 returns for this id query. It is compared only
                // with the server count.
                localCount = rrSqlTrans.QueryInt32(sqlSelect);
                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction++;
                }
                // Passes NullDate where the paged download passes the latest upload date.
                total = mWsdl.SelectVisitArrayCount(TM.Server.ws.Sync.SessionId
                        , mMinDate
                        , mMaxDate
                        , TM.Server.wsData.NullDate);
                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction++;
                }
                // Equal values skip the whole id comparison, and the method just logs zero
                // updates.
                if (localCount != total)
                {
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.MinorDescription = visiting + VelvoVex.Language.GetText("_sync_edited", "Edited");
                        mSyncProgress.TotalMinorActions = (localCount + 1);
                    }

                    sqlSelect = "SELECT hd_ID";
                    sqlSelect += SyncCommon.SyncWhereAdded;

                    sqlSelect += SyncCommon.SyncWhereUploadedVisit;
                    sqlSelect += " AND _OnlineCode = N'" + QuoteSql(tmCompany.CompanyCode) + "'";
                    sqlSelect += " AND hd_VisitDate >= '" + VelvoVex.CommonFunctions.DateToString(mMinDate) + "'";
                    rrDbDataReader tRead = rrSqlTrans.Query(sqlSelect);
                    while (tRead.Read())
                    {
                        rec2d.Add((int)tRead.GetInt64(0));

                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                    }
                    tRead.Close();
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.MinorDescription = visiting + VelvoVex.Language.GetText("_sync_check_edited", "Checking Edited");
                        mSyncProgress.TotalMinorActions = (total + 1);
                    }
                    // Server ids are fetched in pages of Synchroniser.DownloadKeyLimit, so only
                    // ids travel at this stage.
                    while (total > startrec)
                    {
                        int pageStart = startrec;
                        // startrec counts every id received so far, so it is both the paging
                        // offset and the loop's stop test. An empty page with total still above
                        // startrec ends the loop.
                        foreach (int id in mWsdl.SelectVisitIdArray(TM.Server.ws.Sync.SessionId
                                    , mMinDate
                                    , mMaxDate
                                    , TM.Server.wsData.NullDate
                                    , Synchroniser.DownloadKeyLimit
                                    , startrec))
                        {
                            startrec++;
                            // List.Remove drops only the first match, so a local id that appears
                            // twice needs two matching server ids to leave rec2d entirely.
                            if (rec2d.Contains(id))
                            {
                                rec2d.Remove(id);
                            }
                            else
                            {
                                removes.Add(id);
                            }
                            if (mSyncProgress != null)
                            {
                                mSyncProgress.CurrentMinorAction++;
                            }
                        }
                        if (startrec == pageStart) break;
                    }
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.MinorDescription = visiting + VelvoVex.Language.GetText("_sync_do_edit", "Doing Edits");
                        mSyncProgress.TotalMinorActions = (rec2d.Count + 1);
                    }
                    foreach (int id in rec2d)
                    {
                        // Local-only visits are not deleted. Their last-update time is set to the
                        // current UTC time.
                        sqlSelect = "UPDATE Visit SET hd_LastUpdate = GETUTCDATE() WHERE hd_ID='" + id.ToString() + "'";
                        // A failed update returns false without logging, leaving any earlier
                        // updates in place.
                        if (!rrSqlTrans.ExecuteNoReturn(sqlSelect))
                        {
                            return false;
                        }

                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                        adds++;
                    }
                    InsertVisitors insert = new InsertVisitors();
                    foreach (int id in removes)
                    {
                        // Server-only visits are fetched one at a time with SelectVisit and stored
                        // company first, like the paged download.
                        WMVisit commit = this.mWsdl.SelectVisit(TM.Server.ws.Sync.SessionId, id);
                        SyncError err = null;

                        if (!insert.InsertCompany(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            mLog.LogError(err);
                            return false;
                        }

                        if (!insert.InsertVisit(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            mLog.LogError(err);
                            return false;
                        }
                    }
                }
                VelvoVex.ClientSettings.Log.LogEvent("Visits updated: " + adds.ToString());
                if (mSyncProgress != null)
                {
                    // Progress is forced to its total whichever branch ran, which also covers the
                    // counting phase's missing tick.
                    mSyncProgress.CurrentMinorAction = mSyncProgress.TotalMinorActions;
                }
                return true;
            }
            catch (Exception err)
            {
                TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                if (rrInfoSuggestRetry)
                {
                    // A retry recomputes both counts and rebuilds both lists from scratch.
                    return this.DownloadVisitsEdit(rrSqlTrans);
                }
                mLog.LogError("Visiting Updated"
                            , rrInfoMessage, err);
                return false;
            }
        }

        /// <summary>
        /// Same count-then-compare reconcile as DownloadVisitsEdit, applied to the Visitor table.
        /// The local side is filtered on visitor_LastUpdate rather than on a visit date. Local-only
        /// visitors get visitor_LastUpdate refreshed, and server-only visitors are fetched with
        /// SelectVisitPeople and stored through InsertVisitor.
        /// </summary>
        private bool DownloadVisitsPeopleEdit(VelvoVex.SQL.SqlConnection rrSqlTrans)
        {
            string rrInfoMessage = null;
            bool rrInfoSuggestRetry = false;
            string sqlSelect;
            int adds = 0;
            int startrec = 0;
            List<int> rec2d = new List<int>();
            List<int> removes = new List<int>();
            int localCount = 0;
            int total = 0;
            string people = VelvoVex.Language.GetText("_sync_people", "People");

            try
            {
                if (mSyncProgress != null)
                {
                    mSyncProgress.MinorDescription = people + " - " + VelvoVex.Language.GetText("_sync_counting", "Counting");
                    mSyncProgress.TotalMinorActions = 3;
                }
                sqlSelect = "SELECT visitor_ID";
                sqlSelect += SyncCommon.SyncWhereAdded;
                sqlSelect += SyncCommon.SyncWhereUploadedVisitPeople;
                sqlSelect += " AND _OnlineCode = N'" + QuoteSql(tmCompany.CompanyCode) + "'";
                sqlSelect += " AND visitor_LastUpdate >= '" + VelvoVex.CommonFunctions.DateToString(mMinDate) + "'";
                localCount = rrSqlTrans.QueryInt32(sqlSelect);
                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction++;
                }
                total = mWsdl.SelectVisitPeopleArrayCount(TM.Server.ws.Sync.SessionId
                        , mMinDate
                        , mMaxDate
                        , TM.Server.wsData.NullDate);
                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction++;
                }
                // Equal values skip the comparison, and only the log line and the forced progress
                // total follow.
                if (localCount != total)
                {
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.MinorDescription = people + VelvoVex.Language.GetText("_sync_edited", "Edited");
                        mSyncProgress.TotalMinorActions = (localCount + 1);
                    }

                    sqlSelect = "SELECT visitor_ID";
                    sqlSelect += SyncCommon.SyncWhereAdded;
                    
                    sqlSelect += SyncCommon.SyncWhereUploadedVisitPeople;
                    sqlSelect += " AND _OnlineCode = N'" + QuoteSql(tmCompany.CompanyCode) + "'";
                    sqlSelect += " AND visitor_LastUpdate >= '" + VelvoVex.CommonFunctions.DateToString(mMinDate) + "'";
                    rrDbDataReader tRead = rrSqlTrans.Query(sqlSelect);
                    while (tRead.Read())
                    {
                        rec2d.Add((int)tRead.GetInt64(0));

                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                    }
                    tRead.Close();
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.MinorDescription = people + VelvoVex.Language.GetText("_sync_check_edited", "Checking Edited");
                        mSyncProgress.TotalMinorActions = (total + 1);
                    }
                    while (total > startrec)
                    {
                        int pageStart = startrec;
                        foreach (int id in mWsdl.SelectVisitPeopleIdArray(TM.Server.ws.Sync.SessionId
                                    , mMinDate
                                    , mMaxDate
                                    , TM.Server.wsData.NullDate
                                    , Synchroniser.DownloadKeyLimit
                                    , startrec))
                        {
                            startrec++;
                            // Matching shrinks rec2d, and unmatched server ids queue for fetching,
                            // exactly as in the visit reconcile.
                            if (rec2d.Contains(id))
                            {
                                rec2d.Remove(id);
                            }
                            else
                            {
                                removes.Add(id);
                            }
                            if (mSyncProgress != null)
                            {
                                mSyncProgress.CurrentMinorAction++;
                            }
                        }
                        if (startrec == pageStart) break;
                    }
                    if (mSyncProgress != null)
                    {
                        mSyncProgress.MinorDescription = people + VelvoVex.Language.GetText("_sync_do_edit", "Doing Edits");
                        mSyncProgress.TotalMinorActions = (rec2d.Count + 1);
                    }
                    foreach (int id in rec2d)
                    {
                        // An update that reports failure returns false at once without logging.
                        sqlSelect = "UPDATE Visitor SET visitor_LastUpdate = GETUTCDATE() WHERE visitor_ID='" + id.ToString() + "'";
                        if (!rrSqlTrans.ExecuteNoReturn(sqlSelect))
                        {
                            return false;
                        }

                        if (mSyncProgress != null)
                        {
                            mSyncProgress.CurrentMinorAction++;
                        }
                        adds++;
                    }
                    InsertVisitors insert = new InsertVisitors();
                    foreach (int id in removes)
                    {
                        // Each server-only visitor is fetched individually, and the first failed
                        // insert ends the method after logging its SyncError.
                        WMVisitPeople commit = this.mWsdl.SelectVisitPeople(TM.Server.ws.Sync.SessionId, id);
                        SyncError err = null;

                        if (!insert.InsertVisitor(commit, this.mSqlCon, rrSqlTrans, out err))
                        {
                            mLog.LogError(err);
                            return false;
                        }
                    }

                }
                VelvoVex.ClientSettings.Log.LogEvent("Visit persons updated: " + adds.ToString());
                if (mSyncProgress != null)
                {
                    mSyncProgress.CurrentMinorAction = mSyncProgress.TotalMinorActions;
                }
                return true;
            }
            catch (Exception err)
            {
                TM.Server.ws.Sync.HandleException(err, mSilentMode, ref rrInfoMessage, ref rrInfoSuggestRetry);
                if (rrInfoSuggestRetry)
                {
                    return this.DownloadVisitsPeopleEdit(rrSqlTrans);
                }
                mLog.LogError("People Updated"
                            , rrInfoMessage, err);
                return false;
            }
        }
        #endregion Private Methods 

        #region Private Methods

        /// <summary>
        /// Removes visits owned by other sites in two passes. First, those dated before the window
        /// start are read and deleted one by one, and only these are counted in the log. Then one
        /// statement deletes other-site visits whose company is not one of the other sites' Comps
        /// rows. A failure is only logged; HandleException is not consulted and there is no retry.
        /// </summary>
        private bool CleanUpTable(VelvoVex.SQL.SqlConnection rrSqlTrans)
        {
            try
            {
                ArrayList removes = new ArrayList();

                string sqlDelete = "SELECT hd_ID FROM Visit";
                sqlDelete = sqlDelete + " WHERE _OnlineCode <> N'" + QuoteSql(TM.Settings.tmCompany.CompanyCode) + "'";
                sqlDelete = sqlDelete + " AND hd_VisitDate < '" + VelvoVex.CommonFunctions.DateTimeToString(mMinDate) + "'";
                rrDbDataReader rloaddelete = rrSqlTrans.Query(sqlDelete);
                while (rloaddelete.Read())
                {
                    removes.Add(rloaddelete.GetInt64(0));
                }
                rloaddelete.Close();
                int removed = 0;
                // The ids were read into a list and the reader closed before these deletes run on
                // the same connection. Each id is boxed, so ToString gives its digits for the
                // quoted literal.
                foreach (object id in removes)
                {
                    sqlDelete = "DELETE FROM Visit";
                    sqlDelete = sqlDelete + " WHERE hd_ID = '" + id.ToString() + "'";
                    rrSqlTrans.ExecuteNoReturn(sqlDelete);
                    removed++;
                }
                // For example, a visit from another site whose company row carries this site's
                // code is deleted, while one whose company carries another site's code is kept.
                sqlDelete = "DELETE FROM Visit";
                sqlDelete = sqlDelete + " WHERE _OnlineCode <> N'" + QuoteSql(TM.Settings.tmCompany.CompanyCode) + "'";
                sqlDelete += " AND hd_CompsID NOT IN (SELECT comp_id FROM Comps";
                sqlDelete = sqlDelete + " WHERE comp_online_code <> N'" + QuoteSql(TM.Settings.tmCompany.CompanyCode) + "')";
                rrSqlTrans.ExecuteNoReturn(sqlDelete);
                VelvoVex.ClientSettings.Log.LogEvent("Unwanted downloaded records removed from Visits: " + removed.ToString());
                return true;
            }
            catch (Exception err)
            {
                mLog.LogError("Visiting", err.Message, err);
                return false;
            }
        }

		/// <summary>
		/// Returns the newest hd_LastUpdate among this site's rows matching the added and uploaded
		/// fragments. It returns wsData.NullDate when the read yields no row or a NULL maximum, as
		/// MAX does over no rows.
		/// </summary>
		private DateTime GetMaxAddDateUploaded(VelvoVex.SQL.SqlConnection rrSqlTrans)
		{
			DateTime result = TM.Server.wsData.NullDate;
			string sqlSelect = "SELECT MAX(hd_LastUpdate)";
			sqlSelect += SyncCommon.SyncWhereAdded;
			sqlSelect = sqlSelect + " AND _OnlineCode = N'" + QuoteSql(TM.Settings.tmCompany.CompanyCode) + "'";
			sqlSelect += SyncCommon.SyncWhereUploadedVisit;
			rrDbDataReader rRead = rrSqlTrans.Query(sqlSelect);
			if (rRead.Read())
			{
				if (!rRead.IsDBNull(0))
				{
					result = rRead.GetDateTime(0);
				}
			}
			rRead.Close();
			return result;
		}

		/// <summary>
		/// Same lookup for the visitor table, using visitor_LastUpdate. NullDate again stands for
		/// no matching rows.
		/// </summary>
		private DateTime GetMaxPeopleDateUploaded(VelvoVex.SQL.SqlConnection rrSqlTrans)
		{
			DateTime result = TM.Server.wsData.NullDate;
			string sqlSelect = "SELECT MAX(visitor_LastUpdate)";
			sqlSelect += SyncCommon.SyncWhereAdded;
			sqlSelect = sqlSelect + " AND _OnlineCode = N'" + QuoteSql(TM.Settings.tmCompany.CompanyCode) + "'";
			sqlSelect += SyncCommon.SyncWhereUploadedVisitPeople;
			rrDbDataReader rRead = rrSqlTrans.Query(sqlSelect);
			if (rRead.Read())
			{
				if (!rRead.IsDBNull(0))
				{
					result = rRead.GetDateTime(0);
				}
			}
			rRead.Close();
			return result;
		}

		/// <summary>
		/// Highest matching visitor-log _ID, narrowed from Int64 to int. It returns 0 when there
		/// are no matching rows.
		/// </summary>
		private int GetMaxVisitLogId(VelvoVex.SQL.SqlConnection rrSqlTrans)
		{
			int result = 0;
			string sqlSelect = "SELECT MAX(_ID)";
			sqlSelect +=SyncCommon.SyncWhereAdded;
			sqlSelect = sqlSelect + " AND _OnlineCode = N'" + QuoteSql(TM.Settings.tmCompany.CompanyCode) + "'";
			sqlSelect += SyncCommon.SyncWhereUploadedVisitLog;
			rrDbDataReader rRead = rrSqlTrans.Query(sqlSelect);
			if (rRead.Read())
			{
				if (!rRead.IsDBNull(0))
				{
					result = (int)rRead.GetInt64(0);
				}
			}
			rRead.Close();
			return result;
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside a quoted literal, so a'b becomes
		/// a''b. A null value becomes the empty string.
		/// </summary>
		private static string QuoteSql(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Window from local midnight ten days ago to local midnight thirty days ahead, a 40-day
		/// span. It is fixed for the life of the instance, and both constructors call this last.
		/// </summary>
		private void Initialise_Properties()
		{
			this.mMinDate = DateTime.Now.Date.AddDays(-10);
			this.mMaxDate = DateTime.Now.Date.AddDays(30);
        }
		#endregion Private Methods 
		#endregion Methods 
	}
}
