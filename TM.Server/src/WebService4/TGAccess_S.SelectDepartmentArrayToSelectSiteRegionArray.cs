/*
 * Calls a set of remote SOAP operations over HTTP on behalf of the client. Every operation except
 * SubmitClientLogFile is offered four ways: a blocking call, a Begin/End pair, and an event-based
 * Async method with a private completion handler. Each variant packs its arguments into an object
 * array in parameter order. It passes that array, with a value from q.bj as first argument, to the
 * base class's Invoke, BeginInvoke or InvokeAsync, and casts the first returned element to the
 * result type. The Async methods keep one callback delegate per operation in a field created on
 * first use, and route completion back through that operation's Completed event.
 */
namespace TM.Server.WebService4 {
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void SubmitClientLogFileAsync(ulong sid, int clientId, int userMemCode, string clientVersion, string logName, string logFile, object userState) {
            // The SendOrPostCallback is created only on the first Async call and then kept in this
            // field, so later SubmitClientLogFileAsync calls on the same instance reuse one
            // delegate instead of allocating a new one per request.
            if ((this.SubmitClientLogFileOperationCompleted == null)) {
                this.SubmitClientLogFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitClientLogFileOperationCompleted);
            }
            // InvokeAsync returns at once: it captures the caller's synchronization context, runs
            // the request in the background and later posts the completion callback to that
            // context, for example a forms UI thread. The six values must keep the order of the
            // parameter list, because the base class serializes them by position against the
            // target method's signature.
            this.InvokeAsync(q.bj(-1773438041), new object[] {
                        sid,
                        clientId,
                        userMemCode,
                        clientVersion,
                        logName,
                        logFile}, this.SubmitClientLogFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class calls this once the request ends, whether it succeeded, failed or was
        /// cancelled, on the context captured when SubmitClientLogFileAsync started it.
        /// </summary>
        private void OnSubmitClientLogFileOperationCompleted(object arg) {
            // Without a subscriber the outcome, including any server or transport error, is
            // dropped without trace.
            if ((this.SubmitClientLogFileCompleted != null)) {
                // InvokeAsync hands an InvokeCompletedEventArgs to the callback as its state,
                // which is why this cast matches the delegate registered above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no return value to carry, so a plain AsyncCompletedEventArgs forwards
                // only Error, Cancelled and UserState; a failure reaches subscribers as a non-null
                // Error, not as a thrown exception.
                this.SubmitClientLogFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartmentArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMDepartment[] SelectDepartmentArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Invoke blocks the calling thread until the response arrives or the inherited Timeout
            // runs out, and a SOAP fault from the server is thrown here as a SoapException.
            // BeginSelectDepartmentArray and SelectDepartmentArrayAsync use the same q.bj
            // constant, so the three variants give the base class the same first argument.
            object[] results = this.Invoke(q.bj(-1773437987), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Invoke returns the return value first, then any out parameters; none are declared
            // here, so index 0 holds the department array and is the only element read.
            return ((WMDepartment[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartmentArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the request and returns at once; callback may run on a background
            // thread rather than the caller's context, and asyncState comes back on the returned
            // IAsyncResult without ever being sent to the server.
            return this.BeginInvoke(q.bj(-1773437987), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMDepartment[] EndSelectDepartmentArray(System.IAsyncResult asyncResult) {
            // EndInvoke waits while the request is still running and rethrows any failure of it,
            // so errors on this path surface here and not in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // The IAsyncResult must come from BeginSelectDepartmentArray: one from
            // BeginSelectWorkerOpts holds a WMWorkerOpts at index 0, and this cast then throws
            // InvalidCastException.
            return ((WMDepartment[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectDepartmentArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState, so such calls carry no token by which
            // SelectDepartmentArrayCompleted handlers could tell them apart.
            this.SelectDepartmentArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectDepartmentArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Same lazy set-up as for the other operations: one delegate for this operation, held
            // in its own field and reused by later calls.
            if ((this.SelectDepartmentArrayOperationCompleted == null)) {
                this.SelectDepartmentArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentArrayOperationCompleted);
            }
            // The base class refuses a userState that is still tied to a pending call, so
            // overlapping requests need distinct state objects. limit and offset go out unchanged,
            // with no range check on the client side.
            this.InvokeAsync(q.bj(-1773437987), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectDepartmentArrayOperationCompleted, userState);
        }
        
        private void OnSelectDepartmentArrayOperationCompleted(object arg) {
            // The event is tested when the request finishes, not when it starts, so handlers
            // attached after SelectDepartmentArrayAsync returned still receive the outcome.
            if ((this.SelectDepartmentArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the raw Results array is passed on so
                // SelectDepartmentArrayCompletedEventArgs can expose the departments; handlers
                // should test Error first, because a failed call leaves no usable result.
                this.SelectDepartmentArrayCompleted(this, new SelectDepartmentArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOpts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOpts SelectWorkerOpts(ulong sid, string user, string domain) {
            // With the Wrapped style set on the attribute above, sid, user and domain are written
            // as child elements of one wrapper element, in the order of this array, which must
            // match the method's parameters.
            object[] results = this.Invoke(q.bj(-1773437967), new object[] {
                        sid,
                        user,
                        domain});
            // This operation returns one WMWorkerOpts rather than an array, taken from index 0 of
            // the response values.
            return ((WMWorkerOpts)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerOpts(ulong sid, string user, string domain, System.AsyncCallback callback, object asyncState) {
            // Begin and End carry no SOAP attribute of their own; the base class takes the
            // serialization details from the method whose name it receives as first argument.
            return this.BeginInvoke(q.bj(-1773437967), new object[] {
                        sid,
                        user,
                        domain}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMWorkerOpts EndSelectWorkerOpts(System.IAsyncResult asyncResult) {
            // Nothing about the outcome is known until this runs, so a caller that never calls
            // EndSelectWorkerOpts never sees a failure on the Begin path.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOpts)(results[0]));
        }
        
        /// <remarks/>
        public void SelectWorkerOptsAsync(ulong sid, string user, string domain) {
            // The three-argument overload is shorthand for the four-argument one with no user
            // state.
            this.SelectWorkerOptsAsync(sid, user, domain, null);
        }
        
        /// <remarks/>
        public void SelectWorkerOptsAsync(ulong sid, string user, string domain, object userState) {
            if ((this.SelectWorkerOptsOperationCompleted == null)) {
                this.SelectWorkerOptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsOperationCompleted);
            }
            // Returns before the exchange completes; failures of the request are reported later
            // through Error in SelectWorkerOptsCompleted rather than thrown to this caller.
            this.InvokeAsync(q.bj(-1773437967), new object[] {
                        sid,
                        user,
                        domain}, this.SelectWorkerOptsOperationCompleted, userState);
        }
        
        private void OnSelectWorkerOptsOperationCompleted(object arg) {
            if ((this.SelectWorkerOptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The result object stays inside invokeArgs.Results until a handler reads it
                // through SelectWorkerOptsCompletedEventArgs.
                this.SelectWorkerOptsCompleted(this, new SelectWorkerOptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitLogArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitLog[] SelectVisitLogArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset) {
            // The arguments keep their declared order: sid, dtFrom, dtTo, lastLogId, limit,
            // offset. XmlSerializer writes each DateTime with its Kind, so a Utc value gains a
            // trailing Z, a Local one its UTC offset, and an Unspecified one neither.
            object[] results = this.Invoke(q.bj(-1773437976), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        lastLogId,
                        limit,
                        offset});
            // Index 0 holds the log entries; no other values are read from the response.
            return ((WMVisitLog[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitLogArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Same six values in the same positions as the blocking call; swapping dtFrom and dtTo
            // here would still compile, since both are DateTime, but would send a different range.
            return this.BeginInvoke(q.bj(-1773437976), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        lastLogId,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMVisitLog[] EndSelectVisitLogArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMVisitLog[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectVisitLogArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset) {
            this.SelectVisitLogArrayAsync(sid, dtFrom, dtTo, lastLogId, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectVisitLogArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset, object userState) {
            if ((this.SelectVisitLogArrayOperationCompleted == null)) {
                this.SelectVisitLogArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitLogArrayOperationCompleted);
            }
            // lastLogId, limit and offset are plain ints passed through unchanged; with lastLogId
            // 0, limit 100 and offset 200, those three numbers become the fourth to sixth array
            // elements exactly as given.
            this.InvokeAsync(q.bj(-1773437976), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        lastLogId,
                        limit,
                        offset}, this.SelectVisitLogArrayOperationCompleted, userState);
        }
        
        private void OnSelectVisitLogArrayOperationCompleted(object arg) {
            if ((this.SelectVisitLogArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args are built even when Error is set, so the check on Error belongs in the
                // SelectVisitLogArrayCompleted handler before the WMVisitLog array is read.
                this.SelectVisitLogArrayCompleted(this, new SelectVisitLogArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveTGTachoPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveTGTachoPlan(ulong sid, int memCode, System.DateTime date) {
            // The result array is discarded because the operation returns nothing; finishing
            // without an exception means the server answered without a SOAP fault.
            this.Invoke(q.bj(-1773438194), new object[] {
                        sid,
                        memCode,
                        date});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveTGTachoPlan(ulong sid, int memCode, System.DateTime date, System.AsyncCallback callback, object asyncState) {
            // Even with no result to fetch, EndRemoveTGTachoPlan must still be called to learn
            // whether the request failed.
            return this.BeginInvoke(q.bj(-1773438194), new object[] {
                        sid,
                        memCode,
                        date}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveTGTachoPlan(System.IAsyncResult asyncResult) {
            // Only the exception EndInvoke may throw matters here; its result array is ignored.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveTGTachoPlanAsync(ulong sid, int memCode, System.DateTime date) {
            this.RemoveTGTachoPlanAsync(sid, memCode, date, null);
        }
        
        /// <remarks/>
        public void RemoveTGTachoPlanAsync(ulong sid, int memCode, System.DateTime date, object userState) {
            if ((this.RemoveTGTachoPlanOperationCompleted == null)) {
                this.RemoveTGTachoPlanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveTGTachoPlanOperationCompleted);
            }
            // Returns immediately; whether the removal went through is known only when
            // RemoveTGTachoPlanCompleted fires with Error null and Cancelled false.
            this.InvokeAsync(q.bj(-1773438194), new object[] {
                        sid,
                        memCode,
                        date}, this.RemoveTGTachoPlanOperationCompleted, userState);
        }
        
        private void OnRemoveTGTachoPlanOperationCompleted(object arg) {
            if ((this.RemoveTGTachoPlanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveTGTachoPlanCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOptsUserArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOptsUser[] SelectWorkerOptsUserArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // domains and serviceTypes are string arrays; XmlSerializer writes each entry as its
            // own child element inside the parameter's element.
            object[] results = this.Invoke(q.bj(-1773438170), new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            return ((WMWorkerOptsUser[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerOptsUserArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // asyncState is stored on the IAsyncResult for the caller's use and is never part of
            // the request.
            return this.BeginInvoke(q.bj(-1773438170), new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMWorkerOptsUser[] EndSelectWorkerOptsUserArray(System.IAsyncResult asyncResult) {
            // Blocks until the request finishes if it has not yet, then returns the deserialized
            // users or rethrows the failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOptsUser[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectWorkerOptsUserArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectWorkerOptsUserArrayAsync(sid, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectWorkerOptsUserArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectWorkerOptsUserArrayOperationCompleted == null)) {
                this.SelectWorkerOptsUserArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsUserArrayOperationCompleted);
            }
            // Six values in the order of SelectWorkerOptsUserArray's parameters; dtMinLastUpdate
            // sits fourth, after the two arrays, not second as in SelectDepartmentArray.
            this.InvokeAsync(q.bj(-1773438170), new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectWorkerOptsUserArrayOperationCompleted, userState);
        }
        
        private void OnSelectWorkerOptsUserArrayOperationCompleted(object arg) {
            if ((this.SelectWorkerOptsUserArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed on unchanged; SelectWorkerOptsUserArrayCompletedEventArgs
                // decides how the WMWorkerOptsUser array is read from it.
                this.SelectWorkerOptsUserArrayCompleted(this, new SelectWorkerOptsUserArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListChartMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartInfringeMl[] SelectInfringementListChartMl(ulong sid, System.DateTime lastupdate, int start, int length) {
            // start and length are sent as given in the third and fourth positions; the client
            // neither adjusts nor checks them.
            object[] results = this.Invoke(q.bj(-1773438138), new object[] {
                        sid,
                        lastupdate,
                        start,
                        length});
            return ((TGChartInfringeMl[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListChartMl(ulong sid, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            // lastupdate, start and length travel in the same order as in the blocking call.
            return this.BeginInvoke(q.bj(-1773438138), new object[] {
                        sid,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGChartInfringeMl[] EndSelectInfringementListChartMl(System.IAsyncResult asyncResult) {
            // Waits for the request begun by BeginSelectInfringementListChartMl and rethrows any
            // failure before the cast runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGChartInfringeMl[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListChartMlAsync(ulong sid, System.DateTime lastupdate, int start, int length) {
            this.SelectInfringementListChartMlAsync(sid, lastupdate, start, length, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListChartMlAsync(ulong sid, System.DateTime lastupdate, int start, int length, object userState) {
            if ((this.SelectInfringementListChartMlOperationCompleted == null)) {
                this.SelectInfringementListChartMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListChartMlOperationCompleted);
            }
            // Uses the same constant as the blocking and Begin variants; changing one of the three
            // alone would make them pass different first arguments to the base class.
            this.InvokeAsync(q.bj(-1773438138), new object[] {
                        sid,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListChartMlOperationCompleted, userState);
        }
        
        private void OnSelectInfringementListChartMlOperationCompleted(object arg) {
            if ((this.SelectInfringementListChartMlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectInfringementListChartMlCompleted(this, new SelectInfringementListChartMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAnonymousImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Int64 InsertAnonymousImage(ulong sid, System.DateTime readTime, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName) {
            // The XmlElement attribute on image makes XmlSerializer send it as base64 text: every
            // 3 bytes become 4 characters, so a 300-byte image grows to 400 characters. cardType
            // and dataSource are enums, which XmlSerializer writes by member name.
            object[] results = this.Invoke(q.bj(-1773438110), new object[] {
                        sid,
                        readTime,
                        image,
                        cardType,
                        clientVersion,
                        dataSource,
                        dataSourceName});
            // The cast unboxes the server's 64-bit integer, which requires results[0] to hold
            // exactly an Int64.
            return ((System.Int64)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAnonymousImage(ulong sid, System.DateTime readTime, byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // Seven values with dataSourceName last; the Async overloads below keep the same
            // order.
            return this.BeginInvoke(q.bj(-1773438110), new object[] {
                        sid,
                        readTime,
                        image,
                        cardType,
                        clientVersion,
                        dataSource,
                        dataSourceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Int64 EndInsertAnonymousImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Int64)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAnonymousImageAsync(ulong sid, System.DateTime readTime, byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName) {
            this.InsertAnonymousImageAsync(sid, readTime, image, cardType, clientVersion, dataSource, dataSourceName, null);
        }
        
        /// <remarks/>
        public void InsertAnonymousImageAsync(ulong sid, System.DateTime readTime, byte[] image, ECardType cardType, string clientVersion, EDataSource dataSource, string dataSourceName, object userState) {
            if ((this.InsertAnonymousImageOperationCompleted == null)) {
                this.InsertAnonymousImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAnonymousImageOperationCompleted);
            }
            // The array keeps a reference to the image bytes for as long as the background request
            // runs.
            this.InvokeAsync(q.bj(-1773438110), new object[] {
                        sid,
                        readTime,
                        image,
                        cardType,
                        clientVersion,
                        dataSource,
                        dataSourceName}, this.InsertAnonymousImageOperationCompleted, userState);
        }
        
        private void OnInsertAnonymousImageOperationCompleted(object arg) {
            if ((this.InsertAnonymousImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The 64-bit result travels inside Results to
                // InsertAnonymousImageCompletedEventArgs.
                this.InsertAnonymousImageCompleted(this, new InsertAnonymousImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeopleArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitPeople[] SelectVisitPeopleArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Three DateTimes follow sid: dtFrom, dtTo and dtMinLastUpdate. The compiler cannot
            // catch a mix-up among them, so their order here must match the parameter list
            // exactly.
            object[] results = this.Invoke(q.bj(-1773438311), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            return ((WMVisitPeople[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeopleArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Uses its own constant, distinct from SelectVisitArray's even though the two
            // parameter lists are identical.
            return this.BeginInvoke(q.bj(-1773438311), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMVisitPeople[] EndSelectVisitPeopleArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMVisitPeople[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectVisitPeopleArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectVisitPeopleArrayAsync(sid, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectVisitPeopleArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectVisitPeopleArrayOperationCompleted == null)) {
                this.SelectVisitPeopleArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleArrayOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773438311), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectVisitPeopleArrayOperationCompleted, userState);
        }
        
        private void OnSelectVisitPeopleArrayOperationCompleted(object arg) {
            if ((this.SelectVisitPeopleArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVisitPeopleArrayCompleted(this, new SelectVisitPeopleArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisit[] SelectVisitArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Same parameter list as SelectVisitPeopleArray; only the constant passed to Invoke
            // and the WMVisit element type read from the response differ.
            object[] results = this.Invoke(q.bj(-1773438278), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            return ((WMVisit[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773438278), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMVisit[] EndSelectVisitArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMVisit[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectVisitArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectVisitArrayAsync(sid, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectVisitArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectVisitArrayOperationCompleted == null)) {
                this.SelectVisitArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitArrayOperationCompleted);
            }
            // limit and offset are independent of any earlier call; the proxy keeps no paging
            // position between requests.
            this.InvokeAsync(q.bj(-1773438278), new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectVisitArrayOperationCompleted, userState);
        }
        
        private void OnSelectVisitArrayOperationCompleted(object arg) {
            if ((this.SelectVisitArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVisitArrayCompleted(this, new SelectVisitArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVisitLog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitLog InsertAmendVisitLog(ulong sid, WMVisitLog visitLog) {
            // visitLog is serialized in full into the request; the object passed in is not updated
            // by the call.
            object[] results = this.Invoke(q.bj(-1773438251), new object[] {
                        sid,
                        visitLog});
            // The returned WMVisitLog is a new instance deserialized from the response, so any
            // values the server set appear only on it, not on visitLog.
            return ((WMVisitLog)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendVisitLog(ulong sid, WMVisitLog visitLog, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773438251), new object[] {
                        sid,
                        visitLog}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMVisitLog EndInsertAmendVisitLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMVisitLog)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendVisitLogAsync(ulong sid, WMVisitLog visitLog) {
            this.InsertAmendVisitLogAsync(sid, visitLog, null);
        }
        
        /// <remarks/>
        public void InsertAmendVisitLogAsync(ulong sid, WMVisitLog visitLog, object userState) {
            if ((this.InsertAmendVisitLogOperationCompleted == null)) {
                this.InsertAmendVisitLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVisitLogOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773438251), new object[] {
                        sid,
                        visitLog}, this.InsertAmendVisitLogOperationCompleted, userState);
        }
        
        private void OnInsertAmendVisitLogOperationCompleted(object arg) {
            if ((this.InsertAmendVisitLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendVisitLogCompleted(this, new InsertAmendVisitLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteVisit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Boolean DeleteVisit(ulong sid, WMVisit visit) {
            // The whole WMVisit is serialized and sent, not only an identifier.
            object[] results = this.Invoke(q.bj(-1773438261), new object[] {
                        sid,
                        visit});
            // The Boolean is returned as is; a false answer raises no exception, so callers must
            // test it themselves.
            return ((System.Boolean)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVisit(ulong sid, WMVisit visit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773438261), new object[] {
                        sid,
                        visit}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Boolean EndDeleteVisit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Boolean)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteVisitAsync(ulong sid, WMVisit visit) {
            this.DeleteVisitAsync(sid, visit, null);
        }
        
        /// <remarks/>
        public void DeleteVisitAsync(ulong sid, WMVisit visit, object userState) {
            if ((this.DeleteVisitOperationCompleted == null)) {
                this.DeleteVisitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVisitOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773438261), new object[] {
                        sid,
                        visit}, this.DeleteVisitOperationCompleted, userState);
        }
        
        private void OnDeleteVisitOperationCompleted(object arg) {
            if ((this.DeleteVisitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteVisitCompleted(this, new DeleteVisitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTGClientCommandResult", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateTGClientCommandResult(ulong sid, TGClientCommandResult[] results) {
            // The parameter named results is the outgoing command results array, unrelated to the
            // response arrays the other operations read; this call's own response is discarded.
            this.Invoke(q.bj(-1773438215), new object[] {
                        sid,
                        results});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateTGClientCommandResult(ulong sid, TGClientCommandResult[] results, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773438215), new object[] {
                        sid,
                        results}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateTGClientCommandResult(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateTGClientCommandResultAsync(ulong sid, TGClientCommandResult[] results) {
            this.UpdateTGClientCommandResultAsync(sid, results, null);
        }
        
        /// <remarks/>
        public void UpdateTGClientCommandResultAsync(ulong sid, TGClientCommandResult[] results, object userState) {
            if ((this.UpdateTGClientCommandResultOperationCompleted == null)) {
                this.UpdateTGClientCommandResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTGClientCommandResultOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773438215), new object[] {
                        sid,
                        results}, this.UpdateTGClientCommandResultOperationCompleted, userState);
        }
        
        private void OnUpdateTGClientCommandResultOperationCompleted(object arg) {
            if ((this.UpdateTGClientCommandResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTGClientCommandResultCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegionArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteRegion[] SelectSiteRegionArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // Under the Wrapped style each parameter's name becomes its element name in the
            // request, so renaming dtMinUpdated to dtMinLastUpdate to match the other select
            // operations would change the element the request carries.
            object[] results = this.Invoke(q.bj(-1773438457), new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset});
            return ((WMSiteRegion[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegionArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773438457), new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMSiteRegion[] EndSelectSiteRegionArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteRegion[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectSiteRegionArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            this.SelectSiteRegionArrayAsync(sid, dtMinUpdated, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectSiteRegionArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            if ((this.SelectSiteRegionArrayOperationCompleted == null)) {
                this.SelectSiteRegionArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionArrayOperationCompleted);
            }
            // The delegate stored in the field just above is what InvokeAsync later posts to on
            // the captured context.
            this.InvokeAsync(q.bj(-1773438457), new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteRegionArrayOperationCompleted, userState);
        }
        
        private void OnSelectSiteRegionArrayOperationCompleted(object arg) {
            if ((this.SelectSiteRegionArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args built here are what SelectSiteRegionArrayCompleted handlers
                // receive as the region array, error, cancellation flag and user state.
                this.SelectSiteRegionArrayCompleted(this, new SelectSiteRegionArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
