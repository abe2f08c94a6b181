namespace TM.Server.WebService3 {
    using TM.Server.WebService4;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public TGCardIssueCollection EndSelectCardIssueArray(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any SOAP fault or transport error from the call. A failed
            // SelectCardIssueArray therefore surfaces here, not in the Begin call. The
            // IAsyncResult passed in must be the one returned by the matching Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // Slot 0 of the results array holds the return value; any out or ref parameters would
            // follow it, and this operation has none. If slot 0 is null, the cast yields null, so
            // callers cannot assume a collection came back.
            return ((TGCardIssueCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardIssueArrayAsync(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Passing null as userState leaves this call with no token that CancelAsync could use
            // to single it out.
            this.SelectCardIssueArrayAsync(sid, hash, rridMin, siteNo, start, length, cardLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectCardIssueArrayAsync(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, object userState) {
            // The completion delegate is created on first use and reused by every later
            // SelectCardIssueArrayAsync call on this instance. Two threads making the first call
            // at once may each create one, but both point at the same method, so the outcome does
            // not change.
            if ((this.SelectCardIssueArrayOperationCompleted == null)) {
                this.SelectCardIssueArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueArrayOperationCompleted);
            }
            // The base class raises the completion through the synchronization context current at
            // this point. A call started on a UI thread therefore completes on that thread. The
            // name string must match the method of that name on this class, because the SOAP
            // metadata is looked up by it. The array must follow that method's parameter order.
            this.InvokeAsync("SelectCardIssueArray", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, this.SelectCardIssueArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished SelectCardIssueArrayAsync call and receives the event args built
        /// by the base class.
        /// </summary>
        private void OnSelectCardIssueArrayOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any Error, so a failed call
            // goes unnoticed.
            if ((this.selectCardIssueArrayCompletedHandler != null)) {
                // InvokeAsync always hands this callback an InvokeCompletedEventArgs, so the cast
                // holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged. The subscriber
                // sees the same error, cancellation flag and state the call ended with.
                this.selectCardIssueArrayCompletedHandler(this, new SelectCardIssueArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssueIdList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectCardIssueIdList(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Takes the same seven arguments, in the same order, as SelectCardIssueArray, but
            // returns only integer ids. Invoke blocks the calling thread until the response
            // arrives or the Timeout property runs out, and throws on a server fault.
            object[] results = this.Invoke("SelectCardIssueIdList", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate});
            // If slot 0 is null, the cast yields a null array rather than an empty one.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssueIdList(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Returns at once. The callback runs on a thread-pool thread, not on the caller's
            // context. EndSelectCardIssueIdList must be called to collect the ids or the error.
            return this.BeginInvoke("SelectCardIssueIdList", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndSelectCardIssueIdList(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the call; the IAsyncResult must come from
            // BeginSelectCardIssueIdList.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardIssueIdListAsync(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            this.SelectCardIssueIdListAsync(sid, hash, rridMin, siteNo, start, length, cardLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectCardIssueIdListAsync(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, object userState) {
            // Same lazy, once-per-instance delegate creation as the other Async methods; the
            // delegate is shared by all pending SelectCardIssueIdList calls.
            if ((this.SelectCardIssueIdListOperationCompleted == null)) {
                this.SelectCardIssueIdListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueIdListOperationCompleted);
            }
            // userState is what CancelAsync uses to identify this call, so it should differ
            // between calls pending at the same time.
            this.InvokeAsync("SelectCardIssueIdList", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, this.SelectCardIssueIdListOperationCompleted, userState);
        }
        
        private void OnSelectCardIssueIdListOperationCompleted(object arg) {
            // No subscriber means the ids and any error are discarded.
            if ((this.selectCardIssueIdListCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectCardIssueIdListCompletedHandler(this, new SelectCardIssueIdListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardIssue SelectCardIssue(ulong sid, string hash, int rrid) {
            // Only sid, hash and rrid go on the wire; no site, date or paging filter applies to
            // this operation.
            object[] results = this.Invoke("SelectCardIssue", new object[] {
                        sid,
                        hash,
                        rrid});
            // A null slot 0 gives a null TGCardIssue, not an exception.
            return ((TGCardIssue)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssue(ulong sid, string hash, int rrid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCardIssue", new object[] {
                        sid,
                        hash,
                        rrid}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardIssue EndSelectCardIssue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCardIssue)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardIssueAsync(ulong sid, string hash, int rrid) {
            // The null-state overload leaves the call without a cancellation token.
            this.SelectCardIssueAsync(sid, hash, rrid, null);
        }
        
        /// <remarks/>
        public void SelectCardIssueAsync(ulong sid, string hash, int rrid, object userState) {
            // Delegate is created once and shared by every SelectCardIssueAsync call on this
            // instance.
            if ((this.SelectCardIssueOperationCompleted == null)) {
                this.SelectCardIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueOperationCompleted);
            }
            this.InvokeAsync("SelectCardIssue", new object[] {
                        sid,
                        hash,
                        rrid}, this.SelectCardIssueOperationCompleted, userState);
        }
        
        private void OnSelectCardIssueOperationCompleted(object arg) {
            // Without a subscriber the result and any error are dropped.
            if ((this.selectCardIssueCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectCardIssueCompletedHandler(this, new SelectCardIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCardArrayCount(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo) {
            // SelectCardArrayCount takes cardLastUpdate before siteNo, the reverse of the card
            // issue calls, which put siteNo first. Since the array is untyped, swapping them would
            // compile and only fail when the request is serialized.
            object[] results = this.Invoke("SelectCardArrayCount", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        siteNo});
            // int is a value type, so this cast unboxes; a null slot 0 would throw
            // NullReferenceException here.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardArrayCount(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo, System.AsyncCallback callback, object asyncState) {
            // Argument order must match SelectCardArrayCount: sid, hash, cardLastUpdate, siteNo.
            return this.BeginInvoke("SelectCardArrayCount", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        siteNo}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectCardArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the count; any fault from the call is rethrown by EndInvoke first.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardArrayCountAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo) {
            this.SelectCardArrayCountAsync(sid, hash, cardLastUpdate, siteNo, null);
        }
        
        /// <remarks/>
        public void SelectCardArrayCountAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo, object userState) {
            // Created once and reused for all SelectCardArrayCountAsync calls on this instance.
            if ((this.SelectCardArrayCountOperationCompleted == null)) {
                this.SelectCardArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardArrayCountOperationCompleted);
            }
            this.InvokeAsync("SelectCardArrayCount", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        siteNo}, this.SelectCardArrayCountOperationCompleted, userState);
        }
        
        private void OnSelectCardArrayCountOperationCompleted(object arg) {
            // With no subscriber the count and any error are lost.
            if ((this.selectCardArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectCardArrayCountCompletedHandler(this, new SelectCardArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardCollection SelectCardArray(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo, int start, int length) {
            // start and length are sent exactly as given. Nothing on this side bounds them or
            // checks them against SelectCardArrayCount.
            object[] results = this.Invoke("SelectCardArray", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        siteNo,
                        start,
                        length});
            // A null slot 0 yields a null TGCardCollection.
            return ((TGCardCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardArray(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Same argument order as SelectCardArray; the callback runs on a thread-pool thread.
            return this.BeginInvoke("SelectCardArray", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardCollection EndSelectCardArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCardCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardArrayAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo, int start, int length) {
            this.SelectCardArrayAsync(sid, hash, cardLastUpdate, siteNo, start, length, null);
        }
        
        /// <remarks/>
        public void SelectCardArrayAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int siteNo, int start, int length, object userState) {
            // Shared completion delegate, created on the first SelectCardArrayAsync call.
            if ((this.SelectCardArrayOperationCompleted == null)) {
                this.SelectCardArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardArrayOperationCompleted);
            }
            this.InvokeAsync("SelectCardArray", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        siteNo,
                        start,
                        length}, this.SelectCardArrayOperationCompleted, userState);
        }
        
        private void OnSelectCardArrayOperationCompleted(object arg) {
            // No subscriber means the page of cards and any error are dropped.
            if ((this.selectCardArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectCardArrayCompletedHandler(this, new SelectCardArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicleArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVehicleArrayCount(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo) {
            // Same argument shape as SelectCardArrayCount, with vehicleLastUpdate in the DateTime
            // slot before siteNo.
            object[] results = this.Invoke("SelectVehicleArrayCount", new object[] {
                        sid,
                        hash,
                        vehicleLastUpdate,
                        siteNo});
            // Unboxes an int; a null slot 0 would throw here.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicleArrayCount(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVehicleArrayCount", new object[] {
                        sid,
                        hash,
                        vehicleLastUpdate,
                        siteNo}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectVehicleArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectVehicleArrayCountAsync(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo) {
            this.SelectVehicleArrayCountAsync(sid, hash, vehicleLastUpdate, siteNo, null);
        }
        
        /// <remarks/>
        public void SelectVehicleArrayCountAsync(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo, object userState) {
            // Created once and reused for every SelectVehicleArrayCountAsync call on this
            // instance.
            if ((this.SelectVehicleArrayCountOperationCompleted == null)) {
                this.SelectVehicleArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleArrayCountOperationCompleted);
            }
            this.InvokeAsync("SelectVehicleArrayCount", new object[] {
                        sid,
                        hash,
                        vehicleLastUpdate,
                        siteNo}, this.SelectVehicleArrayCountOperationCompleted, userState);
        }
        
        private void OnSelectVehicleArrayCountOperationCompleted(object arg) {
            // Without a subscriber the count and any error are discarded.
            if ((this.selectVehicleArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectVehicleArrayCountCompletedHandler(this, new SelectVehicleArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGVehicle SelectVehicle(ulong sid, string hash, string vehCode) {
            // vehCode is sent as is; no trimming or case change happens on this side.
            object[] results = this.Invoke("SelectVehicle", new object[] {
                        sid,
                        hash,
                        vehCode});
            // A null slot 0 yields a null TGVehicle.
            return ((TGVehicle)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicle(ulong sid, string hash, string vehCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVehicle", new object[] {
                        sid,
                        hash,
                        vehCode}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGVehicle EndSelectVehicle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGVehicle)(results[0]));
        }
        
        /// <remarks/>
        public void SelectVehicleAsync(ulong sid, string hash, string vehCode) {
            this.SelectVehicleAsync(sid, hash, vehCode, null);
        }
        
        /// <remarks/>
        public void SelectVehicleAsync(ulong sid, string hash, string vehCode, object userState) {
            // Shared completion delegate for all SelectVehicleAsync calls on this instance.
            if ((this.SelectVehicleOperationCompleted == null)) {
                this.SelectVehicleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleOperationCompleted);
            }
            this.InvokeAsync("SelectVehicle", new object[] {
                        sid,
                        hash,
                        vehCode}, this.SelectVehicleOperationCompleted, userState);
        }
        
        private void OnSelectVehicleOperationCompleted(object arg) {
            // With no subscriber the vehicle and any error are dropped.
            if ((this.selectVehicleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectVehicleCompletedHandler(this, new SelectVehicleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicleCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] SelectVehicleCodeArray(ulong sid, string hash, int start, int length) {
            // Unlike the other vehicle queries, SelectVehicleCodeArray takes no date or site
            // argument, only start and length.
            object[] results = this.Invoke("SelectVehicleCodeArray", new object[] {
                        sid,
                        hash,
                        start,
                        length});
            // If slot 0 is null, the cast yields a null array rather than an empty one.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicleCodeArray(ulong sid, string hash, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVehicleCodeArray", new object[] {
                        sid,
                        hash,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndSelectVehicleCodeArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectVehicleCodeArrayAsync(ulong sid, string hash, int start, int length) {
            this.SelectVehicleCodeArrayAsync(sid, hash, start, length, null);
        }
        
        /// <remarks/>
        public void SelectVehicleCodeArrayAsync(ulong sid, string hash, int start, int length, object userState) {
            // Created once and shared by every SelectVehicleCodeArrayAsync call.
            if ((this.SelectVehicleCodeArrayOperationCompleted == null)) {
                this.SelectVehicleCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleCodeArrayOperationCompleted);
            }
            this.InvokeAsync("SelectVehicleCodeArray", new object[] {
                        sid,
                        hash,
                        start,
                        length}, this.SelectVehicleCodeArrayOperationCompleted, userState);
        }
        
        private void OnSelectVehicleCodeArrayOperationCompleted(object arg) {
            // No subscriber means the codes and any error are lost.
            if ((this.selectVehicleCodeArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectVehicleCodeArrayCompletedHandler(this, new SelectVehicleCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicleArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGVehicleCollection SelectVehicleArray(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo, int start, int length) {
            // Argument order is sid, hash, vehicleLastUpdate, siteNo, start, length, matching
            // SelectCardArray with the vehicle date in place of the card date.
            object[] results = this.Invoke("SelectVehicleArray", new object[] {
                        sid,
                        hash,
                        vehicleLastUpdate,
                        siteNo,
                        start,
                        length});
            // A null slot 0 yields a null TGVehicleCollection.
            return ((TGVehicleCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicleArray(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVehicleArray", new object[] {
                        sid,
                        hash,
                        vehicleLastUpdate,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGVehicleCollection EndSelectVehicleArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGVehicleCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectVehicleArrayAsync(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo, int start, int length) {
            this.SelectVehicleArrayAsync(sid, hash, vehicleLastUpdate, siteNo, start, length, null);
        }
        
        /// <remarks/>
        public void SelectVehicleArrayAsync(ulong sid, string hash, System.DateTime vehicleLastUpdate, int siteNo, int start, int length, object userState) {
            // Shared completion delegate, created on the first SelectVehicleArrayAsync call.
            if ((this.SelectVehicleArrayOperationCompleted == null)) {
                this.SelectVehicleArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleArrayOperationCompleted);
            }
            this.InvokeAsync("SelectVehicleArray", new object[] {
                        sid,
                        hash,
                        vehicleLastUpdate,
                        siteNo,
                        start,
                        length}, this.SelectVehicleArrayOperationCompleted, userState);
        }
        
        private void OnSelectVehicleArrayOperationCompleted(object arg) {
            // Without a subscriber the page of vehicles and any error are discarded.
            if ((this.selectVehicleArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectVehicleArrayCompletedHandler(this, new SelectVehicleArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVehicle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime InsertAmendVehicle(ulong sid, string hash, TGVehicle vehicle) {
            // The vehicle is serialized during this call, so edits made to it afterwards reach the
            // server only through another call.
            object[] results = this.Invoke("InsertAmendVehicle", new object[] {
                        sid,
                        hash,
                        vehicle});
            // DateTime is a value type, so this cast unboxes; a null slot 0 would throw
            // NullReferenceException.
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendVehicle(ulong sid, string hash, TGVehicle vehicle, System.AsyncCallback callback, object asyncState) {
            // The vehicle may be read when the request is written, which can be after this method
            // returns. Leave it unchanged until EndInsertAmendVehicle has been called.
            return this.BeginInvoke("InsertAmendVehicle", new object[] {
                        sid,
                        hash,
                        vehicle}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndInsertAmendVehicle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Any fault from the insert or amend is rethrown by EndInvoke before this unboxing.
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendVehicleAsync(ulong sid, string hash, TGVehicle vehicle) {
            this.InsertAmendVehicleAsync(sid, hash, vehicle, null);
        }
        
        /// <remarks/>
        public void InsertAmendVehicleAsync(ulong sid, string hash, TGVehicle vehicle, object userState) {
            // Created once and reused for every InsertAmendVehicleAsync call on this instance.
            if ((this.InsertAmendVehicleOperationCompleted == null)) {
                this.InsertAmendVehicleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVehicleOperationCompleted);
            }
            // As with the Begin form, the vehicle should stay unchanged until the completion event
            // fires.
            this.InvokeAsync("InsertAmendVehicle", new object[] {
                        sid,
                        hash,
                        vehicle}, this.InsertAmendVehicleOperationCompleted, userState);
        }
        
        private void OnInsertAmendVehicleOperationCompleted(object arg) {
            // With no subscriber a failed insert or amend goes unnoticed, because the Error is
            // dropped along with the result.
            if ((this.insertAmendVehicleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertAmendVehicleCompletedHandler(this, new InsertAmendVehicleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendVehicle2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGVehicle InsertAmendVehicle2(ulong sid, string hash, TGVehicle vehicle) {
            // Sends the same three arguments as InsertAmendVehicle; only the return type differs.
            object[] results = this.Invoke("InsertAmendVehicle2", new object[] {
                        sid,
                        hash,
                        vehicle});
            // The returned TGVehicle is deserialized from the response and is a separate object
            // from vehicle. Values set by the server appear only on the returned object.
            return ((TGVehicle)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendVehicle2(ulong sid, string hash, TGVehicle vehicle, System.AsyncCallback callback, object asyncState) {
            // Leave the vehicle unchanged until EndInsertAmendVehicle2 has been called, since it
            // may be serialized after this returns.
            return this.BeginInvoke("InsertAmendVehicle2", new object[] {
                        sid,
                        hash,
                        vehicle}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGVehicle EndInsertAmendVehicle2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGVehicle)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendVehicle2Async(ulong sid, string hash, TGVehicle vehicle) {
            this.InsertAmendVehicle2Async(sid, hash, vehicle, null);
        }
        
        /// <remarks/>
        public void InsertAmendVehicle2Async(ulong sid, string hash, TGVehicle vehicle, object userState) {
            // Shared completion delegate for all InsertAmendVehicle2Async calls.
            if ((this.InsertAmendVehicle2OperationCompleted == null)) {
                this.InsertAmendVehicle2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendVehicle2OperationCompleted);
            }
            this.InvokeAsync("InsertAmendVehicle2", new object[] {
                        sid,
                        hash,
                        vehicle}, this.InsertAmendVehicle2OperationCompleted, userState);
        }
        
        private void OnInsertAmendVehicle2OperationCompleted(object arg) {
            // No subscriber means the returned vehicle and any error are lost.
            if ((this.insertAmendVehicle2CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertAmendVehicle2CompletedHandler(this, new InsertAmendVehicle2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendAgency", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TReturn InsertAmendAgency(ulong sid, string hash, TgAgency agency) {
            // The agency is serialized during this call; later edits to it are not sent.
            object[] results = this.Invoke("InsertAmendAgency", new object[] {
                        sid,
                        hash,
                        agency});
            // A null slot 0 yields a null TReturn.
            return ((TReturn)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendAgency(ulong sid, string hash, TgAgency agency, System.AsyncCallback callback, object asyncState) {
            // Leave the agency unchanged until EndInsertAmendAgency has been called, since it may
            // be serialized after this returns.
            return this.BeginInvoke("InsertAmendAgency", new object[] {
                        sid,
                        hash,
                        agency}, callback, asyncState);
        }
        
        /// <remarks/>
        public TReturn EndInsertAmendAgency(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TReturn)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendAgencyAsync(ulong sid, string hash, TgAgency agency) {
            this.InsertAmendAgencyAsync(sid, hash, agency, null);
        }
        
        /// <remarks/>
        public void InsertAmendAgencyAsync(ulong sid, string hash, TgAgency agency, object userState) {
            // Created once and reused for every InsertAmendAgencyAsync call on this instance.
            if ((this.InsertAmendAgencyOperationCompleted == null)) {
                this.InsertAmendAgencyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendAgencyOperationCompleted);
            }
            this.InvokeAsync("InsertAmendAgency", new object[] {
                        sid,
                        hash,
                        agency}, this.InsertAmendAgencyOperationCompleted, userState);
        }
        
        private void OnInsertAmendAgencyOperationCompleted(object arg) {
            // Without a subscriber a failed insert or amend of an agency goes unnoticed.
            if ((this.insertAmendAgencyCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertAmendAgencyCompletedHandler(this, new InsertAmendAgencyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgency", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TgAgency SelectAgency(ulong sid, string hash, int recId) {
            // Only sid, hash and recId are sent; no other filter applies.
            object[] results = this.Invoke("SelectAgency", new object[] {
                        sid,
                        hash,
                        recId});
            // A null slot 0 yields a null TgAgency.
            return ((TgAgency)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectAgency(ulong sid, string hash, int recId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectAgency", new object[] {
                        sid,
                        hash,
                        recId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TgAgency EndSelectAgency(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TgAgency)(results[0]));
        }
        
        /// <remarks/>
        public void SelectAgencyAsync(ulong sid, string hash, int recId) {
            this.SelectAgencyAsync(sid, hash, recId, null);
        }
        
        /// <remarks/>
        public void SelectAgencyAsync(ulong sid, string hash, int recId, object userState) {
            // Shared completion delegate for all SelectAgencyAsync calls on this instance.
            if ((this.SelectAgencyOperationCompleted == null)) {
                this.SelectAgencyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyOperationCompleted);
            }
            this.InvokeAsync("SelectAgency", new object[] {
                        sid,
                        hash,
                        recId}, this.SelectAgencyOperationCompleted, userState);
        }
        
        private void OnSelectAgencyOperationCompleted(object arg) {
            // With no subscriber the agency and any error are discarded.
            if ((this.selectAgencyCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectAgencyCompletedHandler(this, new SelectAgencyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
