// SOAP data types that the proxies and their callers use and no file held, in the form wsdl.exe
// generates, with the members the callers use.
namespace TM.Server.WebService4 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ValnenixVUDevice {
        
        private int recIdField;
        
        private string compCodeField;
        
        private string serialNoField;
        
        private string productNameField;
        
        private string firmwareVersionField;
        
        private System.DateTime buildDateField;
        
        private string timezoneField;
        
        private bool driverCardField;
        
        private bool vdoAdditionalField;
        
        private System.DateTime lastSeenField;
        
        private int lastClientIdField;
        
        private int cardUploadCountField;
        
        private int vehUploadCountField;
        
        private int vdoUploadCountField;
        
        private System.DateTime createdField;
        
        private System.DateTime lastUpdateField;
        
        private ValnenixVUDeviceDownloadOpts[] downloadOptsListField;
        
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
        public string serialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        /// <remarks/>
        public string productName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        /// <remarks/>
        public string firmwareVersion {
            get {
                return this.firmwareVersionField;
            }
            set {
                this.firmwareVersionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime buildDate {
            get {
                return this.buildDateField;
            }
            set {
                this.buildDateField = value;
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
        public bool driverCard {
            get {
                return this.driverCardField;
            }
            set {
                this.driverCardField = value;
            }
        }
        
        /// <remarks/>
        public bool vdoAdditional {
            get {
                return this.vdoAdditionalField;
            }
            set {
                this.vdoAdditionalField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime lastSeen {
            get {
                return this.lastSeenField;
            }
            set {
                this.lastSeenField = value;
            }
        }
        
        /// <remarks/>
        public int lastClientId {
            get {
                return this.lastClientIdField;
            }
            set {
                this.lastClientIdField = value;
            }
        }
        
        /// <remarks/>
        public int cardUploadCount {
            get {
                return this.cardUploadCountField;
            }
            set {
                this.cardUploadCountField = value;
            }
        }
        
        /// <remarks/>
        public int vehUploadCount {
            get {
                return this.vehUploadCountField;
            }
            set {
                this.vehUploadCountField = value;
            }
        }
        
        /// <remarks/>
        public int vdoUploadCount {
            get {
                return this.vdoUploadCountField;
            }
            set {
                this.vdoUploadCountField = value;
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
        public System.DateTime lastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
            }
        }
        
        /// <remarks/>
        public ValnenixVUDeviceDownloadOpts[] downloadOptsList {
            get {
                return this.downloadOptsListField;
            }
            set {
                this.downloadOptsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ValnenixVUDeviceDownloadOpts {
        
        private string downloadTypeField;
        
        private bool overviewField;
        
        private int activitiesField;
        
        private bool eventsFaultsField;
        
        private bool speedField;
        
        private bool technicalField;
        
        private System.DateTime lastUpdateField;
        
        /// <remarks/>
        public string downloadType {
            get {
                return this.downloadTypeField;
            }
            set {
                this.downloadTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool overview {
            get {
                return this.overviewField;
            }
            set {
                this.overviewField = value;
            }
        }
        
        /// <remarks/>
        public int activities {
            get {
                return this.activitiesField;
            }
            set {
                this.activitiesField = value;
            }
        }
        
        /// <remarks/>
        public bool eventsFaults {
            get {
                return this.eventsFaultsField;
            }
            set {
                this.eventsFaultsField = value;
            }
        }
        
        /// <remarks/>
        public bool speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        /// <remarks/>
        public bool technical {
            get {
                return this.technicalField;
            }
            set {
                this.technicalField = value;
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGCustomerContract {
        
        private int recIdField;
        
        private string compCodeField;
        
        private string nameField;
        
        private int sectorRecIdField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;
        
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
        public int sectorRecId {
            get {
                return this.sectorRecIdField;
            }
            set {
                this.sectorRecIdField = value;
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGClientSyncLog {
        
        private int recIdField;
        
        /// <remarks/>
        public int recId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGClientSyncLogDetail {
        
        private int syncRecIdField;
        
        private string itemField;
        
        private int secsField;
        
        private System.DateTime createdField;
        
        private int clientUpdateCountField;
        
        private int clientDeleteCountField;
        
        private int clientMissingCountField;
        
        private int serverUpdateCountField;
        
        private int serverDeleteCountField;
        
        /// <remarks/>
        public int syncRecId {
            get {
                return this.syncRecIdField;
            }
            set {
                this.syncRecIdField = value;
            }
        }
        
        /// <remarks/>
        public string item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public int secs {
            get {
                return this.secsField;
            }
            set {
                this.secsField = value;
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
        public int clientUpdateCount {
            get {
                return this.clientUpdateCountField;
            }
            set {
                this.clientUpdateCountField = value;
            }
        }
        
        /// <remarks/>
        public int clientDeleteCount {
            get {
                return this.clientDeleteCountField;
            }
            set {
                this.clientDeleteCountField = value;
            }
        }
        
        /// <remarks/>
        public int clientMissingCount {
            get {
                return this.clientMissingCountField;
            }
            set {
                this.clientMissingCountField = value;
            }
        }
        
        /// <remarks/>
        public int serverUpdateCount {
            get {
                return this.serverUpdateCountField;
            }
            set {
                this.serverUpdateCountField = value;
            }
        }
        
        /// <remarks/>
        public int serverDeleteCount {
            get {
                return this.serverDeleteCountField;
            }
            set {
                this.serverDeleteCountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGDrivePeriod : ValueType {
        
        private System.DateTime tFromField;
        
        private System.DateTime tToField;
        
        private string vehCodeField;
        
        /// <remarks/>
        public System.DateTime tFrom {
            get {
                return this.tFromField;
            }
            set {
                this.tFromField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime tTo {
            get {
                return this.tToField;
            }
            set {
                this.tToField = value;
            }
        }
        
        /// <remarks/>
        public string vehCode {
            get {
                return this.vehCodeField;
            }
            set {
                this.vehCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EDataSource {
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        card_reader,
        
        /// <remarks/>
        scanner,
        
        /// <remarks/>
        file,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ECardType {
        
        /// <remarks/>
        Driver,
        
        /// <remarks/>
        Vehicle,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EExceptLevel {
        
        /// <remarks/>
        info,
        
        /// <remarks/>
        warning,
        
        /// <remarks/>
        error,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EVehRule {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        ec_hgv,
        
        /// <remarks/>
        ec_psv,
        
        /// <remarks/>
        uk_domestic,
        
        /// <remarks/>
        uk_domestic_psv,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EWtdMethods {
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        dotnet,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EEmployMapOptions {
        
        /// <remarks/>
        all,
        
        /// <remarks/>
        vehicle_match,
        
        /// <remarks/>
        last_day,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EEmployeeType {
        
        /// <remarks/>
        NotDefined,
        
        /// <remarks/>
        Employee,
        
        /// <remarks/>
        SelfEmployed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ELeaveMethod {
        
        /// <remarks/>
        InformalCaptureAmend,
        
        /// <remarks/>
        eLeaveMethodCompCentre,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EPlanState {
        
        /// <remarks/>
        Planned,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EChartActivity {
        
        /// <remarks/>
        Start,
        
        /// <remarks/>
        End,
        
        /// <remarks/>
        Available,
        
        /// <remarks/>
        Driving,
        
        /// <remarks/>
        Rest,
        
        /// <remarks/>
        Work,
        
        /// <remarks/>
        CardIn,
        
        /// <remarks/>
        CardOut,
        
        /// <remarks/>
        Other,
        
        /// <remarks/>
        Transfer,
        
        /// <remarks/>
        VEHICLE_SWAP,
        
        /// <remarks/>
        START_VEHICLE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EAuthorType {
        
        /// <remarks/>
        EUser,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WMMemberFeedback {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TMVersionUpdate {
    }
}
