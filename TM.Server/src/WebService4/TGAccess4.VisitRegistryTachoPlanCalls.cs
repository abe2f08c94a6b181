/*
 * Client-side SOAP calls for visits, visit people, visit logs and their counts, registry lookups,
 * employment map updates, client exception reports and tacho plan inserts, all sent through the
 * SoapHttpClientProtocol base class. Each operation comes in three forms. The blocking form uses
 * Invoke. The Begin/End pair uses BeginInvoke and EndInvoke, and End must get the IAsyncResult
 * from the matching Begin. The event-based ...Async overloads use InvokeAsync with a lazily cached
 * SendOrPostCallback, and a private On...Completed handler raises the public ...Completed event.
 * Within an operation, every form packs the same positional object[] and passes the string from
 * q.bj for the same constant. Every operation except AddClientExceptions sends sid and hash in the
 * first two slots.
 */
namespace TM.Server.WebService4 {
    
    public partial class TGAccess4 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void SelectVisitArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // The completion delegate is created only on the first async call and then kept in
            // SelectVisitArrayOperationCompleted, so later calls reuse the one delegate instead of
            // allocating a new one each time.
            if ((this.SelectVisitArrayOperationCompleted == null)) {
                this.SelectVisitArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitArrayOperationCompleted);
            }
            // Invoke, BeginInvoke and InvokeAsync look up the target method's serialization
            // metadata by this name, so the string must name a method on this class that carries a
            // SoapDocumentMethodAttribute, or the call fails before anything is sent.
            string methodName = q.bj(-907043021);
            // The array is positional. Slot i is serialized as the i-th parameter of the target
            // method, so swapping assignments would, for example, send dtTo's value under the
            // dtFrom element.
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            parameters[5] = limit;
            // limit and offset are sent as given, with no range check here, so zero or negative
            // values reach the server unchanged.
            parameters[6] = offset;
            // InvokeAsync returns at once. When the request ends, the base class posts the cached
            // delegate with an InvokeCompletedEventArgs that carries userState back, so the caller
            // can match the completion to this call or pass userState to CancelAsync.
            this.InvokeAsync(methodName, parameters, this.SelectVisitArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once per finished request, whether it succeeded, failed or was cancelled. If no
        /// handler is attached to SelectVisitArrayCompleted, the result and any error are dropped
        /// without a trace.
        /// </summary>
        private void OnSelectVisitArrayOperationCompleted(object arg) {
            if ((this.SelectVisitArrayCompleted != null)) {
                // The cast holds because the base class hands this callback an
                // InvokeCompletedEventArgs for every completed InvokeAsync call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));

                // Error and Cancelled are forwarded rather than thrown, so a failed request shows
                // up only through the event args that subscribers inspect.
                this.SelectVisitArrayCompleted(this, new SelectVisitArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeople", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitPeople SelectVisitPeople(ulong sid, string hash, int id) {
            // Blocking form: Invoke serializes the request, waits for the response and throws on a
            // SOAP fault or transport error, so a failure never comes back as a null result.
            string methodName = q.bj(-907043036);
            object[] results;
            // Three slots, in the order sid, hash, id, matching the declared parameters. Adding or
            // reordering a parameter needs the same change in BeginSelectVisitPeople and both
            // SelectVisitPeopleAsync overloads.
            object[] parameters = new object[3];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = id;
            // Invoke returns the response values with the method's return value in slot 0,
            // followed by any out parameters.
            results = this.Invoke(methodName, parameters);
            // If the response carries no WMVisitPeople, results[0] is null and the reference cast
            // yields null rather than throwing.
            return ((WMVisitPeople)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeople(ulong sid, string hash, int id, System.AsyncCallback callback, object asyncState) {
            // Same name string and the same parameter layout as SelectVisitPeople; only the way of
            // waiting differs.
            string methodName = q.bj(-907043036);
            object[] parameters = new object[3];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = id;
            // Returns immediately. callback runs when the response arrives, and the returned
            // IAsyncResult, which also exposes asyncState, must later be passed to
            // EndSelectVisitPeople.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }

        /// <remarks/>
        public WMVisitPeople EndSelectVisitPeople(System.IAsyncResult asyncResult) {
            object[] results;
            // EndInvoke blocks if the request is still running and rethrows any fault or transport
            // error from it, so errors from the Begin call appear here.
            results = this.EndInvoke(asyncResult);
            // Slot 0 holds the return value, as in the blocking form.
            return ((WMVisitPeople)(results[0]));
        }

        /// <remarks/>
        public void SelectVisitPeopleAsync(ulong sid, string hash, int id) {
            // Passing null as userState leaves concurrent SelectVisitPeople calls
            // indistinguishable by UserState in their completion args.
            this.SelectVisitPeopleAsync(sid, hash, id, null);
        }

        /// <remarks/>
        public void SelectVisitPeopleAsync(ulong sid, string hash, int id, object userState) {
            // Lazy, cached creation of the completion delegate, as for every ...Async overload in
            // this class.
            if ((this.SelectVisitPeopleOperationCompleted == null)) {
                this.SelectVisitPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleOperationCompleted);
            }
            string methodName = q.bj(-907043036);
            object[] parameters = new object[3];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = id;
            // The response is delivered only through SelectVisitPeopleCompleted; nothing is
            // returned here.
            this.InvokeAsync(methodName, parameters, this.SelectVisitPeopleOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards the outcome to SelectVisitPeopleCompleted when it has subscribers; otherwise
        /// the response is discarded.
        /// </summary>
        private void OnSelectVisitPeopleOperationCompleted(object arg) {
            if ((this.SelectVisitPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));

                // Results goes into SelectVisitPeopleCompletedEventArgs together with Error,
                // Cancelled and UserState, and subscribers read the WMVisitPeople from there.
                this.SelectVisitPeopleCompleted(this, new SelectVisitPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeopleArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitPeople[] SelectVisitPeopleArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Every SelectVisitPeopleArray entry point passes this same constant, so they all
            // resolve to the one target method.
            string methodName = q.bj(-907043044);
            object[] results;
            // Seven slots. dtFrom and dtTo occupy 2 and 3, dtMinLastUpdate occupies 4, and the
            // paging pair limit and offset occupy 5 and 6.
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            // dtMinLastUpdate is a separate filter value from the dtFrom and dtTo range and is
            // sent alongside them.
            parameters[4] = dtMinLastUpdate;
            parameters[5] = limit;
            // Paging values go out unchecked. With limit 50 and offset 100, the server receives
            // exactly those two ints in slots 5 and 6.
            parameters[6] = offset;
            results = this.Invoke(methodName, parameters);
            // A missing array in the response comes back as null, which differs from an empty
            // array of Length 0, so callers should handle both.
            return ((WMVisitPeople[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeopleArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Non-blocking twin of SelectVisitPeopleArray with the same seven-slot layout.
            string methodName = q.bj(-907043044);
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            parameters[5] = limit;
            parameters[6] = offset;
            // The IAsyncResult returned here is the only handle EndSelectVisitPeopleArray accepts
            // for this request.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }

        /// <remarks/>
        public WMVisitPeople[] EndSelectVisitPeopleArray(System.IAsyncResult asyncResult) {
            object[] results;
            // Blocks until the response arrives if it has not yet, and rethrows the request's
            // error if there was one.
            results = this.EndInvoke(asyncResult);
            // Slot 0 is the returned array, or null, as in the blocking form.
            return ((WMVisitPeople[])(results[0]));
        }

        /// <remarks/>
        public void SelectVisitPeopleArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Convenience overload that forwards with a null userState.
            this.SelectVisitPeopleArrayAsync(sid, hash, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectVisitPeopleArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Created on first use and cached, so repeated calls share one SendOrPostCallback.
            if ((this.SelectVisitPeopleArrayOperationCompleted == null)) {
                this.SelectVisitPeopleArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleArrayOperationCompleted);
            }
            string methodName = q.bj(-907043044);
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            parameters[5] = limit;
            parameters[6] = offset;
            // Any exception from the request is not thrown here. It arrives as Error in
            // SelectVisitPeopleArrayCompleted.
            this.InvokeAsync(methodName, parameters, this.SelectVisitPeopleArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Raises SelectVisitPeopleArrayCompleted only if someone subscribed. Without subscribers,
        /// both the data and any error are lost.
        /// </summary>
        private void OnSelectVisitPeopleArrayOperationCompleted(object arg) {
            if ((this.SelectVisitPeopleArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));

                // Results is handed on as given, and the typed args object gives subscribers
                // access to the WMVisitPeople[] response.
                this.SelectVisitPeopleArrayCompleted(this, new SelectVisitPeopleArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitLogArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitLog[] SelectVisitLogArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset) {
            // Visit log query: it shares the date range and paging of the array calls above, but
            // slot 4 holds an int lastLogId instead of a DateTime.
            string methodName = q.bj(-907042945);
            object[] results;
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            // lastLogId is an int in slot 4, so it serializes as an integer element where the
            // visit queries send a DateTime in that slot.
            parameters[4] = lastLogId;
            parameters[5] = limit;
            parameters[6] = offset;
            results = this.Invoke(methodName, parameters);
            // As with the other array calls, a missing array yields null rather than an empty
            // WMVisitLog[].
            return ((WMVisitLog[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitLogArray(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Same layout as SelectVisitLogArray: sid, hash, dtFrom, dtTo, lastLogId, limit,
            // offset.
            string methodName = q.bj(-907042945);
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = lastLogId;
            parameters[5] = limit;
            parameters[6] = offset;
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }

        /// <remarks/>
        public WMVisitLog[] EndSelectVisitLogArray(System.IAsyncResult asyncResult) {
            object[] results;
            // EndInvoke surfaces any fault from the Begin call, so it should be called even when
            // the result is not needed.
            results = this.EndInvoke(asyncResult);
            return ((WMVisitLog[])(results[0]));
        }

        /// <remarks/>
        public void SelectVisitLogArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset) {
            // Forwards with userState null.
            this.SelectVisitLogArrayAsync(sid, hash, dtFrom, dtTo, lastLogId, limit, offset, null);
        }

        /// <remarks/>
        public void SelectVisitLogArrayAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, int limit, int offset, object userState) {
            // Lazily created and cached completion delegate for the log query.
            if ((this.SelectVisitLogArrayOperationCompleted == null)) {
                this.SelectVisitLogArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitLogArrayOperationCompleted);
            }
            string methodName = q.bj(-907042945);
            object[] parameters = new object[7];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = lastLogId;
            parameters[5] = limit;
            parameters[6] = offset;
            // Control returns before the request is sent or answered, and the outcome comes only
            // through SelectVisitLogArrayCompleted.
            this.InvokeAsync(methodName, parameters, this.SelectVisitLogArrayOperationCompleted, userState);
        }

        /// <summary>
        /// Silent when SelectVisitLogArrayCompleted has no handlers.
        /// </summary>
        private void OnSelectVisitLogArrayOperationCompleted(object arg) {
            if ((this.SelectVisitLogArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));

                // Error, Cancelled and UserState reach subscribers unchanged through the typed
                // args.
                this.SelectVisitLogArrayCompleted(this, new SelectVisitLogArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVisitArrayCount(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Count query taking the same five filter values as the visit array queries, without
            // limit and offset.
            string methodName = q.bj(-907042987);
            object[] results;
            // Five slots, in the order sid, hash, dtFrom, dtTo, dtMinLastUpdate.
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            // Invoke throws on failure, so reaching the next line means a response was parsed.
            results = this.Invoke(methodName, parameters);
            // Unboxing requires slot 0 to be a boxed int. A null there throws
            // NullReferenceException instead of yielding 0, and any other type throws
            // InvalidCastException.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitArrayCount(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Same name constant and five-slot layout as SelectVisitArrayCount.
            string methodName = q.bj(-907042987);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            // The caller's callback runs when the response arrives, and EndSelectVisitArrayCount
            // collects the number.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectVisitArrayCount(System.IAsyncResult asyncResult) {
            object[] results;
            // Rethrows any error from the request.
            results = this.EndInvoke(asyncResult);
            // The same unboxing rule as the blocking form applies: a null slot 0 throws rather
            // than returning 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectVisitArrayCountAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Forwards with a null userState.
            this.SelectVisitArrayCountAsync(sid, hash, dtFrom, dtTo, dtMinLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectVisitArrayCountAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, object userState) {
            // Cached delegate, created on the first async count call.
            if ((this.SelectVisitArrayCountOperationCompleted == null)) {
                this.SelectVisitArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitArrayCountOperationCompleted);
            }
            string methodName = q.bj(-907042987);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            // The count is delivered only through SelectVisitArrayCountCompleted.
            this.InvokeAsync(methodName, parameters, this.SelectVisitArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Dropped silently if SelectVisitArrayCountCompleted has no subscribers.
        /// </summary>
        private void OnSelectVisitArrayCountOperationCompleted(object arg) {
            if ((this.SelectVisitArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args let subscribers read the int result from Results.
                this.SelectVisitArrayCountCompleted(this, new SelectVisitArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeopleArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVisitPeopleArrayCount(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Count query for visit people, using the same filters as SelectVisitPeopleArray minus
            // the paging pair.
            string methodName = q.bj(-907042895);
            object[] results;
            // The layout matches SelectVisitArrayCount: sid, hash, dtFrom, dtTo, dtMinLastUpdate.
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            results = this.Invoke(methodName, parameters);
            // A null or non-int slot 0 throws on unboxing.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeopleArrayCount(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Non-blocking twin with an identical parameter layout.
            string methodName = q.bj(-907042895);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            // The IAsyncResult returned here must be passed to EndSelectVisitPeopleArrayCount.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectVisitPeopleArrayCount(System.IAsyncResult asyncResult) {
            object[] results;
            // Waits for completion if needed and rethrows any request error.
            results = this.EndInvoke(asyncResult);
            // The same unboxing rule applies as in the blocking form.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectVisitPeopleArrayCountAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Forwards with userState null.
            this.SelectVisitPeopleArrayCountAsync(sid, hash, dtFrom, dtTo, dtMinLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectVisitPeopleArrayCountAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, object userState) {
            // Lazily created and cached.
            if ((this.SelectVisitPeopleArrayCountOperationCompleted == null)) {
                this.SelectVisitPeopleArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleArrayCountOperationCompleted);
            }
            string methodName = q.bj(-907042895);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = dtMinLastUpdate;
            // Returns at once, and the result and errors arrive only through
            // SelectVisitPeopleArrayCountCompleted.
            this.InvokeAsync(methodName, parameters, this.SelectVisitPeopleArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing if no handler is attached.
        /// </summary>
        private void OnSelectVisitPeopleArrayCountOperationCompleted(object arg) {
            if ((this.SelectVisitPeopleArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState to subscribers in the typed args.
                this.SelectVisitPeopleArrayCountCompleted(this, new SelectVisitPeopleArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitLogArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVisitLogArrayCount(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId) {
            // Log count query; slot 4 carries the int lastLogId, matching SelectVisitLogArray
            // without limit and offset.
            string methodName = q.bj(-907042921);
            object[] results;
            // Five slots, in the order sid, hash, dtFrom, dtTo, lastLogId.
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = lastLogId;
            results = this.Invoke(methodName, parameters);
            // The int return is unboxed from slot 0 and throws if that slot is null.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitLogArrayCount(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, System.AsyncCallback callback, object asyncState) {
            // Same name constant and layout as SelectVisitLogArrayCount.
            string methodName = q.bj(-907042921);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = lastLogId;
            // The result is collected with EndSelectVisitLogArrayCount using the returned
            // IAsyncResult.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectVisitLogArrayCount(System.IAsyncResult asyncResult) {
            object[] results;
            // Rethrows any fault or transport error raised while the request ran.
            results = this.EndInvoke(asyncResult);
            // Same unboxing rule as the blocking form.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectVisitLogArrayCountAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId) {
            // Forwards with a null userState.
            this.SelectVisitLogArrayCountAsync(sid, hash, dtFrom, dtTo, lastLogId, null);
        }
        
        /// <remarks/>
        public void SelectVisitLogArrayCountAsync(ulong sid, string hash, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, object userState) {
            // The completion delegate is built once and reused.
            if ((this.SelectVisitLogArrayCountOperationCompleted == null)) {
                this.SelectVisitLogArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitLogArrayCountOperationCompleted);
            }
            string methodName = q.bj(-907042921);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = dtFrom;
            parameters[3] = dtTo;
            parameters[4] = lastLogId;
            // The outcome is reported through SelectVisitLogArrayCountCompleted only.
            this.InvokeAsync(methodName, parameters, this.SelectVisitLogArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// The result is discarded when no subscriber is attached.
        /// </summary>
        private void OnSelectVisitLogArrayCountOperationCompleted(object arg) {
            if ((this.SelectVisitLogArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the typed args to subscribers on the posted callback.
                this.SelectVisitLogArrayCountCompleted(this, new SelectVisitLogArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateEmployMap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateEmployMap(ulong sid, string hash, int memCode, System.DateTime date, bool employed) {
            // Update call with no return value, so success shows only as the absence of an
            // exception.
            string methodName = q.bj(-907042832);
            // Five slots: sid, hash, memCode, date, employed.
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = memCode;
            parameters[3] = date;
            // The bool is serialized as an XML boolean in slot 4, with no mapping here.
            parameters[4] = employed;
            // The object[] returned by Invoke is ignored because the operation has no return value
            // or out parameters.
            this.Invoke(methodName, parameters);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateEmployMap(ulong sid, string hash, int memCode, System.DateTime date, bool employed, System.AsyncCallback callback, object asyncState) {
            // Same name constant and layout as UpdateEmployMap.
            string methodName = q.bj(-907042832);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = memCode;
            parameters[3] = date;
            parameters[4] = employed;
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateEmployMap(System.IAsyncResult asyncResult) {
            // EndInvoke is still needed with no result to read, because it completes the request
            // and rethrows any error from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateEmployMapAsync(ulong sid, string hash, int memCode, System.DateTime date, bool employed) {
            // Forwards with userState null.
            this.UpdateEmployMapAsync(sid, hash, memCode, date, employed, null);
        }
        
        /// <remarks/>
        public void UpdateEmployMapAsync(ulong sid, string hash, int memCode, System.DateTime date, bool employed, object userState) {
            // Cached completion delegate, created on first use.
            if ((this.UpdateEmployMapOperationCompleted == null)) {
                this.UpdateEmployMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateEmployMapOperationCompleted);
            }
            string methodName = q.bj(-907042832);
            object[] parameters = new object[5];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = memCode;
            parameters[3] = date;
            parameters[4] = employed;
            // Errors reach the caller only through UpdateEmployMapCompleted.
            this.InvokeAsync(methodName, parameters, this.UpdateEmployMapOperationCompleted, userState);
        }
        
        /// <summary>
        /// If UpdateEmployMapCompleted has no handlers, a failed update goes unnoticed.
        /// </summary>
        private void OnUpdateEmployMapOperationCompleted(object arg) {
            if ((this.UpdateEmployMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because there is no result, and
                // invokeArgs.Results is not passed on.
                this.UpdateEmployMapCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectRegistry", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMRegistry SelectRegistry(ulong sid, string hash, string keyName, string serverName) {
            // Single registry read keyed by two strings, keyName and serverName.
            string methodName = q.bj(-907042838);
            object[] results;
            object[] parameters = new object[4];
            parameters[0] = sid;
            parameters[1] = hash;
            // keyName and serverName are sent as given, so null or empty strings reach the server
            // unchanged.
            parameters[2] = keyName;
            parameters[3] = serverName;
            results = this.Invoke(methodName, parameters);
            // A missing WMRegistry in the response casts to null rather than throwing.
            return ((WMRegistry)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectRegistry(ulong sid, string hash, string keyName, string serverName, System.AsyncCallback callback, object asyncState) {
            // Non-blocking twin with the same four-slot layout.
            string methodName = q.bj(-907042838);
            object[] parameters = new object[4];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = keyName;
            parameters[3] = serverName;
            // The returned IAsyncResult is the handle EndSelectRegistry needs.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public WMRegistry EndSelectRegistry(System.IAsyncResult asyncResult) {
            object[] results;
            // Rethrows any error from the request.
            results = this.EndInvoke(asyncResult);
            // Slot 0 carries the WMRegistry, or null.
            return ((WMRegistry)(results[0]));
        }
        
        /// <remarks/>
        public void SelectRegistryAsync(ulong sid, string hash, string keyName, string serverName) {
            // Forwards with a null userState.
            this.SelectRegistryAsync(sid, hash, keyName, serverName, null);
        }
        
        /// <remarks/>
        public void SelectRegistryAsync(ulong sid, string hash, string keyName, string serverName, object userState) {
            // Lazily created and cached delegate.
            if ((this.SelectRegistryOperationCompleted == null)) {
                this.SelectRegistryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectRegistryOperationCompleted);
            }
            string methodName = q.bj(-907042838);
            object[] parameters = new object[4];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = keyName;
            parameters[3] = serverName;
            // The registry value arrives only through SelectRegistryCompleted.
            this.InvokeAsync(methodName, parameters, this.SelectRegistryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Silently discarded when SelectRegistryCompleted has no handlers.
        /// </summary>
        private void OnSelectRegistryOperationCompleted(object arg) {
            if ((this.SelectRegistryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args give subscribers the WMRegistry from Results.
                this.SelectRegistryCompleted(this, new SelectRegistryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectRegistryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMRegistry[] SelectRegistryList(ulong sid, string hash, WMRegistry[] keys) {
            // Batch registry read: an array of WMRegistry keys goes out and an array of WMRegistry
            // comes back.
            string methodName = q.bj(-907042851);
            object[] results;
            object[] parameters = new object[3];
            parameters[0] = sid;
            parameters[1] = hash;
            // The whole keys array is serialized into slot 2. A null array is sent as null, and an
            // empty array as an empty element list.
            parameters[2] = keys;
            results = this.Invoke(methodName, parameters);
            // The response array may be null, which is distinct from empty, so callers should
            // check both cases.
            return ((WMRegistry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectRegistryList(ulong sid, string hash, WMRegistry[] keys, System.AsyncCallback callback, object asyncState) {
            // Same layout as SelectRegistryList: sid, hash, keys.
            string methodName = q.bj(-907042851);
            object[] parameters = new object[3];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = keys;
            // The IAsyncResult returned here feeds EndSelectRegistryList.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public WMRegistry[] EndSelectRegistryList(System.IAsyncResult asyncResult) {
            object[] results;
            // Waits if needed and rethrows any request error.
            results = this.EndInvoke(asyncResult);
            return ((WMRegistry[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectRegistryListAsync(ulong sid, string hash, WMRegistry[] keys) {
            // Forwards with userState null.
            this.SelectRegistryListAsync(sid, hash, keys, null);
        }
        
        /// <remarks/>
        public void SelectRegistryListAsync(ulong sid, string hash, WMRegistry[] keys, object userState) {
            // The completion delegate is created once and reused.
            if ((this.SelectRegistryListOperationCompleted == null)) {
                this.SelectRegistryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectRegistryListOperationCompleted);
            }
            string methodName = q.bj(-907042851);
            object[] parameters = new object[3];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = keys;
            // The response array arrives only through SelectRegistryListCompleted.
            this.InvokeAsync(methodName, parameters, this.SelectRegistryListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Dropped when no subscriber is attached.
        /// </summary>
        private void OnSelectRegistryListOperationCompleted(object arg) {
            if ((this.SelectRegistryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the response array to subscribers in the typed args.
                this.SelectRegistryListCompleted(this, new SelectRegistryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddClientExceptions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddClientExceptions(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level) {
            // The only operation in this class whose first two slots carry password and compCode
            // instead of sid and hash.
            string methodName = q.bj(-907050553);
            // Eleven slots in declaration order, from password through level. The three ints
            // (site, clientID and level's underlying enum) sit at indexes 2, 9 and 10.
            object[] parameters = new object[11];
            parameters[0] = password;
            parameters[1] = compCode;
            parameters[2] = site;
            parameters[3] = sMessage;
            parameters[4] = sTraceBack;
            parameters[5] = sVersion;
            parameters[6] = sIP;
            parameters[7] = sExceptionType;
            parameters[8] = sLocation;
            parameters[9] = clientID;
            // XmlSerializer writes the EExceptLevel value by member name and throws when the value
            // matches no defined member.
            parameters[10] = level;
            // Nothing is returned, so a completed call with no exception is the only sign that the
            // report was accepted.
            this.Invoke(methodName, parameters);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddClientExceptions(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level, System.AsyncCallback callback, object asyncState) {
            // Same name constant and eleven-slot layout as AddClientExceptions.
            string methodName = q.bj(-907050553);
            object[] parameters = new object[11];
            parameters[0] = password;
            parameters[1] = compCode;
            parameters[2] = site;
            parameters[3] = sMessage;
            parameters[4] = sTraceBack;
            parameters[5] = sVersion;
            parameters[6] = sIP;
            parameters[7] = sExceptionType;
            parameters[8] = sLocation;
            parameters[9] = clientID;
            parameters[10] = level;
            // The IAsyncResult returned here must be passed to EndAddClientExceptions.
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddClientExceptions(System.IAsyncResult asyncResult) {
            // Completes the request and rethrows any fault, even though there is no result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddClientExceptionsAsync(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level) {
            // Forwards with a null userState.
            this.AddClientExceptionsAsync(password, compCode, site, sMessage, sTraceBack, sVersion, sIP, sExceptionType, sLocation, clientID, level, null);
        }
        
        /// <remarks/>
        public void AddClientExceptionsAsync(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level, object userState) {
            // Lazily created and cached completion delegate.
            if ((this.AddClientExceptionsOperationCompleted == null)) {
                this.AddClientExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddClientExceptionsOperationCompleted);
            }
            string methodName = q.bj(-907050553);
            object[] parameters = new object[11];
            parameters[0] = password;
            parameters[1] = compCode;
            parameters[2] = site;
            parameters[3] = sMessage;
            parameters[4] = sTraceBack;
            parameters[5] = sVersion;
            parameters[6] = sIP;
            parameters[7] = sExceptionType;
            parameters[8] = sLocation;
            parameters[9] = clientID;
            parameters[10] = level;
            // A failure to deliver the report is visible only through
            // AddClientExceptionsCompleted.
            this.InvokeAsync(methodName, parameters, this.AddClientExceptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// If AddClientExceptionsCompleted has no handlers, errors from this call are lost.
        /// </summary>
        private void OnAddClientExceptionsOperationCompleted(object arg) {
            if ((this.AddClientExceptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded because the operation has no return value.
                this.AddClientExceptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertTGTachoPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertTGTachoPlan(ulong sid, string hash, int memCode, System.DateTime date, int plannerMemCode, string plannerComment) {
            // Insert call with no return value; success means only that Invoke did not throw.
            string methodName = q.bj(-907043276);
            // Six slots: sid, hash, memCode, date, plannerMemCode, plannerComment.
            object[] parameters = new object[6];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = memCode;
            parameters[3] = date;
            // plannerMemCode in slot 4 is a separate int from memCode in slot 2, and swapping the
            // two assignments would swap their meaning on the server.
            parameters[4] = plannerMemCode;
            // plannerComment is sent as given, including null or empty.
            parameters[5] = plannerComment;
            this.Invoke(methodName, parameters);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertTGTachoPlan(ulong sid, string hash, int memCode, System.DateTime date, int plannerMemCode, string plannerComment, System.AsyncCallback callback, object asyncState) {
            // Same name constant and layout as InsertTGTachoPlan.
            string methodName = q.bj(-907043276);
            object[] parameters = new object[6];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = memCode;
            parameters[3] = date;
            parameters[4] = plannerMemCode;
            parameters[5] = plannerComment;
            return this.BeginInvoke(methodName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInsertTGTachoPlan(System.IAsyncResult asyncResult) {
            // EndInvoke is required to finish the request and to surface any error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InsertTGTachoPlanAsync(ulong sid, string hash, int memCode, System.DateTime date, int plannerMemCode, string plannerComment) {
            // Forwards with userState null.
            this.InsertTGTachoPlanAsync(sid, hash, memCode, date, plannerMemCode, plannerComment, null);
        }
        
        /// <remarks/>
        public void InsertTGTachoPlanAsync(ulong sid, string hash, int memCode, System.DateTime date, int plannerMemCode, string plannerComment, object userState) {
            // The completion delegate is created once and reused.
            if ((this.InsertTGTachoPlanOperationCompleted == null)) {
                this.InsertTGTachoPlanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertTGTachoPlanOperationCompleted);
            }
            string methodName = q.bj(-907043276);
            object[] parameters = new object[6];
            parameters[0] = sid;
            parameters[1] = hash;
            parameters[2] = memCode;
            parameters[3] = date;
            parameters[4] = plannerMemCode;
            parameters[5] = plannerComment;
            // Insert failures reach the caller only through InsertTGTachoPlanCompleted.
            this.InvokeAsync(methodName, parameters, this.InsertTGTachoPlanOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without subscribers, the outcome of the insert is discarded.
        /// </summary>
        private void OnInsertTGTachoPlanOperationCompleted(object arg) {
            if ((this.InsertTGTachoPlanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs since there are no results to pass on.
                this.InsertTGTachoPlanCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
