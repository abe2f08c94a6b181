/*
 * Synchronises one company's local vehicle rows with a remote web service in three phases that
 * Synchronise runs in order. First it pulls server records changed since the newest local
 * lastupdate, then it pushes locally changed rows, then it reconciles codes found on only one
 * side. BringRecords runs only the pull phase. Inserted, updated, deleted and amended counts build
 * up in instance fields across phases and are written to the server sync log in a finally block.
 * Each phase reports to an optional progress object and passes exceptions to
 * ws.Sync.HandleException, calling itself again when retry comes back true.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TM.Server;
using WebService4 = TM.Server.WebService4;
using Language = VelvoVex.Language;

namespace TM.Synchroniser.Sync
{

    // ==================================================
    // 
    // Class to Synchronise the Vehicle Table.
    // 
    // ==================================================

    public class SyncVehicle
    {

        // ======================================================================
        // 
        // Private Class Variables.
        // 
        // ======================================================================

        private VelvoVex.SQL.SqlConnection mSqlCon;
        /// <summary>
        /// Log used for phase errors and for the closing sync-log entry written by Synchronise and
        /// BringRecords.
        /// </summary>
        private SynchroniserLog mLog;
        /// <summary>
        /// Each constructor creates its own service proxy, so every instance makes its own calls to
        /// the server.
        /// </summary>
        private WebService4.TGAccess_S mWService;
        private bool mSilent; // silent operation used for timed synchronisation
        private string mCompanyCode;
        /// <summary>
        /// Passed unchanged to both the count call and the page call; nothing in this class changes
        /// it from 0.
        /// </summary>
        private int mRecordOffset = 0;
        /// <summary>
        /// Page size for each server array request: with 250 matching records, pages start at 0,
        /// 100 and 200, and the last page returns 50.
        /// </summary>
        private int mRecordCount = 100;
        /// <summary>
        /// These counters are never reset here, so calling Synchronise twice on one instance logs
        /// running totals rather than per-run figures.
        /// </summary>
        private int recordsInserted;
        private int recordsUpdated;
        private int recordsDeleted;
        private int recordsAmendedToServer;
        private int recordsDeletedFromServer;


        /// <summary>
        /// Optional; every use is guarded by a null check, so passing null just turns progress
        /// reporting off.
        /// </summary>
        private SynchroniserProgress mProgress = null;


        // ======================================================================
        // 
        // Constructor procedure .
        // 
        // ======================================================================

        public SyncVehicle(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            // This constructor takes the connection and log from the Synchroniser and the company
            // code from global settings.
            mSqlCon = sync.SqlCon;
            mLog = sync.Log;
            mProgress = syncprogress;
            mSilent = silentMode;
            mWService = new WebService4.TGAccess_S();
            // All local queries in this class are limited to this company code through a join on
            // company.rtid.
            mCompanyCode = Settings.tmCompany.CompanyCode;
        }


        // ======================================================================
        // 
        // Constructor procedure .
        // 
        // ======================================================================

        public SyncVehicle(VelvoVex.SQL.SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            // This constructor does not set mSilent, so it stays false and HandleException is
            // always called in non-silent mode.
            mSqlCon = sqlCon;
            mLog = synclog;
            mCompanyCode = company_code;
            mProgress = syncprogress;
            mWService = new WebService4.TGAccess_S();
        }


        // ======================================================================
        // 
        // Method: Synchronise
        // 
        // Description
        // ----------------------------------------------------------------------
        // Function to Synchronise the remote Client databse tables with those
        // from the server.
        // 
        // ======================================================================

        public bool Synchronise(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            string errMsg = null;
            bool retry = false;

            // Taken before any work; a retry recurses into Synchronise, which takes its own start
            // time and writes its own log entry in its own finally.
            System.DateTime logStart = System.DateTime.Now;
            try
            {
                if (mProgress != null)
                {
                    // Texts are looked up by number, with the English string used as the fallback.
                    mProgress.MajorDescription = Language.GetText(1790, "Vehicle");
                    mProgress.MinorDescription = Language.GetText(1803, "synchronising server data");
                }

                // determine the lastUpdate for synchronisation
                System.DateTime lastUpdate = getLocalLastUpdate(sqlTrans);

                // synchronise from remote to local
                if (!synchroniseUpdatesFromRemote(sqlTrans, lastUpdate))
                    return false;

                // synchronise from local to remote
                if (mProgress != null)
                {
                    // Advanced once per finished phase, so a full successful run adds three.
                    mProgress.CurrentMajorAction++;
                    mProgress.MinorDescription = Language.GetText(1804, "synchronising local data");
                }

                // Pushes rows whose lastupdate is empty or later than updated, including rows
                // cleared by restoreMissingRecord in an earlier run.
                if (!synchroniseUpdatesToRemote(sqlTrans))
                    return false;

                if (mProgress != null)
                {
                    mProgress.CurrentMajorAction++;
                    mProgress.MinorDescription = Language.GetText(1782, "deletions");
                }

                // Runs after the push so that rows just sent already carry a server lastupdate and
                // are counted as known to the server.
                if (!synchroniseChangesFromRemote(sqlTrans))
                    return false;

                if (mProgress != null)
                {
                    mProgress.CurrentMajorAction++;
                    // The minor text is cleared because all three phases are finished.
                    mProgress.MinorDescription = "";
                }

                // Success is returned only after all three phases return true.
                return true;
            }
            catch (Exception Err)
            {
                // errMsg and retry are passed by reference. When retry comes back true, the whole
                // run restarts from the pull phase and keeps the counters already gathered.
                ws.Sync.HandleException(Err, mSilent, ref errMsg, ref retry);
                if (retry)
                    return Synchronise(sqlTrans);
                else
                {
                    // The error is logged under text number 1785 only when no retry is taken.
                    mLog.LogError("1785", errMsg, Err);
                    return false;
                }

            }
            finally
            {
                // Runs after success, failure and retry alike, so every call level writes one
                // entry with the counters as they stand.
                mLog.UpdateServerSyncLog("SYNC_VEHICLE", recordsInserted, recordsUpdated, recordsDeleted, recordsAmendedToServer, recordsDeletedFromServer, logStart);
            }

        }


        // ======================================================================
        // 
        // Method: BringRecords
        // 
        // Description
        // ----------------------------------------------------------------------
        // bring new records to the client.
        // 
        // ======================================================================

        internal bool BringRecords(VelvoVex.SQL.SqlConnection syncTrans)
        {
            // audit the total time taken for this phase
            System.DateTime startLog = System.DateTime.Now;
            // Only the pull phase runs here; exceptions are handled inside
            // synchroniseUpdatesFromRemote, and the finally still writes the sync-log entry.
            try
            {
                // The same starting stamp as Synchronise, so this pulls only server records
                // changed since the newest local lastupdate.
                System.DateTime lastUpdate = getLocalLastUpdate(syncTrans);
                return synchroniseUpdatesFromRemote(syncTrans, lastUpdate);
            }
            finally
            {
                mLog.UpdateServerSyncLog("SYNC_VEHICLE", recordsInserted, recordsUpdated, recordsDeleted, recordsAmendedToServer, recordsDeletedFromServer, startLog);
            }

        }

        /// <summary>
        /// Pulls server records changed after lastUpdate page by page and hands each one to
        /// InsertVehicle; the first failed insert ends the phase with false.
        /// </summary>
        private bool synchroniseUpdatesFromRemote(VelvoVex.SQL.SqlConnection syncTrans, System.DateTime lastUpdate)
        {
            string errMsg = null;
            bool retry = false;

            // Server total for this lastUpdate, fetched once before paging starts.
            int count = 0;
            // Counts every record received and doubles as the start index for the next page.
            int recordNo = 0;
            int verified = 0;

            // array of Vehicle update members
            WebService4.TGVehicle[] vehicles;

            // One insert helper is reused for every record in this phase.
            TM.Synchroniser.Insert.InsertVehicle insert = new TM.Synchroniser.Insert.InsertVehicle();

            try
            {
                // total numbers of records in table
                count = mWService.SelectVehicleArrayCount(ws.Sync.SessionId, lastUpdate, mRecordOffset);
                // The extra step is the final increment after the loop; for example, 250 records
                // give 251 steps.
                if (mProgress != null)
                    mProgress.TotalMinorActions = count + 1;

                // get the array of members

                while (count > recordNo)
                {
                    // recordNo is the page start, so pages follow on from one another. A null or
                    // empty page ends the loop even if fewer than count records arrived, so a
                    // smaller result than expected cannot loop forever.
                    vehicles = mWService.SelectVehicleArray(ws.Sync.SessionId, lastUpdate, mRecordOffset, recordNo, mRecordCount).vehicles;
                    if (vehicles == null || vehicles.Length == 0)
                        break;

                    // for each member
                    foreach (WebService4.TGVehicle vehicle in vehicles)
                    {
                        // Advanced before the insert, so it also moves on for a record whose
                        // insert then fails, but that failure returns at once.
                        recordNo++;

                        // Insert reports failure through the SyncError out value, and the
                        // remaining records in this page and later pages are not processed.
                        if (insert.Insert(mSqlCon, syncTrans, vehicle, out SyncError e))
                        {
                            verified++;
                            // verified counts only successful inserts, so the logged numbers run
                            // 1, 2, 3 and so on.
                            VelvoVex.ClientSettings.Log.LogEvent("Vehicle #" + verified.ToString() + ": " + vehicle.veh_code);
                            if (mProgress != null)
                                mProgress.CurrentMinorAction++;

                            // Every successful Insert is counted as inserted, whether it added or
                            // changed a local row.
                            recordsInserted++;
                        }
                        else
                        {
                            mLog.LogError(e);
                            return false;
                        }

                    }
                }

                // audit records to log to indicate that the synchronisation phase finished
                VelvoVex.ClientSettings.Log.LogEvent("Synchronised Vehicle Member Records. Number of records inserted/updated: " + verified.ToString() + ".");

                // The final step matches the +1 added to TotalMinorActions.
                if (mProgress != null)
                    mProgress.CurrentMinorAction++;

                return true;
            }
            catch (Exception err)
            {
                // A retry starts again from page 0 with the same lastUpdate, and records received
                // again are added to recordsInserted a second time.
                ws.Sync.HandleException(err, mSilent, ref errMsg, ref retry);
                if (retry)
                    return synchroniseUpdatesFromRemote(syncTrans, lastUpdate);
                else
                {
                    // The error is logged under text number 1786 when no retry is taken.
                    mLog.LogError("1786", errMsg, err);
                    return false;
                }

            }

        }

        // ======================================================================
        // 
        // Method: SyncToRemote - 
        // 
        // Description
        // ----------------------------------------------------------------------
        // Synchronise the updated and new records to the server.
        // 
        // ======================================================================

        private bool synchroniseUpdatesToRemote(VelvoVex.SQL.SqlConnection syncTrans)
        {
            string errMsg = null;
            bool retry = false;

            // Name under which every error in this phase is logged.
            string routineName = "synchronise vehicle records";
            // Declared outside the loop so the catch block can roll back the record locked last.
            TM.Objects.rrDataObjectVehicle lockVehicle = null;

            // get all the records to be synchronised from the client
            string SQLStmt = "select * from ";
            // The nested selects work outward. The inner select takes this company's vehicles
            // whose lastupdate is empty, null or later than updated. t2 adds comp_srv from
            // company, t3 adds reg_nation_srv through ReverseNationalCode, and the outer level
            // adds site_no.
            SQLStmt += "   (select t3.veh_code, t3.comp_srv, t3.reg_nation_srv, t3.reg_no, t3.descript, t3.fleet_no, t3.make, t3.model, t3.veh_type, t3.colour, ";
            SQLStmt += "   t3.date_started, t3.date_left, t3.tax_date, t3.mot_date, t3.inspection_date, t3.service_date, t3.antifreeze_date, t3.tacho_recal_date, ";
            SQLStmt += "   t3.tacho_2_year_check, t3.engine_no, t3.chassis_no, t3.ignition_key, t3.tacho_unit_last_read, t3.created, t3.last_update, t3.owner_type, ";
            SQLStmt += "   t3.tacho_media, t3.odometer_type, t3.hidden, t3.hasBeenAnalogue, t3.Vehicle_Rule, ";
            // Each lookup uses max so that exactly one value comes back per row; an empty code
            // gives null.
            SQLStmt += "    (select max(case when site_no = '' then null else siteno_srv end) from site where site.rtid = t3.lk_site)as site_no ";
            SQLStmt += "   from ";
            SQLStmt += "        (select t2.veh_code,t2.comp_srv, t2.reg_no, t2.descript, t2.fleet_no, t2.make, t2.model, t2.veh_type, t2.colour, ";
            SQLStmt += "      t2.date_started, t2.date_left, t2.tax_date, t2.mot_date, t2.inspection_date, t2.service_date, t2.antifreeze_date, t2.tacho_recal_date, ";
            SQLStmt += "      t2.tacho_2_year_check, t2.engine_no, t2.chassis_no, t2.ignition_key, t2.tacho_unit_last_read, t2.created, t2.last_update, t2.owner_type, ";
            SQLStmt += "      t2.tacho_media, t2.odometer_type, t2.hidden, t2.hasBeenAnalogue, t2.Vehicle_Rule, t2.vin, t2.lk_site, ";
            SQLStmt += "      (select max(case when reg_nation = '' then null else ReverseNationalCode(reg_nation) end) as nation_srv from Nation ";
            SQLStmt += "           where nation.rtid = t2.lk_nation)as reg_nation_srv ";
            SQLStmt += "     from ";
            SQLStmt += "         (select veh_code, reg_no, descript, fleet_no, make, model, veh_type, colour, ";
            SQLStmt += "     date_started, date_left, tax_date, mot_date, inspection_date, service_date, antifreeze_date, tacho_recal_date, ";
            SQLStmt += "     tacho_2_year_check, engine_no, chassis_no, ignition_key, tacho_unit_last_read, created, last_update, owner_type, ";
            SQLStmt += "     tacho_media, odometer_type, hidden, hasBeenAnalogue, Vehicle_Rule, vin, lk_site, lk_nation, rtid, ";
            SQLStmt += "     (select max(case when comp_code = '' then null else comp_code end) as comp_srv from company ";
            SQLStmt += "           where company.rtid = t1.lk_company)as comp_srv ";
            SQLStmt += "    from (select vehicle.* from vehicle ";
            // The company code goes through sqlQuote; for example, A'B is written into the literal
            // as A''B.
            SQLStmt = SQLStmt + "join company on vehicle.lk_company = company.rtid WHERE comp_code = '" + sqlQuote(mCompanyCode) + "'";
            SQLStmt += "AND ((vehicle.lastupdate='' or vehicle.lastupdate is null) or (vehicle.lastupdate > vehicle.updated))) as t1) as t2) as t3) as t4 ";


            // The whole result is loaded before the loop, so later changes to the table do not
            // affect this pass.
            System.Data.DataTable outOfSignOff = syncTrans.QueryAsDataTable(SQLStmt);
            // Only veh_code and comp_srv are read from each row; every field sent is taken from
            // the locked object.
            int totalRecords = outOfSignOff.Rows.Count;
            int recordNo = 0;
            // One extra step for the final increment after the loop.
            if (mProgress != null)
                mProgress.TotalMinorActions = totalRecords + 1;

            // upadte the server with any locally updated records
            foreach (System.Data.DataRow dataRow in outOfSignOff.Rows)
            {
                try
                {
                    // lock for updating
                    string code = dataRow["veh_code"].ToString();
                    // A null comp_srv comes back as DBNull, whose ToString is an empty string, so
                    // the filter then matches an empty company value.
                    string comp = dataRow["comp_srv"].ToString();

                    // The filter uses both code and company on tg_vehicle, so the object loads and
                    // locks the one matching vehicle.
                    VelvoVex.Data.rrDbFilterCollection filter = new VelvoVex.Data.rrDbFilterCollection(mSqlCon);
                    filter.Add("veh_code", code, "tg_vehicle");
                    filter.Add("comp_srv", comp, "tg_vehicle");
                    lockVehicle = new TM.Objects.rrDataObjectVehicle(mSqlCon, syncTrans, filter, false);
                    lockVehicle.CheckUpdated = false;
                    // If the lock fails, the phase ends; rows already pushed and committed earlier
                    // in this loop stay as they are.
                    if (!lockVehicle.GotLock)
                    {
                        // audit the log that the update failed
                        mLog.LogError(routineName, Language.GetText(1815, "lock failed for vehicle code '%1'.", code));

                        // return to the calling subrotine 
                        return false;
                    }
                    // The server record is built field by field from the locked object, not from
                    // the query row.
                    WebService4.TGVehicle csz = new WebService4.TGVehicle();

                    // The server's own id is stored locally and sent back, so the server can match
                    // the record when amending it.
                    csz.veh_rtid = TM.Server.wsData.GetInt32(lockVehicle.fVehicleRTID);
                    csz.veh_code = lockVehicle.fVehicleCode.ToString();
                    csz.comp_code = lockVehicle.fCompanyCode.ToString();
                    csz.reg_nation = lockVehicle.fRegNation.ToInt16();
                    csz.reg_no = lockVehicle.fRegNo.ToString();
                    csz.descript = lockVehicle.fDescription.ToString();
                    csz.fleet_no = lockVehicle.fFleetNo.ToString();
                    csz.make = lockVehicle.fMake.ToString();
                    csz.model = lockVehicle.fModel.ToString();
                    csz.veh_type = lockVehicle.fVehType.ToString();
                    csz.colour = lockVehicle.fColour.ToString();
                    csz.date_started = lockVehicle.fDateStarted.ToString();
                    csz.date_left = lockVehicle.fDateLeft.ToString();
                    csz.tax_date = lockVehicle.fTaxDate.ToString();
                    csz.mot_date = lockVehicle.fMotDate.ToString();
                    csz.inspection_date = lockVehicle.fInspectionDate.ToString();
                    csz.service_date = lockVehicle.fServiceDate.ToString();
                    csz.antifreeze_date = lockVehicle.fAntifreezeDate.ToString();
                    csz.tacho_recal_date = lockVehicle.fTachoRecalDate.ToString();
                    csz.tacho_2_year_check = lockVehicle.fTacho2YearCheck.ToString();
                    csz.engine_no = lockVehicle.fEngineNo.ToString();
                    csz.chassis_no = lockVehicle.fChassisNo.ToString();
                    csz.ignition_key = lockVehicle.fIgnitionKey.ToString();
                    csz.tacho_unit_last_read = lockVehicle.fTachoUnitLastRead.ToString();
                    // Created and last_update are sent as date-times, while the other date fields
                    // are sent as strings.
                    csz.created = lockVehicle.fCreated.ToDateTime();
                    csz.last_update = lockVehicle.fLastUpdate.ToDateTime();
                    csz.owner_type = lockVehicle.fOwnerType.ToString();
                    csz.vin = lockVehicle.fVin.ToString();
                    csz.tacho_media = lockVehicle.fTachoMedia.ToString();
                    csz.odometer_type = lockVehicle.fOdometerType.ToString();
                    csz.hidden = lockVehicle.fHidden.ToString();

                    // foreign keys needing conversion
                    csz.hasBeenAnalogue = lockVehicle.fHasBeenAnalogue.ToBoolean();
                    // The local rule string is converted to the service's rule type by
                    // tmConvert.GetEVehRule3.
                    csz.vehRule = tmConvert.GetEVehRule3(lockVehicle.fVehRule.ToString());

                    // lookup foreign keys
                    // fields not nullable  & has foreign key  lkSite
                    csz.site_no = Settings.tmCache.GetSiteNo(lockVehicle.fLkSite.ToInt32(), syncTrans);

                    // update the server
                    csz = mWService.InsertAmendVehicle2(ws.Sync.SessionId, csz);

                    // update the server server update timestamp
                    lockVehicle.fVehicleRTID.Value = csz.veh_rtid;
                    // The server's id and timestamp are written back, so getLocalLastUpdate
                    // includes this row next time and the reconciliation count treats it as
                    // present on the server.
                    lockVehicle.fLastUpdate.Value = csz.last_update;
                    lockVehicle.fUpdated.Value = false; // because we are now locked
                    // The record is no longer marked new now that it exists on the server.
                    lockVehicle.fNewRec.Value = false;
                    // commit the record to the database
                    if (lockVehicle.DbCommit() == false)
                    {
                        // audit the log that the update failed
                        mLog.LogError(routineName, lockVehicle.LastInfoMessage);

                        // undo the changes
                        lockVehicle.DbRollback();

                        // A failed commit is rolled back and ends the phase after being logged.
                        return false;
                    }
                    if (mProgress != null)
                        mProgress.CurrentMinorAction++;
                    // recordNo counts pushed records for the closing log event.
                    recordNo++;
                    // Counted only after a successful commit.
                    recordsAmendedToServer++;
                    // end of step to update server

                }
                catch (Exception err)
                {

                    // On retry, the held lock is rolled back and the whole phase starts again,
                    // querying the table from scratch.
                    ws.Sync.HandleException(err, mSilent, ref errMsg, ref retry);
                    if (retry)
                    {
                        // lockVehicle is null only if the first row fails before its object is
                        // created.
                        if (lockVehicle != null)
                            lockVehicle.DbRollback();
                        return synchroniseUpdatesToRemote(syncTrans);
                    }
                    else
                    {// audit the log that the update failed
                        // Logged under this phase's routine name, followed by a rollback of the
                        // held record.
                        mLog.LogError(routineName, errMsg, err);

                        if (lockVehicle != null)
                            lockVehicle.DbRollback();

                        // The loop stops at the first error that is not retried.
                        return false;
                    }

                }
            }

            // audit records to log to indicate that the synchronisation phase finished
            VelvoVex.ClientSettings.Log.LogEvent("Synchronised Vehicle Records. Number of records removed from Server: " + recordNo.ToString());
            // The final step matches the +1 added to TotalMinorActions.
            if (mProgress != null)
                mProgress.CurrentMinorAction++;

            return true;
        }


        // ======================================================================
        // 
        // Method: SyncFromRemote - 
        // 
        // Description
        // ----------------------------------------------------------------------
        // Synchronise any deleted records from the server.
        // 
        // ======================================================================

        internal bool synchroniseChangesFromRemote(VelvoVex.SQL.SqlConnection syncTrans)
        {
            string errMsg = null;
            bool retry = false;

            // Name under which errors in this phase are logged.
            string routineName = "synchronise member deletions";

            int recordNo = 0;
            int noOfRecordsOnServer = 0;
            int noOfUniquesOnServer = 0;
            int recOffset = 0;
            // Collects codes that the server has but the local table lacks.
            System.Collections.Generic.List<string> idsOnServer = new List<string>();
            // Starts with every local code that has a stamp; codes also found on the server are
            // removed, leaving codes that are local only.
            System.Collections.Generic.List<string> restoreRecordCodeArray = new List<string>();
            // calculate number of local records
            int noOfRecord = 0;
            TM.Synchroniser.Insert.InsertVehicle insert = new TM.Synchroniser.Insert.InsertVehicle();
            string description = Language.GetText(1782, "deletions");
            try
            {
                string SQLStmt;
                VelvoVex.SQL.rrDbDataReader sqlReader;

                if (mProgress != null)
                {
                    mProgress.MinorDescription = description + ": " + Language.GetText(1806, "Confirming Vehicle Records Exist on Server");
                    // Three steps: the local count, the server count, and the final jump to the
                    // total.
                    mProgress.TotalMinorActions = 3;
                }

                // Counts only rows with a non-empty lastupdate, that is, rows already exchanged
                // with the server.
                SQLStmt = "select count(*) as record_count";
                SQLStmt += " from vehicle ";
                SQLStmt = SQLStmt + "join company on vehicle.lk_company = company.rtid WHERE comp_code = '" + sqlQuote(mCompanyCode) + "'";
                SQLStmt += "AND Vehicle.lastupdate != '' and Vehicle.lastupdate Is not null ";
                sqlReader = syncTrans.Query(SQLStmt);
                // No row read leaves noOfRecord at 0.
                if (sqlReader.Read())
                    noOfRecord = sqlReader.GetInt32(0);
                sqlReader.Close();

                if (mProgress != null)
                {
                    mProgress.CurrentMinorAction++;
                }

                // Asks for the server total, passing wsData.NullDate in place of a last-update
                // date.
                noOfRecordsOnServer = mWService.SelectVehicleArrayCount(ws.Sync.SessionId, TM.Server.wsData.NullDate, recOffset);

                if (mProgress != null)
                {

                    mProgress.CurrentMinorAction++;

                }


                // The code lists are built and compared only when the totals differ; for example,
                // 48 local and 50 on the server trigger it, but 50 and 50 do not.
                if (noOfRecord != noOfRecordsOnServer)
                {

                    if (mProgress != null)
                    {
                        mProgress.MinorDescription = description + Language.GetText(1791, "Compiling Local Vehicle ID Array");
                        // One step for each local code read.
                        mProgress.TotalMinorActions = noOfRecord;
                    }

                    SQLStmt = "Select veh_code as id_srv from vehicle ";
                    SQLStmt = SQLStmt + "join company on vehicle.lk_company = company.rtid WHERE comp_code = '" + sqlQuote(mCompanyCode) + "'";
                    SQLStmt += "AND Vehicle.lastupdate != '' and Vehicle.lastupdate Is not null ";

                    sqlReader = syncTrans.Query(SQLStmt);
                    while (sqlReader.Read())
                    {

                        // Collects the same stamped local codes that the count above covered.
                        restoreRecordCodeArray.Add(sqlReader.GetString(0));

                        if (mProgress != null)
                        {
                            mProgress.CurrentMinorAction++;
                        }

                    }
                    sqlReader.Close();

                    if (mProgress != null)
                    {
                        mProgress.MinorDescription = description + Language.GetText(1783, "Compiling Server Vehicle ID Array");
                        // One step for each server code received.
                        mProgress.TotalMinorActions = noOfRecordsOnServer;
                    }

                    // Paging uses the running count of codes received as the offset, so each
                    // request asks for the next mRecordCount codes. If a page comes back empty
                    // while the server count is still higher, the loop ends.
                    while (noOfRecordsOnServer> noOfUniquesOnServer)
                    {
                        // Saved so an empty page can be detected once the page has been processed.
                        int pageStart = noOfUniquesOnServer;
                        // Each code found in both lists is removed from the local list; any other
                        // is kept for insertion. For example, local A, B, C and server B, C, D
                        // leave A to restore and D to insert. Contains and Remove search the list,
                        // so each code costs a linear scan.
                        foreach (string veh_code in mWService.SelectVehicleCodeArray(ws.Sync.SessionId, noOfUniquesOnServer, mRecordCount))
                        {

                            noOfUniquesOnServer++;
                            if ((restoreRecordCodeArray.Contains(veh_code)))
                                restoreRecordCodeArray.Remove(veh_code);
                            else
                                idsOnServer.Add(veh_code);

                            if (mProgress != null)
                            {
                                mProgress.CurrentMinorAction++;
                            }
                        }
                        if (noOfUniquesOnServer == pageStart)
                            break;

                    }

                    if (mProgress != null)
                    {
                        mProgress.MinorDescription = description + Language.GetText(1802, "Comparing Arrays");
                        // One step for each local-only code, plus one extra.
                        mProgress.TotalMinorActions = restoreRecordCodeArray.Count + 1;
                    }

                    // Each local-only code has its stamps cleared, so the next push phase sends it
                    // to the server again; these restores are counted in recordsDeleted.
                    foreach (string code in restoreRecordCodeArray)
                    {
                        // A failed restore stops the phase with false.
                        if (!restoreMissingRecord(syncTrans, code))
                            return false;
                        if (mProgress != null)
                        {
                            mProgress.CurrentMinorAction++;
                        }
                        recordsDeleted++;

                    }
                    
                    if (mProgress != null)
                    {
                        mProgress.MinorDescription = description + Language.GetText(1814, "Synchronising Member Records");
                        // One step for each server-only code, plus one extra.
                        mProgress.TotalMinorActions = idsOnServer.Count + 1;
                    }

                    // Each server-only code is fetched on its own and inserted through the same
                    // helper as the pull phase.
                    foreach (string tmp in idsOnServer)
                    {
                        WebService4.TGVehicle newVehicle = mWService.SelectVehicle (ws.Sync.SessionId, tmp);
                        // A null record only logs a warning and the loop goes on to the next code.
                        if (newVehicle != null)
                        {
                            // A failed insert logs its SyncError and ends the phase.
                            if (!insert.Insert(mSqlCon, syncTrans, newVehicle, out SyncError e))
                            {
                                mLog.LogError(e);
                                return false;
                            }

                            if (mProgress != null)
                            {
                                mProgress.CurrentMinorAction++;
                            }
                            // Successful inserts from this comparison are counted as updated.
                            recordsUpdated++;
                        }
                        else
                        {
                            TM.Server.tmMessage.LogWarning("Synchronisation", "Record in server Table Vehicle identified missing by client but not found by service. Code: " + tmp, "", "Please out of sign on. If the problem persists, please contact Corvane Support.");
                        }
                    }


                }

                // audit records to log to indicate that the synchronisation phase finished
                VelvoVex.ClientSettings.Log.LogEvent("Synchronised Vehicle Removal. Number of records deleted: " + recordNo.ToString());

                if (mProgress != null)
                {
                    // Progress is set to the total on every successful path, including when the
                    // counts matched and no lists were built.
                    mProgress.CurrentMinorAction = mProgress.TotalMinorActions;
                }
                return true;
            }
            catch (Exception err)
            {
                // A retry restarts the whole reconciliation with new counts and empty lists.
                ws.Sync.HandleException(err, mSilent, ref errMsg, ref retry);
                if (retry)
                    return synchroniseChangesFromRemote(syncTrans);
                else
                {// audit the log that the update failed
                    mLog.LogError(routineName, errMsg, err);


                    return false;
                }

            }


        }

        /// <summary>
        /// Clears updated and lastUpdate for one code in this company. That makes the row match the
        /// push query's empty-stamp condition and removes it from the stamped counts and from
        /// getLocalLastUpdate.
        /// </summary>
        private bool restoreMissingRecord(VelvoVex.SQL.SqlConnection syncTrans, string id)
        {
            string routine = "restore missing record";
            string errMsg = null;
            bool retry = false;

            try
            {
                string stmt = "UPDATE Vehicle SET Vehicle.updated='', Vehicle.lastUpdate='' ";
                stmt += "FROM Vehicle JOIN company ON Vehicle.lk_company = company.rtid ";
                stmt += "WHERE veh_code = '" + sqlQuote(id) + "' ";
                stmt += "AND comp_code = '" + sqlQuote(mCompanyCode) + "' ";
                // A code that matches no row still returns true, because the result of the update
                // is not checked.
                syncTrans.ExecuteNoReturn(stmt);
                return true;
            }
            catch (Exception err)
            {
                // retry is not acted on here; every exception is logged and returns false.
                ws.Sync.HandleException(err, mSilent, ref errMsg, ref retry);
                mLog.LogError(routine, errMsg, err);


                return false;
            }
        }


        // ======================================================================
        // 
        // Method: getLocalLastUpdate
        // 
        // Description
        // ----------------------------------------------------------------------
        // Return the data time of the local last update for the next sync
        // 
        // ======================================================================

        private System.DateTime getLocalLastUpdate(VelvoVex.SQL.SqlConnection syncTrans)
        {
            // Default used when no stamped rows exist, so the first pull asks for everything
            // changed after this date.
            DateTime lastUpdate = new System.DateTime(2000, 1, 1, 0, 0, 0);

            // Takes the largest converted stamp over this company's stamped vehicles.
            string SQL = "SELECT max(TimeStampToDate(Vehicle.lastupdate)) as lastupdate ";
            SQL += "FROM Vehicle ";
            SQL = SQL + "join company on vehicle.lk_company = company.rtid WHERE comp_code = '" + sqlQuote(mCompanyCode) + "'";
            SQL += "AND Vehicle.lastupdate != '' and Vehicle.lastupdate Is not null ";
            VelvoVex.SQL.rrDbDataReader dr;
            dr = syncTrans.Query(SQL);
            if (dr.Read())
            {
                // Max over no rows gives null, which leaves the default in place.
                if (!dr.IsDBNull(0))
                    lastUpdate = dr.GetDateTime(0);
            }
            dr.Close();
            return lastUpdate;
        }

        // doubles single quotes so a value can be placed inside a quoted SQL literal
        private static string sqlQuote(string value)
        {
            // A null value is treated as an empty string before the quotes are doubled.
            return (value ?? string.Empty).Replace("'", "''");
        }

    }

}
