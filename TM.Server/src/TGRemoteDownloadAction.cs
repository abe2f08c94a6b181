using System;

namespace TM.Server
{
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TGRemoteDownloadAction
    {
        
        private int recIdField;
        
        private System.DateTime tField;
        
        private int requestRecIdField;
        
        private TGRemoteDownloadActionTo actionToField;
        
        private System.Nullable<System.DateTime> tReadField;
        
        private System.Nullable<System.DateTime> tCompleteField;
        
        private byte[] payloadField;
        
        private string errorMsgField;
        
        private TGRemoteDownloadStatus requestStateField;

        public TGRemoteDownloadAction() {
        }
        
                public int recId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
            }
        }
        
        public System.DateTime t {
            get {
                return this.tField;
            }
            set {
                this.tField = value;
            }
        }
        
        public int requestRecId {
            get {
                return this.requestRecIdField;
            }
            set {
                this.requestRecIdField = value;
            }
        }
        
        public TGRemoteDownloadActionTo actionTo {
            get {
                return this.actionToField;
            }
            set {
                this.actionToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> tRead {
            get {
                return this.tReadField;
            }
            set {
                this.tReadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> tComplete {
            get {
                return this.tCompleteField;
            }
            set {
                this.tCompleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
        
        public string errorMsg {
            get {
                return this.errorMsgField;
            }
            set {
                this.errorMsgField = value;
            }
        }
        
        public TGRemoteDownloadStatus requestState {
            get {
                return this.requestStateField;
            }
            set {
                this.requestStateField = value;
            }
        }
    }
}
