#pragma warning disable 1591

namespace TM.Server.WebService3 {
    using TM.Server.WebService4;
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute sets the wire format. The first string is sent as the SOAPAction header,
        /// and the request and response elements are qualified by the two namespaces. Literal means
        /// plain XML Schema types with no SOAP encoding. Wrapped puts all parameters inside one
        /// element named after the operation. These must match the service contract, or the service
        /// will not recognise the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgencyIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectAgencyIdArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Invoke looks up this method's serialization metadata by the name string, so the
            // string must equal the C# method name. The array is matched to the parameter list by
            // position, so the values must stay in declaration order. A SOAP fault is thrown here
            // as a SoapException, and an HTTP or network failure as a WebException.
            object[] results = this.Invoke("SelectAgencyIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Index 0 holds the return value; any out or ref parameters would follow it. The cast
            // turns the deserialized object back into the declared int array.
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking and returns the handle at once. The caller must
        /// pass that handle to EndSelectAgencyIdArray to get the ids or to see an exception. The
        /// callback, if not null, runs when the response arrives, and asyncState reaches it
        /// unchanged as IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginSelectAgencyIdArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectAgencyIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginSelectAgencyIdArray, not one from another
        /// operation's Begin method.
        /// </summary>
        public int[] EndSelectAgencyIdArray(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any fault or transport
            // error. Errors from the Begin call therefore surface here rather than in
            // BeginSelectAgencyIdArray.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so the completed handler receives no caller token for telling
        /// overlapping calls apart.
        /// </summary>
        public void SelectAgencyIdArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectAgencyIdArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// The event-based variant returns at once; the ids arrive later through
        /// OnSelectAgencyIdArrayOperationCompleted rather than as a return value.
        /// </summary>
        public void SelectAgencyIdArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // The callback delegate is built on the first async call and kept in the field, so
            // later calls reuse that one instance instead of allocating a new one each time.
            if ((this.SelectAgencyIdArrayOperationCompleted == null)) {
                this.SelectAgencyIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyIdArrayOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and posts the stored
            // callback back to it when the call ends. In a UI or ASP.NET context the completion
            // therefore runs on that context, not on a worker thread. userState comes back in the
            // event arguments.
            this.InvokeAsync("SelectAgencyIdArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectAgencyIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base class's InvokeCompletedEventArgs on the captured context and
        /// repackages it into the operation-specific event arguments, so subscribers get a typed
        /// result.
        /// </summary>
        private void OnSelectAgencyIdArrayOperationCompleted(object arg) {
            // With no subscriber the outcome is discarded silently, including any Error.
            if ((this.selectAgencyIdArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed or cancelled call still reaches this line with Error or Cancelled set.
                // Subscribers need to check those before they use the result.
                this.selectAgencyIdArrayCompletedHandler(this, new SelectAgencyIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same wire settings and parameters as the id query, but the response carries
        /// full TgAgency records, which the XML serializer builds from the response elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgencyArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TgAgency[] SelectAgencyArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // limit and offset go out exactly as given with no client-side check, so a value such
            // as a negative limit reaches the service unchanged.
            object[] results = this.Invoke("SelectAgencyArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Casts the deserialized array back to TgAgency[]; index 0 is the only result this
            // operation defines.
            return ((TgAgency[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of SelectAgencyArray. The same five values are serialized in the same
        /// order, and the agencies are collected later by EndSelectAgencyArray.
        /// </summary>
        public System.IAsyncResult BeginSelectAgencyArray(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectAgencyArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching BeginSelectAgencyArray call finishes, then returns its
        /// agencies or rethrows its failure.
        /// </summary>
        public TgAgency[] EndSelectAgencyArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TgAgency[])(results[0]));
        }
        
        /// <summary>
        /// Shortcut that passes a null userState to the full overload.
        /// </summary>
        public void SelectAgencyArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectAgencyArrayAsync(sid, hash, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// Starts the agency query and returns immediately; the records reach subscribers through
        /// OnSelectAgencyArrayOperationCompleted.
        /// </summary>
        public void SelectAgencyArrayAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // The delegate is created only once per client instance; every later call reuses the
            // stored one.
            if ((this.SelectAgencyArrayOperationCompleted == null)) {
                this.SelectAgencyArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyArrayOperationCompleted);
            }
            // The operation name here, in the attribute and in the blocking Invoke must all be the
            // same string, or the event-based call would reach a different operation than the
            // blocking one.
            this.InvokeAsync("SelectAgencyArray", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectAgencyArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by SelectAgencyArrayAsync and forwards the four completion
        /// values to the typed event arguments.
        /// </summary>
        private void OnSelectAgencyArrayOperationCompleted(object arg) {
            // If nobody subscribed, the agency records and any error are dropped.
            if ((this.selectAgencyArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectAgencyArrayCompletedHandler(this, new SelectAgencyArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same sid, hash and dtMinLastUpdate as SelectAgencyArray but no limit or
        /// offset. A caller paging with SelectAgencyArray can send the same filter here to learn
        /// the total count.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgencyArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectAgencyArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            // Only three values are sent, so the array must not gain the paging values that the
            // list calls carry.
            object[] results = this.Invoke("SelectAgencyArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate});
            // The result arrives as a boxed int. The unboxing cast succeeds only when results[0]
            // holds exactly an int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the count call; pass the returned handle to
        /// EndSelectAgencyArrayCount to get the number.
        /// </summary>
        public System.IAsyncResult BeginSelectAgencyArrayCount(ulong sid, string hash, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectAgencyArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the count arrives and rethrows any fault from the request started by
        /// BeginSelectAgencyArrayCount.
        /// </summary>
        public int EndSelectAgencyArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, which is adequate when only one count request is outstanding at
        /// a time.
        /// </summary>
        public void SelectAgencyArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate) {
            this.SelectAgencyArrayCountAsync(sid, hash, dtMinLastUpdate, null);
        }
        
        /// <summary>
        /// Starts the count request and returns at once; the number is delivered through
        /// OnSelectAgencyArrayCountOperationCompleted.
        /// </summary>
        public void SelectAgencyArrayCountAsync(ulong sid, string hash, System.DateTime dtMinLastUpdate, object userState) {
            // The callback is created lazily on first use and shared by all later count requests
            // from this instance.
            if ((this.SelectAgencyArrayCountOperationCompleted == null)) {
                this.SelectAgencyArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyArrayCountOperationCompleted);
            }
            this.InvokeAsync("SelectAgencyArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinLastUpdate}, this.SelectAgencyArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the untyped completion into the count-specific event arguments on the captured
        /// context.
        /// </summary>
        private void OnSelectAgencyArrayCountOperationCompleted(object arg) {
            if ((this.selectAgencyArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results still holds the boxed int at index 0; a failed call reaches this line
                // with Error set.
                this.selectAgencyArrayCountCompletedHandler(this, new SelectAgencyArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The extra return attribute marks the items of the returned array as non-nillable in the
        /// XML mapping, so each item element maps to one SyncStats object with no nil entries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSyncStats", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SyncStats[] SelectSyncStats(ulong sid, string hash, System.DateTime day) {
            // day is a single DateTime. The XML serializer writes its Kind into the value: a Utc
            // value ends in Z, a Local one carries an offset, and an Unspecified one has neither.
            // The same wall-clock time can therefore reach the service differently depending on
            // how the caller built it.
            object[] results = this.Invoke("SelectSyncStats", new object[] {
                        sid,
                        hash,
                        day});
            // Casts the deserialized array to SyncStats[]; the return attribute above shapes how
            // its items are read.
            return ((SyncStats[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; the handle it returns belongs to EndSelectSyncStats.
        /// </summary>
        public System.IAsyncResult BeginSelectSyncStats(ulong sid, string hash, System.DateTime day, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectSyncStats", new object[] {
                        sid,
                        hash,
                        day}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the statistics and rethrows any fault from the request started by
        /// BeginSelectSyncStats.
        /// </summary>
        public SyncStats[] EndSelectSyncStats(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SyncStats[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload of the event-based statistics call.
        /// </summary>
        public void SelectSyncStatsAsync(ulong sid, string hash, System.DateTime day) {
            this.SelectSyncStatsAsync(sid, hash, day, null);
        }
        
        /// <summary>
        /// Starts the statistics request and returns; subscribers receive the array through
        /// OnSelectSyncStatsOperationCompleted.
        /// </summary>
        public void SelectSyncStatsAsync(ulong sid, string hash, System.DateTime day, object userState) {
            // Lazy, one-time creation of the callback; later requests reuse it.
            if ((this.SelectSyncStatsOperationCompleted == null)) {
                this.SelectSyncStatsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSyncStatsOperationCompleted);
            }
            this.InvokeAsync("SelectSyncStats", new object[] {
                        sid,
                        hash,
                        day}, this.SelectSyncStatsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the completion for the statistics subscribers on the captured context.
        /// </summary>
        private void OnSelectSyncStatsOperationCompleted(object arg) {
            if ((this.selectSyncStatsCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectSyncStatsCompletedHandler(this, new SelectSyncStatsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Filters stories by a list of record types, a from/to date range and two integer codes.
        /// recTypes is written as a sequence of string elements inside one recTypes element, and
        /// the values after it follow in this fixed order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStoryListCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectStoryListCount(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo) {
            // from and to share a type, so swapping them in this array would still compile but
            // would send the range reversed; the order here must mirror the parameter list.
            object[] results = this.Invoke("SelectStoryListCount", new object[] {
                        sid,
                        hash,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo});
            // Unboxes the story count from index 0.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the story count; it takes the same seven values in the same order,
        /// followed by callback and state.
        /// </summary>
        public System.IAsyncResult BeginSelectStoryListCount(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectStoryListCount", new object[] {
                        sid,
                        hash,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the count for the request started by BeginSelectStoryListCount and rethrows its
        /// failure.
        /// </summary>
        public int EndSelectStoryListCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards all seven filter values with a null userState.
        /// </summary>
        public void SelectStoryListCountAsync(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo) {
            this.SelectStoryListCountAsync(sid, hash, recTypes, from, to, memCode, siteNo, null);
        }
        
        /// <summary>
        /// Starts the story count request; the number arrives through
        /// OnSelectStoryListCountOperationCompleted.
        /// </summary>
        public void SelectStoryListCountAsync(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, object userState) {
            // The delegate is created on the first story-count request and reused afterwards.
            if ((this.SelectStoryListCountOperationCompleted == null)) {
                this.SelectStoryListCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStoryListCountOperationCompleted);
            }
            this.InvokeAsync("SelectStoryListCount", new object[] {
                        sid,
                        hash,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo}, this.SelectStoryListCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds the story-count event arguments from the untyped completion on the captured
        /// context.
        /// </summary>
        private void OnSelectStoryListCountOperationCompleted(object arg) {
            if ((this.selectStoryListCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectStoryListCountCompletedHandler(this, new SelectStoryListCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same filter values as SelectStoryListCount plus start and length, so the count
        /// can be used to size a listing that is then fetched window by window.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStoryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStoryCollection SelectStoryList(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            // start and length are the last two entries; if they were inserted elsewhere in the
            // array, every value after them would land on the wrong parameter.
            object[] results = this.Invoke("SelectStoryList", new object[] {
                        sid,
                        hash,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length});
            // Casts the deserialized response to TGStoryCollection, the declared return type.
            return ((TGStoryCollection)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the story listing; the nine values keep their blocking-call order,
        /// ahead of callback and state.
        /// </summary>
        public System.IAsyncResult BeginSelectStoryList(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectStoryList", new object[] {
                        sid,
                        hash,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the collection arrives, then returns it or rethrows the call's error.
        /// </summary>
        public TGStoryCollection EndSelectStoryList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStoryCollection)(results[0]));
        }
        
        /// <summary>
        /// Null userState form of the event-based story listing.
        /// </summary>
        public void SelectStoryListAsync(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            this.SelectStoryListAsync(sid, hash, recTypes, from, to, memCode, siteNo, start, length, null);
        }
        
        /// <summary>
        /// Starts the listing request; the collection is delivered later through
        /// OnSelectStoryListOperationCompleted.
        /// </summary>
        public void SelectStoryListAsync(ulong sid, string hash, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, object userState) {
            // Created once and then reused, like the other per-operation callbacks.
            if ((this.SelectStoryListOperationCompleted == null)) {
                this.SelectStoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStoryListOperationCompleted);
            }
            this.InvokeAsync("SelectStoryList", new object[] {
                        sid,
                        hash,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectStoryListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the story collection, error, cancel flag and user state to the typed event
        /// arguments.
        /// </summary>
        private void OnSelectStoryListOperationCompleted(object arg) {
            if ((this.selectStoryListCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectStoryListCompletedHandler(this, new SelectStoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a period string ahead of recTypes. The client passes it through unchanged, so any
        /// restriction on its values lies with the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStorySummaryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStorySummaryCollection SelectStorySummaryList(ulong sid, string hash, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            // Ten values, with period in third place; this order must match the parameter list
            // exactly.
            object[] results = this.Invoke("SelectStorySummaryList", new object[] {
                        sid,
                        hash,
                        period,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length});
            // Casts the deserialized response to TGStorySummaryCollection.
            return ((TGStorySummaryCollection)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking summary listing; the returned handle goes to EndSelectStorySummaryList.
        /// </summary>
        public System.IAsyncResult BeginSelectStorySummaryList(ulong sid, string hash, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectStorySummaryList", new object[] {
                        sid,
                        hash,
                        period,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the summaries for the matching Begin call or rethrows its failure.
        /// </summary>
        public TGStorySummaryCollection EndSelectStorySummaryList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStorySummaryCollection)(results[0]));
        }
        
        /// <summary>
        /// Forwards all ten values with a null userState.
        /// </summary>
        public void SelectStorySummaryListAsync(ulong sid, string hash, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            this.SelectStorySummaryListAsync(sid, hash, period, recTypes, from, to, memCode, siteNo, start, length, null);
        }
        
        /// <summary>
        /// Starts the summary listing and returns at once; the result arrives through
        /// OnSelectStorySummaryListOperationCompleted.
        /// </summary>
        public void SelectStorySummaryListAsync(ulong sid, string hash, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, object userState) {
            if ((this.SelectStorySummaryListOperationCompleted == null)) {
                this.SelectStorySummaryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStorySummaryListOperationCompleted);
            }
            this.InvokeAsync("SelectStorySummaryList", new object[] {
                        sid,
                        hash,
                        period,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectStorySummaryListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the summary-list completion on the captured context.
        /// </summary>
        private void OnSelectStorySummaryListOperationCompleted(object arg) {
            if ((this.selectStorySummaryListCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectStorySummaryListCompletedHandler(this, new SelectStorySummaryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Single-record counterpart of the summary listing: it takes one recType string instead of
        /// an array and one date instead of a from/to range, and returns one TGStorySummary.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStorySummary", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStorySummary SelectStorySummary(ulong sid, string hash, string period, string recType, System.DateTime date, int memCode) {
            // Six values, with recType and date in the positions that recTypes and from take in
            // the list call.
            object[] results = this.Invoke("SelectStorySummary", new object[] {
                        sid,
                        hash,
                        period,
                        recType,
                        date,
                        memCode});
            // Casts the deserialized element to a single TGStorySummary.
            return ((TGStorySummary)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; pair it with EndSelectStorySummary.
        /// </summary>
        public System.IAsyncResult BeginSelectStorySummary(ulong sid, string hash, string period, string recType, System.DateTime date, int memCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectStorySummary", new object[] {
                        sid,
                        hash,
                        period,
                        recType,
                        date,
                        memCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the single summary and rethrows any fault.
        /// </summary>
        public TGStorySummary EndSelectStorySummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStorySummary)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectStorySummaryAsync(ulong sid, string hash, string period, string recType, System.DateTime date, int memCode) {
            this.SelectStorySummaryAsync(sid, hash, period, recType, date, memCode, null);
        }
        
        /// <summary>
        /// Starts the single-summary request; the result comes back through
        /// OnSelectStorySummaryOperationCompleted.
        /// </summary>
        public void SelectStorySummaryAsync(ulong sid, string hash, string period, string recType, System.DateTime date, int memCode, object userState) {
            if ((this.SelectStorySummaryOperationCompleted == null)) {
                this.SelectStorySummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStorySummaryOperationCompleted);
            }
            this.InvokeAsync("SelectStorySummary", new object[] {
                        sid,
                        hash,
                        period,
                        recType,
                        date,
                        memCode}, this.SelectStorySummaryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the single-summary completion to the typed event arguments.
        /// </summary>
        private void OnSelectStorySummaryOperationCompleted(object arg) {
            if ((this.selectStorySummaryCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectStorySummaryCompletedHandler(this, new SelectStorySummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four infringement count operations follow with identical signatures. Only the operation
        /// name in the attribute and in the Invoke string tells them apart, so within each
        /// operation those two strings must agree.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCount(ulong sid, string hash, System.DateTime lastupdate) {
            // Sends sid, hash and the lastupdate cutoff in that order.
            object[] results = this.Invoke("SelectInfringementListCount", new object[] {
                        sid,
                        hash,
                        lastupdate});
            // Unboxes the infringement count from index 0.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; pass the handle to EndSelectInfringementListCount.
        /// </summary>
        public System.IAsyncResult BeginSelectInfringementListCount(ulong sid, string hash, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectInfringementListCount", new object[] {
                        sid,
                        hash,
                        lastupdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the count or rethrows the failure of the matching Begin call.
        /// </summary>
        public int EndSelectInfringementListCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectInfringementListCountAsync(ulong sid, string hash, System.DateTime lastupdate) {
            this.SelectInfringementListCountAsync(sid, hash, lastupdate, null);
        }
        
        /// <summary>
        /// Starts the count request; the number arrives through
        /// OnSelectInfringementListCountOperationCompleted.
        /// </summary>
        public void SelectInfringementListCountAsync(ulong sid, string hash, System.DateTime lastupdate, object userState) {
            if ((this.SelectInfringementListCountOperationCompleted == null)) {
                this.SelectInfringementListCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountOperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListCount", new object[] {
                        sid,
                        hash,
                        lastupdate}, this.SelectInfringementListCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the count completion for subscribers.
        /// </summary>
        private void OnSelectInfringementListCountOperationCompleted(object arg) {
            if ((this.selectInfringementListCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectInfringementListCountCompletedHandler(this, new SelectInfringementListCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same signature as SelectInfringementListCount; only the operation name differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCountMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCountMl(ulong sid, string hash, System.DateTime lastupdate) {
            // The name string must match this method's name, or Invoke would use another method's
            // metadata.
            object[] results = this.Invoke("SelectInfringementListCountMl", new object[] {
                        sid,
                        hash,
                        lastupdate});
            // Unboxes the int result.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form paired with EndSelectInfringementListCountMl.
        /// </summary>
        public System.IAsyncResult BeginSelectInfringementListCountMl(ulong sid, string hash, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectInfringementListCountMl", new object[] {
                        sid,
                        hash,
                        lastupdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the count and rethrows any fault.
        /// </summary>
        public int EndSelectInfringementListCountMl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectInfringementListCountMlAsync(ulong sid, string hash, System.DateTime lastupdate) {
            this.SelectInfringementListCountMlAsync(sid, hash, lastupdate, null);
        }
        
        /// <summary>
        /// Starts the request; the result goes to
        /// OnSelectInfringementListCountMlOperationCompleted.
        /// </summary>
        public void SelectInfringementListCountMlAsync(ulong sid, string hash, System.DateTime lastupdate, object userState) {
            if ((this.SelectInfringementListCountMlOperationCompleted == null)) {
                this.SelectInfringementListCountMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountMlOperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListCountMl", new object[] {
                        sid,
                        hash,
                        lastupdate}, this.SelectInfringementListCountMlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds the typed event arguments for this variant's subscribers.
        /// </summary>
        private void OnSelectInfringementListCountMlOperationCompleted(object arg) {
            if ((this.selectInfringementListCountMlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectInfringementListCountMlCompletedHandler(this, new SelectInfringementListCountMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Another variant with the same three parameters; its name carries the 07 suffix, which
        /// must also appear in the Invoke strings below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCountMl07", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCountMl07(ulong sid, string hash, System.DateTime lastupdate) {
            // Operation name and method name match exactly, including the suffix.
            object[] results = this.Invoke("SelectInfringementListCountMl07", new object[] {
                        sid,
                        hash,
                        lastupdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; use EndSelectInfringementListCountMl07 with the returned handle.
        /// </summary>
        public System.IAsyncResult BeginSelectInfringementListCountMl07(ulong sid, string hash, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectInfringementListCountMl07", new object[] {
                        sid,
                        hash,
                        lastupdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the count of the matching Begin call or rethrows its failure.
        /// </summary>
        public int EndSelectInfringementListCountMl07(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectInfringementListCountMl07Async(ulong sid, string hash, System.DateTime lastupdate) {
            this.SelectInfringementListCountMl07Async(sid, hash, lastupdate, null);
        }
        
        /// <summary>
        /// Starts the request; completion is routed to
        /// OnSelectInfringementListCountMl07OperationCompleted.
        /// </summary>
        public void SelectInfringementListCountMl07Async(ulong sid, string hash, System.DateTime lastupdate, object userState) {
            if ((this.SelectInfringementListCountMl07OperationCompleted == null)) {
                this.SelectInfringementListCountMl07OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountMl07OperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListCountMl07", new object[] {
                        sid,
                        hash,
                        lastupdate}, this.SelectInfringementListCountMl07OperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion values to this variant's typed event arguments.
        /// </summary>
        private void OnSelectInfringementListCountMl07OperationCompleted(object arg) {
            if ((this.selectInfringementListCountMl07CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectInfringementListCountMl07CompletedHandler(this, new SelectInfringementListCountMl07CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The fourth count variant, again with the sid, hash and lastupdate signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCountChart", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCountChart(ulong sid, string hash, System.DateTime lastupdate) {
            // Invoke resolves the name string against this method, so it must stay identical to
            // the method name.
            object[] results = this.Invoke("SelectInfringementListCountChart", new object[] {
                        sid,
                        hash,
                        lastupdate});
            // Unboxes the int from index 0.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; the handle belongs to EndSelectInfringementListCountChart.
        /// </summary>
        public System.IAsyncResult BeginSelectInfringementListCountChart(ulong sid, string hash, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectInfringementListCountChart", new object[] {
                        sid,
                        hash,
                        lastupdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the count and rethrows any fault from the request.
        /// </summary>
        public int EndSelectInfringementListCountChart(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload of the event-based call.
        /// </summary>
        public void SelectInfringementListCountChartAsync(ulong sid, string hash, System.DateTime lastupdate) {
            this.SelectInfringementListCountChartAsync(sid, hash, lastupdate, null);
        }
        
        /// <summary>
        /// Starts the request and returns at once; the stored callback is posted to the captured
        /// context when the call ends.
        /// </summary>
        public void SelectInfringementListCountChartAsync(ulong sid, string hash, System.DateTime lastupdate, object userState) {
            // The callback is created on first use and reused by later calls, as with every other
            // operation.
            if ((this.SelectInfringementListCountChartOperationCompleted == null)) {
                this.SelectInfringementListCountChartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountChartOperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListCountChart", new object[] {
                        sid,
                        hash,
                        lastupdate}, this.SelectInfringementListCountChartOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
