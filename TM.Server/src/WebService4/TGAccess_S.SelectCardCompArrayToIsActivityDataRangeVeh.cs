/*
 * Calls remote SOAP operations through the SoapHttpClientProtocol base class. Most operations here
 * come in up to four forms: a blocking method built on Invoke, a Begin/End pair built on
 * BeginInvoke and EndInvoke, and event-based Async overloads built on InvokeAsync. Within one
 * operation every form passes the same q.bj value as the operation name and packs its arguments in
 * the same positional order, and any returned value is cast from element 0 of the result array.
 * Each Async form creates its SendOrPostCallback on first use and caches it in a field of the
 * class. That callback's private handler turns the base class's InvokeCompletedEventArgs into the
 * operation's public completed event. A Begin call has to be finished by the End method of the
 * same operation, using the IAsyncResult that Begin returned.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
namespace TM.Server.WebService4 {
    /// <remarks/>
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
       
        /// <remarks/>
        public void SessionUpdateSyncFailAsync(ulong sid, int unauditedChartCount, int digitalImageCount) {
            // Convenience overload that forwards a null userState, so the completed event still
            // fires but its UserState is null. Handlers therefore cannot tell apart overlapping
            // calls made through this overload.
            this.SessionUpdateSyncFailAsync(sid, unauditedChartCount, digitalImageCount, null);
        }

        /// <remarks/>
        public void SessionUpdateSyncFailAsync(ulong sid, int unauditedChartCount, int digitalImageCount, object userState) {
            // The completion delegate is created only when the field is still null, so every later
            // call on this proxy instance reuses the same SendOrPostCallback instead of allocating
            // a new one.
            if ((this.SessionUpdateSyncFailOperationCompleted == null)) {
                // InvokeAsync posts this callback through the synchronization context that was
                // current when the call started. That is how the handler below, and the public
                // event it raises, run on the caller's context, for example a UI thread.
                this.SessionUpdateSyncFailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionUpdateSyncFailOperationCompleted);
            }
            // InvokeAsync returns immediately and the three values are serialized in this order. A
            // transport error or SOAP fault is not thrown here; it arrives later as the Error of
            // the completion arguments.
            this.InvokeAsync(q.bj(-1773444840), new object[] {
                        sid,
                        unauditedChartCount,
                        digitalImageCount}, this.SessionUpdateSyncFailOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the asynchronous call ends, with arg being the InvokeCompletedEventArgs built
        /// by the base class. This operation returns no value, so Results is ignored and only
        /// error, cancellation and user state are forwarded.
        /// </summary>
        private void OnSessionUpdateSyncFailOperationCompleted(object arg) {
            // If nothing has subscribed, the outcome is discarded, and that includes any error, so
            // a failed call can go unnoticed.
            if ((this.SessionUpdateSyncFailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers get this proxy as sender and should check Error and Cancelled before
                // relying on the call having succeeded.
                this.SessionUpdateSyncFailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardCompArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardCompCollection SelectCardCompArray(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // Blocking call: Invoke serializes the array positionally against the parameters of
            // this attributed method, wraps them in one literal SOAP element, and waits for the
            // reply. On a SOAP fault or transport error it throws, so the return line is never
            // reached. start and length are passed through unchanged; this proxy does no range
            // checking.
            object[] results = this.Invoke(q.bj(-1773444804), new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length});
            // Element 0 holds the deserialized return value. The cast gives null if the reply
            // carried no collection and throws InvalidCastException if the element has another
            // type.
            return ((TGCardCompCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardCompArray(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns at once. callback runs when the
            // reply is ready, and asyncState is exposed through the returned IAsyncResult. The
            // result, or any failure, can be read only by passing that IAsyncResult to
            // EndSelectCardCompArray.
            return this.BeginInvoke(q.bj(-1773444804), new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardCompCollection EndSelectCardCompArray(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request has not finished yet and rethrows any fault raised
            // while it ran. It must be given the IAsyncResult from BeginSelectCardCompArray, not
            // one from another operation.
            object[] results = this.EndInvoke(asyncResult);
            // Unwrapped exactly like the blocking form, so both paths give callers the same kind
            // of value for the same reply.
            return ((TGCardCompCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardCompArrayAsync(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // Delegates with a null userState; see the full overload for how completion is
            // reported.
            this.SelectCardCompArrayAsync(sid, cardLastUpdate, memCode, siteNo, start, length, null);
        }
        
        /// <remarks/>
        public void SelectCardCompArrayAsync(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, object userState) {
            if ((this.SelectCardCompArrayOperationCompleted == null)) {
                // A single cached delegate serves every SelectCardCompArrayAsync call on this
                // instance and points at the private handler below.
                this.SelectCardCompArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompArrayOperationCompleted);
            }
            // Packed in the same order as the blocking SelectCardCompArray so both forms serialize
            // the request identically. The reply is delivered later through
            // SelectCardCompArrayCompleted, not returned from this method.
            this.InvokeAsync(q.bj(-1773444804), new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectCardCompArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the handlers of void operations, this one passes invokeArgs.Results into
        /// SelectCardCompArrayCompletedEventArgs, so the subscriber can read the returned
        /// collection from the event arguments.
        /// </summary>
        private void OnSelectCardCompArrayOperationCompleted(object arg) {
            if ((this.SelectCardCompArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event arguments are built even when Error is set, so a subscriber reading
                // the result must check Error first.
                this.SelectCardCompArrayCompleted(this, new SelectCardCompArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SessionRegister", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SessionRegister(string username) {
            // SessionRegister sends only the username, with no sid argument, and returns whatever
            // string the reply carries. A reply with no value gives null.
            object[] results = this.Invoke(q.bj(-1773444782), new object[] {
                        username});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSessionRegister(string username, System.AsyncCallback callback, object asyncState) {
            // Begin form of SessionRegister; its IAsyncResult must be handed to EndSessionRegister
            // to obtain the string or to have a fault rethrown.
            return this.BeginInvoke(q.bj(-1773444782), new object[] {
                        username}, callback, asyncState);
        }

        /// <remarks/>
        public string EndSessionRegister(System.IAsyncResult asyncResult) {
            // Rethrows any exception captured while the request begun by BeginSessionRegister was
            // running, and blocks until that request finishes.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void SessionRegisterAsync(string username) {
            // Forwards a null userState to the overload below.
            this.SessionRegisterAsync(username, null);
        }

        /// <remarks/>
        public void SessionRegisterAsync(string username, object userState) {
            if ((this.SessionRegisterOperationCompleted == null)) {
                // Cached on first use like the other completion delegates, so repeated calls share
                // one SendOrPostCallback.
                this.SessionRegisterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionRegisterOperationCompleted);
            }
            // Only the username goes on the wire; the string result later reaches
            // SessionRegisterCompleted subscribers through the event arguments.
            this.InvokeAsync(q.bj(-1773444782), new object[] {
                        username}, this.SessionRegisterOperationCompleted, userState);
        }

        private void OnSessionRegisterOperationCompleted(object arg) {
            if ((this.SessionRegisterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed on to SessionRegisterCompletedEventArgs, so the returned
                // string is reachable from the event when the call did not fail.
                this.SessionRegisterCompleted(this, new SessionRegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SessionRegisterDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SessionRegisterDetail(string username, TSessionDetail detail) {
            // detail is serialized by XmlSerializer as part of the wrapped request, so only its
            // publicly serializable members are sent. The username comes first, matching the
            // attributed signature, because Invoke matches the array to parameters by position.
            object[] results = this.Invoke(q.bj(-1773444788), new object[] {
                        username,
                        detail});
            // The string reply is taken from element 0 and is null if the response had no value.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSessionRegisterDetail(string username, TSessionDetail detail, System.AsyncCallback callback, object asyncState) {
            // Non-blocking variant; finish it with EndSessionRegisterDetail and the returned
            // IAsyncResult.
            return this.BeginInvoke(q.bj(-1773444788), new object[] {
                        username,
                        detail}, callback, asyncState);
        }

        /// <remarks/>
        public string EndSessionRegisterDetail(System.IAsyncResult asyncResult) {
            // Blocks until completion and rethrows any fault that occurred during the asynchronous
            // request.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void SessionRegisterDetailAsync(string username, TSessionDetail detail) {
            // Forwards with a null userState.
            this.SessionRegisterDetailAsync(username, detail, null);
        }

        /// <remarks/>
        public void SessionRegisterDetailAsync(string username, TSessionDetail detail, object userState) {
            if ((this.SessionRegisterDetailOperationCompleted == null)) {
                // Created once and then reused by every SessionRegisterDetailAsync call on this
                // proxy.
                this.SessionRegisterDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionRegisterDetailOperationCompleted);
            }
            // Same argument order as the blocking SessionRegisterDetail; the outcome is reported
            // through SessionRegisterDetailCompleted.
            this.InvokeAsync(q.bj(-1773444788), new object[] {
                        username,
                        detail}, this.SessionRegisterDetailOperationCompleted, userState);
        }

        private void OnSessionRegisterDetailOperationCompleted(object arg) {
            if ((this.SessionRegisterDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so subscribers can read the string reply once Error is null.
                this.SessionRegisterDetailCompleted(this, new SessionRegisterDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLoginArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLogin[] SelectLoginArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // domains and serviceTypes are sent as arrays of repeated elements. dtMinLastUpdate is
            // written as an xs:dateTime, so its DateTime.Kind can change how the value appears on
            // the wire. limit and offset are sent as given, with no checks on this side.
            object[] results = this.Invoke(q.bj(-1773444768), new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The reply is cast to WMLogin[]. It may be null rather than empty if the response
            // contained no array, so callers should handle both cases.
            return ((WMLogin[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectLoginArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same six positional arguments; complete it with
            // EndSelectLoginArray.
            return this.BeginInvoke(q.bj(-1773444768), new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public WMLogin[] EndSelectLoginArray(System.IAsyncResult asyncResult) {
            // Waits for the reply and rethrows any failure captured during the asynchronous call.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLogin[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectLoginArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState.
            this.SelectLoginArrayAsync(sid, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <remarks/>
        public void SelectLoginArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectLoginArrayOperationCompleted == null)) {
                // Lazily created, shared completion delegate for SelectLoginArrayAsync.
                this.SelectLoginArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginArrayOperationCompleted);
            }
            // Same order as the blocking form. If domains and serviceTypes are swapped here, the
            // strings are silently sent in the other parameter's place, because the array is
            // positional.
            this.InvokeAsync(q.bj(-1773444768), new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectLoginArrayOperationCompleted, userState);
        }
        
        private void OnSelectLoginArrayOperationCompleted(object arg) {
            if ((this.SelectLoginArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so subscribers can read the WMLogin array from
                // SelectLoginArrayCompletedEventArgs.
                this.SelectLoginArrayCompleted(this, new SelectLoginArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SessionUpdateDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SessionUpdateDetail(ulong sid, TSessionDetail detail) {
            // This operation returns nothing, so the array from Invoke is discarded. Success is
            // shown only by Invoke returning without an exception.
            this.Invoke(q.bj(-1773444965), new object[] {
                        sid,
                        detail});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSessionUpdateDetail(ulong sid, TSessionDetail detail, System.AsyncCallback callback, object asyncState) {
            // Begin form; the request has to be completed with EndSessionUpdateDetail.
            return this.BeginInvoke(q.bj(-1773444965), new object[] {
                        sid,
                        detail}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSessionUpdateDetail(System.IAsyncResult asyncResult) {
            // Called only to finish the request and surface any fault; there is no result to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SessionUpdateDetailAsync(ulong sid, TSessionDetail detail) {
            // Forwards with a null userState.
            this.SessionUpdateDetailAsync(sid, detail, null);
        }
        
        /// <remarks/>
        public void SessionUpdateDetailAsync(ulong sid, TSessionDetail detail, object userState) {
            if ((this.SessionUpdateDetailOperationCompleted == null)) {
                // Cached on first use, like the other completion delegates.
                this.SessionUpdateDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionUpdateDetailOperationCompleted);
            }
            // sid and detail are sent in the same order as the blocking SessionUpdateDetail.
            this.InvokeAsync(q.bj(-1773444965), new object[] {
                        sid,
                        detail}, this.SessionUpdateDetailOperationCompleted, userState);
        }
        
        private void OnSessionUpdateDetailOperationCompleted(object arg) {
            if ((this.SessionUpdateDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no return value, so subscribers get a base
                // AsyncCompletedEventArgs and only Error, Cancelled and UserState carry
                // information.
                this.SessionUpdateDetailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerCalendarDay", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGWorkerCalendarDay SelectWorkerCalendarDay(ulong sid, int memCode, System.DateTime day) {
            // day is written as an xs:dateTime, so its Kind affects how it is serialized. sid,
            // memCode and day must stay in this order to match the attributed signature.
            object[] results = this.Invoke(q.bj(-1773444943), new object[] {
                        sid,
                        memCode,
                        day});
            // Cast from element 0; null if the reply carried no object.
            return ((TGWorkerCalendarDay)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerCalendarDay(ulong sid, int memCode, System.DateTime day, System.AsyncCallback callback, object asyncState) {
            // Begin form; finish with EndSelectWorkerCalendarDay.
            return this.BeginInvoke(q.bj(-1773444943), new object[] {
                        sid,
                        memCode,
                        day}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGWorkerCalendarDay EndSelectWorkerCalendarDay(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives and rethrows any fault raised during the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGWorkerCalendarDay)(results[0]));
        }
        
        /// <remarks/>
        public void SelectWorkerCalendarDayAsync(ulong sid, int memCode, System.DateTime day) {
            // Forwards with a null userState.
            this.SelectWorkerCalendarDayAsync(sid, memCode, day, null);
        }
        
        /// <remarks/>
        public void SelectWorkerCalendarDayAsync(ulong sid, int memCode, System.DateTime day, object userState) {
            if ((this.SelectWorkerCalendarDayOperationCompleted == null)) {
                // Shared completion delegate, created on the first asynchronous call.
                this.SelectWorkerCalendarDayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerCalendarDayOperationCompleted);
            }
            // Arguments match the blocking form's order; the outcome is raised through
            // SelectWorkerCalendarDayCompleted.
            this.InvokeAsync(q.bj(-1773444943), new object[] {
                        sid,
                        memCode,
                        day}, this.SelectWorkerCalendarDayOperationCompleted, userState);
        }
        
        private void OnSelectWorkerCalendarDayOperationCompleted(object arg) {
            if ((this.SelectWorkerCalendarDayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the calendar day object is available from the event
                // arguments.
                this.SelectWorkerCalendarDayCompleted(this, new SelectWorkerCalendarDayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendTGLeave", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeave InsertAmendTGLeave(ulong sid, TGLeave tgLeave) {
            // tgLeave is serialized into the request and a separate TGLeave is deserialized from
            // the reply. The caller's instance is not modified, so any values from the reply must
            // be read from the returned object.
            object[] results = this.Invoke(q.bj(-1773444909), new object[] {
                        sid,
                        tgLeave});
            // The returned TGLeave is a new object built from the response, or null if the
            // response held none.
            return ((TGLeave)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendTGLeave(ulong sid, TGLeave tgLeave, System.AsyncCallback callback, object asyncState) {
            // Begin form; complete with EndInsertAmendTGLeave to get the returned TGLeave.
            return this.BeginInvoke(q.bj(-1773444909), new object[] {
                        sid,
                        tgLeave}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGLeave EndInsertAmendTGLeave(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any fault from the asynchronous request.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGLeave)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendTGLeaveAsync(ulong sid, TGLeave tgLeave) {
            // Forwards with a null userState.
            this.InsertAmendTGLeaveAsync(sid, tgLeave, null);
        }
        
        /// <remarks/>
        public void InsertAmendTGLeaveAsync(ulong sid, TGLeave tgLeave, object userState) {
            if ((this.InsertAmendTGLeaveOperationCompleted == null)) {
                // Created once per proxy instance and then reused.
                this.InsertAmendTGLeaveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendTGLeaveOperationCompleted);
            }
            // Same positional order as the blocking InsertAmendTGLeave.
            this.InvokeAsync(q.bj(-1773444909), new object[] {
                        sid,
                        tgLeave}, this.InsertAmendTGLeaveOperationCompleted, userState);
        }
        
        private void OnInsertAmendTGLeaveOperationCompleted(object arg) {
            if ((this.InsertAmendTGLeaveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so subscribers can read the TGLeave from the reply.
                this.InsertAmendTGLeaveCompleted(this, new InsertAmendTGLeaveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectMemberCodeArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // dtMinLastUpdate, limit and offset are passed through unchanged after sid. The order
            // matters because Invoke binds them by position.
            object[] results = this.Invoke(q.bj(-1773444920), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Cast to int[]; a reply without an array gives null rather than an empty array.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberCodeArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Begin form; complete with EndSelectMemberCodeArray.
            return this.BeginInvoke(q.bj(-1773444920), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndSelectMemberCodeArray(System.IAsyncResult asyncResult) {
            // Blocks until completion and rethrows any captured fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectMemberCodeArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Forwards with a null userState.
            this.SelectMemberCodeArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectMemberCodeArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectMemberCodeArrayOperationCompleted == null)) {
                // Shared completion delegate for SelectMemberCodeArrayAsync, created lazily.
                this.SelectMemberCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberCodeArrayOperationCompleted);
            }
            // Same argument order as the blocking form; results arrive through
            // SelectMemberCodeArrayCompleted.
            this.InvokeAsync(q.bj(-1773444920), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectMemberCodeArrayOperationCompleted, userState);
        }

        private void OnSelectMemberCodeArrayOperationCompleted(object arg) {
            if ((this.SelectMemberCodeArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the int array is readable from the event.
                this.SelectMemberCodeArrayCompleted(this, new SelectMemberCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardComp", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardComp SelectCardComp(ulong sid, string cardNo) {
            // Sends sid and cardNo as written; cardNo is not validated on this side.
            object[] results = this.Invoke(q.bj(-1773444884), new object[] {
                        sid,
                        cardNo});
            // Cast to TGCardComp; null if the reply held no object.
            return ((TGCardComp)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardComp(ulong sid, string cardNo, System.AsyncCallback callback, object asyncState) {
            // Begin form; complete with EndSelectCardComp.
            return this.BeginInvoke(q.bj(-1773444884), new object[] {
                        sid,
                        cardNo}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardComp EndSelectCardComp(System.IAsyncResult asyncResult) {
            // Waits for the reply and rethrows any error from the asynchronous call.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCardComp)(results[0]));
        }

        /// <remarks/>
        public void SelectCardCompAsync(ulong sid, string cardNo) {
            // Forwards with a null userState.
            this.SelectCardCompAsync(sid, cardNo, null);
        }
        
        /// <remarks/>
        public void SelectCardCompAsync(ulong sid, string cardNo, object userState) {
            if ((this.SelectCardCompOperationCompleted == null)) {
                // Lazily created, reused completion delegate.
                this.SelectCardCompOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompOperationCompleted);
            }
            // Same order as the blocking SelectCardComp.
            this.InvokeAsync(q.bj(-1773444884), new object[] {
                        sid,
                        cardNo}, this.SelectCardCompOperationCompleted, userState);
        }
        
        private void OnSelectCardCompOperationCompleted(object arg) {
            if ((this.SelectCardCompCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the TGCardComp reply reaches SelectCardCompCompleted
                // subscribers.
                this.SelectCardCompCompleted(this, new SelectCardCompCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertVUTGM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertVUTGM(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName) {
            // Eight positional values. dataSource is an enum and XmlSerializer writes it by name,
            // so a value not defined in EDataSource makes serialization throw before anything is
            // sent. dtLastRead is written as an xs:dateTime.
            object[] results = this.Invoke(q.bj(-1773445095), new object[] {
                        sid,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName});
            // The int reply is unboxed from element 0. If that element were null, the unboxing
            // would throw NullReferenceException rather than return 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertVUTGM(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same eight arguments; finish with EndInsertVUTGM.
            return this.BeginInvoke(q.bj(-1773445095), new object[] {
                        sid,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndInsertVUTGM(System.IAsyncResult asyncResult) {
            // Blocks until completion and rethrows any fault from the asynchronous request.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxed to int exactly as in the blocking form.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertVUTGMAsync(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName) {
            // Forwards with a null userState.
            this.InsertVUTGMAsync(sid, imageData, serialNo, clientVersion, dataSource, site, dtLastRead, dataSourceName, null);
        }
        
        /// <remarks/>
        public void InsertVUTGMAsync(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName, object userState) {
            if ((this.InsertVUTGMOperationCompleted == null)) {
                // Shared completion delegate, created on first use.
                this.InsertVUTGMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertVUTGMOperationCompleted);
            }
            // Order must match the blocking InsertVUTGM, because both are bound positionally to
            // the same attributed parameters.
            this.InvokeAsync(q.bj(-1773445095), new object[] {
                        sid,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName}, this.InsertVUTGMOperationCompleted, userState);
        }
        
        private void OnInsertVUTGMOperationCompleted(object arg) {
            if ((this.InsertVUTGMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so subscribers can read the int reply from
                // InsertVUTGMCompletedEventArgs.
                this.InsertVUTGMCompleted(this, new InsertVUTGMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertVUImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertVUImage(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName) {
            // Nine positional values, with two separate ints, siteUser and siteVehicle. Swapping
            // them in this array would silently send each value in the other's slot. Enum and
            // DateTime values are serialized as in InsertVUTGM.
            object[] results = this.Invoke(q.bj(-1773445065), new object[] {
                        sid,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        siteVehicle,
                        dataSourceName});
            // Unboxed to int from element 0; as with InsertVUTGM, a null element would throw
            // rather than give 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertVUImage(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same nine arguments; finish with EndInsertVUImage.
            return this.BeginInvoke(q.bj(-1773445065), new object[] {
                        sid,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        siteVehicle,
                        dataSourceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndInsertVUImage(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any captured fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertVUImageAsync(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName) {
            // Forwards with a null userState.
            this.InsertVUImageAsync(sid, imageData, serialNo, clientVersion, dataSource, siteUser, dtLastRead, siteVehicle, dataSourceName, null);
        }
        
        /// <remarks/>
        public void InsertVUImageAsync(ulong sid, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName, object userState) {
            if ((this.InsertVUImageOperationCompleted == null)) {
                // Lazily created completion delegate shared by all InsertVUImageAsync calls.
                this.InsertVUImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertVUImageOperationCompleted);
            }
            // Same order as the blocking form, with siteUser before dtLastRead and siteVehicle
            // after it.
            this.InvokeAsync(q.bj(-1773445065), new object[] {
                        sid,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        siteVehicle,
                        dataSourceName}, this.InsertVUImageOperationCompleted, userState);
        }
        
        private void OnInsertVUImageOperationCompleted(object arg) {
            if ((this.InsertVUImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the int reply is available on the event.
                this.InsertVUImageCompleted(this, new InsertVUImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsActivityDataRangeDrv", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TIsActivityData2[] IsActivityDataRangeDrv(ulong sid, int memCode, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] TGDrivePeriod[] drivePeriodList) {
            // Because the parameter's array items are marked not nullable, null entries in
            // drivePeriodList are left out rather than written as nil elements. The server can
            // therefore receive a shorter list than the one passed in.
            object[] results = this.Invoke(q.bj(-1773445085), new object[] {
                        sid,
                        memCode,
                        drivePeriodList});
            // The returned items are also declared not nillable; a reply with no array gives null
            // after the cast.
            return ((TIsActivityData2[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsActivityDataRangeDrv(ulong sid, int memCode, TGDrivePeriod[] drivePeriodList, System.AsyncCallback callback, object asyncState) {
            // Begin form; finish with EndIsActivityDataRangeDrv.
            return this.BeginInvoke(q.bj(-1773445085), new object[] {
                        sid,
                        memCode,
                        drivePeriodList}, callback, asyncState);
        }
        
        /// <remarks/>
        public TIsActivityData2[] EndIsActivityDataRangeDrv(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((TIsActivityData2[])(results[0]));
        }
        
        /// <remarks/>
        public void IsActivityDataRangeDrvAsync(ulong sid, int memCode, TGDrivePeriod[] drivePeriodList) {
            // Forwards with a null userState.
            this.IsActivityDataRangeDrvAsync(sid, memCode, drivePeriodList, null);
        }
        
        /// <remarks/>
        public void IsActivityDataRangeDrvAsync(ulong sid, int memCode, TGDrivePeriod[] drivePeriodList, object userState) {
            if ((this.IsActivityDataRangeDrvOperationCompleted == null)) {
                // Created once per instance and then reused.
                this.IsActivityDataRangeDrvOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActivityDataRangeDrvOperationCompleted);
            }
            // Same three arguments in the same order as the blocking form.
            this.InvokeAsync(q.bj(-1773445085), new object[] {
                        sid,
                        memCode,
                        drivePeriodList}, this.IsActivityDataRangeDrvOperationCompleted, userState);
        }
        
        private void OnIsActivityDataRangeDrvOperationCompleted(object arg) {
            if ((this.IsActivityDataRangeDrvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the TIsActivityData2 array is readable from the event.
                this.IsActivityDataRangeDrvCompleted(this, new IsActivityDataRangeDrvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsActivityDataRangeVeh", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TIsActivityData2[] IsActivityDataRangeVeh(ulong sid, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] TGDrivePeriod[] drivePeriodList) {
            // Same array handling as IsActivityDataRangeDrv but with no memCode, so only sid and
            // the period list are sent, and null periods are dropped from the request.
            object[] results = this.Invoke(q.bj(-1773445052), new object[] {
                        sid,
                        drivePeriodList});
            // Cast to TIsActivityData2[]; null if the reply carried no array.
            return ((TIsActivityData2[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsActivityDataRangeVeh(ulong sid, TGDrivePeriod[] drivePeriodList, System.AsyncCallback callback, object asyncState) {
            // Begin form; finish with EndIsActivityDataRangeVeh.
            return this.BeginInvoke(q.bj(-1773445052), new object[] {
                        sid,
                        drivePeriodList}, callback, asyncState);
        }
        
        /// <remarks/>
        public TIsActivityData2[] EndIsActivityDataRangeVeh(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any fault from the asynchronous call.
            object[] results = this.EndInvoke(asyncResult);
            return ((TIsActivityData2[])(results[0]));
        }
        
        /// <remarks/>
        public void IsActivityDataRangeVehAsync(ulong sid, TGDrivePeriod[] drivePeriodList) {
            // Forwards with a null userState.
            this.IsActivityDataRangeVehAsync(sid, drivePeriodList, null);
        }
        
        /// <remarks/>
        public void IsActivityDataRangeVehAsync(ulong sid, TGDrivePeriod[] drivePeriodList, object userState) {
            if ((this.IsActivityDataRangeVehOperationCompleted == null)) {
                // Lazily created, shared completion delegate.
                this.IsActivityDataRangeVehOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActivityDataRangeVehOperationCompleted);
            }
            // Same order as the blocking IsActivityDataRangeVeh.
            this.InvokeAsync(q.bj(-1773445052), new object[] {
                        sid,
                        drivePeriodList}, this.IsActivityDataRangeVehOperationCompleted, userState);
        }
        
        private void OnIsActivityDataRangeVehOperationCompleted(object arg) {
            if ((this.IsActivityDataRangeVehCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so subscribers receive the returned array.
                this.IsActivityDataRangeVehCompleted(this, new IsActivityDataRangeVehCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRequiredTMClientVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRequiredTMClientVersion(string password, string serviceCode, string serviceCountry, string compCode, string version, int clientId) {
            // Takes no sid. The password and the other identifiers are sent as ordinary string
            // parameters in the SOAP body, in this order, and clientId is sent as an int.
            object[] results = this.Invoke(q.bj(-1773444999), new object[] {
                        password,
                        serviceCode,
                        serviceCountry,
                        compCode,
                        version,
                        clientId});
            // The string reply from element 0; null if the response held no value.
            return ((string)(results[0]));
        }
    }
}
