/*
 * Declares, as part of the TGAccess4 SOAP client proxy, a public completion event for each of
 * twenty-six operations. Each event has its own private delegate field of the matching handler
 * type, and explicit add and remove accessors that combine or remove delegates in that field. The
 * fields start null and are the state these accessors share. No call order is needed between the
 * events, and each proxy instance keeps its own set of subscribers.
 */
namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        // The backing fields of the events below, which no file declared.
        private SelectValnenixVUDeviceArrayCompletedEventHandler selectValnenixVUDeviceArrayCompletedHandler;
        
        /// <summary>
        /// These are instance fields, so handlers added to one TGAccess4 object are never seen by
        /// another, and each proxy instance needs its own subscriptions.
        /// </summary>
        private CheckTMClientVersionCompletedEventHandler checkTMClientVersionCompletedHandler;
        
        /// <summary>
        /// No initializer gives this field an empty delegate, so it stays null from construction
        /// until the first handler is added.
        /// </summary>
        private InsertAnonymousImageCompletedEventHandler insertAnonymousImageCompletedHandler;
        
        /// <summary>
        /// Being private, this field can be read, invoked or reset only from inside TGAccess4.
        /// Outside code reaches it solely through the event's add and remove.
        /// </summary>
        private InsertMemberFeedbackCompletedEventHandler insertMemberFeedbackCompletedHandler;
        
        /// <summary>
        /// The field's type is the event's own handler type, so the compiler rejects subscribing a
        /// handler of any other completed-event delegate here.
        /// </summary>
        private SelectMemberFeedbackCompletedEventHandler selectMemberFeedbackCompletedHandler;
        
        private InsertAmendSiteAreaCompletedEventHandler insertAmendSiteAreaCompletedHandler;
        
        private SelectSiteAreaCompletedEventHandler selectSiteAreaCompletedHandler;
        
        private SelectSiteAreaRecIdArrayCompletedEventHandler selectSiteAreaRecIdArrayCompletedHandler;
        
        private SelectSiteAreaArrayCompletedEventHandler selectSiteAreaArrayCompletedHandler;
        
        /// <summary>
        /// A delegate in this field calls its handlers in the order they were added. Subscribing A
        /// and then B stores the list [A, B], and A runs first.
        /// </summary>
        private SelectSiteAreaArrayCountCompletedEventHandler selectSiteAreaArrayCountCompletedHandler;
        
        private InsertAmendSiteRegionCompletedEventHandler insertAmendSiteRegionCompletedHandler;
        
        private SelectSiteRegionCompletedEventHandler selectSiteRegionCompletedHandler;
        
        private SelectSiteRegionRecIDArrayCompletedEventHandler selectSiteRegionRecIDArrayCompletedHandler;
        
        private SelectSiteRegionArrayCompletedEventHandler selectSiteRegionArrayCompletedHandler;
        
        private SelectSiteRegionArrayCountCompletedEventHandler selectSiteRegionArrayCountCompletedHandler;
        
        /// <summary>
        /// When the stored delegate is invoked directly and a handler throws, the handlers after it
        /// do not run. With [A, B, C] and B throwing, C is skipped.
        /// </summary>
        private InsertAmendMarketSectorCompletedEventHandler insertAmendMarketSectorCompletedHandler;
        
        private SelectMarketSectorCompletedEventHandler selectMarketSectorCompletedHandler;
        
        private SelectMarketSectorRecIdArrayCompletedEventHandler selectMarketSectorRecIdArrayCompletedHandler;
        
        private SelectMarketSectorArrayCompletedEventHandler selectMarketSectorArrayCompletedHandler;
        
        private SelectMarketSectorArrayCountCompletedEventHandler selectMarketSectorArrayCountCompletedHandler;
        
        /// <summary>
        /// Delegates are immutable, so each add or remove stores a new delegate object. A copy of
        /// this field taken earlier keeps the list it had at that moment.
        /// </summary>
        private InsertAmendCustomerContractCompletedEventHandler insertAmendCustomerContractCompletedHandler;
        
        private SelectCustomerContractCompletedEventHandler selectCustomerContractCompletedHandler;
        
        private SelectCustomerContractRecIDArrayCompletedEventHandler selectCustomerContractRecIDArrayCompletedHandler;
        
        private SelectCustomerContractArrayCompletedEventHandler selectCustomerContractArrayCompletedHandler;
        
        private SelectCustomerContractArrayCountCompletedEventHandler selectCustomerContractArrayCountCompletedHandler;
        
        /// <summary>
        /// Clearing every subscriber at once means assigning null to this field from within the
        /// class, because the remove accessor only takes out the delegate it is given.
        /// </summary>
        private SelectUserPermisionProfileListCompletedEventHandler selectUserPermisionProfileListCompletedHandler;
        
        /// <remarks/>
        public event SelectValnenixVUDeviceArrayCompletedEventHandler SelectValnenixVUDeviceArrayCompleted {
            // Subscribing appends the handler to the delegate stored in selectValnenixVUDeviceArrayCompletedHandler. A completion for this
            // call reaches only the handlers stored there, so add and remove must both name the
            // same field.
            add { selectValnenixVUDeviceArrayCompletedHandler += value; }
            // Removing a handler that was never added leaves selectValnenixVUDeviceArrayCompletedHandler unchanged and throws nothing. If a
            // handler was added twice, one remove drops only its last occurrence, so the other
            // copy still runs.
            remove { selectValnenixVUDeviceArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event CheckTMClientVersionCompletedEventHandler CheckTMClientVersionCompleted {
            // Each event stores its handlers in its own field, here checkTMClientVersionCompletedHandler. Two events sharing a field
            // would make both fire for each other's completions.
            add { checkTMClientVersionCompletedHandler += value; }
            // Removing the last handler sets checkTMClientVersionCompletedHandler back to null. An event with no handlers then has a
            // null field, not an empty list.
            remove { checkTMClientVersionCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAnonymousImageCompletedEventHandler InsertAnonymousImageCompleted {
            // Adding null leaves insertAnonymousImageCompletedHandler unchanged, because combining
            // a delegate with null returns the other operand.
            add { insertAnonymousImageCompletedHandler += value; }
            // A lambda written again at the remove site is a new delegate equal to none stored.
            // Removal only works with the same instance, or with a method group on the same
            // target.
            remove { insertAnonymousImageCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertMemberFeedbackCompletedEventHandler InsertMemberFeedbackCompleted {
            // Adding a handler that is itself a combined delegate appends all of its entries.
            // Storing [A] and then adding (B + C) gives [A, B, C].
            add { insertMemberFeedbackCompletedHandler += value; }
            // Removing a combined delegate works only when its list appears as a contiguous run in
            // the stored list. From [A, B, C], removing (B + C) leaves [A], while removing (A + C)
            // changes nothing.
            remove { insertMemberFeedbackCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMemberFeedbackCompletedEventHandler SelectMemberFeedbackCompleted {
            // Adding the same handler three times stores it three times, so each invocation of the
            // field calls it three times.
            add { selectMemberFeedbackCompletedHandler += value; }
            // Method-group removal compares both target and method. A handler method added for
            // object X is not removed by the same method bound to object Y.
            remove { selectMemberFeedbackCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendSiteAreaCompletedEventHandler InsertAmendSiteAreaCompleted {
            // These accessors touch only insertAmendSiteAreaCompletedHandler, so subscribing to
            // this event has no effect on any of the other twenty-five.
            add { insertAmendSiteAreaCompletedHandler += value; }
            remove { insertAmendSiteAreaCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaCompletedEventHandler SelectSiteAreaCompleted {
            add { selectSiteAreaCompletedHandler += value; }
            remove { selectSiteAreaCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaRecIdArrayCompletedEventHandler SelectSiteAreaRecIdArrayCompleted {
            // The stored delegate holds a reference to each subscriber's target object, so this
            // proxy keeps those objects reachable until they are removed.
            add { selectSiteAreaRecIdArrayCompletedHandler += value; }
            remove { selectSiteAreaRecIdArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaArrayCompletedEventHandler SelectSiteAreaArrayCompleted {
            add { selectSiteAreaArrayCompletedHandler += value; }
            remove { selectSiteAreaArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaArrayCountCompletedEventHandler SelectSiteAreaArrayCountCompleted {
            add { selectSiteAreaArrayCountCompletedHandler += value; }
            remove { selectSiteAreaArrayCountCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendSiteRegionCompletedEventHandler InsertAmendSiteRegionCompleted {
            add { insertAmendSiteRegionCompletedHandler += value; }
            remove { insertAmendSiteRegionCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionCompletedEventHandler SelectSiteRegionCompleted {
            // Changing the subscriptions while a copy of the field is being invoked changes only
            // the field. The running invocation keeps the list it started with.
            add { selectSiteRegionCompletedHandler += value; }
            remove { selectSiteRegionCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionRecIDArrayCompletedEventHandler SelectSiteRegionRecIDArrayCompleted {
            add { selectSiteRegionRecIDArrayCompletedHandler += value; }
            remove { selectSiteRegionRecIDArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionArrayCompletedEventHandler SelectSiteRegionArrayCompleted {
            add { selectSiteRegionArrayCompletedHandler += value; }
            remove { selectSiteRegionArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionArrayCountCompletedEventHandler SelectSiteRegionArrayCountCompleted {
            add { selectSiteRegionArrayCountCompletedHandler += value; }
            remove { selectSiteRegionArrayCountCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendMarketSectorCompletedEventHandler InsertAmendMarketSectorCompleted {
            add { insertAmendMarketSectorCompletedHandler += value; }
            remove { insertAmendMarketSectorCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorCompletedEventHandler SelectMarketSectorCompleted {
            add { selectMarketSectorCompletedHandler += value; }
            remove { selectMarketSectorCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorRecIdArrayCompletedEventHandler SelectMarketSectorRecIdArrayCompleted {
            // Adding to a null field stores the handler itself as the whole list, so adding A to
            // null gives [A].
            add { selectMarketSectorRecIdArrayCompletedHandler += value; }
            remove { selectMarketSectorRecIdArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorArrayCompletedEventHandler SelectMarketSectorArrayCompleted {
            add { selectMarketSectorArrayCompletedHandler += value; }
            remove { selectMarketSectorArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorArrayCountCompletedEventHandler SelectMarketSectorArrayCountCompleted {
            add { selectMarketSectorArrayCountCompletedHandler += value; }
            remove { selectMarketSectorArrayCountCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendCustomerContractCompletedEventHandler InsertAmendCustomerContractCompleted {
            add { insertAmendCustomerContractCompletedHandler += value; }
            remove { insertAmendCustomerContractCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractCompletedEventHandler SelectCustomerContractCompleted {
            add { selectCustomerContractCompletedHandler += value; }
            remove { selectCustomerContractCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractRecIDArrayCompletedEventHandler SelectCustomerContractRecIDArrayCompleted {
            add { selectCustomerContractRecIDArrayCompletedHandler += value; }
            remove { selectCustomerContractRecIDArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractArrayCompletedEventHandler SelectCustomerContractArrayCompleted {
            add { selectCustomerContractArrayCompletedHandler += value; }
            remove { selectCustomerContractArrayCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractArrayCountCompletedEventHandler SelectCustomerContractArrayCountCompleted {
            add { selectCustomerContractArrayCountCompletedHandler += value; }
            remove { selectCustomerContractArrayCountCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectUserPermisionProfileListCompletedEventHandler SelectUserPermisionProfileListCompleted {
            // Because the accessors are written out, the event name cannot be invoked or read
            // inside the class either. Code there must use
            // selectUserPermisionProfileListCompletedHandler instead.
            add { selectUserPermisionProfileListCompletedHandler += value; }
            // Remove returns nothing, so a caller cannot tell whether the handler was found. Only
            // code inside the class can check, by comparing the field before and after.
            remove { selectUserPermisionProfileListCompletedHandler -= value; }
        }
    }
}
