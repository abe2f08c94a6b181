namespace TM.Server.WebService4 {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMRegistry {
        
        private string keyNameField;
        
        private string serverNameField;
        
        private string regValueField;
        
        private System.DateTime lastUpdateField;

        public WMRegistry() {
        }

        /// <remarks/>
        public string keyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }

        /// <remarks/>
        public string serverName {
            get {
                return this.serverNameField;
            }
            set {
                this.serverNameField = value;
            }
        }

        /// <remarks/>
        public string regValue {
            get {
                return this.regValueField;
            }
            set {
                this.regValueField = value;
            }
        }

        /// <remarks/>
        public System.DateTime lastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMSite {
        
        private string comp_codeField;
        
        private int site_noField;
        
        private string nameField;
        
        private string address_1Field;
        
        private string address_2Field;
        
        private string address_3Field;
        
        private string townField;
        
        private string countyField;
        
        private string post_codeField;
        
        private string countryField;
        
        private string phone_1Field;
        
        private string phone_2Field;
        
        private string faxField;
        
        private string emailField;
        
        private int contact_1Field;
        
        private string contact_1_descField;
        
        private int contact_2Field;
        
        private string contact_2_descField;
        
        private string account_centreField;
        
        private string cpc_holderField;

        private string cpc_holder_emailField;
        
        private string tg_account_codeField;
        
        private int parent_site_noField;
        
        private int area_rec_idField;
        
        private System.DateTime creation_dateField;
        
        private System.DateTime last_updateField;
        
        private WSDateTime dateOpenField;
        
        private WSDateTime dateCloseField;
        
        private bool deletedField;

        public WMSite() {
        }

        /// <remarks/>
        public string comp_code {
            get {
                return this.comp_codeField;
            }
            set {
                this.comp_codeField = value;
            }
        }

        /// <remarks/>
        public int site_no {
            get {
                return this.site_noField;
            }
            set {
                this.site_noField = value;
            }
        }

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string address_1 {
            get {
                return this.address_1Field;
            }
            set {
                this.address_1Field = value;
            }
        }

        /// <remarks/>
        public string address_2 {
            get {
                return this.address_2Field;
            }
            set {
                this.address_2Field = value;
            }
        }

        /// <remarks/>
        public string address_3 {
            get {
                return this.address_3Field;
            }
            set {
                this.address_3Field = value;
            }
        }

        /// <remarks/>
        public string town {
            get {
                return this.townField;
            }
            set {
                this.townField = value;
            }
        }

        /// <remarks/>
        public string county {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
            }
        }

        /// <remarks/>
        public string post_code {
            get {
                return this.post_codeField;
            }
            set {
                this.post_codeField = value;
            }
        }

        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }

        /// <remarks/>
        public string phone_1 {
            get {
                return this.phone_1Field;
            }
            set {
                this.phone_1Field = value;
            }
        }

        /// <remarks/>
        public string phone_2 {
            get {
                return this.phone_2Field;
            }
            set {
                this.phone_2Field = value;
            }
        }

        /// <remarks/>
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }

        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        /// <remarks/>
        public int contact_1 {
            get {
                return this.contact_1Field;
            }
            set {
                this.contact_1Field = value;
            }
        }

        /// <remarks/>
        public string contact_1_desc {
            get {
                return this.contact_1_descField;
            }
            set {
                this.contact_1_descField = value;
            }
        }

        /// <remarks/>
        public int contact_2 {
            get {
                return this.contact_2Field;
            }
            set {
                this.contact_2Field = value;
            }
        }

        /// <remarks/>
        public string contact_2_desc {
            get {
                return this.contact_2_descField;
            }
            set {
                this.contact_2_descField = value;
            }
        }

        /// <remarks/>
        public string account_centre {
            get {
                return this.account_centreField;
            }
            set {
                this.account_centreField = value;
            }
        }

        /// <remarks/>
        public string cpc_holder {
            get {
                return this.cpc_holderField;
            }
            set {
                this.cpc_holderField = value;
            }
        }

        /// <remarks/>
        public string cpc_holder_email {
            get {
                return this.cpc_holder_emailField;
            }
            set {
                this.cpc_holder_emailField = value;
            }
        }

        /// <remarks/>
        public string tg_account_code {
            get {
                return this.tg_account_codeField;
            }
            set {
                this.tg_account_codeField = value;
            }
        }

        /// <remarks/>
        public int parent_site_no {
            get {
                return this.parent_site_noField;
            }
            set {
                this.parent_site_noField = value;
            }
        }

        /// <remarks/>
        public int area_rec_id {
            get {
                return this.area_rec_idField;
            }
            set {
                this.area_rec_idField = value;
            }
        }

        /// <remarks/>
        public System.DateTime creation_date {
            get {
                return this.creation_dateField;
            }
            set {
                this.creation_dateField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
        
        /// <remarks/>
        public WSDateTime DateOpen {
            get {
                return this.dateOpenField;
            }
            set {
                this.dateOpenField = value;
            }
        }
        
        /// <remarks/>
        public WSDateTime DateClose {
            get {
                return this.dateCloseField;
            }
            set {
                this.dateCloseField = value;
            }
        }

        /// <remarks/>
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMSiteArea {
        
        private int recIdField;
        
        private string compCodeField;
        
        private string nameField;
        
        private int supervisorMemCodeField;
        
        private int regionRecIdField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;

        public WMSiteArea() {
        }

        /// <remarks/>
        public int recId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }

        /// <remarks/>
        public string compCode {
            get {
                return this.compCodeField;
            }
            set {
                this.compCodeField = value;
            }
        }

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public int supervisorMemCode {
            get {
                return this.supervisorMemCodeField;
            }
            set {
                this.supervisorMemCodeField = value;
            }
        }

        /// <remarks/>
        public int regionRecId {
            get {
                return this.regionRecIdField;
            }
            set {
                this.regionRecIdField = value;
            }
        }

        /// <remarks/>
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }

        /// <remarks/>
        public System.DateTime updated {
            get {
                return this.updatedField;
            }
            set {
                this.updatedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMSiteRegion {
        
        private int recIdField;
        
        private string compCodeField;
        
        private string nameField;
        
        private int supervisorMemCodeField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;

        public WMSiteRegion() {
        }

        /// <remarks/>
        public int recId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }

        /// <remarks/>
        public string compCode {
            get {
                return this.compCodeField;
            }
            set {
                this.compCodeField = value;
            }
        }

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public int supervisorMemCode {
            get {
                return this.supervisorMemCodeField;
            }
            set {
                this.supervisorMemCodeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }

        /// <remarks/>
        public System.DateTime updated {
            get {
                return this.updatedField;
            }
            set {
                this.updatedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMSubscription {
        
        private string comp_codeField;
        
        private string membership_statusField;
        
        private System.DateTime demo_expiryField;
        
        private int demo_lengthField;
        
        private System.DateTime membership_fromField;
        
        private System.DateTime membership_toField;
        
        private bool membership_on_stopField;

        private string service_codeField;

        private string country_codeField;
        
        private string service_typeField;
        
        private string service_nameField;
        
        private string service_product_nameField;
        
        private string site_urlField;
        
        private string support_telField;
        
        private string support_emailField;
        
        private System.DateTime last_updateField;

        public WMSubscription() {
        }

        /// <remarks/>
        public string comp_code {
            get {
                return this.comp_codeField;
            }
            set {
                this.comp_codeField = value;
            }
        }

        /// <remarks/>
        public string membership_status {
            get {
                return this.membership_statusField;
            }
            set {
                this.membership_statusField = value;
            }
        }

        /// <remarks/>
        public System.DateTime demo_expiry {
            get {
                return this.demo_expiryField;
            }
            set {
                this.demo_expiryField = value;
            }
        }

        /// <remarks/>
        public int demo_length {
            get {
                return this.demo_lengthField;
            }
            set {
                this.demo_lengthField = value;
            }
        }

        /// <remarks/>
        public System.DateTime membership_from {
            get {
                return this.membership_fromField;
            }
            set {
                this.membership_fromField = value;
            }
        }

        /// <remarks/>
        public System.DateTime membership_to {
            get {
                return this.membership_toField;
            }
            set {
                this.membership_toField = value;
            }
        }

        /// <remarks/>
        public bool membership_on_stop {
            get {
                return this.membership_on_stopField;
            }
            set {
                this.membership_on_stopField = value;
            }
        }

        /// <remarks/>
        public string service_code {
            get {
                return this.service_codeField;
            }
            set {
                this.service_codeField = value;
            }
        }

        /// <remarks/>
        public string country_code {
            get {
                return this.country_codeField;
            }
            set {
                this.country_codeField = value;
            }
        }

        /// <remarks/>
        public string service_type {
            get {
                return this.service_typeField;
            }
            set {
                this.service_typeField = value;
            }
        }

        /// <remarks/>
        public string service_name {
            get {
                return this.service_nameField;
            }
            set {
                this.service_nameField = value;
            }
        }

        /// <remarks/>
        public string service_product_name {
            get {
                return this.service_product_nameField;
            }
            set {
                this.service_product_nameField = value;
            }
        }

        /// <remarks/>
        public string site_url {
            get {
                return this.site_urlField;
            }
            set {
                this.site_urlField = value;
            }
        }

        /// <remarks/>
        public string support_tel {
            get {
                return this.support_telField;
            }
            set {
                this.support_telField = value;
            }
        }

        /// <remarks/>
        public string support_email {
            get {
                return this.support_emailField;
            }
            set {
                this.support_emailField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMUser {
        
        private WMMember memberField;
        
        private WMMemberTypeLnk memberTypeField;
        
        private WMLogin loginField;
        
        private WMWorkerOpts workerOptsField;
        
        private WTDSiteAccess[] siteAccessListField;

        public WMUser() {
        }

        /// <remarks/>
        public WMMember member {
            get {
                return this.memberField;
            }
            set {
                this.memberField = value;
            }
        }
        
        /// <remarks/>
        public WMMemberTypeLnk memberType {
            get {
                return this.memberTypeField;
            }
            set {
                this.memberTypeField = value;
            }
        }
        
        /// <remarks/>
        public WMLogin login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        /// <remarks/>
        public WMWorkerOpts workerOpts {
            get {
                return this.workerOptsField;
            }
            set {
                this.workerOptsField = value;
            }
        }

        /// <remarks/>
        public WTDSiteAccess[] siteAccessList {
            get {
                return this.siteAccessListField;
            }
            set {
                this.siteAccessListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMVisit {
        
        private int visit_idField;
        
        private string online_codeField;
        
        private string comp_letterField;
        
        private System.DateTime visit_dateField;
        
        private System.DateTime createdField;
        
        private int comp_idField;

        private string comp_nameField;

        public WMVisit() {
        }

        /// <remarks/>
        public int visit_id {
            get {
                return this.visit_idField;
            }
            set {
                this.visit_idField = value;
            }
        }

        /// <remarks/>
        public string online_code {
            get {
                return this.online_codeField;
            }
            set {
                this.online_codeField = value;
            }
        }

        /// <remarks/>
        public string comp_letter {
            get {
                return this.comp_letterField;
            }
            set {
                this.comp_letterField = value;
            }
        }

        /// <remarks/>
        public System.DateTime visit_date {
            get {
                return this.visit_dateField;
            }
            set {
                this.visit_dateField = value;
            }
        }

        /// <remarks/>
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }

        /// <remarks/>
        public int comp_id {
            get {
                return this.comp_idField;
            }
            set {
                this.comp_idField = value;
            }
        }

        /// <remarks/>
        public string comp_name {
            get {
                return this.comp_nameField;
            }
            set {
                this.comp_nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMVisitLog {
        
        private int idField;
        
        private string online_codeField;
        
        private string comp_letterField;
        
        private int comp_idField;
        
        private int people_idField;
        
        private System.DateTime at_date_timeField;
        
        private string descriptField;

        public WMVisitLog() {
        }

        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string online_code {
            get {
                return this.online_codeField;
            }
            set {
                this.online_codeField = value;
            }
        }

        /// <remarks/>
        public string comp_letter {
            get {
                return this.comp_letterField;
            }
            set {
                this.comp_letterField = value;
            }
        }

        /// <remarks/>
        public int comp_id {
            get {
                return this.comp_idField;
            }
            set {
                this.comp_idField = value;
            }
        }

        /// <remarks/>
        public int people_id {
            get {
                return this.people_idField;
            }
            set {
                this.people_idField = value;
            }
        }

        /// <remarks/>
        public System.DateTime at_date_time {
            get {
                return this.at_date_timeField;
            }
            set {
                this.at_date_timeField = value;
            }
        }

        /// <remarks/>
        public string descript {
            get {
                return this.descriptField;
            }
            set {
                this.descriptField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMVisitPeople {
        
        private int idField;
        
        private string online_codeField;
        
        private string comp_letterField;
        
        private int comp_idField;
        
        private string nameField;
        
        private bool deletedField;

        private System.DateTime last_updateField;

        public WMVisitPeople() {
        }

        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string online_code {
            get {
                return this.online_codeField;
            }
            set {
                this.online_codeField = value;
            }
        }

        /// <remarks/>
        public string comp_letter {
            get {
                return this.comp_letterField;
            }
            set {
                this.comp_letterField = value;
            }
        }

        /// <remarks/>
        public int comp_id {
            get {
                return this.comp_idField;
            }
            set {
                this.comp_idField = value;
            }
        }

        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMWorkerOpts {
        
        private string userField;
        
        private string domainField;
        
        private string online_codeField;
        
        private string comp_letterField;
        
        private System.DateTime last_accessedField;
        
        private long access_rightsField;
        
        private string timezoneField;
        
        private string preferred_distance_unitField;
        
        private bool admin_overview_enabledField;
        
        private bool chart_admin_rightsField;
        
        private bool chart_any_vehicleField;
        
        private bool chart_any_workerField;
        
        private int worker_mem_codeField;
        
        private System.DateTime last_updateField;

        public WMWorkerOpts() {
        }

        /// <remarks/>
        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }

        /// <remarks/>
        public string online_code {
            get {
                return this.online_codeField;
            }
            set {
                this.online_codeField = value;
            }
        }

        /// <remarks/>
        public string comp_letter {
            get {
                return this.comp_letterField;
            }
            set {
                this.comp_letterField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_accessed {
            get {
                return this.last_accessedField;
            }
            set {
                this.last_accessedField = value;
            }
        }

        /// <remarks/>
        public long access_rights {
            get {
                return this.access_rightsField;
            }
            set {
                this.access_rightsField = value;
            }
        }

        /// <remarks/>
        public string timezone {
            get {
                return this.timezoneField;
            }
            set {
                this.timezoneField = value;
            }
        }

        /// <remarks/>
        public string preferred_distance_unit {
            get {
                return this.preferred_distance_unitField;
            }
            set {
                this.preferred_distance_unitField = value;
            }
        }

        /// <remarks/>
        public bool admin_overview_enabled {
            get {
                return this.admin_overview_enabledField;
            }
            set {
                this.admin_overview_enabledField = value;
            }
        }

        /// <remarks/>
        public bool chart_admin_rights {
            get {
                return this.chart_admin_rightsField;
            }
            set {
                this.chart_admin_rightsField = value;
            }
        }

        /// <remarks/>
        public bool chart_any_vehicle {
            get {
                return this.chart_any_vehicleField;
            }
            set {
                this.chart_any_vehicleField = value;
            }
        }

        /// <remarks/>
        public bool chart_any_worker {
            get {
                return this.chart_any_workerField;
            }
            set {
                this.chart_any_workerField = value;
            }
        }

        /// <remarks/>
        public int worker_mem_code {
            get {
                return this.worker_mem_codeField;
            }
            set {
                this.worker_mem_codeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMWorkerOptsUser {
        
        private string userField;

        private string domainField;

        public WMWorkerOptsUser() {
        }

        /// <remarks/>
        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WSBool {
        
        private bool valueSetField;
        
        private System.Nullable<bool> dataValueField;

        public WSBool() {
        }

        /// <remarks/>
        public bool ValueSet {
            get {
                return this.valueSetField;
            }
            set {
                this.valueSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> DataValue {
            get {
                return this.dataValueField;
            }
            set {
                this.dataValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WSDateTime {
        
        private bool valueSetField;
        
        private System.Nullable<System.DateTime> dataValueField;

        public WSDateTime() {
        }

        /// <remarks/>
        public bool ValueSet {
            get {
                return this.valueSetField;
            }
            set {
                this.valueSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DataValue {
            get {
                return this.dataValueField;
            }
            set {
                this.dataValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WSInt {
        
        private bool valueSetField;
        
        private System.Nullable<int> dataValueField;

        public WSInt() {
        }

        /// <remarks/>
        public bool ValueSet {
            get {
                return this.valueSetField;
            }
            set {
                this.valueSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> DataValue {
            get {
                return this.dataValueField;
            }
            set {
                this.dataValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WSString {
        
        private bool valueSetField;
        
        private string dataValueField;

        public WSString() {
        }

        /// <remarks/>
        public bool ValueSet {
            get {
                return this.valueSetField;
            }
            set {
                this.valueSetField = value;
            }
        }
        
        /// <remarks/>
        public string DataValue {
            get {
                return this.dataValueField;
            }
            set {
                this.dataValueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WTDCompany {
        
        private string comp_codeField;
        
        private string comp_letterField;
        
        private int night_hours_agreementField;
        
        private short rpField;
        
        private System.DateTime rp_fixed_dateField;
        
        private bool chart_locationField;
        
        private EVehRule default_veh_ruleField;
        
        private bool set_chart_mode_misues_infringeField;
        
        private EEmployMapOptions default_employ_mapField;
        
        private bool prompt_employ_mapField;

        private System.DateTime last_updateField;

        public WTDCompany() {
        }

        /// <remarks/>
        public string comp_code {
            get {
                return this.comp_codeField;
            }
            set {
                this.comp_codeField = value;
            }
        }

        /// <remarks/>
        public string comp_letter {
            get {
                return this.comp_letterField;
            }
            set {
                this.comp_letterField = value;
            }
        }

        /// <remarks/>
        public int night_hours_agreement {
            get {
                return this.night_hours_agreementField;
            }
            set {
                this.night_hours_agreementField = value;
            }
        }

        /// <remarks/>
        public short rp {
            get {
                return this.rpField;
            }
            set {
                this.rpField = value;
            }
        }

        /// <remarks/>
        public System.DateTime rp_fixed_date {
            get {
                return this.rp_fixed_dateField;
            }
            set {
                this.rp_fixed_dateField = value;
            }
        }

        /// <remarks/>
        public bool chart_location {
            get {
                return this.chart_locationField;
            }
            set {
                this.chart_locationField = value;
            }
        }

        /// <remarks/>
        public EVehRule default_veh_rule {
            get {
                return this.default_veh_ruleField;
            }
            set {
                this.default_veh_ruleField = value;
            }
        }

        /// <remarks/>
        public bool set_chart_mode_misues_infringe {
            get {
                return this.set_chart_mode_misues_infringeField;
            }
            set {
                this.set_chart_mode_misues_infringeField = value;
            }
        }

        /// <remarks/>
        public EEmployMapOptions default_employ_map {
            get {
                return this.default_employ_mapField;
            }
            set {
                this.default_employ_mapField = value;
            }
        }

        /// <remarks/>
        public bool prompt_employ_map {
            get {
                return this.prompt_employ_mapField;
            }
            set {
                this.prompt_employ_mapField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WTDSiteAccess {
        
        private string login_codeField;
        
        private string domainField;
        
        private int mem_codeField;
        
        private string comp_codeField;
        
        private int site_noField;

        private System.DateTime createdField;

        public WTDSiteAccess() {
        }

        /// <remarks/>
        public string login_code {
            get {
                return this.login_codeField;
            }
            set {
                this.login_codeField = value;
            }
        }

        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }

        /// <remarks/>
        public int mem_code {
            get {
                return this.mem_codeField;
            }
            set {
                this.mem_codeField = value;
            }
        }

        /// <remarks/>
        public string comp_code {
            get {
                return this.comp_codeField;
            }
            set {
                this.comp_codeField = value;
            }
        }

        /// <remarks/>
        public int site_no {
            get {
                return this.site_noField;
            }
            set {
                this.site_noField = value;
            }
        }

        /// <remarks/>
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WTDTime {
        
        private int rec_idField;
        
        private int mem_codeField;
        
        private System.DateTime tField;
        
        private string actField;
        
        private EWtdMethods methodField;
        
        private System.DateTime last_updateField;
        
        private string place_nameField;

        private bool added_by_externalField;

        public WTDTime() {
        }

        /// <remarks/>
        public int rec_id {
            get {
                return this.rec_idField;
            }
            set {
                this.rec_idField = value;
            }
        }

        /// <remarks/>
        public int mem_code {
            get {
                return this.mem_codeField;
            }
            set {
                this.mem_codeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime t {
            get {
                return this.tField;
            }
            set {
                this.tField = value;
            }
        }

        /// <remarks/>
        public string act {
            get {
                return this.actField;
            }
            set {
                this.actField = value;
            }
        }

        /// <remarks/>
        public EWtdMethods method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }

        /// <remarks/>
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
        
        /// <remarks/>
        public string place_name {
            get {
                return this.place_nameField;
            }
            set {
                this.place_nameField = value;
            }
        }

        /// <remarks/>
        public bool added_by_external {
            get {
                return this.added_by_externalField;
            }
            set {
                this.added_by_externalField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WTDTimeQueueCount {
        
        private System.DateTime dayField;
        
        private int countField;

        public WTDTimeQueueCount() {
        }

        /// <remarks/>
        public System.DateTime Day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
}
