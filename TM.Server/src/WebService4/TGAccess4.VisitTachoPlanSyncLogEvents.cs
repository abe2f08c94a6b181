namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event InsertAmendVisitLogCompletedEventHandler InsertAmendVisitLogCompleted;
        
        /// <remarks/>
        public event DeleteVisitCompletedEventHandler DeleteVisitCompleted;
        
        /// <remarks/>
        public event DeleteVisitPeopleCompletedEventHandler DeleteVisitPeopleCompleted;
        
        /// <remarks/>
        public event SelectVisitIdArrayCompletedEventHandler SelectVisitIdArrayCompleted;
        
        /// <remarks/>
        public event SelectVisitPeopleIdArrayCompletedEventHandler SelectVisitPeopleIdArrayCompleted;
        
        /// <remarks/>
        public event SelectVisitCompletedEventHandler SelectVisitCompleted;
        
        /// <remarks/>
        public event SelectVisitArrayCompletedEventHandler SelectVisitArrayCompleted;
        
        /// <remarks/>
        public event SelectVisitPeopleCompletedEventHandler SelectVisitPeopleCompleted;
        
        /// <remarks/>
        public event SelectVisitPeopleArrayCompletedEventHandler SelectVisitPeopleArrayCompleted;
        
        /// <remarks/>
        public event SelectVisitLogArrayCompletedEventHandler SelectVisitLogArrayCompleted;
        
        /// <remarks/>
        public event SelectVisitArrayCountCompletedEventHandler SelectVisitArrayCountCompleted;
        
        /// <remarks/>
        public event SelectVisitPeopleArrayCountCompletedEventHandler SelectVisitPeopleArrayCountCompleted;
        
        /// <remarks/>
        public event SelectVisitLogArrayCountCompletedEventHandler SelectVisitLogArrayCountCompleted;
        
        /// <remarks/>
        public event UpdateEmployMapCompletedEventHandler UpdateEmployMapCompleted;
        
        /// <remarks/>
        public event SelectRegistryCompletedEventHandler SelectRegistryCompleted;
        
        /// <remarks/>
        public event SelectRegistryListCompletedEventHandler SelectRegistryListCompleted;
        
        /// <remarks/>
        public event AddClientExceptionsCompletedEventHandler AddClientExceptionsCompleted;
        
        /// <remarks/>
        public event InsertTGTachoPlanCompletedEventHandler InsertTGTachoPlanCompleted;
        
        /// <remarks/>
        public event RemoveTGTachoPlanCompletedEventHandler RemoveTGTachoPlanCompleted;
        
        /// <remarks/>
        public event SelectTGTachoPlanListCompletedEventHandler SelectTGTachoPlanListCompleted;
        
        /// <remarks/>
        public event SelectTGClientCommandListCompletedEventHandler SelectTGClientCommandListCompleted;
        
        /// <remarks/>
        public event UpdateTGClientCommandResultCompletedEventHandler UpdateTGClientCommandResultCompleted;
        
        /// <remarks/>
        public event SelectTGClientListCompletedEventHandler SelectTGClientListCompleted;
        
        /// <remarks/>
        public event SyncLogCreateCompletedEventHandler SyncLogCreateCompleted;
        
        /// <remarks/>
        public event SyncLogCompleteCompletedEventHandler SyncLogCompleteCompleted;
        
        /// <remarks/>
        public event SyncLogUpdateDetailCompletedEventHandler SyncLogUpdateDetailCompleted;
        
        /// <remarks/>
        public event InsertAmendValnenixVUDeviceCompletedEventHandler InsertAmendValnenixVUDeviceCompleted;
    }
}
