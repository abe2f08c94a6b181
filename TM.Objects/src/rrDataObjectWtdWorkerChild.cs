/*
 * Maps one worker's row in the wtd_worker table as a child of a member record. The row is found
 * through the parent's lk_mem_code, and the child's lk_mem_code field is tied to the parent's.
 * SetupFields creates every field before the base setup runs. Some columns get company-specific
 * defaults and lookup conditions on their column details before the field is built. Validate adds
 * a check of the worker's flag combination against the worker_types table to the base checks.
 * DbCommit sets the updated flag on edited rows before the base commit.
 */
using System;
using VelvoVex;
using VelvoVex.Data;
using TM.Settings;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace TM.Objects
{
    public class rrDataObjectWtdWorkerChild : rrDataObjectChild
    {
        /// <summary>
        /// Table name passed to the base constructor and used as the table in the lk_mem_code
        /// filter.
        /// </summary>
        const string tbName = "wtd_worker";
        private const bool must_exist = true;

        /// <summary>
        /// The same object passed to the base as parent, kept with its concrete type so
        /// fDateOfBirth and fDeleted can be read in ValidateWorkerType and DbCommit.
        /// </summary>
        rrDataObjectMember rrdoMember;

        /// <summary>
        /// Column keys passed to InitialiseField or DbSetup.GetRRColumnSetup; each names a column
        /// of wtd_worker.
        /// </summary>
        const string sLkMemCode = "lk_mem_code";
        const string sMobileWorker = "mobile_worker";
        const string sNightWorker = "night_worker";
        const string sUnderEuRegs = "under_eu_regs";
        const string sHazardousWorker = "hazardous_worker";
        const string sPassengerVehicle = "passenger_vehicle";
        const string sJuniorDoctor = "junior_doctor";
        const string sJuniorDoctorEnd = "junior_doctor_end";
        const string sWtdDept = "wtd_dept";
        const string sRP = "rp";
        const string sRPFixedMonth = "rp_fixed_month";
        const string sRPFixedDate = "rp_fixed_date";
        const string sOutOfOffice = "out_of_office";
        const string sLkWtdLastEntry = "lk_wtd_last_entry";
        const string sMobVer = "mob_ver";
        const string sEmployeeType = "employee_type";
        const string sNightHoursAgreement = "night_hours_agreement";
        const string sTachoCardLastRead = "tacho_card_last_read";
        const string sStartOfDay = "start_of_day";
        const string sLkAgencyDefault = "lk_agency_default";
        const string sPreferredVehRtId = "preferred_veh_rtid";
        const string sCardCurrentLkRRID = "card_current_lk_rrid";
        const string sLicenceAuthority = "licence_authority";
        const string sLicenceNation = "licence_nation";
        const string sLicenceNumber = "licence_number";
        const string sLicenceExpiry = "licence_expiry";
        const string sPassportExpiry = "passport_expiry";
        const string sHazardousLicenceExpiry = "hazardous_licence_expiry";
        const string sMedicalCheck = "medical_check";
        const string sLicencePhotoExpiry = "licence_photo_expiry";
        const string sDriverCpcExpiry = "driver_cpc_expiry";
        const string sChartLocation = "chart_location";
        const string sLicenceCategoryB = "licence_category_b";
        const string sLicenceCategoryC = "licence_category_c";
        const string sLicenceCategoryD = "licence_category_d";
        const string sLicencePoints = "licence_points";
        const string sLicenceCheck = "licence_check";
        const string sLastCardReadingExclude = "last_card_reading_exclude";
        const string sLastCardReadingState = "last_card_reading_state";
        const string sLastCardReadingComment = "last_card_reading_comment";
        const string sInOfficeLkSite = "in_office_lk_site";
        const string sDriverDQCNumber = "driver_dqc_number";
        const string sAssessmentSiteNo = "assessment_site_no";
        const string sAssessmentDate = "assessment_date";
        const string sAssessmentMemCode = "assessment_mem_code";
        const string sAssessmentPass = "assessment_pass";
        const string sAssessmentExpiryDate = "assessment_expiry_date";
        const string sAssessmentCastegory = "assessment_category";
        const string sProhibited = "prohibited";
        const string sProhibitedSiteNo = "prohibited_site_no";
        const string sProhibitedMemCode = "prohibited_mem_code";
        const string sProhibitedDate = "prohibited_date";
        const string sProhibitedReason = "prohibited_reason";
        const string sCreationDate = "creation_date";
        const string sLastUpdate = "last_update";
        const string sNewRec = "new_rec";
        const string sUpdated = "updated";

        /// <summary>
        /// When false, ValidateWorkerType returns true straight away, so Validate's result rests
        /// only on base.Validate.
        /// </summary>
        public bool CheckWorkerType
        {
            get { return check_worker_type; }
            set { check_worker_type = value; }
        }
        bool check_worker_type = true;

        /// <summary>
        /// Backing fields stay null until SetupFields assigns them, and the public accessors below
        /// return them.
        /// </summary>
        rrDataObjectField f_lk_mem_code;
        rrDataObjectField f_mobile_worker;
        rrDataObjectField f_night_worker;
        rrDataObjectField f_under_eu_regs;
        rrDataObjectField f_hazardous_worker;
        rrDataObjectField f_passenger_vehicle;
        rrDataObjectField f_junior_doctor;
        rrDataObjectField f_junior_doctor_end;
        rrDataObjectField f_wtd_dept;
        rrDataObjectField f_rp;
        rrDataObjectField f_rp_fixed_date;
        rrDataObjectField f_out_of_office;
        rrDataObjectField f_lk_wtd_last_entry;
        rrDataObjectField f_mob_ver;
        rrDataObjectField f_creation_date;
        rrDataObjectField f_employee_type;
        rrDataObjectField f_night_hours_agreement;
        rrDataObjectField f_tacho_card_last_read;
        rrDataObjectField f_start_of_day;
        rrDataObjectField f_lk_agency_default;
        rrDataObjectField f_preferred_veh_rtid;
        rrDataObjectField f_card_current_lk_rrid;
        rrDataObjectField f_licence_authority;
        rrDataObjectField f_licence_nation;
        rrDataObjectField f_licence_number;
        rrDataObjectField f_licence_expiry;
        rrDataObjectField f_passport_expiry;
        rrDataObjectField f_hazardous_licence_expiry;
        rrDataObjectField f_medical_check;
        rrDataObjectField f_licence_photo_expiry;
        rrDataObjectField f_driver_cpc_expiry;
        rrDataObjectField f_last_update;
        rrDataObjectField f_new_rec;
        rrDataObjectField f_updated;

        /// <remarks>pass member as parent !</remarks>
        /// <param name="member">records must be already loaded</param>
        public rrDataObjectWtdWorkerChild(rrDataObjectMember member) :
            base(tbName, member, must_exist)
        {
            // Stored separately so member-specific fields can be reached without casting
            // ParentObject.
            rrdoMember = member;
        }

        /// <summary>
        /// Defaults to true, so DbCommit marks edited rows as updated unless CheckUpdated is turned
        /// off.
        /// </summary>
        bool check_updated = true;

        /// <summary>
        /// The filter value is read from the parent's lk_mem_code field when the filters are built,
        /// so the parent's record must already be loaded by then.
        /// </summary>
        protected override rrDbFilterCollection ConstructDbFilters()
        {
            // get corrects rows by lk_mem_code (childs can have only one parantobject field as filter...)
            return new rrDbFilterCollection(this.SqlCon) { { sLkMemCode, ParentObject.Fields[sLkMemCode].Value, tbName } };
        }

        #region ------------------------ public field locator properties  ---------------------------

        /// <summary>
        /// Assigned once in SetupFields through the private setters; like the accessors further
        /// down, they are null until SetupFields has run.
        /// </summary>
        public rrDataObjectField fChartLocation { get; private set; }
        public rrDataObjectField fLicenceCategoryB { get; private set; }
        public rrDataObjectField fLicenceCategoryC { get; private set; }
        public rrDataObjectField fLicenceCategoryD { get; private set; }
        public rrDataObjectField fLicencePoints { get; private set; }
        public rrDataObjectField fLicenceCheck { get; private set; }

        public rrDataObjectField fLastCardReadingExclude{get; private set;}
        public rrDataObjectField fLastCardReadingState {get; private set;}
        public rrDataObjectField fLastCardReadingComment {get; private set;}
        public rrDataObjectField fInOfficeSite { get; private set; }
        public rrDataObjectField fDriverDQCNumber { get; private set; }
        public rrDataObjectField fAssessmentSiteNo { get; private set; }
        public rrDataObjectField fAssessmentDate { get; private set; }
        public rrDataObjectField fAssessmentMemCode { get; private set; }
        public rrDataObjectField fAssessmentPass { get; private set; }
        public rrDataObjectField fAssessmentExpiryDate { get; private set; }
        public rrDataObjectField fAssessmentCategory { get; private set; }
        public rrDataObjectField fProhibited { get; private set; }
        public rrDataObjectField fProhibitedSiteNo { get; private set; }
        public rrDataObjectField fProhibitedMemCode { get; private set; }
        public rrDataObjectField fProhibitedDate { get; private set; }
        public rrDataObjectField fProhibitedReason { get; private set; }

        #endregion ------------------------ public field locator properties  ---------------------------

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;

            f_lk_mem_code = InitialiseField(sLkMemCode);
            // Ties the child's key field to the parent's lk_mem_code field, so the child row stays
            // matched to its member.
            f_lk_mem_code.SetAsSlave(parentObject.Fields[sLkMemCode]);

            f_mobile_worker = InitialiseField(sMobileWorker);

            f_night_worker = InitialiseField(sNightWorker);

            f_under_eu_regs = InitialiseField(sUnderEuRegs);

            f_hazardous_worker = InitialiseField(sHazardousWorker);

            f_passenger_vehicle = InitialiseField(sPassengerVehicle);

            f_junior_doctor = InitialiseField(sJuniorDoctor);

            f_junior_doctor_end = InitialiseField(sJuniorDoctorEnd);

            // The column details are changed before InitialiseField receives them, so the field is
            // built with the company's default department. CompanyDefaultDepartment gets the
            // column's existing default as its second argument. The department lookup is limited
            // to wtd_departments rows whose online_code matches the company code.
            RRColumnDetails col = DbSetup.GetRRColumnSetup(sWtdDept);
            col.DefaultValue = tmCompany.CompanyDefaultDepartment(SqlCon, col.DefaultValue);
            // Assigning a new collection drops any conditions the column setup already had before
            // the company condition is added.
            col.LookupDetails.Conditions = new rrLookupConditionCollection();
            col.LookupDetails.Conditions.Add("wtd_departments", "online_code", "V", tmCompany.CompanyCode);
            f_wtd_dept = InitialiseField(col);

            // Defaults for the rp and rp_fixed_date columns come from the company settings rather
            // than the column setup.
            col = DbSetup.GetRRColumnSetup(sRP);
            col.DefaultValue = tmCompany.DefaultRp;
            f_rp = InitialiseField(col);
            
            col = DbSetup.GetRRColumnSetup(sRPFixedDate);
            col.DefaultValue = tmCompany.DefaultRpFixedDate;
            f_rp_fixed_date = InitialiseField(col);
            
            f_out_of_office = InitialiseField(sOutOfOffice);

            f_lk_wtd_last_entry = InitialiseField(sLkWtdLastEntry);

            f_mob_ver = InitialiseField(sMobVer);

            f_employee_type = InitialiseField(sEmployeeType);

            f_night_hours_agreement = InitialiseField(sNightHoursAgreement);

            f_tacho_card_last_read = InitialiseField(sTachoCardLastRead);

            f_start_of_day = InitialiseField(sStartOfDay);

            // The agency lookup is limited to tg_agency rows whose comp_code is the current
            // company's code.
            col = DbSetup.GetRRColumnSetup(sLkAgencyDefault);
            col.LookupDetails.Conditions = new rrLookupConditionCollection();
            col.LookupDetails.Conditions.Add("tg_agency", "comp_code", "V", tmCompany.CompanyCode);
            f_lk_agency_default = InitialiseField(col);


            // The vehicle lookup is limited to tg_vehicle rows of the current company in the same
            // way.
            col = DbSetup.GetRRColumnSetup(sPreferredVehRtId);
            col.LookupDetails.Conditions = new rrLookupConditionCollection();
            col.LookupDetails.Conditions.Add("tg_vehicle", "comp_code", "V", tmCompany.CompanyCode);
            f_preferred_veh_rtid = InitialiseField(col);

            f_card_current_lk_rrid = InitialiseField(sCardCurrentLkRRID);

            f_licence_authority = InitialiseField(sLicenceAuthority);

            f_licence_nation = InitialiseField(sLicenceNation);

            f_licence_number = InitialiseField(sLicenceNumber);

            f_licence_expiry = InitialiseField(sLicenceExpiry);

            f_passport_expiry = InitialiseField(sPassportExpiry);

            f_hazardous_licence_expiry = InitialiseField(sHazardousLicenceExpiry);

            f_medical_check = InitialiseField(sMedicalCheck);

            f_licence_photo_expiry = InitialiseField(sLicencePhotoExpiry);

            f_driver_cpc_expiry = InitialiseField(sDriverCpcExpiry);

            fChartLocation = InitialiseField(sChartLocation);

            fLicenceCategoryB = InitialiseField(sLicenceCategoryB);

            fLicenceCategoryC = InitialiseField(sLicenceCategoryC);

            fLicenceCategoryD = InitialiseField(sLicenceCategoryD);

            fLicencePoints = InitialiseField(sLicencePoints);

            fLicenceCheck = InitialiseField(sLicenceCheck);

            fLastCardReadingExclude = InitialiseField(sLastCardReadingExclude);

            fLastCardReadingState = InitialiseField(sLastCardReadingState);

            fLastCardReadingComment = InitialiseField(sLastCardReadingComment);

            fInOfficeSite = InitialiseField(sInOfficeLkSite);

            fDriverDQCNumber = InitialiseField(sDriverDQCNumber);

            // The default assessment site comes from CompanyDefaultSite, which gets the column's
            // existing default, and the lookup is limited to the company's own site rows.
            col = DbSetup.GetRRColumnSetup(sAssessmentSiteNo);
            col.DefaultValue = tmCompany.CompanyDefaultSite(SqlCon, col.DefaultValue);
            col.LookupDetails.Conditions = new rrLookupConditionCollection();
            col.LookupDetails.Conditions.Add("site", "comp_code", "V", tmCompany.CompanyCode);
            fAssessmentSiteNo = InitialiseField(col);

            fAssessmentDate = InitialiseField(sAssessmentDate);

            fAssessmentMemCode = InitialiseField(sAssessmentMemCode);

            fAssessmentPass = InitialiseField(sAssessmentPass);

            fAssessmentExpiryDate = InitialiseField(sAssessmentExpiryDate);

            fAssessmentCategory = InitialiseField(sAssessmentCastegory);

            fProhibited = InitialiseField(sProhibited);

            // Uses the same default site and company filter as the assessment site, applied to the
            // prohibited-site column.
            col = DbSetup.GetRRColumnSetup(sProhibitedSiteNo);
            col.DefaultValue = tmCompany.CompanyDefaultSite(SqlCon, col.DefaultValue);
            col.LookupDetails.Conditions = new rrLookupConditionCollection();
            col.LookupDetails.Conditions.Add("site", "comp_code", "V", tmCompany.CompanyCode);
            fProhibitedSiteNo = InitialiseField(col);

            fProhibitedMemCode = InitialiseField(sProhibitedMemCode);

            fProhibitedDate = InitialiseField(sProhibitedDate);

            fProhibitedReason = InitialiseField(sProhibitedReason);

            f_creation_date = InitialiseField(sCreationDate);

            f_last_update = InitialiseField(sLastUpdate);

            f_new_rec = InitialiseField(sNewRec);

            f_updated = InitialiseField(sUpdated);

            // Called last, after all fields have been initialised.
            base.SetupFields();
        }

        #region -------------------------- public field accessors -------------------------------

        /// <summary>
        /// Read-only views of the private fields set in SetupFields.
        /// </summary>
        public rrDataObjectField fLkMemberCode { get { return f_lk_mem_code; } }
        public rrDataObjectField fMobileWorker { get { return f_mobile_worker; } }
        public rrDataObjectField fNightWorker { get { return f_night_worker; } }
        public rrDataObjectField fUnderEuRegs { get { return f_under_eu_regs; } }
        public rrDataObjectField fHazardousWorker { get { return f_hazardous_worker; } }
        public rrDataObjectField fPassengerVehicle { get { return f_passenger_vehicle; } }
        public rrDataObjectField fJuniorDoctor { get { return f_junior_doctor; } }
        public rrDataObjectField fJuniorDoctorEnd { get { return f_junior_doctor_end; } }
        public rrDataObjectField fDepartment { get { return f_wtd_dept; } }
        public rrDataObjectField fRP { get { return f_rp; } }
        public rrDataObjectField fRPFixedDate { get { return f_rp_fixed_date; } }
        public rrDataObjectField fOutOfOffice { get { return f_out_of_office; } }
        public rrDataObjectField fLkWtdLastEntry { get { return f_lk_wtd_last_entry; } }
        public rrDataObjectField fMobVer { get { return f_mob_ver; } }
        public rrDataObjectField fCreationDate { get { return f_creation_date; } }
        public rrDataObjectField fEmployeeType { get { return f_employee_type; } }
        public rrDataObjectField fNighHoursAgreement { get { return f_night_hours_agreement; } }
        public rrDataObjectField fTachoCardLastRead { get { return f_tacho_card_last_read; } }
        public rrDataObjectField fStartOfDay { get { return f_start_of_day; } }
        public rrDataObjectField fLkAgencyDefault { get { return f_lk_agency_default; } }
        public rrDataObjectField fPreferredVehRtId { get { return f_preferred_veh_rtid; } }
        public rrDataObjectField fCardCurrentLkRRID { get { return f_card_current_lk_rrid; } }
        public rrDataObjectField fLicenceAuthority { get { return f_licence_authority; } }
        public rrDataObjectField fLicenceNation { get { return f_licence_nation; } }
        public rrDataObjectField fLicenceNumber { get { return f_licence_number; } }
        public rrDataObjectField fLicenceExpiry { get { return f_licence_expiry; } }
        public rrDataObjectField fPassportExpiry { get { return f_passport_expiry; } }
        public rrDataObjectField fHazardousLicenceExpiry { get { return f_hazardous_licence_expiry; } }
        public rrDataObjectField fMedicalCheck { get { return f_medical_check; } }
        public rrDataObjectField fLicencePhotoExpiry { get { return f_licence_photo_expiry; } }
        public rrDataObjectField fDriverCpcExpiry { get { return f_driver_cpc_expiry; } }
        public rrDataObjectField fLastUpdate { get { return f_last_update; } }
        public rrDataObjectField fNewRec { get { return f_new_rec; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }

        #endregion -------------------------- public field accessors -------------------------------

        /// <summary>
        /// base.Validate runs first and then the worker-type check runs, even when the base check
        /// has failed. A failing worker-type message is added after a newline only if msg already
        /// has text. For example, base message "A" plus a worker-type failure gives "A", a newline,
        /// then the worker-type text. The result is false if either check fails.
        /// </summary>
        public override bool Validate(out string msg)
        {
            msg = string.Empty;

            bool bValidateOK = true;
            string sMsg = string.Empty;

            bValidateOK = base.Validate(out msg);

            if (!ValidateWorkerType(out sMsg))
            {
                bValidateOK = false;
                if (msg != string.Empty)
                    msg += Environment.NewLine;
                msg += sMsg;
            }

            return bValidateOK;
        }

        /// <summary>
        /// Passes only when at least one valid row of worker_types has exactly this worker's
        /// combination of seven flags and the default service type.
        /// </summary>
        private bool ValidateWorkerType(out string msg)
        {
            msg = string.Empty;

            bool bMobile = false;
            bool bNight = false;
            bool bEu = false;
            bool bHazardious = false;
            bool bPassenger = false;
            bool bYoung = false;
            bool bJuniorDoctor = false;
            string sServiceType = string.Empty;
            bool bRet = false;

            if (!CheckWorkerType)
                // worker is not checked
                return true;

            // check young worker status
            if (!rrdoMember.fDateOfBirth.ValueIsEmpty)
            {
                DateTime dtDOB = rrdoMember.fDateOfBirth.ToDateTime();
                int years = DateTime.Now.Year - dtDOB.Year;
                if ((DateTime.Now.Month < dtDOB.Month)
                    || ((DateTime.Now.Month == dtDOB.Month) && (DateTime.Now.Day < dtDOB.Day)))
                    years -= 1;
                if (years < 18)
                    bYoung = true;
            }

            VelvoVex.Flags flags = new Flags(SqlCon);
            // The service type comes from the application settings, not from this record.
            sServiceType = tmSettings.DefaultServiceType;

            bMobile = fMobileWorker.ToBoolean();
            bNight = fNightWorker.ToBoolean();
            bEu = fUnderEuRegs.ToBoolean();
            bHazardious = fHazardousWorker.ToBoolean();
            bPassenger = fPassengerVehicle.ToBoolean();
            bJuniorDoctor = fJuniorDoctor.ToBoolean();

            // bool.ToString writes "True" or "False", which the query uses as boolean literals.
            // Single quotes in the service type are doubled so the value stays inside its quoted
            // literal. A null service type is treated as empty.
            string sql = string.Empty;
            sql += "SELECT count(*)::integer FROM worker_types WHERE ";
            sql += "mobile_worker = " + bMobile.ToString() + " AND ";
            sql += "night_worker = " + bNight.ToString() + " AND ";
            sql += "under_eu_regs = " + bEu.ToString() + " AND ";
            sql += "hazardous_worker = " + bHazardious.ToString() + " AND ";
            sql += "passenger_vehicle = " + bPassenger.ToString() + " AND ";
            sql += "young_worker = " + bYoung.ToString() + " AND ";
            sql += "junior_doctor = " + bJuniorDoctor.ToString() + " AND ";
            sql += "service_type = '" + (sServiceType ?? string.Empty).Replace("'", "''") + "' AND ";
            sql += "valid = TRUE";
            // The count query runs through SqlTrans.
            rrDbDataReader rdr = SqlTrans.Query(sql);

            // If no row is read or the count is zero, bRet stays false.
            if (rdr.Read() && rdr.GetInt32(0) > 0)
            {
                bRet = true;
            }

            // The reader is closed whether or not a matching row was found.
            rdr.Close();

            if (!bRet)
                msg = Language.GetText("worker.notvalid", "Worker Type is not valid!");

            return bRet;
        }



        /// <summary>
        /// When false, DbCommit does not set the updated flag.
        /// </summary>
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }

        /// <summary>
        /// The updated flag is set only when all four conditions hold: CheckUpdated is on, there
        /// are unsaved changes, the object is in the Update state, and the member's deleted field
        /// is false. Because the flag is set before base.DbCommit, it is saved in the same commit.
        /// New rows and rows of deleted members keep their updated value as it is.
        /// </summary>
        public override bool DbCommit()
        {
            if (CheckUpdated && base.IsDirty == true && this.State == rrDataObjectState.Update)
            {
                if (this.rrdoMember.fDeleted.ValueIsFalse)
                    fUpdated.Value = true;
            }
            return base.DbCommit();

        }

        

    }

}
