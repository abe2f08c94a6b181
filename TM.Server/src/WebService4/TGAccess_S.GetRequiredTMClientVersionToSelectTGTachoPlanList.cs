/*
 * Proxy methods that call remote SOAP operations over HTTP and hand back their typed replies,
 * built on the SoapHttpClientProtocol base class. Operations are offered in up to three calling
 * styles: a blocking call through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and
 * an event-based call through InvokeAsync. In every style the parameters are packed into an object
 * array in declaration order, and the return value is read from element 0 of the result array and
 * cast to the declared type. For the event-based style, a SendOrPostCallback field is created on
 * first use and cached on the instance. It routes completion to a private handler, which raises
 * the public Completed event with the base class's results, error, cancel flag and user state.
 */
namespace TM.Server.WebService4 {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    
    
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the call and returns at once without waiting for the reply. The returned
        /// IAsyncResult must later go to EndGetRequiredTMClientVersion, both to get the string and
        /// to surface any failure. If callback is not null it runs when the reply arrives, and
        /// asyncState comes back as IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGetRequiredTMClientVersion(string password, string serviceCode, string serviceCountry, string compCode, string version, int clientId, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke treats its first argument as the name of the proxy method whose SOAP
            // metadata and parameter list describe the message. The six values are matched to that
            // list by position, so reordering them would send each value under the wrong element
            // name.
            return this.BeginInvoke(q.bj(-1773444999), new object[] {
                        password,
                        serviceCode,
                        serviceCountry,
                        compCode,
                        version,
                        clientId}, callback, asyncState);
        }
        
        /// <summary>
        /// If the call tied to asyncResult has not finished, this blocks until it does. EndInvoke
        /// rethrows any SOAP fault or transport error, so failures appear here rather than in the
        /// Begin call.
        /// </summary>
        public string EndGetRequiredTMClientVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 of the result array holds the deserialized return value, and the string
            // can be null if the reply carries no value.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passing a null userState means the Completed event gives no way to tell this call apart
        /// from other calls started the same way.
        /// </summary>
        public void GetRequiredTMClientVersionAsync(string password, string serviceCode, string serviceCountry, string compCode, string version, int clientId) {
            this.GetRequiredTMClientVersionAsync(password, serviceCode, serviceCountry, compCode, version, clientId, null);
        }
        
        /// <summary>
        /// InvokeAsync captures the caller's synchronization context. As a result,
        /// GetRequiredTMClientVersionCompleted is raised on that context, for example a UI thread,
        /// rather than on a pool thread.
        /// </summary>
        public void GetRequiredTMClientVersionAsync(string password, string serviceCode, string serviceCountry, string compCode, string version, int clientId, object userState) {
            // The delegate is built only on the first call and stored on the instance, so later
            // calls reuse it instead of allocating a new one each time.
            if ((this.GetRequiredTMClientVersionOperationCompleted == null)) {
                this.GetRequiredTMClientVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRequiredTMClientVersionOperationCompleted);
            }
            // userState is passed through untouched and returned as UserState in the event
            // arguments. The base class CancelAsync takes this same object to cancel the call.
            this.InvokeAsync(q.bj(-1773444999), new object[] {
                        password,
                        serviceCode,
                        serviceCountry,
                        compCode,
                        version,
                        clientId}, this.GetRequiredTMClientVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// This handler runs once the call ends, and arg is the InvokeCompletedEventArgs that
        /// InvokeAsync supplies to the callback.
        /// </summary>
        private void OnGetRequiredTMClientVersionOperationCompleted(object arg) {
            // The subscriber check happens at completion time. If nobody is subscribed then, the
            // result and any error are dropped without notice, but a handler attached after the
            // call starts and before it ends still receives it.
            if ((this.GetRequiredTMClientVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across unchanged, so a failed
                // call reports its exception through Error instead of throwing here.
                this.GetRequiredTMClientVersionCompleted(this, new GetRequiredTMClientVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped style: the request body is one element in the given namespace
        /// with each parameter as a child element, and the first string is sent as the SOAPAction
        /// header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectRegistry", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMRegistry SelectRegistry(ulong sid, string keyName, string serverName) {
            // Invoke sends the request and waits for the reply on the calling thread, so this
            // blocks for the whole round trip and throws on a SOAP fault or network error.
            object[] results = this.Invoke(q.bj(-1773437050), new object[] {
                        sid,
                        keyName,
                        serverName});
            // The cast throws InvalidCastException if element 0 holds some other type, and yields
            // null when the reply carries no registry object.
            return ((WMRegistry)(results[0]));
        }
        
        /// <summary>
        /// The three values must stay in the same order as in SelectRegistry, because the message
        /// is built from that method's parameter list.
        /// </summary>
        public System.IAsyncResult BeginSelectRegistry(ulong sid, string keyName, string serverName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437050), new object[] {
                        sid,
                        keyName,
                        serverName}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult returned by BeginSelectRegistry. Any exception raised during the
        /// call is rethrown by EndInvoke at this point.
        /// </summary>
        public WMRegistry EndSelectRegistry(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMRegistry)(results[0]));
        }
        
        /// <summary>
        /// This overload forwards a null user state, so concurrent SelectRegistryAsync calls
        /// started through it cannot be told apart in SelectRegistryCompleted.
        /// </summary>
        public void SelectRegistryAsync(ulong sid, string keyName, string serverName) {
            this.SelectRegistryAsync(sid, keyName, serverName, null);
        }
        
        /// <summary>
        /// Returns before the reply arrives. The WMRegistry result, or the error, is delivered
        /// later through SelectRegistryCompleted on the captured context.
        /// </summary>
        public void SelectRegistryAsync(ulong sid, string keyName, string serverName, object userState) {
            // The completion delegate is created lazily on the first async call and cached for
            // later calls.
            if ((this.SelectRegistryOperationCompleted == null)) {
                this.SelectRegistryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectRegistryOperationCompleted);
            }
            // The q.bj argument matches the one used by SelectRegistry and BeginSelectRegistry.
            // The base class uses it to find the method metadata that shapes the request.
            this.InvokeAsync(q.bj(-1773437050), new object[] {
                        sid,
                        keyName,
                        serverName}, this.SelectRegistryOperationCompleted, userState);
        }
        
        /// <summary>
        /// This handler converts the base class's completion data into the operation-specific
        /// SelectRegistryCompletedEventArgs.
        /// </summary>
        private void OnSelectRegistryOperationCompleted(object arg) {
            // Without a subscriber the completed call is discarded silently, including any error
            // it carried.
            if ((this.SelectRegistryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised with this proxy as sender, so a handler shared across
                // several proxies can tell which one finished.
                this.SelectRegistryCompleted(this, new SelectRegistryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The wtdTime object is serialized by XmlSerializer into a child element of the request.
        /// The WTDTime returned is a new instance built from the reply, not the object passed in.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertWtdTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDTime InsertWtdTime(ulong sid, WTDTime wtdTime) {
            // This blocks until the server answers. The sid and wtdTime values are matched by
            // position to the parameters of InsertWtdTime.
            object[] results = this.Invoke(q.bj(-1773437005), new object[] {
                        sid,
                        wtdTime});
            // Callers should use this returned object rather than the argument, since changes made
            // on the server appear only in the deserialized reply.
            return ((WTDTime)(results[0]));
        }
        
        /// <summary>
        /// The argument order sid, wtdTime must match InsertWtdTime. The request is serialized from
        /// these values when the call starts.
        /// </summary>
        public System.IAsyncResult BeginInsertWtdTime(ulong sid, WTDTime wtdTime, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437005), new object[] {
                        sid,
                        wtdTime}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the call is still running, then returns the freshly deserialized WTDTime or
        /// rethrows the call's exception.
        /// </summary>
        public WTDTime EndInsertWtdTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDTime)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state, so the Completed event's UserState will be null.
        /// </summary>
        public void InsertWtdTimeAsync(ulong sid, WTDTime wtdTime) {
            this.InsertWtdTimeAsync(sid, wtdTime, null);
        }
        
        /// <summary>
        /// Returns at once, and the WTDTime reply arrives later through InsertWtdTimeCompleted.
        /// </summary>
        public void InsertWtdTimeAsync(ulong sid, WTDTime wtdTime, object userState) {
            // The delegate is cached after the first call, so later calls on this instance share
            // one callback object.
            if ((this.InsertWtdTimeOperationCompleted == null)) {
                this.InsertWtdTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertWtdTimeOperationCompleted);
            }
            // userState comes back in the event arguments and can be passed to CancelAsync to stop
            // this call.
            this.InvokeAsync(q.bj(-1773437005), new object[] {
                        sid,
                        wtdTime}, this.InsertWtdTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the insert call ends, and turns the base arguments into
        /// InsertWtdTimeCompletedEventArgs.
        /// </summary>
        private void OnInsertWtdTimeOperationCompleted(object arg) {
            // When no handler is attached, the reply and any error are ignored.
            if ((this.InsertWtdTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertWtdTimeCompleted(this, new InsertWtdTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// vehCode is sent as a string element, and the reply is deserialized into a TGVehicle.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGVehicle SelectVehicle(ulong sid, string vehCode) {
            // Blocks for the round trip. The sid and vehCode values go out in this order, matching
            // SelectVehicle's parameter list.
            object[] results = this.Invoke(q.bj(-1773437009), new object[] {
                        sid,
                        vehCode});
            // The result is null if the reply contains no vehicle, and the cast fails if element 0
            // holds any other type.
            return ((TGVehicle)(results[0]));
        }
        
        /// <summary>
        /// Begins the same request as SelectVehicle without blocking. Complete it with
        /// EndSelectVehicle.
        /// </summary>
        public System.IAsyncResult BeginSelectVehicle(ulong sid, string vehCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437009), new object[] {
                        sid,
                        vehCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Failures raised while the call ran are rethrown here rather than in BeginSelectVehicle.
        /// </summary>
        public TGVehicle EndSelectVehicle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGVehicle)(results[0]));
        }
        
        public void SelectVehicleAsync(ulong sid, string vehCode) {
            this.SelectVehicleAsync(sid, vehCode, null);
        }
        
        /// <summary>
        /// The reply is reported through SelectVehicleCompleted on the context captured when this
        /// method was called.
        /// </summary>
        public void SelectVehicleAsync(ulong sid, string vehCode, object userState) {
            // The callback is created lazily and then reused, so a subscriber needs to attach to
            // SelectVehicleCompleted only once.
            if ((this.SelectVehicleOperationCompleted == null)) {
                this.SelectVehicleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437009), new object[] {
                        sid,
                        vehCode}, this.SelectVehicleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectVehicleCompleted with the results, error, cancel flag and user state copied
        /// from the base class arguments.
        /// </summary>
        private void OnSelectVehicleOperationCompleted(object arg) {
            if ((this.SelectVehicleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVehicleCompleted(this, new SelectVehicleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The cardLastUpdate DateTime is written by XmlSerializer according to its Kind. A Utc
        /// value ends in Z, a Local value carries its offset, and an Unspecified value has no zone.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardCompList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] SelectCardCompList(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // start and length are sent exactly as given, with no range check on this side, so
            // negative or zero values reach the server unchanged.
            object[] results = this.Invoke(q.bj(-1773436965), new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length});
            // The string array comes from element 0 and can be null when the reply holds no list,
            // so callers should check before iterating.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// The six arguments keep SelectCardCompList's order, since BeginInvoke maps them to that
        /// method's parameters by position.
        /// </summary>
        public System.IAsyncResult BeginSelectCardCompList(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773436965), new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the call and otherwise returns the deserialized string array.
        /// </summary>
        public string[] EndSelectCardCompList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void SelectCardCompListAsync(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            this.SelectCardCompListAsync(sid, cardLastUpdate, memCode, siteNo, start, length, null);
        }
        
        /// <summary>
        /// Returns at once, and the string array arrives later through SelectCardCompListCompleted.
        /// </summary>
        public void SelectCardCompListAsync(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, object userState) {
            if ((this.SelectCardCompListOperationCompleted == null)) {
                this.SelectCardCompListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompListOperationCompleted);
            }
            // To page through results, each call needs a distinct userState so the Completed
            // handler can tell which start and length a reply belongs to.
            this.InvokeAsync(q.bj(-1773436965), new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectCardCompListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectCardCompListCompleted only if a handler is attached at the moment the call
        /// ends.
        /// </summary>
        private void OnSelectCardCompListOperationCompleted(object arg) {
            if ((this.SelectCardCompListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectCardCompListCompleted(this, new SelectCardCompListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// memCode is sent as an int element, and the reply is deserialized into a WMMember.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMember", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMember SelectMember(ulong sid, int memCode) {
            // Blocks until the server replies, and throws on a SOAP fault or transport failure.
            object[] results = this.Invoke(q.bj(-1773436944), new object[] {
                        sid,
                        memCode});
            // The cast yields null when the reply holds no member.
            return ((WMMember)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectMember(ulong sid, int memCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773436944), new object[] {
                        sid,
                        memCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the WMMember from the finished call, or rethrows the error the call raised.
        /// </summary>
        public WMMember EndSelectMember(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMMember)(results[0]));
        }
        
        public void SelectMemberAsync(ulong sid, int memCode) {
            this.SelectMemberAsync(sid, memCode, null);
        }
        
        /// <summary>
        /// The WMMember result is reported through SelectMemberCompleted instead of being returned.
        /// </summary>
        public void SelectMemberAsync(ulong sid, int memCode, object userState) {
            if ((this.SelectMemberOperationCompleted == null)) {
                this.SelectMemberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberOperationCompleted);
            }
            // The base class keeps userState with the pending call and returns it in the event
            // arguments.
            this.InvokeAsync(q.bj(-1773436944), new object[] {
                        sid,
                        memCode}, this.SelectMemberOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context and forwards the base class results to
        /// SelectMemberCompleted.
        /// </summary>
        private void OnSelectMemberOperationCompleted(object arg) {
            if ((this.SelectMemberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectMemberCompleted(this, new SelectMemberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// dtMinLastUpdate and leaveFrom are two separate DateTime values, each serialized
        /// according to its own Kind. limit and offset are passed through without checks.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTgLeaveIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectTgLeaveIdArray(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // The five values are sent in declaration order. Swapping dtMinLastUpdate and
            // leaveFrom would not be caught, since both have the same type.
            object[] results = this.Invoke(q.bj(-1773436945), new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset});
            // Element 0 is cast to int[], which is null if the reply contains no array.
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Argument order must mirror SelectTgLeaveIdArray for the same reason as in the blocking
        /// call.
        /// </summary>
        public System.IAsyncResult BeginSelectTgLeaveIdArray(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773436945), new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the call and otherwise returns the int array.
        /// </summary>
        public int[] EndSelectTgLeaveIdArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void SelectTgLeaveIdArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            this.SelectTgLeaveIdArrayAsync(sid, dtMinLastUpdate, leaveFrom, limit, offset, null);
        }
        
        /// <summary>
        /// Returns immediately, and the id array is delivered later through
        /// SelectTgLeaveIdArrayCompleted.
        /// </summary>
        public void SelectTgLeaveIdArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, object userState) {
            if ((this.SelectTgLeaveIdArrayOperationCompleted == null)) {
                this.SelectTgLeaveIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTgLeaveIdArrayOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773436945), new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, this.SelectTgLeaveIdArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion data into SelectTgLeaveIdArrayCompletedEventArgs, or drops it
        /// when no handler is attached.
        /// </summary>
        private void OnSelectTgLeaveIdArrayOperationCompleted(object arg) {
            if ((this.SelectTgLeaveIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTgLeaveIdArrayCompleted(this, new SelectTgLeaveIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The device object is serialized into the request, and the reply is deserialized into a
        /// separate ValnenixVUDevice instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendValnenixVUDevice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValnenixVUDevice InsertAmendValnenixVUDevice(ulong sid, ValnenixVUDevice valnenixVUDevice) {
            // Blocks for the whole round trip, and throws if the server returns a fault.
            object[] results = this.Invoke(q.bj(-1773437182), new object[] {
                        sid,
                        valnenixVUDevice});
            // The cast requires the response to deserialize as ValnenixVUDevice.
            return ((ValnenixVUDevice)(results[0]));
        }
        
        /// <summary>
        /// Argument order sid, valnenixVUDevice must match InsertAmendValnenixVUDevice.
        /// </summary>
        public System.IAsyncResult BeginInsertAmendValnenixVUDevice(ulong sid, ValnenixVUDevice valnenixVUDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437182), new object[] {
                        sid,
                        valnenixVUDevice}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any exception raised during the call before the result is cast.
        /// </summary>
        public ValnenixVUDevice EndInsertAmendValnenixVUDevice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ValnenixVUDevice)(results[0]));
        }
        
        /// <summary>
        /// Forwards a null user state, so this call cannot be singled out for CancelAsync.
        /// </summary>
        public void InsertAmendValnenixVUDeviceAsync(ulong sid, ValnenixVUDevice valnenixVUDevice) {
            this.InsertAmendValnenixVUDeviceAsync(sid, valnenixVUDevice, null);
        }
        
        /// <summary>
        /// The saved device is delivered through InsertAmendValnenixVUDeviceCompleted.
        /// </summary>
        public void InsertAmendValnenixVUDeviceAsync(ulong sid, ValnenixVUDevice valnenixVUDevice, object userState) {
            // The callback delegate is created on first use only.
            if ((this.InsertAmendValnenixVUDeviceOperationCompleted == null)) {
                this.InsertAmendValnenixVUDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendValnenixVUDeviceOperationCompleted);
            }
            // The request is built from sid and valnenixVUDevice when this call is made.
            this.InvokeAsync(q.bj(-1773437182), new object[] {
                        sid,
                        valnenixVUDevice}, this.InsertAmendValnenixVUDeviceOperationCompleted, userState);
        }
        
        /// <summary>
        /// A failed insert or amend reaches subscribers only through the Error property of the
        /// event arguments.
        /// </summary>
        private void OnInsertAmendValnenixVUDeviceOperationCompleted(object arg) {
            if ((this.InsertAmendValnenixVUDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertAmendValnenixVUDeviceCompleted(this, new InsertAmendValnenixVUDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes limit and offset and returns an int array. Neither value is checked on this side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorkerMemCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectWtdWorkerMemCodeArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // The four values are sent in the declared order, and the call blocks until the reply
            // arrives.
            object[] results = this.Invoke(q.bj(-1773437152), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Callers should allow for a null array as well as an empty one.
            return ((int[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking, and must be finished with
        /// EndSelectWtdWorkerMemCodeArray.
        /// </summary>
        public System.IAsyncResult BeginSelectWtdWorkerMemCodeArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437152), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call if it is still running, then returns its int array or rethrows its
        /// error.
        /// </summary>
        public int[] EndSelectWtdWorkerMemCodeArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void SelectWtdWorkerMemCodeArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectWtdWorkerMemCodeArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
        }
        
        /// <summary>
        /// The result is delivered through SelectWtdWorkerMemCodeArrayCompleted on the captured
        /// context.
        /// </summary>
        public void SelectWtdWorkerMemCodeArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectWtdWorkerMemCodeArrayOperationCompleted == null)) {
                this.SelectWtdWorkerMemCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerMemCodeArrayOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437152), new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectWtdWorkerMemCodeArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SelectWtdWorkerMemCodeArrayCompleted with the base class data, or does nothing
        /// without a subscriber.
        /// </summary>
        private void OnSelectWtdWorkerMemCodeArrayOperationCompleted(object arg) {
            if ((this.SelectWtdWorkerMemCodeArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWtdWorkerMemCodeArrayCompleted(this, new SelectWtdWorkerMemCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a TIsActivityData2 for one memCode over the range from tFrom to tTo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsActivityDataDrv", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TIsActivityData2 IsActivityDataDrv(ulong sid, int memCode, System.DateTime tFrom, System.DateTime tTo) {
            // tFrom and tTo are not compared here, so an inverted range is sent to the server as
            // is.
            object[] results = this.Invoke(q.bj(-1773437106), new object[] {
                        sid,
                        memCode,
                        tFrom,
                        tTo});
            // The cast yields null if the reply contains no result object.
            return ((TIsActivityData2)(results[0]));
        }
        
        public System.IAsyncResult BeginIsActivityDataDrv(ulong sid, int memCode, System.DateTime tFrom, System.DateTime tTo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437106), new object[] {
                        sid,
                        memCode,
                        tFrom,
                        tTo}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error raised by the call that was started with BeginIsActivityDataDrv.
        /// </summary>
        public TIsActivityData2 EndIsActivityDataDrv(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TIsActivityData2)(results[0]));
        }
        
        public void IsActivityDataDrvAsync(ulong sid, int memCode, System.DateTime tFrom, System.DateTime tTo) {
            this.IsActivityDataDrvAsync(sid, memCode, tFrom, tTo, null);
        }
        
        /// <summary>
        /// The TIsActivityData2 result is reported through IsActivityDataDrvCompleted.
        /// </summary>
        public void IsActivityDataDrvAsync(ulong sid, int memCode, System.DateTime tFrom, System.DateTime tTo, object userState) {
            if ((this.IsActivityDataDrvOperationCompleted == null)) {
                this.IsActivityDataDrvOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActivityDataDrvOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437106), new object[] {
                        sid,
                        memCode,
                        tFrom,
                        tTo}, this.IsActivityDataDrvOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion data to IsActivityDataDrvCompleted if a handler is attached.
        /// </summary>
        private void OnIsActivityDataDrvOperationCompleted(object arg) {
            if ((this.IsActivityDataDrvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsActivityDataDrvCompleted(this, new IsActivityDataDrvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// from and to are valid parameter names because from is only a contextual keyword in C#.
        /// Both values are serialized as DateTime elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGCommentList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCommentCollection SelectTGCommentList(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo) {
            // Five values are sent in declaration order, and the call blocks until the reply
            // arrives.
            object[] results = this.Invoke(q.bj(-1773437082), new object[] {
                        sid,
                        from,
                        to,
                        memCode,
                        siteNo});
            // The reply is deserialized into a TGCommentCollection, which is null if the server
            // returns none.
            return ((TGCommentCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectTGCommentList(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437082), new object[] {
                        sid,
                        from,
                        to,
                        memCode,
                        siteNo}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the collection from the finished call, or rethrows the error the call raised.
        /// </summary>
        public TGCommentCollection EndSelectTGCommentList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCommentCollection)(results[0]));
        }
        
        public void SelectTGCommentListAsync(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo) {
            this.SelectTGCommentListAsync(sid, from, to, memCode, siteNo, null);
        }
        
        /// <summary>
        /// The collection arrives later through SelectTGCommentListCompleted rather than as a
        /// return value.
        /// </summary>
        public void SelectTGCommentListAsync(ulong sid, System.DateTime from, System.DateTime to, int memCode, int siteNo, object userState) {
            if ((this.SelectTGCommentListOperationCompleted == null)) {
                this.SelectTGCommentListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGCommentListOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437082), new object[] {
                        sid,
                        from,
                        to,
                        memCode,
                        siteNo}, this.SelectTGCommentListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the comment list call ends, and drops the result when no handler is attached.
        /// </summary>
        private void OnSelectTGCommentListOperationCompleted(object arg) {
            if ((this.SelectTGCommentListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTGCommentListCompleted(this, new SelectTGCommentListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same return type as IsActivityDataDrv, but this one takes a string vehCode instead of an
        /// int memCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsActivityDataVeh", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TIsActivityData2 IsActivityDataVeh(ulong sid, string vehCode, System.DateTime tFrom, System.DateTime tTo) {
            // Blocks for the round trip. The tFrom and tTo values are sent unchanged, without any
            // range check.
            object[] results = this.Invoke(q.bj(-1773437284), new object[] {
                        sid,
                        vehCode,
                        tFrom,
                        tTo});
            return ((TIsActivityData2)(results[0]));
        }
        
        public System.IAsyncResult BeginIsActivityDataVeh(ulong sid, string vehCode, System.DateTime tFrom, System.DateTime tTo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437284), new object[] {
                        sid,
                        vehCode,
                        tFrom,
                        tTo}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error raised by the call that was started with BeginIsActivityDataVeh.
        /// </summary>
        public TIsActivityData2 EndIsActivityDataVeh(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TIsActivityData2)(results[0]));
        }
        
        public void IsActivityDataVehAsync(ulong sid, string vehCode, System.DateTime tFrom, System.DateTime tTo) {
            this.IsActivityDataVehAsync(sid, vehCode, tFrom, tTo, null);
        }
        
        /// <summary>
        /// The result is delivered through IsActivityDataVehCompleted on the captured context.
        /// </summary>
        public void IsActivityDataVehAsync(ulong sid, string vehCode, System.DateTime tFrom, System.DateTime tTo, object userState) {
            if ((this.IsActivityDataVehOperationCompleted == null)) {
                this.IsActivityDataVehOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActivityDataVehOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437284), new object[] {
                        sid,
                        vehCode,
                        tFrom,
                        tTo}, this.IsActivityDataVehOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies the base class completion data into IsActivityDataVehCompletedEventArgs.
        /// </summary>
        private void OnIsActivityDataVehOperationCompleted(object arg) {
            if ((this.IsActivityDataVehCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsActivityDataVehCompleted(this, new IsActivityDataVehCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The nine parameters include a recTypes string array, which is serialized as a wrapped
        /// element containing one child per entry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectStorySummaryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStorySummaryCollection SelectStorySummaryList(ulong sid, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            // The nine values are matched to the parameter list by position. Several neighbours
            // share a type, such as from and to, or memCode, siteNo, start and length, so a swap
            // would not be caught at compile time.
            object[] results = this.Invoke(q.bj(-1773437260), new object[] {
                        sid,
                        period,
                        recTypes,
                        from,
                        to,
                        memCode,
                        siteNo,
                        start,
                        length});
            // The cast yields null when the reply contains no collection.
            return ((TGStorySummaryCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectStorySummaryList(ulong sid, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437260), new object[] {
                        sid,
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
        /// Waits for the call if needed, then returns the collection or rethrows the call's error.
        /// </summary>
        public TGStorySummaryCollection EndSelectStorySummaryList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStorySummaryCollection)(results[0]));
        }
        
        public void SelectStorySummaryListAsync(ulong sid, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length) {
            this.SelectStorySummaryListAsync(sid, period, recTypes, from, to, memCode, siteNo, start, length, null);
        }
        
        /// <summary>
        /// Returns at once, and the collection arrives later through
        /// SelectStorySummaryListCompleted.
        /// </summary>
        public void SelectStorySummaryListAsync(ulong sid, string period, string[] recTypes, System.DateTime from, System.DateTime to, int memCode, int siteNo, int start, int length, object userState) {
            if ((this.SelectStorySummaryListOperationCompleted == null)) {
                this.SelectStorySummaryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectStorySummaryListOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437260), new object[] {
                        sid,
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
        /// Raises SelectStorySummaryListCompleted only if it has a subscriber when the call ends.
        /// </summary>
        private void OnSelectStorySummaryListOperationCompleted(object arg) {
            if ((this.SelectStorySummaryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectStorySummaryListCompleted(this, new SelectStorySummaryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a plain TGTachoPlan array rather than a collection type, built from the reply
        /// for one memCode over the from–to range.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGTachoPlanList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGTachoPlan[] SelectTGTachoPlanList(ulong sid, System.DateTime from, System.DateTime to, int memCode) {
            // Blocks until the reply arrives. The four values follow SelectTGTachoPlanList's
            // declared order.
            object[] results = this.Invoke(q.bj(-1773437271), new object[] {
                        sid,
                        from,
                        to,
                        memCode});
            // The array can be null as well as empty, so callers should check it before indexing.
            return ((TGTachoPlan[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectTGTachoPlanList(ulong sid, System.DateTime from, System.DateTime to, int memCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke(q.bj(-1773437271), new object[] {
                        sid,
                        from,
                        to,
                        memCode}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the TGTachoPlan array from the finished call, or rethrows the error the call
        /// raised.
        /// </summary>
        public TGTachoPlan[] EndSelectTGTachoPlanList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGTachoPlan[])(results[0]));
        }
        
        public void SelectTGTachoPlanListAsync(ulong sid, System.DateTime from, System.DateTime to, int memCode) {
            this.SelectTGTachoPlanListAsync(sid, from, to, memCode, null);
        }
        
        /// <summary>
        /// The array is delivered through SelectTGTachoPlanListCompleted instead of being returned.
        /// </summary>
        public void SelectTGTachoPlanListAsync(ulong sid, System.DateTime from, System.DateTime to, int memCode, object userState) {
            if ((this.SelectTGTachoPlanListOperationCompleted == null)) {
                this.SelectTGTachoPlanListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGTachoPlanListOperationCompleted);
            }
            this.InvokeAsync(q.bj(-1773437271), new object[] {
                        sid,
                        from,
                        to,
                        memCode}, this.SelectTGTachoPlanListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the tacho plan call ends, and forwards the results, error, cancel flag and
        /// user state to SelectTGTachoPlanListCompleted.
        /// </summary>
        private void OnSelectTGTachoPlanListOperationCompleted(object arg) {
            if ((this.SelectTGTachoPlanListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTGTachoPlanListCompleted(this, new SelectTGTachoPlanListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
