/*
 * Keeps the client's WMSiteDet site rows for the current company in step with the server, using
 * three passes that Synchronise runs in a fixed order. The first pass downloads sites changed
 * since the last recorded download time. The second uploads local rows flagged as updated. The
 * third compares local and server site numbers and repairs any differences. Each pass reports to
 * an optional progress form and returns false on failure, which skips the passes after it. The
 * instance counters add up across all passes and are written to the sync log in finally blocks,
 * whether the run succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;

using TM.Server;
using TM.Server.WebService4;

using TM.Objects;
using TM.Settings;
using TM.Synchroniser.Insert;

namespace TM.Synchroniser.Sync
{
    public class SyncSites
    {
        // sync log table
        private const string CLIENT_SITES_TABLE = "WMSiteDet";

        // Sql connection
        private SqlConnection m_sqlCon = null;
        /// <summary>
        /// Receives errors from every pass; DeleteSite also logs through it before returning false.
        /// </summary>
        private SynchroniserLog m_log = null;

        // web service access
        private TGAccess_S m_webserv = null;

        // silent mode
        private bool m_silentMode = false;

        // number of sites inserted
        private int m_download_new_sites = 0;
        /// <summary>
        /// Incremented only by verify_sites, for each server site it fetches and inserts because no
        /// local row had that number.
        /// </summary>
        private int m_download_updated_sites = 0;
        /// <summary>
        /// Incremented by download_sites for server-deleted sites that had a local row, and by
        /// verify_sites for each local site number the server did not return.
        /// </summary>
        private int m_download_deleted_sites = 0;
        /// <summary>
        /// Incremented once for each site that upload_sites commits, whether the site was new or
        /// changed.
        /// </summary>
        private int m_upload_new_sites = 0;
        private int m_upload_updated_sites = 0;

        // company_code
        private string m_company_code = string.Empty;

        // progress form
        private SynchroniserProgress m_syncprogress = null;

        /// <summary>
        /// Takes the connection and log from the Synchroniser, and the company code from tmCompany.
        /// The SQL in this class reads tmCompany.CompanyCode directly rather than m_company_code.
        /// </summary>
        public SyncSites(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            m_sqlCon = sync.SqlCon;
            m_log = sync.Log;

            m_syncprogress = syncprogress;

            this.m_silentMode = silentMode;

            m_webserv = new TGAccess_S();

            m_company_code = tmCompany.CompanyCode;
        }

        /// <summary>
        /// Takes its dependencies directly. m_silentMode keeps its false default here.
        /// </summary>
        public SyncSites(SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            m_sqlCon = sqlCon;
            m_log = synclog;

            m_company_code = company_code;

            m_syncprogress = syncprogress;

            // web service access
            m_webserv = new TGAccess_S();
        }

        /// <summary>
        /// The connection passed in is used for every query and delete in the passes. m_sqlCon is
        /// passed alongside it to InsertSite and rrDataObjectSite.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string errorx = string.Empty;
            bool tryagain = false;

            // time
            DateTime starttime = DateTime.Now;

            try
            {
                // m_syncprogress may be null, so every progress update in this class is guarded.
                if (m_syncprogress != null)
                {
                    m_syncprogress.MajorDescription = Language.GetText("syncServerSites", "Getting sites from the server");
                    m_syncprogress.MinorDescription = Language.GetText("syncInsertingSites", "Inserting downloaded sites");
                }

                // get the latest timestamp
                DateTime timestampz = get_dataset_timestamp(sqlTrans);

                // download new and updated sites from server
                if (!download_sites(sqlTrans, timestampz))
                    return false;

                if (m_syncprogress != null)
                {
                    // CurrentMajorAction goes up once after each pass completes, so a full run
                    // advances it three times.
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = Language.GetText("syncSearchUpdatedSites", "Looking for updated sites on the tachograph.");
                }

                // find updated sites and upload them to server
                if (!upload_sites(sqlTrans))
                    return false;

                if (m_syncprogress != null)
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = Language.GetText("syncVerifyRecords", "Verifying records between server and tachograph");
                }

                // make sure the details match
                if (!verify_sites(sqlTrans))
                    return false;

                if (m_syncprogress != null)
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Fills errorx with the text to log and sets tryagain when the call should be
                // repeated.
                ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                if (tryagain)
                {
                    // recreate the access
                    m_webserv = new TGAccess_S();
                    // The retry starts again from the download pass and re-reads the timestamp.
                    // Counters from the failed attempt are not reset, so the retry adds to them.
                    return Synchronise(sqlTrans);
                }

                // The passes catch their own exceptions, so this catch mostly sees exceptions
                // thrown outside them, such as from get_dataset_timestamp or from the flagged-row
                // query in upload_sites.
                m_log.LogError("SYNCHRONISE general", errorx, ex);
                return false;

            }
            finally
            {
                // Runs on every exit, including early false returns. After a retry, the inner call
                // and the outer call each write a log entry.
                m_log.UpdateServerSyncLog(CLIENT_SITES_TABLE, m_download_new_sites, m_download_updated_sites, m_download_deleted_sites, m_upload_new_sites, m_upload_updated_sites, starttime);
            }

            return true;
        }

        /// <summary>
        /// Runs only the download pass, with the same timestamp lookup and the same sync-log write.
        /// There is no catch here, so a failed timestamp query reaches the caller.
        /// </summary>
        internal bool download_sites(SqlConnection sqlCon)
        {
            DateTime starttime = DateTime.Now;

            try
            {
                DateTime timestampz = get_dataset_timestamp(sqlCon);
                return download_sites(sqlCon, timestampz);
            }
            finally
            {
                m_log.UpdateServerSyncLog(CLIENT_SITES_TABLE, m_download_new_sites, m_download_updated_sites, m_download_deleted_sites, m_upload_new_sites, m_upload_updated_sites, starttime);
            }
        }

        /// <summary>
        /// The server count fixes how many records to page through. Each page asks for up to
        /// Synchroniser.DownloadLimit records from offset start_rec. For example, a count of 250
        /// and a limit of 100 fetches pages at offsets 0, 100 and 200. Deleted records remove the
        /// local row, and all other records go through InsertSite. The first failed insert stops
        /// the whole download.
        /// </summary>
        private bool download_sites(SqlConnection sqlTrans, DateTime timestampz)
        {
            string errorx = string.Empty;
            bool tryagain = false;
            int rec_count = 0;
            int start_rec = 0;
            int inserted = 0;

            // One InsertSite instance is reused for every downloaded site.
            InsertSite insertSite = new TM.Synchroniser.Insert.InsertSite();

            try
            {
                // get the count of new/updated timestampz
                rec_count = m_webserv.SelectSiteArrayCount(ws.Sync.SessionId, timestampz);

                // show the count of items
                if (m_syncprogress != null)
                    m_syncprogress.TotalMinorActions = rec_count + 1;


                // just in case there is a large amount of updates
                while (rec_count > start_rec)
                {
                    int pageStart = start_rec;
                    foreach (WMSite newSite in m_webserv.SelectSiteArray(ws.Sync.SessionId, timestampz, Synchroniser.DownloadLimit, start_rec, true))
                    {
                        // Counts every returned record, including deleted ones, so the next page
                        // offset advances past them too. If a page comes back empty while
                        // start_rec is still below rec_count, the while loop ends.
                        start_rec++;

                        // if the site is deleted on the server then delete it
                        // on the tachograph and go to the next
                        if (newSite.Deleted == true)
                        {
                            // Maps the server site number to the local lookup number. Only a value
                            // above zero is treated as an existing local row, so deletions for
                            // sites never held locally are skipped without being counted.
                            int site_lk_no = tmCache.GetSiteLkNo(newSite.site_no, sqlTrans);

                            if (site_lk_no > 0)
                            {
                                // delete site
                                DeleteSite(sqlTrans, site_lk_no, newSite.site_no);

                                // deleted
                                m_download_deleted_sites++;
                            }

                            continue;
                        }

                        // insert an site
                        SyncError err;
                        // Takes both connections. When it returns false, err is logged and the
                        // download stops, leaving the rest of the page and any later pages
                        // unprocessed.
                        if (insertSite.Insert(m_sqlCon, sqlTrans, newSite, out err))
                        {
                            inserted++;

                            ClientSettings.Log.LogEvent("download_sites: Inserted Site: " + inserted.ToString() + " - Site Code: " + newSite.site_no + " - Description: " + newSite.name);

                            // update the sync form
                            if(m_syncprogress != null)
                                m_syncprogress.CurrentMinorAction++;

                            ++m_download_new_sites;
                            continue;
                        }
                        else
                        {
                            m_log.LogError(err);
                            return false;
                        }
                    }
                    // Without this check, a server that returns fewer records than it counted
                    // would be asked for the same offset forever.
                    if (start_rec == pageStart) break;
                }
                ClientSettings.Log.LogEvent("download_sites: Inserted " + inserted.ToString() + " new sites");

                // log the message
                m_log.LogDownloaded_NewSites(inserted);

                // move to the next item
                if (m_syncprogress != null)
                    m_syncprogress.CurrentMinorAction++;

            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                if (tryagain)
                {
                    // recreate the access
                    m_webserv = new TGAccess_S();
                    // The retry begins again at offset 0 with the same timestamp, so records
                    // already handled are requested and inserted again.
                    return download_sites(sqlTrans, timestampz);
                }

                m_log.LogError("DOWNLOAD new sites - General", errorx, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects the lookup numbers of every flagged row first, then loads, locks, uploads and
        /// commits each site in turn. The server's reply is written back and the updated flag is
        /// cleared. A lock failure, a commit failure or an exception stops the upload, and sites
        /// committed before that point stay uploaded.
        /// </summary>
        private bool upload_sites(SqlConnection sqlTrans)
        {
            // variables
            string errorx = string.Empty;
            bool tryagain = false;
            int uploaded = 0;

            // connection
            rrDataObjectSite tmSite = null;

            // server site class
            WMSite serverSite = new WMSite();

            // query
            string sql = "SELECT in_SiteDet_LkNo FROM WMSiteDet WHERE bo_Updated = 1 " +
                       " AND st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "'";

            // well this is typing intensive but does the trick
            List<int> site_nos = new List<int>();

            // This query is outside the per-site try, so a failure here reaches the catch in
            // Synchronise. The reader is fully read and closed before any site is loaded or
            // committed on the same connection.
            rrDbDataReader r = sqlTrans.Query(sql);

            while (r.Read())
                site_nos.Add(r.GetInt32(0));

            r.Close();

            // show the upload count
            if (m_syncprogress != null)
                m_syncprogress.TotalMinorActions = site_nos.Count + 1;

            // iterate sites
            foreach (int i in site_nos)
            {
                // now upload the updated details to the server
                try
                {
                    // load the site that was found to be updated
                    rrDbFilterCollection tmFilters = new rrDbFilterCollection(this.m_sqlCon);

                    // The filter is on in_SiteDet_LkNo, matching the values held in the list.
                    tmFilters.Add("in_SiteDet_LkNo", i, CLIENT_SITES_TABLE);

                    // Loads the single WMSiteDet row that matches the filter. The lock state
                    // checked below comes from this load.
                    tmSite = new rrDataObjectSite(
                        m_sqlCon,
                        sqlTrans,
                        tmFilters,
                        false);

                    // disable the check for updated
                    tmSite.CheckUpdated = false;

                    // check if it locked
                    if (!tmSite.GotLock)
                    {

                        // One locked site ends the whole pass, and sites after it in the list are
                        // not uploaded.
                        m_log.LogError("SYNCHRONISE sites update local", Language.GetText("syncLockMessage", "SITE NO: {0} {1}", i.ToString(), tmSite.LockMessage));
                        return false;
                    }

                    // database wrapper
                    serverSite = new WMSite();
                    // wsData.GetInt32 and GetDateTime convert the local site number and
                    // last-update fields for the server object.
                    serverSite.site_no = wsData.GetInt32(tmSite.fSiteNo);
                    serverSite.comp_code = tmSite.fCompanyCode.ToString();
                    serverSite.name = tmSite.fName.ToString();
                    serverSite.address_1 = tmSite.fAddress1.ToString();
                    serverSite.address_2 = tmSite.fAddress2.ToString();
                    serverSite.address_3 = tmSite.fAddress3.ToString();
                    serverSite.town = tmSite.fTown.ToString();
                    serverSite.county = tmSite.fCounty.ToString();
                    serverSite.post_code = tmSite.fPostCode.ToString();
                    serverSite.country = tmSite.fCountry.ToString();
                    serverSite.phone_1 = tmSite.fPhone1.ToString();
                    serverSite.phone_2 = tmSite.fPhone2.ToString();
                    serverSite.fax = tmSite.fFax.ToString();
                    serverSite.email = tmSite.fEmail.ToString();
                    serverSite.contact_1_desc = tmSite.fContact1Desc.ToString();
                    serverSite.contact_2_desc = tmSite.fContact2Desc.ToString();
                    serverSite.account_centre = tmSite.fAccountCentre.ToString();
                    serverSite.tg_account_code = tmSite.fTgAccountCode.ToString();
                    serverSite.cpc_holder = tmSite.fCpcHolder.ToString();
                    serverSite.cpc_holder_email = tmSite.fCpcHolderEmail.ToString();
                    serverSite.creation_date = tmSite.fCreationDate.ToDateTime();
                    serverSite.last_update = wsData.GetDateTime(tmSite.fLastUpdate);

                    // Optional links are only sent when set. Otherwise they keep the defaults of
                    // the fresh serverSite object created for this site.
                    if (!tmSite.fContact1.ValueIsEmpty)
                        serverSite.contact_1 = tmSite.fContact1.ToInt32();

                    // As with contact 1, contact 2 is sent only when the local field is not empty.
                    if (!tmSite.fContact2.ValueIsEmpty)
                        serverSite.contact_2 = tmSite.fContact2.ToInt32();

                    // The area is stored locally as a lookup number, and the server gets the
                    // record id that tmCache maps it to.
                    if (!tmSite.fAreaLkRecId.ValueIsEmpty)
                        serverSite.area_rec_id = tmCache.GetSiteAreaRecId(tmSite.fAreaLkRecId.ToInt32(),sqlTrans);

                    // update the server
                    serverSite = m_webserv.InsertAmendSite(ws.Sync.SessionId, serverSite);

                    // database wrapper
                    tmSite.fSiteNo.Value = serverSite.site_no;
                    // Copying back the server's site_no and last_update gives a newly uploaded
                    // site the number the server returned.
                    tmSite.fLastUpdate.Value = serverSite.last_update;

                    // Clearing the flag keeps the next run's bo_Updated = 1 query from selecting
                    // this site again.
                    tmSite.fUpdated.Value = false;

                    // commit
                    if (!tmSite.DbCommit())
                    {
                        m_log.LogError("SYNCHRONISE sites update local", tmSite.LastInfoMessage);

                        // The rollback undoes this site's pending changes before the pass reports
                        // failure.
                        tmSite.DbRollback();
                        return false;
                    }

                    if (m_syncprogress != null)
                        m_syncprogress.CurrentMinorAction++;

                    uploaded++;

                    m_upload_new_sites++;
                }
                catch (Exception ex)
                {
                    ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                    if (tryagain)
                    {
                        // recreate the access
                        m_webserv = new TGAccess_S();
                        // A retry re-runs the flagged-row query. Sites already committed have
                        // bo_Updated cleared, so only the rest are sent again.
                        return upload_sites(sqlTrans);
                    }

                    m_log.LogError("SYNCHRONISE sites update local", errorx, ex);

                    if (tmSite != null)
                        tmSite.DbRollback();

                    return false;
                }
            }

            ClientSettings.Log.LogEvent("upload_sites: Uploaded " + uploaded.ToString());

            // log the message
            m_log.LogUploaded_UpdatedSites(uploaded);

            // move to the next item
            if (m_syncprogress != null)
                m_syncprogress.CurrentMinorAction++;

            // return the value
            return true;
        }

        /// <summary>
        /// Acts only when the local count of non-deleted sites differs from the server count. Equal
        /// counts skip the repair even if the two sets of numbers differ. For example, local
        /// {1,2,3,5} against server {2,3,4} gives 4 against 3. Matching numbers 2 and 3 are removed
        /// from the local list, leaving {1,5} to delete, while 4 is fetched and inserted.
        /// </summary>
        internal bool verify_sites(SqlConnection sqlCon)
        {
            // variables
            string errorx = string.Empty;
            bool tryagain = false;
            int client_count = 0;
            int server_count = 0;
            int client_upto = 0;
            int inserted_counter = 0;
            int start_rec = 0;

            List<int> client_site_nos = new List<int>();
            List<int> client_deleted_sites = new List<int>();

            bool ret = false;

            // caption for the error log
            string log_caption = "VERIFY sites";

            // description of the action
            string message_text = Language.GetText("syncVerifyRecords", "Verifying records between server and tachograph");

            // now grab the updated details
            try
            {

                // reset the progress counter
                if (m_syncprogress != null)
                {
                    m_syncprogress.MinorDescription = message_text + " " + Language.GetText("syncMsgSubTitle1C", "- Counting sites");

                    // Three steps are shown while counting: the local count, the server count and
                    // the end of the stage.
                    m_syncprogress.TotalMinorActions = 3;
                }

                // get count from client
                string sql = "SELECT COUNT(1)";

                sql += " FROM WMSiteDet";

                sql += " WHERE WMSiteDet.st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "'";

                sql += " AND WMSiteDet.by_Deleted = 0";

                // Rows marked by_Deleted are left out, so they are neither counted nor compared.
                client_count = sqlCon.QueryInt32(sql);

                // update the sync form
                if (m_syncprogress != null)
                    m_syncprogress.CurrentMinorAction++;

                // get count from server
                server_count = m_webserv.SelectSiteArrayCount(ws.Sync.SessionId, wsData.NullDate);

                // update the sync form
                if (m_syncprogress != null)
                    m_syncprogress.CurrentMinorAction++;

                // check if the counts match
                if (client_count != server_count)
                {
                    if (m_syncprogress != null)
                    {
                        m_syncprogress.MinorDescription = message_text + Language.GetText("syncMsgSubTitle2C", "- Missing sites");

                        // The progress total is reset at each stage to that stage's item count.
                        m_syncprogress.TotalMinorActions = client_count;
                    }

                    sql = "SELECT WMSiteDet.in_Site_No";

                    sql += " FROM WMSiteDet";

                    // limit with current company
                    sql += " WHERE WMSiteDet.st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "'";

                    // ignore deleted
                    sql += " AND WMSiteDet.by_Deleted = 0";

                    rrDbDataReader r = sqlCon.Query(sql);

                    while (r.Read())
                    {
                        client_site_nos.Add(r.GetInt32(0));

                        // update the sync form
                        if (m_syncprogress != null)
                            m_syncprogress.CurrentMinorAction++;
                    }

                    r.Close();

                    if (m_syncprogress != null)
                    {
                        m_syncprogress.MinorDescription = message_text + Language.GetText("syncMsgSubTitle3C", "- Verifying with server");

                        m_syncprogress.TotalMinorActions = server_count;
                    }

                    // outer loop
                    while (server_count > start_rec)
                    {
                        int pageStart = start_rec;
                        // Pages through server site numbers in blocks of
                        // Synchroniser.DownloadKeyLimit, advancing by the number of items each
                        // block returned.
                        foreach (int i in m_webserv.SelectSiteNoArray(ws.Sync.SessionId, wsData.NullDate, Synchroniser.DownloadKeyLimit, start_rec))
                        {
                            // add to the count
                            start_rec++;

                            // test if it exists in our array
                            if (client_site_nos.Contains(i))
                            {
                                // List.Contains and List.Remove both scan the list, so the cost
                                // grows with the local count times the server count. Remove takes
                                // out only one copy of a repeated number.
                                client_site_nos.Remove(i);
                            }
                            else
                            {
                                // record missing from client
                                // save it, and download it afterwards
                                client_deleted_sites.Add(i);
                            }

                            // increase the counter
                            if (m_syncprogress != null)
                                m_syncprogress.CurrentMinorAction++;
                        }
                        if (start_rec == pageStart) break;
                    }

                    // now if there are any items left in the client
                    // list, then they either don't exist or they
                    // are supposed to but havn't been updated to the server

                    if (m_syncprogress != null)
                    {
                        m_syncprogress.MinorDescription = message_text + Language.GetText("syncMsgSubTitle4C", "- Removing redundant sites");

                        m_syncprogress.TotalMinorActions = client_site_nos.Count + 1;
                    }

                    // check against
                    if (client_site_nos.Count >= client_count)
                    {
                        // This guard stops a wholesale delete. It throws when no server number
                        // matched any local one, for example when all 4 local numbers are still
                        // left against a client_count of 4. With client_count 0 it throws as well,
                        // so nothing is inserted.
                        throw new Exception(string.Format("Cannot remove all client sites count = {0} and server count = {1} ??", client_count, server_count));
                    }

                    // fix the client
                    foreach (int siterec in client_site_nos)
                    {
                        int site_lk_no = 0;

                        site_lk_no = tmCache.GetSiteLkNo(siterec, sqlCon);

                        // delete the client
                        if (site_lk_no > 0)
                        {
                            // A failed delete has already been logged by DeleteSite, and the rest
                            // of verification stops here.
                            if (!DeleteSite(sqlCon, site_lk_no, siterec))
                            {
                                return false;
                            }
                        }

                        // increase the counter
                        if (m_syncprogress != null)
                            m_syncprogress.CurrentMinorAction++;

                        // client_upto counts only the local-side fixes, and it is the figure in
                        // the "Fixed" log line. It does not count inserts.
                        client_upto++;


                        // This counter goes up even when no local lookup number was found and
                        // nothing was deleted.
                        ++m_download_deleted_sites;
                    }

                    InsertSite insertSite = new TM.Synchroniser.Insert.InsertSite();

                    foreach (int site_no in client_deleted_sites)
                    {
                        // database wrapper
                        WMSite newSite = m_webserv.SelectSite(ws.Sync.SessionId, tmCompany.CompanyCode, site_no);


                        // insert an site
                        SyncError err;
                        if (insertSite.Insert(m_sqlCon, sqlCon, newSite, out err))
                        {
                            inserted_counter++;

                            ClientSettings.Log.LogEvent("verify_sites: Inserted Site: No: " + newSite.site_no + " - Description: " + newSite.name);

                            // update the sync form
                            if (m_syncprogress != null)
                                m_syncprogress.CurrentMinorAction++;

                        }
                        else
                        {
                            m_log.LogError(err);
                            return false;
                        }

                        // Sites inserted here are added to the updated-sites total, not the
                        // new-sites total.
                        ++m_download_updated_sites;
                    }
                }

                ClientSettings.Log.LogEvent("verify_sites: Fixed " + client_upto.ToString());

                if (m_syncprogress != null)
                    m_syncprogress.CurrentMinorAction = m_syncprogress.TotalMinorActions;

                ret = true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                if (tryagain)
                {
                    // recreate the access
                    m_webserv = new TGAccess_S();
                    // The retry repeats the whole verification, starting with a fresh count.
                    return verify_sites(sqlCon);
                }

                m_log.LogError(log_caption, errorx, ex);

                ret = false;

            }

            return ret;
        }

        /// <summary>
        /// Removes the site's WMSiteDet row, then clears the cache. Returns false and logs an error
        /// on any exception.
        /// </summary>
        private bool DeleteSite(SqlConnection sqlCon, int site_lk_no, int site_no)
        {
            string sql;
            int site_ref = 0;

            try
            {
                // Look up the site record.
                sql  = "SELECT in_SiteDet_LkNo FROM WMSiteDet ";
                sql += "WHERE WMSiteDet.st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "' ";
                sql += "AND   WMSiteDet.in_SiteDet_LkNo = " + site_lk_no.ToString();

                rrDbDataReader rdr = sqlCon.Query(sql);
                    
                if (rdr.Read())
                    site_ref = rdr.GetInt32(0);

                rdr.Close();

                // site_ref stays 0 when no row with this lookup number exists for the current
                // company. The throw sends that case to the catch, which logs the message and
                // returns false.
                if (site_ref == 0)
                    throw new Exception(string.Format("Skipping workshop deletion, workshop {0} is used by {1} records.", site_lk_no, site_no));

                tmMessage.LogInfo(string.Format("Deleting tmSite: LkNo: {0}, Site No: {1}", site_lk_no, site_no), string.Empty, "DeleteSite", "SyncSites", tmCompany.CompanyCode);

                // The existence check above has already confirmed the company, so this delete
                // filters on the lookup number only.
                sql  = "DELETE FROM WMSiteDet WHERE in_SiteDet_LkNo = " + site_lk_no.ToString();

                sqlCon.ExecuteNoReturn(sql);

                // Clear site from cache
                tmCache.CleanSiteCache(site_lk_no, site_no);

                return true;

            }
            catch (Exception ex)
            {
                m_log.LogError("DELETE Site", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns last_download for the current company from CMSyncDet. A missing row or a NULL
        /// value gives wsData.NullDate, the same value verify_sites passes when counting server
        /// sites. This class reads the value but never writes it.
        /// </summary>
        private DateTime get_dataset_timestamp(SqlConnection sqlCon)
        {
            DateTime ret = wsData.NullDate;

            // query
            string sql = "SELECT last_download";

            // locate the record
            sql += " FROM CMSyncDet";
            sql += " WHERE st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "'";

            // return a datareader
            rrDbDataReader r = sqlCon.Query(sql);

            if (r.Read())
            {
                if (!r.IsDBNull(0))
                    ret = r.GetDateTime(0);
            }
            // close the reader
            r.Close();

            return ret;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so AB'C
        /// becomes AB''C. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

    }
}
