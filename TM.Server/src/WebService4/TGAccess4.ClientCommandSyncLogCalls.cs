/*
 * Exposes a set of TGAccess4 SOAP operations as typed methods built on SoapHttpClientProtocol,
 * mostly in three styles: a blocking call through Invoke, a Begin/End pair through BeginInvoke and
 * EndInvoke, and an event-based Async call through InvokeAsync that reports back through a private
 * On…OperationCompleted handler. Each style of one operation passes the same q.bj argument and the
 * same arguments in the same order, so every path sends the same request. All operations but
 * CheckTMClientVersion open with the sid and hash pair. The Async path builds one
 * SendOrPostCallback per operation on first use and keeps it in a field, and each handler turns
 * the base class's InvokeCompletedEventArgs into the arguments of that operation's completion
 * event.
 */
namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Blocking call. Invoke serializes the argument array as a wrapped, literal SOAP request,
        /// waits for the reply, and throws if the transport fails or the server returns a fault.
        /// Nothing is read back because the operation returns void. The order sid, hash, memCode,
        /// date must follow this method's parameter order, because the base class pairs array
        /// elements with parameters by position.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveTGTachoPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveTGTachoPlan(ulong sid, string hash, int memCode, System.DateTime date) {
            // Invoke takes the SOAP action and namespaces from the attribute of the client method
            // it is named for. Whatever q.bj returns here must therefore resolve to a method of
            // this class that carries a SoapDocumentMethodAttribute. The same argument is repeated
            // in the Begin and Async variants below.
            string methodName = q.bj(-907043284);
            this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        memCode,
                        date});
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that
        /// EndRemoveTGTachoPlan needs. The callback runs once the reply arrives, and asyncState
        /// comes back through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginRemoveTGTachoPlan(ulong sid, string hash, int memCode, System.DateTime date, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043284);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        memCode,
                        date}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult from BeginRemoveTGTachoPlan, blocks until that call finishes and
        /// rethrows any error it hit. With no return value, this is the only point where a failure
        /// on the Begin/End path surfaces.
        /// </summary>
        public void EndRemoveTGTachoPlan(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Starts the event-based call with a null userState.
        /// </summary>
        public void RemoveTGTachoPlanAsync(ulong sid, string hash, int memCode, System.DateTime date) {
            this.RemoveTGTachoPlanAsync(sid, hash, memCode, date, null);
        }
        
        /// <summary>
        /// Event-based call. The outcome arrives through RemoveTGTachoPlanCompleted rather than as
        /// a return value. The userState given here is returned in the event arguments and can be
        /// passed to CancelAsync to cancel this particular call.
        /// </summary>
        public void RemoveTGTachoPlanAsync(ulong sid, string hash, int memCode, System.DateTime date, object userState) {
            // The callback delegate is created once and cached in the field, so repeated calls
            // reuse it. It is the link that routes completion to
            // OnRemoveTGTachoPlanOperationCompleted.
            if ((this.RemoveTGTachoPlanOperationCompleted == null)) {
                this.RemoveTGTachoPlanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveTGTachoPlanOperationCompleted);
            }
            string methodName = q.bj(-907043284);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        memCode,
                        date}, this.RemoveTGTachoPlanOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the callback handed to InvokeAsync. When nothing is subscribed to
        /// RemoveTGTachoPlanCompleted, the outcome is discarded, including any error.
        /// </summary>
        private void OnRemoveTGTachoPlanOperationCompleted(object arg) {
            if ((this.RemoveTGTachoPlanCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs to this callback, which
                // carries Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so only Error, Cancelled and UserState are copied
                // into a plain AsyncCompletedEventArgs. A subscriber has to check Error before
                // treating the removal as done.
                this.RemoveTGTachoPlanCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Here the arguments go as from, to, memCode, while RemoveTGTachoPlan sends memCode before
        /// its date. Keeping each array in its own method's order is what pairs values with the
        /// right parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGTachoPlanList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGTachoPlan[] SelectTGTachoPlanList(ulong sid, string hash, System.DateTime from, System.DateTime to, int memCode) {
            string methodName = q.bj(-907043324);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        from,
                        to,
                        memCode});
            // Invoke returns the reply's return value as element 0 of its result array. The cast
            // hands back the TGTachoPlan array exactly as deserialized; nothing is copied, sorted
            // or filtered here.
            return ((TGTachoPlan[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the same query. The returned IAsyncResult must later be passed to
        /// EndSelectTGTachoPlanList to collect the array.
        /// </summary>
        public System.IAsyncResult BeginSelectTGTachoPlanList(ulong sid, string hash, System.DateTime from, System.DateTime to, int memCode, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043324);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        from,
                        to,
                        memCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call begun by BeginSelectTGTachoPlanList completes and rethrows any
        /// error from it. It then unwraps element 0 just as the blocking call does.
        /// </summary>
        public TGTachoPlan[] EndSelectTGTachoPlanList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGTachoPlan[])(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based query with a null userState.
        /// </summary>
        public void SelectTGTachoPlanListAsync(ulong sid, string hash, System.DateTime from, System.DateTime to, int memCode) {
            this.SelectTGTachoPlanListAsync(sid, hash, from, to, memCode, null);
        }
        
        /// <summary>
        /// Event-based query. The plan array is not returned here; it reaches subscribers of
        /// SelectTGTachoPlanListCompleted inside the raw Results array.
        /// </summary>
        public void SelectTGTachoPlanListAsync(ulong sid, string hash, System.DateTime from, System.DateTime to, int memCode, object userState) {
            // Builds the completion delegate on the first Async call only, then reuses it from the
            // field.
            if ((this.SelectTGTachoPlanListOperationCompleted == null)) {
                this.SelectTGTachoPlanListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGTachoPlanListOperationCompleted);
            }
            string methodName = q.bj(-907043324);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        from,
                        to,
                        memCode}, this.SelectTGTachoPlanListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based query. Nothing is raised when no handler is
        /// attached.
        /// </summary>
        private void OnSelectTGTachoPlanListOperationCompleted(object arg) {
            if ((this.SelectTGTachoPlanListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, Results is passed on as well, so the typed event
                // arguments receive the returned values alongside Error, Cancelled and UserState.
                this.SelectTGTachoPlanListCompleted(this, new SelectTGTachoPlanListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Asks for the command list of a single clientId. Arguments go in the order sid, hash,
        /// clientId, matching the parameter list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGClientCommandList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGClientCommand[] SelectTGClientCommandList(ulong sid, string hash, int clientId) {
            // The same q.bj argument is used by all three call styles of this operation, so they
            // target one SOAP method.
            string methodName = q.bj(-907043232);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        clientId});
            // Element 0 of Invoke's result array holds the reply's return value, cast to the
            // TGClientCommand array type.
            return ((TGClientCommand[])(results[0]));
        }
        
        /// <summary>
        /// Begins the command-list request without blocking. The IAsyncResult it returns is
        /// required by EndSelectTGClientCommandList.
        /// </summary>
        public System.IAsyncResult BeginSelectTGClientCommandList(ulong sid, string hash, int clientId, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043232);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        clientId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginSelectTGClientCommandList and rethrows its error if it
        /// failed. Otherwise it returns element 0 as the command array.
        /// </summary>
        public TGClientCommand[] EndSelectTGClientCommandList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGClientCommand[])(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based command-list call with a null userState.
        /// </summary>
        public void SelectTGClientCommandListAsync(ulong sid, string hash, int clientId) {
            this.SelectTGClientCommandListAsync(sid, hash, clientId, null);
        }
        
        /// <summary>
        /// Event-based variant. The result reaches SelectTGClientCommandListCompleted through
        /// OnSelectTGClientCommandListOperationCompleted.
        /// </summary>
        public void SelectTGClientCommandListAsync(ulong sid, string hash, int clientId, object userState) {
            // Lazy creation of the cached callback, so a delegate is allocated only the first time
            // this Async method runs.
            if ((this.SelectTGClientCommandListOperationCompleted == null)) {
                this.SelectTGClientCommandListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGClientCommandListOperationCompleted);
            }
            string methodName = q.bj(-907043232);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        clientId}, this.SelectTGClientCommandListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Ignores the completion unless SelectTGClientCommandListCompleted has a subscriber.
        /// </summary>
        private void OnSelectTGClientCommandListOperationCompleted(object arg) {
            if ((this.SelectTGClientCommandListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results together with the error, cancellation and userState fields, so
                // the subscriber gets the command list and the failure status in one event.
                this.SelectTGClientCommandListCompleted(this, new SelectTGClientCommandListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the whole TGClientCommandResult array as a single argument, serialized as one
        /// element that wraps each entry. The parameter named results is this input array, not the
        /// object array that other methods get back from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTGClientCommandResult", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateTGClientCommandResult(ulong sid, string hash, TGClientCommandResult[] results) {
            string methodName = q.bj(-907043264);
            // Invoke's own return array is ignored because the operation returns void. Errors
            // still surface as exceptions thrown from this call.
            this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        results});
        }
        
        /// <summary>
        /// Begins the result upload without blocking. The caller must keep the returned
        /// IAsyncResult for EndUpdateTGClientCommandResult.
        /// </summary>
        public System.IAsyncResult BeginUpdateTGClientCommandResult(ulong sid, string hash, TGClientCommandResult[] results, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043264);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        results}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin/End upload by waiting on it and rethrowing any error. It is the only
        /// place a failure on this path can be observed.
        /// </summary>
        public void EndUpdateTGClientCommandResult(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Starts the event-based upload with a null userState.
        /// </summary>
        public void UpdateTGClientCommandResultAsync(ulong sid, string hash, TGClientCommandResult[] results) {
            this.UpdateTGClientCommandResultAsync(sid, hash, results, null);
        }
        
        /// <summary>
        /// Event-based upload. Completion and any error are reported through
        /// UpdateTGClientCommandResultCompleted.
        /// </summary>
        public void UpdateTGClientCommandResultAsync(ulong sid, string hash, TGClientCommandResult[] results, object userState) {
            if ((this.UpdateTGClientCommandResultOperationCompleted == null)) {
                this.UpdateTGClientCommandResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTGClientCommandResultOperationCompleted);
            }
            string methodName = q.bj(-907043264);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        results}, this.UpdateTGClientCommandResultOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based upload. It does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnUpdateTGClientCommandResultOperationCompleted(object arg) {
            if ((this.UpdateTGClientCommandResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no result to forward, so a plain AsyncCompletedEventArgs carries the
                // error, cancellation flag and userState.
                this.UpdateTGClientCommandResultCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Only the session pair sid and hash is sent; the operation takes no filter arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGClientList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGClient[] SelectTGClientList(ulong sid, string hash) {
            string methodName = q.bj(-907043162);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash});
            // The TGClient array is taken from element 0 of the reply values returned by Invoke.
            return ((TGClient[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the client-list request; pair it with EndSelectTGClientList.
        /// </summary>
        public System.IAsyncResult BeginSelectTGClientList(ulong sid, string hash, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043162);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks on the call begun by BeginSelectTGClientList, rethrows its error, and returns
        /// element 0 as the client array.
        /// </summary>
        public TGClient[] EndSelectTGClientList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGClient[])(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based client-list call with a null userState.
        /// </summary>
        public void SelectTGClientListAsync(ulong sid, string hash) {
            this.SelectTGClientListAsync(sid, hash, null);
        }
        
        /// <summary>
        /// Event-based client-list call. The callback field is filled on first use, and the result
        /// is routed to SelectTGClientListCompleted.
        /// </summary>
        public void SelectTGClientListAsync(ulong sid, string hash, object userState) {
            if ((this.SelectTGClientListOperationCompleted == null)) {
                this.SelectTGClientListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGClientListOperationCompleted);
            }
            string methodName = q.bj(-907043162);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash}, this.SelectTGClientListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectTGClientListCompleted only when it has subscribers.
        /// </summary>
        private void OnSelectTGClientListOperationCompleted(object arg) {
            if ((this.SelectTGClientListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so the typed event arguments carry the returned client
                // array.
                this.SelectTGClientListCompleted(this, new SelectTGClientListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends syncType and runBy as plain strings and returns the TGClientSyncLog built from the
        /// reply. This class keeps no sync-log state of its own between calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncLogCreate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGClientSyncLog SyncLogCreate(ulong sid, string hash, string syncType, string runBy) {
            string methodName = q.bj(-907043171);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        syncType,
                        runBy});
            // The reply's return value sits in element 0 and is cast to TGClientSyncLog.
            return ((TGClientSyncLog)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of sync-log creation. The returned IAsyncResult must be passed to
        /// EndSyncLogCreate.
        /// </summary>
        public System.IAsyncResult BeginSyncLogCreate(ulong sid, string hash, string syncType, string runBy, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043171);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        syncType,
                        runBy}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginSyncLogCreate and rethrows its error. Otherwise it
        /// returns element 0 as the new log.
        /// </summary>
        public TGClientSyncLog EndSyncLogCreate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGClientSyncLog)(results[0]));
        }
        
        /// <summary>
        /// Starts event-based sync-log creation with a null userState.
        /// </summary>
        public void SyncLogCreateAsync(ulong sid, string hash, string syncType, string runBy) {
            this.SyncLogCreateAsync(sid, hash, syncType, runBy, null);
        }
        
        /// <summary>
        /// Event-based creation. The log reaches subscribers of SyncLogCreateCompleted rather than
        /// being returned.
        /// </summary>
        public void SyncLogCreateAsync(ulong sid, string hash, string syncType, string runBy, object userState) {
            if ((this.SyncLogCreateOperationCompleted == null)) {
                this.SyncLogCreateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncLogCreateOperationCompleted);
            }
            string methodName = q.bj(-907043171);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        syncType,
                        runBy}, this.SyncLogCreateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based creation. It is a no-op when SyncLogCreateCompleted
        /// has no subscribers.
        /// </summary>
        private void OnSyncLogCreateOperationCompleted(object arg) {
            if ((this.SyncLogCreateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results through so the typed arguments can hand back the created log.
                this.SyncLogCreateCompleted(this, new SyncLogCreateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The caller has to supply syncLogRecId; nothing in this class links it to a log returned
        /// by SyncLogCreate. The complete flag is sent exactly as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncLogComplete", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SyncLogComplete(ulong sid, string hash, int syncLogRecId, bool complete) {
            string methodName = q.bj(-907043087);
            // Invoke's return array is unused because the operation returns void. A fault or
            // transport error is thrown from here.
            this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        syncLogRecId,
                        complete});
        }
        
        /// <summary>
        /// Begins the completion call without blocking, to be finished with EndSyncLogComplete.
        /// </summary>
        public System.IAsyncResult BeginSyncLogComplete(ulong sid, string hash, int syncLogRecId, bool complete, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043087);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        syncLogRecId,
                        complete}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the Begin/End completion call. It is the place where its error, if any, is
        /// rethrown.
        /// </summary>
        public void EndSyncLogComplete(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Starts the event-based completion call with a null userState.
        /// </summary>
        public void SyncLogCompleteAsync(ulong sid, string hash, int syncLogRecId, bool complete) {
            this.SyncLogCompleteAsync(sid, hash, syncLogRecId, complete, null);
        }
        
        /// <summary>
        /// Event-based completion call. The outcome is reported through SyncLogCompleteCompleted.
        /// </summary>
        public void SyncLogCompleteAsync(ulong sid, string hash, int syncLogRecId, bool complete, object userState) {
            if ((this.SyncLogCompleteOperationCompleted == null)) {
                this.SyncLogCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncLogCompleteOperationCompleted);
            }
            string methodName = q.bj(-907043087);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        syncLogRecId,
                        complete}, this.SyncLogCompleteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler. When no handler is attached, the outcome and any error are dropped.
        /// </summary>
        private void OnSyncLogCompleteOperationCompleted(object arg) {
            if ((this.SyncLogCompleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no return value, only error, cancellation and userState are forwarded in a
                // plain AsyncCompletedEventArgs.
                this.SyncLogCompleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one TGClientSyncLogDetail object as the third argument; the operation returns
        /// nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncLogUpdateDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SyncLogUpdateDetail(ulong sid, string hash, TGClientSyncLogDetail syncLogDetail) {
            string methodName = q.bj(-907043093);
            // The reply carries no values to read, so Invoke's result is discarded. Failures
            // arrive as exceptions.
            this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        syncLogDetail});
        }
        
        /// <summary>
        /// Non-blocking start of the detail update, paired with EndSyncLogUpdateDetail.
        /// </summary>
        public System.IAsyncResult BeginSyncLogUpdateDetail(ulong sid, string hash, TGClientSyncLogDetail syncLogDetail, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043093);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        syncLogDetail}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginSyncLogUpdateDetail and rethrows its error.
        /// </summary>
        public void EndSyncLogUpdateDetail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SyncLogUpdateDetailAsync(ulong sid, string hash, TGClientSyncLogDetail syncLogDetail) {
            this.SyncLogUpdateDetailAsync(sid, hash, syncLogDetail, null);
        }
        
        /// <summary>
        /// Event-based detail update. The callback is cached on first use, and completion is raised
        /// as SyncLogUpdateDetailCompleted.
        /// </summary>
        public void SyncLogUpdateDetailAsync(ulong sid, string hash, TGClientSyncLogDetail syncLogDetail, object userState) {
            if ((this.SyncLogUpdateDetailOperationCompleted == null)) {
                this.SyncLogUpdateDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncLogUpdateDetailOperationCompleted);
            }
            string methodName = q.bj(-907043093);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        syncLogDetail}, this.SyncLogUpdateDetailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based detail update. It does nothing unless
        /// SyncLogUpdateDetailCompleted is subscribed.
        /// </summary>
        private void OnSyncLogUpdateDetailOperationCompleted(object arg) {
            if ((this.SyncLogUpdateDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only the error, cancellation and userState fields, since the operation
                // returns void.
                this.SyncLogUpdateDetailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a ValnenixVUDevice and returns the one deserialized from the reply. The returned
        /// object is a new instance, not the argument, so changes made by the server show only in
        /// the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendValnenixVUDevice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValnenixVUDevice InsertAmendValnenixVUDevice(ulong sid, string hash, ValnenixVUDevice valnenixVUDevice) {
            string methodName = q.bj(-907043135);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        valnenixVUDevice});
            // Element 0 of the reply values is cast to ValnenixVUDevice.
            return ((ValnenixVUDevice)(results[0]));
        }
        
        /// <summary>
        /// Begins the insert-or-amend without blocking; the result is collected with
        /// EndInsertAmendValnenixVUDevice.
        /// </summary>
        public System.IAsyncResult BeginInsertAmendValnenixVUDevice(ulong sid, string hash, ValnenixVUDevice valnenixVUDevice, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043135);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        valnenixVUDevice}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks on the call begun by BeginInsertAmendValnenixVUDevice, rethrows its error, and
        /// returns element 0 as the device.
        /// </summary>
        public ValnenixVUDevice EndInsertAmendValnenixVUDevice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ValnenixVUDevice)(results[0]));
        }
        
        public void InsertAmendValnenixVUDeviceAsync(ulong sid, string hash, ValnenixVUDevice valnenixVUDevice) {
            this.InsertAmendValnenixVUDeviceAsync(sid, hash, valnenixVUDevice, null);
        }
        
        /// <summary>
        /// Event-based insert-or-amend. The device comes back through
        /// InsertAmendValnenixVUDeviceCompleted.
        /// </summary>
        public void InsertAmendValnenixVUDeviceAsync(ulong sid, string hash, ValnenixVUDevice valnenixVUDevice, object userState) {
            if ((this.InsertAmendValnenixVUDeviceOperationCompleted == null)) {
                this.InsertAmendValnenixVUDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendValnenixVUDeviceOperationCompleted);
            }
            string methodName = q.bj(-907043135);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        valnenixVUDevice}, this.InsertAmendValnenixVUDeviceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based insert-or-amend. Nothing is raised without a
        /// subscriber.
        /// </summary>
        private void OnInsertAmendValnenixVUDeviceOperationCompleted(object arg) {
            if ((this.InsertAmendValnenixVUDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed arguments carry the returned device.
                this.InsertAmendValnenixVUDeviceCompleted(this, new InsertAmendValnenixVUDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// limit and offset are passed through unchanged, with no range check here. Zero or
        /// negative values reach the server exactly as given, along with dtMinLastUpdate.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectValnenixVUDeviceArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValnenixVUDevice[] SelectValnenixVUDeviceArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            string methodName = q.bj(-907043545);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The device array is taken from element 0 of Invoke's return values.
            return ((ValnenixVUDevice[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the device query, paired with EndSelectValnenixVUDeviceArray.
        /// </summary>
        public System.IAsyncResult BeginSelectValnenixVUDeviceArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043545);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginSelectValnenixVUDeviceArray, rethrows its error, and
        /// returns element 0 as the array.
        /// </summary>
        public ValnenixVUDevice[] EndSelectValnenixVUDeviceArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ValnenixVUDevice[])(results[0]));
        }
        
        public void SelectValnenixVUDeviceArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectValnenixVUDeviceArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// Event-based device query. Completion is routed through
        /// OnSelectValnenixVUDeviceArrayOperationCompleted.
        /// </summary>
        public void SelectValnenixVUDeviceArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectValnenixVUDeviceArrayOperationCompleted == null)) {
                this.SelectValnenixVUDeviceArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectValnenixVUDeviceArrayOperationCompleted);
            }
            string methodName = q.bj(-907043545);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectValnenixVUDeviceArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// This handler checks and invokes the field selectValnenixVUDeviceArrayCompletedHandler.
        /// Subscribers therefore have to be attached to that delegate for the result to be
        /// delivered.
        /// </summary>
        private void OnSelectValnenixVUDeviceArrayOperationCompleted(object arg) {
            if ((this.selectValnenixVUDeviceArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results together with error, cancellation and userState in
                // SelectValnenixVUDeviceArrayCompletedEventArgs.
                this.selectValnenixVUDeviceArrayCompletedHandler(this, new SelectValnenixVUDeviceArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here that opens with a passcode instead of sid and hash.
        /// XmlSerializer writes checkUTCTime together with its DateTimeKind, so a Local value is
        /// sent with its offset rather than being converted to UTC.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckTMClientVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TMVersionUpdate CheckTMClientVersion(string passcode, System.DateTime checkUTCTime, string version, int clientId, string compCode) {
            string methodName = q.bj(-907043579);
            object[] results = this.Invoke(methodName, new object[] {
                        passcode,
                        checkUTCTime,
                        version,
                        clientId,
                        compCode});
            // The TMVersionUpdate reply is taken from element 0 of Invoke's return values.
            return ((TMVersionUpdate)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the version check. The returned IAsyncResult goes to
        /// EndCheckTMClientVersion.
        /// </summary>
        public System.IAsyncResult BeginCheckTMClientVersion(string passcode, System.DateTime checkUTCTime, string version, int clientId, string compCode, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043579);
            return this.BeginInvoke(methodName, new object[] {
                        passcode,
                        checkUTCTime,
                        version,
                        clientId,
                        compCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks on the call begun by BeginCheckTMClientVersion, rethrows its error, and returns
        /// element 0.
        /// </summary>
        public TMVersionUpdate EndCheckTMClientVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TMVersionUpdate)(results[0]));
        }
        
        public void CheckTMClientVersionAsync(string passcode, System.DateTime checkUTCTime, string version, int clientId, string compCode) {
            this.CheckTMClientVersionAsync(passcode, checkUTCTime, version, clientId, compCode, null);
        }
        
        /// <summary>
        /// Event-based version check. The callback is cached on first use, and completion runs
        /// through OnCheckTMClientVersionOperationCompleted.
        /// </summary>
        public void CheckTMClientVersionAsync(string passcode, System.DateTime checkUTCTime, string version, int clientId, string compCode, object userState) {
            if ((this.CheckTMClientVersionOperationCompleted == null)) {
                this.CheckTMClientVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckTMClientVersionOperationCompleted);
            }
            string methodName = q.bj(-907043579);
            this.InvokeAsync(methodName, new object[] {
                        passcode,
                        checkUTCTime,
                        version,
                        clientId,
                        compCode}, this.CheckTMClientVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises through the delegate field checkTMClientVersionCompletedHandler, and only when it
        /// is non-null.
        /// </summary>
        private void OnCheckTMClientVersionOperationCompleted(object arg) {
            if ((this.checkTMClientVersionCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results so CheckTMClientVersionCompletedEventArgs receives the version
                // reply.
                this.checkTMClientVersionCompletedHandler(this, new CheckTMClientVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The image is marked base64Binary, so its bytes go into the SOAP body as base64 text,
        /// about four characters per three bytes. For example, a 3,000-byte image becomes 4,000
        /// characters. The enum values cardType and dataSource are written as member names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAnonymousImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long InsertAnonymousImage(ulong sid, string hash, System.DateTime readTime, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName) {
            string methodName = q.bj(-907043486);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        readTime,
                        image,
                        cardType,
                        clientVersion,
                        dataSource,
                        dataSourceName});
            // The return value in element 0 is boxed and is unboxed here to long.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// The image parameter carries no base64 attribute here, but serialization follows the
        /// metadata of the method named in the call, so the bytes are encoded the same way as in
        /// the blocking call.
        /// </summary>
        public System.IAsyncResult BeginInsertAnonymousImage(ulong sid, string hash, System.DateTime readTime, byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043486);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        readTime,
                        image,
                        cardType,
                        clientVersion,
                        dataSource,
                        dataSourceName}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginInsertAnonymousImage, rethrows its error, and unboxes
        /// element 0 to long.
        /// </summary>
        public long EndInsertAnonymousImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        public void InsertAnonymousImageAsync(ulong sid, string hash, System.DateTime readTime, byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName) {
            this.InsertAnonymousImageAsync(sid, hash, readTime, image, cardType, clientVersion, dataSource, dataSourceName, null);
        }
        
        /// <summary>
        /// Event-based image upload. The returned long reaches subscribers through
        /// OnInsertAnonymousImageOperationCompleted.
        /// </summary>
        public void InsertAnonymousImageAsync(ulong sid, string hash, System.DateTime readTime, byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName, object userState) {
            if ((this.InsertAnonymousImageOperationCompleted == null)) {
                this.InsertAnonymousImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAnonymousImageOperationCompleted);
            }
            string methodName = q.bj(-907043486);
            this.InvokeAsync(methodName, new object[] {
                        sid,
                        hash,
                        readTime,
                        image,
                        cardType,
                        clientVersion,
                        dataSource,
                        dataSourceName}, this.InsertAnonymousImageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises through insertAnonymousImageCompletedHandler when it is non-null; otherwise the
        /// outcome is dropped.
        /// </summary>
        private void OnInsertAnonymousImageOperationCompleted(object arg) {
            if ((this.insertAnonymousImageCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the typed event arguments carry the returned long.
                this.insertAnonymousImageCompletedHandler(this, new InsertAnonymousImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a WMMemberFeedback and returns the instance deserialized from the reply, which is
        /// a separate object from memFeedback.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMemberFeedback", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMemberFeedback InsertMemberFeedback(ulong sid, string hash, WMMemberFeedback memFeedback) {
            string methodName = q.bj(-907043489);
            object[] results = this.Invoke(methodName, new object[] {
                        sid,
                        hash,
                        memFeedback});
            // The reply's return value in element 0 is cast to WMMemberFeedback.
            return ((WMMemberFeedback)(results[0]));
        }
        
        /// <summary>
        /// Begins the feedback insert without blocking. It sends the same arguments under the same
        /// q.bj argument as the blocking call, and asyncState comes back in
        /// IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginInsertMemberFeedback(ulong sid, string hash, WMMemberFeedback memFeedback, System.AsyncCallback callback, object asyncState) {
            string methodName = q.bj(-907043489);
            return this.BeginInvoke(methodName, new object[] {
                        sid,
                        hash,
                        memFeedback}, callback, asyncState);
        }
    }
}
