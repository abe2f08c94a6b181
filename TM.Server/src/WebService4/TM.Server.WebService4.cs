/*
 * Gives callers typed access to remote SOAP operations on site access records, workers and worker
 * options, built on the base SoapHttpClientProtocol. Each operation comes in four calling styles:
 * a blocking method that carries the SOAP binding attribute, a Begin/End pair, and event-based
 * Async overloads. The Begin and Async forms pass the same operation name string to the base
 * class, so they reuse the binding of the synchronous method. An Async call creates its
 * SendOrPostCallback field on first use; the base class calls it when the reply arrives, and it
 * raises the matching Completed event. Every request built here starts with the same sid and hash
 * pair. Most list operations add a minimum last-update time plus limit and offset, and some have
 * Count methods that take the same filters without paging.
 */
namespace TM.Server.WebService4 {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Runs through the SendOrPostCallback handed to InvokeAsync once the delete request ends,
        /// so it runs on the synchronization context captured when that call started, such as a UI
        /// thread. It turns the base class's generic InvokeCompletedEventArgs into the typed
        /// DeleteSiteAccessCompletedEventArgs. The raw Results array, any Error, the Cancelled flag
        /// and the caller's UserState are passed on unchanged.
        /// </summary>
        private void OnDeleteSiteAccessOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped without notice, including any Error, so a
            // failed asynchronous delete goes unseen unless a handler is attached before the call.
            if ((this.DeleteSiteAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The arg parameter is typed object to fit SendOrPostCallback, but InvokeAsync
                // always supplies an InvokeCompletedEventArgs, which is why this cast is made
                // without a check.
                this.DeleteSiteAccessCompleted(this, new DeleteSiteAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute fixes the SOAPAction header and the request and response namespaces. With
        /// Literal use and Wrapped style, the arguments go out as child elements of a single
        /// element named after the operation, and each parameter name becomes its element name.
        /// Renaming a parameter here therefore changes the XML on the wire and must still match the
        /// service's contract.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAccessArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDSiteAccess[] SelectSiteAccessArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType) {
            // Invoke finds this method's binding by the string name and serializes the array by
            // position. The string must therefore equal this method's name, and the array order
            // must match the parameter list. Swapping limit and offset here would still compile
            // but would send each value in the other's element. The call blocks until the reply
            // arrives, and a SOAP fault or transport failure is thrown rather than returned.
            object[] results = this.Invoke("SelectSiteAccessArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        serviceType});
            // results holds the return value at index 0, followed by any out parameters, and this
            // operation has none. A null element passes through the array cast as null, so callers
            // should not assume they get a non-null array.
            return ((WTDSiteAccess[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same operation without blocking, reusing the binding of SelectSiteAccessArray
        /// through the name string. callback runs when the reply arrives, on a thread the base
        /// class picks rather than the caller's context. asyncState is exposed through the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginSelectSiteAccessArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectSiteAccessArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        serviceType}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginSelectSiteAccessArray. EndInvoke waits if
        /// the call has not finished and rethrows any fault or transport error here, so exceptions
        /// show up at End, not at Begin.
        /// </summary>
        public WTDSiteAccess[] EndSelectSiteAccessArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDSiteAccess[])(results[0]));
        }
        
        /// <summary>
        /// Shorthand that passes a null userState. That works for one call at a time, but it gives
        /// no way to tell overlapping calls apart in the completed event or to cancel one of them
        /// through the base class's CancelAsync.
        /// </summary>
        public void SelectSiteAccessArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType) {
            this.SelectSiteAccessArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, serviceType, null);
        }
        
        /// <summary>
        /// In the event-based style the array arrives through SelectSiteAccessArrayCompleted
        /// instead of a return value, so a handler should be subscribed before this is called.
        /// </summary>
        public void SelectSiteAccessArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType, object userState) {
            // The callback delegate is built on first use and kept in a field. Later calls on this
            // instance reuse that one delegate instead of allocating a new one each time.
            if ((this.SelectSiteAccessArrayOperationCompleted == null)) {
                this.SelectSiteAccessArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAccessArrayOperationCompleted);
            }
            // InvokeAsync captures the current synchronization context and later posts the
            // callback there, echoing userState back in the event args. The argument array follows
            // the same name and order rule as the synchronous call.
            this.InvokeAsync("SelectSiteAccessArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        serviceType}, this.SelectSiteAccessArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same forwarding as the delete handler. The typed args it raises carry the reply in
        /// Results, with the site access array at index 0.
        /// </summary>
        private void OnSelectSiteAccessArrayOperationCompleted(object arg) {
            if ((this.SelectSiteAccessArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectSiteAccessArrayCompleted(this, new SelectSiteAccessArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns how many records match the same sid, hash, dtMinLastUpdate and serviceType
        /// arguments as SelectSiteAccessArray, without limit and offset. If limit is used as page
        /// size and offset as start, a count of 250 with limit 100 needs offsets 0, 100 and 200,
        /// which is three calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAccessArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteAccessArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, string serviceType) {
            object[] results = this.Invoke("SelectSiteAccessArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        serviceType});
            // The element is unboxed to int, so it must be a boxed int. A null element makes this
            // cast throw instead of yielding zero.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the four arguments in the same order as SelectSiteAccessArrayCount. The returned
        /// IAsyncResult is what EndSelectSiteAccessArrayCount requires.
        /// </summary>
        public System.IAsyncResult BeginSelectSiteAccessArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, string serviceType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectSiteAccessArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        serviceType}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the count request ends if it has not yet done so, then unboxes the total
        /// the same way as the synchronous method.
        /// </summary>
        public int EndSelectSiteAccessArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void SelectSiteAccessArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, string serviceType) {
            this.SelectSiteAccessArrayCountAsync(sid, hash, dtMinLastUpdate, serviceType, null);
        }
        
        /// <summary>
        /// Overlapping count requests on one instance all raise the one
        /// SelectSiteAccessArrayCountCompleted event, so the userState passed here is how a handler
        /// matches each total to its request.
        /// </summary>
        public void SelectSiteAccessArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, string serviceType, object userState) {
            if ((this.SelectSiteAccessArrayCountOperationCompleted == null)) {
                this.SelectSiteAccessArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAccessArrayCountOperationCompleted);
            }
            this.InvokeAsync("SelectSiteAccessArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        serviceType}, this.SelectSiteAccessArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised only when a handler is attached. The typed args wrap the untouched Results array,
        /// so an Error set by the base class travels alongside it instead of being thrown here.
        /// </summary>
        private void OnSelectSiteAccessArrayCountOperationCompleted(object arg) {
            if ((this.SelectSiteAccessArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectSiteAccessArrayCountCompleted(this, new SelectSiteAccessArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a whole WTDWorker and receives a WTDWorker back. The XML serializer writes the
        /// object's public fields and properties, so what is sent depends on that type's shape. The
        /// returned object is built from the reply and is not the argument instance, so any changes
        /// made by the service appear only on the returned copy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendWtdWorker", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorker InsertAmendWtdWorker(ulong sid, string hash, WTDWorker worker) {
            // The worker object sits in the argument array as the third element after sid and
            // hash, matching the parameter order the wrapped binding expects.
            object[] results = this.Invoke("InsertAmendWtdWorker", new object[] {
                        sid,
                        hash,
                        worker});
            return ((WTDWorker)(results[0]));
        }
        
        /// <summary>
        /// Begins the insert-or-amend call without blocking. The updated worker is read later
        /// through EndInsertAmendWtdWorker.
        /// </summary>
        public System.IAsyncResult BeginInsertAmendWtdWorker(ulong sid, string hash, WTDWorker worker, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertAmendWtdWorker", new object[] {
                        sid,
                        hash,
                        worker}, callback, asyncState);
        }
        
        public WTDWorker EndInsertAmendWtdWorker(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorker)(results[0]));
        }
        
        public void InsertAmendWtdWorkerAsync(ulong sid, string hash, WTDWorker worker) {
            this.InsertAmendWtdWorkerAsync(sid, hash, worker, null);
        }
        
        /// <summary>
        /// Same lazy callback setup as the other Async methods. The completed event later carries
        /// the service's returned WTDWorker inside Results rather than the worker passed in here.
        /// </summary>
        public void InsertAmendWtdWorkerAsync(ulong sid, string hash, WTDWorker worker, object userState) {
            if ((this.InsertAmendWtdWorkerOperationCompleted == null)) {
                this.InsertAmendWtdWorkerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendWtdWorkerOperationCompleted);
            }
            this.InvokeAsync("InsertAmendWtdWorker", new object[] {
                        sid,
                        hash,
                        worker}, this.InsertAmendWtdWorkerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the insert-or-amend outcome. If Error is set, Results may hold no usable
        /// worker, so handlers should check Error and Cancelled before reading the result.
        /// </summary>
        private void OnInsertAmendWtdWorkerOperationCompleted(object arg) {
            if ((this.InsertAmendWtdWorkerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendWtdWorkerCompleted(this, new InsertAmendWtdWorkerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches one worker by its integer memCode. A caller can pair it with
        /// SelectWtdWorkerMemCodeArray, first listing codes updated since a time and then fetching
        /// each worker by code.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorker", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorker SelectWtdWorker(ulong sid, string hash, int memCode) {
            object[] results = this.Invoke("SelectWtdWorker", new object[] {
                        sid,
                        hash,
                        memCode});
            // If the reply's result element is empty, the cast passes null through instead of
            // throwing, unlike the int results of the count methods.
            return ((WTDWorker)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWtdWorker(ulong sid, string hash, int memCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWtdWorker", new object[] {
                        sid,
                        hash,
                        memCode}, callback, asyncState);
        }
        
        public WTDWorker EndSelectWtdWorker(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorker)(results[0]));
        }
        
        public void SelectWtdWorkerAsync(ulong sid, string hash, int memCode) {
            this.SelectWtdWorkerAsync(sid, hash, memCode, null);
        }
        
        /// <summary>
        /// The memCode is boxed into the argument array together with sid and hash. The completed
        /// handler below receives the reply on the captured context.
        /// </summary>
        public void SelectWtdWorkerAsync(ulong sid, string hash, int memCode, object userState) {
            if ((this.SelectWtdWorkerOperationCompleted == null)) {
                this.SelectWtdWorkerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerOperationCompleted);
            }
            this.InvokeAsync("SelectWtdWorker", new object[] {
                        sid,
                        hash,
                        memCode}, this.SelectWtdWorkerOperationCompleted, userState);
        }
        
        private void OnSelectWtdWorkerOperationCompleted(object arg) {
            if ((this.SelectWtdWorkerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWtdWorkerCompleted(this, new SelectWtdWorkerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Pages through member codes only, with dtMinLastUpdate, limit and offset in the same
        /// positions as the other list calls, and returns plain integers instead of full worker
        /// records.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorkerMemCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectWtdWorkerMemCodeArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            object[] results = this.Invoke("SelectWtdWorkerMemCodeArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The cast targets a reference type, so a null element comes back as null rather than
            // throwing. An int[] result is deserialized from a sequence of integer elements.
            return ((int[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWtdWorkerMemCodeArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWtdWorkerMemCodeArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        public int[] EndSelectWtdWorkerMemCodeArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void SelectWtdWorkerMemCodeArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectWtdWorkerMemCodeArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// Uses the same five arguments and order as the synchronous form, and userState is carried
        /// back to the SelectWtdWorkerMemCodeArrayCompleted handler.
        /// </summary>
        public void SelectWtdWorkerMemCodeArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectWtdWorkerMemCodeArrayOperationCompleted == null)) {
                this.SelectWtdWorkerMemCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerMemCodeArrayOperationCompleted);
            }
            this.InvokeAsync("SelectWtdWorkerMemCodeArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectWtdWorkerMemCodeArrayOperationCompleted, userState);
        }
        
        private void OnSelectWtdWorkerMemCodeArrayOperationCompleted(object arg) {
            if ((this.SelectWtdWorkerMemCodeArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWtdWorkerMemCodeArrayCompleted(this, new SelectWtdWorkerMemCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// includeDeleted is the one filter this list call adds to the shared time and paging
        /// arguments. SelectWtdWorkerArrayCount takes no such flag, so a count obtained from it is
        /// requested without that flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorkerArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorker[] SelectWtdWorkerArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            object[] results = this.Invoke("SelectWtdWorkerArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted});
            // The worker array comes back at index 0, with the same null pass-through as the other
            // array results.
            return ((WTDWorker[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWtdWorkerArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, System.AsyncCallback callback, object asyncState) {
            // includeDeleted stays in the sixth position, after offset, in every form of this
            // operation. That keeps it lined up with the synchronous signature the binding is read
            // from.
            return this.BeginInvoke("SelectWtdWorkerArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, callback, asyncState);
        }
        
        public WTDWorker[] EndSelectWtdWorkerArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorker[])(results[0]));
        }
        
        public void SelectWtdWorkerArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            this.SelectWtdWorkerArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, includeDeleted, null);
        }
        
        /// <summary>
        /// The flag is boxed into the argument array as a bool. The completed handler receives the
        /// worker array on the context captured here.
        /// </summary>
        public void SelectWtdWorkerArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, object userState) {
            if ((this.SelectWtdWorkerArrayOperationCompleted == null)) {
                this.SelectWtdWorkerArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerArrayOperationCompleted);
            }
            this.InvokeAsync("SelectWtdWorkerArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, this.SelectWtdWorkerArrayOperationCompleted, userState);
        }
        
        private void OnSelectWtdWorkerArrayOperationCompleted(object arg) {
            if ((this.SelectWtdWorkerArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWtdWorkerArrayCompleted(this, new SelectWtdWorkerArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only sid, hash and dtMinLastUpdate, so unlike SelectWtdWorkerArray it has no
        /// paging and no includeDeleted argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorkerArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectWtdWorkerArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            object[] results = this.Invoke("SelectWtdWorkerArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate});
            // As with the other counts, the value is unboxed to int, and a fault is thrown rather
            // than turned into zero.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWtdWorkerArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWtdWorkerArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, callback, asyncState);
        }
        
        public int EndSelectWtdWorkerArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void SelectWtdWorkerArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            this.SelectWtdWorkerArrayCountAsync(sid, hash, dtMinLastUpdate, null);
        }
        
        /// <summary>
        /// userState is echoed in SelectWtdWorkerArrayCountCompletedEventArgs, which lets a handler
        /// tell concurrent count requests apart.
        /// </summary>
        public void SelectWtdWorkerArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, object userState) {
            if ((this.SelectWtdWorkerArrayCountOperationCompleted == null)) {
                this.SelectWtdWorkerArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerArrayCountOperationCompleted);
            }
            this.InvokeAsync("SelectWtdWorkerArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, this.SelectWtdWorkerArrayCountOperationCompleted, userState);
        }
        
        private void OnSelectWtdWorkerArrayCountOperationCompleted(object arg) {
            if ((this.SelectWtdWorkerArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWtdWorkerArrayCountCompleted(this, new SelectWtdWorkerArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same insert-or-amend round trip as InsertAmendWtdWorker, but for a WMWorkerOpts object.
        /// The copy to keep is the one returned, built from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendWorkerOpts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOpts InsertAmendWorkerOpts(ulong sid, string hash, WMWorkerOpts workerOpts) {
            object[] results = this.Invoke("InsertAmendWorkerOpts", new object[] {
                        sid,
                        hash,
                        workerOpts});
            return ((WMWorkerOpts)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertAmendWorkerOpts(ulong sid, string hash, WMWorkerOpts workerOpts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertAmendWorkerOpts", new object[] {
                        sid,
                        hash,
                        workerOpts}, callback, asyncState);
        }
        
        public WMWorkerOpts EndInsertAmendWorkerOpts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOpts)(results[0]));
        }
        
        public void InsertAmendWorkerOptsAsync(ulong sid, string hash, WMWorkerOpts workerOpts) {
            this.InsertAmendWorkerOptsAsync(sid, hash, workerOpts, null);
        }
        
        /// <summary>
        /// Lazily creates the callback and sends workerOpts after sid and hash. The result is read
        /// from the InsertAmendWorkerOptsCompleted event, not from a return value.
        /// </summary>
        public void InsertAmendWorkerOptsAsync(ulong sid, string hash, WMWorkerOpts workerOpts, object userState) {
            if ((this.InsertAmendWorkerOptsOperationCompleted == null)) {
                this.InsertAmendWorkerOptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendWorkerOptsOperationCompleted);
            }
            this.InvokeAsync("InsertAmendWorkerOpts", new object[] {
                        sid,
                        hash,
                        workerOpts}, this.InsertAmendWorkerOptsOperationCompleted, userState);
        }
        
        private void OnInsertAmendWorkerOptsOperationCompleted(object arg) {
            if ((this.InsertAmendWorkerOptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendWorkerOptsCompleted(this, new InsertAmendWorkerOptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Looks up one options record by a pair of strings, user then domain, instead of a numeric
        /// code. Both are strings, so swapping them compiles silently and sends each in the other's
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOpts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOpts SelectWorkerOpts(ulong sid, string hash, string user, string domain) {
            object[] results = this.Invoke("SelectWorkerOpts", new object[] {
                        sid,
                        hash,
                        user,
                        domain});
            // A null element passes through the WMWorkerOpts cast as null, so callers need to
            // handle a missing record.
            return ((WMWorkerOpts)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWorkerOpts(ulong sid, string hash, string user, string domain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWorkerOpts", new object[] {
                        sid,
                        hash,
                        user,
                        domain}, callback, asyncState);
        }
        
        public WMWorkerOpts EndSelectWorkerOpts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOpts)(results[0]));
        }
        
        public void SelectWorkerOptsAsync(ulong sid, string hash, string user, string domain) {
            this.SelectWorkerOptsAsync(sid, hash, user, domain, null);
        }
        
        public void SelectWorkerOptsAsync(ulong sid, string hash, string user, string domain, object userState) {
            if ((this.SelectWorkerOptsOperationCompleted == null)) {
                this.SelectWorkerOptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsOperationCompleted);
            }
            this.InvokeAsync("SelectWorkerOpts", new object[] {
                        sid,
                        hash,
                        user,
                        domain}, this.SelectWorkerOptsOperationCompleted, userState);
        }
        
        private void OnSelectWorkerOptsOperationCompleted(object arg) {
            if ((this.SelectWorkerOptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWorkerOptsCompleted(this, new SelectWorkerOptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Besides time and paging, this list call filters by two string arrays. Each array is
        /// serialized as a wrapping element named after its parameter, with a sequence of string
        /// elements inside.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOptsUserArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOptsUser[] SelectWorkerOptsUserArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // domains comes before serviceTypes here and in every form of this operation. Both are
            // string[], so exchanging them would compile and send each array in the other's
            // element.
            object[] results = this.Invoke("SelectWorkerOptsUserArray", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Returns WMWorkerOptsUser records, a different element type from
            // SelectWorkerOptsArray even though the two take identical arguments.
            return ((WMWorkerOptsUser[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWorkerOptsUserArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWorkerOptsUserArray", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        public WMWorkerOptsUser[] EndSelectWorkerOptsUserArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOptsUser[])(results[0]));
        }
        
        public void SelectWorkerOptsUserArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectWorkerOptsUserArrayAsync(sid, hash, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// The seven arguments keep the synchronous order, and the lazily built callback later
        /// raises SelectWorkerOptsUserArrayCompleted with the returned array.
        /// </summary>
        public void SelectWorkerOptsUserArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectWorkerOptsUserArrayOperationCompleted == null)) {
                this.SelectWorkerOptsUserArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsUserArrayOperationCompleted);
            }
            this.InvokeAsync("SelectWorkerOptsUserArray", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectWorkerOptsUserArrayOperationCompleted, userState);
        }
        
        private void OnSelectWorkerOptsUserArrayOperationCompleted(object arg) {
            if ((this.SelectWorkerOptsUserArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWorkerOptsUserArrayCompleted(this, new SelectWorkerOptsUserArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same argument list and order as SelectWorkerOptsUserArray, but the reply is deserialized
        /// into full WMWorkerOpts objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOptsArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOpts[] SelectWorkerOptsArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            object[] results = this.Invoke("SelectWorkerOptsArray", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            return ((WMWorkerOpts[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWorkerOptsArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWorkerOptsArray", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult from BeginSelectWorkerOptsArray and rethrows any failure of that
        /// call before casting index 0 to the array type.
        /// </summary>
        public WMWorkerOpts[] EndSelectWorkerOptsArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOpts[])(results[0]));
        }
        
        public void SelectWorkerOptsArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectWorkerOptsArrayAsync(sid, hash, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        public void SelectWorkerOptsArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectWorkerOptsArrayOperationCompleted == null)) {
                this.SelectWorkerOptsArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsArrayOperationCompleted);
            }
            this.InvokeAsync("SelectWorkerOptsArray", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectWorkerOptsArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completed options-array request. A handler reads the array through the
        /// typed args and should check Error first.
        /// </summary>
        private void OnSelectWorkerOptsArrayOperationCompleted(object arg) {
            if ((this.SelectWorkerOptsArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWorkerOptsArrayCompleted(this, new SelectWorkerOptsArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Totals the records for the same sid, hash, domains, serviceTypes and dtMinLastUpdate
        /// arguments as SelectWorkerOptsArray, without limit and offset. If limit is used as page
        /// size, a total of 45 with limit 20 needs offsets 0, 20 and 40, with the last page holding
        /// 5 records.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOptsArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectWorkerOptsArrayCount(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            object[] results = this.Invoke("SelectWorkerOptsArrayCount", new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate});
            // Blocks until the total arrives, then unboxes it. A fault or transport error is
            // thrown to the caller rather than reported as zero.
            return ((int)(results[0]));
        }
    }
}
