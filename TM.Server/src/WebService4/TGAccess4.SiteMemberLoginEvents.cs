/*
 * Declares the public completion events that callers of the TGAccess4 SOAP client can subscribe
 * to. There are one or more events for each group of remote calls: sites, members, member-type
 * links, logins, site access and a worker record. Each event uses its own handler delegate type.
 */
namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Field-like event: it stays null until a handler is attached, so code that raises it must
        /// check for null first.
        /// </summary>
        public event InsertAmendSiteCompletedEventHandler InsertAmendSiteCompleted;
        
        public event SelectSiteCompletedEventHandler SelectSiteCompleted;
        
        public event SelectSiteNoArrayCompletedEventHandler SelectSiteNoArrayCompleted;
        
        public event SelectSiteArrayCompletedEventHandler SelectSiteArrayCompleted;
        
        /// <summary>
        /// Each "Count" event has its own delegate type, separate from the matching "Array" event,
        /// so its handlers are attached independently.
        /// </summary>
        public event SelectSiteArrayCountCompletedEventHandler SelectSiteArrayCountCompleted;
        
        public event InsertAmendMemberCompletedEventHandler InsertAmendMemberCompleted;
        
        public event SelectMemberCompletedEventHandler SelectMemberCompleted;
        
        /// <summary>
        /// Among these groups, only members and site access have a Delete event declared.
        /// </summary>
        public event DeleteMemberCompletedEventHandler DeleteMemberCompleted;
        
        public event SelectMemberCodeArrayCompletedEventHandler SelectMemberCodeArrayCompleted;
        
        public event SelectMemberArrayCompletedEventHandler SelectMemberArrayCompleted;
        
        public event SelectMemberArrayCountCompletedEventHandler SelectMemberArrayCountCompleted;
        
        public event InsertAmendMemberTypeLnkCompletedEventHandler InsertAmendMemberTypeLnkCompleted;
        
        public event SelectMemberTypeLnkCompletedEventHandler SelectMemberTypeLnkCompleted;
        
        public event SelectMemberTypeLnkIdArrayCompletedEventHandler SelectMemberTypeLnkIdArrayCompleted;
        
        public event SelectMemberTypeLnkArrayCompletedEventHandler SelectMemberTypeLnkArrayCompleted;
        
        public event SelectMemberTypeLnkArrayCountCompletedEventHandler SelectMemberTypeLnkArrayCountCompleted;
        
        public event InsertAmendLoginCompletedEventHandler InsertAmendLoginCompleted;
        
        public event SelectLoginCompletedEventHandler SelectLoginCompleted;
        
        public event SelectLoginCodeArrayCompletedEventHandler SelectLoginCodeArrayCompleted;
        
        public event SelectLoginArrayCompletedEventHandler SelectLoginArrayCompleted;
        
        public event SelectLoginArrayCountCompletedEventHandler SelectLoginArrayCountCompleted;
        
        public event InsertAmendSiteAccessCompletedEventHandler InsertAmendSiteAccessCompleted;
        
        public event SelectSiteAccessCompletedEventHandler SelectSiteAccessCompleted;
        
        public event DeleteSiteAccessCompletedEventHandler DeleteSiteAccessCompleted;
        
        public event SelectSiteAccessArrayCompletedEventHandler SelectSiteAccessArrayCompleted;
        
        public event SelectSiteAccessArrayCountCompletedEventHandler SelectSiteAccessArrayCountCompleted;
        
        /// <summary>
        /// The worker group has only this InsertAmend event, with no Select or Delete counterpart.
        /// </summary>
        public event InsertAmendWtdWorkerCompletedEventHandler InsertAmendWtdWorkerCompleted;
    }
}
