using System;

namespace TM.Server
{
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TGRemoteDownloadCompanyCard
    {
        
        private int recIdField;
        
        private string compCodeField;
        
        private string iccSerialNumberField;
        
        private string cardNoField;
        
        private string cardNoShortField;
        
        private string cardNoEndField;
        
        private short cardIssuingMemberStateField;
        
        private string cardIssuingAuthorityNameField;
        
        private System.DateTime cardIssueDateField;
        
        private System.DateTime cardValidityBeginField;
        
        private System.DateTime cardExpiryDateField;
        
        private string cardCompNameField;
        
        private string cardCompAddressField;
        
        private System.DateTime tFirstSeenField;
        
        private System.DateTime tLastSeenField;
        
        private int clientIdField;
        
        private bool onlineField;
        
        private bool lockedField;
        
        private int lockedRequestField;
        
        private System.DateTime createdField;
        
        private System.DateTime updatedField;

        public TGRemoteDownloadCompanyCard() {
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
        
        public string iccSerialNumber {
            get {
                return this.iccSerialNumberField;
            }
            set {
                this.iccSerialNumberField = value;
            }
        }
        
        public string cardNo {
            get {
                return this.cardNoField;
            }
            set {
                this.cardNoField = value;
            }
        }
        
        public string cardNoShort {
            get {
                return this.cardNoShortField;
            }
            set {
                this.cardNoShortField = value;
            }
        }
        
        public string cardNoEnd {
            get {
                return this.cardNoEndField;
            }
            set {
                this.cardNoEndField = value;
            }
        }
        
        public short cardIssuingMemberState {
            get {
                return this.cardIssuingMemberStateField;
            }
            set {
                this.cardIssuingMemberStateField = value;
            }
        }
        
        public string cardIssuingAuthorityName {
            get {
                return this.cardIssuingAuthorityNameField;
            }
            set {
                this.cardIssuingAuthorityNameField = value;
            }
        }
        
        public System.DateTime cardIssueDate {
            get {
                return this.cardIssueDateField;
            }
            set {
                this.cardIssueDateField = value;
            }
        }
        
        public System.DateTime cardValidityBegin {
            get {
                return this.cardValidityBeginField;
            }
            set {
                this.cardValidityBeginField = value;
            }
        }
        
        public System.DateTime cardExpiryDate {
            get {
                return this.cardExpiryDateField;
            }
            set {
                this.cardExpiryDateField = value;
            }
        }
        
        public string cardCompName {
            get {
                return this.cardCompNameField;
            }
            set {
                this.cardCompNameField = value;
            }
        }
        
        public string cardCompAddress {
            get {
                return this.cardCompAddressField;
            }
            set {
                this.cardCompAddressField = value;
            }
        }
        
        public System.DateTime tFirstSeen {
            get {
                return this.tFirstSeenField;
            }
            set {
                this.tFirstSeenField = value;
            }
        }
        
        public System.DateTime tLastSeen {
            get {
                return this.tLastSeenField;
            }
            set {
                this.tLastSeenField = value;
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
        
        public bool online {
            get {
                return this.onlineField;
            }
            set {
                this.onlineField = value;
            }
        }
        
        public bool locked {
            get {
                return this.lockedField;
            }
            set {
                this.lockedField = value;
            }
        }
        
        public int lockedRequest {
            get {
                return this.lockedRequestField;
            }
            set {
                this.lockedRequestField = value;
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
    }
}
