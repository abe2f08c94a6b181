#pragma warning disable 1591

namespace TM.Server.WebService4 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event SelectWtdWorkerCompletedEventHandler SelectWtdWorkerCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerMemCodeArrayCompletedEventHandler SelectWtdWorkerMemCodeArrayCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerArrayCompletedEventHandler SelectWtdWorkerArrayCompleted;
        
        /// <remarks/>
        public event SelectWtdWorkerArrayCountCompletedEventHandler SelectWtdWorkerArrayCountCompleted;
        
        /// <remarks/>
        public event InsertAmendWorkerOptsCompletedEventHandler InsertAmendWorkerOptsCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsCompletedEventHandler SelectWorkerOptsCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsUserArrayCompletedEventHandler SelectWorkerOptsUserArrayCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsArrayCompletedEventHandler SelectWorkerOptsArrayCompleted;
        
        /// <remarks/>
        public event SelectWorkerOptsArrayCountCompletedEventHandler SelectWorkerOptsArrayCountCompleted;
        
        /// <remarks/>
        public event SelectTGLeaveCompletedEventHandler SelectTGLeaveCompleted;
        
        /// <remarks/>
        public event SelectTgLeaveIdArrayCompletedEventHandler SelectTgLeaveIdArrayCompleted;
        
        /// <remarks/>
        public event SelectTgLeaveArrayCompletedEventHandler SelectTgLeaveArrayCompleted;
        
        /// <remarks/>
        public event SelectTGLeaveArrayCountCompletedEventHandler SelectTGLeaveArrayCountCompleted;
        
        /// <remarks/>
        public event SelectWorkerTypesArrayCompletedEventHandler SelectWorkerTypesArrayCompleted;
        
        /// <remarks/>
        public event SelectCompanyCompletedEventHandler SelectCompanyCompleted;
        
        /// <remarks/>
        public event SelectSubscriptionCompletedEventHandler SelectSubscriptionCompleted;
        
        /// <remarks/>
        public event SelectWtdCompanyCompletedEventHandler SelectWtdCompanyCompleted;
        
        /// <remarks/>
        public event UpdateWtdCompanyCompletedEventHandler UpdateWtdCompanyCompleted;
        
        /// <remarks/>
        public event InsertAmendDepartmentCompletedEventHandler InsertAmendDepartmentCompleted;
        
        /// <remarks/>
        public event SelectDepartmentCompletedEventHandler SelectDepartmentCompleted;
        
        /// <remarks/>
        public event SelectDepartmentIdArrayCompletedEventHandler SelectDepartmentIdArrayCompleted;
        
        /// <remarks/>
        public event SelectDepartmentArrayCompletedEventHandler SelectDepartmentArrayCompleted;
        
        /// <remarks/>
        public event SelectDepartmentArrayCountCompletedEventHandler SelectDepartmentArrayCountCompleted;
        
        /// <remarks/>
        public event InsertClientStatsCompletedEventHandler InsertClientStatsCompleted;
        
        /// <remarks/>
        public event InsertAmendVisitCompletedEventHandler InsertAmendVisitCompleted;
        
        /// <remarks/>
        public event InsertAmendVisitPeopleCompletedEventHandler InsertAmendVisitPeopleCompleted;
    }
}
