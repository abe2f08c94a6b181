#pragma warning disable 1591

namespace TM.Server.WebService4 {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
	#region Pseudonim 'SelectDepartmentIdArray' SelectDepartmentIdArray
        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartmentIdArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Starts SelectDepartmentIdArray and returns at once without waiting for the reply.
            // The string must exactly match the name of the attributed method of this class,
            // because the base class looks up the SOAP action and namespaces by that name. The
            // five values must keep that method's parameter order. callback, if not null, runs
            // when the call finishes, and asyncState is handed back through the returned
            // IAsyncResult.
            return this.BeginInvoke("SelectDepartmentIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public long[] EndSelectDepartmentIdArray(System.IAsyncResult asyncResult) {
            // EndInvoke waits, if needed, until the call started by BeginSelectDepartmentIdArray
            // is done. Any failure of that call, such as a SOAP fault or a network error, is
            // rethrown here rather than at Begin time.
            object[] results = this.EndInvoke(asyncResult);
            // Element zero holds the reply. Department ids arrive as long, while the visit id
            // queries further down return int. The cast assumes the IAsyncResult came from
            // BeginSelectDepartmentIdArray, so each End must get the result of its own Begin.
            return ((long[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectDepartmentIdArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Passes null as userState. The completion event then carries a null UserState, so
            // calls started through this overload cannot be told apart in the handler.
            this.SelectDepartmentIdArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectDepartmentIdArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // The delegate is made on the first event-style call and cached in the field, so later
            // calls of this operation reuse the same instance. It is the only path by which the
            // reply reaches OnSelectDepartmentIdArrayOperationCompleted.
            if ((this.SelectDepartmentIdArrayOperationCompleted == null)) {
                this.SelectDepartmentIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentIdArrayOperationCompleted);
            }
            // InvokeAsync returns at once. The completion is posted through the
            // SynchronizationContext that is current at this call, so a call made on a UI thread
            // raises its event back on that thread. userState identifies this call for the handler
            // and for CancelAsync.
            this.InvokeAsync("SelectDepartmentIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectDepartmentIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the InvokeAsync call ends, whether it succeeded, failed or was cancelled. The
        /// cast assumes arg is the InvokeCompletedEventArgs that the base class posts.
        /// </summary>
        private void OnSelectDepartmentIdArrayOperationCompleted(object arg) {
            // With no subscriber the reply is dropped without notice, and so is any error it
            // carries.
            if ((this.SelectDepartmentIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged. A failed call
                // therefore reaches the handler through Error instead of being thrown on this
                // thread.
                this.SelectDepartmentIdArrayCompleted(this, new SelectDepartmentIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion
        
	#region Pseudonim 'SelectDepartmentArray' SelectDepartmentArray
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartmentArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMDepartment[] SelectDepartmentArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Blocks the calling thread for the whole round trip, and any SOAP fault or transport
            // failure is thrown from here. dtMinLastUpdate, limit and offset are sent as given
            // with no range check, so a negative limit or offset reaches the server unchanged.
            object[] results = this.Invoke("SelectDepartmentArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The reply array is a newly deserialized object. If the reply holds no array the cast
            // yields null, so callers should allow for null as well as for an empty array.
            return ((WMDepartment[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginSelectDepartmentArray' BeginSelectDepartmentArray
        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartmentArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // The async twin of the blocking SelectDepartmentArray above. That method's
            // SoapDocumentMethodAttribute supplies the action and namespaces this request uses, so
            // its name and parameter order must stay in step with the array built here.
            return this.BeginInvoke("SelectDepartmentArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndSelectDepartmentArray' EndSelectDepartmentArray
        /// <remarks/>
        public WMDepartment[] EndSelectDepartmentArray(System.IAsyncResult asyncResult) {
            // Waits for the call from BeginSelectDepartmentArray if it is still running, and
            // rethrows its error if it failed.
            object[] results = this.EndInvoke(asyncResult);
            // The cast to WMDepartment[] only holds when the IAsyncResult came from
            // BeginSelectDepartmentArray. An IAsyncResult from BeginSelectDepartmentIdArray would
            // carry a long[] here instead.
            return ((WMDepartment[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'SelectDepartmentArrayAsync' SelectDepartmentArrayAsync
        /// <remarks/>
        public void SelectDepartmentArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState. Such calls can still run side by side, but their
            // handlers see no state to tell them apart.
            this.SelectDepartmentArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectDepartmentArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // The callback is created once per client instance and shared by every event-style
            // SelectDepartmentArray call, so concurrent calls are told apart only by userState.
            if ((this.SelectDepartmentArrayOperationCompleted == null)) {
                this.SelectDepartmentArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentArrayOperationCompleted);
            }
            // The values keep the same order as in the blocking and Begin forms. Completion goes
            // to OnSelectDepartmentArrayOperationCompleted on the SynchronizationContext captured
            // here.
            this.InvokeAsync("SelectDepartmentArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectDepartmentArrayOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// The bridge between the InvokeAsync callback and the public
        /// SelectDepartmentArrayCompleted event.
        /// </summary>
        private void OnSelectDepartmentArrayOperationCompleted(object arg) {
            // The reply is discarded when no handler is attached, including a reply that carries
            // an error.
            if ((this.SelectDepartmentArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are wrapped unchanged in
                // SelectDepartmentArrayCompletedEventArgs for the handler.
                this.SelectDepartmentArrayCompleted(this, new SelectDepartmentArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'SelectDepartmentArrayCount' SelectDepartmentArrayCount
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartmentArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectDepartmentArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            // Takes the same sid, hash and dtMinLastUpdate as SelectDepartmentArray but no limit
            // or offset. It returns a single number from the server instead of records.
            object[] results = this.Invoke("SelectDepartmentArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate});
            // Element zero is a boxed int, which is unboxed here.
            return ((int)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginSelectDepartmentArrayCount' BeginSelectDepartmentArrayCount
        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartmentArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectDepartmentArrayCount, with three values instead of five because
            // there is no limit or offset.
            return this.BeginInvoke("SelectDepartmentArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndSelectDepartmentArrayCount' EndSelectDepartmentArrayCount
        /// <remarks/>
        public int EndSelectDepartmentArrayCount(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the count call that BeginSelectDepartmentArrayCount started.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the count. The cast assumes the IAsyncResult came from
            // BeginSelectDepartmentArrayCount.
            return ((int)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'SelectDepartmentArrayCountAsync' SelectDepartmentArrayCountAsync
        /// <remarks/>
        public void SelectDepartmentArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            // Forwards with a null userState to the overload below.
            this.SelectDepartmentArrayCountAsync(sid, hash, dtMinLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectDepartmentArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, object userState) {
            // The callback field is created on the first call only and then reused for every later
            // count request on this client.
            if ((this.SelectDepartmentArrayCountOperationCompleted == null)) {
                this.SelectDepartmentArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentArrayCountOperationCompleted);
            }
            // Sends sid, hash and dtMinLastUpdate in that order, the order of the blocking
            // SelectDepartmentArrayCount.
            this.InvokeAsync("SelectDepartmentArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, this.SelectDepartmentArrayCountOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Raises SelectDepartmentArrayCountCompleted when a count started by InvokeAsync finishes.
        /// </summary>
        private void OnSelectDepartmentArrayCountOperationCompleted(object arg) {
            if ((this.SelectDepartmentArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled travel alongside the count, so the handler must check them
                // before it relies on a value.
                this.SelectDepartmentArrayCountCompleted(this, new SelectDepartmentArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'InsertClientStats' InsertClientStats
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertClientStats", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertClientStats(ulong sid, string hash, TWorkLog[] log) {
            // The reply of Invoke is ignored because the operation returns nothing. Success is
            // only the absence of an exception, and the whole log array goes to the server in one
            // request.
            this.Invoke("InsertClientStats", new object[] {
                        sid,
                        hash,
                        log});
        }
        #endregion
        
	#region Pseudonim 'BeginInsertClientStats' BeginInsertClientStats
        /// <remarks/>
        public System.IAsyncResult BeginInsertClientStats(ulong sid, string hash, TWorkLog[] log, System.AsyncCallback callback, object asyncState) {
            // Starts InsertClientStats without blocking. The log array is serialized when the
            // request is sent, so changing it before then can change what is sent.
            return this.BeginInvoke("InsertClientStats", new object[] {
                        sid,
                        hash,
                        log}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndInsertClientStats' EndInsertClientStats
        /// <remarks/>
        public void EndInsertClientStats(System.IAsyncResult asyncResult) {
            // Still needed even though nothing is returned, because it is where a failure of the
            // insert is rethrown. Skipping it would hide errors.
            this.EndInvoke(asyncResult);
        }
        #endregion
        
	#region Pseudonim 'InsertClientStatsAsync' InsertClientStatsAsync
        /// <remarks/>
        public void InsertClientStatsAsync(ulong sid, string hash, TWorkLog[] log) {
            // Forwards with a null userState.
            this.InsertClientStatsAsync(sid, hash, log, null);
        }
        
        /// <remarks/>
        public void InsertClientStatsAsync(ulong sid, string hash, TWorkLog[] log, object userState) {
            // The callback is cached after its first creation, like every other OperationCompleted
            // field of this class.
            if ((this.InsertClientStatsOperationCompleted == null)) {
                this.InsertClientStatsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertClientStatsOperationCompleted);
            }
            // Sends sid, hash and the log array in the order of the blocking InsertClientStats.
            this.InvokeAsync("InsertClientStats", new object[] {
                        sid,
                        hash,
                        log}, this.InsertClientStatsOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Completion path for the event-style insert.
        /// </summary>
        private void OnInsertClientStatsOperationCompleted(object arg) {
            // Without a subscriber nobody learns whether the insert failed.
            if ((this.InsertClientStatsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs because the call has no result. The
                // handler gets only Error, Cancelled and UserState.
                this.InsertClientStatsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'InsertAmendVisit' InsertAmendVisit
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVisit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisit InsertAmendVisit(ulong sid, string hash, WMVisit visit) {
            // The visit object is serialized in full and sent with sid and hash.
            object[] results = this.Invoke("InsertAmendVisit", new object[] {
                        sid,
                        hash,
                        visit});
            // Returns the visit the server sends back, a freshly deserialized object rather than
            // the argument. Any values the server sets are seen only on this returned instance,
            // and the caller's object is left as it was.
            return ((WMVisit)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginInsertAmendVisit' BeginInsertAmendVisit
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendVisit(ulong sid, string hash, WMVisit visit, System.AsyncCallback callback, object asyncState) {
            // Begin form of InsertAmendVisit. The passed visit is read when the request is
            // serialized.
            return this.BeginInvoke("InsertAmendVisit", new object[] {
                        sid,
                        hash,
                        visit}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndInsertAmendVisit' EndInsertAmendVisit
        /// <remarks/>
        public WMVisit EndInsertAmendVisit(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the InsertAmendVisit call started by the matching Begin.
            object[] results = this.EndInvoke(asyncResult);
            // The WMVisit in element zero is the server's version of the record. Callers should
            // use it in place of the object they sent.
            return ((WMVisit)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'InsertAmendVisitAsync' InsertAmendVisitAsync
        /// <remarks/>
        public void InsertAmendVisitAsync(ulong sid, string hash, WMVisit visit) {
            // Forwards with a null userState.
            this.InsertAmendVisitAsync(sid, hash, visit, null);
        }
        
        /// <remarks/>
        public void InsertAmendVisitAsync(ulong sid, string hash, WMVisit visit, object userState) {
            // Creates the callback once, then reuses it for all event-style InsertAmendVisit
            // calls.
            if ((this.InsertAmendVisitOperationCompleted == null)) {
                this.InsertAmendVisitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVisitOperationCompleted);
            }
            // Sends sid, hash and visit in the order of the blocking InsertAmendVisit.
            this.InvokeAsync("InsertAmendVisit", new object[] {
                        sid,
                        hash,
                        visit}, this.InsertAmendVisitOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Turns the InvokeAsync completion into the InsertAmendVisitCompleted event.
        /// </summary>
        private void OnInsertAmendVisitOperationCompleted(object arg) {
            if ((this.InsertAmendVisitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned visit, if any, travels in Results together with Error and
                // Cancelled.
                this.InsertAmendVisitCompleted(this, new InsertAmendVisitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'InsertAmendVisitPeople' InsertAmendVisitPeople
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVisitPeople", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitPeople InsertAmendVisitPeople(ulong sid, string hash, WMVisitPeople visitPeople) {
            // Same pattern as InsertAmendVisit, applied to a WMVisitPeople record.
            object[] results = this.Invoke("InsertAmendVisitPeople", new object[] {
                        sid,
                        hash,
                        visitPeople});
            // The returned WMVisitPeople is a new object built from the reply. Values set by the
            // server appear only there, not on the argument.
            return ((WMVisitPeople)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginInsertAmendVisitPeople' BeginInsertAmendVisitPeople
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendVisitPeople(ulong sid, string hash, WMVisitPeople visitPeople, System.AsyncCallback callback, object asyncState) {
            // Begin form. The values are ordered as in the blocking InsertAmendVisitPeople.
            return this.BeginInvoke("InsertAmendVisitPeople", new object[] {
                        sid,
                        hash,
                        visitPeople}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndInsertAmendVisitPeople' EndInsertAmendVisitPeople
        /// <remarks/>
        public WMVisitPeople EndInsertAmendVisitPeople(System.IAsyncResult asyncResult) {
            // Rethrows any error from the call begun by BeginInsertAmendVisitPeople.
            object[] results = this.EndInvoke(asyncResult);
            // The cast assumes the IAsyncResult came from BeginInsertAmendVisitPeople.
            return ((WMVisitPeople)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'InsertAmendVisitPeopleAsync' InsertAmendVisitPeopleAsync
        /// <remarks/>
        public void InsertAmendVisitPeopleAsync(ulong sid, string hash, WMVisitPeople visitPeople) {
            // Forwards with a null userState.
            this.InsertAmendVisitPeopleAsync(sid, hash, visitPeople, null);
        }
        
        /// <remarks/>
        public void InsertAmendVisitPeopleAsync(ulong sid, string hash, WMVisitPeople visitPeople, object userState) {
            // Lazily builds the callback and caches it in its field.
            if ((this.InsertAmendVisitPeopleOperationCompleted == null)) {
                this.InsertAmendVisitPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVisitPeopleOperationCompleted);
            }
            // Sends sid, hash and visitPeople. Completion is posted back through the captured
            // SynchronizationContext.
            this.InvokeAsync("InsertAmendVisitPeople", new object[] {
                        sid,
                        hash,
                        visitPeople}, this.InsertAmendVisitPeopleOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Raises InsertAmendVisitPeopleCompleted if anything is attached.
        /// </summary>
        private void OnInsertAmendVisitPeopleOperationCompleted(object arg) {
            if ((this.InsertAmendVisitPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands Results, Error, Cancelled and UserState on unchanged.
                this.InsertAmendVisitPeopleCompleted(this, new InsertAmendVisitPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'InsertAmendVisitLog' InsertAmendVisitLog
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVisitLog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitLog InsertAmendVisitLog(ulong sid, string hash, WMVisitLog visitLog) {
            // Same pattern again, for a WMVisitLog record.
            object[] results = this.Invoke("InsertAmendVisitLog", new object[] {
                        sid,
                        hash,
                        visitLog});
            // Returns the server's copy of the log entry, not the argument, so fields filled in by
            // the server are seen only here.
            return ((WMVisitLog)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginInsertAmendVisitLog' BeginInsertAmendVisitLog
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendVisitLog(ulong sid, string hash, WMVisitLog visitLog, System.AsyncCallback callback, object asyncState) {
            // Begin form of InsertAmendVisitLog, with the same value order as the blocking call.
            return this.BeginInvoke("InsertAmendVisitLog", new object[] {
                        sid,
                        hash,
                        visitLog}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndInsertAmendVisitLog' EndInsertAmendVisitLog
        /// <remarks/>
        public WMVisitLog EndInsertAmendVisitLog(System.IAsyncResult asyncResult) {
            // Errors from the started call surface here.
            object[] results = this.EndInvoke(asyncResult);
            // The cast assumes the IAsyncResult came from BeginInsertAmendVisitLog.
            return ((WMVisitLog)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'InsertAmendVisitLogAsync' InsertAmendVisitLogAsync
        /// <remarks/>
        public void InsertAmendVisitLogAsync(ulong sid, string hash, WMVisitLog visitLog) {
            // Forwards with a null userState.
            this.InsertAmendVisitLogAsync(sid, hash, visitLog, null);
        }
        
        /// <remarks/>
        public void InsertAmendVisitLogAsync(ulong sid, string hash, WMVisitLog visitLog, object userState) {
            // Creates the callback on the first event-style call and reuses it afterwards.
            if ((this.InsertAmendVisitLogOperationCompleted == null)) {
                this.InsertAmendVisitLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVisitLogOperationCompleted);
            }
            // Sends sid, hash and visitLog in that order.
            this.InvokeAsync("InsertAmendVisitLog", new object[] {
                        sid,
                        hash,
                        visitLog}, this.InsertAmendVisitLogOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Event bridge for the async log insert.
        /// </summary>
        private void OnInsertAmendVisitLogOperationCompleted(object arg) {
            if ((this.InsertAmendVisitLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState go unchanged into
                // InsertAmendVisitLogCompletedEventArgs.
                this.InsertAmendVisitLogCompleted(this, new InsertAmendVisitLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'DeleteVisit' DeleteVisit
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteVisit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteVisit(ulong sid, string hash, WMVisit visit) {
            // Sends the whole WMVisit, not just an id, so every serializable field of the object
            // goes over the wire.
            object[] results = this.Invoke("DeleteVisit", new object[] {
                        sid,
                        hash,
                        visit});
            // Returns the bool the server sends. What false means is decided by the server, while
            // transport or SOAP failures still throw.
            return ((bool)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginDeleteVisit' BeginDeleteVisit
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVisit(ulong sid, string hash, WMVisit visit, System.AsyncCallback callback, object asyncState) {
            // Begin form of DeleteVisit, with values in the same order as the blocking call.
            return this.BeginInvoke("DeleteVisit", new object[] {
                        sid,
                        hash,
                        visit}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndDeleteVisit' EndDeleteVisit
        /// <remarks/>
        public bool EndDeleteVisit(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the delete.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the server's bool. The cast assumes a BeginDeleteVisit result.
            return ((bool)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'DeleteVisitAsync' DeleteVisitAsync
        /// <remarks/>
        public void DeleteVisitAsync(ulong sid, string hash, WMVisit visit) {
            // Forwards with a null userState.
            this.DeleteVisitAsync(sid, hash, visit, null);
        }
        
        /// <remarks/>
        public void DeleteVisitAsync(ulong sid, string hash, WMVisit visit, object userState) {
            // Creates the DeleteVisit callback once and keeps it.
            if ((this.DeleteVisitOperationCompleted == null)) {
                this.DeleteVisitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVisitOperationCompleted);
            }
            // Sends sid, hash and visit. The outcome arrives through
            // OnDeleteVisitOperationCompleted.
            this.InvokeAsync("DeleteVisit", new object[] {
                        sid,
                        hash,
                        visit}, this.DeleteVisitOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Raises DeleteVisitCompleted when the async delete ends.
        /// </summary>
        private void OnDeleteVisitOperationCompleted(object arg) {
            if ((this.DeleteVisitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool result, Error and Cancelled all reach the handler together.
                this.DeleteVisitCompleted(this, new DeleteVisitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'DeleteVisitPeople' DeleteVisitPeople
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteVisitPeople", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteVisitPeople(ulong sid, string hash, WMVisitPeople visitPeople) {
            // Like DeleteVisit, but for a WMVisitPeople record passed whole.
            object[] results = this.Invoke("DeleteVisitPeople", new object[] {
                        sid,
                        hash,
                        visitPeople});
            // The server's bool is unboxed and returned, and failures are thrown rather than
            // reported as false.
            return ((bool)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginDeleteVisitPeople' BeginDeleteVisitPeople
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVisitPeople(ulong sid, string hash, WMVisitPeople visitPeople, System.AsyncCallback callback, object asyncState) {
            // Begin form of DeleteVisitPeople.
            return this.BeginInvoke("DeleteVisitPeople", new object[] {
                        sid,
                        hash,
                        visitPeople}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndDeleteVisitPeople' EndDeleteVisitPeople
        /// <remarks/>
        public bool EndDeleteVisitPeople(System.IAsyncResult asyncResult) {
            // Rethrows errors from the call begun by BeginDeleteVisitPeople.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the reply. The cast assumes the matching Begin.
            return ((bool)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'DeleteVisitPeopleAsync' DeleteVisitPeopleAsync
        /// <remarks/>
        public void DeleteVisitPeopleAsync(ulong sid, string hash, WMVisitPeople visitPeople) {
            // Forwards with a null userState.
            this.DeleteVisitPeopleAsync(sid, hash, visitPeople, null);
        }
        
        /// <remarks/>
        public void DeleteVisitPeopleAsync(ulong sid, string hash, WMVisitPeople visitPeople, object userState) {
            // Builds the callback on first use only.
            if ((this.DeleteVisitPeopleOperationCompleted == null)) {
                this.DeleteVisitPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVisitPeopleOperationCompleted);
            }
            // Sends sid, hash and visitPeople, in the order of the blocking method.
            this.InvokeAsync("DeleteVisitPeople", new object[] {
                        sid,
                        hash,
                        visitPeople}, this.DeleteVisitPeopleOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Event bridge for DeleteVisitPeople.
        /// </summary>
        private void OnDeleteVisitPeopleOperationCompleted(object arg) {
            if ((this.DeleteVisitPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply fields on unchanged to the handler.
                this.DeleteVisitPeopleCompleted(this, new DeleteVisitPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'SelectVisitIdArray' SelectVisitIdArray
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectVisitIdArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Sends seven values: sid, hash, dtFrom, dtTo, dtMinLastUpdate, limit, offset. The
            // three DateTime values share a type, so putting them in the wrong order still
            // compiles and is sent without any error. DateTime values are serialized together with
            // their Kind, so Utc, Local and Unspecified values of the same clock time reach the
            // server in different forms.
            object[] results = this.Invoke("SelectVisitIdArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Visit ids come back as int, unlike the long department ids. A reply with no array
            // yields null.
            return ((int[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginSelectVisitIdArray' BeginSelectVisitIdArray
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitIdArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Begin form. The seven values must keep the blocking SelectVisitIdArray order.
            return this.BeginInvoke("SelectVisitIdArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndSelectVisitIdArray' EndSelectVisitIdArray
        /// <remarks/>
        public int[] EndSelectVisitIdArray(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the id query.
            object[] results = this.EndInvoke(asyncResult);
            // The cast to int[] assumes the IAsyncResult came from BeginSelectVisitIdArray.
            return ((int[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'SelectVisitIdArrayAsync' SelectVisitIdArrayAsync
        /// <remarks/>
        public void SelectVisitIdArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards all seven values with a null userState.
            this.SelectVisitIdArrayAsync(sid, hash, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectVisitIdArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Creates the callback on the first event-style call and reuses it.
            if ((this.SelectVisitIdArrayOperationCompleted == null)) {
                this.SelectVisitIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitIdArrayOperationCompleted);
            }
            // Same seven-value order as the blocking form. Completion is posted to the captured
            // SynchronizationContext.
            this.InvokeAsync("SelectVisitIdArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectVisitIdArrayOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Raises SelectVisitIdArrayCompleted when the async query ends.
        /// </summary>
        private void OnSelectVisitIdArrayOperationCompleted(object arg) {
            if ((this.SelectVisitIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The id array travels in Results together with Error and Cancelled.
                this.SelectVisitIdArrayCompleted(this, new SelectVisitIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'SelectVisitPeopleIdArray' SelectVisitPeopleIdArray
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeopleIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectVisitPeopleIdArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Same argument set and order as SelectVisitIdArray, but the query is for visit-people
            // ids.
            object[] results = this.Invoke("SelectVisitPeopleIdArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The ids are int. A reply with no array gives null.
            return ((int[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginSelectVisitPeopleIdArray' BeginSelectVisitPeopleIdArray
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeopleIdArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectVisitPeopleIdArray.
            return this.BeginInvoke("SelectVisitPeopleIdArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndSelectVisitPeopleIdArray' EndSelectVisitPeopleIdArray
        /// <remarks/>
        public int[] EndSelectVisitPeopleIdArray(System.IAsyncResult asyncResult) {
            // Rethrows any error from the call begun by BeginSelectVisitPeopleIdArray.
            object[] results = this.EndInvoke(asyncResult);
            // The cast assumes the matching Begin.
            return ((int[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'SelectVisitPeopleIdArrayAsync' SelectVisitPeopleIdArrayAsync
        /// <remarks/>
        public void SelectVisitPeopleIdArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState.
            this.SelectVisitPeopleIdArrayAsync(sid, hash, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectVisitPeopleIdArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Lazily creates and caches the callback.
            if ((this.SelectVisitPeopleIdArrayOperationCompleted == null)) {
                this.SelectVisitPeopleIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleIdArrayOperationCompleted);
            }
            // Sends the seven values in the blocking order.
            this.InvokeAsync("SelectVisitPeopleIdArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectVisitPeopleIdArrayOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Event bridge for the visit-people id query.
        /// </summary>
        private void OnSelectVisitPeopleIdArrayOperationCompleted(object arg) {
            if ((this.SelectVisitPeopleIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The reply fields are handed on unchanged.
                this.SelectVisitPeopleIdArrayCompleted(this, new SelectVisitPeopleIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'SelectVisit' SelectVisit
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisit SelectVisit(ulong sid, string hash, int id) {
            // Fetches one visit by its int id, the same id type that SelectVisitIdArray returns.
            object[] results = this.Invoke("SelectVisit", new object[] {
                        sid,
                        hash,
                        id});
            // If the reply holds no visit the cast gives null, so callers must handle null.
            return ((WMVisit)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginSelectVisit' BeginSelectVisit
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisit(ulong sid, string hash, int id, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectVisit.
            return this.BeginInvoke("SelectVisit", new object[] {
                        sid,
                        hash,
                        id}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndSelectVisit' EndSelectVisit
        /// <remarks/>
        public WMVisit EndSelectVisit(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the lookup.
            object[] results = this.EndInvoke(asyncResult);
            // The cast assumes the IAsyncResult came from BeginSelectVisit.
            return ((WMVisit)(results[0]));
        }
        #endregion
        
	#region Pseudonim 'SelectVisitAsync' SelectVisitAsync
        /// <remarks/>
        public void SelectVisitAsync(ulong sid, string hash, int id) {
            // Forwards with a null userState.
            this.SelectVisitAsync(sid, hash, id, null);
        }
        
        /// <remarks/>
        public void SelectVisitAsync(ulong sid, string hash, int id, object userState) {
            // Creates the callback once per client instance.
            if ((this.SelectVisitOperationCompleted == null)) {
                this.SelectVisitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitOperationCompleted);
            }
            // Sends sid, hash and id. The result arrives through OnSelectVisitOperationCompleted.
            this.InvokeAsync("SelectVisit", new object[] {
                        sid,
                        hash,
                        id}, this.SelectVisitOperationCompleted, userState);
        }
        #endregion
        
        /// <summary>
        /// Raises SelectVisitCompleted if a handler is attached.
        /// </summary>
        private void OnSelectVisitOperationCompleted(object arg) {
            if ((this.SelectVisitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The visit, Error, Cancelled and UserState reach the handler unchanged.
                this.SelectVisitCompleted(this, new SelectVisitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
	#region Pseudonim 'SelectVisitArray' SelectVisitArray
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisit[] SelectVisitArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Same filters as SelectVisitIdArray, but returns full WMVisit records instead of ids.
            object[] results = this.Invoke("SelectVisitArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // A reply with no array gives null, not an empty array.
            return ((WMVisit[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'BeginSelectVisitArray' BeginSelectVisitArray
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Begin form. The values are ordered as in the blocking SelectVisitArray.
            return this.BeginInvoke("SelectVisitArray", new object[] {
                        sid,
                        hash,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        #endregion
        
	#region Pseudonim 'EndSelectVisitArray' EndSelectVisitArray
        /// <remarks/>
        public WMVisit[] EndSelectVisitArray(System.IAsyncResult asyncResult) {
            // Rethrows any error from the call begun by BeginSelectVisitArray.
            object[] results = this.EndInvoke(asyncResult);
            // The cast assumes a result from BeginSelectVisitArray.
            return ((WMVisit[])(results[0]));
        }
        #endregion
        
	#region Pseudonim 'SelectVisitArrayAsync' SelectVisitArrayAsync
        /// <remarks/>
        public void SelectVisitArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards all seven values plus a null userState to the overload that takes
            // userState.
            this.SelectVisitArrayAsync(sid, hash, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }
	#endregion
    }
}

#pragma warning restore 1591
