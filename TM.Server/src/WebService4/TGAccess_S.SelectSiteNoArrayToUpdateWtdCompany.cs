/*
 * Client-side SOAP proxy members that call a remote web service over HTTP using document/literal
 * wrapped messages. Each operation comes in up to three calling styles, and all of them go through
 * the base protocol class: a blocking method built on Invoke, a Begin/End pair built on
 * BeginInvoke and EndInvoke, and an event-based Async method built on InvokeAsync. The Async
 * method's reply passes through a private completion handler, which raises a public event. The
 * per-operation SendOrPostCallback fields and completion events are shared state on the instance,
 * and each callback field is created the first time its event-based method is called. Every
 * operation sends the ulong sid as its first argument, and the paged reads pass limit and offset
 * to the server unchanged.
 */
namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The attribute binds this method to a SOAP action and to request and response namespaces,
        /// with literal use and wrapped parameter style. The request is therefore one element named
        /// after the operation, holding one child element per parameter, and the child names come
        /// from the C# parameter names. Renaming sid, dtMinLastUpdate, limit or offset changes the
        /// XML that is sent. The call blocks the current thread until the reply arrives or the
        /// request fails.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteNoArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Int32[] SelectSiteNoArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Invoke finds the method to serialize by the string name given here, so the string
            // must match a method in this class that carries the SOAP attribute. The object array
            // is matched to that method's parameters by position, so the order here must stay sid,
            // date, limit, offset. A server fault is thrown from this call as an exception, and no
            // array is returned.
            object[] results = this.Invoke("SelectSiteNoArray", new object[] { sid, dtMinLastUpdate, limit, offset });
            // Element zero of the results array is the operation's return value, and the cast
            // fails if the deserialized reply is not an Int32 array. Any out or ref parameters
            // would follow it at later indexes, but this operation has none.
            return ((System.Int32[])(results[0]));
        }

         /// <summary>
         /// Starts the same request without blocking and returns at once. The IAsyncResult must be
         /// handed to EndSelectSiteNoArray to get the reply. The callback may be null, and
         /// asyncState comes back to the caller as the result's AsyncState.
         /// </summary>
         public System.IAsyncResult BeginSelectSiteNoArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectSiteNoArray", new object[] { sid, dtMinLastUpdate, limit, offset }, callback, asyncState);
         }
         
         /// <summary>
         /// EndInvoke waits if the call is still running, then returns the reply. A server fault or
         /// transport error raised during the call surfaces here rather than in the Begin method.
         /// The IAsyncResult passed in must have come from BeginSelectSiteNoArray on this instance.
         /// </summary>
         public System.Int32[] EndSelectSiteNoArray(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((System.Int32[])(results[0]));
         }
         
         /// <summary>
         /// Convenience overload that passes a null userState, so the call cannot be singled out
         /// later by a userState value.
         /// </summary>
         public void SelectSiteNoArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
             this.SelectSiteNoArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
         }
         
         /// <summary>
         /// Event-based style: the method returns at once, and the reply arrives later through the
         /// SelectSiteNoArrayCompleted event. The userState given here comes back on the event
         /// arguments, and the same value is what CancelAsync takes to cancel this call.
         /// </summary>
         public void SelectSiteNoArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
             // The callback delegate is built only on the first event-based call and then reused,
             // so later calls do not allocate a new delegate each time.
             if ((this.SelectSiteNoArrayOperationCompleted == null)) {
                 this.SelectSiteNoArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteNoArrayOperationCompleted);
             }
             // InvokeAsync sends the request and later posts the completion callback back through
             // the synchronization context that was current when this method ran. In a UI
             // application, the event therefore fires on the thread that started the call.
             this.InvokeAsync("SelectSiteNoArray", new object[] { sid, dtMinLastUpdate, limit, offset }, this.SelectSiteNoArrayOperationCompleted, userState);
         }
         
         /// <summary>
         /// Runs when an event-based SelectSiteNoArray call finishes, whether it succeeded, failed
         /// or was cancelled. If nothing has subscribed to the completion event, the reply and any
         /// error are discarded without notice.
         /// </summary>
         private void OnSelectSiteNoArrayOperationCompleted(object arg) {
             if ((this.SelectSiteNoArrayCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 // The raw Results array, Error, Cancelled flag and UserState are copied into
                 // operation-specific event arguments. A failed call reaches the subscriber as a
                 // set Error, not as a thrown exception.
                 this.SelectSiteNoArrayCompleted(this, new SelectSiteNoArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Same calling pattern as SelectSiteNoArray, but the date parameter is named dtMinUpdated
         /// and the reply is deserialized into WMSite objects. Because element names come from
         /// parameter names in the wrapped style, this request carries a dtMinUpdated element where
         /// the previous operation carries dtMinLastUpdate.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAreaArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public WMSiteArea[] SelectSiteAreaArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             object[] results = this.Invoke("SelectSiteAreaArray", new object[] { sid, dtMinUpdated, limit, offset });
             // The cast assumes the reply element deserializes to a WMSiteArea array.
             return ((WMSiteArea[])(results[0]));
         }

         /// <summary>
         /// Pair this with EndSelectSiteAreaArray, which rethrows any failure from the call.
         /// </summary>
         public System.IAsyncResult BeginSelectSiteAreaArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectSiteAreaArray", new object[] { sid, dtMinUpdated, limit, offset }, callback, asyncState);
         }
         
         /// <summary>
         /// Waits for a pending call if needed, then returns its first result as WMSiteArea
         /// objects.
         /// </summary>
         public WMSiteArea[] EndSelectSiteAreaArray(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((WMSiteArea[])(results[0]));
         }
         
         public void SelectSiteAreaArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             this.SelectSiteAreaArrayAsync(sid, dtMinUpdated, limit, offset, null);
         }
         
         /// <summary>
         /// Shares the lazy-callback scheme: the SelectSiteAreaArrayOperationCompleted field is set
         /// once and reused by every later event-based call on this instance.
         /// </summary>
         public void SelectSiteAreaArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
             if ((this.SelectSiteAreaArrayOperationCompleted == null)) {
                 this.SelectSiteAreaArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaArrayOperationCompleted);
             }
             this.InvokeAsync("SelectSiteAreaArray", new object[] { sid, dtMinUpdated, limit, offset }, this.SelectSiteAreaArrayOperationCompleted, userState);
         }
         
         /// <summary>
         /// Raises SelectSiteAreaArrayCompleted only when a handler is attached; otherwise the
         /// finished call's data is dropped.
         /// </summary>
         private void OnSelectSiteAreaArrayOperationCompleted(object arg) {
             if ((this.SelectSiteAreaArrayCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectSiteAreaArrayCompleted(this, new SelectSiteAreaArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Paged read returning customer contract records. The four arguments travel in the same
         /// order and with the same element names as SelectSiteAreaArray, and only the action and
         /// the result type differ.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContractArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public TGCustomerContract[] SelectCustomerContractArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             object[] results = this.Invoke("SelectCustomerContractArray", new object[] { sid, dtMinUpdated, limit, offset });
             // The reply must deserialize into TGCustomerContract objects for this cast to
             // succeed.
             return ((TGCustomerContract[])(results[0]));
         }

         public System.IAsyncResult BeginSelectCustomerContractArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectCustomerContractArray", new object[] { sid, dtMinUpdated, limit, offset }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the deserialized array from the call started by
         /// BeginSelectCustomerContractArray.
         /// </summary>
         public TGCustomerContract[] EndSelectCustomerContractArray(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((TGCustomerContract[])(results[0]));
         }
         
         public void SelectCustomerContractArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             this.SelectCustomerContractArrayAsync(sid, dtMinUpdated, limit, offset, null);
         }
         
         /// <summary>
         /// Sends the request at once. The result is delivered later through
         /// SelectCustomerContractArrayCompleted on the captured synchronization context.
         /// </summary>
         public void SelectCustomerContractArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
             if ((this.SelectCustomerContractArrayOperationCompleted == null)) {
                 this.SelectCustomerContractArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractArrayOperationCompleted);
             }
             this.InvokeAsync("SelectCustomerContractArray", new object[] { sid, dtMinUpdated, limit, offset }, this.SelectCustomerContractArrayOperationCompleted, userState);
         }
         
         /// <summary>
         /// Completion handler for the contract query. It wraps the results only if a subscriber
         /// exists.
         /// </summary>
         private void OnSelectCustomerContractArrayOperationCompleted(object arg) {
             if ((this.SelectCustomerContractArrayCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectCustomerContractArrayCompleted(this, new SelectCustomerContractArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Sends one TgAgency object together with sid, and the server's reply comes back as a
         /// TReturn. There are no paging arguments, so the request element holds exactly the sid
         /// and agency children.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendAgency", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public TReturn InsertAmendAgency(ulong sid, TgAgency agency) {
             // The agency object is serialized into the request, and changes the server makes are
             // not written back into this object. Callers learn the outcome only from the returned
             // TReturn.
             object[] results = this.Invoke("InsertAmendAgency", new object[] { sid, agency });
             return ((TReturn)(results[0]));
         }

         /// <summary>
         /// Begin form for the agency insert or amend. The request is already sent when this
         /// returns.
         /// </summary>
         public System.IAsyncResult BeginInsertAmendAgency(ulong sid, TgAgency agency, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("InsertAmendAgency", new object[] { sid, agency }, callback, asyncState);
         }
         
         /// <summary>
         /// Reading the outcome here rethrows any SOAP fault the server sent for the agency.
         /// </summary>
         public TReturn EndInsertAmendAgency(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((TReturn)(results[0]));
         }
         
         public void InsertAmendAgencyAsync(ulong sid, TgAgency agency) {
             this.InsertAmendAgencyAsync(sid, agency, null);
         }
         
         /// <summary>
         /// Event-based agency call. The reply reaches subscribers of InsertAmendAgencyCompleted,
         /// carrying this userState.
         /// </summary>
         public void InsertAmendAgencyAsync(ulong sid, TgAgency agency, object userState) {
             if ((this.InsertAmendAgencyOperationCompleted == null)) {
                 this.InsertAmendAgencyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendAgencyOperationCompleted);
             }
             this.InvokeAsync("InsertAmendAgency", new object[] { sid, agency }, this.InsertAmendAgencyOperationCompleted, userState);
         }
         
         /// <summary>
         /// Forwards the agency call's outcome to InsertAmendAgencyCompleted when a handler is
         /// present.
         /// </summary>
         private void OnInsertAmendAgencyOperationCompleted(object arg) {
             if ((this.InsertAmendAgencyCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.InsertAmendAgencyCompleted(this, new InsertAmendAgencyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Paged read of TGMarketSector records changed since dtMinUpdated. The limit and offset
         /// values go to the server unchanged, with no range check on this side.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSectorArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public TGMarketSector[] SelectMarketSectorArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             object[] results = this.Invoke("SelectMarketSectorArray", new object[] { sid, dtMinUpdated, limit, offset });
             // The cast expects a TGMarketSector array as the first result.
             return ((TGMarketSector[])(results[0]));
         }

         public System.IAsyncResult BeginSelectMarketSectorArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectMarketSectorArray", new object[] { sid, dtMinUpdated, limit, offset }, callback, asyncState);
         }
         
         /// <summary>
         /// Completes a BeginSelectMarketSectorArray call and returns its sector records.
         /// </summary>
         public TGMarketSector[] EndSelectMarketSectorArray(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((TGMarketSector[])(results[0]));
         }
         
         public void SelectMarketSectorArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             this.SelectMarketSectorArrayAsync(sid, dtMinUpdated, limit, offset, null);
         }
         
         /// <summary>
         /// Lazily creates the market-sector callback, then queues the request with the given
         /// userState.
         /// </summary>
         public void SelectMarketSectorArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
             if ((this.SelectMarketSectorArrayOperationCompleted == null)) {
                 this.SelectMarketSectorArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorArrayOperationCompleted);
             }
             this.InvokeAsync("SelectMarketSectorArray", new object[] { sid, dtMinUpdated, limit, offset }, this.SelectMarketSectorArrayOperationCompleted, userState);
         }
         
         /// <summary>
         /// Routes the finished market-sector query to SelectMarketSectorArrayCompleted.
         /// </summary>
         private void OnSelectMarketSectorArrayOperationCompleted(object arg) {
             if ((this.SelectMarketSectorArrayCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectMarketSectorArrayCompleted(this, new SelectMarketSectorArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Returns an array of integers for agencies. It takes the same dtMinLastUpdate, limit and
         /// offset shape as SelectSiteNoArray, so the same element names are sent.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgencyIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public System.Int32[] SelectAgencyIdArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
             object[] results = this.Invoke("SelectAgencyIdArray", new object[] { sid, dtMinLastUpdate, limit, offset });
             // The reply is cast to Int32 array, the same result shape as SelectSiteNoArray.
             return ((System.Int32[])(results[0]));
         }

         public System.IAsyncResult BeginSelectAgencyIdArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectAgencyIdArray", new object[] { sid, dtMinLastUpdate, limit, offset }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the integer array from the pending agency id query.
         /// </summary>
         public System.Int32[] EndSelectAgencyIdArray(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((System.Int32[])(results[0]));
         }
         
         public void SelectAgencyIdArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
             this.SelectAgencyIdArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
         }
         
         /// <summary>
         /// Event-based agency id query. The result arrives through SelectAgencyIdArrayCompleted.
         /// </summary>
         public void SelectAgencyIdArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
             if ((this.SelectAgencyIdArrayOperationCompleted == null)) {
                 this.SelectAgencyIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyIdArrayOperationCompleted);
             }
             this.InvokeAsync("SelectAgencyIdArray", new object[] { sid, dtMinLastUpdate, limit, offset }, this.SelectAgencyIdArrayOperationCompleted, userState);
         }
         
         /// <summary>
         /// Passes the agency id query's results, error and cancellation state to the event's
         /// subscribers.
         /// </summary>
         private void OnSelectAgencyIdArrayOperationCompleted(object arg) {
             if ((this.SelectAgencyIdArrayCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectAgencyIdArrayCompleted(this, new SelectAgencyIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Sends a WMVisitPeople object, and the server replies with a WMVisitPeople. The returned
         /// object is a new instance built from the response XML, not the argument passed in, so
         /// values the server assigns appear only on the returned object.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVisitPeople", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public WMVisitPeople InsertAmendVisitPeople(ulong sid, WMVisitPeople visitPeople) {
             object[] results = this.Invoke("InsertAmendVisitPeople", new object[] { sid, visitPeople });
             // Callers should keep this returned instance rather than the one they sent if they
             // need the server's version.
             return ((WMVisitPeople)(results[0]));
         }

         /// <summary>
         /// Begin form of the visit-people call. Retrieve the server's copy through
         /// EndInsertAmendVisitPeople.
         /// </summary>
         public System.IAsyncResult BeginInsertAmendVisitPeople(ulong sid, WMVisitPeople visitPeople, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("InsertAmendVisitPeople", new object[] { sid, visitPeople }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the server's WMVisitPeople reply, or throws the fault raised during the call.
         /// </summary>
         public WMVisitPeople EndInsertAmendVisitPeople(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((WMVisitPeople)(results[0]));
         }
         
         public void InsertAmendVisitPeopleAsync(ulong sid, WMVisitPeople visitPeople) {
             this.InsertAmendVisitPeopleAsync(sid, visitPeople, null);
         }
         
         /// <summary>
         /// Event-based visit-people call, using the shared lazily created callback field for this
         /// operation.
         /// </summary>
         public void InsertAmendVisitPeopleAsync(ulong sid, WMVisitPeople visitPeople, object userState) {
             if ((this.InsertAmendVisitPeopleOperationCompleted == null)) {
                 this.InsertAmendVisitPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVisitPeopleOperationCompleted);
             }
             this.InvokeAsync("InsertAmendVisitPeople", new object[] { sid, visitPeople }, this.InsertAmendVisitPeopleOperationCompleted, userState);
         }
         
         /// <summary>
         /// Delivers the visit-people reply to subscribers. Without a subscriber, the server's copy
         /// is lost.
         /// </summary>
         private void OnInsertAmendVisitPeopleOperationCompleted(object arg) {
             if ((this.InsertAmendVisitPeopleCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.InsertAmendVisitPeopleCompleted(this, new InsertAmendVisitPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Same send-and-return shape as InsertAmendVisitPeople, but for WTDSiteAccess. The
         /// returned object is deserialized from the reply and is separate from the siteAccess
         /// argument.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSiteAccess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public WTDSiteAccess InsertAmendSiteAccess(ulong sid, WTDSiteAccess siteAccess) {
             object[] results = this.Invoke("InsertAmendSiteAccess", new object[] { sid, siteAccess });
             // The first result is cast to WTDSiteAccess.
             return ((WTDSiteAccess)(results[0]));
         }

         /// <summary>
         /// Begin form of the site-access insert or amend. Pair it with EndInsertAmendSiteAccess.
         /// </summary>
         public System.IAsyncResult BeginInsertAmendSiteAccess(ulong sid, WTDSiteAccess siteAccess, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("InsertAmendSiteAccess", new object[] { sid, siteAccess }, callback, asyncState);
         }
         
         /// <summary>
         /// Waits for and returns the server's WTDSiteAccess reply.
         /// </summary>
         public WTDSiteAccess EndInsertAmendSiteAccess(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((WTDSiteAccess)(results[0]));
         }
         
         public void InsertAmendSiteAccessAsync(ulong sid, WTDSiteAccess siteAccess) {
             this.InsertAmendSiteAccessAsync(sid, siteAccess, null);
         }
         
         /// <summary>
         /// Event-based site-access call. The reply is raised through
         /// InsertAmendSiteAccessCompleted.
         /// </summary>
         public void InsertAmendSiteAccessAsync(ulong sid, WTDSiteAccess siteAccess, object userState) {
             if ((this.InsertAmendSiteAccessOperationCompleted == null)) {
                 this.InsertAmendSiteAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteAccessOperationCompleted);
             }
             this.InvokeAsync("InsertAmendSiteAccess", new object[] { sid, siteAccess }, this.InsertAmendSiteAccessOperationCompleted, userState);
         }
         
         /// <summary>
         /// Completion path for the site-access call, active only while a handler is attached.
         /// </summary>
         private void OnInsertAmendSiteAccessOperationCompleted(object arg) {
             if ((this.InsertAmendSiteAccessCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.InsertAmendSiteAccessCompleted(this, new InsertAmendSiteAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Sends a WMVisit and returns the server's WMVisit reply as a new deserialized object.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVisit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public WMVisit InsertAmendVisit(ulong sid, WMVisit visit) {
             object[] results = this.Invoke("InsertAmendVisit", new object[] { sid, visit });
             return ((WMVisit)(results[0]));
         }

         /// <summary>
         /// Begin form of the visit call. Any asyncState given is exposed on the returned
         /// IAsyncResult.
         /// </summary>
         public System.IAsyncResult BeginInsertAmendVisit(ulong sid, WMVisit visit, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("InsertAmendVisit", new object[] { sid, visit }, callback, asyncState);
         }
         
         /// <summary>
         /// Completes the visit call and returns the reply object.
         /// </summary>
         public WMVisit EndInsertAmendVisit(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((WMVisit)(results[0]));
         }
         
         public void InsertAmendVisitAsync(ulong sid, WMVisit visit) {
             this.InsertAmendVisitAsync(sid, visit, null);
         }
         
         /// <summary>
         /// Event-based visit call. Its completion callback is created once per instance.
         /// </summary>
         public void InsertAmendVisitAsync(ulong sid, WMVisit visit, object userState) {
             if ((this.InsertAmendVisitOperationCompleted == null)) {
                 this.InsertAmendVisitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVisitOperationCompleted);
             }
             this.InvokeAsync("InsertAmendVisit", new object[] { sid, visit }, this.InsertAmendVisitOperationCompleted, userState);
         }
         
         /// <summary>
         /// Forwards the visit reply to InsertAmendVisitCompleted subscribers.
         /// </summary>
         private void OnInsertAmendVisitOperationCompleted(object arg) {
             if ((this.InsertAmendVisitCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.InsertAmendVisitCompleted(this, new InsertAmendVisitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Single-record lookup keyed by compCode and siteNo rather than a paged read. The three
         /// arguments must stay in the order sid, compCode, siteNo to match the parameter list.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSite", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public WMSite SelectSite(ulong sid, string compCode, int siteNo) {
             object[] results = this.Invoke("SelectSite", new object[] { sid, compCode, siteNo });
             // Returns the one WMSite deserialized from the reply.
             return ((WMSite)(results[0]));
         }

         /// <summary>
         /// Begin form of the single-site lookup.
         /// </summary>
         public System.IAsyncResult BeginSelectSite(ulong sid, string compCode, int siteNo, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectSite", new object[] { sid, compCode, siteNo }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the WMSite for the lookup started by BeginSelectSite.
         /// </summary>
         public WMSite EndSelectSite(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((WMSite)(results[0]));
         }
         
         public void SelectSiteAsync(ulong sid, string compCode, int siteNo) {
             this.SelectSiteAsync(sid, compCode, siteNo, null);
         }
         
         /// <summary>
         /// Event-based site lookup. The reply arrives through SelectSiteCompleted with this
         /// userState.
         /// </summary>
         public void SelectSiteAsync(ulong sid, string compCode, int siteNo, object userState) {
             if ((this.SelectSiteOperationCompleted == null)) {
                 this.SelectSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteOperationCompleted);
             }
             this.InvokeAsync("SelectSite", new object[] { sid, compCode, siteNo }, this.SelectSiteOperationCompleted, userState);
         }
         
         /// <summary>
         /// Hands the site lookup's result to SelectSiteCompleted when a handler exists.
         /// </summary>
         private void OnSelectSiteOperationCompleted(object arg) {
             if ((this.SelectSiteCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectSiteCompleted(this, new SelectSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Paged read that returns integers for market sectors, with the same argument shape as
         /// SelectMarketSectorArray. A caller can fetch the integers here and the full
         /// TGMarketSector records there with the same date, limit and offset.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSectorRecIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public System.Int32[] SelectMarketSectorRecIdArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             object[] results = this.Invoke("SelectMarketSectorRecIdArray", new object[] { sid, dtMinUpdated, limit, offset });
             // The reply is cast to an Int32 array.
             return ((System.Int32[])(results[0]));
         }

         public System.IAsyncResult BeginSelectMarketSectorRecIdArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectMarketSectorRecIdArray", new object[] { sid, dtMinUpdated, limit, offset }, callback, asyncState);
         }
         
         /// <summary>
         /// Completes the market-sector integer query.
         /// </summary>
         public System.Int32[] EndSelectMarketSectorRecIdArray(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((System.Int32[])(results[0]));
         }
         
         public void SelectMarketSectorRecIdArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
             this.SelectMarketSectorRecIdArrayAsync(sid, dtMinUpdated, limit, offset, null);
         }
         
         /// <summary>
         /// Event-based form. Results go to SelectMarketSectorRecIdArrayCompleted.
         /// </summary>
         public void SelectMarketSectorRecIdArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
             if ((this.SelectMarketSectorRecIdArrayOperationCompleted == null)) {
                 this.SelectMarketSectorRecIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorRecIdArrayOperationCompleted);
             }
             this.InvokeAsync("SelectMarketSectorRecIdArray", new object[] { sid, dtMinUpdated, limit, offset }, this.SelectMarketSectorRecIdArrayOperationCompleted, userState);
         }
         
         /// <summary>
         /// Completion handler for the market-sector integer query.
         /// </summary>
         private void OnSelectMarketSectorRecIdArrayOperationCompleted(object arg) {
             if ((this.SelectMarketSectorRecIdArrayCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectMarketSectorRecIdArrayCompleted(this, new SelectMarketSectorRecIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Sends memCode and a TGCardFull to the server and returns an int. The integer must be
         /// unboxed from element zero, so the reply must deserialize as an Int32.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangeCardNo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public int ChangeCardNo(ulong sid, int memCode, TGCardFull newCard) {
             object[] results = this.Invoke("ChangeCardNo", new object[] { sid, memCode, newCard });
             // Unboxing with the int cast requires results[0] to hold a boxed int. Any other type
             // throws InvalidCastException.
             return ((int)(results[0]));
         }

         /// <summary>
         /// Begin form of the card change. The new card object is serialized when the request is
         /// built.
         /// </summary>
         public System.IAsyncResult BeginChangeCardNo(ulong sid, int memCode, TGCardFull newCard, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("ChangeCardNo", new object[] { sid, memCode, newCard }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the integer reply from the card change, or rethrows its fault.
         /// </summary>
         public int EndChangeCardNo(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((int)(results[0]));
         }
         
         public void ChangeCardNoAsync(ulong sid, int memCode, TGCardFull newCard) {
             this.ChangeCardNoAsync(sid, memCode, newCard, null);
         }
         
         /// <summary>
         /// Event-based card change. Completion arrives through ChangeCardNoCompleted.
         /// </summary>
         public void ChangeCardNoAsync(ulong sid, int memCode, TGCardFull newCard, object userState) {
             if ((this.ChangeCardNoOperationCompleted == null)) {
                 this.ChangeCardNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeCardNoOperationCompleted);
             }
             this.InvokeAsync("ChangeCardNo", new object[] { sid, memCode, newCard }, this.ChangeCardNoOperationCompleted, userState);
         }
         
         /// <summary>
         /// Forwards the card change outcome to its event subscribers.
         /// </summary>
         private void OnChangeCardNoOperationCompleted(object arg) {
             if ((this.ChangeCardNoCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.ChangeCardNoCompleted(this, new ChangeCardNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Sends only sid and a single DateTime, with no paging, and returns one integer count
         /// from the server.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public int SelectInfringementListCount(ulong sid, System.DateTime lastupdate) {
             object[] results = this.Invoke("SelectInfringementListCount", new object[] { sid, lastupdate });
             // The count is unboxed from element zero of the reply.
             return ((int)(results[0]));
         }

         /// <summary>
         /// Begin form of the count query.
         /// </summary>
         public System.IAsyncResult BeginSelectInfringementListCount(ulong sid, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("SelectInfringementListCount", new object[] { sid, lastupdate }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the count from a pending BeginSelectInfringementListCount call.
         /// </summary>
         public int EndSelectInfringementListCount(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((int)(results[0]));
         }
         
         public void SelectInfringementListCountAsync(ulong sid, System.DateTime lastupdate) {
             this.SelectInfringementListCountAsync(sid, lastupdate, null);
         }
         
         /// <summary>
         /// Event-based count query with a lazily built callback.
         /// </summary>
         public void SelectInfringementListCountAsync(ulong sid, System.DateTime lastupdate, object userState) {
             if ((this.SelectInfringementListCountOperationCompleted == null)) {
                 this.SelectInfringementListCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountOperationCompleted);
             }
             this.InvokeAsync("SelectInfringementListCount", new object[] { sid, lastupdate }, this.SelectInfringementListCountOperationCompleted, userState);
         }
         
         /// <summary>
         /// Delivers the count to SelectInfringementListCountCompleted subscribers.
         /// </summary>
         private void OnSelectInfringementListCountOperationCompleted(object arg) {
             if ((this.SelectInfringementListCountCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.SelectInfringementListCountCompleted(this, new SelectInfringementListCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
         
         /// <summary>
         /// Removal call with six positional arguments: sid, loginCode, domain, compCode, siteNo
         /// and memCode. The server's bool reply is returned to the caller.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSiteAccess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public bool DeleteSiteAccess(ulong sid, string loginCode, string domain, string compCode, int siteNo, int memCode) {
             // The array order must mirror the parameter list exactly, because Invoke maps the
             // values to request elements by position.
             object[] results = this.Invoke("DeleteSiteAccess", new object[] { sid, loginCode, domain, compCode, siteNo, memCode });
             // The bool is unboxed from the first result element.
             return ((bool)(results[0]));
         }

         /// <summary>
         /// Begin form of the removal, carrying the same six arguments in the same order.
         /// </summary>
         public System.IAsyncResult BeginDeleteSiteAccess(ulong sid, string loginCode, string domain, string compCode, int siteNo, int memCode, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("DeleteSiteAccess", new object[] { sid, loginCode, domain, compCode, siteNo, memCode }, callback, asyncState);
         }
         
         /// <summary>
         /// Returns the removal's bool result, or rethrows its fault.
         /// </summary>
         public bool EndDeleteSiteAccess(System.IAsyncResult asyncResult) {
             object[] results = this.EndInvoke(asyncResult);
             return ((bool)(results[0]));
         }
         
         public void DeleteSiteAccessAsync(ulong sid, string loginCode, string domain, string compCode, int siteNo, int memCode) {
             this.DeleteSiteAccessAsync(sid, loginCode, domain, compCode, siteNo, memCode, null);
         }
         
         /// <summary>
         /// Event-based removal. The result arrives through DeleteSiteAccessCompleted.
         /// </summary>
         public void DeleteSiteAccessAsync(ulong sid, string loginCode, string domain, string compCode, int siteNo, int memCode, object userState) {
             if ((this.DeleteSiteAccessOperationCompleted == null)) {
                 this.DeleteSiteAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSiteAccessOperationCompleted);
             }
             this.InvokeAsync("DeleteSiteAccess", new object[] { sid, loginCode, domain, compCode, siteNo, memCode }, this.DeleteSiteAccessOperationCompleted, userState);
         }
         
         /// <summary>
         /// Forwards the removal outcome to subscribers when any are attached.
         /// </summary>
         private void OnDeleteSiteAccessOperationCompleted(object arg) {
             if ((this.DeleteSiteAccessCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.DeleteSiteAccessCompleted(this, new DeleteSiteAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }

         /// <summary>
         /// Sends a WTDCompany with sid and returns the server's WTDCompany. As with the other
         /// insert and amend calls, the returned object is freshly deserialized and separate from
         /// wtdComp.
         /// </summary>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateWtdCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public WTDCompany UpdateWtdCompany(ulong sid, WTDCompany wtdComp) {
             // The argument array spans several lines but holds the same two values, sid then
             // wtdComp, in parameter order.
             object[] results = this.Invoke("UpdateWtdCompany", new object[] {
                         sid,
                         wtdComp});
             // The first result is cast to WTDCompany.
             return ((WTDCompany)(results[0]));
         }
         
         /// <summary>
         /// Starts the company update without blocking. The reply is obtained by passing the
         /// returned IAsyncResult to EndInvoke and casting element zero of its array to WTDCompany.
         /// </summary>
         public System.IAsyncResult BeginUpdateWtdCompany(ulong sid, WTDCompany wtdComp, System.AsyncCallback callback, object asyncState) {
             return this.BeginInvoke("UpdateWtdCompany", new object[] {
                         sid,
                         wtdComp}, callback, asyncState);
         }
    }}
