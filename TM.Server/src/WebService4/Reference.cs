namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Web.Services.Protocols;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGImage {
        
        private int rridField;
        
        private string fileFormatField;
        
        private byte[] fileDataField;
        
        private System.DateTime timeScanField;
        
        /// <remarks/>
        public int rrid {
            get {
                return this.rridField;
            }
            set {
                this.rridField = value;
            }
        }
        
        /// <remarks/>
        public string fileFormat {
            get {
                return this.fileFormatField;
            }
            set {
                this.fileFormatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] fileData {
            get {
                return this.fileDataField;
            }
            set {
                this.fileDataField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime timeScan {
            get {
                return this.timeScanField;
            }
            set {
                this.timeScanField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGInfringe {
        
        private long codeField;
        
        private string internal_codeField;
        
        private string descriptField;
        
        private string detailed_descriptField;
        
        private System.DateTime lastUpdateField;
        
        /// <remarks/>
        public long code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string internal_code {
            get {
                return this.internal_codeField;
            }
            set {
                this.internal_codeField = value;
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
        
        /// <remarks/>
        public string detailed_descript {
            get {
                return this.detailed_descriptField;
            }
            set {
                this.detailed_descriptField = value;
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
    public partial class TGInfringeCollection {
        
        private int countField;
        
        private TGInfringe[] infringe_listField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public TGInfringe[] infringe_list {
            get {
                return this.infringe_listField;
            }
            set {
                this.infringe_listField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGInfringeCollectionMl {
        
        private int countField;
        
        private TGInfringeMl[] infringe_listField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public TGInfringeMl[] infringe_list {
            get {
                return this.infringe_listField;
            }
            set {
                this.infringe_listField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGInfringeMl {
        
        private string lanField;
        
        private long codeField;
        
        private string internal_codeField;
        
        private string descriptField;
        
        private string detailed_descriptField;
        
        private System.DateTime lastUpdateField;
        
        /// <remarks/>
        public string lan {
            get {
                return this.lanField;
            }
            set {
                this.lanField = value;
            }
        }
        
        /// <remarks/>
        public long code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string internal_code {
            get {
                return this.internal_codeField;
            }
            set {
                this.internal_codeField = value;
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
        
        /// <remarks/>
        public string detailed_descript {
            get {
                return this.detailed_descriptField;
            }
            set {
                this.detailed_descriptField = value;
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
    public partial class TGLeave {
        
        private int leave_idField;
        
        private int mem_codeField;
        
        private string leave_typeField;
        
        private System.DateTime on_dateField;
        
        private string leave_commentField;
        
        private float durationField;
        
        private System.DateTime createdField;
        
        private System.DateTime last_updateField;
        
        private ELeaveMethod methodField;
        
        /// <remarks/>
        public int leave_id {
            get {
                return this.leave_idField;
            }
            set {
                this.leave_idField = value;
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
        public string leave_type {
            get {
                return this.leave_typeField;
            }
            set {
                this.leave_typeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime on_date {
            get {
                return this.on_dateField;
            }
            set {
                this.on_dateField = value;
            }
        }
        
        /// <remarks/>
        public string leave_comment {
            get {
                return this.leave_commentField;
            }
            set {
                this.leave_commentField = value;
            }
        }
        
        /// <remarks/>
        public float duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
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
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
        
        /// <remarks/>
        public ELeaveMethod method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGLeaveCollection {
        
        private int countField;
        
        private TGLeave[] leave_listField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public TGLeave[] leave_list {
            get {
                return this.leave_listField;
            }
            set {
                this.leave_listField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGMarketSector {
        
        private int recIdField;
        
        private string compCodeField;
        
        private string nameField;
        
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
    public partial class TGStory {
        
        private long recIDField;
        
        private int memCodeField;
        
        private string recTypeField;
        
        private System.DateTime atTimeDateField;
        
        private long origIDField;
        
        private string vehCodeField;
        
        private string c0Field;
        
        private short c1Field;
        
        private short c2Field;
        
        private short c3Field;
        
        private short c4Field;
        
        private string c5Field;
        
        private int c6Field;
        
        private string c7Field;
        
        private int c8Field;
        
        private string c9Field;
        
        private int onDutyField;
        
        private int agencyCodeField;
        
        private int flStoryField;
        
        private int rrJobField;
        
        private int odoField;
        
        /// <remarks/>
        public long recID {
            get {
                return this.recIDField;
            }
            set {
                this.recIDField = value;
            }
        }
        
        /// <remarks/>
        public int memCode {
            get {
                return this.memCodeField;
            }
            set {
                this.memCodeField = value;
            }
        }
        
        /// <remarks/>
        public string recType {
            get {
                return this.recTypeField;
            }
            set {
                this.recTypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime atTimeDate {
            get {
                return this.atTimeDateField;
            }
            set {
                this.atTimeDateField = value;
            }
        }
        
        /// <remarks/>
        public long origID {
            get {
                return this.origIDField;
            }
            set {
                this.origIDField = value;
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
        
        /// <remarks/>
        public string c0 {
            get {
                return this.c0Field;
            }
            set {
                this.c0Field = value;
            }
        }
        
        /// <remarks/>
        public short c1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        /// <remarks/>
        public short c2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        /// <remarks/>
        public short c3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        /// <remarks/>
        public short c4 {
            get {
                return this.c4Field;
            }
            set {
                this.c4Field = value;
            }
        }
        
        /// <remarks/>
        public string c5 {
            get {
                return this.c5Field;
            }
            set {
                this.c5Field = value;
            }
        }
        
        /// <remarks/>
        public int c6 {
            get {
                return this.c6Field;
            }
            set {
                this.c6Field = value;
            }
        }
        
        /// <remarks/>
        public string c7 {
            get {
                return this.c7Field;
            }
            set {
                this.c7Field = value;
            }
        }
        
        /// <remarks/>
        public int c8 {
            get {
                return this.c8Field;
            }
            set {
                this.c8Field = value;
            }
        }
        
        /// <remarks/>
        public string c9 {
            get {
                return this.c9Field;
            }
            set {
                this.c9Field = value;
            }
        }
        
        /// <remarks/>
        public int onDuty {
            get {
                return this.onDutyField;
            }
            set {
                this.onDutyField = value;
            }
        }
        
        /// <remarks/>
        public int agencyCode {
            get {
                return this.agencyCodeField;
            }
            set {
                this.agencyCodeField = value;
            }
        }
        
        /// <remarks/>
        public int flStory {
            get {
                return this.flStoryField;
            }
            set {
                this.flStoryField = value;
            }
        }
        
        /// <remarks/>
        public int rrJob {
            get {
                return this.rrJobField;
            }
            set {
                this.rrJobField = value;
            }
        }
        
        /// <remarks/>
        public int odo {
            get {
                return this.odoField;
            }
            set {
                this.odoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGStoryCollection {
        
        private int countField;
        
        private TGStory[] story_listField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public TGStory[] story_list {
            get {
                return this.story_listField;
            }
            set {
                this.story_listField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGStorySummary {
        
        private int memCodeField;
        
        private string recTypeField;
        
        private string periodField;
        
        private System.DateTime atTimeDateField;
        
        private int s0Field;
        
        private int s1Field;
        
        private int s2Field;
        
        private int s3Field;
        
        private int s4Field;
        
        private int s5Field;
        
        private int s6Field;
        
        private int s7Field;
        
        private int s8Field;
        
        private int s9Field;
        
        /// <remarks/>
        public int memCode {
            get {
                return this.memCodeField;
            }
            set {
                this.memCodeField = value;
            }
        }
        
        /// <remarks/>
        public string recType {
            get {
                return this.recTypeField;
            }
            set {
                this.recTypeField = value;
            }
        }
        
        /// <remarks/>
        public string period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime atTimeDate {
            get {
                return this.atTimeDateField;
            }
            set {
                this.atTimeDateField = value;
            }
        }
        
        /// <remarks/>
        public int s0 {
            get {
                return this.s0Field;
            }
            set {
                this.s0Field = value;
            }
        }
        
        /// <remarks/>
        public int s1 {
            get {
                return this.s1Field;
            }
            set {
                this.s1Field = value;
            }
        }
        
        /// <remarks/>
        public int s2 {
            get {
                return this.s2Field;
            }
            set {
                this.s2Field = value;
            }
        }
        
        /// <remarks/>
        public int s3 {
            get {
                return this.s3Field;
            }
            set {
                this.s3Field = value;
            }
        }
        
        /// <remarks/>
        public int s4 {
            get {
                return this.s4Field;
            }
            set {
                this.s4Field = value;
            }
        }
        
        /// <remarks/>
        public int s5 {
            get {
                return this.s5Field;
            }
            set {
                this.s5Field = value;
            }
        }
        
        /// <remarks/>
        public int s6 {
            get {
                return this.s6Field;
            }
            set {
                this.s6Field = value;
            }
        }
        
        /// <remarks/>
        public int s7 {
            get {
                return this.s7Field;
            }
            set {
                this.s7Field = value;
            }
        }
        
        /// <remarks/>
        public int s8 {
            get {
                return this.s8Field;
            }
            set {
                this.s8Field = value;
            }
        }
        
        /// <remarks/>
        public int s9 {
            get {
                return this.s9Field;
            }
            set {
                this.s9Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGStorySummaryCollection {
        
        private int countField;
        
        private TGStorySummary[] story_sum_listField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public TGStorySummary[] story_sum_list {
            get {
                return this.story_sum_listField;
            }
            set {
                this.story_sum_listField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGTachoPlan {
        
        private int memCodeField;
        
        private System.DateTime tField;
        
        private EPlanState stateField;
        
        private int plannerMemCodeField;
        
        private string plannerCommentField;
        
        private long tgCardImgField;
        
        private int siteNoField;
        
        private System.DateTime createdField;
        
        private System.DateTime arrivedField;
        
        /// <remarks/>
        public int memCode {
            get {
                return this.memCodeField;
            }
            set {
                this.memCodeField = value;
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
        public EPlanState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public int plannerMemCode {
            get {
                return this.plannerMemCodeField;
            }
            set {
                this.plannerMemCodeField = value;
            }
        }
        
        /// <remarks/>
        public string plannerComment {
            get {
                return this.plannerCommentField;
            }
            set {
                this.plannerCommentField = value;
            }
        }
        
        /// <remarks/>
        public long tgCardImg {
            get {
                return this.tgCardImgField;
            }
            set {
                this.tgCardImgField = value;
            }
        }
        
        /// <remarks/>
        public int siteNo {
            get {
                return this.siteNoField;
            }
            set {
                this.siteNoField = value;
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
        public System.DateTime arrived {
            get {
                return this.arrivedField;
            }
            set {
                this.arrivedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGVehicle {
        
        private int veh_rtidField;
        
        private string veh_codeField;
        
        private string comp_codeField;
        
        private short reg_nationField;
        
        private string reg_noField;
        
        private string descriptField;
        
        private string fleet_noField;
        
        private string makeField;
        
        private string modelField;
        
        private int site_noField;
        
        private string owner_typeField;
        
        private string veh_typeField;
        
        private string colourField;
        
        private string odometer_typeField;
        
        private string date_startedField;
        
        private string date_leftField;
        
        private string tax_dateField;
        
        private string mot_dateField;
        
        private string inspection_dateField;
        
        private string service_dateField;
        
        private string antifreeze_dateField;
        
        private string tacho_recal_dateField;
        
        private string tacho_2_year_checkField;
        
        private string engine_noField;
        
        private string chassis_noField;
        
        private string ignition_keyField;
        
        private string tacho_unit_last_readField;
        
        private string vinField;
        
        private System.DateTime createdField;
        
        private System.DateTime last_updateField;
        
        private string tacho_mediaField;
        
        private string hiddenField;
        
        private EVehRule vehRuleField;
        
        private bool hasBeenAnalogueField;

        private System.Nullable<System.DateTime> lastTyreCheckDateField;

        private System.Nullable<System.DateTime> lolerCheckField;

        private WSDateTime tachoDigitalConvertDateField;
        
        /// <remarks/>
        public int veh_rtid {
            get {
                return this.veh_rtidField;
            }
            set {
                this.veh_rtidField = value;
            }
        }
        
        /// <remarks/>
        public string veh_code {
            get {
                return this.veh_codeField;
            }
            set {
                this.veh_codeField = value;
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
        public short reg_nation {
            get {
                return this.reg_nationField;
            }
            set {
                this.reg_nationField = value;
            }
        }
        
        /// <remarks/>
        public string reg_no {
            get {
                return this.reg_noField;
            }
            set {
                this.reg_noField = value;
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
        
        /// <remarks/>
        public string fleet_no {
            get {
                return this.fleet_noField;
            }
            set {
                this.fleet_noField = value;
            }
        }
        
        /// <remarks/>
        public string make {
            get {
                return this.makeField;
            }
            set {
                this.makeField = value;
            }
        }
        
        /// <remarks/>
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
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
        public string owner_type {
            get {
                return this.owner_typeField;
            }
            set {
                this.owner_typeField = value;
            }
        }
        
        /// <remarks/>
        public string veh_type {
            get {
                return this.veh_typeField;
            }
            set {
                this.veh_typeField = value;
            }
        }
        
        /// <remarks/>
        public string colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        /// <remarks/>
        public string odometer_type {
            get {
                return this.odometer_typeField;
            }
            set {
                this.odometer_typeField = value;
            }
        }
        
        /// <remarks/>
        public string date_started {
            get {
                return this.date_startedField;
            }
            set {
                this.date_startedField = value;
            }
        }
        
        /// <remarks/>
        public string date_left {
            get {
                return this.date_leftField;
            }
            set {
                this.date_leftField = value;
            }
        }
        
        /// <remarks/>
        public string tax_date {
            get {
                return this.tax_dateField;
            }
            set {
                this.tax_dateField = value;
            }
        }
        
        /// <remarks/>
        public string mot_date {
            get {
                return this.mot_dateField;
            }
            set {
                this.mot_dateField = value;
            }
        }
        
        /// <remarks/>
        public string inspection_date {
            get {
                return this.inspection_dateField;
            }
            set {
                this.inspection_dateField = value;
            }
        }
        
        /// <remarks/>
        public string service_date {
            get {
                return this.service_dateField;
            }
            set {
                this.service_dateField = value;
            }
        }
        
        /// <remarks/>
        public string antifreeze_date {
            get {
                return this.antifreeze_dateField;
            }
            set {
                this.antifreeze_dateField = value;
            }
        }
        
        /// <remarks/>
        public string tacho_recal_date {
            get {
                return this.tacho_recal_dateField;
            }
            set {
                this.tacho_recal_dateField = value;
            }
        }
        
        /// <remarks/>
        public string tacho_2_year_check {
            get {
                return this.tacho_2_year_checkField;
            }
            set {
                this.tacho_2_year_checkField = value;
            }
        }
        
        /// <remarks/>
        public string engine_no {
            get {
                return this.engine_noField;
            }
            set {
                this.engine_noField = value;
            }
        }
        
        /// <remarks/>
        public string chassis_no {
            get {
                return this.chassis_noField;
            }
            set {
                this.chassis_noField = value;
            }
        }
        
        /// <remarks/>
        public string ignition_key {
            get {
                return this.ignition_keyField;
            }
            set {
                this.ignition_keyField = value;
            }
        }
        
        /// <remarks/>
        public string tacho_unit_last_read {
            get {
                return this.tacho_unit_last_readField;
            }
            set {
                this.tacho_unit_last_readField = value;
            }
        }
        
        /// <remarks/>
        public string vin {
            get {
                return this.vinField;
            }
            set {
                this.vinField = value;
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
        public System.DateTime last_update {
            get {
                return this.last_updateField;
            }
            set {
                this.last_updateField = value;
            }
        }
        
        /// <remarks/>
        public string tacho_media {
            get {
                return this.tacho_mediaField;
            }
            set {
                this.tacho_mediaField = value;
            }
        }
        
        /// <remarks/>
        public string hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
            }
        }
        
        /// <remarks/>
        public EVehRule vehRule {
            get {
                return this.vehRuleField;
            }
            set {
                this.vehRuleField = value;
            }
        }
        
        /// <remarks/>
        public bool hasBeenAnalogue {
            get {
                return this.hasBeenAnalogueField;
            }
            set {
                this.hasBeenAnalogueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LastTyreCheckDate {
            get {
                return this.lastTyreCheckDateField;
            }
            set {
                this.lastTyreCheckDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LolerCheck {
            get {
                return this.lolerCheckField;
            }
            set {
                this.lolerCheckField = value;
            }
        }
        
        /// <remarks/>
        public WSDateTime TachoDigitalConvertDate {
            get {
                return this.tachoDigitalConvertDateField;
            }
            set {
                this.tachoDigitalConvertDateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGVehicleCollection {
        
        private int countField;
        
        private TGVehicle[] vehiclesField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public TGVehicle[] vehicles {
            get {
                return this.vehiclesField;
            }
            set {
                this.vehiclesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGWorkerCalendarDay {
        
        private bool employedField;
        
        private string employedSourceField;
        
        private string employedLogicField;
        
        private int memberCodeField;
        
        private System.DateTime dayField;
        
        private TGStorySummary storySummaryField;
        
        private TGStory[] storyListField;
        
        private TGComment[] commentListField;
        
        private TGLeave[] leaveListField;
        
        private WTDTime[] wTDTimeQueuedListField;
        
        /// <remarks/>
        public bool Employed {
            get {
                return this.employedField;
            }
            set {
                this.employedField = value;
            }
        }
        
        /// <remarks/>
        public string EmployedSource {
            get {
                return this.employedSourceField;
            }
            set {
                this.employedSourceField = value;
            }
        }
        
        /// <remarks/>
        public string EmployedLogic {
            get {
                return this.employedLogicField;
            }
            set {
                this.employedLogicField = value;
            }
        }
        
        /// <remarks/>
        public int MemberCode {
            get {
                return this.memberCodeField;
            }
            set {
                this.memberCodeField = value;
            }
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
        public TGStorySummary StorySummary {
            get {
                return this.storySummaryField;
            }
            set {
                this.storySummaryField = value;
            }
        }
        
        /// <remarks/>
        public TGStory[] StoryList {
            get {
                return this.storyListField;
            }
            set {
                this.storyListField = value;
            }
        }
        
        /// <remarks/>
        public TGComment[] CommentList {
            get {
                return this.commentListField;
            }
            set {
                this.commentListField = value;
            }
        }
        
        /// <remarks/>
        public TGLeave[] LeaveList {
            get {
                return this.leaveListField;
            }
            set {
                this.leaveListField = value;
            }
        }
        
        /// <remarks/>
        public WTDTime[] WTDTimeQueuedList {
            get {
                return this.wTDTimeQueuedListField;
            }
            set {
                this.wTDTimeQueuedListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGWorkerCalendarMonth {
        
        private int memberCodeField;
        
        private System.DateTime dayFromField;
        
        private System.DateTime dayToField;
        
        private TEmploymentMap employmentMapField;
        
        private TGWorkerSummary workerSummaryField;
        
        private TGStorySummary[] storySummaryListField;
        
        private TGComment[] commentListField;
        
        private TGLeave[] leaveListField;
        
        private TGTachoPlan[] planListField;
        
        private WTDTimeQueueCount[] wTDTimeQueueCountListField;
        
        /// <remarks/>
        public int MemberCode {
            get {
                return this.memberCodeField;
            }
            set {
                this.memberCodeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DayFrom {
            get {
                return this.dayFromField;
            }
            set {
                this.dayFromField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DayTo {
            get {
                return this.dayToField;
            }
            set {
                this.dayToField = value;
            }
        }
        
        /// <remarks/>
        public TEmploymentMap EmploymentMap {
            get {
                return this.employmentMapField;
            }
            set {
                this.employmentMapField = value;
            }
        }
        
        /// <remarks/>
        public TGWorkerSummary WorkerSummary {
            get {
                return this.workerSummaryField;
            }
            set {
                this.workerSummaryField = value;
            }
        }
        
        /// <remarks/>
        public TGStorySummary[] StorySummaryList {
            get {
                return this.storySummaryListField;
            }
            set {
                this.storySummaryListField = value;
            }
        }
        
        /// <remarks/>
        public TGComment[] CommentList {
            get {
                return this.commentListField;
            }
            set {
                this.commentListField = value;
            }
        }
        
        /// <remarks/>
        public TGLeave[] LeaveList {
            get {
                return this.leaveListField;
            }
            set {
                this.leaveListField = value;
            }
        }
        
        /// <remarks/>
        public TGTachoPlan[] PlanList {
            get {
                return this.planListField;
            }
            set {
                this.planListField = value;
            }
        }
        
        /// <remarks/>
        public WTDTimeQueueCount[] WTDTimeQueueCountList {
            get {
                return this.wTDTimeQueueCountListField;
            }
            set {
                this.wTDTimeQueueCountListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGWorkerSummary {
        
        private int reference_periodField;
        
        private string weeksField;
        
        private decimal total_time_workedField;
        
        private decimal average_time_weekField;
        
        private decimal time_available_this_weekField;
        
        private decimal time_available_next_weekField;
        
        private int fortnight_driveField;
        
        private int week_rest_requiredField;
        
        /// <remarks/>
        public int reference_period {
            get {
                return this.reference_periodField;
            }
            set {
                this.reference_periodField = value;
            }
        }
        
        /// <remarks/>
        public string weeks {
            get {
                return this.weeksField;
            }
            set {
                this.weeksField = value;
            }
        }
        
        /// <remarks/>
        public decimal total_time_worked {
            get {
                return this.total_time_workedField;
            }
            set {
                this.total_time_workedField = value;
            }
        }
        
        /// <remarks/>
        public decimal average_time_week {
            get {
                return this.average_time_weekField;
            }
            set {
                this.average_time_weekField = value;
            }
        }
        
        /// <remarks/>
        public decimal time_available_this_week {
            get {
                return this.time_available_this_weekField;
            }
            set {
                this.time_available_this_weekField = value;
            }
        }
        
        /// <remarks/>
        public decimal time_available_next_week {
            get {
                return this.time_available_next_weekField;
            }
            set {
                this.time_available_next_weekField = value;
            }
        }
        
        /// <remarks/>
        public int fortnight_drive {
            get {
                return this.fortnight_driveField;
            }
            set {
                this.fortnight_driveField = value;
            }
        }
        
        /// <remarks/>
        public int week_rest_required {
            get {
                return this.week_rest_requiredField;
            }
            set {
                this.week_rest_requiredField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial struct TIsActivityActs {
        
        private System.DateTime tField;
        
        private string actField;
        
        private int minutesField;
        
        private int memCodeField;
        
        private string vehCodeField;
        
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
        public int minutes {
            get {
                return this.minutesField;
            }
            set {
                this.minutesField = value;
            }
        }
        
        /// <remarks/>
        public int memCode {
            get {
                return this.memCodeField;
            }
            set {
                this.memCodeField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial struct TIsActivityData2 {
        
        private System.DateTime tFromField;
        
        private System.DateTime tToField;
        
        private TIsActivityActs[] actDriveField;
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TIsActivityActs[] actDrive {
            get {
                return this.actDriveField;
            }
            set {
                this.actDriveField = value;
            }
        }
    }
}
