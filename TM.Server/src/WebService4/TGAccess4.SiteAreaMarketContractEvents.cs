namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        // The backing fields of the events below, which no file declared.
        private SelectValnenixVUDeviceArrayCompletedEventHandler xk;
        
        private CheckTMClientVersionCompletedEventHandler xl;
        
        private InsertAnonymousImageCompletedEventHandler xm;
        
        private InsertMemberFeedbackCompletedEventHandler xn;
        
        private SelectMemberFeedbackCompletedEventHandler xo;
        
        private InsertAmendSiteAreaCompletedEventHandler xp;
        
        private SelectSiteAreaCompletedEventHandler xq;
        
        private SelectSiteAreaRecIdArrayCompletedEventHandler xr;
        
        private SelectSiteAreaArrayCompletedEventHandler xs;
        
        private SelectSiteAreaArrayCountCompletedEventHandler xt;
        
        private InsertAmendSiteRegionCompletedEventHandler xu;
        
        private SelectSiteRegionCompletedEventHandler xv;
        
        private SelectSiteRegionRecIDArrayCompletedEventHandler xw;
        
        private SelectSiteRegionArrayCompletedEventHandler xx;
        
        private SelectSiteRegionArrayCountCompletedEventHandler xy;
        
        private InsertAmendMarketSectorCompletedEventHandler xz;
        
        private SelectMarketSectorCompletedEventHandler ya;
        
        private SelectMarketSectorRecIdArrayCompletedEventHandler yb;
        
        private SelectMarketSectorArrayCompletedEventHandler yc;
        
        private SelectMarketSectorArrayCountCompletedEventHandler yd;
        
        private InsertAmendCustomerContractCompletedEventHandler ye;
        
        private SelectCustomerContractCompletedEventHandler yf;
        
        private SelectCustomerContractRecIDArrayCompletedEventHandler yg;
        
        private SelectCustomerContractArrayCompletedEventHandler yh;
        
        private SelectCustomerContractArrayCountCompletedEventHandler yi;
        
        private SelectUserPermisionProfileListCompletedEventHandler yj;
        
        /// <remarks/>
        public event SelectValnenixVUDeviceArrayCompletedEventHandler SelectValnenixVUDeviceArrayCompleted {
            // Subscribing appends the handler to the delegate stored in xk. A completion for this
            // call reaches only the handlers stored there, so add and remove must both name the
            // same field.
            add { xk += value; }
            // Removing a handler that was never added leaves xk unchanged and throws nothing. If a
            // handler was added twice, one remove drops only its last occurrence, so the other
            // copy still runs.
            remove { xk -= value; }
        }
        
        /// <remarks/>
        public event CheckTMClientVersionCompletedEventHandler CheckTMClientVersionCompleted {
            // Each event stores its handlers in its own field, here xl. Two events sharing a field
            // would make both fire for each other's completions.
            add { xl += value; }
            // Removing the last handler sets xl back to null. An event with no handlers then has a
            // null field, not an empty list.
            remove { xl -= value; }
        }
        
        /// <remarks/>
        public event InsertAnonymousImageCompletedEventHandler InsertAnonymousImageCompleted {
            // Adding the same handler twice makes it run twice for one upload completion.
            add { xm += value; }
            remove { xm -= value; }
        }
        
        /// <remarks/>
        public event InsertMemberFeedbackCompletedEventHandler InsertMemberFeedbackCompleted {
            add { xn += value; }
            remove { xn -= value; }
        }
        
        /// <remarks/>
        public event SelectMemberFeedbackCompletedEventHandler SelectMemberFeedbackCompleted {
            add { xo += value; }
            remove { xo -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendSiteAreaCompletedEventHandler InsertAmendSiteAreaCompleted {
            // Insert and select events for site areas use separate fields. Handlers for the insert
            // call do not receive select results.
            add { xp += value; }
            remove { xp -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaCompletedEventHandler SelectSiteAreaCompleted {
            add { xq += value; }
            remove { xq -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaRecIdArrayCompletedEventHandler SelectSiteAreaRecIdArrayCompleted {
            add { xr += value; }
            remove { xr -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaArrayCompletedEventHandler SelectSiteAreaArrayCompleted {
            add { xs += value; }
            remove { xs -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteAreaArrayCountCompletedEventHandler SelectSiteAreaArrayCountCompleted {
            // The count lookup has its own field, so a count handler is not invoked by the array
            // lookup, and the reverse also holds.
            add { xt += value; }
            remove { xt -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendSiteRegionCompletedEventHandler InsertAmendSiteRegionCompleted {
            add { xu += value; }
            remove { xu -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionCompletedEventHandler SelectSiteRegionCompleted {
            add { xv += value; }
            remove { xv -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionRecIDArrayCompletedEventHandler SelectSiteRegionRecIDArrayCompleted {
            add { xw += value; }
            remove { xw -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionArrayCompletedEventHandler SelectSiteRegionArrayCompleted {
            add { xx += value; }
            remove { xx -= value; }
        }
        
        /// <remarks/>
        public event SelectSiteRegionArrayCountCompletedEventHandler SelectSiteRegionArrayCountCompleted {
            add { xy += value; }
            remove { xy -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendMarketSectorCompletedEventHandler InsertAmendMarketSectorCompleted {
            add { xz += value; }
            remove { xz -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorCompletedEventHandler SelectMarketSectorCompleted {
            add { ya += value; }
            remove { ya -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorRecIdArrayCompletedEventHandler SelectMarketSectorRecIdArrayCompleted {
            add { yb += value; }
            remove { yb -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorArrayCompletedEventHandler SelectMarketSectorArrayCompleted {
            add { yc += value; }
            remove { yc -= value; }
        }
        
        /// <remarks/>
        public event SelectMarketSectorArrayCountCompletedEventHandler SelectMarketSectorArrayCountCompleted {
            add { yd += value; }
            remove { yd -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendCustomerContractCompletedEventHandler InsertAmendCustomerContractCompleted {
            add { ye += value; }
            remove { ye -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractCompletedEventHandler SelectCustomerContractCompleted {
            add { yf += value; }
            remove { yf -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractRecIDArrayCompletedEventHandler SelectCustomerContractRecIDArrayCompleted {
            add { yg += value; }
            remove { yg -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractArrayCompletedEventHandler SelectCustomerContractArrayCompleted {
            add { yh += value; }
            remove { yh -= value; }
        }
        
        /// <remarks/>
        public event SelectCustomerContractArrayCountCompletedEventHandler SelectCustomerContractArrayCountCompleted {
            add { yi += value; }
            remove { yi -= value; }
        }
        
        /// <remarks/>
        public event SelectUserPermisionProfileListCompletedEventHandler SelectUserPermisionProfileListCompleted {
            // The event name and its handler type keep the spelling "Permision" as they stand.
            // Renaming either changes the name that subscribers compile against.
            add { yj += value; }
            remove { yj -= value; }
        }
    }
}
