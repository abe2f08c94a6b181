namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Net;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TGAccess_SSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValueType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestWorkingOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncLogUpdateDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectDepartmentArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectAgencyArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVehicleArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVehicleArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardCompArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardIssueArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAccessArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAcceptingDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardIssueIdListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectValnenixVUDeviceArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncLogCreateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncLogCompleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMinimumTMClientVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSubscriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMembersLatestStoryCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitLogArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGClientCommandListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerTypesArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListCountMlOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListCountChartMlOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionUpdateSyncPassOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMembersLatestStoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebServerTimeUTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGLeaveArrayCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertCardImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardIssueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyRegInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertChartActivitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertChartAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddClientExceptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVehicleCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertClientStatsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAccessArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectEmployMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardIssueArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertEmployMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGLeaveOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGLeaveListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerCalendarMonthOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberTypeLnkOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionUpdateSyncFailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardCompArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionRegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionRegisterDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectLoginArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionUpdateDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerCalendarDayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendTGLeaveOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardCompOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertVUTGMOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertVUImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsActivityDataRangeDrvOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsActivityDataRangeVehOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRequiredTMClientVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectRegistryOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertWtdTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVehicleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCardCompListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMemberOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTgLeaveIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendValnenixVUDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerMemCodeArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsActivityDataDrvOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGCommentListOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsActivityDataVehOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectStorySummaryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGTachoPlanListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGWorkerSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWtdWorkerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTgLeaveArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendMemberOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectDepartmentIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendCardDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendWtdWorkerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestTMClientVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectChartActivitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendMemberTypeLnkOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectChartFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectChartCFOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectChartImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectStoryListCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectStoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveTGLeaveOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertTGTachoPlanOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateEmployMapOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateWorkerOutOfOfficeOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVehicle2OperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectAgencyArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectStorySummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListMlOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteChartDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebServerNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendTGCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitClientLogFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectDepartmentArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitLogArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveTGTachoPlanOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectWorkerOptsUserArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListChartMlOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAnonymousImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVisitLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTGClientCommandResultOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteNoArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendAgencyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectAgencyIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVisitPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorRecIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeCardNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSiteAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateWtdCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListCountChartOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteAreaRecIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionRecIDArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectTGClientListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteMemberOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVisitPeopleIdArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendCustomerContractOperationCompleted;

        private System.Threading.SendOrPostCallback InsertAmendDepartmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendWorkerOptsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteAreaOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendSiteRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectSiteRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectAgencyOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendVehicleOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertAmendMarketSectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListOperationCompleted;

        private System.Threading.SendOrPostCallback SelectCustomerContractRecIDArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectInfringementListChartOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectCustomerContractOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectMarketSectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserMemberCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserFullNameOperationCompleted;
        
        private System.DateTime requestTime = DateTime.Now;

        /// <remarks/>
        public TGAccess_S() {
            this.Url = WebServerInfo.TgAccessSUrl;
            this.Proxy = TM.Settings.TMProxy.Proxy;
            this.Timeout = TM.Settings.TMProxy.IctWebServiceTimeOut;
            this.UserAgent = TM.Settings.tmSettings.CreateUserAgent();
            if (TM.Settings.TMProxy.IctProxyNTLM == true)
            {
                this.UseDefaultCredentials = true;
                this.UnsafeAuthenticatedConnectionSharing = true;  
            }
            
        }
        
        protected override System.Net.WebRequest GetWebRequest(Uri uri) 
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            requestTime = System.DateTime.Now;
            Console.WriteLine("Webservice: " + uri.PathAndQuery);
            HttpWebRequest rc = (HttpWebRequest)base.GetWebRequest(uri);
            
            // for compatibility with older web server settings
            if (TM.Settings.TMProxy.IctForceKeepAlive10)
            {
                rc.KeepAlive = false;
                rc.ProtocolVersion = HttpVersion.Version10;
            }
            
            // apply gzip compression
            if (TM.Settings.TMProxy.IctCompression)
            {
                rc.Headers.Add("Content-Encoding", "gzip");

                return new HttpWebRequestCompressed(rc);
            }

            return rc;
        }

        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) 
        {
            WebResponse rc = base.GetWebResponse(request);
            
            try
            {
                TimeSpan d = System.DateTime.Now.Subtract(requestTime);
                Console.WriteLine("Webservice Time: " + d.ToString());
                Console.WriteLine("Webservice BytesSent: " + request.ContentLength.ToString());
                Console.WriteLine("Webservice BytesReceived: " + rc.ContentLength.ToString());
            }
            catch { }

            return rc;           
        }
        
        /// <remarks/>
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        /// <remarks/>
        public event TestWorkingCompletedEventHandler TestWorkingCompleted;
        
        /// <remarks/>
        public event UserLoginCompletedEventHandler UserLoginCompleted;
        
        /// <remarks/>
        public event SyncLogUpdateDetailCompletedEventHandler SyncLogUpdateDetailCompleted;
        
        /// <remarks/>
        public event SelectLoginCodeArrayCompletedEventHandler SelectLoginCodeArrayCompleted;
        
        /// <remarks/>
        public event SelectSiteArrayCountCompletedEventHandler SelectSiteArrayCountCompleted;
        
        /// <remarks/>
        public event SelectDepartmentArrayCountCompletedEventHandler SelectDepartmentArrayCountCompleted;
        
        /// <remarks/>
        public event SelectMemberArrayCountCompletedEventHandler SelectMemberArrayCountCompleted;
        
        /// <remarks/>
        public event SelectMemberTypeLnkArrayCountCompletedEventHandler SelectMemberTypeLnkArrayCountCompleted;
        
        /// <remarks/>
        public event SelectLoginArrayCountCompletedEventHandler SelectLoginArrayCountCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerArrayCountCompletedEventHandler SelectWtdWorkerArrayCountCompleted;
        
        /// <remarks/>
        public event SelectVisitArrayCountCompletedEventHandler SelectVisitArrayCountCompleted;
        
        /// <remarks/>
        public event SelectVisitPeopleArrayCountCompletedEventHandler SelectVisitPeopleArrayCountCompleted;
        
        /// <remarks/>
        public event SelectAgencyArrayCountCompletedEventHandler SelectAgencyArrayCountCompleted;
        
        /// <remarks/>
        public event SelectSiteRegionArrayCountCompletedEventHandler SelectSiteRegionArrayCountCompleted;
        
        /// <remarks/>
        public event SelectSiteAreaArrayCountCompletedEventHandler SelectSiteAreaArrayCountCompleted;
        
        /// <remarks/>
        public event SelectVehicleArrayCountCompletedEventHandler SelectVehicleArrayCountCompleted;
        
        /// <remarks/>
        public event SelectVehicleArrayCompletedEventHandler SelectVehicleArrayCompleted;
        
        /// <remarks/>
        public event SelectMarketSectorArrayCountCompletedEventHandler SelectMarketSectorArrayCountCompleted;
        
        /// <remarks/>
        public event SelectCardCompArrayCountCompletedEventHandler SelectCardCompArrayCountCompleted;
        
        /// <remarks/>
        public event SelectCustomerContractArrayCountCompletedEventHandler SelectCustomerContractArrayCountCompleted;
        
        /// <remarks/>
        public event SelectCardIssueArrayCountCompletedEventHandler SelectCardIssueArrayCountCompleted;
        
        /// <remarks/>
        public event SelectSiteAccessArrayCountCompletedEventHandler SelectSiteAccessArrayCountCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsArrayCountCompletedEventHandler SelectWorkerOptsArrayCountCompleted;
        
        /// <remarks/>
        public event IsAcceptingDataCompletedEventHandler IsAcceptingDataCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerArrayCompletedEventHandler SelectWtdWorkerArrayCompleted;
        
        /// <remarks/>
        public event SelectCardIssueIdListCompletedEventHandler SelectCardIssueIdListCompleted;
        
        /// <remarks/>
        public event SelectValnenixVUDeviceArrayCompletedEventHandler SelectValnenixVUDeviceArrayCompleted;
        
        /// <remarks/>
        public event SyncLogCreateCompletedEventHandler SyncLogCreateCompleted;
        
        /// <remarks/>
        public event SyncLogCompleteCompletedEventHandler SyncLogCompleteCompleted;
        
        /// <remarks/>
        public event GetMinimumTMClientVersionCompletedEventHandler GetMinimumTMClientVersionCompleted;
        
        /// <remarks/>
        public event SelectCompanyCompletedEventHandler SelectCompanyCompleted;
        
        /// <remarks/>
        public event SelectSubscriptionCompletedEventHandler SelectSubscriptionCompleted;
        
        /// <remarks/>
        public event SelectMembersLatestStoryCountCompletedEventHandler SelectMembersLatestStoryCountCompleted;
        
        /// <remarks/>
        public event SelectVisitLogArrayCountCompletedEventHandler SelectVisitLogArrayCountCompleted;
        
        /// <remarks/>
        public event SelectTGClientCommandListCompletedEventHandler SelectTGClientCommandListCompleted;
        
        /// <remarks/>
        public event SelectWtdCompanyCompletedEventHandler SelectWtdCompanyCompleted;
        
        /// <remarks/>
        public event SelectWorkerTypesArrayCompletedEventHandler SelectWorkerTypesArrayCompleted;
        
        /// <remarks/>
        public event SelectInfringementListCountMlCompletedEventHandler SelectInfringementListCountMlCompleted;
        
        /// <remarks/>
        public event SelectInfringementListCountChartMlCompletedEventHandler SelectInfringementListCountChartMlCompleted;
        
        /// <remarks/>
        public event SessionUpdateSyncPassCompletedEventHandler SessionUpdateSyncPassCompleted;
        
        /// <remarks/>
        public event SelectLoginCompletedEventHandler SelectLoginCompleted;
        
        /// <remarks/>
        public event SelectMembersLatestStoryListCompletedEventHandler SelectMembersLatestStoryListCompleted;
        
        /// <remarks/>
        public event GetWebServerTimeUTCCompletedEventHandler GetWebServerTimeUTCCompleted;
        
        /// <remarks/>
        public event SelectMemberArrayCompletedEventHandler SelectMemberArrayCompleted;
        
        /// <remarks/>
        public event SelectTGLeaveArrayCountCompletedEventHandler SelectTGLeaveArrayCountCompleted;
        
        /// <remarks/>
        public event InsertCardImageCompletedEventHandler InsertCardImageCompleted;
        
        /// <remarks/>
        public event SelectCardIssueCompletedEventHandler SelectCardIssueCompleted;
        
        /// <remarks/>
        public event GetCompanyRegInfoCompletedEventHandler GetCompanyRegInfoCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsArrayCompletedEventHandler SelectWorkerOptsArrayCompleted;
        
        /// <remarks/>
        public event InsertChartActivitiesCompletedEventHandler InsertChartActivitiesCompleted;
        
        /// <remarks/>
        public event InsertChartAllCompletedEventHandler InsertChartAllCompleted;
        
        /// <remarks/>
        public event GetServerStatusCompletedEventHandler GetServerStatusCompleted;
        
        /// <remarks/>
        public event AddClientExceptionsCompletedEventHandler AddClientExceptionsCompleted;
        
        /// <remarks/>
        public event SelectVehicleCodeArrayCompletedEventHandler SelectVehicleCodeArrayCompleted;
        
        /// <remarks/>
        public event InsertClientStatsCompletedEventHandler InsertClientStatsCompleted;
        
        /// <remarks/>
        public event SelectSiteAccessArrayCompletedEventHandler SelectSiteAccessArrayCompleted;
        
        /// <remarks/>
        public event SelectEmployMapCompletedEventHandler SelectEmployMapCompleted;
        
        /// <remarks/>
        public event SelectMemberTypeLnkIdArrayCompletedEventHandler SelectMemberTypeLnkIdArrayCompleted;
        
        /// <remarks/>
        public event SelectMemberTypeLnkArrayCompletedEventHandler SelectMemberTypeLnkArrayCompleted;
        
        /// <remarks/>
        public event SelectCardIssueArrayCompletedEventHandler SelectCardIssueArrayCompleted;
        
        /// <remarks/>
        public event InsertEmployMapCompletedEventHandler InsertEmployMapCompleted;
        
        /// <remarks/>
        public event SelectTGLeaveCompletedEventHandler SelectTGLeaveCompleted;
        
        /// <remarks/>
        public event SelectTGLeaveListCompletedEventHandler SelectTGLeaveListCompleted;
        
        /// <remarks/>
        public event SelectWorkerCalendarMonthCompletedEventHandler SelectWorkerCalendarMonthCompleted;
        
        /// <remarks/>
        public event RegisterLoginCompletedEventHandler RegisterLoginCompleted;
        
        /// <remarks/>
        public event SelectMemberTypeLnkCompletedEventHandler SelectMemberTypeLnkCompleted;
        
        /// <remarks/>
        public event SessionUpdateSyncFailCompletedEventHandler SessionUpdateSyncFailCompleted;
        
        /// <remarks/>
        public event SelectCardCompArrayCompletedEventHandler SelectCardCompArrayCompleted;
        
        /// <remarks/>
        public event SessionRegisterCompletedEventHandler SessionRegisterCompleted;
        
        /// <remarks/>
        public event SessionRegisterDetailCompletedEventHandler SessionRegisterDetailCompleted;
        
        /// <remarks/>
        public event SelectLoginArrayCompletedEventHandler SelectLoginArrayCompleted;
        
        /// <remarks/>
        public event SessionUpdateDetailCompletedEventHandler SessionUpdateDetailCompleted;
        
        /// <remarks/>
        public event SelectWorkerCalendarDayCompletedEventHandler SelectWorkerCalendarDayCompleted;
        
        /// <remarks/>
        public event InsertAmendTGLeaveCompletedEventHandler InsertAmendTGLeaveCompleted;
        
        /// <remarks/>
        public event SelectMemberCodeArrayCompletedEventHandler SelectMemberCodeArrayCompleted;
        
        /// <remarks/>
        public event SelectCardCompCompletedEventHandler SelectCardCompCompleted;
        
        /// <remarks/>
        public event InsertVUTGMCompletedEventHandler InsertVUTGMCompleted;
        
        /// <remarks/>
        public event InsertVUImageCompletedEventHandler InsertVUImageCompleted;
        
        /// <remarks/>
        public event IsActivityDataRangeDrvCompletedEventHandler IsActivityDataRangeDrvCompleted;
        
        /// <remarks/>
        public event IsActivityDataRangeVehCompletedEventHandler IsActivityDataRangeVehCompleted;
        
        /// <remarks/>
        public event GetRequiredTMClientVersionCompletedEventHandler GetRequiredTMClientVersionCompleted;
        
        /// <remarks/>
        public event SelectRegistryCompletedEventHandler SelectRegistryCompleted;
        
        /// <remarks/>
        public event InsertWtdTimeCompletedEventHandler InsertWtdTimeCompleted;
        
        /// <remarks/>
        public event SelectVehicleCompletedEventHandler SelectVehicleCompleted;
        
        /// <remarks/>
        public event SelectCardCompListCompletedEventHandler SelectCardCompListCompleted;
        
        /// <remarks/>
        public event SelectMemberCompletedEventHandler SelectMemberCompleted;
        
        /// <remarks/>
        public event SelectTgLeaveIdArrayCompletedEventHandler SelectTgLeaveIdArrayCompleted;
        
        /// <remarks/>
        public event InsertAmendValnenixVUDeviceCompletedEventHandler InsertAmendValnenixVUDeviceCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerMemCodeArrayCompletedEventHandler SelectWtdWorkerMemCodeArrayCompleted;
        
        /// <remarks/>
        public event IsActivityDataDrvCompletedEventHandler IsActivityDataDrvCompleted;
        
        /// <remarks/>
        public event SelectTGCommentListCompletedEventHandler SelectTGCommentListCompleted;
        
        /// <remarks/>
        public event IsActivityDataVehCompletedEventHandler IsActivityDataVehCompleted;
        
        /// <remarks/>
        public event SelectStorySummaryListCompletedEventHandler SelectStorySummaryListCompleted;
        
        /// <remarks/>
        public event SelectTGTachoPlanListCompletedEventHandler SelectTGTachoPlanListCompleted;
        
        /// <remarks/>
        public event SelectTGWorkerSummaryCompletedEventHandler SelectTGWorkerSummaryCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerCompletedEventHandler SelectWtdWorkerCompleted;
        
        /// <remarks/>
        public event SelectTgLeaveArrayCompletedEventHandler SelectTgLeaveArrayCompleted;
        
        /// <remarks/>
        public event GetClientIdCompletedEventHandler GetClientIdCompleted;
        
        /// <remarks/>
        public event InsertAmendMemberCompletedEventHandler InsertAmendMemberCompleted;
        
        /// <remarks/>
        public event SelectDepartmentIdArrayCompletedEventHandler SelectDepartmentIdArrayCompleted;
        
        /// <remarks/>
        public event InsertAmendCardDriverCompletedEventHandler InsertAmendCardDriverCompleted;
        
        /// <remarks/>
        public event InsertAmendWtdWorkerCompletedEventHandler InsertAmendWtdWorkerCompleted;
        
        /// <remarks/>
        public event GetLatestTMClientVersionCompletedEventHandler GetLatestTMClientVersionCompleted;
        
        /// <remarks/>
        public event SelectChartActivitiesCompletedEventHandler SelectChartActivitiesCompleted;
        
        /// <remarks/>
        public event InsertAmendMemberTypeLnkCompletedEventHandler InsertAmendMemberTypeLnkCompleted;
        
        /// <remarks/>
        public event SelectChartFlagsCompletedEventHandler SelectChartFlagsCompleted;
        
        /// <remarks/>
        public event SelectChartCFCompletedEventHandler SelectChartCFCompleted;
        
        /// <remarks/>
        public event SelectChartImageCompletedEventHandler SelectChartImageCompleted;
        
        /// <remarks/>
        public event SelectStoryListCountCompletedEventHandler SelectStoryListCountCompleted;
        
        /// <remarks/>
        public event SelectStoryListCompletedEventHandler SelectStoryListCompleted;
        
        /// <remarks/>
        public event SelectSiteArrayCompletedEventHandler SelectSiteArrayCompleted;
        
        /// <remarks/>
        public event InsertAmendLoginCompletedEventHandler InsertAmendLoginCompleted;
        
        /// <remarks/>
        public event RemoveTGLeaveCompletedEventHandler RemoveTGLeaveCompleted;
        
        /// <remarks/>
        public event InsertTGTachoPlanCompletedEventHandler InsertTGTachoPlanCompleted;
        
        /// <remarks/>
        public event UpdateEmployMapCompletedEventHandler UpdateEmployMapCompleted;
        
        /// <remarks/>
        public event UpdateWorkerOutOfOfficeCompletedEventHandler UpdateWorkerOutOfOfficeCompleted;
        
        /// <remarks/>
        public event InsertAmendVehicle2CompletedEventHandler InsertAmendVehicle2Completed;
        
        /// <remarks/>
        public event SelectAgencyArrayCompletedEventHandler SelectAgencyArrayCompleted;
        
        /// <remarks/>
        public event SelectStorySummaryCompletedEventHandler SelectStorySummaryCompleted;
        
        /// <remarks/>
        public event SelectInfringementListMlCompletedEventHandler SelectInfringementListMlCompleted;
        
        /// <remarks/>
        public event DeleteChartDataCompletedEventHandler DeleteChartDataCompleted;
        
        /// <remarks/>
        public event GetWebServerNameCompletedEventHandler GetWebServerNameCompleted;
        
        /// <remarks/>
        public event InsertAmendTGCommentCompletedEventHandler InsertAmendTGCommentCompleted;
        
        /// <remarks/>
        public event SubmitClientLogFileCompletedEventHandler SubmitClientLogFileCompleted;
        
        /// <remarks/>
        public event SelectDepartmentArrayCompletedEventHandler SelectDepartmentArrayCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsCompletedEventHandler SelectWorkerOptsCompleted;
        
        /// <remarks/>
        public event SelectVisitLogArrayCompletedEventHandler SelectVisitLogArrayCompleted;
        
        /// <remarks/>
        public event RemoveTGTachoPlanCompletedEventHandler RemoveTGTachoPlanCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsUserArrayCompletedEventHandler SelectWorkerOptsUserArrayCompleted;
        
        /// <remarks/>
        public event SelectInfringementListChartMlCompletedEventHandler SelectInfringementListChartMlCompleted;
        
        /// <remarks/>
        public event InsertAnonymousImageCompletedEventHandler InsertAnonymousImageCompleted;
        
        /// <remarks/>
        public event SelectVisitPeopleArrayCompletedEventHandler SelectVisitPeopleArrayCompleted;
        
        /// <remarks/>
        public event SelectVisitArrayCompletedEventHandler SelectVisitArrayCompleted;
        
        /// <remarks/>
        public event InsertAmendVisitLogCompletedEventHandler InsertAmendVisitLogCompleted;
        
        /// <remarks/>
        public event DeleteVisitCompletedEventHandler DeleteVisitCompleted;
        
        /// <remarks/>
        public event UpdateTGClientCommandResultCompletedEventHandler UpdateTGClientCommandResultCompleted;
        
        /// <remarks/>
        public event SelectSiteRegionArrayCompletedEventHandler SelectSiteRegionArrayCompleted;
        
        /// <remarks/>
        public event SelectSiteNoArrayCompletedEventHandler SelectSiteNoArrayCompleted;
        
        /// <remarks/>
        public event SelectSiteAreaArrayCompletedEventHandler SelectSiteAreaArrayCompleted;
        
        /// <remarks/>
        public event SelectCustomerContractArrayCompletedEventHandler SelectCustomerContractArrayCompleted;
        
        /// <remarks/>
        public event InsertAmendAgencyCompletedEventHandler InsertAmendAgencyCompleted;
        
        /// <remarks/>
        public event SelectMarketSectorArrayCompletedEventHandler SelectMarketSectorArrayCompleted;
    }
}
