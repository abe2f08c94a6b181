/*
 * Copies a worker's working-time settings received from the server into the local WtdWorker model
 * and saves it. Insert first maps the server mem_code to a local lookup code, fetching and
 * inserting the member from the server when none exists, and skips the worker if that still fails.
 * It then loads the local record or a new one and copies every field. On the way it translates
 * agency, card issue and department ids into local ids, fetching a missing card issue from the
 * server, and saves through sqlCon. Exceptions go to ws.Sync.HandleException, which can ask for
 * the whole insert to run again.
 */
using System;

using VelvoVex.SQL;
using TM.Server.WebService4;

using TM.Server;
using Zenvavia.Model;

namespace TM.Synchroniser.Insert
{
    public class InsertWtdWorker
    {
        public InsertWtdWorker()
        {
        }

        public bool Insert(WTDWorker worker, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            bool Return = false;
            String error = null;
            bool retry = false;

            sError = new SyncError("WTDWorker.Insert");
            
            WtdWorker wtdWorker;

            // Zero means the member has no local lookup code; the cache lookup below uses zero for
            // that case.
            int lkmemcode = 0;

            try
            {
                // Find the worker
                lkmemcode = Settings.tmCache.GetMemberLkCode(worker.mem_code, sqlCon);

                // if no member insert the member AND THEN select member
                // Members are not normally insert on change of shift
                if (lkmemcode == 0)
                {
                    tmMessage.LogWarning("WTD.WORKER", "WTD Worker Exception, no lkmemcode for mem_code:" + worker.mem_code, "TM.Server/ws/WebServices/SyncService.cs", "Insert");
                    // The member is fetched from the server only here, as a fallback; when the
                    // server returns null nothing is inserted and the second lookup decides what
                    // happens.
                    WMMember member = new TGAccess_S().SelectMember(ws.Sync.SessionId, worker.mem_code);

                    if (member != null)
                    {
                        InsertMember im = new InsertMember();
                        im.Insert(member, sqlCon, sqlTrans, out sError);
                    }

                    // The lookup is repeated to pick up the translation InsertMember should have
                    // created; a non-zero code now lets the worker continue.
                    lkmemcode = Settings.tmCache.GetMemberLkCode(worker.mem_code, sqlCon);

                    if (lkmemcode == 0)  // skip this change of shift
                    {
                        tmMessage.LogWarning("WTD.MEMBER", "Still Failed to Insert MemberTranslationLookUp for mem_code:" + worker.mem_code, "TM.Server/ws/WebServices/SyncService.cs", "Insert");
                        // Returning true treats the missing member as a skipped record rather than
                        // a failure, so the caller carries on.
                        return true;
                    }
                }

                VelvoVex.ClientSettings.Log.LogEvent("WTDWorker.Insert : mem_code:" + worker.mem_code);
                //
                // Load/Get WtdWorker from database
                //
                wtdWorker = WtdWorker.LoadLkMemCode(sqlCon, lkmemcode);

                if (wtdWorker.LocalNew)
                {
                    wtdWorker.LkMemCode = lkmemcode;
                }

                wtdWorker.MobileWorker = worker.mobile_worker;
                wtdWorker.NightWorker = worker.night_worker;
                wtdWorker.UnderEURregs = worker.under_eu_regs;
                wtdWorker.HazardousWorker = worker.hazardous_worker;
                wtdWorker.PassengerVehicle = worker.passenger_vehicle;
                wtdWorker.JuniorDoctor = worker.junior_doctor;
                // wsData.GetNullDate and GetNullInt convert the server's values into the nullable
                // form the model stores.
                wtdWorker.JuniorDoctorEnd = wsData.GetNullDate(worker.junior_doctor_end);
                wtdWorker.ReferencePeriod = worker.rp;
                wtdWorker.ReferencePeriodDate = wsData.GetNullDate(worker.rp_fixed_date);
                wtdWorker.OutOfOffice = worker.out_of_office;
                wtdWorker.EmployeeType = worker.employee_type.ToString();
                wtdWorker.NightHoursAgreement = wsData.GetNullInt(worker.night_hours_agreement);
                wtdWorker.TachoCardLastRead = wsData.GetNullDate(worker.tacho_card_last_read);
                wtdWorker.StartOfDay = worker.start_of_day;

                // An agency id of zero or below means no default agency and is stored as null; a
                // positive id is translated to the local record id.
                if (worker.agency_default > 0)
                    wtdWorker.LkAgencyDefault = Settings.tmCache.GetAgencyLkRecId(worker.agency_default, sqlCon);
                else
                    wtdWorker.LkAgencyDefault = null;
                
                wtdWorker.PreferredVehRTID = wsData.GetNullInt(worker.preferred_veh_rtid);

                if (worker.card_current_rrid > 0)
                {
                    wtdWorker.CardCurrentLkRRID = Settings.tmCache.GetCardIssueLkRRID(sqlTrans, worker.card_current_rrid);
                    // A zero result means the card issue has no local row yet; it is fetched from
                    // the server and inserted, and the lookup is repeated to pick up the new row.
                    if (wtdWorker.CardCurrentLkRRID == 0)  // not found in the database
                    {
                        tmMessage.LogWarning("CardIssue", "Not Found in Database: " + worker.card_current_rrid.ToString() + " On Member Sync [mem_code=" + worker.mem_code + "]", "TM.Server/ws/WebServices/SyncService.cs", "Insert");
                        TGCardIssue CardIssue = new TGAccess_S().SelectCardIssue(ws.Sync.SessionId, worker.card_current_rrid);
                        InsertTachoCard it = new InsertTachoCard();
                        it.InsertCardIssue(CardIssue, sqlCon, sqlTrans, out sError);
                        wtdWorker.CardCurrentLkRRID = Settings.tmCache.GetCardIssueLkRRID(sqlTrans, worker.card_current_rrid);
                    }
                }
                else
                    wtdWorker.CardCurrentLkRRID = null;

                wtdWorker.LicenceAuthority = worker.licence_authority;
                wtdWorker.LicenceNation = worker.licence_nation;
                wtdWorker.LicenceNumber = worker.licence_number;
                wtdWorker.LicenceExpiry = wsData.GetNullDate(worker.licence_expiry);
                wtdWorker.PassportExpiry = wsData.GetNullDate(worker.passport_expiry);
                wtdWorker.HazardousLicenceExpiry = wsData.GetNullDate(worker.hazardous_licence_expiry);
                wtdWorker.MedicalCheck = wsData.GetNullDate(worker.medical_check);

                wtdWorker.LicencePhotoExpiry = wsData.GetNullDate(worker.licence_photo_expiry);
                wtdWorker.DriverCpcExpiry = wsData.GetNullDate(worker.driver_cpc_expiry);

                wtdWorker.ChartLocation = worker.ChartLocation.DataValue;

                wtdWorker.LicenceCategoryB = worker.LicenceCategoryB.DataValue;
                wtdWorker.LicenceCategoryC = worker.LicenceCategoryC.DataValue;
                wtdWorker.LicenceCategoryD = worker.LicenceCategoryD.DataValue;

                wtdWorker.LicencePoints = worker.LicencePoints.DataValue;
                wtdWorker.LicenceCheck = worker.LicenceCheck.DataValue;
                wtdWorker.LicenceSource = worker.LicenceSource.DataValue;

                // The server wraps these fields in objects exposing DataValue; for the nullable
                // flags a missing value is stored as false.
                wtdWorker.LastCardReadingExclude = worker.LastCardReadingExclude.DataValue.GetValueOrDefault(false);
                wtdWorker.LastCardReadingState = worker.LastCardReadingState.DataValue;
                wtdWorker.LastCardReadingComment = worker.LastCardReadingComment.DataValue;

                wtdWorker.InOfficeSiteNo = worker.InOfficeSiteNo.DataValue;
                wtdWorker.DriverDQCNumber = worker.DriverDQCNumber.DataValue;

                wtdWorker.AssessmentSiteNo = worker.AssesmentSiteNo.DataValue;
                wtdWorker.AssessmentDate = worker.AssesmentDate.DataValue;
                wtdWorker.AssessmentMemCode = worker.AssesmentMemCode.DataValue;
                wtdWorker.AssessmentPass = worker.AssesmentPass.DataValue.GetValueOrDefault(false);
                wtdWorker.AssessmentExpiryDate = worker.AssesmentExpiryDate.DataValue;
                wtdWorker.AssessmentCategory = worker.AssesmentCategory.DataValue;
                wtdWorker.AssessmentGrade = worker.AssesmentGrade.DataValue;
                wtdWorker.AssessmentDataSrc = worker.AssesmentDataSrc.DataValue;
                wtdWorker.AssessmentName = worker.AssesmentName.DataValue;

                wtdWorker.Prohibited = worker.Prohibited.DataValue.GetValueOrDefault(false);
                wtdWorker.ProhibitedSiteNo = worker.ProhibitedSiteNo.DataValue;
                wtdWorker.ProhibitedMemCode = worker.ProhibitedMemCode.DataValue;
                wtdWorker.ProhibitedDate = worker.ProhibitedDate.DataValue;
                wtdWorker.ProhibitedReason = worker.ProhibitedReason.DataValue;
                    
                wtdWorker.LastUpdate = worker.last_update;
                wtdWorker.CreationDate = worker.creation_date;

                // Both flags are cleared before saving, so a record written from server data
                // carries neither set.
                wtdWorker.ServerNew = false;
                wtdWorker.ServerUpdate = false;

                // A department of zero means none was sent, so the company's default department is
                // used; otherwise the server id is translated to the local one.
                if (worker.wtd_dept == 0)
                    wtdWorker.DepartmentID = Settings.tmCompany.CompanyDefaultDepartment(sqlTrans);
                else
                    wtdWorker.DepartmentID = Settings.tmCache.GetDepartmentLkId(worker.wtd_dept, sqlTrans);  // translated to local

                // Save runs on sqlCon, while the card issue and department lookups above use
                // sqlTrans.
                wtdWorker.Save(sqlCon);

                Return = true;
            }
            catch (Exception er)
            {
                // HandleException sets retry when the failure should be retried; the method then
                // calls itself from the start with the same arguments, and does so again each time
                // retry comes back set.
                ws.Sync.HandleException(er, true, ref error, ref retry);

                if (retry)
                    return Insert(worker, sqlCon, sqlTrans, out sError);
                else
                {
                    // Only a failure that is not retried is recorded in sError and returned as
                    // false.
                    sError.SetError(er.Message, er);
                    Return = false;
                }
            }

            return Return;
        }
    }
}
