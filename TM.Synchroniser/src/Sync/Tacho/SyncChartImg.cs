/*
 * Uploads the current company's locally stored analogue chart images to the server, one chart at a
 * time. Synchronise first fills alCharts with TachoImage record ids through GetChartUploadList,
 * then calls UploadImages. For each chart, UploadImages checks the identified driver, builds the
 * chart, flag, centre-field, activity, infringement and agency structures, and sends them through
 * accessInfo. A chart with no usable driver or no events is reset by ResetChart and stays local. A
 * chart for which the server returns a positive id is logged and removed from the local database.
 * The upload count is written to the server sync log in every outcome.
 */
using System;
using System.Collections;
using System.Diagnostics;
using VelvoVex;
using VelvoVex.SQL;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Objects.Tacho;
using System.Data;

namespace TM.Synchroniser.Sync.Tacho
{
    /// <summary>
    /// Class used to upload analogue images to the server.
    /// </summary>
    public class SyncChartImg
    {
        /// <summary>
        /// Supplies SqlCon for every local read and write, and the Log used for errors.
        /// </summary>
        Synchroniser sync;
        SynchroniserLog synclog;
        TGAccess_S accessInfo;
        /// <summary>
        /// Record ids (long) filled by GetChartUploadList and walked in order by UploadImages; it
        /// is not cleared, so a retry of UploadImages walks the same ids from the start.
        /// </summary>
        ArrayList alCharts = new ArrayList();
        /// <summary>
        /// Passed to ws.Sync.HandleException when an upload throws.
        /// </summary>
        bool silentMode;
        /// <summary>
        /// Counts charts that reach the end of the loop body in UploadImages; reported from the
        /// finally block of Synchronise even when the run fails.
        /// </summary>
        int nUploadCount;
        /// <summary>
        /// Optional: every use is guarded by a null check, so null runs the upload without progress
        /// reporting.
        /// </summary>
        SynchroniserProgress syncprogress = null;

        /// <summary>
        /// The log is taken from sync, and each instance creates its own TGAccess_S for the server
        /// calls.
        /// </summary>
        public SyncChartImg(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            this.sync = sync;
            this.synclog = sync.Log;
            this.syncprogress = syncprogress;
            this.silentMode = silentMode;
            accessInfo = new TGAccess_S();
        }

        /// <summary>
        /// Synchronise this module.
        /// </summary>
        /// <returns></returns>
        public bool Synchronise()
        {
            // Handed to UpdateServerSyncLogUploaded in the finally block, which runs on success,
            // on a false return and after a caught exception.
            DateTime timeStart = DateTime.Now;

            try
            {
                if (syncprogress != null)
                {
                    syncprogress.MajorDescription = Language.GetText("UploadingAnalogueImages", "Uploading analogue images.");
                    syncprogress.MinorDescription = Language.GetText("AnalogueImages", "Analogue Images");
                }

                // Get a list of the images to upload
                if (!GetChartUploadList())
                    return false;

                // Do Upload
                if (!UploadImages())
                    return false;

                // The major action advances only when both steps succeed; a false return leaves
                // progress where it was.
                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction++;
                    syncprogress.MinorDescription = string.Empty;
                }
                return true;
            }
            catch (Exception e)
            {
                synclog.LogError("SyncChartImg_Synchronise", e.Message, e);
                return false;
            }
            finally
            {
                synclog.UpdateServerSyncLogUploaded("SyncChartImg", nUploadCount, timeStart);
            }
        }

        /// <summary>
        /// Get the list of the native images ready to upload.
        /// </summary>
        /// <returns></returns>
        private bool GetChartUploadList()
        {
            try
            {
                // Selects rows whose DataSource is 'Tacho', belong to the current company and are
                // not flagged BadToUpload or Deleted, ordered by StartDuty so the oldest duty
                // uploads first.
                string strText = "SELECT TachoRecId FROM TachoImage WHERE DataSource = '";
                strText += "Tacho";
                strText += "' AND ClientCode = " + tmCompany.CompanyCode + " AND BadToUpload = 0";
                strText += " AND Deleted = 0";
                strText += " ORDER BY StartDuty;";

                rrDbDataReader sqlData = sync.SqlCon.Query(strText);
                while (sqlData.Read())
                {
                    // Column 0 is TachoRecId, read as Int64 to match the long loop variable in
                    // UploadImages.
                    alCharts.Add(sqlData.GetInt64(0));
                }
                sqlData.Close();

                return true;
            }
            catch (Exception e)
            {
                // A query or read failure is logged and returns false, so Synchronise stops before
                // any upload.
                synclog.LogError("GetChartUploadList", e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// Process to upload images
        /// </summary>
        /// <returns>True if successfull otherwise false</returns>
        private bool UploadImages()
        {
            string strErrorLoc = "SyncChartImg_UploadImages";
            string strError = null;
            // Set by ws.Sync.HandleException to request another attempt; true re-runs UploadImages
            // by recursion.
            bool bAgain = false;
            // Declared outside the try so the finally block can dispose whichever image an
            // exception or early return left loaded.
            AnalogueImage img = null;
            try
            {
                // Used to resolve a member's chart link rrid, the RRID behind it and the member's
                // card number.
                DriverCardIssueManager cardIssueManager = new DriverCardIssueManager(sync.SqlCon);
                // One minor action per chart plus one for the increment after the loop, so a full
                // run ends at Count + 1.
                if (syncprogress != null) syncprogress.TotalMinorActions = alCharts.Count + 1;
                
                long lClockInrrid;
                int nMemCode;
                int nChartRRID;
                int nLkRRID;
                int site;
                int loggedInGroupSiteNo;
                int[] infringement_ids;
                DateTime shiftedTimeUtc;
                TGChart tgImage;
                TGChartFlags tgImageF;
                TGChartCF tgImageCS;
                TGChartActivity tgActivity;
                TgAgencyLog[] tgAgencyLog;
                ArrayList activityList;
                int i, j;
                string lastVehReg;
                int lastOdometer;

                foreach (long lImgRecId in this.alCharts)
                {
                    // Builds the AnalogueImage for one record id from the local database; the
                    // paths that move on or leave the loop call img.ReleaseLock.
                    img = AnalogueImage.CreateFromDatabase(sync.SqlCon,  lImgRecId);
                    // Per-chart values are reset here so nothing carries over from the previous
                    // chart.
                    lClockInrrid = 0;
                    nMemCode = 0;
                    nChartRRID = 0;
                    nLkRRID = 0;
                    loggedInGroupSiteNo = 0;
                    infringement_ids = null;
                    tgImage = new TGChart();
                    tgImageF = new TGChartFlags();
                    tgImageCS = new TGChartCF();
                    tgAgencyLog = new TgAgencyLog[1];
                    // Maps the image's DataSource to the enum sent with InsertChartAll.
                    EDataSource chartSource = TachoEnums.GetEDataSource(img.DataSource);

                    if (img.LkMemberCode != null)
                    {
                        // Check member exists
                        if (!tmFunctions.MemberExists((int)img.LkMemberCode, sync.SqlCon))
                        {
                            // Member has been deleted from the Member table so invalidate it
                            ResetChart(img);
                            // The chart is reset and skipped because its member no longer exists
                            // locally.
                            continue;
                        }
                        else
                        {
                            // A zero RRID leaves the chart untouched, only unlocked and disposed,
                            // so it stays in the local table for a later run.
                            nChartRRID = cardIssueManager.GetChartLkRrid((int)img.LkMemberCode);
                            nLkRRID = cardIssueManager.GetRRID(nChartRRID);
                            nMemCode = tmCache.GetMemberCode((int)img.LkMemberCode, sync.SqlCon);
                            if (nLkRRID == 0)
                            {
                                img.ReleaseLock();
                                img.Dispose();
                                img = null;
                                continue;
                            }
                            // The throw goes to the catch block, where HandleException decides
                            // whether the whole upload is retried.
                            if (nMemCode == 0) throw new Exception(Language.GetText("Analogue Image description",
                                "Analogue Image cannot be uploaded to the server as it has no Member Code"));
                        }
                    }
                    else
                    {
                        // Analogue Images should now always have a driver code.
                        ResetChart(img);
                        // A chart with no LkMemberCode is reset and skipped rather than uploaded.
                        continue;
                    }
                    //local data
                    tgImage.rrid = nLkRRID;
                    // Chart times are sent to the server as UTC.
                    tgImage.scanned = img.Scanned.ToUniversalTime();
                    tgImage.scannedBy = img.ScannedBy;
                    tgImage.scannerName = img.ScannerName;
                    tgImage.gotBack = img.GotBack;
                    tgImage.centrePointX = tmConvert.ToInt32(img.CentrePointX);
                    tgImage.centrePointY = tmConvert.ToInt32(img.CentrePointY);
                    tgImage.diskAngle = (float)(tmConvert.ToDecimal(img.DiskAngle));
                    // The upload date is sent as wsData.NullDate.
                    tgImage.uploaded = wsData.NullDate;
                    tgImage.analysis_method = img.AnalysisMethod.ToString();
                    tgImage.chart_timezone = img.ChartTimeZone;
                    tgImage.fileFormat = img.FileFormat;
                    // The raw image bytes travel with the chart header in InsertChartAll.
                    tgImage.fileData = img.FileData;

                    //chart flags
                    tgImageF.analysed = tmConvert.ToDateTime(img.Analysed).ToUniversalTime();
                    // Nullable flag dates pass through tmConvert.ToDateTime before the UTC
                    // conversion.
                    tgImageF.audited = tmConvert.ToDateTime(img.Audited).ToUniversalTime();
                    tgImageF.centreFieldPopulated = tmConvert.ToDateTime(img.CentreField).ToUniversalTime();
                    tgImageF.submittedFleetmaster = tmConvert.ToDateTime(img.SubmittedFleetmaster).ToUniversalTime();
                    tgImageF.submittedZenvavia = tmConvert.ToDateTime(img.SubmittedZenvavia).ToUniversalTime();
                    tgImageF.analysedBy = img.AnalysedBy;
                    tgImageF.auditedBy = img.AuditedBy;
                    tgImageF.centreFieldPopulatedBy = img.CentreFieldBy;
                    tgImageF.submittedFleetmasterBy = img.SubmittedFleetmasterBy;
                    tgImageF.submittedZenvaviaBy = img.SubmittedZenvaviaBy;

                    //chart filed data
                    tgImageCS.startDuty = tmConvert.ToDateTime(img.StartDuty).ToUniversalTime();
                    // Duty start and end are also converted to UTC before sending.
                    tgImageCS.endDuty = tmConvert.ToDateTime(img.EndDuty).ToUniversalTime();
                    Console.WriteLine("Start Dutty = " + tgImageCS.startDuty.ToString());
                    Console.WriteLine("End Dutty = " + tgImageCS.endDuty.ToString());
                    tgImageCS.startPlace = img.StartPlace;
                    tgImageCS.endPlace = img.EndPlace;
                    tgImageCS.startOdometer = tmConvert.ToInt32(img.StartOdometer);
                    tgImageCS.endOdometer = tmConvert.ToInt32(img.EndOdometer);
                    tgImageCS.actualDistance = tmConvert.ToInt32(img.ActualDistance);
                    tgImageCS.vehCode = img.VehicleCode;

                    //path data
                    site = tmCache.GetSiteNo(img.UserLkSiteNo, sync.SqlCon);
                    // The driver's site stays 0 when the image has no DriverLkSiteNo.
                    loggedInGroupSiteNo = 0;
                    if (img.DriverLkSiteNo != null)
                        loggedInGroupSiteNo = tmCache.GetSiteNo(((int)img.DriverLkSiteNo), sync.SqlCon);

                    //convert activity events to up load format.
                    shiftedTimeUtc = new DateTime();
                    // Merges the chart events with the vehicle list into one activity list in
                    // event order.
                    activityList = new ArrayList();
                    j = 0;
                    i = 0;
                    lastVehReg = img.VehicleCode;
                    // Starts at the chart's end odometer, used for END_OF_DUTY and for the swap
                    // entry of the vehicle being left; each swap replaces it with the new
                    // vehicle's EndOdometer.
                    lastOdometer = tmConvert.ToInt32(img.EndOdometer);
                    // Every event and vehicle time is shifted by this many days; e.g. an event at
                    // 08:00 UTC with DaysOffset 1 is sent as 08:00 the next day, plus the
                    // activity's seconds from GetEChartActivitySeconds.
                    int nDaysOffset = img.DaysOffset;
                    // i advances once per pass, and j advances at most once per event, so a
                    // vehicle whose StartTime is after the last event's EventEndTime produces no
                    // activities.
                    while (i < img.Events.Count)
                    {
                        AnalogueEvent capEvent = img.Events[i];
                        shiftedTimeUtc = capEvent.EventTimeUtc;
                        shiftedTimeUtc = shiftedTimeUtc.AddDays(nDaysOffset);
                        tgActivity = new TGChartActivity();
                        tgActivity.activity = TachoEnums.GetEChartActivity(capEvent.Mode);
                        // Crew is the event's ActivityState cast to a byte.
                        tgActivity.crew = (byte)capEvent.ActivityState;
                        tgActivity.vehicleCode = lastVehReg;
                        // Events not read from the chart trace are marked manual.
                        tgActivity.manual = !capEvent.FromChart ;
                        tgActivity.t = shiftedTimeUtc.AddSeconds(TachoEnums.GetEChartActivitySeconds(tgActivity.activity));
                        // Only start and end of duty carry a place and odometer; other activities
                        // leave them unset.
                        if (capEvent.Mode == AnalogueEventModes.START_OF_DUTY)
                        {
                            tgActivity.place = img.StartPlace;
                            tgActivity.odometer = (ulong)tmConvert.ToInt32(img.StartOdometer);
                        }
                        else if (capEvent.Mode == AnalogueEventModes.END_OF_DUTY)
                        {
                            tgActivity.place = img.EndPlace;
                            tgActivity.odometer = (ulong)lastOdometer;
                        }
                        activityList.Add(tgActivity);
                        i++;

                        // do for vehicle list
                        if (j < img.VehicleList.Count)
                        {
                            // The next unused vehicle is tested against the event just added.
                            AnalogueVehicle capVeh = img.VehicleList[j];

                            // compare start time
                            if (capVeh.StartTime <= capEvent.EventEndTime)
                            {
                                // The test above compares StartTime with EventEndTime, while the
                                // swap is timed from StartTimeUtc.
                                shiftedTimeUtc = capVeh.StartTimeUtc;
                                shiftedTimeUtc = shiftedTimeUtc.AddDays(nDaysOffset);
                                // vehicle swap activity - Insert a Swap activity for previous vehicle and a Start activity to log on the new vehicle
                                tgActivity = new TGChartActivity();
                                tgActivity.activity = EChartActivity.VEHICLE_SWAP;
                                tgActivity.t = shiftedTimeUtc.AddSeconds(TachoEnums.GetEChartActivitySeconds(tgActivity.activity));
                                // The swap sits one minute before the new vehicle starts; e.g. a
                                // vehicle starting at 10:00 gives VEHICLE_SWAP at 09:59 and
                                // START_VEHICLE at 10:00, each plus its own activity seconds.
                                tgActivity.t = tgActivity.t.AddMinutes(-1);
                                tgActivity.vehicleCode = lastVehReg;
                                tgActivity.crew = (byte)capEvent.ActivityState;
                                tgActivity.odometer = (ulong)lastOdometer;
                                activityList.Add(tgActivity);

                                tgActivity = new TGChartActivity();
                                tgActivity.activity = EChartActivity.START_VEHICLE;
                                tgActivity.t = shiftedTimeUtc.AddSeconds(TachoEnums.GetEChartActivitySeconds(tgActivity.activity));
                                tgActivity.vehicleCode = capVeh.VehicleCode;
                                tgActivity.crew = (byte)capEvent.ActivityState;
                                tgActivity.odometer = (ulong)capVeh.StartOdometer;
                                activityList.Add(tgActivity);

                                // Later activities carry the new vehicle's code, and its end
                                // odometer becomes lastOdometer.
                                lastVehReg = capVeh.VehicleCode;
                                lastOdometer = capVeh.EndOdometer;
                                j++;
                                // now check for event inbetween vehicle start and new vehicle start and if so duplicate the previous mode for the new vehicle
                                if (capEvent.EventEndTime > capVeh.StartTime)
                                {
                                    // When the event runs past the new vehicle's start, the same
                                    // mode is repeated for the new vehicle at that start time.
                                    tgActivity = new TGChartActivity();
                                    tgActivity.activity = TachoEnums.GetEChartActivity(capEvent.Mode);
                                    tgActivity.t = shiftedTimeUtc.AddSeconds(TachoEnums.GetEChartActivitySeconds(tgActivity.activity));
                                    tgActivity.vehicleCode = capVeh.VehicleCode;
                                    tgActivity.crew = (byte)capEvent.ActivityState;
                                    tgActivity.manual = !capEvent.FromChart;
                                    activityList.Add(tgActivity);
                                }
                            }
                        }
                    }

                    //pack the array list
                    TGChartActivity[] tgActivityList = (TGChartActivity[])activityList.ToArray(typeof(TGChartActivity));

                    // Could be an unidentified analogue chart with no events recorded
                    if (tgActivityList.Length < 1)
                    {
                        // With no events there are no activities, so the chart is reset and
                        // skipped rather than sent empty.
                        ResetChart(img);
                        continue;
                    }

                    //build infringements
                    infringement_ids = new int[img.InfringeList.Count];
                    // Copies the infringement ids in InfringeList order.
                    j = 0;
                    foreach (AnalogueInfringement inf in img.InfringeList)
                    {
                        infringement_ids[j] = inf.InfringementId;
                        j++;
                    }
                    
                    tgAgencyLog[0] = new TgAgencyLog();
                    // The single agency log entry starts at the first activity's time.
                    tgAgencyLog[0].startTime = tgActivityList[0].t;

                    if (img.AgencyLkSiteNo != null)
                    {
                        tgAgencyLog[0].site = tmCache.GetSiteNo((int)img.AgencyLkSiteNo, sync.SqlCon);
                        // Each Unknown flag tells the server whether site, agency or customer
                        // contract was absent; when absent, the matching id field is not set.
                        tgAgencyLog[0].siteUnknown = false;
                    }
                    else
                        tgAgencyLog[0].siteUnknown = true;

                    if (img.LkAgencyId != null)
                    {
                        tgAgencyLog[0].agency = tmCache.GetAgencyRecId((int)img.LkAgencyId, sync.SqlCon);
                        tgAgencyLog[0].agencyUnknown = false;
                    }
                    else
                        tgAgencyLog[0].agencyUnknown = true;

                    if (img.LkCustomerContract != null)
                    {
                        tgAgencyLog[0].customerContract = tmCache.GetCustomerContractRecId((int)img.LkCustomerContract, sync.SqlCon);
                        tgAgencyLog[0].customerContractUnknown = false;
                    }
                    else
                        tgAgencyLog[0].customerContractUnknown = true;

                    // Check if the server is accepting any data
                    if (!Synchroniser.IsServerAcceptingData())
                    {
                        // The run ends with success when the server refuses data; the chart is
                        // unlocked and kept locally, and the finally block disposes it.
                        ClientSettings.Log.LogEvent("The server is no longer accepting any uploaded data");
                        img.ReleaseLock();
                        return true;
                    }

                    if (tgActivityList.Length > 0)
                    {
                        // Inserts the chart header, flags and centre-field data; the returned id
                        // links the activities and decides below whether the local copy is
                        // removed.
                        lClockInrrid = accessInfo.InsertChartAll(ws.Sync.SessionId, nMemCode, tgImage, tgImageF, tgImageCS,
                             img.ClientVersion, chartSource, tmCompany.CompanyCode, site, loggedInGroupSiteNo);

                        //add comment if needed
                        if (img.Comment != string.Empty)
                        {
                            // The comment is dated at the first activity, and its author is looked
                            // up on the server from CentreFieldBy.
                            TGComment comment = new TGComment();
                            comment.comp_code = tmCompany.CompanyCode;
                            comment.mem_code = nMemCode;
                            comment.t = tgActivityList[0].t;
                            comment.comment = img.Comment;
                            comment.author_type = EAuthorType.EUser;
                            comment.author_mem_code = accessInfo.GetUserMemberCode(ws.Sync.SessionId, img.CentreFieldBy);
                            comment.author_name = accessInfo.GetUserFullName(ws.Sync.SessionId, img.CentreFieldBy);
                            comment.show_on_infringement_letter = img.CommentOnLetter;
                            accessInfo.InsertAmendTGComment(ws.Sync.SessionId, comment);
                        }

                        // Check if the server is accepting any data
                        if (!Synchroniser.IsServerAcceptingData())
                        {
                            // Checked again between inserting the chart and its activities;
                            // stopping here keeps the local record.
                            ClientSettings.Log.LogEvent("The server is no longer accepting any uploaded data");
                            img.ReleaseLock();
                            return true;
                        }

                        // Sends the merged activities, infringement ids and agency log under the
                        // id returned by InsertChartAll.
                        accessInfo.InsertChartActivities(ws.Sync.SessionId, nMemCode, lClockInrrid, tgActivityList,
                            site, infringement_ids,  tgAgencyLog, loggedInGroupSiteNo);

                        // Only a positive id leads to the upload log, local removal and
                        // accounting; otherwise the local record remains and the chart is still
                        // counted in nUploadCount.
                        if (lClockInrrid > 0)
                        {
                            // make log entry for upload
                            UploadLog uploaded = new UploadLog(sync.SqlCon);
                            string sCardNo = cardIssueManager.GetMemberCardNo(((long)img.LkMemberCode));
                            // A null StartDutyDate comes through tmConvert.ToDateTime, so the log
                            // entry is still written after the server insert has been made.
                            uploaded.AddToLog(UploadTypes.Chart, sCardNo, img.DriverName, img.VehicleRegistration,
                                img.FileFormat, tmConvert.ToDateTime(img.StartDutyDate), img.Scanned, img.ScannedBy, img.ClientVersion,
                                img.DataSource.ToString());

                            //remove from local
                            if (!img.RemoveFromLocalDb(out strError))
                            {
                                // A failed local removal unlocks the chart and ends the run with
                                // false, so the remaining charts are not processed.
                                synclog.LogError(strErrorLoc + " (Remove From Local)", strError, null);
                                img.ReleaseLock();
                                return false;
                            }

                            ClientAccounting.UpdateChartSent(sync.SqlCon);
                        }
                    }

                    // Normal end of a chart: img is unlocked, disposed and cleared, so the finally
                    // block does not dispose it again.
                    img.ReleaseLock();
                    img.Dispose();
                    img = null;
                    if (syncprogress != null) syncprogress.CurrentMinorAction++;
                    nUploadCount++;
                }
                // The extra minor action reserved when TotalMinorActions was set.
                if (syncprogress != null) syncprogress.CurrentMinorAction++;
                return true;
            }
            catch (Exception e)
            {
                // Get error message and status about whether to run the upload again
                ws.Sync.HandleException(e, silentMode, ref strError, ref bAgain);
                // A retry recurses into UploadImages, which walks alCharts again from its first
                // id.
                if (bAgain) 
                    return UploadImages();
                else
                {
                    // strError holds the message chosen by HandleException.
                    synclog.LogError(strErrorLoc, strError, e);
                    return false;
                }
            }
            finally
            {
                // Disposes an image left loaded by an exception or an early return.
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
            }
        }

        /// <summary>
        /// Clears the driver, audit and submission fields, saves the chart locally, releases it and
        /// logs a warning. The row is not deleted, so GetChartUploadList selects it again on later
        /// runs.
        /// </summary>
        private void ResetChart(AnalogueImage img)
        {
            img.LkMemberCode = null;                            // Not identified
            img.Audited = null;                                 // Not Audited
            img.AuditedBy = string.Empty;                       // Not Audited
            img.SubmittedZenvavia = null;                    // Not Submitted
            img.SubmittedZenvaviaBy = string.Empty;          // Not Submitted
            img.SaveToLocalDb();                                // Save update to database
            img.ReleaseLock();                                  // Allow this client to lock this chart
            tmMessage.LogWarning("ResetChart", string.Empty,
                "Analogue Chart Identified but the identified driver has been deleted from Zenvavia",
                "Analogue Image has been reset due to analysed driver missing.\r\n \r\n" +
                "The original driver may have been deleted from Zenvavia before the chart had been uploaded." +
                "Analogue Image has now been marked to require re-identifying and will upload on the next synchronisation.\r\n \r\n");
        }
    }
}
