namespace TM.Server {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The remote-download proxy (webService4 RemoteDownload) that 023's RemoteDownload forms call
    /// and no file held, in the form wsdl.exe generates, set up as TGAccess_S is.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TGAccess4RemoteDownloadSoap", Namespace="http://tempuri.org/")]
    public partial class TGAccess4RemoteDownload : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public TGAccess4RemoteDownload() {
            this.Url = WebServerInfo.TgAccess4RemoteDownloadUrl;
            this.Proxy = TM.Settings.TMProxy.Proxy;
            this.Timeout = TM.Settings.TMProxy.IctWebServiceTimeOut;
            this.UserAgent = TM.Settings.tmSettings.CreateUserAgent();
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetCompanyCardOffline", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetCompanyCardOffline(ulong sid, string hash, TGRemoteDownloadCompanyCard companyCard) {
            this.Invoke("SetCompanyCardOffline", new object[] {
                        sid,
                        hash,
                        companyCard});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterCompanyCardOnline", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGRemoteDownload RegisterCompanyCardOnline(ulong sid, string hash, TGRemoteDownloadCompanyCard companyCard) {
            object[] results = this.Invoke("RegisterCompanyCardOnline", new object[] {
                        sid,
                        hash,
                        companyCard});
            return ((TGRemoteDownload)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PollNewDownloadRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGRemoteDownload PollNewDownloadRequest(ulong sid, string hash, TGRemoteDownloadCompanyCard companyCard, int pollPeriodSecs) {
            object[] results = this.Invoke("PollNewDownloadRequest", new object[] {
                        sid,
                        hash,
                        companyCard,
                        pollPeriodSecs});
            return ((TGRemoteDownload)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitDownloadRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGRemoteDownloadRequest SubmitDownloadRequest(ulong sid, string hash, TGRemoteDownloadRequest request) {
            object[] results = this.Invoke("SubmitDownloadRequest", new object[] {
                        sid,
                        hash,
                        request});
            return ((TGRemoteDownloadRequest)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RequestLockOnRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RequestLockOnRequest(ulong sid, string hash, int requestRecId, int companyCardRecId) {
            object[] results = this.Invoke("RequestLockOnRequest", new object[] {
                        sid,
                        hash,
                        requestRecId,
                        companyCardRecId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitDownloadRequestAction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SubmitDownloadRequestAction(ulong sid, string hash, TGRemoteDownloadAction lastAction, TGRemoteDownloadAction action) {
            object[] results = this.Invoke("SubmitDownloadRequestAction", new object[] {
                        sid,
                        hash,
                        lastAction,
                        action});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PollDownloadRequestAction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGRemoteDownloadAction PollDownloadRequestAction(ulong sid, string hash, int requestRecId, int pollPeriodSecs) {
            object[] results = this.Invoke("PollDownloadRequestAction", new object[] {
                        sid,
                        hash,
                        requestRecId,
                        pollPeriodSecs});
            return ((TGRemoteDownloadAction)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitDownloadRequestError", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitDownloadRequestError(ulong sid, string hash, TGRemoteDownloadAction action) {
            this.Invoke("SubmitDownloadRequestError", new object[] {
                        sid,
                        hash,
                        action});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateCompanyCardIdentification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCompanyCardIdentification(ulong sid, string hash, TGRemoteDownloadCompanyCard companyCard) {
            object[] results = this.Invoke("UpdateCompanyCardIdentification", new object[] {
                        sid,
                        hash,
                        companyCard});
            return ((bool)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TGRemoteDownload {
        
        private TGRemoteDownloadCompanyCard companyCardField;
        
        private TGRemoteDownloadRequest requestField;
        
        private int requestRecIdField;
        
        private TGRemoteDownloadStatus requestStateField;
        
        private TGRemoteDownloadActionTo actionToField;
        
        private byte[] payloadField;
        
        private string errorMsgField;
        
        private System.DateTime tField;
        
        /// <remarks/>
        public TGRemoteDownloadCompanyCard companyCard {
            get {
                return this.companyCardField;
            }
            set {
                this.companyCardField = value;
            }
        }
        
        /// <remarks/>
        public TGRemoteDownloadRequest request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
        
        /// <remarks/>
        public int requestRecId {
            get {
                return this.requestRecIdField;
            }
            set {
                this.requestRecIdField = value;
            }
        }
        
        /// <remarks/>
        public TGRemoteDownloadStatus requestState {
            get {
                return this.requestStateField;
            }
            set {
                this.requestStateField = value;
            }
        }
        
        /// <remarks/>
        public TGRemoteDownloadActionTo actionTo {
            get {
                return this.actionToField;
            }
            set {
                this.actionToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
        
        /// <remarks/>
        public string errorMsg {
            get {
                return this.errorMsgField;
            }
            set {
                this.errorMsgField = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TGRemoteDownloadStatus {
        
        /// <remarks/>
        Created,
        
        /// <remarks/>
        Submitted,
        
        /// <remarks/>
        ExecutingByCompanyCard,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Error,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TGRemoteDownloadActionTo {
        
        /// <remarks/>
        Server,
        
        /// <remarks/>
        CompanyCard,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TGRemoteDownloadTrepState {
        
        /// <remarks/>
        none,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AcceptNewDownloadRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AcceptNewDownloadRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TGRemoteDownload Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TGRemoteDownload)(this.results[0]));
            }
        }
    }
}
