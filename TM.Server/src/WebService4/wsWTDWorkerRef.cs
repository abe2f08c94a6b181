namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WTDWorker {
        
        private int mem_codeField;
        
        private bool mobile_workerField;
        
        private bool night_workerField;
        
        private bool under_eu_regsField;
        
        private bool hazardous_workerField;
        
        private bool passenger_vehicleField;
        
        private bool junior_doctorField;
        
        private System.DateTime junior_doctor_endField;
        
        private long wtd_deptField;
        
        private short rpField;
        
        private System.DateTime rp_fixed_dateField;
        
        private bool out_of_officeField;
        
        private long wtd_last_entryField;
        
        private int night_hours_agreementField;
        
        private EEmployeeType employee_typeField;
        
        private System.DateTime tacho_card_last_readField;
        
        private int start_of_dayField;
        
        private int agency_defaultField;
        
        private System.DateTime creation_dateField;
        
        private System.DateTime last_updateField;
        
        private int preferred_veh_rtidField;
        
        private int card_current_rridField;
        
        private string licence_authorityField;
        
        private short licence_nationField;
        
        private string licence_numberField;
        
        private System.DateTime licence_expiryField;
        
        private System.DateTime passport_expiryField;
        
        private System.DateTime hazardous_licence_expiryField;
        
        private System.DateTime medical_checkField;
        
        private System.DateTime licence_photo_expiryField;
        
        private System.DateTime driver_cpc_expiryField;
        
        private System.Nullable<int> licencePointsField;
        
        private System.Nullable<System.DateTime> licenceCheckField;
        
        private WSString chartLocationField;
        
        private WSString licenceCategoryBField;
        
        private WSString licenceCategoryCField;
        
        private WSString licenceCategoryDField;
        
        private WSInt licencePointsField1;
        
        private WSDateTime licenceCheckField1;
        
        private WSString licenceSourceField;
        
        private WSBool lastCardReadingExcludeField;
        
        private WSString lastCardReadingStateField;
        
        private WSString lastCardReadingCommentField;
        
        private WSInt inOfficeSiteNoField;
        
        private WSString driverDQCNumberField;
        
        private WSInt assesmentSiteNoField;
        
        private WSDateTime assesmentDateField;
        
        private WSInt assesmentMemCodeField;
        
        private WSBool assesmentPassField;
        
        private WSDateTime assesmentExpiryDateField;
        
        private WSString assesmentCategoryField;
        
        private WSString assesmentGradeField;
        
        private WSString assesmentDataSrcField;
        
        private WSString assesmentNameField;
        
        private WSBool prohibitedField;
        
        private WSInt prohibitedSiteNoField;
        
        private WSInt prohibitedMemCodeField;
        
        private WSDateTime prohibitedDateField;
        
        private WSString prohibitedReasonField;
        
        private bool memberDeletedField;
        
        private string licenceNumberProvField;
        
        public int mem_code {
            get {
                return this.mem_codeField;
            }
            set {
                this.mem_codeField = value;
            }
        }
        
        public bool mobile_worker {
            get {
                return this.mobile_workerField;
            }
            set {
                this.mobile_workerField = value;
            }
        }
        
        public bool night_worker {
            get {
                return this.night_workerField;
            }
            set {
                this.night_workerField = value;
            }
        }
        
        public bool under_eu_regs {
            get {
                return this.under_eu_regsField;
            }
            set {
                this.under_eu_regsField = value;
            }
        }
        
        public bool hazardous_worker {
            get {
                return this.hazardous_workerField;
            }
            set {
                this.hazardous_workerField = value;
            }
        }
        
        public bool passenger_vehicle {
            get {
                return this.passenger_vehicleField;
            }
            set {
                this.passenger_vehicleField = value;
            }
        }
        
        public bool junior_doctor {
            get {
                return this.junior_doctorField;
            }
            set {
                this.junior_doctorField = value;
            }
        }
        
        public System.DateTime junior_doctor_end {
            get {
                return this.junior_doctor_endField;
            }
            set {
                this.junior_doctor_endField = value;
            }
        }
        
        public long wtd_dept {
            get {
                return this.wtd_deptField;
            }
            set {
                this.wtd_deptField = value;
            }
        }
        
        public short rp {
            get {
                return this.rpField;
            }
            set {
                this.rpField = value;
            }
        }
        
        public System.DateTime rp_fixed_date {
            get {
                return this.rp_fixed_dateField;
            }
            set {
                this.rp_fixed_dateField = value;
            }
        }
        
        public bool out_of_office {
            get {
                return this.out_of_officeField;
            }
            set {
                this.out_of_officeField = value;
            }
        }
        
        public long wtd_last_entry {
            get {
                return this.wtd_last_entryField;
            }
            set {
                this.wtd_last_entryField = value;
            }
        }
        
        public int night_hours_agreement {
            get {
                return this.night_hours_agreementField;
            }
            set {
                this.night_hours_agreementField = value;
            }
        }
        
        public EEmployeeType employee_type {
            get {
                return this.employee_typeField;
            }
            set {
                this.employee_typeField = value;
            }
        }
        
        public System.DateTime tacho_card_last_read {
            get {
                return this.tacho_card_last_readField;
            }
            set {
                this.tacho_card_last_readField = value;
            }
        }
        
        public int start_of_day {
            get {
                return this.start_of_dayField;
            }
            set {
                this.start_of_dayField = value;
            }
        }
        
        public int agency_default {
            get {
                return this.agency_defaultField;
            }
            set {
                this.agency_defaultField = value;
            }
        }
        
        public System.DateTime creation_date {
            get {
                return this.creation_dateField;
            }
            set {
                this.creation_dateField = value;
            }
        }
        
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
        
        public int preferred_veh_rtid {
            get {
                return this.preferred_veh_rtidField;
            }
            set {
                this.preferred_veh_rtidField = value;
            }
        }
        
        public int card_current_rrid {
            get {
                return this.card_current_rridField;
            }
            set {
                this.card_current_rridField = value;
            }
        }
        
        public string licence_authority {
            get {
                return this.licence_authorityField;
            }
            set {
                this.licence_authorityField = value;
            }
        }
        
        public short licence_nation {
            get {
                return this.licence_nationField;
            }
            set {
                this.licence_nationField = value;
            }
        }
        
        public string licence_number {
            get {
                return this.licence_numberField;
            }
            set {
                this.licence_numberField = value;
            }
        }
        
        public System.DateTime licence_expiry {
            get {
                return this.licence_expiryField;
            }
            set {
                this.licence_expiryField = value;
            }
        }
        
        public System.DateTime passport_expiry {
            get {
                return this.passport_expiryField;
            }
            set {
                this.passport_expiryField = value;
            }
        }
        
        public System.DateTime hazardous_licence_expiry {
            get {
                return this.hazardous_licence_expiryField;
            }
            set {
                this.hazardous_licence_expiryField = value;
            }
        }
        
        public System.DateTime medical_check {
            get {
                return this.medical_checkField;
            }
            set {
                this.medical_checkField = value;
            }
        }
        
        public System.DateTime licence_photo_expiry {
            get {
                return this.licence_photo_expiryField;
            }
            set {
                this.licence_photo_expiryField = value;
            }
        }
        
        public System.DateTime driver_cpc_expiry {
            get {
                return this.driver_cpc_expiryField;
            }
            set {
                this.driver_cpc_expiryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> licencePoints {
            get {
                return this.licencePointsField;
            }
            set {
                this.licencePointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> licenceCheck {
            get {
                return this.licenceCheckField;
            }
            set {
                this.licenceCheckField = value;
            }
        }
        
        public WSString ChartLocation {
            get {
                return this.chartLocationField;
            }
            set {
                this.chartLocationField = value;
            }
        }
        
        public WSString LicenceCategoryB {
            get {
                return this.licenceCategoryBField;
            }
            set {
                this.licenceCategoryBField = value;
            }
        }
        
        public WSString LicenceCategoryC {
            get {
                return this.licenceCategoryCField;
            }
            set {
                this.licenceCategoryCField = value;
            }
        }
        
        public WSString LicenceCategoryD {
            get {
                return this.licenceCategoryDField;
            }
            set {
                this.licenceCategoryDField = value;
            }
        }
        
        public WSInt LicencePoints {
            get {
                return this.licencePointsField1;
            }
            set {
                this.licencePointsField1 = value;
            }
        }
        
        public WSDateTime LicenceCheck {
            get {
                return this.licenceCheckField1;
            }
            set {
                this.licenceCheckField1 = value;
            }
        }
        
        public WSString LicenceSource {
            get {
                return this.licenceSourceField;
            }
            set {
                this.licenceSourceField = value;
            }
        }
        
        public WSBool LastCardReadingExclude {
            get {
                return this.lastCardReadingExcludeField;
            }
            set {
                this.lastCardReadingExcludeField = value;
            }
        }
        
        public WSString LastCardReadingState {
            get {
                return this.lastCardReadingStateField;
            }
            set {
                this.lastCardReadingStateField = value;
            }
        }
        
        public WSString LastCardReadingComment {
            get {
                return this.lastCardReadingCommentField;
            }
            set {
                this.lastCardReadingCommentField = value;
            }
        }
        
        public WSInt InOfficeSiteNo {
            get {
                return this.inOfficeSiteNoField;
            }
            set {
                this.inOfficeSiteNoField = value;
            }
        }
        
        public WSString DriverDQCNumber {
            get {
                return this.driverDQCNumberField;
            }
            set {
                this.driverDQCNumberField = value;
            }
        }
        
        public WSInt AssesmentSiteNo {
            get {
                return this.assesmentSiteNoField;
            }
            set {
                this.assesmentSiteNoField = value;
            }
        }
        
        public WSDateTime AssesmentDate {
            get {
                return this.assesmentDateField;
            }
            set {
                this.assesmentDateField = value;
            }
        }
        
        public WSInt AssesmentMemCode {
            get {
                return this.assesmentMemCodeField;
            }
            set {
                this.assesmentMemCodeField = value;
            }
        }
        
        public WSBool AssesmentPass {
            get {
                return this.assesmentPassField;
            }
            set {
                this.assesmentPassField = value;
            }
        }
        
        public WSDateTime AssesmentExpiryDate {
            get {
                return this.assesmentExpiryDateField;
            }
            set {
                this.assesmentExpiryDateField = value;
            }
        }
        
        public WSString AssesmentCategory {
            get {
                return this.assesmentCategoryField;
            }
            set {
                this.assesmentCategoryField = value;
            }
        }
        
        public WSString AssesmentGrade {
            get {
                return this.assesmentGradeField;
            }
            set {
                this.assesmentGradeField = value;
            }
        }
        
        public WSString AssesmentDataSrc {
            get {
                return this.assesmentDataSrcField;
            }
            set {
                this.assesmentDataSrcField = value;
            }
        }
        
        public WSString AssesmentName {
            get {
                return this.assesmentNameField;
            }
            set {
                this.assesmentNameField = value;
            }
        }
        
        public WSBool Prohibited {
            get {
                return this.prohibitedField;
            }
            set {
                this.prohibitedField = value;
            }
        }
        
        public WSInt ProhibitedSiteNo {
            get {
                return this.prohibitedSiteNoField;
            }
            set {
                this.prohibitedSiteNoField = value;
            }
        }
        
        public WSInt ProhibitedMemCode {
            get {
                return this.prohibitedMemCodeField;
            }
            set {
                this.prohibitedMemCodeField = value;
            }
        }
        
        public WSDateTime ProhibitedDate {
            get {
                return this.prohibitedDateField;
            }
            set {
                this.prohibitedDateField = value;
            }
        }
        
        public WSString ProhibitedReason {
            get {
                return this.prohibitedReasonField;
            }
            set {
                this.prohibitedReasonField = value;
            }
        }

        public bool MemberDeleted {
            get {
                return this.memberDeletedField;
            }
            set {
                this.memberDeletedField = value;
            }
        }
        
        public string LicenceNumberProv {
            get {
                return this.licenceNumberProvField;
            }
            set {
                this.licenceNumberProvField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WTDWorkerType {
        
        private int idField;
        
        private bool mobile_workerField;
        
        private bool night_workerField;
        
        private bool under_eu_regsField;
        
        private bool hazardous_workerField;
        
        private bool passenger_vehicleField;
        
        private bool young_workerField;
        
        private bool junior_doctorField;
        
        private string type_codeField;
        
        private string service_typeField;
        
        private string short_descField;
        
        private string long_descField;
        
        private bool validField;
        
        private System.DateTime last_updateField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public bool mobile_worker {
            get {
                return this.mobile_workerField;
            }
            set {
                this.mobile_workerField = value;
            }
        }
        
        public bool night_worker {
            get {
                return this.night_workerField;
            }
            set {
                this.night_workerField = value;
            }
        }
        
        public bool under_eu_regs {
            get {
                return this.under_eu_regsField;
            }
            set {
                this.under_eu_regsField = value;
            }
        }
        
        public bool hazardous_worker {
            get {
                return this.hazardous_workerField;
            }
            set {
                this.hazardous_workerField = value;
            }
        }
        
        public bool passenger_vehicle {
            get {
                return this.passenger_vehicleField;
            }
            set {
                this.passenger_vehicleField = value;
            }
        }
        
        public bool young_worker {
            get {
                return this.young_workerField;
            }
            set {
                this.young_workerField = value;
            }
        }
        
        public bool junior_doctor {
            get {
                return this.junior_doctorField;
            }
            set {
                this.junior_doctorField = value;
            }
        }
        
        public string type_code {
            get {
                return this.type_codeField;
            }
            set {
                this.type_codeField = value;
            }
        }
        
        public string service_type {
            get {
                return this.service_typeField;
            }
            set {
                this.service_typeField = value;
            }
        }
        
        public string short_desc {
            get {
                return this.short_descField;
            }
            set {
                this.short_descField = value;
            }
        }
        
        public string long_desc {
            get {
                return this.long_descField;
            }
            set {
                this.long_descField = value;
            }
        }
        
        public bool valid {
            get {
                return this.validField;
            }
            set {
                this.validField = value;
            }
        }
        
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }
}
