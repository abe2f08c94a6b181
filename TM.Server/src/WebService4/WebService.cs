namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TSessionDetail {
        
        private string clientVersionField;
        
        private string os_nameField;
        
        private string os_versionField;
        
        private string ip_addressField;
        
        private string pc_nameField;
        
        private string descriptField;
        
        private int sync_passField;
        
        private int sync_failField;
        
        private int client_idField;
        
        private int memCodeUserField;
        
        private string volumeSerialNumberField;
        
        private string timezoneField;
        
        private string pg_serverField;
        
        private bool multi_companyField;
        
        private string rr_comp_nameField;
        
        private string dotnetVersionField;
        
        private string screenSizeField;
        
        private string scannerNameField;
        
        private string cardReaderNameField;
        
        private int ramField;
        
        private int cpuField;
        
        private string processorArchitectureField;
        
        private int scannerThresholdOffsetField;
        
        private string scannerDriverVersionField;
        
        private string twainProtocolField;
        
        private string wSDomainField;
        
        private string twainAPIField;
        
        private string appModeField;
        
        private bool compressionField;
        
        private bool noProxyField;
        
        private bool useIEField;
        
        private bool forceKeepAliveField;
        
        private string proxyField;
        
        private string proxyUserField;
        
        private bool proxyNTLMField;
        
        private bool expect100ContinueField;
        
        private string dataPathField;
        
        private int portField;
        
        private System.Nullable<int> hTTPTimeoutField;
        
        private System.Nullable<int> clientTimeDriftSecsField;
        
        private string parametersField;
        
        public string clientVersion {
            get {
                return this.clientVersionField;
            }
            set {
                this.clientVersionField = value;
            }
        }
        
        public string os_name {
            get {
                return this.os_nameField;
            }
            set {
                this.os_nameField = value;
            }
        }
        
        public string os_version {
            get {
                return this.os_versionField;
            }
            set {
                this.os_versionField = value;
            }
        }
        
        public string ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                this.ip_addressField = value;
            }
        }
        
        public string pc_name {
            get {
                return this.pc_nameField;
            }
            set {
                this.pc_nameField = value;
            }
        }
        
        public string descript {
            get {
                return this.descriptField;
            }
            set {
                this.descriptField = value;
            }
        }
        
        public int sync_pass {
            get {
                return this.sync_passField;
            }
            set {
                this.sync_passField = value;
            }
        }
        
        public int sync_fail {
            get {
                return this.sync_failField;
            }
            set {
                this.sync_failField = value;
            }
        }
        
        public int client_id {
            get {
                return this.client_idField;
            }
            set {
                this.client_idField = value;
            }
        }
        
        public int memCodeUser {
            get {
                return this.memCodeUserField;
            }
            set {
                this.memCodeUserField = value;
            }
        }
        
        public string volumeSerialNumber {
            get {
                return this.volumeSerialNumberField;
            }
            set {
                this.volumeSerialNumberField = value;
            }
        }
        
        public string timezone {
            get {
                return this.timezoneField;
            }
            set {
                this.timezoneField = value;
            }
        }
        
        public string pg_server {
            get {
                return this.pg_serverField;
            }
            set {
                this.pg_serverField = value;
            }
        }
        
        public bool multi_company {
            get {
                return this.multi_companyField;
            }
            set {
                this.multi_companyField = value;
            }
        }
        
        public string rr_comp_name {
            get {
                return this.rr_comp_nameField;
            }
            set {
                this.rr_comp_nameField = value;
            }
        }
        
        public string dotnetVersion {
            get {
                return this.dotnetVersionField;
            }
            set {
                this.dotnetVersionField = value;
            }
        }
        
        public string screenSize {
            get {
                return this.screenSizeField;
            }
            set {
                this.screenSizeField = value;
            }
        }
        
        public string scannerName {
            get {
                return this.scannerNameField;
            }
            set {
                this.scannerNameField = value;
            }
        }
        
        public string cardReaderName {
            get {
                return this.cardReaderNameField;
            }
            set {
                this.cardReaderNameField = value;
            }
        }
        
        public int ram {
            get {
                return this.ramField;
            }
            set {
                this.ramField = value;
            }
        }
        
        public int cpu {
            get {
                return this.cpuField;
            }
            set {
                this.cpuField = value;
            }
        }
        
        public string ProcessorArchitecture {
            get {
                return this.processorArchitectureField;
            }
            set {
                this.processorArchitectureField = value;
            }
        }
        
        public int ScannerThresholdOffset {
            get {
                return this.scannerThresholdOffsetField;
            }
            set {
                this.scannerThresholdOffsetField = value;
            }
        }
        
        public string ScannerDriverVersion {
            get {
                return this.scannerDriverVersionField;
            }
            set {
                this.scannerDriverVersionField = value;
            }
        }
        
        public string TwainProtocol {
            get {
                return this.twainProtocolField;
            }
            set {
                this.twainProtocolField = value;
            }
        }
        
        public string WSDomain {
            get {
                return this.wSDomainField;
            }
            set {
                this.wSDomainField = value;
            }
        }
        
        public string TwainAPI {
            get {
                return this.twainAPIField;
            }
            set {
                this.twainAPIField = value;
            }
        }
        
        public string appMode {
            get {
                return this.appModeField;
            }
            set {
                this.appModeField = value;
            }
        }
        
        public bool compression {
            get {
                return this.compressionField;
            }
            set {
                this.compressionField = value;
            }
        }
        
        public bool noProxy {
            get {
                return this.noProxyField;
            }
            set {
                this.noProxyField = value;
            }
        }
        
        public bool useIE {
            get {
                return this.useIEField;
            }
            set {
                this.useIEField = value;
            }
        }
        
        public bool forceKeepAlive {
            get {
                return this.forceKeepAliveField;
            }
            set {
                this.forceKeepAliveField = value;
            }
        }
        
        public string proxy {
            get {
                return this.proxyField;
            }
            set {
                this.proxyField = value;
            }
        }
        
        public string proxyUser {
            get {
                return this.proxyUserField;
            }
            set {
                this.proxyUserField = value;
            }
        }
        
        public bool proxyNTLM {
            get {
                return this.proxyNTLMField;
            }
            set {
                this.proxyNTLMField = value;
            }
        }
        
        public bool Expect100Continue {
            get {
                return this.expect100ContinueField;
            }
            set {
                this.expect100ContinueField = value;
            }
        }
        
        public string DataPath {
            get {
                return this.dataPathField;
            }
            set {
                this.dataPathField = value;
            }
        }
        
        public int Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> HTTPTimeout {
            get {
                return this.hTTPTimeoutField;
            }
            set {
                this.hTTPTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ClientTimeDriftSecs {
            get {
                return this.clientTimeDriftSecsField;
            }
            set {
                this.clientTimeDriftSecsField = value;
            }
        }
        
        public string Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TWorkLog {
        
        private int memCodeField;
        
        private int clientIdField;
        
        private System.DateTime dayField;
        
        private int cardReadField;
        
        private int vuReadField;
        
        private int chartScannedField;
        
        private int chartCentreFieldField;
        
        private int chartAnalysedField;
        
        private int chartAuditField;
        
        private int chartSentField;
        
        private int chartDeleteClientField;
        
        private int chartDeleteServerField;
        
        private int chartReanalyseField;
        
        private int wtdTimeField;
        
        public int memCode {
            get {
                return this.memCodeField;
            }
            set {
                this.memCodeField = value;
            }
        }
        
        public int clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        public System.DateTime day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        public int cardRead {
            get {
                return this.cardReadField;
            }
            set {
                this.cardReadField = value;
            }
        }
        
        public int vuRead {
            get {
                return this.vuReadField;
            }
            set {
                this.vuReadField = value;
            }
        }
        
        public int chartScanned {
            get {
                return this.chartScannedField;
            }
            set {
                this.chartScannedField = value;
            }
        }
        
        public int chartCentreField {
            get {
                return this.chartCentreFieldField;
            }
            set {
                this.chartCentreFieldField = value;
            }
        }
        
        public int chartAnalysed {
            get {
                return this.chartAnalysedField;
            }
            set {
                this.chartAnalysedField = value;
            }
        }
        
        public int chartAudit {
            get {
                return this.chartAuditField;
            }
            set {
                this.chartAuditField = value;
            }
        }
        
        public int chartSent {
            get {
                return this.chartSentField;
            }
            set {
                this.chartSentField = value;
            }
        }
        
        public int chartDeleteClient {
            get {
                return this.chartDeleteClientField;
            }
            set {
                this.chartDeleteClientField = value;
            }
        }
        
        public int chartDeleteServer {
            get {
                return this.chartDeleteServerField;
            }
            set {
                this.chartDeleteServerField = value;
            }
        }
        
        public int chartReanalyse {
            get {
                return this.chartReanalyseField;
            }
            set {
                this.chartReanalyseField = value;
            }
        }
        
        public int wtdTime {
            get {
                return this.wtdTimeField;
            }
            set {
                this.wtdTimeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TIsActivityActs))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TIsActivityData2))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TGDrivePeriod))]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ValueType {
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TMClientLoginResponse {
        
        private bool authorisedField;
        
        private string rejectCodeField;
        
        private string rejectReasonField;
        
        private string usernameField;
        
        private string domainField;
        
        private string firstNameField;
        
        private string surnameField;
        
        private int memberCodeField;
        
        private string companyCodeField;
        
        private int siteNoField;
        
        private string memberTypeCodeField;
        
        private System.Nullable<int> userProfileIDField;
        
        private System.Nullable<System.DateTime> finishDateField;
        
        private System.Nullable<long> departmentAccessField;
        
        private int departmentAccessLeftField;
        
        private int departmentAccessRightField;
        
        private bool chartAdminRightsField;
        
        private bool chartAnyVehicleField;
        
        private bool chartAnyWorkerField;
        
        private int[] siteAccessField;
        
        private long[] departmentListField;
        
        public bool Authorised {
            get {
                return this.authorisedField;
            }
            set {
                this.authorisedField = value;
            }
        }
        
        public string RejectCode {
            get {
                return this.rejectCodeField;
            }
            set {
                this.rejectCodeField = value;
            }
        }
        
        public string RejectReason {
            get {
                return this.rejectReasonField;
            }
            set {
                this.rejectReasonField = value;
            }
        }
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string Domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string Surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
        public int MemberCode {
            get {
                return this.memberCodeField;
            }
            set {
                this.memberCodeField = value;
            }
        }
        
        public string CompanyCode {
            get {
                return this.companyCodeField;
            }
            set {
                this.companyCodeField = value;
            }
        }
        
        public int SiteNo {
            get {
                return this.siteNoField;
            }
            set {
                this.siteNoField = value;
            }
        }
        
        public string MemberTypeCode {
            get {
                return this.memberTypeCodeField;
            }
            set {
                this.memberTypeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> UserProfileID {
            get {
                return this.userProfileIDField;
            }
            set {
                this.userProfileIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FinishDate {
            get {
                return this.finishDateField;
            }
            set {
                this.finishDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> DepartmentAccess {
            get {
                return this.departmentAccessField;
            }
            set {
                this.departmentAccessField = value;
            }
        }
        
        public int DepartmentAccessLeft {
            get {
                return this.departmentAccessLeftField;
            }
            set {
                this.departmentAccessLeftField = value;
            }
        }
        
        public int DepartmentAccessRight {
            get {
                return this.departmentAccessRightField;
            }
            set {
                this.departmentAccessRightField = value;
            }
        }
        
        public bool ChartAdminRights {
            get {
                return this.chartAdminRightsField;
            }
            set {
                this.chartAdminRightsField = value;
            }
        }
        
        public bool ChartAnyVehicle {
            get {
                return this.chartAnyVehicleField;
            }
            set {
                this.chartAnyVehicleField = value;
            }
        }
        
        public bool ChartAnyWorker {
            get {
                return this.chartAnyWorkerField;
            }
            set {
                this.chartAnyWorkerField = value;
            }
        }
        
        public int[] SiteAccess {
            get {
                return this.siteAccessField;
            }
            set {
                this.siteAccessField = value;
            }
        }
        
        public long[] DepartmentList {
            get {
                return this.departmentListField;
            }
            set {
                this.departmentListField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TReturn {
        
        private System.DateTime createdField;
        
        private System.DateTime lastUpdateField;
        
        private int recIdField;
        
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public System.DateTime lastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
        
        public int recId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMCompany {
        
        private string comp_codeField;
        
        private string nameField;
        
        private int hq_site_noField;
        
        private string service_countryField;
        
        private string vat_noField;
        
        private int contact_1Field;
        
        private string contact_1_descField;
        
        private int contact_2Field;
        
        private string contact_2_descField;
        
        private int contact_adminField;
        
        private string contact_admin_descField;
        
        private int quality_ratingField;
        
        private string urlField;
        
        private string default_currencyField;
        
        private bool on_stopField;
        
        private System.DateTime last_accessField;
        
        private bool validatedField;
        
        private int rrmob_lastcodeField;
        
        private string timezoneField;
        
        private bool tm_update_opt_outField;
        
        private bool tg_auto_correct_night_outField;
        
        private int tg_auto_correct_act_lengthField;
        
        private System.DateTime creation_dateField;
        
        private System.DateTime last_updateField;
        
        public string comp_code {
            get {
                return this.comp_codeField;
            }
            set {
                this.comp_codeField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int hq_site_no {
            get {
                return this.hq_site_noField;
            }
            set {
                this.hq_site_noField = value;
            }
        }
        
        public string service_country {
            get {
                return this.service_countryField;
            }
            set {
                this.service_countryField = value;
            }
        }
        
        public string vat_no {
            get {
                return this.vat_noField;
            }
            set {
                this.vat_noField = value;
            }
        }
        
        public int contact_1 {
            get {
                return this.contact_1Field;
            }
            set {
                this.contact_1Field = value;
            }
        }
        
        public string contact_1_desc {
            get {
                return this.contact_1_descField;
            }
            set {
                this.contact_1_descField = value;
            }
        }
        
        public int contact_2 {
            get {
                return this.contact_2Field;
            }
            set {
                this.contact_2Field = value;
            }
        }
        
        public string contact_2_desc {
            get {
                return this.contact_2_descField;
            }
            set {
                this.contact_2_descField = value;
            }
        }
        
        public int contact_admin {
            get {
                return this.contact_adminField;
            }
            set {
                this.contact_adminField = value;
            }
        }
        
        public string contact_admin_desc {
            get {
                return this.contact_admin_descField;
            }
            set {
                this.contact_admin_descField = value;
            }
        }
        
        public int quality_rating {
            get {
                return this.quality_ratingField;
            }
            set {
                this.quality_ratingField = value;
            }
        }
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public string default_currency {
            get {
                return this.default_currencyField;
            }
            set {
                this.default_currencyField = value;
            }
        }
        
        public bool on_stop {
            get {
                return this.on_stopField;
            }
            set {
                this.on_stopField = value;
            }
        }
        
        public System.DateTime last_access {
            get {
                return this.last_accessField;
            }
            set {
                this.last_accessField = value;
            }
        }
        
        public bool validated {
            get {
                return this.validatedField;
            }
            set {
                this.validatedField = value;
            }
        }
        
        public int rrmob_lastcode {
            get {
                return this.rrmob_lastcodeField;
            }
            set {
                this.rrmob_lastcodeField = value;
            }
        }
        
        public string timezone {
            get {
                return this.timezoneField;
            }
            set {
                this.timezoneField = value;
            }
        }
        
        public bool tm_update_opt_out {
            get {
                return this.tm_update_opt_outField;
            }
            set {
                this.tm_update_opt_outField = value;
            }
        }
        
        public bool tg_auto_correct_night_out {
            get {
                return this.tg_auto_correct_night_outField;
            }
            set {
                this.tg_auto_correct_night_outField = value;
            }
        }
        
        public int tg_auto_correct_act_length {
            get {
                return this.tg_auto_correct_act_lengthField;
            }
            set {
                this.tg_auto_correct_act_lengthField = value;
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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMDepartment {
        
        private long idField;
        
        private string online_codeField;
        
        private string comp_letterField;
        
        private string deptField;
        
        private long parentField;
        
        private int lftField;
        
        private int rgtField;
        
        private int night_hours_agreementField;
        
        private System.DateTime last_updateField;
        
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string online_code {
            get {
                return this.online_codeField;
            }
            set {
                this.online_codeField = value;
            }
        }
        
        public string comp_letter {
            get {
                return this.comp_letterField;
            }
            set {
                this.comp_letterField = value;
            }
        }
        
        public string dept {
            get {
                return this.deptField;
            }
            set {
                this.deptField = value;
            }
        }
        
        public long parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        public int lft {
            get {
                return this.lftField;
            }
            set {
                this.lftField = value;
            }
        }
        
        public int rgt {
            get {
                return this.rgtField;
            }
            set {
                this.rgtField = value;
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
        
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMLogin {
        
        private string login_codeField;
        
        private string domainField;
        
        private string epwordField;
        
        private int mem_codeField;
        
        private System.DateTime creation_dateField;
        
        private System.DateTime last_updateField;
        
        public string login_code {
            get {
                return this.login_codeField;
            }
            set {
                this.login_codeField = value;
            }
        }
        
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        public string epword {
            get {
                return this.epwordField;
            }
            set {
                this.epwordField = value;
            }
        }
        
        public int mem_code {
            get {
                return this.mem_codeField;
            }
            set {
                this.mem_codeField = value;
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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMMember {
        
        private int mem_codeField;
        
        private string c_nameField;
        
        private string s_nameField;
        
        private string genderField;
        
        private string titleField;
        
        private string comp_codeField;
        
        private int site_noField;
        
        private string phoneField;
        
        private string mobileField;
        
        private string faxField;
        
        private string emailField;
        
        private bool on_stopField;
        
        private System.DateTime dobField;
        
        private string employee_numberField;
        
        private System.DateTime start_dateField;
        
        private System.DateTime finish_dateField;
        
        private System.DateTime tg_last_employ_data_dateField;
        
        private bool deletedField;
        
        private int supervisor_mem_codeField;
        
        private string preferred_languageField;
        
        private int feedback_countField;
        
        private int feedback_rating_sumField;
        
        private int feedback_bad_countField;
        
        private int tg_customer_contractField;
        
        private System.DateTime creation_dateField;
        
        private System.DateTime last_updateField;
        
        public int mem_code {
            get {
                return this.mem_codeField;
            }
            set {
                this.mem_codeField = value;
            }
        }
        
        public string c_name {
            get {
                return this.c_nameField;
            }
            set {
                this.c_nameField = value;
            }
        }
        
        public string s_name {
            get {
                return this.s_nameField;
            }
            set {
                this.s_nameField = value;
            }
        }
        
        public string gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string comp_code {
            get {
                return this.comp_codeField;
            }
            set {
                this.comp_codeField = value;
            }
        }
        
        public int site_no {
            get {
                return this.site_noField;
            }
            set {
                this.site_noField = value;
            }
        }
        
        public string phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
            }
        }
        
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public bool on_stop {
            get {
                return this.on_stopField;
            }
            set {
                this.on_stopField = value;
            }
        }
        
        public System.DateTime dob {
            get {
                return this.dobField;
            }
            set {
                this.dobField = value;
            }
        }
        
        public string employee_number {
            get {
                return this.employee_numberField;
            }
            set {
                this.employee_numberField = value;
            }
        }
        
        public System.DateTime start_date {
            get {
                return this.start_dateField;
            }
            set {
                this.start_dateField = value;
            }
        }
        
        public System.DateTime finish_date {
            get {
                return this.finish_dateField;
            }
            set {
                this.finish_dateField = value;
            }
        }
        
        public System.DateTime tg_last_employ_data_date {
            get {
                return this.tg_last_employ_data_dateField;
            }
            set {
                this.tg_last_employ_data_dateField = value;
            }
        }
        
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        public int supervisor_mem_code {
            get {
                return this.supervisor_mem_codeField;
            }
            set {
                this.supervisor_mem_codeField = value;
            }
        }
        
        public string preferred_language {
            get {
                return this.preferred_languageField;
            }
            set {
                this.preferred_languageField = value;
            }
        }
        
        public int feedback_count {
            get {
                return this.feedback_countField;
            }
            set {
                this.feedback_countField = value;
            }
        }
        
        public int feedback_rating_sum {
            get {
                return this.feedback_rating_sumField;
            }
            set {
                this.feedback_rating_sumField = value;
            }
        }
        
        public int feedback_bad_count {
            get {
                return this.feedback_bad_countField;
            }
            set {
                this.feedback_bad_countField = value;
            }
        }
        
        public int tg_customer_contract {
            get {
                return this.tg_customer_contractField;
            }
            set {
                this.tg_customer_contractField = value;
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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMMemberTypeLnk {
        
        private int lnk_idField;
        
        private string service_typeField;
        
        private string type_codeField;
        
        private int mem_codeField;
        
        private System.Nullable<int> user_profile_rec_idField;
        
        private System.DateTime last_updateField;
        
        public int lnk_id {
            get {
                return this.lnk_idField;
            }
            set {
                this.lnk_idField = value;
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
        
        public string type_code {
            get {
                return this.type_codeField;
            }
            set {
                this.type_codeField = value;
            }
        }
        
        public int mem_code {
            get {
                return this.mem_codeField;
            }
            set {
                this.mem_codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> user_profile_rec_id {
            get {
                return this.user_profile_rec_idField;
            }
            set {
                this.user_profile_rec_idField = value;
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
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMCompanyRegistryDictionary {
        
        private string keyNameField;
        
        private string publicDescriptionField;
        
        private string defaultValueField;
        
        private string dataTypeField;
        
        private string enumValuesField;
        
        private bool userEditableField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;
        
        public string KeyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }
        
        public string PublicDescription {
            get {
                return this.publicDescriptionField;
            }
            set {
                this.publicDescriptionField = value;
            }
        }
        
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        public string DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        
        public string EnumValues {
            get {
                return this.enumValuesField;
            }
            set {
                this.enumValuesField = value;
            }
        }
        
        public bool UserEditable {
            get {
                return this.userEditableField;
            }
            set {
                this.userEditableField = value;
            }
        }
        
        public System.DateTime Created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public System.DateTime Updated {
            get {
                return this.updatedField;
            }
            set {
                this.updatedField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMCompanyRegistry {
        
        private string compCodeField;
        
        private string keyNameField;
        
        private string regValueField;
        
        private System.Nullable<int> userMemCodeField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;
        
        public string CompCode {
            get {
                return this.compCodeField;
            }
            set {
                this.compCodeField = value;
            }
        }
        
        public string KeyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }
        
        public string RegValue {
            get {
                return this.regValueField;
            }
            set {
                this.regValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> UserMemCode {
            get {
                return this.userMemCodeField;
            }
            set {
                this.userMemCodeField = value;
            }
        }
        
        public System.DateTime Created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public System.DateTime Updated {
            get {
                return this.updatedField;
            }
            set {
                this.updatedField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMCompanyRegistryInfo {
        
        private WMCompanyRegistryDictionary[] registryDictionaryListField;
        
        private WMCompanyRegistry[] companyRegistryListField;
        
        public WMCompanyRegistryDictionary[] RegistryDictionaryList {
            get {
                return this.registryDictionaryListField;
            }
            set {
                this.registryDictionaryListField = value;
            }
        }
        
        public WMCompanyRegistry[] CompanyRegistryList {
            get {
                return this.companyRegistryListField;
            }
            set {
                this.companyRegistryListField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WMLoginCode {
        
        private string login_codeField;
        
        private string domainField;
        
        public string login_code {
            get {
                return this.login_codeField;
            }
            set {
                this.login_codeField = value;
            }
        }
        
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal UserLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TMClientLoginResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TMClientLoginResponse)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateWtdCompanyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal UpdateWtdCompanyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public WTDCompany Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WTDCompany)(this.results[0]));
            }
        }
    }
}
