using System;

namespace TM.Server
{
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TGRemoteDownloadRequest
    {
        
        private int recIdField;
        
        private string compCodeField;
        
        private System.Nullable<int> clientIdField;
        
        private System.Nullable<int> vehRTIDField;
        
        private string vehCodeField;
        
        private System.Nullable<int> memCodeField;
        
        private string driverCardNoShortField;
        
        private string readerNameField;
        
        private System.Nullable<int> compCardRecIdField;
        
        private string terminalIdField;
        
        private System.Nullable<int> terminalClientIdField;
        
        private int lastActionIdField;
        
        private TGRemoteDownloadStatus statusField;
        
        private System.DateTime tStartField;
        
        private System.DateTime tEndField;
        
        private int pendingVuTimeoutMinsField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;
        
        private TGRemoteDownloadAction lastActionField;
        
        private TGRemoteDownloadTrep[] trepsField;

        public TGRemoteDownloadRequest() {
        }
        
        public int recId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }
        
        public string compCode {
            get {
                return this.compCodeField;
            }
            set {
                this.compCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> vehRTID {
            get {
                return this.vehRTIDField;
            }
            set {
                this.vehRTIDField = value;
            }
        }
        
        public string vehCode {
            get {
                return this.vehCodeField;
            }
            set {
                this.vehCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> memCode {
            get {
                return this.memCodeField;
            }
            set {
                this.memCodeField = value;
            }
        }
        
        public string driverCardNoShort {
            get {
                return this.driverCardNoShortField;
            }
            set {
                this.driverCardNoShortField = value;
            }
        }
        
        public string readerName {
            get {
                return this.readerNameField;
            }
            set {
                this.readerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> compCardRecId {
            get {
                return this.compCardRecIdField;
            }
            set {
                this.compCardRecIdField = value;
            }
        }
        
        public string terminalId {
            get {
                return this.terminalIdField;
            }
            set {
                this.terminalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> terminalClientId {
            get {
                return this.terminalClientIdField;
            }
            set {
                this.terminalClientIdField = value;
            }
        }
        
        public int lastActionId {
            get {
                return this.lastActionIdField;
            }
            set {
                this.lastActionIdField = value;
            }
        }
        
        public TGRemoteDownloadStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public System.DateTime tStart {
            get {
                return this.tStartField;
            }
            set {
                this.tStartField = value;
            }
        }
        
        public System.DateTime tEnd {
            get {
                return this.tEndField;
            }
            set {
                this.tEndField = value;
            }
        }
        
        public int pendingVuTimeoutMins {
            get {
                return this.pendingVuTimeoutMinsField;
            }
            set {
                this.pendingVuTimeoutMinsField = value;
            }
        }
        
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        public System.DateTime updated {
            get {
                return this.updatedField;
            }
            set {
                this.updatedField = value;
            }
        }
        
        public TGRemoteDownloadAction lastAction {
            get {
                return this.lastActionField;
            }
            set {
                this.lastActionField = value;
            }
        }
        
        public TGRemoteDownloadTrep[] treps {
            get {
                return this.trepsField;
            }
            set {
                this.trepsField = value;
            }
        }
    }
}
