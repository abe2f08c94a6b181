namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using TM;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TGAccess_4Soap", Namespace="http://tempuri.org/")]
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SessionRegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionRegisterDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionUpdateSyncPassOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionUpdateSyncFailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionUpdateDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionGNDNOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogHashRotationErrorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteNoArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendMemberOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteMemberOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendMemberTypeLnkOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSiteAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAccessArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAccessArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendWtdWorkerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerMemCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendWorkerOptsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsUserArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsArrayCountOperationCompleted;

        private System.Threading.SendOrPostCallback SelectTGLeaveOperationCompleted;

        private System.Threading.SendOrPostCallback SelectTgLeaveIdArrayOperationCompleted;

        private System.Threading.SendOrPostCallback SelectTgLeaveArrayOperationCompleted;

        private System.Threading.SendOrPostCallback SelectTGLeaveArrayCountOperationCompleted;

        private System.Threading.SendOrPostCallback SelectWorkerTypesArrayOperationCompleted;

        private System.Threading.SendOrPostCallback SelectCompanyOperationCompleted;

        private System.Threading.SendOrPostCallback SelectSubscriptionOperationCompleted;

        private System.Threading.SendOrPostCallback SelectWtdCompanyOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateWtdCompanyOperationCompleted;

        private System.Threading.SendOrPostCallback InsertAmendDepartmentOperationCompleted;

        private System.Threading.SendOrPostCallback SelectDepartmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectDepartmentIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectDepartmentArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectDepartmentArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertClientStatsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVisitPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVisitLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVisitPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitLogArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitLogArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateEmployMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectRegistryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectRegistryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddClientExceptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertTGTachoPlanOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveTGTachoPlanOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGTachoPlanListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGClientCommandListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTGClientCommandResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGClientListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncLogCreateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncLogCompleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncLogUpdateDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendValnenixVUDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectValnenixVUDeviceArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckTMClientVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAnonymousImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertMemberFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteAreaOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaRecIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionRecIDArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendMarketSectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorRecIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendCustomerContractOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractRecIDArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectUserPermisionProfileListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectUserPermisionItemListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectUserPermisionProfileItemListOperationCompleted;

        private System.Threading.SendOrPostCallback SelectWorkerCalendarMonthOperationCompleted;

        private System.Threading.SendOrPostCallback SelectWorkerCalendarDayOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebServerNameOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebServerTimeUTCOperationCompleted;

        private System.Threading.SendOrPostCallback testWorkingOperationCompleted;

        private System.Threading.SendOrPostCallback SubmitClientLogFileOperationCompleted;

        private System.Threading.SendOrPostCallback SubmitClientStartupCommandOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyRegInfoOperationCompleted;

        private System.DateTime requestTime = DateTime.Now;

        public TGAccess4() {
            this.Url = WebServerInfo.TgAccess4Url;
            this.Proxy = TM.Settings.TMProxy.Proxy;
            this.Timeout = TM.Settings.TMProxy.IctWebServiceTimeOut;

            if (TM.Settings.TMProxy.IctProxyNTLM) {
                this.UseDefaultCredentials = true; // use credentials of currently logged on user
                this.UnsafeAuthenticatedConnectionSharing = true; // enable NTLM
            }
        }

        protected override System.Net.WebRequest GetWebRequest(Uri uri) {
            this.requestTime = DateTime.Now;
            Console.WriteLine("WS4:GetWebRequest:" + uri.PathAndQuery);
            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            if (TM.Settings.TMProxy.IctForceKeepAlive10) {
                req.KeepAlive = false;
                req.ProtocolVersion = System.Net.HttpVersion.Version10;
            }

            if (TM.Settings.TMProxy.IctCompression) {
                req.Headers.Add("Accept-Encoding", "gzip,deflate");
                return new HttpWebRequestCompressed(req);
            } else {
                return req;
            }
        }

        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) {
            System.Net.WebResponse resp = base.GetWebResponse(request);
            try {
                TimeSpan ts = DateTime.Now.Subtract(this.requestTime);
                Console.WriteLine("Round-trip: " + ts.ToString());
                Console.WriteLine("Request length: " + request.ContentLength);
                Console.WriteLine("Response len  : " + resp.ContentLength);
            } catch { }
            return resp;
        }

        public event SessionRegisterCompletedEventHandler SessionRegisterCompleted;

        public event SessionRegisterDetailCompletedEventHandler SessionRegisterDetailCompleted;

        public event SessionUpdateSyncPassCompletedEventHandler SessionUpdateSyncPassCompleted;

        public event SessionUpdateSyncFailCompletedEventHandler SessionUpdateSyncFailCompleted;

        public event SessionUpdateDetailCompletedEventHandler SessionUpdateDetailCompleted;

        public event SessionGNDNCompletedEventHandler SessionGNDNCompleted;

        public event LogHashRotationErrorCompletedEventHandler LogHashRotationErrorCompleted;

        public event GetClientIdCompletedEventHandler GetClientIdCompleted;

        public event CreateUserCompletedEventHandler CreateUserCompleted;

        public event SelectUserPermisionItemListCompletedEventHandler SelectUserPermisionItemListCompleted;
    }
}
