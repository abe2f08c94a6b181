/*
 * Maps one row of the wtd_worker table to a data object: a worker's working-time settings together
 * with licence, card reading, assessment and prohibition columns. The constructors forward to
 * rrDataObject, and SetupFields turns each column name into a field. Columns are exposed two ways:
 * through private backing fields with getter properties, and through auto-properties whose private
 * setters are used only inside SetupFields. Five columns receive company-dependent defaults, and
 * the department and the two site columns also get lookup conditions tied to the company code.
 * Every property is null until SetupFields has run.
 */
namespace TM.Objects {
    using System;

    using VelvoVex.Data;
    using VelvoVex.SQL;
    using VelvoVex.SQL.Data;

    using TM.Settings;

    /// <summary>
    /// A worker record stored in wtd_worker. It adds nothing beyond field setup, so loading and
    /// committing are inherited from rrDataObject.
    /// </summary>
    public class rrDataObjectWtdWorker : rrDataObject {
        /// <summary>
        /// Table name handed to every base constructor. The constants below are the column names
        /// given to GetRRColumnSetup and InitialiseField.
        /// </summary>
        private const string tbName = "wtd_worker";
        private const string sLkMemCode = "lk_mem_code";
        private const string sMobileWorker = "mobile_worker";
        private const string sNightWorker = "night_worker";
        private const string sUnderEuRegs = "under_eu_regs";
        private const string sHazardousWorker = "hazardous_worker";
        private const string sPassengerVehicle = "passenger_vehicle";
        private const string sJuniorDoctor = "junior_doctor";
        private const string sJuniorDoctorEnd = "junior_doctor_end";
        private const string sWtdDept = "wtd_dept";
        private const string sRP = "rp";
        private const string sRPFixedMonth = "rp_fixed_month";
        private const string sRPFixedDate = "rp_fixed_date";
        private const string sOutOfOffice = "out_of_office";
        private const string sLkWtdLastEntry = "lk_wtd_last_entry";
        private const string sMobVer = "mob_ver";
        private const string sCreationDate = "creation_date";
        private const string sEmployeeType = "employee_type";
        private const string sNightHoursAgreement = "night_hours_agreement";
        private const string sTachoCardLastRead = "tacho_card_last_read";
        private const string sStartOfDay = "start_of_day";
        private const string sLkAgencyDefault = "lk_agency_default";
        private const string sPreferredVehRtId = "preferred_veh_rtid";
        private const string sCardCurrentLkRRID = "card_current_lk_rrid";
        private const string sLicenceAuthority = "licence_authority";
        private const string sLicenceNation = "licence_nation";
        private const string sLicenceNumber = "licence_number";
        private const string sLicenceExpiry = "licence_expiry";
        private const string sPassportExpiry = "passport_expiry";
        private const string sHazardousLicenceExpiry = "hazardous_licence_expiry";
        private const string sMedicalCheck = "medical_check";
        private const string sLicencePhotoExpiry = "licence_photo_expiry";
        private const string sDriverCpcExpiry = "driver_cpc_expiry";
        private const string sChartLocation = "chart_location";
        private const string sLicenceCategoryB = "licence_category_b";
        private const string sLicenceCategoryC = "licence_category_c";
        private const string sLicenceCategoryD = "licence_category_d";
        private const string sLicencePoints = "licence_points";
        private const string sLicenceCheck = "licence_check";
        private const string sLastCardReadingExclude = "last_card_reading_exclude";
        private const string sLastCardReadingState = "last_card_reading_state";
        private const string sLastCardReadingComment = "last_card_reading_comment";
        private const string sInOfficeLkSite = "in_office_lk_site";
        private const string sDriverDQCNumber = "driver_dqc_number";
        private const string sAssessmentSiteNo = "assessment_site_no";
        private const string sAssessmentDate = "assessment_date";
        private const string sAssessmentMemCode = "assessment_mem_code";
        private const string sAssessmentPass = "assessment_pass";
        private const string sAssessmentExpiryDate = "assessment_expiry_date";
        private const string sProhibited = "prohibited";
        private const string sProhibitedSiteNo = "prohibited_site_no";
        private const string sProhibitedMemCode = "prohibited_mem_code";
        private const string sProhibitedDate = "prohibited_date";
        private const string sProhibitedReason = "prohibited_reason";
        private const string sLastUpdate = "last_update";
        private const string sNewRec = "new_rec";
        private const string sUpdated = "updated";

        /// <summary>
        /// Private backing fields for the first group of columns. Each is returned unchanged by a
        /// getter property declared after SetupFields.
        /// </summary>
        private rrDataObjectField f_lk_mem_code;
        private rrDataObjectField f_mobile_worker;
        private rrDataObjectField f_night_worker;
        private rrDataObjectField f_under_eu_regs;
        private rrDataObjectField f_hazardous_worker;
        private rrDataObjectField f_passenger_vehicle;
        private rrDataObjectField f_junior_doctor;
        private rrDataObjectField f_junior_doctor_end;
        private rrDataObjectField f_wtd_dept;
        private rrDataObjectField f_rp;
        private rrDataObjectField f_rp_fixed_date;
        private rrDataObjectField f_out_of_office;
        private rrDataObjectField f_lk_wtd_last_entry;
        private rrDataObjectField f_mob_ver;
        private rrDataObjectField f_creation_date;
        private rrDataObjectField f_employee_type;
        private rrDataObjectField f_night_hours_agreement;
        private rrDataObjectField f_tacho_card_last_read;
        private rrDataObjectField f_start_of_day;
        private rrDataObjectField f_lk_agency_default;
        private rrDataObjectField f_preferred_veh_rtid;
        private rrDataObjectField f_card_current_lk_rrid;
        private rrDataObjectField f_licence_authority;
        private rrDataObjectField f_licence_nation;
        private rrDataObjectField f_licence_number;
        private rrDataObjectField f_licence_expiry;
        private rrDataObjectField f_passport_expiry;
        private rrDataObjectField f_hazardous_licence_expiry;
        private rrDataObjectField f_medical_check;
        private rrDataObjectField f_licence_photo_expiry;
        private rrDataObjectField f_driver_cpc_expiry;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_new_rec;
        private rrDataObjectField f_updated;

        /// <summary>
        /// Forwards to the base with filters and a read-only flag. Fields are built later, in
        /// SetupFields.
        /// </summary>
        public rrDataObjectWtdWorker(SqlConnection sqlCon, rrDbFilterCollection dbfilters, Boolean ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly) {
        }

        /// <summary>
        /// This variant takes a second connection and forwards it with the table name.
        /// </summary>
        public rrDataObjectWtdWorker(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans) {
        }

        /// <summary>
        /// Combines the second connection with filters and the read-only flag.
        /// </summary>
        public rrDataObjectWtdWorker(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, Boolean ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly) {
        }

        /// <summary>
        /// The auto-properties from here to SetupFields have private setters, so only this class
        /// can assign them, and SetupFields is where that happens. Before it runs, each returns
        /// null.
        /// </summary>
        public rrDataObjectField fChartLocation {
            get;
            private set;
        }

        /// <summary>
        /// Licence categories B, C and D are three separate columns, each with its own field.
        /// </summary>
        public rrDataObjectField fLicenceCategoryB {
            get;
            private set;
        }

        public rrDataObjectField fLicenceCategoryC {
            get;
            private set;
        }

        public rrDataObjectField fLicenceCategoryD {
            get;
            private set;
        }

        public rrDataObjectField fLicencePoints {
            get;
            private set;
        }

        public rrDataObjectField fLicenceCheck {
            get;
            private set;
        }

        /// <summary>
        /// The three last_card_reading columns are read and written as separate fields; nothing
        /// here links them.
        /// </summary>
        public rrDataObjectField fLastCardReadingExclude {
            get;
            private set;
        }

        public rrDataObjectField fLastCardReadingState {
            get;
            private set;
        }

        public rrDataObjectField fLastCardReadingComment {
            get;
            private set;
        }

        /// <summary>
        /// Named fInOfficeSite but bound to the in_office_lk_site column.
        /// </summary>
        public rrDataObjectField fInOfficeSite {
            get;
            private set;
        }

        public rrDataObjectField fDriverDQCNumber {
            get;
            private set;
        }

        /// <summary>
        /// In SetupFields this column gets a company default site and a site lookup limited to the
        /// company, the same treatment as fProhibitedSiteNo.
        /// </summary>
        public rrDataObjectField fAssessmentSiteNo
        {
            get;
            private set;
        }

        public rrDataObjectField fAssessmentDate {
            get;
            private set;
        }

        public rrDataObjectField fAssessmentMemCode {
            get;
            private set;
        }

        /// <summary>
        /// Assessment pass and expiry date are independent fields; no rule here ties the expiry to
        /// the assessment date.
        /// </summary>
        public rrDataObjectField fAssessmentPass {
            get;
            private set;
        }

        public rrDataObjectField fAssessmentExpiryDate {
            get;
            private set;
        }

        /// <summary>
        /// Holds the prohibited flag. The site, member code, date and reason columns follow as
        /// separate fields.
        /// </summary>
        public rrDataObjectField fProhibited {
            get;
            private set;
        }

        public rrDataObjectField fProhibitedSiteNo
        {
            get;
            private set;
        }

        public rrDataObjectField fProhibitedMemCode {
            get;
            private set;
        }

        public rrDataObjectField fProhibitedDate {
            get;
            private set;
        }

        public rrDataObjectField fProhibitedReason {
            get;
            private set;
        }

        /// <summary>
        /// Creates every field in the order listed, then calls the base SetupFields last, after all
        /// fields exist. Where a column needs a company default or a lookup condition, its setup is
        /// fetched from DbSetup, adjusted, then passed to InitialiseField. All other columns are
        /// created from their name alone.
        /// </summary>
        public override void SetupFields() {
            base.DisplayNewAutoIncrement = false;
            f_lk_mem_code = InitialiseField(sLkMemCode);
            f_mobile_worker = InitialiseField(sMobileWorker);
            f_night_worker = InitialiseField(sNightWorker);
            f_under_eu_regs = InitialiseField(sUnderEuRegs);
            f_hazardous_worker = InitialiseField(sHazardousWorker);
            f_passenger_vehicle = InitialiseField(sPassengerVehicle);
            f_junior_doctor = InitialiseField(sJuniorDoctor);
            // junior_doctor and junior_doctor_end are separate fields; nothing here checks one
            // against the other.
            f_junior_doctor_end = InitialiseField(sJuniorDoctorEnd);

            // The department default is the company's default department, computed over this
            // object's connection from the column's existing default. The lookup is limited to
            // wtd_departments rows whose online_code matches the company code, with the "V"
            // argument.
            var col = DbSetup.GetRRColumnSetup(sWtdDept);
            col.DefaultValue = tmCompany.CompanyDefaultDepartment(this.SqlCon, col.DefaultValue);
            col.LookupDetails.Conditions = new rrLookupConditionCollection { { "wtd_departments", "online_code", "V", tmCompany.CompanyCode } };
            f_wtd_dept = InitialiseField(col);

            // The col variable is reused: each GetRRColumnSetup call replaces the reference before
            // the next adjustment, so changes are made to the setup fetched for that column.
            col = DbSetup.GetRRColumnSetup(sRP);
            // rp and rp_fixed_date take plain company values as defaults, with no connection or
            // lookup involved.
            col.DefaultValue = tmCompany.DefaultRp;
            f_rp = InitialiseField(col);

            col = DbSetup.GetRRColumnSetup(sRPFixedDate);
            col.DefaultValue = tmCompany.DefaultRpFixedDate;
            f_rp_fixed_date = InitialiseField(col);
            // out_of_office and the columns after it up to the licence block are created from the
            // column name alone, with no default set here.
            f_out_of_office = InitialiseField(sOutOfOffice);
            f_lk_wtd_last_entry = InitialiseField(sLkWtdLastEntry);
            f_mob_ver = InitialiseField(sMobVer);
            f_creation_date = InitialiseField(sCreationDate);
            f_employee_type = InitialiseField(sEmployeeType);
            f_night_hours_agreement = InitialiseField(sNightHoursAgreement);
            f_tacho_card_last_read = InitialiseField(sTachoCardLastRead);
            f_start_of_day = InitialiseField(sStartOfDay);
            f_lk_agency_default = InitialiseField(sLkAgencyDefault);
            f_preferred_veh_rtid = InitialiseField(sPreferredVehRtId);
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
            // From here the auto-properties are assigned. Their setters are private, so this is
            // the only place they change.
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

            // For the assessment site, the default is the company default site computed over this
            // object's connection. The lookup shows only site rows whose comp_code equals the
            // company code.
            col = DbSetup.GetRRColumnSetup(sAssessmentSiteNo);
            col.DefaultValue = tmCompany.CompanyDefaultSite(this.SqlCon, col.DefaultValue);
            col.LookupDetails.Conditions = new rrLookupConditionCollection { { "site", "comp_code", "V", tmCompany.CompanyCode } };
            fAssessmentSiteNo = InitialiseField(col);

            fAssessmentDate = InitialiseField(sAssessmentDate);
            fAssessmentMemCode = InitialiseField(sAssessmentMemCode);
            fAssessmentPass = InitialiseField(sAssessmentPass);
            fAssessmentExpiryDate = InitialiseField(sAssessmentExpiryDate);
            fProhibited = InitialiseField(sProhibited);

            // Applies the same default and site lookup as the assessment site, built on a newly
            // fetched setup for prohibited_site_no.
            col = DbSetup.GetRRColumnSetup(sProhibitedSiteNo);
            col.DefaultValue = tmCompany.CompanyDefaultSite(this.SqlCon, col.DefaultValue);
            col.LookupDetails.Conditions = new rrLookupConditionCollection { { "site", "comp_code", "V", tmCompany.CompanyCode } };
            fProhibitedSiteNo = InitialiseField(col);

            fProhibitedMemCode = InitialiseField(sProhibitedMemCode);
            fProhibitedDate = InitialiseField(sProhibitedDate);
            fProhibitedReason = InitialiseField(sProhibitedReason);

            // last_update, new_rec and updated are initialised last, just before the base setup.
            f_last_update = InitialiseField(sLastUpdate);
            f_new_rec = InitialiseField(sNewRec);
            f_updated = InitialiseField(sUpdated);
            base.SetupFields();
        }

        /// <summary>
        /// The getters below return the private backing fields as they are; each is null before
        /// SetupFields.
        /// </summary>
        public rrDataObjectField fLkMemberCode {
            get { return f_lk_mem_code; }
        }

        public rrDataObjectField fMobileWorker {
            get { return f_mobile_worker; }
        }

        public rrDataObjectField fNightWorker {
            get { return f_night_worker; }
        }

        public rrDataObjectField fUnderEuRegs {
            get { return f_under_eu_regs; }
        }

        public rrDataObjectField fHazardousWorker {
            get { return f_hazardous_worker; }
        }

        public rrDataObjectField fPassengerVehicle {
            get { return f_passenger_vehicle; }
        }

        public rrDataObjectField fJuniorDoctor {
            get { return f_junior_doctor; }
        }

        public rrDataObjectField fJuniorDoctorEnd {
            get { return f_junior_doctor_end; }
        }

        /// <summary>
        /// fDepartment exposes the wtd_dept field, the one given the department default and lookup
        /// condition.
        /// </summary>
        public rrDataObjectField fDepartment {
            get { return f_wtd_dept; }
        }

        /// <summary>
        /// fRP exposes the rp column, defaulted to the company's DefaultRp.
        /// </summary>
        public rrDataObjectField fRP {
            get { return f_rp; }
        }

        public rrDataObjectField fRPFixedDate {
            get { return f_rp_fixed_date; }
        }

        public rrDataObjectField fOutOfOffice {
            get { return f_out_of_office; }
        }

        /// <summary>
        /// lk_wtd_last_entry is a plain field; nothing in this class updates it.
        /// </summary>
        public rrDataObjectField fLkWtdLastEntry {
            get { return f_lk_wtd_last_entry; }
        }

        public rrDataObjectField fMobVer {
            get { return f_mob_ver; }
        }

        public rrDataObjectField fCreationDate {
            get { return f_creation_date; }
        }

        public rrDataObjectField fEmployeeType {
            get { return f_employee_type; }
        }

        public rrDataObjectField fNighHoursAgreement {
            get { return f_night_hours_agreement; }
        }

        public rrDataObjectField fTachoCardLastRead {
            get { return f_tacho_card_last_read; }
        }

        public rrDataObjectField fStartOfDay {
            get { return f_start_of_day; }
        }

        public rrDataObjectField fLkAgencyDefault {
            get { return f_lk_agency_default; }
        }

        /// <summary>
        /// preferred_veh_rtid and card_current_lk_rrid are exposed as raw fields; no relation to
        /// other records is set up here.
        /// </summary>
        public rrDataObjectField fPreferredVehRtId {
            get { return f_preferred_veh_rtid; }
        }

        public rrDataObjectField fCardCurrentLkRRID {
            get { return f_card_current_lk_rrid; }
        }

        /// <summary>
        /// The licence columns from authority through to driver CPC expiry have no defaults set
        /// here and are created from their names alone.
        /// </summary>
        public rrDataObjectField fLicenceAuthority {
            get { return f_licence_authority; }
        }

        public rrDataObjectField fLicenceNation {
            get { return f_licence_nation; }
        }

        public rrDataObjectField fLicenceNumber {
            get { return f_licence_number; }
        }

        public rrDataObjectField fLicenceExpiry {
            get { return f_licence_expiry; }
        }

        public rrDataObjectField fPassportExpiry {
            get { return f_passport_expiry; }
        }

        public rrDataObjectField fHazardousLicenceExpiry {
            get { return f_hazardous_licence_expiry; }
        }

        public rrDataObjectField fMedicalCheck {
            get { return f_medical_check; }
        }

        public rrDataObjectField fLicencePhotoExpiry {
            get { return f_licence_photo_expiry; }
        }

        public rrDataObjectField fDriverCpcExpiry {
            get { return f_driver_cpc_expiry; }
        }

        public rrDataObjectField fLastUpdate {
            get { return f_last_update; }
        }

        /// <summary>
        /// new_rec is initialised together with last_update and updated, near the end of
        /// SetupFields.
        /// </summary>
        public rrDataObjectField fNewRec {
            get { return f_new_rec; }
        }

        /// <summary>
        /// No code in this class sets updated; it is only exposed here.
        /// </summary>
        public rrDataObjectField fUpdated {
            get { return f_updated; }
        }
    }
}
