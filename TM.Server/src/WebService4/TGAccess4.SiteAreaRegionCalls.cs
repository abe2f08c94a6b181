/*
 * Client-side SOAP proxy methods that send a sid and hash, along with each operation's own
 * arguments, to a remote web service through the SoapHttpClientProtocol base class. The operations
 * cover member feedback, site areas, site regions and market sectors. Most operations come in
 * three calling styles that share one wire operation name: a blocking call through Invoke, a
 * Begin/End pair through BeginInvoke and EndInvoke, and event-based Async overloads through
 * InvokeAsync. On first use, the event-based path stores a SendOrPostCallback in a per-operation
 * field. The private On...Completed method that callback points at wraps the base-class
 * InvokeCompletedEventArgs in an operation-specific args object and raises the matching handler.
 * In every style the reply arrives as an object array whose first element is cast to the declared
 * return type, so the operation name string, the argument order and the cast type must stay in
 * step with the service contract.
 */
namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WMMemberFeedback EndInsertMemberFeedback(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by the matching Begin method has finished,
            // and rethrows any failure from that call instead of returning. asyncResult must be
            // the exact object the Begin call returned on this same proxy instance.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 of the reply array carries the service's return value. The reference cast
            // passes a null element through as null and throws InvalidCastException if the element
            // holds any other type.
            return ((WMMemberFeedback)(results[0]));
        }

        /// <remarks/>
        public void InsertMemberFeedbackAsync(ulong sid, string hash, WMMemberFeedback memFeedback) {
            // Forwards with a null user state, so completion handlers see null in UserState. The
            // base class requires a distinct user state for each asynchronous call that is
            // outstanding at the same time, so repeated null-state calls should not overlap.
            this.InsertMemberFeedbackAsync(sid, hash, memFeedback, null);
        }

        /// <remarks/>
        public void InsertMemberFeedbackAsync(ulong sid, string hash, WMMemberFeedback memFeedback, object userState) {
            // The callback delegate is built on first use and kept in this field. Later calls
            // reuse that one delegate bound to OnInsertMemberFeedbackOperationCompleted instead of
            // allocating a new one per call.
            if ((this.InsertMemberFeedbackOperationCompleted == null)) {
                this.InsertMemberFeedbackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertMemberFeedbackOperationCompleted);
            }
            // The name string must equal the proxy method that carries this operation's SOAP
            // attribute, because the base class finds the action, namespaces and parameter layout
            // through that name. The array must list sid, hash and memFeedback in that method's
            // parameter order.
            this.InvokeAsync("InsertMemberFeedback", new object[] {
                        sid,
                        hash,
                        memFeedback}, this.InsertMemberFeedbackOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the InvokeAsync call finishes. The base class posts it through the
        /// synchronization context captured when the call began, so a UI caller receives it on its
        /// own thread.
        /// </summary>
        private void OnInsertMemberFeedbackOperationCompleted(object arg) {
            // If no handler is attached, the outcome, including any error, is dropped without
            // notice.
            if ((this.insertMemberFeedbackCompletedHandler != null)) {
                // The cast recovers the results array, exception, cancellation flag and user state
                // that the base class packed for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four values pass through unchanged, so an error or a cancellation reaches
                // the handler by the same route as a successful result.
                this.insertMemberFeedbackCompletedHandler(this, new InsertMemberFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberFeedback", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMemberFeedback[] SelectMemberFeedback(ulong sid, string hash, int memCode, System.DateTime dtFrom) {
            // Blocks the calling thread for the whole HTTP round trip. A SOAP fault from the
            // service or a transport failure surfaces as an exception from Invoke, never as a
            // return value. The array order sid, hash, memCode, dtFrom must match the parameters
            // declared above, because the values are written into the wrapped request element by
            // position.
            object[] results = this.Invoke("SelectMemberFeedback", new object[] {
                        sid,
                        hash,
                        memCode,
                        dtFrom});
            // A null element comes back as a null array rather than an empty one, so callers that
            // loop over the result need to handle both.
            return ((WMMemberFeedback[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberFeedback(ulong sid, string hash, int memCode, System.DateTime dtFrom, System.AsyncCallback callback, object asyncState) {
            // Returns at once with an IAsyncResult. If callback is not null, it runs when the
            // reply arrives, and asyncState is handed back through AsyncState. That IAsyncResult
            // must later be passed to EndSelectMemberFeedback to obtain either the array or the
            // error.
            return this.BeginInvoke("SelectMemberFeedback", new object[] {
                        sid,
                        hash,
                        memCode,
                        dtFrom}, callback, asyncState);
        }

        /// <remarks/>
        public WMMemberFeedback[] EndSelectMemberFeedback(System.IAsyncResult asyncResult) {
            // Any failure from the remote call is thrown here, not from BeginSelectMemberFeedback,
            // so error handling for this style belongs around the End call.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMMemberFeedback[])(results[0]));
        }

        /// <remarks/>
        public void SelectMemberFeedbackAsync(ulong sid, string hash, int memCode, System.DateTime dtFrom) {
            // Same as the five-argument overload with a null user state, which limits the caller
            // to one such call pending at a time on this proxy.
            this.SelectMemberFeedbackAsync(sid, hash, memCode, dtFrom, null);
        }

        /// <remarks/>
        public void SelectMemberFeedbackAsync(ulong sid, string hash, int memCode, System.DateTime dtFrom, object userState) {
            // Lazily creates the completion delegate once per proxy instance, which the later
            // InvokeAsync call then hands to the base class.
            if ((this.SelectMemberFeedbackOperationCompleted == null)) {
                this.SelectMemberFeedbackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberFeedbackOperationCompleted);
            }
            // Returns immediately. The array is positional, so memCode before dtFrom must match
            // the order in SelectMemberFeedback, or the service will read the values into the
            // wrong elements.
            this.InvokeAsync("SelectMemberFeedback", new object[] {
                        sid,
                        hash,
                        memCode,
                        dtFrom}, this.SelectMemberFeedbackOperationCompleted, userState);
        }

        /// <summary>
        /// Invoked through the captured synchronization context after SelectMemberFeedback
        /// completes asynchronously. Turning the raw array into typed event args happens in
        /// SelectMemberFeedbackCompletedEventArgs.
        /// </summary>
        private void OnSelectMemberFeedbackOperationCompleted(object arg) {
            // The null check means an unsubscribed caller silently loses the returned array and
            // any exception.
            if ((this.selectMemberFeedbackCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectMemberFeedbackCompletedHandler(this, new SelectMemberFeedbackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSiteArea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteArea InsertAmendSiteArea(ulong sid, string hash, WMSiteArea siteArea) {
            // The whole siteArea object is serialized into the request. The returned WMSiteArea is
            // a fresh object built from the reply, not the instance passed in, so any values the
            // service fills in or changes appear only on the return value.
            object[] results = this.Invoke("InsertAmendSiteArea", new object[] {
                        sid,
                        hash,
                        siteArea});
            // A null element in the reply yields a null WMSiteArea rather than an exception.
            return ((WMSiteArea)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendSiteArea(ulong sid, string hash, WMSiteArea siteArea, System.AsyncCallback callback, object asyncState) {
            // Serializes siteArea when the request is sent. If the caller changes the object
            // before the request goes out, those changes may be included, so it should be left
            // alone until the call is underway.
            return this.BeginInvoke("InsertAmendSiteArea", new object[] {
                        sid,
                        hash,
                        siteArea}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteArea EndInsertAmendSiteArea(System.IAsyncResult asyncResult) {
            // Throws the call's exception if InsertAmendSiteArea failed remotely or in transport.
            // Otherwise it returns the service's copy of the area.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteArea)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendSiteAreaAsync(ulong sid, string hash, WMSiteArea siteArea) {
            // Passes a null user state, so overlapping calls of this form on one proxy are not
            // allowed by the base class.
            this.InsertAmendSiteAreaAsync(sid, hash, siteArea, null);
        }

        /// <remarks/>
        public void InsertAmendSiteAreaAsync(ulong sid, string hash, WMSiteArea siteArea, object userState) {
            // One delegate per proxy instance, created when first needed and then reused for every
            // later InsertAmendSiteArea call.
            if ((this.InsertAmendSiteAreaOperationCompleted == null)) {
                this.InsertAmendSiteAreaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteAreaOperationCompleted);
            }
            // The operation name and the three-element array here must match InsertAmendSiteArea
            // exactly. The base class reads the SOAP attribute from the method with that name.
            this.InvokeAsync("InsertAmendSiteArea", new object[] {
                        sid,
                        hash,
                        siteArea}, this.InsertAmendSiteAreaOperationCompleted, userState);
        }

        /// <summary>
        /// Reached through the synchronization context captured at the InvokeAsync call, after the
        /// insert or amend finishes or fails.
        /// </summary>
        private void OnInsertAmendSiteAreaOperationCompleted(object arg) {
            if ((this.insertAmendSiteAreaCompletedHandler != null)) {
                // Unpacks the base-class args so the results, error, cancellation flag and user
                // state can be copied into the operation-specific args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertAmendSiteAreaCompletedHandler(this, new InsertAmendSiteAreaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteArea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteArea SelectSiteArea(ulong sid, string hash, string compCode, int recId) {
            // compCode and recId are sent together after the credentials. Swapping them in this
            // array would not compile-fail, because the array is object-typed, but it would put
            // each value in the wrong request element.
            object[] results = this.Invoke("SelectSiteArea", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId});
            // The cast passes null through, so a lookup that finds nothing on the service side
            // reaches the caller as a null WMSiteArea rather than an exception.
            return ((WMSiteArea)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteArea(ulong sid, string hash, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            // Same four request values as SelectSiteArea. The result is obtained only by passing
            // the returned IAsyncResult to EndSelectSiteArea.
            return this.BeginInvoke("SelectSiteArea", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteArea EndSelectSiteArea(System.IAsyncResult asyncResult) {
            // Blocks if the call has not finished yet, and rethrows its failure if it failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteArea)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAreaAsync(ulong sid, string hash, string compCode, int recId) {
            // Null user state, so only one such call should be outstanding on this proxy at a
            // time.
            this.SelectSiteAreaAsync(sid, hash, compCode, recId, null);
        }

        /// <remarks/>
        public void SelectSiteAreaAsync(ulong sid, string hash, string compCode, int recId, object userState) {
            // Creates the completion delegate on the first asynchronous SelectSiteArea call and
            // keeps it for reuse.
            if ((this.SelectSiteAreaOperationCompleted == null)) {
                this.SelectSiteAreaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaOperationCompleted);
            }
            // The string must stay SelectSiteArea to match the attributed method. compCode and
            // recId follow sid and hash in parameter order.
            this.InvokeAsync("SelectSiteArea", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, this.SelectSiteAreaOperationCompleted, userState);
        }

        /// <summary>
        /// Called after the asynchronous lookup finishes. It reports success, error or cancellation
        /// through selectSiteAreaCompletedHandler.
        /// </summary>
        private void OnSelectSiteAreaOperationCompleted(object arg) {
            if ((this.selectSiteAreaCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives this proxy as sender, so one handler shared across proxies
                // can tell which instance completed.
                this.selectSiteAreaCompletedHandler(this, new SelectSiteAreaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAreaRecIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectSiteAreaRecIdArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // The five values go out in this order. For example, with limit 50 and offset 100 the
            // array is sid, hash, dtMinUpdated, 50, 100, and the service receives them in exactly
            // those positions.
            object[] results = this.Invoke("SelectSiteAreaRecIdArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // Returns the id array exactly as deserialized. A null element gives a null array
            // rather than an empty one.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAreaRecIdArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Same positional array as the blocking form, so limit and offset must not be swapped.
            // The ids come back from EndSelectSiteAreaRecIdArray.
            return this.BeginInvoke("SelectSiteAreaRecIdArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectSiteAreaRecIdArray(System.IAsyncResult asyncResult) {
            // Throws here if the remote call failed. Otherwise it yields the raw results array of
            // the id query.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAreaRecIdArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Forwards with null user state, so a caller paging through ids with this overload
            // must wait for each call to complete before starting the next.
            this.SelectSiteAreaRecIdArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectSiteAreaRecIdArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Shares a single completion delegate across all asynchronous calls of this operation
            // on the proxy.
            if ((this.SelectSiteAreaRecIdArrayOperationCompleted == null)) {
                this.SelectSiteAreaRecIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaRecIdArrayOperationCompleted);
            }
            // The name and the order dtMinUpdated, limit, offset must match
            // SelectSiteAreaRecIdArray. Passing a distinct userState per page allows several pages
            // to be in flight at once.
            this.InvokeAsync("SelectSiteAreaRecIdArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteAreaRecIdArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Runs after the id query completes. It is posted through the synchronization context
        /// captured at the InvokeAsync call.
        /// </summary>
        private void OnSelectSiteAreaRecIdArrayOperationCompleted(object arg) {
            if ((this.selectSiteAreaRecIdArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results array, error, cancellation flag and user state on unchanged.
                // With several pages pending, UserState is what tells them apart.
                this.selectSiteAreaRecIdArrayCompletedHandler(this, new SelectSiteAreaRecIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAreaArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteArea[] SelectSiteAreaArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Same argument layout as SelectSiteAreaRecIdArray, but this operation returns full
            // WMSiteArea objects instead of ids. For example, limit 20 and offset 40 travel as the
            // fourth and fifth request values.
            object[] results = this.Invoke("SelectSiteAreaArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // A null reply element gives a null WMSiteArea array, not an empty one.
            return ((WMSiteArea[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAreaArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Starts the paged array query without blocking. callback and asyncState are supplied
            // by the caller.
            return this.BeginInvoke("SelectSiteAreaArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteArea[] EndSelectSiteAreaArray(System.IAsyncResult asyncResult) {
            // Returns the deserialized area array, or throws the exception from the failed call.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteArea[])(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAreaArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Uses a null user state, so only one such call may be outstanding at a time on this
            // proxy.
            this.SelectSiteAreaArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectSiteAreaArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Creates the completion delegate once per proxy instance on first asynchronous use.
            if ((this.SelectSiteAreaArrayOperationCompleted == null)) {
                this.SelectSiteAreaArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaArrayOperationCompleted);
            }
            // The operation name and the five-value order must stay aligned with
            // SelectSiteAreaArray.
            this.InvokeAsync("SelectSiteAreaArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteAreaArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Raised after the asynchronous array query completes, through the captured
        /// synchronization context.
        /// </summary>
        private void OnSelectSiteAreaArrayOperationCompleted(object arg) {
            if ((this.selectSiteAreaArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler sees the raw outcome wrapped in
                // SelectSiteAreaArrayCompletedEventArgs, including any error or cancellation.
                this.selectSiteAreaArrayCompletedHandler(this, new SelectSiteAreaArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAreaArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteAreaArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated) {
            // Takes the same sid, hash and dtMinUpdated as SelectSiteAreaArray but no limit or
            // offset.
            object[] results = this.Invoke("SelectSiteAreaArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated});
            // Here (int) is an unboxing conversion: element 0 must be a boxed int, and a null
            // element throws NullReferenceException instead of yielding 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAreaArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            // Three-value request. The count comes back only through EndSelectSiteAreaArrayCount.
            return this.BeginInvoke("SelectSiteAreaArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectSiteAreaArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing rule as the blocking form, applied once EndInvoke has returned the
            // results array or thrown the call's failure.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAreaArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated) {
            // Passes null as user state, with the usual limit of one such call outstanding at a
            // time.
            this.SelectSiteAreaArrayCountAsync(sid, hash, dtMinUpdated, null);
        }

        /// <remarks/>
        public void SelectSiteAreaArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated, object userState) {
            // Builds the completion delegate on first use and reuses it afterwards.
            if ((this.SelectSiteAreaArrayCountOperationCompleted == null)) {
                this.SelectSiteAreaArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaArrayCountOperationCompleted);
            }
            // The name must match SelectSiteAreaArrayCount. The array carries only sid, hash and
            // dtMinUpdated.
            this.InvokeAsync("SelectSiteAreaArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, this.SelectSiteAreaArrayCountOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the asynchronous count completes, on the synchronization context captured when
        /// it started.
        /// </summary>
        private void OnSelectSiteAreaArrayCountOperationCompleted(object arg) {
            if ((this.selectSiteAreaArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in SelectSiteAreaArrayCountCompletedEventArgs and raises the
                // handler with this proxy as sender.
                this.selectSiteAreaArrayCountCompletedHandler(this, new SelectSiteAreaArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSiteRegion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteRegion InsertAmendSiteRegion(ulong sid, string hash, WMSiteRegion siteRegion) {
            // Mirrors InsertAmendSiteArea for regions. The whole siteRegion is serialized into the
            // request, and a newly deserialized WMSiteRegion is returned.
            object[] results = this.Invoke("InsertAmendSiteRegion", new object[] {
                        sid,
                        hash,
                        siteRegion});
            // Changes the service makes appear only on this returned object, not on the siteRegion
            // argument.
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendSiteRegion(ulong sid, string hash, WMSiteRegion siteRegion, System.AsyncCallback callback, object asyncState) {
            // Starts the region insert or amend without blocking. The outcome must be collected
            // with EndInsertAmendSiteRegion.
            return this.BeginInvoke("InsertAmendSiteRegion", new object[] {
                        sid,
                        hash,
                        siteRegion}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteRegion EndInsertAmendSiteRegion(System.IAsyncResult asyncResult) {
            // Rethrows the remote or transport failure, if any, when the caller collects the
            // result.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendSiteRegionAsync(ulong sid, string hash, WMSiteRegion siteRegion) {
            // Null user state, so a second overlapping call of this form on the same proxy is
            // rejected by the base class.
            this.InsertAmendSiteRegionAsync(sid, hash, siteRegion, null);
        }

        /// <remarks/>
        public void InsertAmendSiteRegionAsync(ulong sid, string hash, WMSiteRegion siteRegion, object userState) {
            // Creates the completion delegate on first use so later calls share it.
            if ((this.InsertAmendSiteRegionOperationCompleted == null)) {
                this.InsertAmendSiteRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteRegionOperationCompleted);
            }
            // Must name InsertAmendSiteRegion and list sid, hash, siteRegion in parameter order.
            this.InvokeAsync("InsertAmendSiteRegion", new object[] {
                        sid,
                        hash,
                        siteRegion}, this.InsertAmendSiteRegionOperationCompleted, userState);
        }

        /// <summary>
        /// Called through the captured synchronization context after the region insert or amend
        /// finishes.
        /// </summary>
        private void OnInsertAmendSiteRegionOperationCompleted(object arg) {
            if ((this.insertAmendSiteRegionCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancellation flag and user state unchanged to the
                // region handler.
                this.insertAmendSiteRegionCompletedHandler(this, new InsertAmendSiteRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteRegion SelectSiteRegion(ulong sid, string hash, string compCode, int recId) {
            // Same parameter layout as SelectSiteArea. compCode and recId are sent third and
            // fourth.
            object[] results = this.Invoke("SelectSiteRegion", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId});
            // The cast passes null through, so an absent region reaches the caller as null.
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegion(ulong sid, string hash, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the region lookup. Pair the returned IAsyncResult with
            // EndSelectSiteRegion.
            return this.BeginInvoke("SelectSiteRegion", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteRegion EndSelectSiteRegion(System.IAsyncResult asyncResult) {
            // Blocks until done and throws the call's failure, if there was one.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionAsync(ulong sid, string hash, string compCode, int recId) {
            // Forwards with a null user state.
            this.SelectSiteRegionAsync(sid, hash, compCode, recId, null);
        }

        /// <remarks/>
        public void SelectSiteRegionAsync(ulong sid, string hash, string compCode, int recId, object userState) {
            // Creates the callback once and stores it for later calls of this operation.
            if ((this.SelectSiteRegionOperationCompleted == null)) {
                this.SelectSiteRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionOperationCompleted);
            }
            // Keep the operation name and positional order identical to SelectSiteRegion.
            this.InvokeAsync("SelectSiteRegion", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, this.SelectSiteRegionOperationCompleted, userState);
        }

        /// <summary>
        /// Invoked after the asynchronous region lookup, on the captured synchronization context.
        /// </summary>
        private void OnSelectSiteRegionOperationCompleted(object arg) {
            if ((this.selectSiteRegionCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the four base-class values on to SelectSiteRegionCompletedEventArgs
                // unchanged.
                this.selectSiteRegionCompletedHandler(this, new SelectSiteRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegionRecIDArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectSiteRegionRecIDArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // This operation name spells RecID with a capital D, unlike SelectSiteAreaRecIdArray.
            // The string here and in the Begin and Async forms must keep that exact spelling to
            // match the attributed method.
            object[] results = this.Invoke("SelectSiteRegionRecIDArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // A null reply element yields a null id array.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegionRecIDArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // The same capitalised RecID name must appear here, or the base class cannot find the
            // attributed method.
            return this.BeginInvoke("SelectSiteRegionRecIDArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectSiteRegionRecIDArray(System.IAsyncResult asyncResult) {
            // Throws the failure from the remote call, or returns the results array holding the
            // region ids.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionRecIDArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Null user state, so pages fetched with this overload must not overlap.
            this.SelectSiteRegionRecIDArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectSiteRegionRecIDArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Creates the delegate on first use, then reuses it.
            if ((this.SelectSiteRegionRecIDArrayOperationCompleted == null)) {
                this.SelectSiteRegionRecIDArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionRecIDArrayOperationCompleted);
            }
            // The name spelling and the order dtMinUpdated, limit, offset must match
            // SelectSiteRegionRecIDArray exactly.
            this.InvokeAsync("SelectSiteRegionRecIDArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteRegionRecIDArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Runs after the asynchronous region id query completes.
        /// </summary>
        private void OnSelectSiteRegionRecIDArrayOperationCompleted(object arg) {
            if ((this.selectSiteRegionRecIDArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState passes through unchanged, which is how a caller tells apart several
                // concurrent page requests.
                this.selectSiteRegionRecIDArrayCompletedHandler(this, new SelectSiteRegionRecIDArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegionArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteRegion[] SelectSiteRegionArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Returns full WMSiteRegion objects rather than ids. limit and offset are the fourth
            // and fifth request values, as in the id form.
            object[] results = this.Invoke("SelectSiteRegionArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // The cast yields null for a null element rather than an empty array.
            return ((WMSiteRegion[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegionArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Starts the paged region query without blocking. The array order must match
            // SelectSiteRegionArray.
            return this.BeginInvoke("SelectSiteRegionArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteRegion[] EndSelectSiteRegionArray(System.IAsyncResult asyncResult) {
            // Rethrows the failure of the call, if any, or returns the deserialized regions.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteRegion[])(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Forwards with a null user state.
            this.SelectSiteRegionArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectSiteRegionArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Shares a single completion delegate across calls.
            if ((this.SelectSiteRegionArrayOperationCompleted == null)) {
                this.SelectSiteRegionArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionArrayOperationCompleted);
            }
            // The name and the five-value order must stay aligned with SelectSiteRegionArray.
            this.InvokeAsync("SelectSiteRegionArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteRegionArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Called through the captured synchronization context when the region array query ends.
        /// </summary>
        private void OnSelectSiteRegionArrayOperationCompleted(object arg) {
            if ((this.selectSiteRegionArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome for the handler, including any error or cancellation.
                this.selectSiteRegionArrayCompletedHandler(this, new SelectSiteRegionArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegionArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteRegionArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated) {
            // Takes the same sid, hash and dtMinUpdated as SelectSiteRegionArray, without paging
            // values.
            object[] results = this.Invoke("SelectSiteRegionArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated});
            // Unboxes element 0, which must be a boxed int. A null element throws
            // NullReferenceException here.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegionArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the region count. The count comes back only through
            // EndSelectSiteRegionArrayCount.
            return this.BeginInvoke("SelectSiteRegionArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectSiteRegionArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Applies the same unboxing rule once EndInvoke has succeeded.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated) {
            // Null user state, so only one such call should be outstanding at a time.
            this.SelectSiteRegionArrayCountAsync(sid, hash, dtMinUpdated, null);
        }

        /// <remarks/>
        public void SelectSiteRegionArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated, object userState) {
            // Creates the completion delegate on first use.
            if ((this.SelectSiteRegionArrayCountOperationCompleted == null)) {
                this.SelectSiteRegionArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionArrayCountOperationCompleted);
            }
            // The array holds exactly three values, in the order of SelectSiteRegionArrayCount's
            // parameters.
            this.InvokeAsync("SelectSiteRegionArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, this.SelectSiteRegionArrayCountOperationCompleted, userState);
        }

        /// <summary>
        /// Runs after the asynchronous region count completes.
        /// </summary>
        private void OnSelectSiteRegionArrayCountOperationCompleted(object arg) {
            if ((this.selectSiteRegionArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the count handler with this proxy as sender and the unchanged base-class
                // values.
                this.selectSiteRegionArrayCountCompletedHandler(this, new SelectSiteRegionArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendMarketSector", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGMarketSector InsertAmendMarketSector(ulong sid, string hash, TGMarketSector marketSector) {
            // The whole TGMarketSector is serialized into the request, and the returned object is
            // a new instance built from the reply, not the marketSector argument.
            object[] results = this.Invoke("InsertAmendMarketSector", new object[] {
                        sid,
                        hash,
                        marketSector});
            // A null reply element becomes a null TGMarketSector.
            return ((TGMarketSector)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendMarketSector(ulong sid, string hash, TGMarketSector marketSector, System.AsyncCallback callback, object asyncState) {
            // Starts the market sector insert or amend without blocking. Collect the outcome with
            // EndInsertAmendMarketSector.
            return this.BeginInvoke("InsertAmendMarketSector", new object[] {
                        sid,
                        hash,
                        marketSector}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGMarketSector EndInsertAmendMarketSector(System.IAsyncResult asyncResult) {
            // Throws the remote or transport failure here, or returns the service's copy of the
            // sector.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGMarketSector)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendMarketSectorAsync(ulong sid, string hash, TGMarketSector marketSector) {
            // Forwards with a null user state to the four-argument overload, with the usual limit
            // of one such call outstanding at a time on this proxy.
            this.InsertAmendMarketSectorAsync(sid, hash, marketSector, null);
        }
    }
}
