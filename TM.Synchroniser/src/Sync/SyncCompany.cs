/*
 * Keeps the local company setup in step with a remote web service. It pulls accounting details,
 * paid-subscription status, working-time (WTD) settings and the company registry into the local
 * database, and pushes locally edited WTD settings back up. Synchronise runs the steps in a fixed
 * order and stops at the first one that returns false; GetInfo runs only the first three. Each
 * step reads a local last-update time, sends it with ws.Sync.SessionId, applies any returned
 * record, adds to the shared total counter and advances the progress object. Failures go through
 * ws.Sync.HandleException, which can ask for a recursive retry, and are kept in the last-error
 * fields and the optional log.
 */
using System;
using System.Web.Services;
using TM.Server;
using TM.Server.WebService4;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using TM.Settings;
using TM.Objects;
using Zenvavia.Model;

namespace TM.Synchroniser.Sync
{
    /// <summary>
    /// All steps share this instance's connections, progress reporter and counters, so counts from
    /// one step are included in what the next Synchronise or GetInfo writes to the sync log.
    /// </summary>
    public class SyncCompany
    {
        /// <summary>
        /// Details of the latest failure: lastError holds the step name prefixed with
        /// "SyncCompany.", lastErrorMessage the text from HandleException or the step, and
        /// lastErrorException the exception, if any. A later failure overwrites them and success
        /// does not clear them; SyncWtdCompanyUpdate sets lastError at its start, so that name can
        /// be present even when nothing failed.
        /// </summary>
        private string lastError = "";
        private string lastErrorMessage = "";
        private Exception lastErrorException = null;

        public const string serviceType = "RTD";
        /// <summary>
        /// Both connections come from the caller. Subscription and company-info reads use sqlTrans,
        /// while WTD and registry records are loaded and saved through sqlCon.
        /// </summary>
        private VelvoVex.SQL.SqlConnection sqlCon;
        private VelvoVex.SQL.SqlConnection sqlTrans;
        /// <summary>
        /// Optional; every use checks for null, so the two-connection constructor runs without
        /// logging.
        /// </summary>
        private SynchroniserLog sLog;
        /// <summary>
        /// Every constructor creates a new client, and every remote call passes ws.Sync.SessionId
        /// rather than a session held here.
        /// </summary>
        private TGAccess_S webServices;
        /// <summary>
        /// Passed to HandleException; only the Synchroniser constructor sets it, and the other two
        /// leave it false.
        /// </summary>
        private bool silentMode;
        /// <summary>
        /// Captured once at construction and used by the subscription updates, while the queries
        /// read Settings.tmCompany.CompanyCode again on each call.
        /// </summary>
        private string companyCode;
        /// <summary>
        /// Optional progress reporter: each step sets TotalMinorActions to 1 and bumps
        /// CurrentMinorAction once on success, while Synchronise and GetInfo advance
        /// CurrentMajorAction between steps.
        /// </summary>
        private SynchroniserProgress lSyncProgress;

        /// <summary>
        /// Counters handed to UpdateServerSyncLog: total grows by one for each step that received
        /// data from the service, and serverSyncUpCount by one for each WTD push. Nothing resets
        /// them, so repeated calls on one instance report running totals.
        /// </summary>
        private int total;
        private int clientsDone;
        private int serverDone;
        private int serverSyncUpCount;
        private int skipped;

        /// <summary>
        /// Takes the connections and log from the running Synchroniser, and is the only constructor
        /// that sets silentMode.
        /// </summary>
        public SyncCompany(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            this.sqlCon = sync.SqlCon;
            this.sqlTrans = sync.SqlTrans;
            this.sLog = sync.Log;
            this.lSyncProgress = syncprogress;
            this.silentMode = silentMode;
            this.companyCode = TM.Settings.tmCompany.CompanyCode;
            this.webServices = new TGAccess_S();
        }

        /// <summary>
        /// Builds an instance with no log and no progress reporter; silentMode stays false.
        /// </summary>
        public SyncCompany(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans)
        {
            this.sqlCon = sqlCon;
            this.sqlTrans = sqlTrans;
            this.companyCode = TM.Settings.tmCompany.CompanyCode;
            this.lSyncProgress = null;
            this.sLog = null;
            this.webServices = new TGAccess_S();
        }

        /// <summary>
        /// Same as the two-connection form but with a log and a progress reporter; silentMode stays
        /// false.
        /// </summary>
        public SyncCompany(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, SynchroniserLog sLog, SynchroniserProgress syncprogress)
        {
            this.sqlCon = sqlCon;
            this.sqlTrans = sqlTrans;
            this.companyCode = TM.Settings.tmCompany.CompanyCode;
            this.lSyncProgress = syncprogress;
            this.sLog = sLog;
            this.webServices = new TGAccess_S();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside the quoted literal built from rrSql.lq
        /// and rrSql.rq, e.g. AB'C becomes AB''C; null is returned unchanged.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void LogError(string step, string message)
        {
            LogError(step, message, null);
        }

        /// <summary>
        /// Records the failure in the last-error fields, then forwards it to the log when one is
        /// present; the fields are updated even without a log.
        /// </summary>
        private void LogError(string step, string message, Exception ex)
        {
            lastError = "SyncCompany." + step;
            lastErrorMessage = message;
            lastErrorException = ex;
            if (sLog != null)
                sLog.LogError(lastError, message, ex);
        }

        /// <summary>
        /// Runs company info, subscription, WTD pull, company registry and then WTD push, returning
        /// false as soon as one step fails. The pull runs before the push, so a WTD record just
        /// received from the server is saved with ServerUpdate cleared before SyncWtdCompanyUpdate
        /// reloads it.
        /// </summary>
        public bool Synchronise()
        {
            DateTime startTime = DateTime.Now;
            string message = "";
            // Set by HandleException when the failure may be retried; the retried call writes its
            // own sync-log entry before this call's finally block writes another.
            bool singleTryAgain = false;

            try
            {
                if (lSyncProgress != null)
                {
                    lSyncProgress.MajorDescription = Language.GetText("SyncMajorSyncSetup", "Syncing Setup ...");
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdAccounting", "Retrieving accounting information");
                }
                // Each step catches its own exceptions and reports failure as false, so a failed
                // step ends the sync here without reaching the catch below.
                if (!RefreshCompanyInfo())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdSubscription", "Retrieving status of paid subscription");
                }
                if (!RefreshSubscriptionStatus())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdSheetImages", "Retrieving sheet image configurations");
                }
                if (!SyncWtdCompany())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorCompanyRegistry", "Retrieving Company Registry information");
                }
                if (!RefreshCompanyRegistryInfo())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdWorkingTimeComp", "Retrieving working time compliance information");
                }
                if (!SyncWtdCompanyUpdate())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    // Clears the minor text once all five steps have passed.
                    lSyncProgress.MinorDescription = "";
                }

                return true;
            }
            catch (Exception ex)
            {
                // Try again if the problem is a transaction dead-lock.
                ws.Sync.HandleException(ex, silentMode, ref message, ref singleTryAgain);
                // A retry restarts from the company-info step, repeating steps that had already
                // succeeded.
                if (singleTryAgain)
                    return Synchronise();
                if (sLog != null)
                    sLog.LogError("Synchronise", message, ex);
                return false;
            }
            finally
            {
                // Runs on success, failure and early return alike, writing the instance counters
                // and this call's start time to the server sync log.
                if (sLog != null)
                    sLog.UpdateServerSyncLog("Company", total, clientsDone, serverDone, serverSyncUpCount, skipped, startTime);
            }
        }

        /// <summary>
        /// Runs only the first three steps of Synchronise. There is no catch, so an exception
        /// raised outside the steps reaches the caller, though the finally block still writes the
        /// sync-log counters.
        /// </summary>
        public bool GetInfo()
        {
            DateTime startTime = DateTime.Now;

            try
            {
                if (lSyncProgress != null)
                {
                    lSyncProgress.MajorDescription = Language.GetText("SyncMajorSyncSetup", "Syncing Setup ...");
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdAccounting", "Retrieving accounting information");
                }
                if (!RefreshCompanyInfo())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdSubscription", "Retrieving status of paid subscription");
                }
                if (!RefreshSubscriptionStatus())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = Language.GetText("SyncMinorRtdSheetImages", "Retrieving sheet image configurations");
                }
                if (!SyncWtdCompany())
                    return false;

                if (lSyncProgress != null)
                {
                    lSyncProgress.CurrentMajorAction++;
                    lSyncProgress.MinorDescription = "";
                }

                return true;
            }
            finally
            {
                if (sLog != null)
                    sLog.UpdateServerSyncLog("Company", total, clientsDone, serverDone, serverSyncUpCount, skipped, startTime);
            }
        }

        /// <summary>
        /// Pulls the paid-subscription state for the RTD service, writes it to the local company
        /// row, reloads the company settings and then reselects the application skin. A null reply,
        /// or one with an empty status or service code, changes nothing and still counts as
        /// success.
        /// </summary>
        public bool RefreshSubscriptionStatus()
        {
            string message = "";
            bool singleTryAgain = false;

            Flags dataflags = new Flags(sqlTrans); // Collection of data flags.

            if (lSyncProgress != null)
                lSyncProgress.TotalMinorActions = 1;

            try
            {
                WMSubscription newinfo;

                // Stays wsData.NullDate when no company row matches, so the service is asked with
                // no known last update.
                DateTime lastUpdate = wsData.NullDate;
                string query = rrSql.Select + "CompRtdLastUpdate" + rrSql.From + "[Company]" +
                    rrSql.Where + "CompCode = " + rrSql.lq + SqlQuote(Settings.tmCompany.CompanyCode) + rrSql.rq;
                rrDbDataReader qReader = sqlTrans.Query(query);
                // Only the first matching row is read.
                if(qReader.Read())
                {
                    lastUpdate = qReader.GetDateTime(0);
                }
                qReader.Close();
                // Requests the service code for the RTD partner type along with the stored
                // last-update time.
                newinfo = webServices.SelectSubscription(ws.Sync.SessionId, Settings.tmCompany.CompanyCode, tmConvert.GetTMServiceCode(tmPartnerType.RTD), lastUpdate);

                // Both membership_status and service_code must be non-empty before anything is
                // written.
                if(newinfo!=null && newinfo.membership_status != string.Empty && newinfo.service_code != string.Empty)
                {
                    // Dates the service reports as null dates (per wsData.IsNullDate) become C#
                    // nulls, so the membership update receives null rather than the null-date
                    // value.
                    DateTime? newMembershipFrom = null;
                    DateTime? newMembershipTo = null;
                    DateTime? newDemoExpiry = null;

                    if (!wsData.IsNullDate(newinfo.membership_from))
                        newMembershipFrom = newinfo.membership_from;
                    if (!wsData.IsNullDate(newinfo.membership_to))
                        newMembershipTo = newinfo.membership_to;
                    if (!wsData.IsNullDate(newinfo.demo_expiry))
                        newDemoExpiry = newinfo.demo_expiry;

                    // The lastUpdate passed here is the local value read before the call, not a
                    // date from the reply.
                    Settings.tmCompany.UpdateMembership(sqlTrans, companyCode, newinfo.membership_status, newMembershipFrom, newMembershipTo,
                        newinfo.membership_on_stop, newinfo.demo_length, newDemoExpiry, lastUpdate);
                    Settings.tmCompany.UpdateServiceDetails(sqlTrans, companyCode, newinfo.service_code, newinfo.country_code,
                        newinfo.service_name, newinfo.service_product_name);
                    Settings.tmCompany.UpdateSupportDetails(sqlTrans, companyCode, newinfo.support_tel, newinfo.support_email, newinfo.site_url);

                    // Reloads the row after the three updates; the skin is chosen only after this
                    // reload, from tmSettings' service code and country.
                    Settings.tmCompany.Load(sqlTrans, companyCode);

                    ApplicationSkins newSkin = Settings.tmFunctions.GetSkinFromServiceCode(Settings.tmSettings.ServiceCode, Settings.tmSettings.ServiceCountry);
                    // The chosen skin is stored in the registry and applied to the current
                    // settings.
                    Settings.tmFunctions.SetSkinInRegistry(newSkin);
                    Settings.tmSettings.SetSkin(newSkin);

                    total++;//in theory, there can only be one company equal the companycode so one count should be enough to indicate the company table has been updated
                }

                // Increment major progress.
                if (lSyncProgress != null)
                    lSyncProgress.CurrentMinorAction++;
                // Reached whether or not the reply carried data; only an exception makes this step
                // fail.
                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref message, ref singleTryAgain);
                if (singleTryAgain)
                    return RefreshSubscriptionStatus();
                // Set directly so the failure is kept even without a log; with a log, LogError
                // then rewrites lastError to "SyncCompany.RefreshSubscriptionStatus".
                lastError = "RefreshSubscriptionStatus";
                lastErrorMessage = message;
                lastErrorException = ex;
                if (sLog != null)
                    LogError(lastError, message, ex);
                return false;
            }
        }

        /// <summary>
        /// Pulls the company's accounting record and inserts or updates the local Company row. When
        /// the row exists its CompRtdLastUpdate is sent to the service, otherwise NullDate. A null
        /// reply means there is nothing to apply and still returns true. After a successful commit
        /// the company settings are reloaded from the database.
        /// </summary>
        public bool RefreshCompanyInfo()
        {
            string message = "";
            bool singleTryAgain = false;
            // sError and sStep hold the same name; either becomes the step passed to LogError.
            const string sError = "RefreshCompanyInfo";
            const string sStep = "RefreshCompanyInfo";
            bool recordExists = false;

            try
            {
                DateTime lastUpdate = wsData.NullDate;

                if (lSyncProgress != null)
                    lSyncProgress.TotalMinorActions = 1;

                // Decides both whether a last-update time is read and whether the data object
                // below updates or inserts.
                recordExists = sqlTrans.RecordExits("Company", tmConvert.ToSqlFieldName("comp_code"), rrSql.lq + SqlQuote(tmCompany.CompanyCode) + rrSql.rq);

                if (recordExists)
                {
                    string query = rrSql.Select + "[CompRtdLastUpdate]" + rrSql.From + "[Company]" +
                        rrSql.Where + "[CompCode] = " + rrSql.lq + SqlQuote(Settings.tmCompany.CompanyCode) + rrSql.rq;
                    rrDbDataReader qReader = sqlTrans.Query(query);
                    if (qReader.Read())
                    {
                        lastUpdate = qReader.GetDateTime(0);
                    }
                    qReader.Close();
                }
                // Called even when no local row exists, with NullDate as the last update.
                WMCompany wmc = webServices.SelectCompany(ws.Sync.SessionId, Settings.tmCompany.CompanyCode, lastUpdate);

                //no errors receving data however have actually received a result, so we need to populate our company info...
                if (wmc != null)
                {
                    rrDataObjectCompany company;
                    if(recordExists)
                    {
                        //Update otherwise Insert!
                        rrDbFilterCollection qoWhere = new rrDbFilterCollection(sqlCon);
                        // The comp_code filter selects the existing row that the data object
                        // updates.
                        qoWhere.Add(tmConvert.ToSqlFieldName("comp_code"), Settings.tmCompany.CompanyCode, "Company");

                        company = new rrDataObjectCompany(sqlCon, sqlTrans, qoWhere, false);//don't load fromdatabase as don't need
                    }
                    else
                    {
                        company = new rrDataObjectCompany(sqlCon, sqlTrans);//force insert.
                        // A new row takes its code from the reply, not from the settings.
                        company.f_CompanyCode.Value = wmc.comp_code;
                    }

                    //Basic data we would need (not just to show in Tacho but to correctly export analysis data!)
                    company.f_Name.Value = wmc.name;
                    company.f_ServiceCountry.Value = wmc.service_country;
                    company.f_VatNo.Value = wmc.vat_no;
                    // Contact keys pass through wsData.CleanKey, while their descriptions are
                    // copied unchanged.
                    company.f_Contact1.Value = wsData.CleanKey(wmc.contact_1);
                    company.f_Contact1Desc.Value = wmc.contact_1_desc;
                    company.f_Contact2.Value = wsData.CleanKey(wmc.contact_2);
                    company.f_Contact2Desc.Value = wmc.contact_2_desc;
                    company.f_ContactAdmin.Value = wsData.CleanKey(wmc.contact_admin);
                    company.f_ContactAdminDesc.Value = wmc.contact_admin_desc;
                    company.f_QualityRating.Value = wmc.quality_rating;
                    company.f_Url.Value = wmc.url;
                    company.f_DefaultCurrency.Value = wmc.default_currency;
                    company.f_OnStop.Value = wmc.on_stop;

                    //These are service specific and can be collected/checked on the web admin if needed manually.
                    company.f_LastAccess.Value = wsData.GetDateValue(wmc.last_access);
                    company.f_Validated.Value = wmc.validated;
                    company.f_rrMobLastCode.Value = wmc.rrmob_lastcode;
                    company.f_Timezone.Value = wmc.timezone;

                    //These we also pull down even though a little less useful as companies can "optout" so not applicable to device updates...
                    company.f_TmUpdateOptOut.Value = wmc.tm_update_opt_out;
                    company.f_TgAutoCorrectNightOut.Value = wmc.tg_auto_correct_night_out;
                    company.f_TgAutoCorrectActLength.Value = wmc.tg_auto_correct_act_length;

                    //Create/Updated Dates also sync'ed for tbaleau export -transport/info purposes only!
                    company.f_CreationDate.Value = wmc.creation_date;
                    company.f_LastUpdated.Value = wmc.last_update;

                    //find the local site record and fill in the local key...
                    int HQSiteNo = tmCache.GetSiteLkNo(wmc.hq_site_no, sqlTrans);
                    // The server's HQ site number is mapped to the local site key through tmCache.
                    // Zero or less means no local site matches: the company change is rolled back
                    // and the step fails, so this step cannot succeed until that site exists
                    // locally.
                    if (HQSiteNo > 0)
                    {
                        company.f_HQSiteNo.Value = HQSiteNo;
                    }
                    else
                    {
                        LogError(sStep, Language.GetText("SyncErrMasterSite", "Master site ({0}) not found on device for company {1}", wmc.hq_site_no.ToString(), wmc.name));
                        company.DbRollback();
                        return false;
                    }

                    // On a failed commit, the data object's LastInfoMessage becomes the logged
                    // message and no exception is recorded.
                    if (!company.DbCommit())
                    {
                        LogError(sError, company.LastInfoMessage);
                        return false;
                    }
                    else
                    {
                        //always Refresh with what has actually been saved to the database...--cheaper than checking if we need to reload or not
                        //yes this does mean we load the record from the local database once to populate the coy record which is being added next...
                        Settings.tmCompany.GetCompanyInfo(sqlCon, Settings.tmCompany.CompanyCode);
                        total++;//in theory, there can only be one company equal the companycode so one count should be enough to indicate the company table has been updated
                    }
                }

                // Increment major progress.
                if (lSyncProgress != null)
                    lSyncProgress.CurrentMinorAction++;
                return true;
            }
            catch (Exception ex)
            {
                // HandleException fills message and may ask for a retry; the retry reruns the
                // whole method, checking again whether the record exists.
                ws.Sync.HandleException(ex, silentMode, ref message, ref singleTryAgain);
                if (singleTryAgain)
                    return RefreshCompanyInfo();
                LogError(sError, message, ex);
                return false;
            }
        }

        /// <summary>
        /// Pulls the WTD settings for the company code and letter into the local WtdCompany record.
        /// A locally new record sends NullDate, otherwise its LastUpdate; a null reply leaves the
        /// record untouched.
        /// </summary>
        private bool SyncWtdCompany()
        {
            string message = "";
            bool singleTryAgain = false;
            const string sError = "SyncWtdCompany";

            WtdCompany tmWtdCompany;
            DateTime lastUpdate = wsData.NullDate;

            try
            {
                if (lSyncProgress != null)
                    lSyncProgress.TotalMinorActions = 1;

                tmWtdCompany = WtdCompany.Load(sqlCon, Settings.tmCompany.CompanyCode, Settings.tmCompany.CompanyLetter);

                if (!tmWtdCompany.LocalNew)
                    lastUpdate = tmWtdCompany.LastUpdate;

                // Company code and letter together identify the WTD record on both sides.
                WTDCompany wsWtdCompany = webServices.SelectWtdCompany(ws.Sync.SessionId, Settings.tmCompany.CompanyCode, Settings.tmCompany.CompanyLetter, lastUpdate);

                //no errors receving data however have actually received a result, so we need to populate our company info...
                if (wsWtdCompany != null)
                {

                    // A record not yet stored locally takes its keys from the current company
                    // settings before the server fields are copied.
                    if (tmWtdCompany.LocalNew)
                    {
                        tmWtdCompany.OnlineCode = Settings.tmCompany.CompanyCode;
                        tmWtdCompany.CompLetter = Settings.tmCompany.CompanyLetter;
                    }
                    tmWtdCompany.NightHoursAgreement = wsWtdCompany.night_hours_agreement;
                    tmWtdCompany.ReferencePeriod = wsWtdCompany.rp;
                    tmWtdCompany.ReferencePeriodDate = wsData.GetNullDate(wsWtdCompany.rp_fixed_date);
                    // Enum values from the service are stored locally as their names through
                    // ToString; SyncWtdCompanyUpdate turns them back through tmConvert.
                    tmWtdCompany.DefaultVehRule = wsWtdCompany.default_veh_rule.ToString();
                    tmWtdCompany.SetChartModeMissuseInfringe = wsWtdCompany.set_chart_mode_misues_infringe;
                    tmWtdCompany.DefaultEmployMap = wsWtdCompany.default_employ_map.ToString();
                    tmWtdCompany.PromptEmployMap = wsWtdCompany.prompt_employ_map;

                    // The server's last_update becomes the local marker for the next pull, and
                    // ServerUpdate is cleared so SyncWtdCompanyUpdate does not send this data
                    // back.
                    tmWtdCompany.LastUpdate = wsWtdCompany.last_update;
                    tmWtdCompany.ServerUpdate = false;

                    tmWtdCompany.Save(sqlCon);

                    //always Refresh with what has actually been saved to the database...--cheaper than checking if we need to reload or not
                    //yes this does mean we load the record from the local database once to populate the coy record which is being added next...
                    Settings.tmCompany.GetWtdCompanyInfo(sqlCon, Settings.tmCompany.CompanyCode);
                    total++;//in theory, there can only be one company equal the companycode so one count should be enough to indicate the company table has been updated
                }

                if (lSyncProgress != null)
                    lSyncProgress.CurrentMinorAction++;

                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref message, ref singleTryAgain);
                if (singleTryAgain)
                    return SyncWtdCompany();
                LogError(sError, message, ex);
                return false;
            }
        }

        /// <summary>
        /// Pushes the local WTD settings to the service only when the record's ServerUpdate flag is
        /// set, then stores the returned last_update and clears the flag. Unlike the other steps,
        /// it makes no retry: even when HandleException sets singleTryAgain, the step logs and
        /// returns false.
        /// </summary>
        private bool SyncWtdCompanyUpdate()
        {
            // Set before any work, so this name stays in lastError even on success; on failure
            // LogError rewrites it to "SyncCompany.SyncWtdCompanyUpdate".
            lastError = "SyncWtdCompanyUpdate";

            WtdCompany tmWtdCompany;
            WTDCompany wsWtdCompany;
            tmWtdCompany = null;
            wsWtdCompany = null;

            string message = "";
            bool singleTryAgain = false;
            try
            {
                if (lSyncProgress != null)
                    lSyncProgress.TotalMinorActions = 1;

                // Reloads the record through sqlCon rather than reusing the object saved by
                // SyncWtdCompany.
                tmWtdCompany = WtdCompany.Load(sqlCon, Settings.tmCompany.CompanyCode, Settings.tmCompany.CompanyLetter);

                if (tmWtdCompany.ServerUpdate)
                {
                    wsWtdCompany = new WTDCompany();
                    wsWtdCompany.comp_code = tmWtdCompany.OnlineCode;
                    wsWtdCompany.comp_letter = tmWtdCompany.CompLetter;
                    wsWtdCompany.night_hours_agreement = tmWtdCompany.NightHoursAgreement;
                    wsWtdCompany.rp = tmWtdCompany.ReferencePeriod;
                    wsWtdCompany.rp_fixed_date = wsData.GetDateTime(tmWtdCompany.ReferencePeriodDate);
                    // Local strings are turned back into the service's enum types through
                    // tmConvert.
                    wsWtdCompany.default_veh_rule = tmConvert.GetEVehRule4(tmWtdCompany.DefaultVehRule.ToString());
                    wsWtdCompany.set_chart_mode_misues_infringe = tmWtdCompany.SetChartModeMissuseInfringe;
                    wsWtdCompany.default_employ_map = tmConvert.GetEEmployMapOptions(tmWtdCompany.DefaultEmployMap.ToString());
                    wsWtdCompany.prompt_employ_map = tmWtdCompany.PromptEmployMap;

                    // The reply replaces the sent object. The flag is cleared and the record saved
                    // only after the call returns, so a failed call leaves ServerUpdate set for
                    // the next run.
                    wsWtdCompany = webServices.UpdateWtdCompany(ws.Sync.SessionId, wsWtdCompany);
                    tmWtdCompany.LastUpdate = wsWtdCompany.last_update;
                    tmWtdCompany.ServerUpdate = false;

                    // Counts each push for serverSyncUpCount in the sync log.
                    serverSyncUpCount++;
                    tmWtdCompany.Save(sqlCon);
                }

                // Increment major progress.
                if (lSyncProgress != null)
                    lSyncProgress.CurrentMinorAction++;

                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref message, ref singleTryAgain);
                LogError(lastError, message, ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the local last-update times of the registry dictionary and of this company's
        /// registry, then saves every returned dictionary entry and registry value locally.
        /// </summary>
        public bool RefreshCompanyRegistryInfo()
        {
            string message = "";
            bool singleTryAgain = false;
            const string sError = "RefreshCompanyRegistry";

            try
            {
                if (lSyncProgress != null)
                    lSyncProgress.TotalMinorActions = 1;

                // Both times are nullable and are passed to the service as they are.
                DateTime? lastUpdateRegDict = Zenvavia.Model.CompanyRegistryDictionary.GetLastUpdate(sqlCon);
                DateTime? lastUpdateCompRegistry = Zenvavia.Model.CompanyRegistry.GetLastUpdate(sqlCon, Settings.tmCompany.CompanyCode);

                // A null reply skips all saving and does not count toward total.
                WMCompanyRegistryInfo companyRegInfo = webServices.GetCompanyRegInfo(ws.Sync.SessionId, lastUpdateRegDict, lastUpdateCompRegistry);

                if (companyRegInfo != null)
                {
                    // Either list may be null and is then skipped; the other is still applied.
                    if (companyRegInfo.RegistryDictionaryList != null)
                    {
                        foreach (WMCompanyRegistryDictionary regDic in companyRegInfo.RegistryDictionaryList)
                        {
                            // Each entry is copied field by field into a new local object and
                            // saved straight away.
                            Zenvavia.Model.CompanyRegistryDictionary localRegDic = new Zenvavia.Model.CompanyRegistryDictionary(); ;
                            localRegDic.KeyName = regDic.KeyName;
                            localRegDic.PublicDescription = regDic.PublicDescription;
                            localRegDic.DefaultValue = regDic.DefaultValue;
                            localRegDic.DataType = regDic.DataType;
                            localRegDic.EnumValues = regDic.EnumValues;
                            localRegDic.UserEditable = regDic.UserEditable;
                            localRegDic.Created = regDic.Created;
                            localRegDic.Updated = regDic.Updated;
                            localRegDic.Save(sqlCon);
                        }
                    }
                    if (companyRegInfo.CompanyRegistryList != null)
                    {
                        foreach (WMCompanyRegistry compReg in companyRegInfo.CompanyRegistryList)
                        {
                            Zenvavia.Model.CompanyRegistry localcompReg = new Zenvavia.Model.CompanyRegistry(); ;
                            // Values are saved with the company code the service sent, not the
                            // code from the local settings.
                            localcompReg.CompCode = compReg.CompCode;
                            localcompReg.KeyName = compReg.KeyName;
                            localcompReg.RegValue = compReg.RegValue;
                            localcompReg.UserMemCode = compReg.UserMemCode;
                            localcompReg.Created = compReg.Created;
                            localcompReg.Updated = compReg.Updated;
                            localcompReg.Save(sqlCon);
                        }
                    }
                    // Counted once per reply whatever the number of entries, including a reply
                    // with both lists null.
                    total++;//in theory, there can only be one company equal the companycode so one count should be enough to indicate the company table has been updated
                }

                // Increment major progress.
                if (lSyncProgress != null)
                    lSyncProgress.CurrentMinorAction++;

                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, silentMode, ref message, ref singleTryAgain);
                if (singleTryAgain)
                    return RefreshCompanyRegistryInfo();
                LogError(sError, message, ex);
                return false;
            }
        }
    }
}
