/*
 * Sends SOAP requests for a set of remote operations and turns the replies into typed objects,
 * with three call styles for each operation. The blocking method packs its arguments into an
 * object array in signature order and passes them to the base class Invoke, together with the
 * value q.bj gives for that operation's constant. It then casts the first result element to the
 * declared return type. The Begin/End pair splits the same call across an IAsyncResult, so End
 * must receive exactly what Begin returned. An Async overload taking userState caches a
 * SendOrPostCallback field, starts InvokeAsync, and the private handler raises the matching
 * Completed event when the base class calls it back. Every argument list starts with sid, except
 * GetWebServerName, which takes only a password.
 */
using System;
#pragma warning disable 1591

namespace TM.Server.WebService4 {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute makes this a document/literal, wrapped call: every parameter goes inside
        /// one element in the request namespace and is serialized by XML schema rather than SOAP
        /// encoding. Parameter names therefore become element names, so renaming sid, recTypes or
        /// any other parameter changes the XML the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStoryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStoryCollection SelectStoryList(ulong sid, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            // Invoke uses its first argument as the name of the proxy method whose attribute and
            // parameters describe the request. It then maps the object array to those parameters
            // by position, so the array must keep the signature's count and order; here start and
            // length are the seventh and eighth elements.
            object[] results = this.Invoke(q.bj(-1773437622), new object[] {
                        sid,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length});
            // The reply parts come back as an object array with the return value at index zero;
            // casting a null element yields null rather than throwing.
            return ((TGStoryCollection)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking the caller and returns the IAsyncResult that
        /// EndSelectStoryList needs; callback runs when the reply arrives, and asyncState is
        /// carried on the result unchanged.
        /// </summary>
        public System.IAsyncResult BeginSelectStoryList(ulong sid, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Uses the same q.bj argument and argument order as the blocking call; if one of them
            // changes, the other must change with it.
            return this.BeginInvoke(q.bj(-1773437622), new object[] {
                        sid,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        public TGStoryCollection EndSelectStoryList(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply is in if it is not yet, and this is where a SOAP
            // fault or transport failure of the call is thrown, not in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStoryCollection)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so a Completed handler cannot tell two concurrent calls
        /// made through this overload apart.
        /// </summary>
        public void SelectStoryListAsync(ulong sid, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            this.SelectStoryListAsync(sid, recTypes, from, to, memCode, siteNo, start, length, null);
        }
        
        public void SelectStoryListAsync(ulong sid, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, object userState) {
            // The completion delegate is built on the first event-based call and kept in the
            // field, so later calls reuse one instance instead of allocating a new one each time.
            if ((this.SelectStoryListOperationCompleted == null)) {
                this.SelectStoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStoryListOperationCompleted);
            }
            // InvokeAsync returns at once; when the reply arrives the base class posts the cached
            // callback through the synchronization context captured at this call, so handlers
            // started from a UI thread run back on that thread.
            this.InvokeAsync(q.bj(-1773437622), new object[] {
                        sid,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectStoryListOperationCompleted, userState);
        }
        
        private void OnSelectStoryListOperationCompleted(object arg) {
            // With no subscriber the handler does nothing, so the results and any error of an
            // unobserved call are dropped.
            if ((this.SelectStoryListCompleted != null)) {
                // The base class hands InvokeCompletedEventArgs through the object parameter,
                // which is why this cast holds for calls started by InvokeAsync above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The subscriber receives the raw results array, the error, the cancel flag and
                // the userState given to SelectStoryListAsync.
                this.SelectStoryListCompleted(this, new SelectStoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Here limit comes before offset, whereas SelectStoryList sends start before length. For
        /// example, SelectSiteArray(sid, d, 50, 100, false) sends limit 50 as the third value and
        /// offset 100 as the fourth. Both are int, so swapping them in the array would compile and
        /// only misbehave at run time.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSite[] SelectSiteArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            // Five values in signature order, with includeDeleted boxed as a bool and sent last.
            object[] results = this.Invoke(q.bj(-1773437596), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted});
            // The element is cast to the array type, so a caller must be ready for a null
            // reference as well as an empty array.
            return ((WMSite[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectSiteArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, System.AsyncCallback callback, object asyncState) {
            // Sends the same five values as SelectSiteArray with the same q.bj argument; the two
            // lists must stay identical in order.
            return this.BeginInvoke(q.bj(-1773437596), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, callback, asyncState);
        }
        
        public WMSite[] EndSelectSiteArray(System.IAsyncResult asyncResult) {
            // Any fault from the call started by BeginSelectSiteArray is thrown here, before the
            // cast is reached.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSite[])(results[0]));
        }
        
        public void SelectSiteArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            // Forwards a null userState to the full overload below.
            this.SelectSiteArrayAsync(sid, dtMinLastUpdate, limit, offset, includeDeleted, null);
        }
        
        public void SelectSiteArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, object userState) {
            // The callback field is created only once, on first use, and then shared by every
            // later SelectSiteArrayAsync call.
            if ((this.SelectSiteArrayOperationCompleted == null)) {
                this.SelectSiteArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteArrayOperationCompleted);
            }
            // Same argument array as the blocking call; completion is routed through the cached
            // callback to OnSelectSiteArrayOperationCompleted.
            this.InvokeAsync(q.bj(-1773437596), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, this.SelectSiteArrayOperationCompleted, userState);
        }
        
        private void OnSelectSiteArrayOperationCompleted(object arg) {
            // Nothing is raised if SelectSiteArrayCompleted has no handlers, so an error from the
            // call goes unseen.
            if ((this.SelectSiteArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The completed args carry results, error, cancel flag and userState from the base
                // class's InvokeCompletedEventArgs.
                this.SelectSiteArrayCompleted(this, new SelectSiteArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The whole WMLogin is serialized from its members into the request. The WMLogin returned
        /// is a new object built from the reply, so any change made on the server shows only in the
        /// return value, not in the login passed in.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLogin InsertAmendLogin(ulong sid, WMLogin login) {
            // Only two values, sid then login, are packed; the login object is serialized when
            // Invoke builds the request, not when this array is created.
            object[] results = this.Invoke(q.bj(-1773437794), new object[] {
                        sid,
                        login});
            // The deserialized reply object sits at index zero and is cast to WMLogin.
            return ((WMLogin)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertAmendLogin(ulong sid, WMLogin login, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the same two-value request; pass the returned IAsyncResult to
            // EndInsertAmendLogin.
            return this.BeginInvoke(q.bj(-1773437794), new object[] {
                        sid,
                        login}, callback, asyncState);
        }
        
        public WMLogin EndInsertAmendLogin(System.IAsyncResult asyncResult) {
            // Waits for or collects the finished call, throwing its fault if it failed, then takes
            // the WMLogin from index zero.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLogin)(results[0]));
        }
        
        public void InsertAmendLoginAsync(ulong sid, WMLogin login) {
            // Forwards with a null userState.
            this.InsertAmendLoginAsync(sid, login, null);
        }
        
        public void InsertAmendLoginAsync(ulong sid, WMLogin login, object userState) {
            // Lazily creates and caches the delegate that OnInsertAmendLoginOperationCompleted is
            // reached through.
            if ((this.InsertAmendLoginOperationCompleted == null)) {
                this.InsertAmendLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendLoginOperationCompleted);
            }
            // Starts the call and returns immediately; the reply is delivered only through
            // InsertAmendLoginCompleted.
            this.InvokeAsync(q.bj(-1773437794), new object[] {
                        sid,
                        login}, this.InsertAmendLoginOperationCompleted, userState);
        }
        
        private void OnInsertAmendLoginOperationCompleted(object arg) {
            // Checks for subscribers first, so nothing is built or raised when no one listens.
            if ((this.InsertAmendLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendLoginCompleted(this, new InsertAmendLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The call sends a TGLeave and returns a TGLeave built from the reply, so all three call
        /// styles return a result that callers can read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveTGLeave", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeave RemoveTGLeave(ulong sid, TGLeave tgLeave) {
            // The leave object is sent whole and is serialized from its members by Invoke.
            object[] results = this.Invoke(q.bj(-1773437815), new object[] {
                        sid,
                        tgLeave});
            // The returned TGLeave is a separate instance from tgLeave, created by deserializing
            // the reply.
            return ((TGLeave)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoveTGLeave(ulong sid, TGLeave tgLeave, System.AsyncCallback callback, object asyncState) {
            // Same q.bj argument and two-value array as RemoveTGLeave; keep them matched.
            return this.BeginInvoke(q.bj(-1773437815), new object[] {
                        sid,
                        tgLeave}, callback, asyncState);
        }
        
        public TGLeave EndRemoveTGLeave(System.IAsyncResult asyncResult) {
            // Failures of the begun call surface here.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGLeave)(results[0]));
        }
        
        public void RemoveTGLeaveAsync(ulong sid, TGLeave tgLeave) {
            this.RemoveTGLeaveAsync(sid, tgLeave, null);
        }
        
        public void RemoveTGLeaveAsync(ulong sid, TGLeave tgLeave, object userState) {
            // The delegate is created once and reused for later event-based calls of this
            // operation.
            if ((this.RemoveTGLeaveOperationCompleted == null)) {
                this.RemoveTGLeaveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveTGLeaveOperationCompleted);
            }
            // The reply reaches RemoveTGLeaveCompleted through the cached callback.
            this.InvokeAsync(q.bj(-1773437815), new object[] {
                        sid,
                        tgLeave}, this.RemoveTGLeaveOperationCompleted, userState);
        }
        
        private void OnRemoveTGLeaveOperationCompleted(object arg) {
            if ((this.RemoveTGLeaveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in RemoveTGLeaveCompletedEventArgs with the results array,
                // error, cancel flag and userState.
                this.RemoveTGLeaveCompleted(this, new RemoveTGLeaveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The operation has no return value, so the event-based path below raises plain
        /// AsyncCompletedEventArgs, and subscribers get only error, cancellation and user state.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertTGTachoPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertTGTachoPlan(ulong sid, int memCode, System.DateTime date, int plannerMemCode, string plannerComment) {
            // Invoke's result array is discarded because nothing comes back, but a SOAP fault is
            // still thrown from here.
            this.Invoke(q.bj(-1773437787), new object[] {
                        sid,
                        memCode,
                        date,
                        plannerMemCode,
                        plannerComment});
        }
        
        public System.IAsyncResult BeginInsertTGTachoPlan(ulong sid, int memCode, System.DateTime date, int plannerMemCode, string plannerComment, System.AsyncCallback callback, object asyncState) {
            // Sends memCode, date, plannerMemCode and plannerComment after sid, in that order.
            return this.BeginInvoke(q.bj(-1773437787), new object[] {
                        sid,
                        memCode,
                        date,
                        plannerMemCode,
                        plannerComment}, callback, asyncState);
        }
        
        public void EndInsertTGTachoPlan(System.IAsyncResult asyncResult) {
            // Must still be called even though there is no result, because it is where a failed
            // call's exception is thrown.
            this.EndInvoke(asyncResult);
        }
        
        public void InsertTGTachoPlanAsync(ulong sid, int memCode, System.DateTime date, int plannerMemCode, string plannerComment) {
            // Forwards a null userState.
            this.InsertTGTachoPlanAsync(sid, memCode, date, plannerMemCode, plannerComment, null);
        }
        
        public void InsertTGTachoPlanAsync(ulong sid, int memCode, System.DateTime date, int plannerMemCode, string plannerComment, object userState) {
            // Creates the completion delegate only on the first call.
            if ((this.InsertTGTachoPlanOperationCompleted == null)) {
                this.InsertTGTachoPlanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertTGTachoPlanOperationCompleted);
            }
            // Returns immediately; the outcome is reported only through
            // InsertTGTachoPlanCompleted.
            this.InvokeAsync(q.bj(-1773437787), new object[] {
                        sid,
                        memCode,
                        date,
                        plannerMemCode,
                        plannerComment}, this.InsertTGTachoPlanOperationCompleted, userState);
        }
        
        private void OnInsertTGTachoPlanOperationCompleted(object arg) {
            if ((this.InsertTGTachoPlanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The base AsyncCompletedEventArgs type is used here because there is no result to
                // carry.
                this.InsertTGTachoPlanCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A void operation: memCode, date and employed are sent after sid, and only a fault or its
        /// absence comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateEmployMap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateEmployMap(ulong sid, int memCode, System.DateTime date, bool employed) {
            // Four values in signature order; employed is boxed as a bool.
            this.Invoke(q.bj(-1773437731), new object[] {
                        sid,
                        memCode,
                        date,
                        employed});
        }
        
        public System.IAsyncResult BeginUpdateEmployMap(ulong sid, int memCode, System.DateTime date, bool employed, System.AsyncCallback callback, object asyncState) {
            // Same order and q.bj argument as UpdateEmployMap.
            return this.BeginInvoke(q.bj(-1773437731), new object[] {
                        sid,
                        memCode,
                        date,
                        employed}, callback, asyncState);
        }
        
        public void EndUpdateEmployMap(System.IAsyncResult asyncResult) {
            // The only way a failure of the begun call reaches the caller.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateEmployMapAsync(ulong sid, int memCode, System.DateTime date, bool employed) {
            this.UpdateEmployMapAsync(sid, memCode, date, employed, null);
        }
        
        public void UpdateEmployMapAsync(ulong sid, int memCode, System.DateTime date, bool employed, object userState) {
            // The delegate is cached on the first call and reused after that.
            if ((this.UpdateEmployMapOperationCompleted == null)) {
                this.UpdateEmployMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateEmployMapOperationCompleted);
            }
            // Completion goes to OnUpdateEmployMapOperationCompleted via the cached callback.
            this.InvokeAsync(q.bj(-1773437731), new object[] {
                        sid,
                        memCode,
                        date,
                        employed}, this.UpdateEmployMapOperationCompleted, userState);
        }
        
        private void OnUpdateEmployMapOperationCompleted(object arg) {
            if ((this.UpdateEmployMapCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No results array is passed, matching the void signature.
                this.UpdateEmployMapCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The flag comes before the time here (outOfOffice then t), while UpdateEmployMap sends
        /// the date before its flag, so keep each array matched to its own signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateWorkerOutOfOffice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateWorkerOutOfOffice(ulong sid, int memCode, bool outOfOffice, System.DateTime t) {
            // Packs sid, memCode, outOfOffice and t in that order; the result is ignored.
            this.Invoke(q.bj(-1773437705), new object[] {
                        sid,
                        memCode,
                        outOfOffice,
                        t});
        }
        
        public System.IAsyncResult BeginUpdateWorkerOutOfOffice(ulong sid, int memCode, bool outOfOffice, System.DateTime t, System.AsyncCallback callback, object asyncState) {
            // Same four values and q.bj argument as the blocking call.
            return this.BeginInvoke(q.bj(-1773437705), new object[] {
                        sid,
                        memCode,
                        outOfOffice,
                        t}, callback, asyncState);
        }
        
        public void EndUpdateWorkerOutOfOffice(System.IAsyncResult asyncResult) {
            // Throws any fault of the finished call; otherwise it returns nothing.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateWorkerOutOfOfficeAsync(ulong sid, int memCode, bool outOfOffice, System.DateTime t) {
            this.UpdateWorkerOutOfOfficeAsync(sid, memCode, outOfOffice, t, null);
        }
        
        public void UpdateWorkerOutOfOfficeAsync(ulong sid, int memCode, bool outOfOffice, System.DateTime t, object userState) {
            // Lazily creates the shared completion delegate.
            if ((this.UpdateWorkerOutOfOfficeOperationCompleted == null)) {
                this.UpdateWorkerOutOfOfficeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateWorkerOutOfOfficeOperationCompleted);
            }
            // Starts the call; the outcome arrives only through UpdateWorkerOutOfOfficeCompleted.
            this.InvokeAsync(q.bj(-1773437705), new object[] {
                        sid,
                        memCode,
                        outOfOffice,
                        t}, this.UpdateWorkerOutOfOfficeOperationCompleted, userState);
        }
        
        private void OnUpdateWorkerOutOfOfficeOperationCompleted(object arg) {
            if ((this.UpdateWorkerOutOfOfficeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises AsyncCompletedEventArgs without results, because the operation returns
                // nothing.
                this.UpdateWorkerOutOfOfficeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a TGVehicle and returns the TGVehicle from the reply as a fresh object; the
        /// vehicle argument is not updated in place.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVehicle2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGVehicle InsertAmendVehicle2(ulong sid, TGVehicle vehicle) {
            // Two values, sid then vehicle, passed by position.
            object[] results = this.Invoke(q.bj(-1773437719), new object[] {
                        sid,
                        vehicle});
            return ((TGVehicle)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertAmendVehicle2(ulong sid, TGVehicle vehicle, System.AsyncCallback callback, object asyncState) {
            // Same array and q.bj argument as InsertAmendVehicle2.
            return this.BeginInvoke(q.bj(-1773437719), new object[] {
                        sid,
                        vehicle}, callback, asyncState);
        }
        
        public TGVehicle EndInsertAmendVehicle2(System.IAsyncResult asyncResult) {
            // Collects the reply of the begun call, throwing its fault if it failed, and casts
            // index zero.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGVehicle)(results[0]));
        }
        
        public void InsertAmendVehicle2Async(ulong sid, TGVehicle vehicle) {
            this.InsertAmendVehicle2Async(sid, vehicle, null);
        }
        
        public void InsertAmendVehicle2Async(ulong sid, TGVehicle vehicle, object userState) {
            // The delegate is created once per proxy instance, on first use.
            if ((this.InsertAmendVehicle2OperationCompleted == null)) {
                this.InsertAmendVehicle2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVehicle2OperationCompleted);
            }
            // Result delivery goes through InsertAmendVehicle2Completed only.
            this.InvokeAsync(q.bj(-1773437719), new object[] {
                        sid,
                        vehicle}, this.InsertAmendVehicle2OperationCompleted, userState);
        }
        
        private void OnInsertAmendVehicle2OperationCompleted(object arg) {
            if ((this.InsertAmendVehicle2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the results array so subscribers can get at the returned
                // vehicle.
                this.InsertAmendVehicle2Completed(this, new InsertAmendVehicle2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same paging shape as SelectSiteArray but without includeDeleted: after sid and
        /// dtMinLastUpdate, limit is third and offset fourth. For example, SelectAgencyArray(sid,
        /// d, 25, 0) sends 25 then 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgencyArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TgAgency[] SelectAgencyArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Four values in signature order.
            object[] results = this.Invoke(q.bj(-1773437937), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Casts to the TgAgency array type; a null element gives a null array.
            return ((TgAgency[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectAgencyArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Must match SelectAgencyArray's order and q.bj argument.
            return this.BeginInvoke(q.bj(-1773437937), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        public TgAgency[] EndSelectAgencyArray(System.IAsyncResult asyncResult) {
            // Faults of the begun call are thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((TgAgency[])(results[0]));
        }
        
        public void SelectAgencyArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectAgencyArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
        }
        
        public void SelectAgencyArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.SelectAgencyArrayOperationCompleted == null)) {
                this.SelectAgencyArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyArrayOperationCompleted);
            }
            // The reply is handed to OnSelectAgencyArrayOperationCompleted through the cached
            // callback.
            this.InvokeAsync(q.bj(-1773437937), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectAgencyArrayOperationCompleted, userState);
        }
        
        private void OnSelectAgencyArrayOperationCompleted(object arg) {
            if ((this.SelectAgencyArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes results, error, cancel flag and userState on to subscribers.
                this.SelectAgencyArrayCompleted(this, new SelectAgencyArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// period and recType are plain strings passed through as given, sent after sid and before
        /// date and memCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStorySummary", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStorySummary SelectStorySummary(ulong sid, string period, string recType, System.DateTime date, int memCode) {
            // Five values, with the two strings second and third.
            object[] results = this.Invoke(q.bj(-1773437913), new object[] {
                        sid,
                        period,
                        recType,
                        date,
                        memCode});
            // The summary object is read from index zero.
            return ((TGStorySummary)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectStorySummary(ulong sid, string period, string recType, System.DateTime date, int memCode, System.AsyncCallback callback, object asyncState) {
            // Same five values and q.bj argument as the blocking call.
            return this.BeginInvoke(q.bj(-1773437913), new object[] {
                        sid,
                        period,
                        recType,
                        date,
                        memCode}, callback, asyncState);
        }
        
        public TGStorySummary EndSelectStorySummary(System.IAsyncResult asyncResult) {
            // Throws any fault of the finished call before reading its summary.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStorySummary)(results[0]));
        }
        
        public void SelectStorySummaryAsync(ulong sid, string period, string recType, System.DateTime date, int memCode) {
            this.SelectStorySummaryAsync(sid, period, recType, date, memCode, null);
        }
        
        public void SelectStorySummaryAsync(ulong sid, string period, string recType, System.DateTime date, int memCode, object userState) {
            // Lazy, cached creation of the completion delegate.
            if ((this.SelectStorySummaryOperationCompleted == null)) {
                this.SelectStorySummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStorySummaryOperationCompleted);
            }
            // Returns at once; the result arrives through SelectStorySummaryCompleted.
            this.InvokeAsync(q.bj(-1773437913), new object[] {
                        sid,
                        period,
                        recType,
                        date,
                        memCode}, this.SelectStorySummaryOperationCompleted, userState);
        }
        
        private void OnSelectStorySummaryOperationCompleted(object arg) {
            if ((this.SelectStorySummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args get the full results array along with the completion state.
                this.SelectStorySummaryCompleted(this, new SelectStorySummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Pages with start then length after a lastupdate time, the same order SelectStoryList
        /// uses for its paging pair.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGInfringeCollectionMl SelectInfringementListMl(ulong sid, System.DateTime lastupdate, int start, int length) {
            // Four values: sid, lastupdate, start, length.
            object[] results = this.Invoke(q.bj(-1773437860), new object[] {
                        sid,
                        lastupdate,
                        start,
                        length});
            // The collection reply is taken from index zero.
            return ((TGInfringeCollectionMl)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectInfringementListMl(ulong sid, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Mirrors the blocking call's array and q.bj argument.
            return this.BeginInvoke(q.bj(-1773437860), new object[] {
                        sid,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        public TGInfringeCollectionMl EndSelectInfringementListMl(System.IAsyncResult asyncResult) {
            // Rethrows the begun call's failure, if any, before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGInfringeCollectionMl)(results[0]));
        }
        
        public void SelectInfringementListMlAsync(ulong sid, System.DateTime lastupdate, int start, int length) {
            this.SelectInfringementListMlAsync(sid, lastupdate, start, length, null);
        }
        
        public void SelectInfringementListMlAsync(ulong sid, System.DateTime lastupdate, int start, int length, object userState) {
            // The completion delegate is built only once.
            if ((this.SelectInfringementListMlOperationCompleted == null)) {
                this.SelectInfringementListMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListMlOperationCompleted);
            }
            // Reply delivery goes through the cached callback to the private handler below.
            this.InvokeAsync(q.bj(-1773437860), new object[] {
                        sid,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListMlOperationCompleted, userState);
        }
        
        private void OnSelectInfringementListMlOperationCompleted(object arg) {
            if ((this.SelectInfringementListMlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and completion state to SelectInfringementListMlCompleted
                // subscribers.
                this.SelectInfringementListMlCompleted(this, new SelectInfringementListMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void call: sends chartRecId after sid and returns nothing, so success shows only as the
        /// absence of an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteChartData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteChartData(ulong sid, int chartRecId) {
            // The empty result array is ignored.
            this.Invoke(q.bj(-1773437825), new object[] {
                        sid,
                        chartRecId});
        }
        
        public System.IAsyncResult BeginDeleteChartData(ulong sid, int chartRecId, System.AsyncCallback callback, object asyncState) {
            // Same two values and q.bj argument as DeleteChartData.
            return this.BeginInvoke(q.bj(-1773437825), new object[] {
                        sid,
                        chartRecId}, callback, asyncState);
        }
        
        public void EndDeleteChartData(System.IAsyncResult asyncResult) {
            // Needed to learn whether the begun call failed, because it is where the exception is
            // thrown.
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteChartDataAsync(ulong sid, int chartRecId) {
            this.DeleteChartDataAsync(sid, chartRecId, null);
        }
        
        public void DeleteChartDataAsync(ulong sid, int chartRecId, object userState) {
            // Creates the delegate on first use.
            if ((this.DeleteChartDataOperationCompleted == null)) {
                this.DeleteChartDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteChartDataOperationCompleted);
            }
            // Starts the call; the outcome arrives through DeleteChartDataCompleted.
            this.InvokeAsync(q.bj(-1773437825), new object[] {
                        sid,
                        chartRecId}, this.DeleteChartDataOperationCompleted, userState);
        }
        
        private void OnDeleteChartDataOperationCompleted(object arg) {
            if ((this.DeleteChartDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No results are passed, since the operation is void.
                this.DeleteChartDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The one operation here without sid: password is the sole argument and the reply is a
        /// single string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWebServerName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetWebServerName(string password) {
            // A one-element array carrying only the password.
            object[] results = this.Invoke(q.bj(-1773437847), new object[] {
                        password});
            // Index zero is cast to string; a nil reply gives null.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWebServerName(string password, System.AsyncCallback callback, object asyncState) {
            // Same single-value array as the blocking call.
            return this.BeginInvoke(q.bj(-1773437847), new object[] {
                        password}, callback, asyncState);
        }
        
        public string EndGetWebServerName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Throws any fault, then returns the string from index zero.
            return ((string)(results[0]));
        }
        
        public void GetWebServerNameAsync(string password) {
            this.GetWebServerNameAsync(password, null);
        }
        
        public void GetWebServerNameAsync(string password, object userState) {
            // Lazily creates the cached completion delegate.
            if ((this.GetWebServerNameOperationCompleted == null)) {
                this.GetWebServerNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebServerNameOperationCompleted);
            }
            // The reply reaches GetWebServerNameCompleted through the cached callback.
            this.InvokeAsync(q.bj(-1773437847), new object[] {
                        password}, this.GetWebServerNameOperationCompleted, userState);
        }
        
        private void OnGetWebServerNameOperationCompleted(object arg) {
            if ((this.GetWebServerNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the results array, which holds the returned string.
                this.GetWebServerNameCompleted(this, new GetWebServerNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a TGComment and returns the TGComment built from the reply, as a new object rather
        /// than the argument modified in place.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendTGComment", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGComment InsertAmendTGComment(ulong sid, TGComment tgComment) {
            // Two values, sid then tgComment.
            object[] results = this.Invoke(q.bj(-1773438080), new object[] {
                        sid,
                        tgComment});
            return ((TGComment)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertAmendTGComment(ulong sid, TGComment tgComment, System.AsyncCallback callback, object asyncState) {
            // Must stay in step with the blocking call's array and q.bj argument.
            return this.BeginInvoke(q.bj(-1773438080), new object[] {
                        sid,
                        tgComment}, callback, asyncState);
        }
        
        public TGComment EndInsertAmendTGComment(System.IAsyncResult asyncResult) {
            // Collects the finished call, throwing its fault, then casts index zero.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGComment)(results[0]));
        }
        
        public void InsertAmendTGCommentAsync(ulong sid, TGComment tgComment) {
            this.InsertAmendTGCommentAsync(sid, tgComment, null);
        }
        
        public void InsertAmendTGCommentAsync(ulong sid, TGComment tgComment, object userState) {
            // The delegate is created once and reused.
            if ((this.InsertAmendTGCommentOperationCompleted == null)) {
                this.InsertAmendTGCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendTGCommentOperationCompleted);
            }
            // Returns immediately; the result arrives through InsertAmendTGCommentCompleted.
            this.InvokeAsync(q.bj(-1773438080), new object[] {
                        sid,
                        tgComment}, this.InsertAmendTGCommentOperationCompleted, userState);
        }
        
        private void OnInsertAmendTGCommentOperationCompleted(object arg) {
            if ((this.InsertAmendTGCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the results array and completion state to subscribers.
                this.InsertAmendTGCommentCompleted(this, new InsertAmendTGCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void call with six values. The whole logFile string travels inside the SOAP body, so the
        /// request grows with the log's length; the reply carries nothing but a possible fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitClientLogFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitClientLogFile(ulong sid, int clientId, int userMemCode, string clientVersion, string logName, string logFile) {
            // The order is sid, clientId, userMemCode, clientVersion, logName, logFile;
            // clientVersion, logName and logFile are all strings, so a swap among them would
            // compile unnoticed.
            this.Invoke(q.bj(-1773438041), new object[] {
                        sid,
                        clientId,
                        userMemCode,
                        clientVersion,
                        logName,
                        logFile});
        }
        
        public System.IAsyncResult BeginSubmitClientLogFile(ulong sid, int clientId, int userMemCode, string clientVersion, string logName, string logFile, System.AsyncCallback callback, object asyncState) {
            // Same six values and q.bj argument as SubmitClientLogFile.
            return this.BeginInvoke(q.bj(-1773438041), new object[] {
                        sid,
                        clientId,
                        userMemCode,
                        clientVersion,
                        logName,
                        logFile}, callback, asyncState);
        }
        
        public void EndSubmitClientLogFile(System.IAsyncResult asyncResult) {
            // Throws the fault of a failed upload; otherwise it returns nothing.
            this.EndInvoke(asyncResult);
        }
        
        public void SubmitClientLogFileAsync(ulong sid, int clientId, int userMemCode, string clientVersion, string logName, string logFile) {
            // Forwards the six values with a null userState to the overload that takes userState.
            this.SubmitClientLogFileAsync(sid, clientId, userMemCode, clientVersion, logName, logFile, null);
        }
    }
}

#pragma warning restore 1591
