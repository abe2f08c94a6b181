/*
 * Wraps market sector, customer contract and user permission operations of a remote SOAP service
 * as client-side calls on top of SoapHttpClientProtocol, and each operation sends sid and hash
 * ahead of its own arguments. An operation comes in up to three forms: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based Async call
 * through InvokeAsync whose completion passes through a private On…OperationCompleted method. The
 * base class finds the SOAP mapping by the operation name string, which must equal the name of the
 * attributed blocking method, so the Begin/End and Async forms rely on that method's attribute.
 * Each Async form creates its SendOrPostCallback delegate on first use and keeps it in a
 * per-operation field. Responses arrive as an object array whose first entry is cast to the
 * declared return type.
 */
namespace TM.Server.WebService4 {
    using Zenvavia.Model;
    using WMUserPermissionProfileItem = Zenvavia.Model.UserPermissionProfileItem;
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts the InsertAmendMarketSector request without blocking; the outcome comes back
        /// later through OnInsertAmendMarketSectorOperationCompleted rather than as a return value.
        /// userState is handed back unchanged in the completion arguments, so a caller with several
        /// requests in flight can tell them apart, and the same object can be passed to CancelAsync
        /// to cancel this request.
        /// </summary>
        public void InsertAmendMarketSectorAsync(ulong sid, string hash, TGMarketSector marketSector, object userState) {
            // The delegate is built on the first call only and stored, so later calls of this
            // operation reuse it instead of allocating a new one.
            if ((this.InsertAmendMarketSectorOperationCompleted == null)) {
                this.InsertAmendMarketSectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendMarketSectorOperationCompleted);
            }
            // The string must match the attributed method name exactly, and the values must follow
            // that method's parameter order, because the base class binds them to SOAP parameters
            // by position.
            this.InvokeAsync("InsertAmendMarketSector", new object[] {
                        sid,
                        hash,
                        marketSector}, this.InsertAmendMarketSectorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the base class when the request ends, whether it succeeded, failed or was
        /// cancelled. It is posted through the synchronization context that was current when
        /// InvokeAsync ran, so in a UI application handlers run on that thread.
        /// </summary>
        private void OnInsertAmendMarketSectorOperationCompleted(object arg) {
            // With no handler stored, the result, any error and the cancel flag are discarded and
            // nothing is rethrown.
            if ((this.insertAmendMarketSectorCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Failure reaches the handler as data in Error instead of an exception thrown from
                // the starting call, so a handler must look at Error and Cancelled before using
                // the results.
                this.insertAmendMarketSectorCompletedHandler(this, new InsertAmendMarketSectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking fetch of one market sector chosen by compCode and recId. The attribute sets the
        /// SOAP action, the request and response namespaces, literal encoding and the wrapped
        /// style, so the four arguments travel as child elements of a single wrapper element named
        /// after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSector", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGMarketSector SelectMarketSector(ulong sid, string hash, string compCode, int recId) {
            // Invoke holds the calling thread until the response arrives. A SOAP fault is thrown
            // as SoapException and a transport failure as WebException, so nothing is returned in
            // either case.
            object[] results = this.Invoke("SelectMarketSector", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId});
            // results[0] carries the return value; if the response has no sector element, the cast
            // gives null instead of throwing, so callers need a null check.
            return ((TGMarketSector)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the IAsyncResult pattern: it returns at once, and callback, if not null,
        /// is invoked once the response is in, with asyncState available on the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginSelectMarketSector(ulong sid, string hash, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectMarketSector", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginSelectMarketSector. It waits if the call
        /// has not finished and rethrows any fault or transport error that occurred.
        /// </summary>
        public TGMarketSector EndSelectMarketSector(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast works as in the blocking form, so a missing sector gives null.
            return ((TGMarketSector)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState. The base class keys pending event-based calls by state object
        /// on each client instance, so a second null-state call started while another is pending on
        /// the same instance is refused.
        /// </summary>
        public void SelectMarketSectorAsync(ulong sid, string hash, string compCode, int recId) {
            this.SelectMarketSectorAsync(sid, hash, compCode, recId, null);
        }
        
        /// <summary>
        /// Event-based form: it returns immediately, and the result later reaches
        /// selectMarketSectorCompletedHandler through OnSelectMarketSectorOperationCompleted.
        /// </summary>
        public void SelectMarketSectorAsync(ulong sid, string hash, string compCode, int recId, object userState) {
            // Created once, then reused by every later SelectMarketSectorAsync call on this
            // instance.
            if ((this.SelectMarketSectorOperationCompleted == null)) {
                this.SelectMarketSectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorOperationCompleted);
            }
            // Same name and argument order as the blocking SelectMarketSector, whose attribute
            // supplies the mapping.
            this.InvokeAsync("SelectMarketSector", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, this.SelectMarketSectorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context captured when SelectMarketSectorAsync started the
        /// call.
        /// </summary>
        private void OnSelectMarketSectorOperationCompleted(object arg) {
            // If no handler is stored, the sector, error and cancel flag are dropped.
            if ((this.selectMarketSectorCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array travels with Error, Cancelled and UserState inside
                // SelectMarketSectorCompletedEventArgs for the handler to read.
                this.selectMarketSectorCompletedHandler(this, new SelectMarketSectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call returning int record ids filtered by dtMinUpdated and paged by limit and
        /// offset. No check is made on these values here, so zero, negative or overlarge values are
        /// sent as given and the response decides the outcome.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSectorRecIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectMarketSectorRecIdArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // dtMinUpdated is written as an xsd dateTime, so its Kind matters: Utc adds a Z, Local
            // adds the local offset and Unspecified adds none, which changes the instant the
            // receiver reads.
            object[] results = this.Invoke("SelectMarketSectorRecIdArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // An absent array element deserializes to null and an element with no children to an
            // empty array, so callers should treat both as an empty page.
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for the id query; arguments are sent in the same positional order as the
        /// blocking call.
        /// </summary>
        public System.IAsyncResult BeginSelectMarketSectorRecIdArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectMarketSectorRecIdArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until done if needed and rethrows any error; the cast gives null or an empty
        /// array for an empty page, as in the blocking call.
        /// </summary>
        public int[] EndSelectMarketSectorRecIdArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so only one null-state call can be outstanding per client
        /// instance.
        /// </summary>
        public void SelectMarketSectorRecIdArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            this.SelectMarketSectorRecIdArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }
        
        /// <summary>
        /// Event-based id query; the result reaches selectMarketSectorRecIdArrayCompletedHandler
        /// through OnSelectMarketSectorRecIdArrayOperationCompleted.
        /// </summary>
        public void SelectMarketSectorRecIdArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Lazy one-time creation of the callback delegate, reused afterwards.
            if ((this.SelectMarketSectorRecIdArrayOperationCompleted == null)) {
                this.SelectMarketSectorRecIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorRecIdArrayOperationCompleted);
            }
            // The argument order must stay sid, hash, dtMinUpdated, limit, offset to match the
            // blocking method.
            this.InvokeAsync("SelectMarketSectorRecIdArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectMarketSectorRecIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked on the captured synchronization context once the id request ends in any way.
        /// </summary>
        private void OnSelectMarketSectorRecIdArrayOperationCompleted(object arg) {
            // Without a stored handler the id array is discarded.
            if ((this.selectMarketSectorRecIdArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed into
                // SelectMarketSectorRecIdArrayCompletedEventArgs unchanged.
                this.selectMarketSectorRecIdArrayCompletedHandler(this, new SelectMarketSectorRecIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same filter and paging as SelectMarketSectorRecIdArray, but each element is a full
        /// TGMarketSector instead of an id, so a page costs more to transfer and deserialize.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSectorArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGMarketSector[] SelectMarketSectorArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Arguments bind by position, so reordering them here without changing the method
            // signature would send values into the wrong SOAP elements.
            object[] results = this.Invoke("SelectMarketSectorArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // The cast gives null when the response carries no array element.
            return ((TGMarketSector[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for the full-record page query.
        /// </summary>
        public System.IAsyncResult BeginSelectMarketSectorArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectMarketSectorArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed and rethrows any fault or transport error before casting.
        /// </summary>
        public TGMarketSector[] EndSelectMarketSectorArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGMarketSector[])(results[0]));
        }
        
        /// <summary>
        /// Null userState, with the same one-outstanding-call limit per client instance.
        /// </summary>
        public void SelectMarketSectorArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            this.SelectMarketSectorArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }
        
        /// <summary>
        /// Event-based page query; the outcome reaches selectMarketSectorArrayCompletedHandler.
        /// </summary>
        public void SelectMarketSectorArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // The delegate is created only on the first call.
            if ((this.SelectMarketSectorArrayOperationCompleted == null)) {
                this.SelectMarketSectorArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorArrayOperationCompleted);
            }
            // Operation name and argument order mirror the blocking SelectMarketSectorArray.
            this.InvokeAsync("SelectMarketSectorArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectMarketSectorArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the page query outcome on the synchronization context captured at start.
        /// </summary>
        private void OnSelectMarketSectorArrayOperationCompleted(object arg) {
            // The page is dropped when no handler is stored.
            if ((this.selectMarketSectorArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results and status go into SelectMarketSectorArrayCompletedEventArgs.
                this.selectMarketSectorArrayCompletedHandler(this, new SelectMarketSectorArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same dtMinUpdated filter as the array queries but no limit or offset, and
        /// returns a single int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSectorArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectMarketSectorArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated) {
            // Sends three arguments only; adding paging values here would not match the method's
            // parameters.
            object[] results = this.Invoke("SelectMarketSectorArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated});
            // Unboxing needs a value in results[0]; if the response carried none, the cast throws
            // a NullReferenceException rather than returning zero.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half for the count query.
        /// </summary>
        public System.IAsyncResult BeginSelectMarketSectorArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectMarketSectorArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the call; the unboxing rule of the blocking form applies here
        /// too.
        /// </summary>
        public int EndSelectMarketSectorArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState, so only one such call may be pending per client instance.
        /// </summary>
        public void SelectMarketSectorArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated) {
            this.SelectMarketSectorArrayCountAsync(sid, hash, dtMinUpdated, null);
        }
        
        /// <summary>
        /// Event-based count; the number reaches selectMarketSectorArrayCountCompletedHandler.
        /// </summary>
        public void SelectMarketSectorArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated, object userState) {
            // One-time delegate creation.
            if ((this.SelectMarketSectorArrayCountOperationCompleted == null)) {
                this.SelectMarketSectorArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorArrayCountOperationCompleted);
            }
            // Same three arguments in the same order as the blocking count call.
            this.InvokeAsync("SelectMarketSectorArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, this.SelectMarketSectorArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context after the count request ends.
        /// </summary>
        private void OnSelectMarketSectorArrayCountOperationCompleted(object arg) {
            // With no handler stored, the count is discarded.
            if ((this.selectMarketSectorArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw result and status are wrapped in
                // SelectMarketSectorArrayCountCompletedEventArgs.
                this.selectMarketSectorArrayCountCompletedHandler(this, new SelectMarketSectorArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a whole TGCustomerContract and returns one. The return value is a new object
        /// deserialized from the response, so values set on the receiving side appear only there
        /// and not in custContract.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendCustomerContract", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCustomerContract InsertAmendCustomerContract(ulong sid, string hash, TGCustomerContract custContract) {
            // The contract object is serialized as the third child of the wrapper element; a null
            // custContract is sent as is, since nothing here checks it.
            object[] results = this.Invoke("InsertAmendCustomerContract", new object[] {
                        sid,
                        hash,
                        custContract});
            // The cast gives null if the response has no contract element.
            return ((TGCustomerContract)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the contract insert or amend; asyncState is only carried along on the
        /// IAsyncResult and is not sent.
        /// </summary>
        public System.IAsyncResult BeginInsertAmendCustomerContract(ulong sid, string hash, TGCustomerContract custContract, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertAmendCustomerContract", new object[] {
                        sid,
                        hash,
                        custContract}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginInsertAmendCustomerContract; it rethrows any
        /// fault before casting.
        /// </summary>
        public TGCustomerContract EndInsertAmendCustomerContract(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCustomerContract)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload, limited to one outstanding null-state call per instance.
        /// </summary>
        public void InsertAmendCustomerContractAsync(ulong sid, string hash, TGCustomerContract custContract) {
            this.InsertAmendCustomerContractAsync(sid, hash, custContract, null);
        }
        
        /// <summary>
        /// Event-based insert or amend; the stored contract result arrives through
        /// OnInsertAmendCustomerContractOperationCompleted.
        /// </summary>
        public void InsertAmendCustomerContractAsync(ulong sid, string hash, TGCustomerContract custContract, object userState) {
            // The delegate is created on first use and kept.
            if ((this.InsertAmendCustomerContractOperationCompleted == null)) {
                this.InsertAmendCustomerContractOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendCustomerContractOperationCompleted);
            }
            // Argument order sid, hash, custContract matches the blocking method.
            this.InvokeAsync("InsertAmendCustomerContract", new object[] {
                        sid,
                        hash,
                        custContract}, this.InsertAmendCustomerContractOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context captured when the request started.
        /// </summary>
        private void OnInsertAmendCustomerContractOperationCompleted(object arg) {
            // The returned contract is dropped when no handler is stored.
            if ((this.insertAmendCustomerContractCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler gets Results, Error, Cancelled and UserState through
                // InsertAmendCustomerContractCompletedEventArgs.
                this.insertAmendCustomerContractCompletedHandler(this, new InsertAmendCustomerContractCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking fetch of one customer contract, keyed by compCode and recId like
        /// SelectMarketSector.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContract", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCustomerContract SelectCustomerContract(ulong sid, string hash, string compCode, int recId) {
            // A SOAP fault surfaces as a thrown SoapException, so no value is returned then.
            object[] results = this.Invoke("SelectCustomerContract", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId});
            // Gives null when the response holds no contract.
            return ((TGCustomerContract)(results[0]));
        }
        
        /// <summary>
        /// Begin half for the single-contract fetch.
        /// </summary>
        public System.IAsyncResult BeginSelectCustomerContract(ulong sid, string hash, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCustomerContract", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed and rethrows any error, then casts as the blocking form does.
        /// </summary>
        public TGCustomerContract EndSelectCustomerContract(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCustomerContract)(results[0]));
        }
        
        /// <summary>
        /// Null userState; one such pending call per client instance.
        /// </summary>
        public void SelectCustomerContractAsync(ulong sid, string hash, string compCode, int recId) {
            this.SelectCustomerContractAsync(sid, hash, compCode, recId, null);
        }
        
        /// <summary>
        /// Event-based single-contract fetch routed to selectCustomerContractCompletedHandler.
        /// </summary>
        public void SelectCustomerContractAsync(ulong sid, string hash, string compCode, int recId, object userState) {
            // One-time delegate creation.
            if ((this.SelectCustomerContractOperationCompleted == null)) {
                this.SelectCustomerContractOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractOperationCompleted);
            }
            // Name and argument order mirror SelectCustomerContract.
            this.InvokeAsync("SelectCustomerContract", new object[] {
                        sid,
                        hash,
                        compCode,
                        recId}, this.SelectCustomerContractOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivered on the synchronization context captured at start.
        /// </summary>
        private void OnSelectCustomerContractOperationCompleted(object arg) {
            // No stored handler means the contract is discarded.
            if ((this.selectCustomerContractCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raw results and status pass into SelectCustomerContractCompletedEventArgs.
                this.selectCustomerContractCompletedHandler(this, new SelectCustomerContractCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The operation name is spelled RecID here, unlike SelectMarketSectorRecIdArray; the SOAP
        /// action and the name lookup compare exactly, so this spelling must be kept as written in
        /// all four forms.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContractRecIDArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectCustomerContractRecIDArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Same filter and paging arguments as the market sector id query, in the same order.
            object[] results = this.Invoke("SelectCustomerContractRecIDArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // An absent array gives null and an empty element gives an empty array.
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for the contract id query.
        /// </summary>
        public System.IAsyncResult BeginSelectCustomerContractRecIDArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCustomerContractRecIDArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error, then casts the ids.
        /// </summary>
        public int[] EndSelectCustomerContractRecIDArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Null userState, limited to one outstanding call per instance.
        /// </summary>
        public void SelectCustomerContractRecIDArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            this.SelectCustomerContractRecIDArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }
        
        /// <summary>
        /// Event-based contract id query routed to
        /// selectCustomerContractRecIDArrayCompletedHandler.
        /// </summary>
        public void SelectCustomerContractRecIDArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Lazy one-time delegate creation.
            if ((this.SelectCustomerContractRecIDArrayOperationCompleted == null)) {
                this.SelectCustomerContractRecIDArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractRecIDArrayOperationCompleted);
            }
            // The name string keeps the RecID spelling of the attributed method.
            this.InvokeAsync("SelectCustomerContractRecIDArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectCustomerContractRecIDArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context.
        /// </summary>
        private void OnSelectCustomerContractRecIDArrayOperationCompleted(object arg) {
            // Without a stored handler the ids are dropped.
            if ((this.selectCustomerContractRecIDArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results and status in SelectCustomerContractRecIDArrayCompletedEventArgs.
                this.selectCustomerContractRecIDArrayCompletedHandler(this, new SelectCustomerContractRecIDArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Full contract records for the same filter and paging as the contract id query.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContractArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCustomerContract[] SelectCustomerContractArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            // Positional binding again: the order must match the signature.
            object[] results = this.Invoke("SelectCustomerContractArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset});
            // Null when the response has no array element.
            return ((TGCustomerContract[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for the contract page query.
        /// </summary>
        public System.IAsyncResult BeginSelectCustomerContractArray(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCustomerContractArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error before the cast.
        /// </summary>
        public TGCustomerContract[] EndSelectCustomerContractArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCustomerContract[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectCustomerContractArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset) {
            this.SelectCustomerContractArrayAsync(sid, hash, dtMinUpdated, limit, offset, null);
        }
        
        /// <summary>
        /// Event-based contract page query routed to selectCustomerContractArrayCompletedHandler.
        /// </summary>
        public void SelectCustomerContractArrayAsync(ulong sid, string hash, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Created once and reused.
            if ((this.SelectCustomerContractArrayOperationCompleted == null)) {
                this.SelectCustomerContractArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractArrayOperationCompleted);
            }
            // Mirrors the blocking call's name and argument order.
            this.InvokeAsync("SelectCustomerContractArray", new object[] {
                        sid,
                        hash,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectCustomerContractArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivered on the captured synchronization context.
        /// </summary>
        private void OnSelectCustomerContractArrayOperationCompleted(object arg) {
            // The page is discarded when no handler is stored.
            if ((this.selectCustomerContractArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results and status go into SelectCustomerContractArrayCompletedEventArgs.
                this.selectCustomerContractArrayCompletedHandler(this, new SelectCustomerContractArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Count for the contract filter; like the market sector count it takes dtMinUpdated but no
        /// paging values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContractArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCustomerContractArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated) {
            // Three arguments only, matching the signature.
            object[] results = this.Invoke("SelectCustomerContractArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated});
            // Unboxing throws if the response holds no value, rather than giving zero.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half for the contract count.
        /// </summary>
        public System.IAsyncResult BeginSelectCustomerContractArrayCount(ulong sid, string hash, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCustomerContractArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error; the unboxing rule applies here as well.
        /// </summary>
        public int EndSelectCustomerContractArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectCustomerContractArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated) {
            this.SelectCustomerContractArrayCountAsync(sid, hash, dtMinUpdated, null);
        }
        
        /// <summary>
        /// Event-based contract count routed to selectCustomerContractArrayCountCompletedHandler.
        /// </summary>
        public void SelectCustomerContractArrayCountAsync(ulong sid, string hash, System.DateTime dtMinUpdated, object userState) {
            // One-time delegate creation.
            if ((this.SelectCustomerContractArrayCountOperationCompleted == null)) {
                this.SelectCustomerContractArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractArrayCountOperationCompleted);
            }
            // Same three arguments as the blocking count.
            this.InvokeAsync("SelectCustomerContractArrayCount", new object[] {
                        sid,
                        hash,
                        dtMinUpdated}, this.SelectCustomerContractArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context captured at start.
        /// </summary>
        private void OnSelectCustomerContractArrayCountOperationCompleted(object arg) {
            // The count is dropped when no handler is stored.
            if ((this.selectCustomerContractArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw result and status for the handler.
                this.selectCustomerContractArrayCountCompletedHandler(this, new SelectCustomerContractArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Permission profiles filtered by a serviceType string and an optional lastUpdate.
        /// IsNullable=true makes a null lastUpdate go out as an empty element marked xsi:nil
        /// instead of being left out, so the receiver can tell an explicit null from a missing
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectUserPermisionProfileList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMUserPermissionProfile[] SelectUserPermisionProfileList(ulong sid, string hash, string serviceType, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> lastUpdate) {
            // serviceType is sent as given; a null string is serialized by the XmlSerializer rules
            // for that parameter, with no check here.
            object[] results = this.Invoke("SelectUserPermisionProfileList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate});
            // Null if the response carries no profile array.
            return ((WMUserPermissionProfile[])(results[0]));
        }
        
        /// <summary>
        /// Begin half; lastUpdate keeps its null value when passed through here.
        /// </summary>
        public System.IAsyncResult BeginSelectUserPermisionProfileList(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectUserPermisionProfileList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault before casting the profiles.
        /// </summary>
        public WMUserPermissionProfile[] EndSelectUserPermisionProfileList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMUserPermissionProfile[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload, one pending call per client instance.
        /// </summary>
        public void SelectUserPermisionProfileListAsync(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate) {
            this.SelectUserPermisionProfileListAsync(sid, hash, serviceType, lastUpdate, null);
        }
        
        /// <summary>
        /// Event-based profile query routed to selectUserPermisionProfileListCompletedHandler.
        /// </summary>
        public void SelectUserPermisionProfileListAsync(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate, object userState) {
            // Created on first use only.
            if ((this.SelectUserPermisionProfileListOperationCompleted == null)) {
                this.SelectUserPermisionProfileListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectUserPermisionProfileListOperationCompleted);
            }
            // Argument order sid, hash, serviceType, lastUpdate, as in the blocking method.
            this.InvokeAsync("SelectUserPermisionProfileList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate}, this.SelectUserPermisionProfileListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivered on the synchronization context captured when the call started.
        /// </summary>
        private void OnSelectUserPermisionProfileListOperationCompleted(object arg) {
            // No stored handler means the profiles are discarded.
            if ((this.selectUserPermisionProfileListCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results and status go into SelectUserPermisionProfileListCompletedEventArgs.
                this.selectUserPermisionProfileListCompletedHandler(this, new SelectUserPermisionProfileListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Permission items, with the same serviceType and nullable lastUpdate filtering as the
        /// profile list; a null lastUpdate is sent as a nil element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectUserPermisionItemList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMUserPermissionItem[] SelectUserPermisionItemList(ulong sid, string hash, string serviceType, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> lastUpdate) {
            // Arguments are bound by position to the attributed signature.
            object[] results = this.Invoke("SelectUserPermisionItemList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate});
            // Null when no item array is in the response.
            return ((WMUserPermissionItem[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for the item query.
        /// </summary>
        public System.IAsyncResult BeginSelectUserPermisionItemList(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectUserPermisionItemList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error, then casts the items.
        /// </summary>
        public WMUserPermissionItem[] EndSelectUserPermisionItemList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMUserPermissionItem[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void SelectUserPermisionItemListAsync(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate) {
            this.SelectUserPermisionItemListAsync(sid, hash, serviceType, lastUpdate, null);
        }
        
        /// <summary>
        /// Event-based item query; its completion goes through
        /// OnSelectUserPermisionItemListOperationCompleted.
        /// </summary>
        public void SelectUserPermisionItemListAsync(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate, object userState) {
            // One-time delegate creation.
            if ((this.SelectUserPermisionItemListOperationCompleted == null)) {
                this.SelectUserPermisionItemListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectUserPermisionItemListOperationCompleted);
            }
            // Name and argument order mirror the blocking item query.
            this.InvokeAsync("SelectUserPermisionItemList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate}, this.SelectUserPermisionItemListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context after the item request ends.
        /// </summary>
        private void OnSelectUserPermisionItemListOperationCompleted(object arg) {
            // Subscribers of SelectUserPermisionItemListCompleted are notified here; with none,
            // the items are dropped.
            if ((this.SelectUserPermisionItemListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are wrapped in
                // SelectUserPermisionItemListCompletedEventArgs.
                this.SelectUserPermisionItemListCompleted(this, new SelectUserPermisionItemListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Profile-to-item entries for a serviceType and an optional lastUpdate sent as nil when
        /// null. The return type is the alias WMUserPermissionProfileItem, declared at the top of
        /// the file for the model namespace's UserPermissionProfileItem, so the response is
        /// deserialized straight into that model type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectUserPermisionProfileItemList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMUserPermissionProfileItem[] SelectUserPermisionProfileItemList(ulong sid, string hash, string serviceType, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> lastUpdate) {
            // Four arguments in signature order; a SOAP fault is thrown rather than returned.
            object[] results = this.Invoke("SelectUserPermisionProfileItemList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate});
            // Null when the response carries no item array.
            return ((WMUserPermissionProfileItem[])(results[0]));
        }
        
        /// <summary>
        /// Begin half for the profile item query; its result is read by passing the returned
        /// IAsyncResult to the matching EndInvoke call, which rethrows any error.
        /// </summary>
        public System.IAsyncResult BeginSelectUserPermisionProfileItemList(ulong sid, string hash, string serviceType, System.Nullable<System.DateTime> lastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectUserPermisionProfileItemList", new object[] {
                        sid,
                        hash,
                        serviceType,
                        lastUpdate}, callback, asyncState);
        }
    }
}
