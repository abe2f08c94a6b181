#pragma warning disable 1591

namespace TM.Server.WebService4 {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerOptsArrayCount(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begins the call without blocking and returns at once; the operation name selects the
            // SOAP metadata of the like-named operation, so the string must match that name
            // exactly. The returned IAsyncResult must later be passed to
            // EndSelectWorkerOptsArrayCount to collect the count or the failure.
            return this.BeginInvoke("SelectWorkerOptsArrayCount", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectWorkerOptsArrayCount(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet, and it rethrows any exception the
            // call raised (for example a SOAP fault), so errors surface here rather than in
            // BeginSelectWorkerOptsArrayCount.
            object[] results = this.EndInvoke(asyncResult);
            // The reply array holds the return value at index 0; the cast unboxes it to int, so
            // the reply element must be a boxed int for this to succeed.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectWorkerOptsArrayCountAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Convenience overload that passes a null userState, so the Completed event cannot
            // tell this call apart from others started the same way.
            this.SelectWorkerOptsArrayCountAsync(sid, hash, domains, serviceTypes, dtMinLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectWorkerOptsArrayCountAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, object userState) {
            // The callback delegate is created on the first async call on this instance and stored
            // in the field, so later calls reuse the same delegate instead of allocating a new one
            // each time.
            if ((this.SelectWorkerOptsArrayCountOperationCompleted == null)) {
                this.SelectWorkerOptsArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsArrayCountOperationCompleted);
            }
            // InvokeAsync returns immediately; when the reply arrives, the stored callback runs on
            // the synchronization context captured at this point (for example the UI thread in a
            // desktop app), which is why the handler can raise the event directly.
            this.InvokeAsync("SelectWorkerOptsArrayCount", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, this.SelectWorkerOptsArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based form; it receives the framework's completion
        /// arguments boxed as object and turns them into the operation-specific event arguments.
        /// </summary>
        private void OnSelectWorkerOptsArrayCountOperationCompleted(object arg) {
            // With no subscriber the reply, including any error, is dropped silently, so callers
            // using the Async form must subscribe before starting the call.
            if ((this.SelectWorkerOptsArrayCountCompleted != null)) {
                // The cast is valid because InvokeAsync always hands its callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged; when Error
                // is set the call failed and Results should not be relied on.
                this.SelectWorkerOptsArrayCountCompleted(this, new SelectWorkerOptsArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGLeave", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeave SelectTGLeave(ulong sid, string hash, string compCode, int leaveId) {
            // Blocking call: the sid and hash pair comes first here as in every operation in this
            // class, followed by the company code and leave id, and the array order must match the
            // method's parameter order because values are paired with parameters by position.
            object[] results = this.Invoke("SelectTGLeave", new object[] {
                        sid,
                        hash,
                        compCode,
                        leaveId});
            // A SOAP fault from the server is thrown by Invoke before this line is reached;
            // otherwise element 0 is the deserialized TGLeave, and a reference-type cast lets a
            // nil reply come back as null.
            return ((TGLeave)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectTGLeave(ulong sid, string hash, string compCode, int leaveId, System.AsyncCallback callback, object asyncState) {
            // Same arguments as SelectTGLeave plus the callback and asyncState; the callback fires
            // on a worker thread when the reply is ready, and asyncState is handed back through
            // the IAsyncResult.
            return this.BeginInvoke("SelectTGLeave", new object[] {
                        sid,
                        hash,
                        compCode,
                        leaveId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGLeave EndSelectTGLeave(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginSelectTGLeave; it blocks until the
            // reply is in and rethrows any failure from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGLeave)(results[0]));
        }
        
        /// <remarks/>
        public void SelectTGLeaveAsync(ulong sid, string hash, string compCode, int leaveId) {
            // Delegates to the userState overload with null, keeping a single code path for
            // starting the call.
            this.SelectTGLeaveAsync(sid, hash, compCode, leaveId, null);
        }
        
        /// <remarks/>
        public void SelectTGLeaveAsync(ulong sid, string hash, string compCode, int leaveId, object userState) {
            // Lazily creates the per-operation callback once; the field is shared by all
            // SelectTGLeaveAsync calls on this proxy instance.
            if ((this.SelectTGLeaveOperationCompleted == null)) {
                this.SelectTGLeaveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGLeaveOperationCompleted);
            }
            // Starts the request without blocking; the reply is delivered later to
            // OnSelectTGLeaveOperationCompleted through the stored callback.
            this.InvokeAsync("SelectTGLeave", new object[] {
                        sid,
                        hash,
                        compCode,
                        leaveId}, this.SelectTGLeaveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context once the SelectTGLeave reply or failure is
        /// available.
        /// </summary>
        private void OnSelectTGLeaveOperationCompleted(object arg) {
            // Raises SelectTGLeaveCompleted only when something is subscribed; otherwise the
            // outcome is discarded.
            if ((this.SelectTGLeaveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event arguments wrap the raw results array; the TGLeave is taken from it by
                // the SelectTGLeaveCompletedEventArgs type, not here.
                this.SelectTGLeaveCompleted(this, new SelectTGLeaveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTgLeaveIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectTgLeaveIdArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // limit and offset page through the id list: for example limit 50 with offset 100 asks
            // for the third page of 50, assuming the server counts offset in rows; dtMinLastUpdate
            // and leaveFrom are the filter values shared with SelectTgLeaveArray and
            // SelectTGLeaveArrayCount.
            object[] results = this.Invoke("SelectTgLeaveIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset});
            // Returns only ids, which keeps the reply small; a single record can then be fetched
            // with SelectTGLeave, which takes an int leave id of the same type.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectTgLeaveIdArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // The operation name keeps the mixed casing "Tg" exactly as spelled, unlike
            // SelectTGLeave; changing the case would break the lookup of the operation's SOAP
            // metadata.
            return this.BeginInvoke("SelectTgLeaveIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndSelectTgLeaveIdArray(System.IAsyncResult asyncResult) {
            // Blocks until the SelectTgLeaveIdArray reply arrives and rethrows any error raised by
            // the call.
            object[] results = this.EndInvoke(asyncResult);
            // The reply element must be an int array; an empty result from the server deserializes
            // to an empty or null array, so callers should handle both.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectTgLeaveIdArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // Null userState overload; all six query arguments are forwarded in the same order.
            this.SelectTgLeaveIdArrayAsync(sid, hash, dtMinLastUpdate, leaveFrom, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectTgLeaveIdArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, object userState) {
            // One shared delegate per operation, created on first use and kept for the life of the
            // proxy.
            if ((this.SelectTgLeaveIdArrayOperationCompleted == null)) {
                this.SelectTgLeaveIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTgLeaveIdArrayOperationCompleted);
            }
            // The paging arguments are sent exactly as given; nothing here checks that limit or
            // offset are non-negative.
            this.InvokeAsync("SelectTgLeaveIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, this.SelectTgLeaveIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SelectTgLeaveIdArrayAsync; it turns the framework's arguments into
        /// SelectTgLeaveIdArrayCompletedEventArgs.
        /// </summary>
        private void OnSelectTgLeaveIdArrayOperationCompleted(object arg) {
            // Without a subscriber to SelectTgLeaveIdArrayCompleted the result is lost.
            if ((this.SelectTgLeaveIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTgLeaveIdArrayCompleted(this, new SelectTgLeaveIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTgLeaveArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeave[] SelectTgLeaveArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // Same filter and paging arguments as SelectTgLeaveIdArray, but the reply carries full
            // TGLeave records, so a page costs more to transfer than the matching page of ids.
            object[] results = this.Invoke("SelectTgLeaveArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset});
            // Element 0 is cast to a TGLeave array; the records arrive already deserialized from
            // the SOAP body.
            return ((TGLeave[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectTgLeaveArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of SelectTgLeaveArray; keep the returned IAsyncResult for
            // EndSelectTgLeaveArray.
            return this.BeginInvoke("SelectTgLeaveArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGLeave[] EndSelectTgLeaveArray(System.IAsyncResult asyncResult) {
            // Completes the Begin call; any exception from the transport or a SOAP fault is thrown
            // here.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGLeave[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectTgLeaveArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // Forwards to the userState overload with null.
            this.SelectTgLeaveArrayAsync(sid, hash, dtMinLastUpdate, leaveFrom, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectTgLeaveArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, object userState) {
            // Creates the callback that routes the reply to OnSelectTgLeaveArrayOperationCompleted
            // on first use only.
            if ((this.SelectTgLeaveArrayOperationCompleted == null)) {
                this.SelectTgLeaveArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTgLeaveArrayOperationCompleted);
            }
            // Arguments are packed in the same order as the synchronous method so each value is
            // paired with the right parameter.
            this.InvokeAsync("SelectTgLeaveArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, this.SelectTgLeaveArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectTgLeaveArrayCompleted with the reply, error, cancel flag and user state of
        /// the finished call.
        /// </summary>
        private void OnSelectTgLeaveArrayOperationCompleted(object arg) {
            // Skipped entirely when no handler is attached.
            if ((this.SelectTgLeaveArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTgLeaveArrayCompleted(this, new SelectTgLeaveArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGLeaveArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectTGLeaveArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom) {
            // Takes the same dtMinLastUpdate and leaveFrom filter values as the two paged leave
            // queries but no limit or offset, so a caller can request a total first and then
            // choose how many pages of SelectTgLeaveArray or SelectTgLeaveIdArray to request. For
            // example, a count of 230 with limit 100 means offsets 0, 100 and 200.
            object[] results = this.Invoke("SelectTGLeaveArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom});
            // The count is unboxed from element 0 of the reply.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectTGLeaveArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, System.AsyncCallback callback, object asyncState) {
            // The operation name here uses "TG" casing and must stay as spelled.
            return this.BeginInvoke("SelectTGLeaveArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectTGLeaveArrayCount(System.IAsyncResult asyncResult) {
            // Waits for and returns the reply of BeginSelectTGLeaveArrayCount, rethrowing any
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectTGLeaveArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom) {
            // Null userState overload.
            this.SelectTGLeaveArrayCountAsync(sid, hash, dtMinLastUpdate, leaveFrom, null);
        }
        
        /// <remarks/>
        public void SelectTGLeaveArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, object userState) {
            // Callback field initialised once and then reused by later calls on this instance.
            if ((this.SelectTGLeaveArrayCountOperationCompleted == null)) {
                this.SelectTGLeaveArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGLeaveArrayCountOperationCompleted);
            }
            // Starts the count request; the result arrives through
            // SelectTGLeaveArrayCountCompleted.
            this.InvokeAsync("SelectTGLeaveArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        leaveFrom}, this.SelectTGLeaveArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework completion into SelectTGLeaveArrayCountCompletedEventArgs.
        /// </summary>
        private void OnSelectTGLeaveArrayCountOperationCompleted(object arg) {
            // Raises the event only when it has subscribers.
            if ((this.SelectTGLeaveArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTGLeaveArrayCountCompleted(this, new SelectTGLeaveArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerTypesArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorkerType[] SelectWorkerTypesArray(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            // Only a minimum last-update time filters the worker types, with no paging, so the
            // whole matching set comes back in one reply.
            object[] results = this.Invoke("SelectWorkerTypesArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate});
            // Element 0 is cast to a WTDWorkerType array.
            return ((WTDWorkerType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerTypesArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectWorkerTypesArray; pair it with EndSelectWorkerTypesArray.
            return this.BeginInvoke("SelectWorkerTypesArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public WTDWorkerType[] EndSelectWorkerTypesArray(System.IAsyncResult asyncResult) {
            // Blocks until the reply is ready and rethrows any error from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorkerType[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectWorkerTypesArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            // Forwards with a null userState.
            this.SelectWorkerTypesArrayAsync(sid, hash, dtMinLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectWorkerTypesArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, object userState) {
            // Lazy one-time creation of the completion delegate for this operation.
            if ((this.SelectWorkerTypesArrayOperationCompleted == null)) {
                this.SelectWorkerTypesArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerTypesArrayOperationCompleted);
            }
            // Non-blocking start; completion goes to OnSelectWorkerTypesArrayOperationCompleted.
            this.InvokeAsync("SelectWorkerTypesArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, this.SelectWorkerTypesArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the worker-type reply to subscribers of SelectWorkerTypesArrayCompleted.
        /// </summary>
        private void OnSelectWorkerTypesArrayOperationCompleted(object arg) {
            if ((this.SelectWorkerTypesArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWorkerTypesArrayCompleted(this, new SelectWorkerTypesArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMCompany SelectCompany(ulong sid, string hash, string compCode, System.DateTime lastUpdate) {
            // Looks a company up by compCode; lastUpdate travels with the request, and how the
            // server uses it is not decided here.
            object[] results = this.Invoke("SelectCompany", new object[] {
                        sid,
                        hash,
                        compCode,
                        lastUpdate});
            // The WMCompany is taken from element 0 of the reply.
            return ((WMCompany)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCompany(ulong sid, string hash, string compCode, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCompany.
            return this.BeginInvoke("SelectCompany", new object[] {
                        sid,
                        hash,
                        compCode,
                        lastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMCompany EndSelectCompany(System.IAsyncResult asyncResult) {
            // Completes BeginSelectCompany, blocking if needed and rethrowing failures.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMCompany)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCompanyAsync(ulong sid, string hash, string compCode, System.DateTime lastUpdate) {
            // Null userState overload.
            this.SelectCompanyAsync(sid, hash, compCode, lastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectCompanyAsync(ulong sid, string hash, string compCode, System.DateTime lastUpdate, object userState) {
            // Creates the completion callback once per proxy instance.
            if ((this.SelectCompanyOperationCompleted == null)) {
                this.SelectCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCompanyOperationCompleted);
            }
            // The four values go in the same order as the synchronous signature.
            this.InvokeAsync("SelectCompany", new object[] {
                        sid,
                        hash,
                        compCode,
                        lastUpdate}, this.SelectCompanyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectCompanyCompleted when the reply or error is in.
        /// </summary>
        private void OnSelectCompanyOperationCompleted(object arg) {
            if ((this.SelectCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectCompanyCompleted(this, new SelectCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSubscription", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSubscription SelectSubscription(ulong sid, string hash, string compCode, string serviceType, System.DateTime lastUpdate) {
            // Identifies a subscription by company code plus service type, with lastUpdate sent as
            // the last argument.
            object[] results = this.Invoke("SelectSubscription", new object[] {
                        sid,
                        hash,
                        compCode,
                        serviceType,
                        lastUpdate});
            // Element 0 of the reply is cast to WMSubscription.
            return ((WMSubscription)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectSubscription(ulong sid, string hash, string compCode, string serviceType, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectSubscription; the callback runs on a worker thread, not the
            // caller's context.
            return this.BeginInvoke("SelectSubscription", new object[] {
                        sid,
                        hash,
                        compCode,
                        serviceType,
                        lastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMSubscription EndSelectSubscription(System.IAsyncResult asyncResult) {
            // Completes the Begin call and rethrows any exception it raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSubscription)(results[0]));
        }
        
        /// <remarks/>
        public void SelectSubscriptionAsync(ulong sid, string hash, string compCode, string serviceType, System.DateTime lastUpdate) {
            // Null userState overload.
            this.SelectSubscriptionAsync(sid, hash, compCode, serviceType, lastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectSubscriptionAsync(ulong sid, string hash, string compCode, string serviceType, System.DateTime lastUpdate, object userState) {
            // One-time creation of the shared callback delegate.
            if ((this.SelectSubscriptionOperationCompleted == null)) {
                this.SelectSubscriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSubscriptionOperationCompleted);
            }
            // Non-blocking start; the result reaches SelectSubscriptionCompleted through the
            // stored callback.
            this.InvokeAsync("SelectSubscription", new object[] {
                        sid,
                        hash,
                        compCode,
                        serviceType,
                        lastUpdate}, this.SelectSubscriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion data in SelectSubscriptionCompletedEventArgs for subscribers.
        /// </summary>
        private void OnSelectSubscriptionOperationCompleted(object arg) {
            if ((this.SelectSubscriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectSubscriptionCompleted(this, new SelectSubscriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDCompany SelectWtdCompany(ulong sid, string hash, string compCode, string compLetter, System.DateTime lastUpdate) {
            // A company of this kind is keyed by both compCode and compLetter, unlike
            // SelectCompany, which takes compCode alone.
            object[] results = this.Invoke("SelectWtdCompany", new object[] {
                        sid,
                        hash,
                        compCode,
                        compLetter,
                        lastUpdate});
            // The WTDCompany comes from element 0.
            return ((WTDCompany)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWtdCompany(ulong sid, string hash, string compCode, string compLetter, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectWtdCompany.
            return this.BeginInvoke("SelectWtdCompany", new object[] {
                        sid,
                        hash,
                        compCode,
                        compLetter,
                        lastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public WTDCompany EndSelectWtdCompany(System.IAsyncResult asyncResult) {
            // Blocks for and returns the reply of BeginSelectWtdCompany.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDCompany)(results[0]));
        }
        
        /// <remarks/>
        public void SelectWtdCompanyAsync(ulong sid, string hash, string compCode, string compLetter, System.DateTime lastUpdate) {
            // Forwards with a null userState.
            this.SelectWtdCompanyAsync(sid, hash, compCode, compLetter, lastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectWtdCompanyAsync(ulong sid, string hash, string compCode, string compLetter, System.DateTime lastUpdate, object userState) {
            // Lazy one-time delegate creation.
            if ((this.SelectWtdCompanyOperationCompleted == null)) {
                this.SelectWtdCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdCompanyOperationCompleted);
            }
            // Argument order matches SelectWtdCompany so values pair with parameters by position.
            this.InvokeAsync("SelectWtdCompany", new object[] {
                        sid,
                        hash,
                        compCode,
                        compLetter,
                        lastUpdate}, this.SelectWtdCompanyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectWtdCompanyCompleted once the call has finished.
        /// </summary>
        private void OnSelectWtdCompanyOperationCompleted(object arg) {
            if ((this.SelectWtdCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWtdCompanyCompleted(this, new SelectWtdCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateWtdCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDCompany UpdateWtdCompany(ulong sid, string hash, WTDCompany wtdComp) {
            // Sends the whole WTDCompany object, which is serialized into the request body, and
            // receives a WTDCompany back; the caller should use the returned object rather than
            // its own copy, since the reply is a separately deserialized instance.
            object[] results = this.Invoke("UpdateWtdCompany", new object[] {
                        sid,
                        hash,
                        wtdComp});
            // The returned company is a new object built from the reply, not the instance that was
            // passed in.
            return ((WTDCompany)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateWtdCompany(ulong sid, string hash, WTDCompany wtdComp, System.AsyncCallback callback, object asyncState) {
            // Begin form of UpdateWtdCompany; changes made to wtdComp before serialization happens
            // may or may not be sent, so it is best left unchanged until the call completes.
            return this.BeginInvoke("UpdateWtdCompany", new object[] {
                        sid,
                        hash,
                        wtdComp}, callback, asyncState);
        }
        
        /// <remarks/>
        public WTDCompany EndUpdateWtdCompany(System.IAsyncResult asyncResult) {
            // Completes the update and rethrows any failure, such as a SOAP fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDCompany)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateWtdCompanyAsync(ulong sid, string hash, WTDCompany wtdComp) {
            // Null userState overload.
            this.UpdateWtdCompanyAsync(sid, hash, wtdComp, null);
        }
        
        /// <remarks/>
        public void UpdateWtdCompanyAsync(ulong sid, string hash, WTDCompany wtdComp, object userState) {
            // Creates the completion delegate on first use.
            if ((this.UpdateWtdCompanyOperationCompleted == null)) {
                this.UpdateWtdCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateWtdCompanyOperationCompleted);
            }
            // Starts the update without blocking; the outcome arrives through
            // UpdateWtdCompanyCompleted.
            this.InvokeAsync("UpdateWtdCompany", new object[] {
                        sid,
                        hash,
                        wtdComp}, this.UpdateWtdCompanyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the update's outcome in UpdateWtdCompanyCompletedEventArgs.
        /// </summary>
        private void OnUpdateWtdCompanyOperationCompleted(object arg) {
            // With no handler attached the caller never learns whether the update succeeded.
            if ((this.UpdateWtdCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateWtdCompanyCompleted(this, new UpdateWtdCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendDepartment", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMDepartment InsertAmendDepartment(ulong sid, string hash, WMDepartment dept) {
            // One operation both inserts and amends a department, depending on the content of
            // dept; the returned WMDepartment is the server's version after the change.
            object[] results = this.Invoke("InsertAmendDepartment", new object[] {
                        sid,
                        hash,
                        dept});
            // Element 0 holds the resulting department, which is a new object rather than the one
            // sent.
            return ((WMDepartment)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendDepartment(ulong sid, string hash, WMDepartment dept, System.AsyncCallback callback, object asyncState) {
            // Begin form of InsertAmendDepartment.
            return this.BeginInvoke("InsertAmendDepartment", new object[] {
                        sid,
                        hash,
                        dept}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMDepartment EndInsertAmendDepartment(System.IAsyncResult asyncResult) {
            // Completes the insert or amend and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMDepartment)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendDepartmentAsync(ulong sid, string hash, WMDepartment dept) {
            // Null userState overload.
            this.InsertAmendDepartmentAsync(sid, hash, dept, null);
        }
        
        /// <remarks/>
        public void InsertAmendDepartmentAsync(ulong sid, string hash, WMDepartment dept, object userState) {
            // One-time creation of the shared callback for this operation.
            if ((this.InsertAmendDepartmentOperationCompleted == null)) {
                this.InsertAmendDepartmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendDepartmentOperationCompleted);
            }
            // Non-blocking start; completion is delivered to
            // OnInsertAmendDepartmentOperationCompleted.
            this.InvokeAsync("InsertAmendDepartment", new object[] {
                        sid,
                        hash,
                        dept}, this.InsertAmendDepartmentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsertAmendDepartmentCompleted with the call's outcome.
        /// </summary>
        private void OnInsertAmendDepartmentOperationCompleted(object arg) {
            if ((this.InsertAmendDepartmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendDepartmentCompleted(this, new InsertAmendDepartmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartment", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMDepartment SelectDepartment(ulong sid, string hash, long deptId) {
            // Fetches one department by its long id, a wider type than the int ids used for leave
            // records.
            object[] results = this.Invoke("SelectDepartment", new object[] {
                        sid,
                        hash,
                        deptId});
            // The WMDepartment is cast from element 0.
            return ((WMDepartment)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartment(ulong sid, string hash, long deptId, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectDepartment.
            return this.BeginInvoke("SelectDepartment", new object[] {
                        sid,
                        hash,
                        deptId}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMDepartment EndSelectDepartment(System.IAsyncResult asyncResult) {
            // Blocks until the reply is in and rethrows errors.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMDepartment)(results[0]));
        }
        
        /// <remarks/>
        public void SelectDepartmentAsync(ulong sid, string hash, long deptId) {
            // Null userState overload.
            this.SelectDepartmentAsync(sid, hash, deptId, null);
        }
        
        /// <remarks/>
        public void SelectDepartmentAsync(ulong sid, string hash, long deptId, object userState) {
            // Lazy creation of the completion delegate.
            if ((this.SelectDepartmentOperationCompleted == null)) {
                this.SelectDepartmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentOperationCompleted);
            }
            // Sends the id without blocking; the result arrives via SelectDepartmentCompleted.
            this.InvokeAsync("SelectDepartment", new object[] {
                        sid,
                        hash,
                        deptId}, this.SelectDepartmentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the department reply in SelectDepartmentCompletedEventArgs for subscribers.
        /// </summary>
        private void OnSelectDepartmentOperationCompleted(object arg) {
            if ((this.SelectDepartmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectDepartmentCompleted(this, new SelectDepartmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartmentIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long[] SelectDepartmentIdArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Paged id listing for departments: only a minimum last-update time filters the
            // results, while limit and offset select the page as in SelectTgLeaveIdArray.
            object[] results = this.Invoke("SelectDepartmentIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The ids come back as long values, matching the deptId parameter of SelectDepartment,
            // so each one can be passed straight to it.
            return ((long[])(results[0]));
        }
    }
}

#pragma warning restore 1591
