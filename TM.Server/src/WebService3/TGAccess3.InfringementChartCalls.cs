/*
 * Client-side SOAP proxy calls to the TGAccess3 service for infringement lists, chart lists and
 * single chart records, with each remote operation reachable in four ways. A synchronous method
 * packs its arguments into an object array in parameter order, sends it through the base-class
 * Invoke and casts element 0 of the reply to the declared type. Begin/End pairs do the same work
 * over an IAsyncResult. The ...Async overloads start an event-based call whose completion passes
 * through a SendOrPostCallback, created on first use, into a private On...Completed method, which
 * unwraps the InvokeCompletedEventArgs and raises the matching handler if one is set. Every
 * variant passes the same operation-name string, which Invoke uses to find the method carrying the
 * SoapDocumentMethod attribute, so that string, the method name and the attribute must agree.
 */
namespace TM.Server.WebService3 {
    using TM.Server.WebService4;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Completion target for the event-based SelectInfringementListCountChart call; the base
        /// class passes it the args it built and posts the call to the synchronization context
        /// captured when the request started, so a UI caller gets it on its own thread.
        /// </summary>
        private void OnSelectInfringementListCountChartOperationCompleted(object arg) {
            // With no handler set, the reply is dropped here, and so is any error it carries;
            // nothing is thrown to the caller of the ...Async method.
            if ((this.selectInfringementListCountChartCompletedHandler != null)) {
                // The cast holds because InvokeAsync hands its callback an
                // InvokeCompletedEventArgs; nothing else reaches this method.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on, not element 0, so reading the typed value
                // is left to the event-args class; passing this as sender lets one handler serve
                // several proxy instances.
                this.selectInfringementListCountChartCompletedHandler(this, new SelectInfringementListCountChartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCountChartMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCountChartMl(ulong sid, string hash, System.DateTime lastupdate) {
            // The arguments go in the same order as the method's parameters; in the wrapped
            // literal style each one becomes a child element named after its parameter, so
            // reordering them or renaming a parameter changes the request the server receives.
            object[] results = this.Invoke("SelectInfringementListCountChartMl", new object[] {
                        sid,
                        hash,
                        lastupdate});
            // Unboxing to int throws InvalidCastException if the reply holds another type and
            // NullReferenceException if element 0 is null; a SOAP fault never gets this far,
            // because Invoke throws SoapException first.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListCountChartMl(ulong sid, string hash, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking and returns the handle that must later go to
            // EndSelectInfringementListCountChartMl; callback runs when the reply arrives, and
            // asyncState comes back as the handle's AsyncState.
            return this.BeginInvoke("SelectInfringementListCountChartMl", new object[] {
                        sid,
                        hash,
                        lastupdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectInfringementListCountChartMl(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply is in and rethrows here, not in Begin, any
            // transport error or SOAP fault raised during the call.
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing rule as the synchronous path: the count must come back as a boxed int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListCountChartMlAsync(ulong sid, string hash, System.DateTime lastupdate) {
            // Starts the call with a null userState, which leaves the completed handler no value
            // for telling overlapping calls apart.
            this.SelectInfringementListCountChartMlAsync(sid, hash, lastupdate, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListCountChartMlAsync(ulong sid, string hash, System.DateTime lastupdate, object userState) {
            // The delegate is created on the first async call and kept in the field, so later
            // calls reuse one instance instead of building a new callback each time.
            if ((this.SelectInfringementListCountChartMlOperationCompleted == null)) {
                this.SelectInfringementListCountChartMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountChartMlOperationCompleted);
            }
            // userState comes back as UserState in the completion event and is the key that the
            // base class CancelAsync takes, so a distinct object per call lets a caller match or
            // cancel one request while others are running.
            this.InvokeAsync("SelectInfringementListCountChartMl", new object[] {
                        sid,
                        hash,
                        lastupdate}, this.SelectInfringementListCountChartMlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after each event-based SelectInfringementListCountChartMl call ends; Error and
        /// Cancelled are forwarded as the base class set them, so a subscriber has to check both
        /// before reading the result.
        /// </summary>
        private void OnSelectInfringementListCountChartMlOperationCompleted(object arg) {
            if ((this.selectInfringementListCountChartMlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args are built only when a handler exists, so an unobserved call allocates
                // nothing beyond the base-class bookkeeping.
                this.selectInfringementListCountChartMlCompletedHandler(this, new SelectInfringementListCountChartMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGInfringeCollection SelectInfringementList(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            // The five values are sent exactly as given; for example, SelectInfringementList(sid,
            // hash, lastupdate, 0, 50) puts start 0 and length 50 into the request, and this
            // method checks neither range nor sign.
            object[] results = this.Invoke("SelectInfringementList", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length});
            // A reference cast: a null element 0 gives a null collection rather than an exception,
            // while a reply of a different type throws InvalidCastException.
            return ((TGInfringeCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementList(ulong sid, string hash, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            // The argument array must match the synchronous method's parameter order, because
            // BeginInvoke serializes it against that method's signature under the same operation
            // name.
            return this.BeginInvoke("SelectInfringementList", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGInfringeCollection EndSelectInfringementList(System.IAsyncResult asyncResult) {
            // The asyncResult must be the one returned by BeginSelectInfringementList on this
            // proxy; EndInvoke uses it to find the pending reply and rethrows any failure from the
            // call.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGInfringeCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            // Starts the call with a null userState; see the six-argument overload for how the
            // state is used.
            this.SelectInfringementListAsync(sid, hash, lastupdate, start, length, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length, object userState) {
            if ((this.SelectInfringementListOperationCompleted == null)) {
                // This field is separate from the ones used by the other operations, so each
                // operation keeps its own callback that routes to its own On...Completed method.
                this.SelectInfringementListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListOperationCompleted);
            }
            // Returns as soon as the request is queued; the result arrives only through
            // selectInfringementListCompletedHandler, via
            // OnSelectInfringementListOperationCompleted.
            this.InvokeAsync("SelectInfringementList", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListOperationCompleted, userState);
        }
        
        private void OnSelectInfringementListOperationCompleted(object arg) {
            // A handler attached after the call has started still receives this completion,
            // because the field is read only when the reply arrives.
            if ((this.selectInfringementListCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SelectInfringementListCompletedEventArgs receives the raw Results array together
                // with Error, Cancelled and the caller's UserState, in that order.
                this.selectInfringementListCompletedHandler(this, new SelectInfringementListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGInfringeCollectionMl SelectInfringementListMl(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            // Takes the same five arguments as SelectInfringementList but names a different
            // operation, and its reply is deserialized as TGInfringeCollectionMl, so the two calls
            // cannot stand in for each other.
            object[] results = this.Invoke("SelectInfringementListMl", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length});
            // As in the other list calls, a null element 0 comes back as a null collection; only a
            // type mismatch throws.
            return ((TGInfringeCollectionMl)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListMl(ulong sid, string hash, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Mirrors SelectInfringementListMl's arguments one for one; changing the order in one
            // place and not the other would send values under the wrong element names.
            return this.BeginInvoke("SelectInfringementListMl", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGInfringeCollectionMl EndSelectInfringementListMl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Casts element 0 to TGInfringeCollectionMl, the same type the synchronous
            // SelectInfringementListMl returns.
            return ((TGInfringeCollectionMl)(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListMlAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            this.SelectInfringementListMlAsync(sid, hash, lastupdate, start, length, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListMlAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length, object userState) {
            if ((this.SelectInfringementListMlOperationCompleted == null)) {
                // Filled on the first SelectInfringementListMlAsync call and reused afterwards; it
                // is independent of the callback for SelectInfringementList.
                this.SelectInfringementListMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListMlOperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListMl", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListMlOperationCompleted, userState);
        }
        
        private void OnSelectInfringementListMlOperationCompleted(object arg) {
            if ((this.selectInfringementListMlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds SelectInfringementListMlCompletedEventArgs, so subscribers to this
                // operation and to SelectInfringementList receive different args types even though
                // both take the same inputs.
                this.selectInfringementListMlCompletedHandler(this, new SelectInfringementListMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListMl07", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGInfringeCollectionMl SelectInfringementListMl07(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            // The argument list and return type are the same as SelectInfringementListMl; only the
            // operation name string differs, and that name alone decides which server method runs.
            object[] results = this.Invoke("SelectInfringementListMl07", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length});
            // Returns the same TGInfringeCollectionMl type as SelectInfringementListMl, so code
            // handling the reply can serve both operations.
            return ((TGInfringeCollectionMl)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListMl07(ulong sid, string hash, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            // The operation name string is the only thing that separates this call from
            // BeginSelectInfringementListMl; copying the block without changing it would call the
            // other operation.
            return this.BeginInvoke("SelectInfringementListMl07", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGInfringeCollectionMl EndSelectInfringementListMl07(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same null-passes-through, mismatch-throws cast as in the synchronous
            // SelectInfringementListMl07.
            return ((TGInfringeCollectionMl)(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListMl07Async(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            this.SelectInfringementListMl07Async(sid, hash, lastupdate, start, length, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListMl07Async(ulong sid, string hash, System.DateTime lastupdate, int start, int length, object userState) {
            if ((this.SelectInfringementListMl07OperationCompleted == null)) {
                // Points the callback at OnSelectInfringementListMl07OperationCompleted, so
                // completions go to selectInfringementListMl07CompletedHandler and not to the
                // handler for the Ml call.
                this.SelectInfringementListMl07OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListMl07OperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListMl07", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListMl07OperationCompleted, userState);
        }
        
        private void OnSelectInfringementListMl07OperationCompleted(object arg) {
            if ((this.selectInfringementListMl07CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args type is specific to the Ml07 operation even though the payload type
                // matches the Ml call's.
                this.selectInfringementListMl07CompletedHandler(this, new SelectInfringementListMl07CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListChart", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartInfringe[] SelectInfringementListChart(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            // Returns a plain array of chart entries rather than a collection type; start and
            // length are forwarded unchanged, as in the other list calls.
            object[] results = this.Invoke("SelectInfringementListChart", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length});
            // A null element 0 comes back as a null array, which callers have to tell apart from
            // an empty one before using Length.
            return ((TGChartInfringe[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListChart(ulong sid, string hash, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Packs the same five values as the synchronous chart-list call, in the same order.
            return this.BeginInvoke("SelectInfringementListChart", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGChartInfringe[] EndSelectInfringementListChart(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Casts the reply to TGChartInfringe[], the same array type the synchronous call
            // returns.
            return ((TGChartInfringe[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListChartAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            this.SelectInfringementListChartAsync(sid, hash, lastupdate, start, length, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListChartAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length, object userState) {
            if ((this.SelectInfringementListChartOperationCompleted == null)) {
                // Routes completions of this chart-list call to
                // OnSelectInfringementListChartOperationCompleted.
                this.SelectInfringementListChartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListChartOperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListChart", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListChartOperationCompleted, userState);
        }
        
        private void OnSelectInfringementListChartOperationCompleted(object arg) {
            if ((this.selectInfringementListChartCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SelectInfringementListChartCompletedEventArgs receives the untyped Results
                // array; the typed array is read from it there, not here.
                this.selectInfringementListChartCompletedHandler(this, new SelectInfringementListChartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListChartMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartInfringeMl[] SelectInfringementListChartMl(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            // The Ml chart list returns TGChartInfringeMl[] under its own operation name; its
            // parameters are the same as SelectInfringementListChart's.
            object[] results = this.Invoke("SelectInfringementListChartMl", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length});
            // A null reply stays null, and an array of any other element type throws
            // InvalidCastException.
            return ((TGChartInfringeMl[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListChartMl(ulong sid, string hash, System.DateTime lastupdate, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectInfringementListChartMl", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGChartInfringeMl[] EndSelectInfringementListChartMl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the synchronous SelectInfringementListChartMl, applied to the reply
            // kept for this handle.
            return ((TGChartInfringeMl[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectInfringementListChartMlAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length) {
            this.SelectInfringementListChartMlAsync(sid, hash, lastupdate, start, length, null);
        }
        
        /// <remarks/>
        public void SelectInfringementListChartMlAsync(ulong sid, string hash, System.DateTime lastupdate, int start, int length, object userState) {
            if ((this.SelectInfringementListChartMlOperationCompleted == null)) {
                // Created once per proxy and reused by every later
                // SelectInfringementListChartMlAsync call.
                this.SelectInfringementListChartMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListChartMlOperationCompleted);
            }
            this.InvokeAsync("SelectInfringementListChartMl", new object[] {
                        sid,
                        hash,
                        lastupdate,
                        start,
                        length}, this.SelectInfringementListChartMlOperationCompleted, userState);
        }
        
        private void OnSelectInfringementListChartMlOperationCompleted(object arg) {
            if ((this.selectInfringementListChartMlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives this proxy as sender and
                // SelectInfringementListChartMlCompletedEventArgs wrapping the reply.
                this.selectInfringementListChartMlCompletedHandler(this, new SelectInfringementListChartMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteChartData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteChartData(ulong sid, string hash, int chartRecId) {
            // The array Invoke returns is ignored because the operation returns nothing; success
            // is shown only by the absence of an exception.
            this.Invoke("DeleteChartData", new object[] {
                        sid,
                        hash,
                        chartRecId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteChartData(ulong sid, string hash, int chartRecId, System.AsyncCallback callback, object asyncState) {
            // Even with no result to read, EndDeleteChartData must be called with the returned
            // handle, because that is where a failed delete is reported.
            return this.BeginInvoke("DeleteChartData", new object[] {
                        sid,
                        hash,
                        chartRecId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteChartData(System.IAsyncResult asyncResult) {
            // EndInvoke's result is discarded; its only effect here is to wait for completion and
            // rethrow any error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteChartDataAsync(ulong sid, string hash, int chartRecId) {
            // Passes a null userState, so the completion event cannot tell this delete apart from
            // another pending one.
            this.DeleteChartDataAsync(sid, hash, chartRecId, null);
        }
        
        /// <remarks/>
        public void DeleteChartDataAsync(ulong sid, string hash, int chartRecId, object userState) {
            if ((this.DeleteChartDataOperationCompleted == null)) {
                this.DeleteChartDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteChartDataOperationCompleted);
            }
            // chartRecId is sent as a 32-bit int; this method applies no check to it.
            this.InvokeAsync("DeleteChartData", new object[] {
                        sid,
                        hash,
                        chartRecId}, this.DeleteChartDataOperationCompleted, userState);
        }
        
        private void OnDeleteChartDataOperationCompleted(object arg) {
            if ((this.deleteChartDataCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is used because a void operation has no Results to
                // carry, so only Error, Cancelled and UserState reach the handler.
                this.deleteChartDataCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MoveChartData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveChartData(ulong sid, string hash, int chartRecId, int minutes) {
            // minutes is forwarded as a plain int, zero or negative included; this method sets no
            // limit on it.
            this.Invoke("MoveChartData", new object[] {
                        sid,
                        hash,
                        chartRecId,
                        minutes});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveChartData(ulong sid, string hash, int chartRecId, int minutes, System.AsyncCallback callback, object asyncState) {
            // Same four values in the same order as MoveChartData, so the request body matches the
            // synchronous form.
            return this.BeginInvoke("MoveChartData", new object[] {
                        sid,
                        hash,
                        chartRecId,
                        minutes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveChartData(System.IAsyncResult asyncResult) {
            // Must be called to learn whether the move failed; EndInvoke rethrows errors from the
            // request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveChartDataAsync(ulong sid, string hash, int chartRecId, int minutes) {
            this.MoveChartDataAsync(sid, hash, chartRecId, minutes, null);
        }
        
        /// <remarks/>
        public void MoveChartDataAsync(ulong sid, string hash, int chartRecId, int minutes, object userState) {
            if ((this.MoveChartDataOperationCompleted == null)) {
                // Routes completions to OnMoveChartDataOperationCompleted, which reports only
                // status, since the operation returns no value.
                this.MoveChartDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveChartDataOperationCompleted);
            }
            this.InvokeAsync("MoveChartData", new object[] {
                        sid,
                        hash,
                        chartRecId,
                        minutes}, this.MoveChartDataOperationCompleted, userState);
        }
        
        private void OnMoveChartDataOperationCompleted(object arg) {
            if ((this.moveChartDataCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with DeleteChartData, the handler can learn only whether the call failed or
                // was cancelled, and which userState it carried.
                this.moveChartDataCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChart SelectChartImage(ulong sid, string hash, int recID) {
            // The record id is sent as recID, an int; with the wrapped literal style the parameter
            // name becomes the element name, so it cannot be renamed to match the other chart
            // calls without changing the request.
            object[] results = this.Invoke("SelectChartImage", new object[] {
                        sid,
                        hash,
                        recID});
            // The chart arrives as a single TGChart object; a null element 0 gives null rather
            // than an exception.
            return ((TGChart)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectChartImage(ulong sid, string hash, int recID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectChartImage", new object[] {
                        sid,
                        hash,
                        recID}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGChart EndSelectChartImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Casts the reply kept for this handle to TGChart, as the synchronous call does.
            return ((TGChart)(results[0]));
        }
        
        /// <remarks/>
        public void SelectChartImageAsync(ulong sid, string hash, int recID) {
            this.SelectChartImageAsync(sid, hash, recID, null);
        }
        
        /// <remarks/>
        public void SelectChartImageAsync(ulong sid, string hash, int recID, object userState) {
            if ((this.SelectChartImageOperationCompleted == null)) {
                this.SelectChartImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartImageOperationCompleted);
            }
            // recID travels with userState to InvokeAsync; the result is read only through
            // selectChartImageCompletedHandler.
            this.InvokeAsync("SelectChartImage", new object[] {
                        sid,
                        hash,
                        recID}, this.SelectChartImageOperationCompleted, userState);
        }
        
        private void OnSelectChartImageOperationCompleted(object arg) {
            if ((this.selectChartImageCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SelectChartImageCompletedEventArgs wraps the Results array holding the TGChart
                // reply.
                this.selectChartImageCompletedHandler(this, new SelectChartImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartFlags", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartFlags SelectChartFlags(ulong sid, string hash, long atChartRecId) {
            // The record id here is a long, sent as a 64-bit value, while DeleteChartData,
            // MoveChartData and SelectChartImage take an int; an id such as 3000000000 fits this
            // call but not those.
            object[] results = this.Invoke("SelectChartFlags", new object[] {
                        sid,
                        hash,
                        atChartRecId});
            // A reference cast, so a null reply passes through as a null TGChartFlags.
            return ((TGChartFlags)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectChartFlags(ulong sid, string hash, long atChartRecId, System.AsyncCallback callback, object asyncState) {
            // Uses long atChartRecId, matching the synchronous method's parameter type and name.
            return this.BeginInvoke("SelectChartFlags", new object[] {
                        sid,
                        hash,
                        atChartRecId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGChartFlags EndSelectChartFlags(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGChartFlags)(results[0]));
        }
        
        /// <remarks/>
        public void SelectChartFlagsAsync(ulong sid, string hash, long atChartRecId) {
            this.SelectChartFlagsAsync(sid, hash, atChartRecId, null);
        }
        
        /// <remarks/>
        public void SelectChartFlagsAsync(ulong sid, string hash, long atChartRecId, object userState) {
            if ((this.SelectChartFlagsOperationCompleted == null)) {
                // Filled on first use; later SelectChartFlagsAsync calls reuse the same callback.
                this.SelectChartFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartFlagsOperationCompleted);
            }
            this.InvokeAsync("SelectChartFlags", new object[] {
                        sid,
                        hash,
                        atChartRecId}, this.SelectChartFlagsOperationCompleted, userState);
        }
        
        private void OnSelectChartFlagsOperationCompleted(object arg) {
            if ((this.selectChartFlagsCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SelectChartFlagsCompletedEventArgs receives Results, Error, Cancelled and
                // UserState in the constructor's order.
                this.selectChartFlagsCompletedHandler(this, new SelectChartFlagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateChartFlags", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateChartFlags(ulong sid, string hash, long atChartRecId, TGChartFlags flags) {
            // The flags object is serialized into the request while Invoke runs, so changes made
            // to it after this method returns are not sent; its type matches what SelectChartFlags
            // returns for the same long id.
            this.Invoke("UpdateChartFlags", new object[] {
                        sid,
                        hash,
                        atChartRecId,
                        flags});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateChartFlags(ulong sid, string hash, long atChartRecId, TGChartFlags flags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateChartFlags", new object[] {
                        sid,
                        hash,
                        atChartRecId,
                        flags}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateChartFlags(System.IAsyncResult asyncResult) {
            // Waits for the update to finish and rethrows any failure; the reply carries no value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateChartFlagsAsync(ulong sid, string hash, long atChartRecId, TGChartFlags flags) {
            this.UpdateChartFlagsAsync(sid, hash, atChartRecId, flags, null);
        }
        
        /// <remarks/>
        public void UpdateChartFlagsAsync(ulong sid, string hash, long atChartRecId, TGChartFlags flags, object userState) {
            if ((this.UpdateChartFlagsOperationCompleted == null)) {
                this.UpdateChartFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateChartFlagsOperationCompleted);
            }
            // The flags object is passed by reference into the request array; the completion event
            // reports only status, not the stored flags.
            this.InvokeAsync("UpdateChartFlags", new object[] {
                        sid,
                        hash,
                        atChartRecId,
                        flags}, this.UpdateChartFlagsOperationCompleted, userState);
        }
        
        private void OnUpdateChartFlagsOperationCompleted(object arg) {
            if ((this.updateChartFlagsCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only status reaches the handler; to see the stored flags after an update, a
                // caller would have to read them again with SelectChartFlags.
                this.updateChartFlagsCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartCF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartCF SelectChartCF(ulong sid, string hash, long atChartRecId) {
            // The same long record id as SelectChartFlags; the reply is a TGChartCF, the type that
            // UpdateChartCF takes back.
            object[] results = this.Invoke("SelectChartCF", new object[] {
                        sid,
                        hash,
                        atChartRecId});
            // A null element 0 comes back as a null TGChartCF; a reply of another type throws.
            return ((TGChartCF)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectChartCF(ulong sid, string hash, long atChartRecId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectChartCF", new object[] {
                        sid,
                        hash,
                        atChartRecId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGChartCF EndSelectChartCF(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Casts the reply kept for this handle to TGChartCF.
            return ((TGChartCF)(results[0]));
        }
        
        /// <remarks/>
        public void SelectChartCFAsync(ulong sid, string hash, long atChartRecId) {
            this.SelectChartCFAsync(sid, hash, atChartRecId, null);
        }
        
        /// <remarks/>
        public void SelectChartCFAsync(ulong sid, string hash, long atChartRecId, object userState) {
            if ((this.SelectChartCFOperationCompleted == null)) {
                this.SelectChartCFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartCFOperationCompleted);
            }
            // Queued under the operation name SelectChartCF; the reply is reported through
            // OnSelectChartCFOperationCompleted.
            this.InvokeAsync("SelectChartCF", new object[] {
                        sid,
                        hash,
                        atChartRecId}, this.SelectChartCFOperationCompleted, userState);
        }
        
        private void OnSelectChartCFOperationCompleted(object arg) {
            if ((this.selectChartCFCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SelectChartCFCompletedEventArgs wraps the reply that holds the TGChartCF.
                this.selectChartCFCompletedHandler(this, new SelectChartCFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateChartCF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateChartCF(ulong sid, string hash, long atChartRecId, TGChartCF cf) {
            // cf is written into the request body during Invoke; an object returned by
            // SelectChartCF for the same atChartRecId can be passed here after it is edited.
            this.Invoke("UpdateChartCF", new object[] {
                        sid,
                        hash,
                        atChartRecId,
                        cf});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateChartCF(ulong sid, string hash, long atChartRecId, TGChartCF cf, System.AsyncCallback callback, object asyncState) {
            // Same four values in the same order as UpdateChartCF, so the request matches the
            // synchronous call.
            return this.BeginInvoke("UpdateChartCF", new object[] {
                        sid,
                        hash,
                        atChartRecId,
                        cf}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateChartCF(System.IAsyncResult asyncResult) {
            // The only place a Begin-started UpdateChartCF reports failure, since EndInvoke
            // rethrows it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateChartCFAsync(ulong sid, string hash, long atChartRecId, TGChartCF cf) {
            this.UpdateChartCFAsync(sid, hash, atChartRecId, cf, null);
        }
        
        /// <remarks/>
        public void UpdateChartCFAsync(ulong sid, string hash, long atChartRecId, TGChartCF cf, object userState) {
            if ((this.UpdateChartCFOperationCompleted == null)) {
                // Routes completions to OnUpdateChartCFOperationCompleted, which raises
                // updateChartCFCompletedHandler.
                this.UpdateChartCFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateChartCFOperationCompleted);
            }
            this.InvokeAsync("UpdateChartCF", new object[] {
                        sid,
                        hash,
                        atChartRecId,
                        cf}, this.UpdateChartCFOperationCompleted, userState);
        }
        
        private void OnUpdateChartCFOperationCompleted(object arg) {
            if ((this.updateChartCFCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Status-only args again: the update returns nothing, so the subscriber sees
                // Error, Cancelled and its own UserState.
                this.updateChartCFCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
