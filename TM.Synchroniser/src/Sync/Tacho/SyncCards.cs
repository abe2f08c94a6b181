/*
 * Keeps tachograph card records in the local database in step with the web service reached through
 * tgAccess. Synchronise runs a fixed sequence of steps. It first reads incremental starting points
 * from local data. It then downloads card comps and card issues in pages and inserts them locally.
 * Next it uploads changed card numbers and pending driver cards. It then reconciles the full card
 * comp and card issue lists against the service and removes orphan card comps. Any step that
 * returns false ends the run. Counters held in instance fields accumulate across the steps and are
 * written to the server sync log in a finally block. Exceptions go to HandleException, which can
 * ask for a step to be re-run by recursion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;
using TM.Objects.Tacho;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Synchroniser.Insert;
using Language = VelvoVex.Language;

namespace TM.Synchroniser.Sync.Tacho
{
    public class SyncCards
    {
        #region Fields

        /// <summary>
        /// Passed to the record objects and to InsertTachoCard as their connection. Most queries
        /// instead go through the sqlTrans parameter that each method receives.
        /// </summary>
        private readonly SqlConnection sqlCon;
        private readonly SynchroniserLog syncLog;
        /// <summary>
        /// Forwarded to every HandleException call. The second constructor never sets it, so it
        /// stays false there.
        /// </summary>
        private readonly bool silentMode;
        /// <summary>
        /// Used only as a filter value when card comp records are loaded. The SQL text built in
        /// this class takes tmCompany.CompanyCode instead.
        /// </summary>
        private readonly string companyCode;
        /// <summary>
        /// Each SyncCards instance creates its own service client in both constructors, and every
        /// remote call in the class goes through it.
        /// </summary>
        private readonly TGAccess_S tgAccess;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the connection and log from the running Synchroniser and reads the company code
        /// from tmCompany, so it always matches the code embedded in the SQL text.
        /// </summary>
        public SyncCards(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            sqlCon = sync.SqlCon;
            syncLog = sync.Log;
            this.progress = syncprogress;
            this.silentMode = silentMode;
            tgAccess = new TGAccess_S();
            companyCode = tmCompany.CompanyCode;
        }

        /// <summary>
        /// Lets a caller supply the connection, log and company code directly. silentMode keeps its
        /// default of false.
        /// </summary>
        public SyncCards(SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            this.sqlCon = sqlCon;
            syncLog = synclog;
            companyCode = company_code;
            this.progress = syncprogress;
            tgAccess = new TGAccess_S();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Number of records requested per service page. Every paging loop also advances its offset
        /// by the items actually returned, so a short page still lands the next request correctly.
        /// </summary>
        private const int PageSize = 200;

        /// <summary>
        /// These five card comp counters and the five card issue counters below are the figures
        /// passed to UpdateServerSyncLog. They are never reset, so repeated calls on one instance,
        /// including retries, keep adding to them.
        /// </summary>
        private int cardCompDownloaded;

        private int cardCompAdded;

        private int cardCompRemoved;

        private int cardCompUploaded;

        private int cardCompUpdated;

        private int cardIssueDownloaded;

        private int cardIssueAdded;

        private int cardIssueRemoved;

        private int cardIssueUploaded;

        private int cardIssueUpdated;

        /// <summary>
        /// May be null. Every progress update in the class is guarded, so the steps run the same
        /// without a progress display.
        /// </summary>
        private SynchroniserProgress progress;

        /// <summary>
        /// Runs all card steps in order and returns true only if every checked step succeeds. The
        /// two stopwatches are toggled so that the elapsed time is split between the card comp and
        /// card issue log entries.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string error = null;
            bool retry = false;

            // The card comp stopwatch starts at once, so the time spent reading both starting
            // points is charged to card comps.
            var cardCompStopWatch = Stopwatch.StartNew();
            var cardIssueStopWatch = new Stopwatch();

            try
            {
                if (progress != null)
                {
                    progress.MajorDescription = Language.GetText(l.aw(218168816), l.aw(218168777));
                    progress.MinorDescription = Language.GetText(l.aw(218168747), l.aw(218168765));
                }

                // Both starting points are read before any download, so inserted rows cannot shift
                // the second one.
                var syncCards = GetLastCardComp(sqlTrans);
                var lastCardIssue = GetLastCardIssue(sqlTrans);

                if (!DownloadCardComps(sqlTrans, syncCards))
                    return false;
                cardCompStopWatch.Stop();
                cardIssueStopWatch.Start();

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText(l.aw(218168418), l.aw(218168446));
                }
                if (!DownloadCardIssues(sqlTrans, lastCardIssue))
                    return false;
                // From here until reconciliation of card issues, the time is charged to card
                // comps. That includes the driver card upload, even though it increments
                // cardIssueUploaded.
                cardCompStopWatch.Start();
                cardIssueStopWatch.Stop();

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText(l.aw(218168357), l.aw(218168322));
                }
                // Card number changes are pushed before the driver card upload, which reads the
                // same card records.
                if (!UploadChangedCardNumbers(sqlTrans))
                    return false;

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText(l.aw(218168549), l.aw(218168570));
                }
                if (!UploadDriverCards(sqlTrans))
                    return false;

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText(l.aw(218168533), l.aw(218168502));
                }
                if (!ReconcileCardComps(sqlTrans))
                    return false;

                // Runs after card comp reconciliation. Its result is not checked, so the run
                // continues either way.
                RemoveOrphanCardComps(sqlTrans);

                cardCompStopWatch.Stop();
                cardIssueStopWatch.Start();

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText(l.aw(218168474), l.aw(218162038));
                }

                if (!ReconcileCardIssues(sqlTrans))
                    return false;

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = string.Empty;
                }
                
                return true;
            }
            catch (SyncAgainException)
            {
                throw;
            }
            catch (Exception e)
            {
                // If HandleException sets retry, the entire sequence restarts from the beginning.
                // The counters keep what earlier attempts added.
                ws.Sync.HandleException(e, silentMode, ref error, ref retry);
                if (retry)
                    return this.Synchronise(sqlTrans);
                syncLog.LogError(l.aw(218162010), error, e);
                return false;
            }
            finally
            {
                // Stopping both watches first makes Elapsed final before it is logged. This
                // finally block runs on success, failure, early return and rethrow alike.
                if (cardCompStopWatch.IsRunning)
                    cardCompStopWatch.Stop();
                if (cardIssueStopWatch.IsRunning)
                    cardIssueStopWatch.Stop();

                // Elapsed seconds are truncated by the int cast, so 12.9 seconds is logged as 12.
                syncLog.UpdateServerSyncLog(l.aw(218161970), cardCompDownloaded, cardCompAdded, cardCompRemoved, cardCompUploaded, cardCompUpdated, (int)cardCompStopWatch.Elapsed.TotalSeconds);
                syncLog.UpdateServerSyncLog(l.aw(218161983), cardIssueDownloaded, cardIssueAdded, cardIssueRemoved, cardIssueUploaded, cardIssueUpdated, (int)cardIssueStopWatch.Elapsed.TotalSeconds);
            }
        }

        #region Synchronise Cards

        /// <summary>
        /// Runs only the card comp download. It logs with a start time rather than a stopwatch, and
        /// the finally block writes the log entry even if the download throws.
        /// </summary>
        internal bool SyncCardComps(SqlConnection sqlTrans)
        {
            var startTime = DateTime.Now;
            try
            {
                var lastCardComp = GetLastCardComp(sqlTrans);
                return this.DownloadCardComps(sqlTrans, lastCardComp);
            }
            finally
            {
                syncLog.UpdateServerSyncLog(l.aw(218161970), this.cardCompDownloaded, this.cardCompAdded, this.cardCompRemoved, this.cardCompUploaded, this.cardCompUpdated, startTime);
            }
        }

        /// <summary>
        /// Asks the service how many card comps match the starting point, then fetches and inserts
        /// them page by page. It returns false as soon as one insert fails.
        /// </summary>
        private bool DownloadCardComps(SqlConnection sqlTrans, LastCardComp lastCardComp)
        {
            string errorMessage = null;
            bool retry = false;
            var total = 0;
            var position = 0;
            var skipCount = 0;
            var insertCard = new InsertTachoCard();
            try
            {
                // The count uses the same LastUpdate, RRID and SiteNo filter as the page requests,
                // so total bounds the paging loop.
                total = tgAccess.SelectCardCompArrayCount(ws.Sync.SessionId, lastCardComp.LastUpdate, lastCardComp.RRID, lastCardComp.SiteNo);

                // The extra action is the final tick after the loop, so the bar reaches its total
                // only when the step finishes.
                if (progress != null)
                    progress.TotalMinorActions = total + 1;

                // position advances once per returned item and is the offset for the next page.
                // For example, with total 450 the requests start at 0, 200 and 400.
                while (total > position)
                {
                    // Remembered so that an empty page can be detected. Without the break below, a
                    // server that returns fewer items than its count would make this loop spin
                    // forever.
                    int pageStart = position;
                    var cards = tgAccess.SelectCardCompArray(ws.Sync.SessionId, lastCardComp.LastUpdate, lastCardComp.RRID, lastCardComp.SiteNo, position, PageSize);

                    foreach (TGCardComp item in cards.cards)
                    {
                        position++;

                        SyncError syncError;

                        // Each record is inserted through InsertTachoCard. A failure logs the
                        // SyncError and abandons the remaining records.
                        if (insertCard.InsertCard(item, sqlCon, sqlTrans, out syncError))
                            VelvoVex.ClientSettings.Log.LogEvent(l.aw(218161934) + skipCount.ToString() + l.aw(218162154) + item.cardNo);
                        else
                        {
                            syncLog.LogError(syncError);
                            return false;
                        }

                        // skipCount ends equal to the number of records inserted in this call and
                        // is used only in log text.
                        skipCount++;
                        cardCompDownloaded++;

                        if (progress != null)
                            progress.CurrentMinorAction++;
                    }
                    if (position == pageStart) break;
                }

                VelvoVex.ClientSettings.Log.LogEvent(l.aw(218108388) + skipCount.ToString() + l.aw(218162170));

                if (progress != null)
                {
                    progress.CurrentMinorAction++;
                }

                return true;
            }
            catch (SyncAgainException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref errorMessage, ref retry);
                // A retry calls the method again with the same starting point. It fetches a fresh
                // count and restarts paging at offset 0.
                if (retry)
                    return this.DownloadCardComps(sqlTrans, lastCardComp);
                syncLog.LogError(l.aw(218162127), errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// Runs only the card issue download and logs its counters with the start time, even when
        /// the download fails.
        /// </summary>
        internal bool SyncCardIssues(SqlConnection sqlTrans)
        {
            var startTime = DateTime.Now;
            try
            {
                var lastCardIssue = this.GetLastCardIssue(sqlTrans);
                return this.DownloadCardIssues(sqlTrans, lastCardIssue);
            }
            finally
            {
                syncLog.UpdateServerSyncLog(l.aw(218161983), this.cardIssueDownloaded, this.cardIssueAdded, this.cardIssueRemoved, this.cardIssueUploaded, this.cardIssueUpdated, startTime);
            }
        }

        /// <summary>
        /// Uses the same count-then-page pattern as DownloadCardComps. Note that the count call
        /// takes LastUpdate last among its filters, and the page call takes it after the page size.
        /// </summary>
        private bool DownloadCardIssues(SqlConnection sqlTrans, LastCardIssue lastCardIssue)
        {
            string errorMessage = null;
            bool retry = false;
            var total = 0;
            var position = 0;
            var skipCount = 0;
            var insertCard = new InsertTachoCard();
            try
            {
                total = tgAccess.SelectCardIssueArrayCount(ws.Sync.SessionId, lastCardIssue.RRID, lastCardIssue.SiteNo, lastCardIssue.LastUpdate);

                if (progress != null)
                    progress.TotalMinorActions = total + 1;

                while (total > position)
                {
                    int pageStart = position;
                    var cards = tgAccess.SelectCardIssueArray(ws.Sync.SessionId, lastCardIssue.RRID, lastCardIssue.SiteNo, position, PageSize, lastCardIssue.LastUpdate);

                    foreach (TGCardIssue item in cards.cards)
                    {
                        position++;

                        SyncError syncError;

                        // Inserts one card issue. The first failure logs the error and returns
                        // false with the remaining pages unread.
                        if (insertCard.InsertCardIssue(item, sqlCon, sqlTrans, out syncError))
                            VelvoVex.ClientSettings.Log.LogEvent(l.aw(218162088) + skipCount.ToString() + l.aw(218162154) +
                                                                 item.cardNo);
                        else
                        {
                            syncLog.LogError(syncError);
                            return false;
                        }

                        skipCount++;
                        cardIssueDownloaded++;

                        if (progress != null)
                            progress.CurrentMinorAction++;
                    }
                    // Stops if a page came back empty, so a count larger than the data actually
                    // returned cannot loop forever.
                    if (position == pageStart) break;
                }

                VelvoVex.ClientSettings.Log.LogEvent(l.aw(218108388) + skipCount.ToString() + l.aw(218162062));
                if (progress != null)
                    progress.CurrentMinorAction++;
                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref errorMessage, ref retry);
                if (retry)
                    return this.DownloadCardIssues(sqlTrans, lastCardIssue);
                syncLog.LogError(l.aw(218161765), errorMessage, ex);
                return false;
            }
        }

        #endregion
        #region Driver Cards

        /// <summary>
        /// Pushes card number changes to the service. For each card number returned by the query it
        /// locks the card record, loads its card comp and card issue, sends ChangeCardNo, clears
        /// fOldCardNo and commits the card record alone.
        /// </summary>
        private bool UploadChangedCardNumbers(SqlConnection sqlTrans)
        {
            string sql;
            rrDataObjectTachoCard card;
            rrDbFilterCollection filters;
            rrDataObjectTachoCardComp cardComp;
            rrDbDataReader reader;
            rrDataObjectTachoCardIssue cardIssue;
            string errorSource = l.aw(218161736);
            reader = null;
            var cardNumbers = new ArrayList();
            var updatedCount = 0;
            card = null;
            cardComp = null;
            cardIssue = null;
            sql = l.aw(218161703);
            sql += l.aw(218161676);
            sql += l.aw(218134318);
            sql += tmCompany.CompanyCode;
            sql += l.aw(218127879);
            sql += l.aw(218161883);

            // All numbers are read and the reader is closed before the loop, so no reader is open
            // while the per-card queries run.
            reader = sqlTrans.Query(sql);
            while (reader.Read())
                cardNumbers.Add(reader.GetString(0));
            reader.Close();

            if (progress != null)
                progress.TotalMinorActions = cardNumbers.Count + 1;

            foreach (string sCardNo in cardNumbers)
            {
                try
                {
                    filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(l.aw(218122534), sCardNo, l.aw(218122580));
                    // Loading the card record takes a lock on it. If the lock is refused, the
                    // whole step ends with false and the refusal message is logged.
                    card = new rrDataObjectTachoCard(sqlCon, sqlTrans, filters, false);
                    if (!card.GotLock)
                    {
                        syncLog.LogError(errorSource, Language.GetText(l.aw(218161849), l.aw(218161810), sCardNo, card.LockMessage));
                        return false;
                    }

                    filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(l.aw(218122534), sCardNo, l.aw(218161477));
                    filters.Add(l.aw(218131094), companyCode, l.aw(218161477));
                    cardComp = new rrDataObjectTachoCardComp(sqlCon, sqlTrans, filters, false);
                    cardComp.CheckUpdated = false;

                    // Stays 0 when the query returns no row. The card issue is then loaded with an
                    // RRID filter of 0.
                    var sCardIssueRRID = 0;
                    sql = l.aw(218161498);
                    sql += l.aw(218161409) + SqlFunc.SqlValue(sCardNo);
                    sql += l.aw(218161434) + SqlFunc.SqlValue(tmCompany.CompanyCode);
                    sql += l.aw(218161651);
                    reader = sqlTrans.Query(sql);
                    if (reader.Read())
                        sCardIssueRRID = reader.GetInt32(0);
                    reader.Close();

                    filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(l.aw(218161661), sCardIssueRRID, l.aw(218161615));
                    cardIssue = new rrDataObjectTachoCardIssue(sqlCon, sqlTrans, filters, false);

                    var nMemCode = 0;
                    // A member code is resolved only when the card comp has a linked member. If
                    // the cache returns 0, all three records are released and the card is skipped.
                    // That card neither advances progress nor counts as uploaded.
                    if (!cardComp.fLkMemberCode.ValueIsEmpty)
                    {
                        nMemCode = tmCache.GetMemberCode(cardComp.fLkMemberCode.ToInt32(), sqlTrans);
                        //if the member doesnt exist error
                        if (nMemCode == 0)
                        {
                            card.DbRollback();
                            cardComp.DbRollback();
                            cardIssue.DbRollback();
                            continue;
                        }
                    }

                    //update in web service
                    var tgcard = this.BuildCardFull(card, cardComp, cardIssue, nMemCode);
                    // The service is updated before the local commit. If the commit then fails,
                    // the service already holds the new card number.
                    tgAccess.ChangeCardNo(ws.Sync.SessionId, nMemCode, tgcard);
                    // Clearing the old number is what this commit saves for the card.
                    card.fOldCardNo.Value = string.Empty;

                    //save all the sync'ed changes locally
                    if (!card.DbCommit())
                    {
                        syncLog.LogError(errorSource, card.LastInfoMessage);
                        card.DbRollback();
                        cardComp.DbRollback();
                        cardIssue.DbRollback();
                        return false;
                    }
                    else
                    {
                        // The card comp and card issue were only read to build the service object,
                        // so they are released without saving.
                        cardComp.DbRollback();
                        cardIssue.DbRollback();
                    }

                    if (progress != null)
                        progress.CurrentMinorAction++;
                    updatedCount++;
                    cardCompUploaded++;
                }
                catch (Exception ex)
                {
                    string errorMessage = null;
                    bool retry = false;
                    ws.Sync.HandleException(ex, silentMode, ref errorMessage, ref retry);
                    if (retry)
                        return this.UploadChangedCardNumbers(sqlTrans);
                    syncLog.LogError(errorSource, errorMessage, ex);
                    if (card != null) card.DbRollback();
                    return false;
                }
            }

            VelvoVex.ClientSettings.Log.LogEvent(l.aw(218161571) + updatedCount.ToString());
            if (progress != null)
                progress.CurrentMinorAction++;
            return true;
        }

        /// <summary>
        /// Copies the three record objects into one TGCardFull for the service. The card comp's
        /// card number and type are taken from the card record rather than from the card comp. The
        /// member code comes from the caller instead of from the card comp's link, and none of the
        /// records is modified.
        /// </summary>
        private TGCardFull BuildCardFull(rrDataObjectTachoCard card, rrDataObjectTachoCardComp cardComp,
                              rrDataObjectTachoCardIssue cardIssue, int memberCode)
        {
            var cardfull = new TGCardFull();

            cardfull.card = new TGCard();
            cardfull.cardComp = new TGCardComp();
            cardfull.cardIssue = new TGCardIssue();

            cardfull.card.cardNo = card.fCardNumber.ToString();
            cardfull.card.cType = card.fCardType.ToString();
            cardfull.card.created = card.fCreated.ToDateTime();
            cardfull.card.lastUpdate = card.fLastUpdate.ToDateTime();

            cardfull.cardComp.cardNo = card.fCardNumber.ToString();
            cardfull.cardComp.cType = card.fCardType.ToString();
            cardfull.cardComp.compCode = cardComp.fCompanyCode.ToString();
            cardfull.cardComp.memCode = memberCode;
            cardfull.cardComp.vehCode = cardComp.fVehicleCode.ToString();
            cardfull.cardComp.created = cardComp.fCreated.ToDateTime();
            cardfull.cardComp.lastUpdate = cardComp.fLastUpdate.ToDateTime();

            cardfull.cardIssue.cardNo = cardIssue.fCardNumber.ToString();
            cardfull.cardIssue.cardType = cardIssue.fCardType.ToString();
            cardfull.cardIssue.cardConsecutive = cardIssue.fConsecutive.ToInt32();
            cardfull.cardIssue.cardReplacement = cardIssue.fReplacement.ToString();
            cardfull.cardIssue.cardRenewal = cardIssue.fRenewal.ToString();
            cardfull.cardIssue.cardIssueDate = cardIssue.fIssueDate.ToDateTime();
            cardfull.cardIssue.cardValidityBegin = cardIssue.fValidityBegin.ToDateTime();
            cardfull.cardIssue.cardExpiryDate = cardIssue.fExpiryDate.ToDateTime();
            cardfull.cardIssue.vuManuName = cardIssue.fVuManufacturerName.ToString();
            cardfull.cardIssue.vuManuAddress = cardIssue.fVuManufacturerAddress.ToString();
            cardfull.cardIssue.vuManuDate = cardIssue.fVuManufacturingDate.ToDateTime();
            cardfull.cardIssue.vuPartNumber = cardIssue.fVuPartNumber.ToString();
            cardfull.cardIssue.vuApprovalNumber = cardIssue.fVuApprovalNumber.ToString();
            cardfull.cardIssue.vuSoftwareVerison = cardIssue.fVuSoftwareVerison.ToString();
            cardfull.cardIssue.vuSoftwareInstallDate = cardIssue.fVuSoftwareInstallDate.ToDateTime();
            cardfull.cardIssue.created = cardIssue.fCreated.ToDateTime();
            cardfull.cardIssue.lastUpdate = cardIssue.fLastUpdate.ToDateTime();
            cardfull.cardIssue.cardIssuingMemberState = cardIssue.fIssuingMemberState.ToInt32();
            cardfull.cardIssue.cardIssuingAuthorityName = cardIssue.fIssuingAuthorityName.ToString();

            return cardfull;
        }


        /// <summary>
        /// Uploads each pending driver card. For each row of the query it locks the card, card comp
        /// and card issue, sends them through InsertAmendCardDriver, copies the service's
        /// timestamps and RRID back, and commits the three records in order.
        /// </summary>
        private bool UploadDriverCards(SqlConnection sqlTrans)
        {
            string errorMessage = null;
            bool retry = false;

            rrDataObjectTachoCardComp tachoRecCardComp;
            rrDataObjectTachoCardIssue tachoRecCardIssue;
            string sql;
            rrDataObjectTachoCard tachoRec;
            rrDbFilterCollection filters;
            TGCardFull tgcard;

            var errorSource = l.aw(218161536);

            tachoRec = null;

            tachoRecCardComp = null;
            tachoRecCardIssue = null;
            sql = l.aw(218161562);
            sql += l.aw(218161239);
            sql += l.aw(218161157);

            sql += l.aw(218161329) + tmCompany.CompanyCode + l.aw(218127879);
            sql += l.aw(218161306);
            sql += l.aw(218163011);
            sql += l.aw(218162981);

            // The whole result is loaded into a DataTable before the loop, so the commits below do
            // not disturb the rows being iterated.
            var dt = sqlTrans.QueryAsDataTable(sql);

            if (progress != null)
                progress.TotalMinorActions = dt.Rows.Count + 1;

            var nCount = 0;

            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    // The row's card issue identifier later selects the card issue record. The
                    // card number selects both the card and the card comp.
                    var sqlId = dr[l.aw(218161661)].ToString();
                    var cardNumber = dr[l.aw(218122534)].ToString();

                    //lock on tach card
                    filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(l.aw(218122534), cardNumber, l.aw(218122580));
                    // A lock failure on any of the three records ends the whole step with false.
                    // The card number and the lock message are written to the log.
                    tachoRec = new rrDataObjectTachoCard(sqlCon, sqlTrans, filters, false);
                    if (!tachoRec.GotLock)
                    {
                        syncLog.LogError(errorSource,
                                       Language.GetText(l.aw(218161849), l.aw(218161810), cardNumber,
                                                        tachoRec.LockMessage));
                        return false;
                    }

                    //find the comp last
                    filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(l.aw(218122534), cardNumber, l.aw(218161477));
                    filters.Add(l.aw(218131094), companyCode, l.aw(218161477));
                    tachoRecCardComp = new rrDataObjectTachoCardComp(sqlCon, sqlTrans, filters, false);
                    tachoRecCardComp.CheckUpdated = false;
                    if (!tachoRecCardComp.GotLock)
                    {
                        syncLog.LogError(errorSource,
                                       Language.GetText(l.aw(218162959), l.aw(218163172), cardNumber,
                                                        tachoRecCardComp.LockMessage));
                        return false;
                    }

                    filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(l.aw(218161661), sqlId, l.aw(218161615));
                    tachoRecCardIssue = new rrDataObjectTachoCardIssue(sqlCon, sqlTrans, filters, false);
                    if (!tachoRecCardIssue.GotLock)
                    {
                        syncLog.LogError(errorSource,
                                       Language.GetText(l.aw(218163111), l.aw(218163075), cardNumber,
                                                        tachoRecCardIssue.LockMessage));
                        return false;
                    }

                    // memberId stays 0 when the card comp has no linked member. A linked member
                    // whose code resolves to 0 causes all three records to be released and the row
                    // to be skipped.
                    var memberId = 0;
                    var memberCode = 0;
                    if (!tachoRecCardComp.fLkMemberCode.ValueIsEmpty)
                    {
                        memberId = tachoRecCardComp.fLkMemberCode.ToInt32();
                        memberCode = tmCache.GetMemberCode(memberId, sqlTrans);
                        if (memberCode == 0)
                        {
                            tachoRec.DbRollback();
                            tachoRecCardComp.DbRollback();
                            tachoRecCardIssue.DbRollback();
                            continue;
                        }
                    }

                    // When the card issue's number starts with the given prefix, a new number is
                    // built from memberId. That number is written into all three records, so the
                    // service and the later commits use it.
                    if (tachoRecCardIssue.fCardNumber.ToString().StartsWith(l.aw(218162808)))
                    {
                        var chartCardNumber = new DriverCardIssueManager(sqlTrans).ConstructChartCardNumber(memberId);
                        tachoRec.fCardNumber.Value = chartCardNumber;
                        tachoRecCardComp.fCardNumber.Value = chartCardNumber;
                        tachoRecCardIssue.fCardNumber.Value = chartCardNumber;
                    }

                    //create the tg object
                    tgcard = this.BuildCardFull(tachoRec, tachoRecCardComp, tachoRecCardIssue, memberCode);
                    // The object the service returns replaces tgcard. Its created and lastUpdate
                    // values, and the card issue RRID, are stored locally so both sides carry the
                    // same stamps.
                    tgcard = tgAccess.InsertAmendCardDriver(ws.Sync.SessionId, tgcard);

                    //update the rr stuff
                    tachoRec.fCreated.Value = tgcard.card.created;
                    tachoRec.fLastUpdate.Value = tgcard.card.lastUpdate;

                    // Clearing these two flags on the card comp marks it as already sent.
                    tachoRecCardComp.fNewRec.Value = false;
                    tachoRecCardComp.fUpdated.Value = false;
                    tachoRecCardComp.fCreated.Value = tgcard.cardComp.created;
                    tachoRecCardComp.fLastUpdate.Value = tgcard.cardComp.lastUpdate;

                    tachoRecCardIssue.fRRID.Value = tgcard.cardIssue.rrid;
                    tachoRecCardIssue.fCreated.Value = tgcard.cardIssue.created;
                    tachoRecCardIssue.fLastUpdate.Value = tgcard.cardIssue.lastUpdate;

                    // Commits run in the order card, card comp, card issue. Each failure rolls
                    // back only the records not yet committed and returns false.
                    if (!tachoRec.DbCommit())
                    {
                        syncLog.LogError(errorSource, tachoRec.LastInfoMessage);
                        tachoRec.DbRollback();
                        tachoRecCardComp.DbRollback();
                        tachoRecCardIssue.DbRollback();
                        return false;
                    }

                    if (!tachoRecCardComp.DbCommit())
                    {
                        syncLog.LogError(errorSource, tachoRecCardComp.LastInfoMessage);
                        tachoRecCardComp.DbRollback();
                        tachoRecCardIssue.DbRollback();
                        return false;
                    }

                    if (!tachoRecCardIssue.DbCommit())
                    {
                        syncLog.LogError(errorSource, tachoRecCardIssue.LastInfoMessage);
                        tachoRecCardIssue.DbRollback();
                        return false;
                    }

                    if (progress != null)
                        progress.CurrentMinorAction++;

                    nCount++;
                    // Every uploaded driver card counts toward the card issue upload figure, not
                    // the card comp one.
                    this.cardIssueUploaded++;
                }
                catch (Exception ex)
                {
                    ws.Sync.HandleException(ex, silentMode, ref errorMessage, ref retry);
                    if (retry)
                    {
                        return this.UploadDriverCards(sqlTrans);
                    }
                    else
                    {
                        syncLog.LogError(errorSource, errorMessage, ex);
                        if (tachoRec != null)
                            tachoRec.DbRollback();
                        return false;
                    }
                }
            }

            VelvoVex.ClientSettings.Log.LogEvent(l.aw(218162757) + nCount.ToString());
            if (progress != null)
                progress.CurrentMinorAction++;
            return true;
        }

        #endregion
        #region Card Computers

        /// <summary>
        /// Compares the number of local card comps with the service's unfiltered count. Only when
        /// the two differ does it compare the card numbers, delete local-only entries and fetch and
        /// insert service-only ones. Equal counts end the step without comparing the lists.
        /// </summary>
        internal bool ReconcileCardComps(SqlConnection sqlTrans)
        {
            string errorMessage = null;
            bool retry = false;

            var description = VelvoVex.Language.GetText(l.aw(218162725), l.aw(218162691));
            var skipCount = 0;
            var sCount = 0;
            var skipPull = new ArrayList();
            var nCount = 0;
            var dbCount = 0;
            var addIt = new ArrayList();

            try
            {
                if (progress != null)
                {
                    progress.MinorDescription = description + l.aw(218109803) +
                                          VelvoVex.Language.GetText(l.aw(218109809), l.aw(218109770));
                    // The three actions are the local count, the service count and the final tick.
                    progress.TotalMinorActions = 3;
                }

                var syncTxt = l.aw(218162718);
                syncTxt += l.aw(218134318) + tmCompany.CompanyCode + l.aw(218127879);
                syncTxt += l.aw(218155059);
                var reader = sqlTrans.Query(syncTxt);

                if (reader.Read())
                    nCount = reader.GetInt32(0);

                reader.Close();

                if (progress != null)
                    progress.CurrentMinorAction++;

                // A null date and zero RRID and site number are passed here instead of a stored
                // starting point, giving the count used for the full comparison.
                dbCount = tgAccess.SelectCardCompArrayCount(ws.Sync.SessionId, wsData.NullDate, 0, 0);

                if (progress != null)
                    progress.CurrentMinorAction++;

                //check to see if our counts are different
                if (nCount != dbCount)
                {
                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218162906), l.aw(218162868));
                        progress.TotalMinorActions = nCount;
                    }

                    // skipPull starts as every local card number. Each number the service also
                    // lists is removed, so what remains exists only locally. For example, local A
                    // and B against service B, C and D leaves skipPull as A and addIt as C and D.
                    skipPull = new ArrayList();

                    //do our local list of card comps
                    syncTxt = l.aw(218162847);
                    syncTxt += l.aw(218134318) + tmCompany.CompanyCode + l.aw(218127879);
                    syncTxt += l.aw(218155059);
                    reader = sqlTrans.Query(syncTxt);
                    while (reader.Read())
                    {
                        skipPull.Add(reader.GetString(0));

                        if (progress != null)
                            progress.CurrentMinorAction++;
                    }

                    reader.Close();

                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218162503), l.aw(218162469));
                        progress.TotalMinorActions = dbCount;
                    }
                    //loop through the list of web service cards
                    while (dbCount > sCount)
                    {
                        int pageStart = sCount;
                        var DBCount = tgAccess.SelectCardCompList(ws.Sync.SessionId, wsData.NullDate, 0, 0, sCount, PageSize);

                        foreach (object item in DBCount)
                        {
                            sCount++;
                            var cardNo = item.ToString();
                            if (skipPull.Contains(cardNo))
                                skipPull.Remove(cardNo);
                            else
                                addIt.Add(cardNo);

                            if (progress != null)
                                progress.CurrentMinorAction++;
                        }
                        if (sCount == pageStart) break;
                    }

                    //now we have our data lets run through this
                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218162449), l.aw(218162669));
                        progress.TotalMinorActions = skipPull.Count + 1;
                    }

                    foreach (string cardNo in skipPull)
                    {
                        // A failed removal ends reconciliation with false. The insertions below
                        // are then not attempted.
                        if (!this.RemoveCardComp(sqlTrans, cardNo))
                            return false;

                        if (progress != null)
                            progress.CurrentMinorAction++;

                        skipCount++;
                        this.cardCompRemoved++;
                    }

                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218162636), l.aw(218162601));
                        progress.TotalMinorActions = addIt.Count + 1;
                    }

                    foreach (string iCardNo in addIt)
                    {
                        // Each service-only card comp is fetched individually by card number
                        // before it is inserted.
                        var tgcardcomp = tgAccess.SelectCardComp(ws.Sync.SessionId, iCardNo);

                        SyncError syncError;

                        var rec = new InsertTachoCard();

                        if (!rec.InsertCard(tgcardcomp, sqlCon, sqlTrans, out syncError))
                        {
                            syncLog.LogError(syncError);
                            return false;
                        }


                        if (progress != null)
                            progress.CurrentMinorAction++;

                        // skipCount counts both removed and added card comps, and is used only in
                        // the log line.
                        skipCount++;
                        cardCompAdded++;
                    }
                }

                VelvoVex.ClientSettings.Log.LogEvent(l.aw(218162566) + skipCount.ToString());

                // Forces the bar to full, whatever the last stage set as its total.
                if (progress != null)
                    progress.CurrentMinorAction = progress.TotalMinorActions;

                return true;
            }
            catch (SyncAgainException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref errorMessage, ref retry);
                if (retry)
                    return this.ReconcileCardComps(sqlTrans);
                syncLog.LogError(l.aw(218162278), errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// Collects card numbers from a query, removes each through RemoveCardComp and logs a
        /// warning for each one. The warning is written whatever the removal returned.
        /// </summary>
        private bool RemoveOrphanCardComps(SqlConnection sqlTrans)
        {
            string sql;
            rrDbDataReader iCardsRdr;
            List<string> iCards;

            try
            {
                iCards = new List<string>();
                sql = l.aw(218162250);
                sql += l.aw(218162223);
                sql += l.aw(218162182);
                sql += l.aw(218162316);

                iCardsRdr = sqlTrans.Query(sql);
                // The list is filled and the reader closed before any removal statement runs.
                while (iCardsRdr.Read())
                    iCards.Add(iCardsRdr.GetString(0));
                iCardsRdr.Close();

                foreach (string iCardNo in iCards)
                {
                    RemoveCardComp(sqlTrans, iCardNo);
                    TM.Server.tmMessage.LogWarning(l.aw(218164063), iCardNo, l.aw(218157896),
                                                   l.aw(218163975));
                }

                return true;
            }
            catch (Exception err)
            {
                syncLog.LogError(l.aw(218164192), err.Message, err);
                return false;
            }
        }

        /// <summary>
        /// Removes one local card comp for the current company. A positive count from the first
        /// query ends the method with true and leaves the card comp in place. Any exception is
        /// logged and reported as false.
        /// </summary>
        private bool RemoveCardComp(SqlConnection sqlTrans, string cardNo)
        {
            try
            {
                var syncTxt = l.aw(218164216);
                syncTxt += l.aw(218117620);
                syncTxt += l.aw(218164141) + tmCompany.CompanyCode + l.aw(218127879);
                syncTxt += l.aw(218164113) + cardNo + l.aw(218128117);
                // The guard count runs on sqlCon, while the statements below run on sqlTrans.
                if (sqlCon.QueryInt32(syncTxt) > 0)
                    return true;

                syncTxt = l.aw(218163829) + cardNo + l.aw(218127879);
                syncTxt += l.aw(218161434) + SqlFunc.SqlValue(tmCompany.CompanyCode);
                sqlTrans.ExecuteNoReturn(syncTxt);

                syncTxt = l.aw(218117494);
                syncTxt += l.aw(218163748) + cardNo + l.aw(218128117);

                // The last statement runs only when this count on the card number returns zero.
                if (sqlTrans.QueryInt32(syncTxt) == 0)
                {
                    syncTxt = l.aw(218163772) + cardNo + l.aw(218128117);
                    sqlTrans.ExecuteNoReturn(syncTxt);
                }

                return true;
            }
            catch (Exception err)
            {
                syncLog.LogError(l.aw(218164192), err.Message, err);
                return false;
            }
        }

        #endregion
        #region Card Issues

        /// <summary>
        /// Follows the same pattern as ReconcileCardComps, but keys on integer card issue IDs and
        /// inserts service-only issues before removing local-only ones. Equal counts again skip the
        /// comparison.
        /// </summary>
        internal bool ReconcileCardIssues(SqlConnection sqlTrans)
        {
            string errorMessage = null;
            bool retry = false;

            var description = VelvoVex.Language.GetText(l.aw(218163944), l.aw(218163914));
            var addCount = 0;
            var sCount = 0;
            var skipPull = new List<int>();
            var nCount = 0;
            var dbCount = 0;
            var addIt = new List<int>();

            try
            {
                if (progress != null)
                {
                    progress.MinorDescription = description + l.aw(218109803) +
                                          VelvoVex.Language.GetText(l.aw(218109809), l.aw(218109770));
                    progress.TotalMinorActions = 3;
                }

                var syncTxt = l.aw(218163887);
                syncTxt += l.aw(218134318) + tmCompany.CompanyCode + l.aw(218127879);
                syncTxt += l.aw(218163562);
                // QueryInt32 is used here, so no reader needs closing for the count.
                nCount = sqlTrans.QueryInt32(syncTxt);

                if (progress != null)
                    progress.CurrentMinorAction++;

                dbCount = tgAccess.SelectCardIssueArrayCount(ws.Sync.SessionId, 0, 0, wsData.NullDate);

                if (progress != null)
                    progress.CurrentMinorAction++;

                //check to see if our counts are different
                if (nCount != dbCount)
                {
                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218163527), l.aw(218163498));
                        progress.TotalMinorActions = nCount;
                    }

                    // After paging, skipPull holds the IDs present only locally, and addIt holds
                    // the IDs that must be fetched and inserted.
                    skipPull = new List<int>();

                    //do our local list of cardissue
                    syncTxt = l.aw(218163479);
                    syncTxt += l.aw(218134318) + tmCompany.CompanyCode + l.aw(218127879);
                    syncTxt += l.aw(218163562);

                    var reader = sqlTrans.Query(syncTxt);
                    while (reader.Read())
                    {
                        skipPull.Add(reader.GetInt32(0));

                        if (progress != null)
                            progress.CurrentMinorAction++;
                    }

                    reader.Close();


                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218163705), l.aw(218163616));
                        progress.TotalMinorActions = dbCount;
                    }

                    //loop through the list of web service cardissues
                    while (dbCount > sCount)
                    {
                        int pageStart = sCount;
                        // Requests IDs only, with the same unfiltered arguments as the count.
                        // Paging stops early on an empty page.
                        var DBCount = tgAccess.SelectCardIssueIdList(ws.Sync.SessionId, 0, 0, sCount, PageSize, wsData.NullDate);

                        foreach (int iID in DBCount)
                        {
                            sCount++;

                            if (!skipPull.Contains(iID))
                                addIt.Add(iID);
                            else
                                skipPull.Remove(iID);


                            if (progress != null)
                                progress.CurrentMinorAction++;
                        }
                        if (sCount == pageStart) break;
                    }


                    //now we have our data lets run through this
                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218163606), l.aw(218163314));
                        progress.TotalMinorActions = addIt.Count + 1;
                    }

                    foreach (int iID in addIt)
                    {
                        // Each missing card issue is fetched by ID. Its insert failure ends the
                        // step with false before any removal.
                        var tgcardissue = tgAccess.SelectCardIssue(ws.Sync.SessionId, iID);

                        SyncError syncError;

                        var rec = new InsertTachoCard();

                        if (!rec.InsertCardIssue(tgcardissue, sqlCon, sqlTrans, out syncError))
                        {
                            syncLog.LogError(syncError);
                            return false;
                        }

                        if (progress != null)
                            progress.CurrentMinorAction++;

                        addCount++;
                        cardIssueAdded++;
                    }

                    if (progress != null)
                    {
                        progress.MinorDescription = description + VelvoVex.Language.GetText(l.aw(218163281), l.aw(218163246));
                        progress.TotalMinorActions = skipPull.Count + 1;
                    }

                    foreach (int iID in skipPull)
                    {
                        // The removal result is not checked, so cardIssueRemoved counts every
                        // attempt.
                        this.RemoveCardIssue(sqlTrans, iID);

                        if (progress != null)
                            progress.CurrentMinorAction++;

                        cardIssueRemoved++;
                    }
                }

                // The logged figure is the number of issues added. Removals are not included.
                VelvoVex.ClientSettings.Log.LogEvent(description + l.aw(218121791) + addCount.ToString());

                if (progress != null)
                    progress.CurrentMinorAction = progress.TotalMinorActions;

                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref errorMessage, ref retry);
                if (retry)
                    return this.ReconcileCardIssues(sqlTrans);
                syncLog.LogError(l.aw(218163217), errorMessage, ex);
                return false;
            }
        }

        /// <summary>
        /// Removes one card issue by ID unless the first count query returns a positive value, in
        /// which case it returns true without deleting. The long parameter receives the int IDs
        /// from the reconciliation by implicit widening.
        /// </summary>
        private bool RemoveCardIssue(SqlConnection sqlTrans, long iID)
        {
            try
            {
                var syncTxt = l.aw(218164216);
                syncTxt += l.aw(218117620);
                syncTxt += l.aw(218164141) + tmCompany.CompanyCode + l.aw(218127879);
                syncTxt += l.aw(218163447) + iID.ToString() + l.aw(218128117);
                if (sqlCon.QueryInt32(syncTxt) > 0)
                    return true;

                syncTxt = l.aw(218163414) + iID.ToString() + l.aw(218127879);
                syncTxt += l.aw(218161434) + SqlFunc.SqlValue(tmCompany.CompanyCode);
                sqlTrans.ExecuteNoReturn(syncTxt);
                return true;
            }
            catch (Exception err)
            {
                syncLog.LogError(l.aw(218163335), err.Message, err);
                return false;
            }
        }

        #endregion

        #region Determine start times
        /// <summary>
        /// Starting point for the card comp download. GetLastCardComp leaves RRID and SiteNo at 0
        /// and fills only LastUpdate.
        /// </summary>
        internal struct LastCardComp
        {
            internal int RRID;
            internal int SiteNo;
            internal DateTime LastUpdate;
        }

        /// <summary>
        /// Reads two date columns from one query and returns the later of them as LastUpdate. A
        /// NULL column keeps wsData.NullDate, so when both are NULL the download is requested from
        /// that date.
        /// </summary>
        private LastCardComp GetLastCardComp(SqlConnection sqlTrans)
        {
            string sql;
            rrDbDataReader lastCardRead;
            var lastCardComp = new DateTime();
            var lastCardSite = new DateTime();
            var result = new LastCardComp();

            // The defaults are set before the query, so an empty result set still yields a usable
            // starting point.
            result.RRID = 0;
            result.SiteNo = 0;
            result.LastUpdate = wsData.NullDate;

            lastCardComp = wsData.NullDate;
            lastCardSite = wsData.NullDate;
            sql = l.aw(218165091);
            sql += l.aw(218165101);
            sql += l.aw(218165031);
            sql += l.aw(218165021);
            sql += l.aw(218165193);
            sql += l.aw(218161329) + tmCompany.CompanyCode + l.aw(218127879);
            sql += l.aw(218165176);
            lastCardRead = sqlTrans.Query(sql);
            if (lastCardRead.Read())
            {
                if (!lastCardRead.IsDBNull(0))
                    lastCardComp = lastCardRead.GetDateTime(0);
                if (!lastCardRead.IsDBNull(1))
                    lastCardSite = lastCardRead.GetDateTime(1);
            }
            lastCardRead.Close();

            // Picks the later of the two dates. When they are equal, the second value is used,
            // which is the same date.
            result.LastUpdate = lastCardComp > lastCardSite ? lastCardComp : lastCardSite;

            return result;
        }

        /// <summary>
        /// Starting point for the card issue download. GetLastCardIssue fills RRID and LastUpdate,
        /// and SiteNo stays 0.
        /// </summary>
        public struct LastCardIssue
        {
            public int RRID;
            public int SiteNo;
            public DateTime LastUpdate;
        }

        /// <summary>
        /// Reads the first column as RRID and the second as LastUpdate. Each NULL or missing value
        /// keeps its default of 0 or wsData.NullDate.
        /// </summary>
        private LastCardIssue GetLastCardIssue(SqlConnection sqlTrans)
        {
            var result = new LastCardIssue();
            result.RRID = 0;
            result.SiteNo = 0;
            result.LastUpdate = wsData.NullDate;

            var sqlTxt = l.aw(218165141);
            sqlTxt += l.aw(218164806);
            sqlTxt += l.aw(218164792);
            sqlTxt += l.aw(218134318) + tmCompany.CompanyCode + l.aw(218127879);

            var rdr = sqlTrans.Query(sqlTxt);

            if (rdr.Read())
            {
                if (!rdr.IsDBNull(0))
                    result.RRID = rdr.GetInt32(0);

                if (!rdr.IsDBNull(1))
                    result.LastUpdate = rdr.GetDateTime(1);
            }

            rdr.Close();
            return result;
        }
        #endregion
        #endregion
    }
}
