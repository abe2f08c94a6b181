using System;

namespace TM.Server
{
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TGRemoteDownloadTrep
    {
        
        private int requestRecIdField;
        
        private byte trepNoField;
        
        private string trepNameField;
        
        private System.Nullable<System.DateTime> tStartField;
        
        private System.Nullable<System.DateTime> tEndField;
        
        private byte slotField;
        
        private TGRemoteDownloadTrepState stateField;
        
        private int trepCountTotalField;
        
        private int trepCountDownloadingField;
        
        private int trepCountCompleteField;

        public TGRemoteDownloadTrep() {
        }
        
        public int requestRecId {
            get {
                return this.requestRecIdField;
            }
            set {
                this.requestRecIdField = value;
            }
        }
        
        public byte trepNo {
            get {
                return this.trepNoField;
            }
            set {
                this.trepNoField = value;
            }
        }
        
        public string trepName {
            get {
                return this.trepNameField;
            }
            set {
                this.trepNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> tStart {
            get {
                return this.tStartField;
            }
            set {
                this.tStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> tEnd {
            get {
                return this.tEndField;
            }
            set {
                this.tEndField = value;
            }
        }
        
        public byte slot {
            get {
                return this.slotField;
            }
            set {
                this.slotField = value;
            }
        }
        
        public TGRemoteDownloadTrepState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public int trepCountTotal {
            get {
                return this.trepCountTotalField;
            }
            set {
                this.trepCountTotalField = value;
            }
        }
        
        public int trepCountDownloading {
            get {
                return this.trepCountDownloadingField;
            }
            set {
                this.trepCountDownloadingField = value;
            }
        }
        
        public int trepCountComplete {
            get {
                return this.trepCountCompleteField;
            }
            set {
                this.trepCountCompleteField = value;
            }
        }
    }
}
