/*
 * Calls remote SOAP operations on member-type links, logins and site access. Each call sends its
 * arguments by position and casts the first value of the reply to the declared return type. Most
 * operations come in three forms: a blocking call through Invoke, a Begin/End pair through
 * BeginInvoke and EndInvoke, and an event-based Async overload through InvokeAsync. The
 * event-based form keeps one SendOrPostCallback per operation on the instance, built on first use,
 * and its handler turns the base class's completion data into a typed event. Every form of one
 * operation passes the same q.bj argument, so a change to one form must be made to all of them.
 */
namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the request without blocking. The result arrives later through
        /// SelectMemberTypeLnkCompleted, and userState comes back unchanged so a caller with
        /// several requests in flight can match each reply to its request.
        /// </summary>
        public void SelectMemberTypeLnkAsync(ulong sid, string hash, int lnkId, object userState) {
            // The delegate is built on the first call and kept in the field, so later calls reuse
            // one instance instead of allocating a new delegate each time.
            if ((this.SelectMemberTypeLnkOperationCompleted == null)) {
                this.SelectMemberTypeLnkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkOperationCompleted);
            }
            // sid, hash and lnkId are sent in this order, which must match the parameter order of
            // the method the request resolves to. The base class later posts the callback through
            // the synchronization context that was current at this call, so a UI caller receives
            // the event on its own thread.
            this.InvokeAsync(q.bj(-907049965), new object[] {
                        sid,
                        hash,
                        lnkId}, this.SelectMemberTypeLnkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the request finishes, whether it succeeded, failed or was cancelled. arg is
        /// the completion object the base class built for the InvokeAsync call above.
        /// </summary>
        private void OnSelectMemberTypeLnkOperationCompleted(object arg) {
            // If nothing is subscribed, the reply is dropped without notice, and so is any error
            // it carries.
            if ((this.SelectMemberTypeLnkCompleted != null)) {
                // The cast holds because the base class passes its own InvokeCompletedEventArgs to
                // the SendOrPostCallback that was given to InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed args. A failed
                // request reaches the subscriber through Error here instead of as an exception
                // thrown to the caller of the Async method.
                this.SelectMemberTypeLnkCompleted(this, new SelectMemberTypeLnkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call. Invoke serializes the six arguments into a wrapped, literal,
        /// document-style request as the attribute sets, then waits for the reply. A SOAP fault
        /// from the server surfaces as an exception thrown out of Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnkIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectMemberTypeLnkIdArray(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // The object array is positional and has to follow the parameter list. Adding or
            // reordering a parameter therefore means editing this array and the matching arrays in
            // the Begin and Async forms as well.
            object[] results = this.Invoke(q.bj(-907049975), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // results[0] holds the deserialized return value. If the reply carries no array, the
            // cast passes null through rather than an empty array.
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request as the blocking call but returns at once. The callback, if one
        /// is given, runs when the reply is in. The returned IAsyncResult is what
        /// EndSelectMemberTypeLnkIdArray needs to collect the result.
        /// </summary>
        public System.IAsyncResult BeginSelectMemberTypeLnkIdArray(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Uses the same q.bj argument and argument order as the blocking call, which keeps the
            // two forms aligned.
            return this.BeginInvoke(q.bj(-907049975), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a request started by BeginSelectMemberTypeLnkIdArray. EndInvoke waits if the
        /// reply has not yet arrived and rethrows any error the request met, so exceptions appear
        /// here rather than in Begin.
        /// </summary>
        public int[] EndSelectMemberTypeLnkIdArray(System.IAsyncResult asyncResult) {
            // Only an IAsyncResult from this proxy's BeginInvoke is valid here. Passing one from
            // another operation would yield results of the wrong shape for the cast below.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so UserState in the completed event
        /// is null.
        /// </summary>
        public void SelectMemberTypeLnkIdArrayAsync(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectMemberTypeLnkIdArrayAsync(sid, hash, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// Event-based form. The int array is delivered through SelectMemberTypeLnkIdArrayCompleted
        /// instead of being returned.
        /// </summary>
        public void SelectMemberTypeLnkIdArrayAsync(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectMemberTypeLnkIdArrayOperationCompleted == null)) {
                // Bound to OnSelectMemberTypeLnkIdArrayOperationCompleted, which is the only place
                // the typed completed event is raised for this operation.
                this.SelectMemberTypeLnkIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkIdArrayOperationCompleted);
            }
            // The argument list and its order are identical to the blocking form, so the server
            // receives the same request either way.
            this.InvokeAsync(q.bj(-907049975), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectMemberTypeLnkIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the completion to SelectMemberTypeLnkIdArrayCompleted. The id array sits in
        /// Results[0] of the copied data, or the failure sits in Error.
        /// </summary>
        private void OnSelectMemberTypeLnkIdArrayOperationCompleted(object arg) {
            if ((this.SelectMemberTypeLnkIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectMemberTypeLnkIdArrayCompleted(this, new SelectMemberTypeLnkIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same filter and paging arguments as SelectMemberTypeLnkIdArray, but the reply
        /// is deserialized into WMMemberTypeLnk objects instead of plain ints.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnkArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMemberTypeLnk[] SelectMemberTypeLnkArray(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // serviceTypes and dtMinLastUpdate go before limit and offset, matching the declared
            // parameter order.
            object[] results = this.Invoke(q.bj(-907049880), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The cast must name the array type of the declared return. Changing one without the
            // other makes the cast throw InvalidCastException at run time.
            return ((WMMemberTypeLnk[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndSelectMemberTypeLnkArray, using the IAsyncResult
        /// returned here.
        /// </summary>
        public System.IAsyncResult BeginSelectMemberTypeLnkArray(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049880), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if necessary, then rethrows any request error before the cast runs.
        /// </summary>
        public WMMemberTypeLnk[] EndSelectMemberTypeLnkArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMMemberTypeLnk[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so the completed event's UserState is null.
        /// </summary>
        public void SelectMemberTypeLnkArrayAsync(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectMemberTypeLnkArrayAsync(sid, hash, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// The objects reach the caller through SelectMemberTypeLnkArrayCompleted rather than as a
        /// return value.
        /// </summary>
        public void SelectMemberTypeLnkArrayAsync(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectMemberTypeLnkArrayOperationCompleted == null)) {
                this.SelectMemberTypeLnkArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkArrayOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049880), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectMemberTypeLnkArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectMemberTypeLnkArrayCompleted only when it has a subscriber. The
        /// WMMemberTypeLnk array travels in Results, and a failure travels in Error.
        /// </summary>
        private void OnSelectMemberTypeLnkArrayOperationCompleted(object arg) {
            if ((this.SelectMemberTypeLnkArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectMemberTypeLnkArrayCompleted(this, new SelectMemberTypeLnkArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the filter arguments of SelectMemberTypeLnkArray without limit and offset, and
        /// returns a single int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnkArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectMemberTypeLnkArrayCount(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Four arguments only. The server receives no paging values for this operation.
            object[] results = this.Invoke(q.bj(-907049911), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate});
            // This unboxes the value. If results[0] were null the cast throws
            // NullReferenceException instead of giving zero, and a boxed value of another type
            // throws InvalidCastException.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the count request. EndSelectMemberTypeLnkArrayCount collects the
        /// int.
        /// </summary>
        public System.IAsyncResult BeginSelectMemberTypeLnkArrayCount(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049911), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate}, callback, asyncState);
        }
        
        /// <summary>
        /// The same unboxing rule as the blocking form applies: a missing value throws here instead
        /// of reading as zero.
        /// </summary>
        public int EndSelectMemberTypeLnkArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The userState is null here.
        /// </summary>
        public void SelectMemberTypeLnkArrayCountAsync(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            this.SelectMemberTypeLnkArrayCountAsync(sid, hash, serviceTypes, dtMinLastUpdate, null);
        }
        
        /// <summary>
        /// The count arrives through SelectMemberTypeLnkArrayCountCompleted. Errors arrive there
        /// too, through Error.
        /// </summary>
        public void SelectMemberTypeLnkArrayCountAsync(ulong sid, string hash, string[] serviceTypes, System.DateTime dtMinLastUpdate, object userState) {
            if ((this.SelectMemberTypeLnkArrayCountOperationCompleted == null)) {
                this.SelectMemberTypeLnkArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkArrayCountOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049911), new object[] {
                        sid,
                        hash,
                        serviceTypes,
                        dtMinLastUpdate}, this.SelectMemberTypeLnkArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies the base class's completion data into
        /// SelectMemberTypeLnkArrayCountCompletedEventArgs before raising the event.
        /// </summary>
        private void OnSelectMemberTypeLnkArrayCountOperationCompleted(object arg) {
            if ((this.SelectMemberTypeLnkArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectMemberTypeLnkArrayCountCompleted(this, new SelectMemberTypeLnkArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one WMLogin and returns the WMLogin found in the reply. That is a new object
        /// deserialized from the response, not the instance passed in, so changes made by the
        /// server show up only through the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLogin InsertAmendLogin(ulong sid, string hash, WMLogin login) {
            // login is serialized as it stands at this call. Changes made to it afterwards are not
            // sent.
            object[] results = this.Invoke(q.bj(-907049811), new object[] {
                        sid,
                        hash,
                        login});
            return ((WMLogin)(results[0]));
        }
        
        /// <summary>
        /// The request body is built from login when this is called, so changing login before
        /// EndInsertAmendLogin does not affect the request.
        /// </summary>
        public System.IAsyncResult BeginInsertAmendLogin(ulong sid, string hash, WMLogin login, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049811), new object[] {
                        sid,
                        hash,
                        login}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the freshly deserialized WMLogin, or rethrows the error the request met.
        /// </summary>
        public WMLogin EndInsertAmendLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLogin)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void InsertAmendLoginAsync(ulong sid, string hash, WMLogin login) {
            this.InsertAmendLoginAsync(sid, hash, login, null);
        }
        
        /// <summary>
        /// The WMLogin from the reply is delivered through InsertAmendLoginCompleted.
        /// </summary>
        public void InsertAmendLoginAsync(ulong sid, string hash, WMLogin login, object userState) {
            if ((this.InsertAmendLoginOperationCompleted == null)) {
                this.InsertAmendLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendLoginOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049811), new object[] {
                        sid,
                        hash,
                        login}, this.InsertAmendLoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsertAmendLoginCompleted with the reply's WMLogin in Results when a subscriber
        /// is present.
        /// </summary>
        private void OnInsertAmendLoginOperationCompleted(object arg) {
            if ((this.InsertAmendLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendLoginCompleted(this, new InsertAmendLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends loginCode and domain as given. When the reply holds no WMLogin, the cast yields
        /// null rather than throwing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLogin SelectLogin(ulong sid, string hash, string loginCode, string domain) {
            // The argument order is sid, hash, loginCode, domain, and the array must keep that
            // order.
            object[] results = this.Invoke(q.bj(-907049850), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain});
            return ((WMLogin)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. EndSelectLogin returns the WMLogin, or null when the reply carries
        /// none.
        /// </summary>
        public System.IAsyncResult BeginSelectLogin(ulong sid, string hash, string loginCode, string domain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049850), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the request before the result is cast.
        /// </summary>
        public WMLogin EndSelectLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLogin)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void SelectLoginAsync(ulong sid, string hash, string loginCode, string domain) {
            this.SelectLoginAsync(sid, hash, loginCode, domain, null);
        }
        
        /// <summary>
        /// The looked-up WMLogin reaches the caller through SelectLoginCompleted.
        /// </summary>
        public void SelectLoginAsync(ulong sid, string hash, string loginCode, string domain, object userState) {
            if ((this.SelectLoginOperationCompleted == null)) {
                this.SelectLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049850), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain}, this.SelectLoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectLoginCompleted with the copied completion data.
        /// </summary>
        private void OnSelectLoginOperationCompleted(object arg) {
            if ((this.SelectLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectLoginCompleted(this, new SelectLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a domains array ahead of serviceTypes. Both arrays are sent as they are, followed
        /// by the date filter and the paging values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLoginCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLoginCode[] SelectLoginCodeArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // The seven arguments must stay in declared order. Swapping domains and serviceTypes
            // would compile without error, since both are string arrays, but would send each list
            // in the other's place.
            object[] results = this.Invoke(q.bj(-907049740), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // A reply without an array gives null here, not an empty array.
            return ((WMLoginCode[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndSelectLoginCodeArray.
        /// </summary>
        public System.IAsyncResult BeginSelectLoginCodeArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049740), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the reply if needed, then rethrows any error before the cast.
        /// </summary>
        public WMLoginCode[] EndSelectLoginCodeArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLoginCode[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void SelectLoginCodeArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectLoginCodeArrayAsync(sid, hash, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// The WMLoginCode array reaches the caller through SelectLoginCodeArrayCompleted.
        /// </summary>
        public void SelectLoginCodeArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectLoginCodeArrayOperationCompleted == null)) {
                this.SelectLoginCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginCodeArrayOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049740), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectLoginCodeArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectLoginCodeArrayCompleted when a handler is attached. Otherwise the reply is
        /// discarded.
        /// </summary>
        private void OnSelectLoginCodeArrayOperationCompleted(object arg) {
            if ((this.SelectLoginCodeArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectLoginCodeArrayCompleted(this, new SelectLoginCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same seven arguments as SelectLoginCodeArray, but deserializes full WMLogin
        /// objects from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLoginArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLogin[] SelectLoginArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // domains precedes serviceTypes here as well. Both are string arrays, so a swap would
            // not be caught by the compiler.
            object[] results = this.Invoke(q.bj(-907049775), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // As with the other array calls, a missing array gives null.
            return ((WMLogin[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. EndSelectLoginArray collects the WMLogin array.
        /// </summary>
        public System.IAsyncResult BeginSelectLoginArray(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049775), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the request's error, if any, before the cast.
        /// </summary>
        public WMLogin[] EndSelectLoginArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLogin[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void SelectLoginArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectLoginArrayAsync(sid, hash, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// Results are delivered through SelectLoginArrayCompleted.
        /// </summary>
        public void SelectLoginArrayAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectLoginArrayOperationCompleted == null)) {
                this.SelectLoginArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginArrayOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049775), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectLoginArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies Results, Error, Cancelled and UserState into SelectLoginArrayCompletedEventArgs.
        /// </summary>
        private void OnSelectLoginArrayOperationCompleted(object arg) {
            if ((this.SelectLoginArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectLoginArrayCompleted(this, new SelectLoginArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the filter arguments of SelectLoginArray without limit and offset, and returns one
        /// int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLoginArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectLoginArrayCount(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Five arguments. The server receives no paging values.
            object[] results = this.Invoke(q.bj(-907049782), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate});
            // The value is unboxed, so a null result throws NullReferenceException instead of
            // reading as zero.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the count. Pair it with EndSelectLoginArrayCount.
        /// </summary>
        public System.IAsyncResult BeginSelectLoginArrayCount(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907049782), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, callback, asyncState);
        }
        
        /// <summary>
        /// Follows the same unboxing rule as the blocking count.
        /// </summary>
        public int EndSelectLoginArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void SelectLoginArrayCountAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            this.SelectLoginArrayCountAsync(sid, hash, domains, serviceTypes, dtMinLastUpdate, null);
        }
        
        /// <summary>
        /// The count arrives through SelectLoginArrayCountCompleted.
        /// </summary>
        public void SelectLoginArrayCountAsync(ulong sid, string hash, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, object userState) {
            if ((this.SelectLoginArrayCountOperationCompleted == null)) {
                this.SelectLoginArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginArrayCountOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907049782), new object[] {
                        sid,
                        hash,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, this.SelectLoginArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectLoginArrayCountCompleted only when it has a subscriber.
        /// </summary>
        private void OnSelectLoginArrayCountOperationCompleted(object arg) {
            if ((this.SelectLoginArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectLoginArrayCountCompleted(this, new SelectLoginArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one WTDSiteAccess and returns the one deserialized from the reply, a separate
        /// object from siteAccess.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSiteAccess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDSiteAccess InsertAmendSiteAccess(ulong sid, string hash, WTDSiteAccess siteAccess) {
            // siteAccess is serialized at this call. Later edits to it are not sent.
            object[] results = this.Invoke(q.bj(-907044058), new object[] {
                        sid,
                        hash,
                        siteAccess});
            return ((WTDSiteAccess)(results[0]));
        }
        
        /// <summary>
        /// The request is built from siteAccess when this is called.
        /// </summary>
        public System.IAsyncResult BeginInsertAmendSiteAccess(ulong sid, string hash, WTDSiteAccess siteAccess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907044058), new object[] {
                        sid,
                        hash,
                        siteAccess}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the deserialized WTDSiteAccess, or rethrows the request's error.
        /// </summary>
        public WTDSiteAccess EndInsertAmendSiteAccess(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDSiteAccess)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void InsertAmendSiteAccessAsync(ulong sid, string hash, WTDSiteAccess siteAccess) {
            this.InsertAmendSiteAccessAsync(sid, hash, siteAccess, null);
        }
        
        /// <summary>
        /// The reply's WTDSiteAccess reaches the caller through InsertAmendSiteAccessCompleted.
        /// </summary>
        public void InsertAmendSiteAccessAsync(ulong sid, string hash, WTDSiteAccess siteAccess, object userState) {
            if ((this.InsertAmendSiteAccessOperationCompleted == null)) {
                this.InsertAmendSiteAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteAccessOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907044058), new object[] {
                        sid,
                        hash,
                        siteAccess}, this.InsertAmendSiteAccessOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsertAmendSiteAccessCompleted with the copied completion data.
        /// </summary>
        private void OnInsertAmendSiteAccessOperationCompleted(object arg) {
            if ((this.InsertAmendSiteAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendSiteAccessCompleted(this, new InsertAmendSiteAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The record is selected by five values, loginCode, domain, compCode, siteNo and memCode,
        /// all forwarded after sid and hash.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAccess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDSiteAccess SelectSiteAccess(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode) {
            // siteNo and memCode are both ints, so swapping them in this array would still compile
            // but would send each in the other's position.
            object[] results = this.Invoke(q.bj(-907044094), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain,
                        compCode,
                        siteNo,
                        memCode});
            // A reply with no WTDSiteAccess gives null from this cast.
            return ((WTDSiteAccess)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. EndSelectSiteAccess collects the WTDSiteAccess.
        /// </summary>
        public System.IAsyncResult BeginSelectSiteAccess(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907044094), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain,
                        compCode,
                        siteNo,
                        memCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any request failure before the cast.
        /// </summary>
        public WTDSiteAccess EndSelectSiteAccess(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDSiteAccess)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void SelectSiteAccessAsync(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode) {
            this.SelectSiteAccessAsync(sid, hash, loginCode, domain, compCode, siteNo, memCode, null);
        }
        
        /// <summary>
        /// The WTDSiteAccess is delivered through SelectSiteAccessCompleted.
        /// </summary>
        public void SelectSiteAccessAsync(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode, object userState) {
            if ((this.SelectSiteAccessOperationCompleted == null)) {
                this.SelectSiteAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAccessOperationCompleted);
            }
            this.InvokeAsync(q.bj(-907044094), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain,
                        compCode,
                        siteNo,
                        memCode}, this.SelectSiteAccessOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectSiteAccessCompleted when a handler is attached.
        /// </summary>
        private void OnSelectSiteAccessOperationCompleted(object arg) {
            if ((this.SelectSiteAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectSiteAccessCompleted(this, new SelectSiteAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same five key values as SelectSiteAccess. The bool reply is unboxed, so a
        /// missing value throws NullReferenceException instead of reading as false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSiteAccess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteSiteAccess(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode) {
            // The key values are sent in the same order as in SelectSiteAccess, and the two arrays
            // must keep matching.
            object[] results = this.Invoke(q.bj(-907043973), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain,
                        compCode,
                        siteNo,
                        memCode});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the delete. EndDeleteSiteAccess collects the bool.
        /// </summary>
        public System.IAsyncResult BeginDeleteSiteAccess(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-907043973), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain,
                        compCode,
                        siteNo,
                        memCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the request's error first, then unboxes the reply.
        /// </summary>
        public bool EndDeleteSiteAccess(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void DeleteSiteAccessAsync(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode) {
            this.DeleteSiteAccessAsync(sid, hash, loginCode, domain, compCode, siteNo, memCode, null);
        }
        
        /// <summary>
        /// Event-based delete. The outcome goes to the handler held in
        /// DeleteSiteAccessOperationCompleted, which is built from
        /// OnDeleteSiteAccessOperationCompleted on first use.
        /// </summary>
        public void DeleteSiteAccessAsync(ulong sid, string hash, string loginCode, string domain, string compCode, int siteNo, int memCode, object userState) {
            if ((this.DeleteSiteAccessOperationCompleted == null)) {
                this.DeleteSiteAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSiteAccessOperationCompleted);
            }
            // Sends the same seven arguments in the same order as the blocking and Begin forms of
            // the delete.
            this.InvokeAsync(q.bj(-907043973), new object[] {
                        sid,
                        hash,
                        loginCode,
                        domain,
                        compCode,
                        siteNo,
                        memCode}, this.DeleteSiteAccessOperationCompleted, userState);
        }
    }
}
