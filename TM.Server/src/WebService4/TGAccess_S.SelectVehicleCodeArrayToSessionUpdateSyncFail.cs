/*
 * Sends the operations of a remote SOAP web service over HTTP through the SoapHttpClientProtocol
 * base class, and returns the replies converted back into .NET types. Each operation comes in up
 * to three calling styles. The blocking style calls Invoke and casts element 0 of the returned
 * object array. The Begin/End pair wraps BeginInvoke and EndInvoke around an IAsyncResult. The
 * event-based Async style builds a per-operation SendOrPostCallback once, hands it to InvokeAsync,
 * and routes completion through a private handler that raises the matching Completed event. Every
 * operation except AddClientExceptions and RegisterLogin takes a ulong sid as its first argument.
 */
namespace TM.Server.WebService4 {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    
    /// <remarks/>
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void AddClientExceptionsAsync(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level) {
            // Passes null as userState, so the Completed event reports a null UserState, and a
            // handler cannot tell this call apart from other null-state calls by that value.
            this.AddClientExceptionsAsync(password, compCode, site, sMessage, sTraceBack, sVersion, sIP, sExceptionType, sLocation, clientID, level, null);
        }
        
        /// <remarks/>
        public void AddClientExceptionsAsync(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level, object userState) {
            // The delegate is created on the first async call and stored in this instance's field,
            // so later calls reuse one SendOrPostCallback instead of allocating a new one each
            // time.
            if ((this.AddClientExceptionsOperationCompleted == null)) {
                this.AddClientExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddClientExceptionsOperationCompleted);
            }
            // InvokeAsync returns at once and runs the request in the background. The framework
            // posts the outcome to the callback through the synchronization context captured for
            // the operation, so a UI caller gets the event back on its own thread. Array entries
            // are matched by position to the web method's parameters, so their order must follow
            // the declared parameter order.
            this.InvokeAsync("AddClientExceptions", new object[] {
                        password,
                        compCode,
                        site,
                        sMessage,
                        sTraceBack,
                        sVersion,
                        sIP,
                        sExceptionType,
                        sLocation,
                        clientID,
                        level}, this.AddClientExceptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The framework calls this with the InvokeCompletedEventArgs it built for the finished
        /// request; the handler only turns that into the public event.
        /// </summary>
        private void OnAddClientExceptionsOperationCompleted(object arg) {
            // With no subscriber, the outcome of the call, including any error, is dropped without
            // notice.
            if ((this.AddClientExceptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AddClientExceptions returns no value, so only Error, Cancelled and UserState are
                // forwarded, in a plain AsyncCompletedEventArgs. A failure arrives in Error
                // instead of being thrown.
                this.AddClientExceptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicleCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] SelectVehicleCodeArray(ulong sid, int start, int length) {
            // Invoke blocks until the response arrives. A SOAP fault from the service is thrown as
            // SoapException, and HTTP or network failures surface as WebException. The returned
            // array holds the return value at index 0.
            object[] results = this.Invoke("SelectVehicleCodeArray", new object[] {
                        sid,
                        start,
                        length});
            // Casting null to string[] succeeds, so a nil or missing result element comes back to
            // the caller as null rather than as an empty array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicleCodeArray(ulong sid, int start, int length, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the request and returns at once. The callback runs when the
            // request finishes, and asyncState is exposed as the AsyncState of the returned
            // IAsyncResult. That same IAsyncResult must later be passed to
            // EndSelectVehicleCodeArray.
            return this.BeginInvoke("SelectVehicleCodeArray", new object[] {
                        sid,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndSelectVehicleCodeArray(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request is still running, and rethrows any fault or
            // transport error from it. It needs the IAsyncResult that BeginSelectVehicleCodeArray
            // returned.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the blocking call: the return value sits at index 0, and a null
            // result passes through the cast as null.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectVehicleCodeArrayAsync(ulong sid, int start, int length) {
            // Forwards with a null userState; see the overload below for how completion is
            // delivered.
            this.SelectVehicleCodeArrayAsync(sid, start, length, null);
        }
        
        /// <remarks/>
        public void SelectVehicleCodeArrayAsync(ulong sid, int start, int length, object userState) {
            // Built once per instance and reused, as with the other operations' callback fields.
            if ((this.SelectVehicleCodeArrayOperationCompleted == null)) {
                this.SelectVehicleCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleCodeArrayOperationCompleted);
            }
            // sid, start and length are sent exactly as given, with no range check here, so zero
            // or negative values reach the service unchanged.
            this.InvokeAsync("SelectVehicleCodeArray", new object[] {
                        sid,
                        start,
                        length}, this.SelectVehicleCodeArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured when SelectVehicleCodeArrayAsync was called.
        /// </summary>
        private void OnSelectVehicleCodeArrayOperationCompleted(object arg) {
            // Without a subscriber, the returned array and any error are discarded.
            if ((this.SelectVehicleCodeArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array goes into SelectVehicleCodeArrayCompletedEventArgs
                // together with the error, cancel flag and userState, so the handler reads the
                // string array from there.
                this.SelectVehicleCodeArrayCompleted(this, new SelectVehicleCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertClientStats", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertClientStats(ulong sid, TWorkLog[] log) {
            // InsertClientStats returns nothing, so the result array from Invoke is ignored. The
            // call still blocks, and a fault still throws. The log array is serialized as the SOAP
            // body together with sid.
            this.Invoke("InsertClientStats", new object[] {
                        sid,
                        log});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertClientStats(ulong sid, TWorkLog[] log, System.AsyncCallback callback, object asyncState) {
            // Starts the upload without blocking. EndInsertClientStats must be called with the
            // returned IAsyncResult to observe any error.
            return this.BeginInvoke("InsertClientStats", new object[] {
                        sid,
                        log}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInsertClientStats(System.IAsyncResult asyncResult) {
            // Returns nothing, but it is still the point where a failed upload rethrows its
            // exception.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InsertClientStatsAsync(ulong sid, TWorkLog[] log) {
            // Forwards with a null userState.
            this.InsertClientStatsAsync(sid, log, null);
        }
        
        /// <remarks/>
        public void InsertClientStatsAsync(ulong sid, TWorkLog[] log, object userState) {
            // Lazily created completion delegate, reused across calls on this proxy.
            if ((this.InsertClientStatsOperationCompleted == null)) {
                this.InsertClientStatsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertClientStatsOperationCompleted);
            }
            // The log array is referenced by the request until serialization runs in the
            // background, so changing its elements right after this call can change what is sent.
            this.InvokeAsync("InsertClientStats", new object[] {
                        sid,
                        log}, this.InsertClientStatsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework's completion arguments into the InsertClientStatsCompleted event.
        /// </summary>
        private void OnInsertClientStatsOperationCompleted(object arg) {
            if ((this.InsertClientStatsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result exists to forward, so AsyncCompletedEventArgs carries only the error,
                // cancel flag and userState.
                this.InsertClientStatsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAccessArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDSiteAccess[] SelectSiteAccessArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType) {
            // The DateTime is written as an XML dateTime whose time-zone part depends on its Kind:
            // Utc gets a Z, Local gets an offset, and Unspecified gets none. The same clock time
            // can therefore reach the service with different meanings. Note the order here: limit
            // and offset come before serviceType.
            object[] results = this.Invoke("SelectSiteAccessArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        serviceType});
            // Element 0 is the deserialized WTDSiteAccess array; a nil result comes back as null.
            return ((WTDSiteAccess[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAccessArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking call. The returned IAsyncResult must go to
            // EndSelectSiteAccessArray.
            return this.BeginInvoke("SelectSiteAccessArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        serviceType}, callback, asyncState);
        }
        
        /// <remarks/>
        public WTDSiteAccess[] EndSelectSiteAccessArray(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any error from the request.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking variant.
            return ((WTDSiteAccess[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectSiteAccessArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType) {
            // Forwards with a null userState.
            this.SelectSiteAccessArrayAsync(sid, dtMinLastUpdate, limit, offset, serviceType, null);
        }
        
        /// <remarks/>
        public void SelectSiteAccessArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, string serviceType, object userState) {
            // Completion delegate is built on first use.
            if ((this.SelectSiteAccessArrayOperationCompleted == null)) {
                this.SelectSiteAccessArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAccessArrayOperationCompleted);
            }
            // The five values go through in declared order; limit and offset are not validated
            // before sending.
            this.InvokeAsync("SelectSiteAccessArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        serviceType}, this.SelectSiteAccessArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the caller's captured context after the request ends.
        /// </summary>
        private void OnSelectSiteAccessArrayOperationCompleted(object arg) {
            // Without a subscriber, the fetched records and any error are dropped.
            if ((this.SelectSiteAccessArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the full Results array to SelectSiteAccessArrayCompletedEventArgs, so the
                // handler reads the WTDSiteAccess array from it.
                this.SelectSiteAccessArrayCompleted(this, new SelectSiteAccessArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectEmployMap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TEmploymentMap SelectEmployMap(ulong sid, int memCode, System.DateTime dtFrom, System.DateTime dtTo) {
            // Sends memCode with a dtFrom to dtTo date pair and gets one TEmploymentMap back. Both
            // dates follow the same Kind-dependent dateTime serialization as the other date
            // parameters.
            object[] results = this.Invoke("SelectEmployMap", new object[] {
                        sid,
                        memCode,
                        dtFrom,
                        dtTo});
            // A nil reply gives a null TEmploymentMap rather than an exception.
            return ((TEmploymentMap)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectEmployMap(ulong sid, int memCode, System.DateTime dtFrom, System.DateTime dtTo, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; finish it with EndSelectEmployMap.
            return this.BeginInvoke("SelectEmployMap", new object[] {
                        sid,
                        memCode,
                        dtFrom,
                        dtTo}, callback, asyncState);
        }
        
        /// <remarks/>
        public TEmploymentMap EndSelectEmployMap(System.IAsyncResult asyncResult) {
            // Rethrows a fault or transport error raised during the request.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the single map object from index 0.
            return ((TEmploymentMap)(results[0]));
        }
        
        /// <remarks/>
        public void SelectEmployMapAsync(ulong sid, int memCode, System.DateTime dtFrom, System.DateTime dtTo) {
            // Forwards with a null userState.
            this.SelectEmployMapAsync(sid, memCode, dtFrom, dtTo, null);
        }
        
        /// <remarks/>
        public void SelectEmployMapAsync(ulong sid, int memCode, System.DateTime dtFrom, System.DateTime dtTo, object userState) {
            // Created once and reused for every later SelectEmployMapAsync call on this instance.
            if ((this.SelectEmployMapOperationCompleted == null)) {
                this.SelectEmployMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectEmployMapOperationCompleted);
            }
            // The arguments keep the declared order sid, memCode, dtFrom, dtTo, which the
            // positional parameter matching requires.
            this.InvokeAsync("SelectEmployMap", new object[] {
                        sid,
                        memCode,
                        dtFrom,
                        dtTo}, this.SelectEmployMapOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the framework's completion into the SelectEmployMapCompleted event.
        /// </summary>
        private void OnSelectEmployMapOperationCompleted(object arg) {
            if ((this.SelectEmployMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args receive the full Results array, so the map is read from
                // there, along with the error and userState.
                this.SelectEmployMapCompleted(this, new SelectEmployMapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnkIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectMemberTypeLnkIdArray(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Unlike SelectSiteAccessArray, the service-type filter comes second here and is a
            // string array, while limit and offset come last. Keep this order when editing,
            // because the parameters are matched by position.
            object[] results = this.Invoke("SelectMemberTypeLnkIdArray", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Element 0 is an int array of identifiers; a nil result is returned as null.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberTypeLnkIdArray(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Starts the request; the IAsyncResult must be passed to
            // EndSelectMemberTypeLnkIdArray.
            return this.BeginInvoke("SelectMemberTypeLnkIdArray", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndSelectMemberTypeLnkIdArray(System.IAsyncResult asyncResult) {
            // Blocks until the request completes and rethrows its error, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking call.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectMemberTypeLnkIdArrayAsync(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState.
            this.SelectMemberTypeLnkIdArrayAsync(sid, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectMemberTypeLnkIdArrayAsync(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Completion delegate created on first use.
            if ((this.SelectMemberTypeLnkIdArrayOperationCompleted == null)) {
                this.SelectMemberTypeLnkIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkIdArrayOperationCompleted);
            }
            // The serviceTypes array is sent as given, so a null array and an empty array reach
            // the service as different XML.
            this.InvokeAsync("SelectMemberTypeLnkIdArray", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectMemberTypeLnkIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the background request finishes, on the captured context.
        /// </summary>
        private void OnSelectMemberTypeLnkIdArrayOperationCompleted(object arg) {
            if ((this.SelectMemberTypeLnkIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array is passed to the typed event args, from which the handler
                // reads the int array.
                this.SelectMemberTypeLnkIdArrayCompleted(this, new SelectMemberTypeLnkIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnkArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMemberTypeLnk[] SelectMemberTypeLnkArray(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Takes the same parameters as SelectMemberTypeLnkIdArray but returns whole
            // WMMemberTypeLnk objects. A caller can list identifiers with one call and fetch full
            // records with this one, or one at a time with SelectMemberTypeLnk.
            object[] results = this.Invoke("SelectMemberTypeLnkArray", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Element 0 is the WMMemberTypeLnk array; a nil result comes back as null.
            return ((WMMemberTypeLnk[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberTypeLnkArray(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; finish it with EndSelectMemberTypeLnkArray.
            return this.BeginInvoke("SelectMemberTypeLnkArray", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMMemberTypeLnk[] EndSelectMemberTypeLnkArray(System.IAsyncResult asyncResult) {
            // Rethrows any error from the request.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking variant.
            return ((WMMemberTypeLnk[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectMemberTypeLnkArrayAsync(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState.
            this.SelectMemberTypeLnkArrayAsync(sid, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectMemberTypeLnkArrayAsync(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Lazily created delegate, reused per instance.
            if ((this.SelectMemberTypeLnkArrayOperationCompleted == null)) {
                this.SelectMemberTypeLnkArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkArrayOperationCompleted);
            }
            // The arguments go through in declared order, as the positional matching requires.
            this.InvokeAsync("SelectMemberTypeLnkArray", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectMemberTypeLnkArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectMemberTypeLnkArrayCompleted once the request is done.
        /// </summary>
        private void OnSelectMemberTypeLnkArrayOperationCompleted(object arg) {
            if ((this.SelectMemberTypeLnkArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args get the whole Results array, so the handler reads the
                // records from there.
                this.SelectMemberTypeLnkArrayCompleted(this, new SelectMemberTypeLnkArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssueArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardIssueCollection SelectCardIssueArray(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Pages with start and length instead of the limit and offset used by the other list
            // calls. rridMin, siteNo and cardLastUpdate are sent alongside as given. The reply is
            // a single TGCardIssueCollection object, not an array.
            object[] results = this.Invoke("SelectCardIssueArray", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate});
            // A nil reply gives a null collection.
            return ((TGCardIssueCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssueArray(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; the IAsyncResult must go to EndSelectCardIssueArray.
            return this.BeginInvoke("SelectCardIssueArray", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardIssueCollection EndSelectCardIssueArray(System.IAsyncResult asyncResult) {
            // Blocks if the request is unfinished and rethrows its error.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking call.
            return ((TGCardIssueCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardIssueArrayAsync(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Forwards with a null userState.
            this.SelectCardIssueArrayAsync(sid, rridMin, siteNo, start, length, cardLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectCardIssueArrayAsync(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, object userState) {
            // Delegate built once on first use.
            if ((this.SelectCardIssueArrayOperationCompleted == null)) {
                this.SelectCardIssueArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueArrayOperationCompleted);
            }
            // All six values are sent in declared order; none is range-checked here.
            this.InvokeAsync("SelectCardIssueArray", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, this.SelectCardIssueArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the completed request into the SelectCardIssueArrayCompleted event.
        /// </summary>
        private void OnSelectCardIssueArrayOperationCompleted(object arg) {
            if ((this.SelectCardIssueArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the Results array to SelectCardIssueArrayCompletedEventArgs, where the
                // handler reads the collection.
                this.SelectCardIssueArrayCompleted(this, new SelectCardIssueArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertEmployMap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertEmployMap(ulong sid, TEmploymentMap map) {
            // Sends a TEmploymentMap, the same type SelectEmployMap returns, so a map read from
            // the service can be sent back in this call. The reply carries no value, so only a
            // thrown fault signals failure.
            this.Invoke("InsertEmployMap", new object[] {
                        sid,
                        map});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertEmployMap(ulong sid, TEmploymentMap map, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; call EndInsertEmployMap to observe errors.
            return this.BeginInvoke("InsertEmployMap", new object[] {
                        sid,
                        map}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInsertEmployMap(System.IAsyncResult asyncResult) {
            // Returns nothing, but it rethrows the exception from a failed request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InsertEmployMapAsync(ulong sid, TEmploymentMap map) {
            // Forwards with a null userState.
            this.InsertEmployMapAsync(sid, map, null);
        }
        
        /// <remarks/>
        public void InsertEmployMapAsync(ulong sid, TEmploymentMap map, object userState) {
            // Delegate built once per instance.
            if ((this.InsertEmployMapOperationCompleted == null)) {
                this.InsertEmployMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertEmployMapOperationCompleted);
            }
            // The map object is serialized in the background, so changing it right after this call
            // can change what is sent.
            this.InvokeAsync("InsertEmployMap", new object[] {
                        sid,
                        map}, this.InsertEmployMapOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsertEmployMapCompleted after the request ends.
        /// </summary>
        private void OnInsertEmployMapOperationCompleted(object arg) {
            if ((this.InsertEmployMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result exists, so only the error, cancel flag and userState are forwarded.
                this.InsertEmployMapCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGLeave", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeave SelectTGLeave(ulong sid, string compCode, int leaveId) {
            // Takes a compCode string and a leaveId alongside sid, and returns one TGLeave.
            object[] results = this.Invoke("SelectTGLeave", new object[] {
                        sid,
                        compCode,
                        leaveId});
            // A nil reply gives a null TGLeave.
            return ((TGLeave)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectTGLeave(ulong sid, string compCode, int leaveId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; finish it with EndSelectTGLeave.
            return this.BeginInvoke("SelectTGLeave", new object[] {
                        sid,
                        compCode,
                        leaveId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGLeave EndSelectTGLeave(System.IAsyncResult asyncResult) {
            // Rethrows any fault or transport error from the request.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the single TGLeave from index 0.
            return ((TGLeave)(results[0]));
        }
        
        /// <remarks/>
        public void SelectTGLeaveAsync(ulong sid, string compCode, int leaveId) {
            // Forwards with a null userState.
            this.SelectTGLeaveAsync(sid, compCode, leaveId, null);
        }
        
        /// <remarks/>
        public void SelectTGLeaveAsync(ulong sid, string compCode, int leaveId, object userState) {
            // Delegate created on first use and reused.
            if ((this.SelectTGLeaveOperationCompleted == null)) {
                this.SelectTGLeaveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGLeaveOperationCompleted);
            }
            // The three arguments go through in declared order.
            this.InvokeAsync("SelectTGLeave", new object[] {
                        sid,
                        compCode,
                        leaveId}, this.SelectTGLeaveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the completion into the SelectTGLeaveCompleted event.
        /// </summary>
        private void OnSelectTGLeaveOperationCompleted(object arg) {
            if ((this.SelectTGLeaveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the full Results array, from which the TGLeave is read.
                this.SelectTGLeaveCompleted(this, new SelectTGLeaveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGLeaveList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeaveCollection SelectTGLeaveList(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo) {
            // The date pair comes before memCode and siteNo here, while SelectEmployMap and
            // SelectWorkerCalendarMonth put memCode before their dates. Watch the order when
            // adding arguments.
            object[] results = this.Invoke("SelectTGLeaveList", new object[] {
                        sid,
                        from,
                        to,
                        memCode,
                        siteNo});
            // The reply is a TGLeaveCollection; a nil reply gives null.
            return ((TGLeaveCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectTGLeaveList(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; the IAsyncResult must go to EndSelectTGLeaveList.
            return this.BeginInvoke("SelectTGLeaveList", new object[] {
                        sid,
                        from,
                        to,
                        memCode,
                        siteNo}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGLeaveCollection EndSelectTGLeaveList(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking variant.
            return ((TGLeaveCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectTGLeaveListAsync(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo) {
            // Forwards with a null userState.
            this.SelectTGLeaveListAsync(sid, from, to, memCode, siteNo, null);
        }
        
        /// <remarks/>
        public void SelectTGLeaveListAsync(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo, object userState) {
            // Delegate built once on first use.
            if ((this.SelectTGLeaveListOperationCompleted == null)) {
                this.SelectTGLeaveListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGLeaveListOperationCompleted);
            }
            // The five values are sent in declared order without validation.
            this.InvokeAsync("SelectTGLeaveList", new object[] {
                        sid,
                        from,
                        to,
                        memCode,
                        siteNo}, this.SelectTGLeaveListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectTGLeaveListCompleted after the request finishes.
        /// </summary>
        private void OnSelectTGLeaveListOperationCompleted(object arg) {
            if ((this.SelectTGLeaveListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array is handed to the typed args.
                this.SelectTGLeaveListCompleted(this, new SelectTGLeaveListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerCalendarMonth", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGWorkerCalendarMonth SelectWorkerCalendarMonth(ulong sid, int memCode, System.DateTime from, System.DateTime to) {
            // Sends memCode with a from and to date pair, and returns one TGWorkerCalendarMonth
            // object for that range.
            object[] results = this.Invoke("SelectWorkerCalendarMonth", new object[] {
                        sid,
                        memCode,
                        from,
                        to});
            // A nil reply gives a null TGWorkerCalendarMonth.
            return ((TGWorkerCalendarMonth)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerCalendarMonth(ulong sid, int memCode, System.DateTime from, System.DateTime to, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; finish it with EndSelectWorkerCalendarMonth.
            return this.BeginInvoke("SelectWorkerCalendarMonth", new object[] {
                        sid,
                        memCode,
                        from,
                        to}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGWorkerCalendarMonth EndSelectWorkerCalendarMonth(System.IAsyncResult asyncResult) {
            // Rethrows any error from the request.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the calendar object from index 0.
            return ((TGWorkerCalendarMonth)(results[0]));
        }
        
        /// <remarks/>
        public void SelectWorkerCalendarMonthAsync(ulong sid, int memCode, System.DateTime from, System.DateTime to) {
            // Forwards with a null userState.
            this.SelectWorkerCalendarMonthAsync(sid, memCode, from, to, null);
        }
        
        /// <remarks/>
        public void SelectWorkerCalendarMonthAsync(ulong sid, int memCode, System.DateTime from, System.DateTime to, object userState) {
            // Delegate created once per instance.
            if ((this.SelectWorkerCalendarMonthOperationCompleted == null)) {
                this.SelectWorkerCalendarMonthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerCalendarMonthOperationCompleted);
            }
            // The arguments keep the declared order sid, memCode, from, to.
            this.InvokeAsync("SelectWorkerCalendarMonth", new object[] {
                        sid,
                        memCode,
                        from,
                        to}, this.SelectWorkerCalendarMonthOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the completed request into the SelectWorkerCalendarMonthCompleted event.
        /// </summary>
        private void OnSelectWorkerCalendarMonthOperationCompleted(object arg) {
            if ((this.SelectWorkerCalendarMonthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args receive the Results array holding the calendar object.
                this.SelectWorkerCalendarMonthCompleted(this, new SelectWorkerCalendarMonthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ulong RegisterLogin(string username, string password) {
            // Sends the username and password as plain string parameters in the request body, and
            // returns a ulong.
            object[] results = this.Invoke("RegisterLogin", new object[] {
                        username,
                        password});
            // This is an unboxing cast, so results[0] must be a boxed ulong. If it were null, the
            // cast would throw NullReferenceException instead of returning zero.
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterLogin(string username, string password, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; the IAsyncResult must go to EndRegisterLogin.
            return this.BeginInvoke("RegisterLogin", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public ulong EndRegisterLogin(System.IAsyncResult asyncResult) {
            // Blocks if needed and rethrows any fault, such as one raised for rejected
            // credentials.
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing rule as the blocking call: a null element throws instead of yielding
            // zero.
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterLoginAsync(string username, string password) {
            // Forwards with a null userState.
            this.RegisterLoginAsync(username, password, null);
        }
        
        /// <remarks/>
        public void RegisterLoginAsync(string username, string password, object userState) {
            // Delegate created on first use and reused.
            if ((this.RegisterLoginOperationCompleted == null)) {
                this.RegisterLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterLoginOperationCompleted);
            }
            // The username and password are passed in that order, matching the web method's
            // parameters.
            this.InvokeAsync("RegisterLogin", new object[] {
                        username,
                        password}, this.RegisterLoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RegisterLoginCompleted once the request is done.
        /// </summary>
        private void OnRegisterLoginOperationCompleted(object arg) {
            if ((this.RegisterLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the Results array, from which the handler reads the
                // ulong.
                this.RegisterLoginCompleted(this, new RegisterLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnk", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMemberTypeLnk SelectMemberTypeLnk(ulong sid, int lnkId) {
            // Fetches one WMMemberTypeLnk by lnkId, the single-record counterpart of
            // SelectMemberTypeLnkArray.
            object[] results = this.Invoke("SelectMemberTypeLnk", new object[] {
                        sid,
                        lnkId});
            // A nil reply gives a null WMMemberTypeLnk.
            return ((WMMemberTypeLnk)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberTypeLnk(ulong sid, int lnkId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; finish it with EndSelectMemberTypeLnk.
            return this.BeginInvoke("SelectMemberTypeLnk", new object[] {
                        sid,
                        lnkId}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMMemberTypeLnk EndSelectMemberTypeLnk(System.IAsyncResult asyncResult) {
            // Rethrows any error from the request.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the single record from index 0.
            return ((WMMemberTypeLnk)(results[0]));
        }
        
        /// <remarks/>
        public void SelectMemberTypeLnkAsync(ulong sid, int lnkId) {
            // Forwards with a null userState.
            this.SelectMemberTypeLnkAsync(sid, lnkId, null);
        }
        
        /// <remarks/>
        public void SelectMemberTypeLnkAsync(ulong sid, int lnkId, object userState) {
            // Delegate built once on first use.
            if ((this.SelectMemberTypeLnkOperationCompleted == null)) {
                this.SelectMemberTypeLnkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkOperationCompleted);
            }
            // sid and lnkId are sent in declared order.
            this.InvokeAsync("SelectMemberTypeLnk", new object[] {
                        sid,
                        lnkId}, this.SelectMemberTypeLnkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectMemberTypeLnkCompleted after the request ends.
        /// </summary>
        private void OnSelectMemberTypeLnkOperationCompleted(object arg) {
            if ((this.SelectMemberTypeLnkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the Results array to the typed args, from which the record is read.
                this.SelectMemberTypeLnkCompleted(this, new SelectMemberTypeLnkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SessionUpdateSyncFail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SessionUpdateSyncFail(ulong sid, int unauditedChartCount, int digitalImageCount) {
            // Sends two counts with sid and gets no value back, so only a thrown exception shows
            // that the call failed. Neither count is checked here, so negative values are sent as
            // given.
            this.Invoke("SessionUpdateSyncFail", new object[] {
                        sid,
                        unauditedChartCount,
                        digitalImageCount});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSessionUpdateSyncFail(ulong sid, int unauditedChartCount, int digitalImageCount, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start; the IAsyncResult must be passed to EndSessionUpdateSyncFail.
            return this.BeginInvoke("SessionUpdateSyncFail", new object[] {
                        sid,
                        unauditedChartCount,
                        digitalImageCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSessionUpdateSyncFail(System.IAsyncResult asyncResult) {
            // Returns nothing, but it rethrows any fault or transport error, so calling it is the
            // only way this style reports failure.
            this.EndInvoke(asyncResult);
        }
    }
    
    
}
