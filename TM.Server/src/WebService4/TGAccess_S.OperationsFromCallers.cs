// The TGAccess_S operations that callers use and no other piece defines, in the form that
// wsdl.exe generates: those that TGAccess4/TGAccess3 hold are the same calls without the hash
// parameter; the rest take the signatures their callers use.
namespace TM.Server.WebService4 {
    
    
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ChangeCardNoCompletedEventHandler ChangeCardNoCompleted;
        
        /// <remarks/>
        public event DeleteSiteAccessCompletedEventHandler DeleteSiteAccessCompleted;
        
        /// <remarks/>
        public event InsertAmendSiteAccessCompletedEventHandler InsertAmendSiteAccessCompleted;
        
        /// <remarks/>
        public event InsertAmendVisitCompletedEventHandler InsertAmendVisitCompleted;
        
        /// <remarks/>
        public event InsertAmendVisitPeopleCompletedEventHandler InsertAmendVisitPeopleCompleted;
        
        /// <remarks/>
        public event SelectAgencyIdArrayCompletedEventHandler SelectAgencyIdArrayCompleted;
        
        /// <remarks/>
        public event SelectInfringementListCountCompletedEventHandler SelectInfringementListCountCompleted;
        
        /// <remarks/>
        public event SelectMarketSectorRecIdArrayCompletedEventHandler SelectMarketSectorRecIdArrayCompleted;
        
        /// <remarks/>
        public event SelectSiteCompletedEventHandler SelectSiteCompleted;
        
        /// <remarks/>
        public event CreateUserCompletedEventHandler CreateUserCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMUser CreateUser(ulong sid, WMUser user) {
            // Sends the CreateUser request synchronously and blocks the calling thread until the
            // reply arrives or the protocol's Timeout elapses. The string must equal this method's
            // own name, because Invoke looks up the method's SOAP metadata by that name. Renaming
            // the method without changing the string breaks the call. The array order, session id
            // then user, is the order in which the parameters are serialized.
            object[] results = this.Invoke("CreateUser", new object[] {
                        sid,
                        user});
            // Slot 0 of the result array holds the deserialized return value. If the reply carried
            // no user element, the reference cast yields null rather than throwing. A SOAP fault
            // never reaches this line, because Invoke throws a SoapException first.
            return ((WMUser)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCreateUser(ulong sid, WMUser user, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns at once. The callback runs on a
            // worker thread when the reply arrives. The returned user is obtained only by passing
            // the IAsyncResult to EndCreateUser.
            return this.BeginInvoke("CreateUser", new object[] {
                        sid,
                        user}, callback, asyncState);
        }

        /// <remarks/>
        public WMUser EndCreateUser(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure of the request
            // here, so exceptions surface in the caller of End rather than in Begin. It must
            // receive the IAsyncResult that BeginCreateUser returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMUser)(results[0]));
        }

        /// <remarks/>
        public void CreateUserAsync(ulong sid, WMUser user) {
            // Forwards a null user state. Several such calls therefore can't be told apart by
            // UserState in the completed event. Pass a distinct state object to the other overload
            // to tell them apart or to cancel one with CancelAsync.
            this.CreateUserAsync(sid, user, null);
        }

        /// <remarks/>
        public void CreateUserAsync(ulong sid, WMUser user, object userState) {
            // The completion delegate is built once per proxy instance on first use and reused by
            // every later CreateUserAsync call. The unguarded check means two threads racing here
            // at worst build two equivalent delegates.
            if ((this.CreateUserOperationCompleted == null)) {
                this.CreateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateUserOperationCompleted);
            }
            // Unlike Begin/End, InvokeAsync captures the caller's synchronization context and
            // posts the completion callback below back to it. A call started on a UI thread
            // therefore raises CreateUserCompleted on that thread.
            this.InvokeAsync("CreateUser", new object[] {
                        sid,
                        user}, this.CreateUserOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when an event-based CreateUser call finishes. The protocol passes in the
        /// InvokeCompletedEventArgs it built, with the result array, any error, the cancelled flag
        /// and the caller's user state.
        /// </summary>
        private void OnCreateUserOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, Error included, so a failed
            // CreateUserAsync with no handler attached passes without notice.
            if ((this.CreateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw Results array on unchanged with Error, Cancelled and UserState,
                // so the event args type decides how the returned user is read out of slot 0.
                this.CreateUserCompleted(this, new CreateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event DeleteMemberCompletedEventHandler DeleteMemberCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMember", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMember(ulong sid, int memCode) {
            // Sends the session id and the member code as two wrapped child elements, in that
            // order, and blocks until the server replies or faults.
            object[] results = this.Invoke("DeleteMember", new object[] {
                        sid,
                        memCode});
            // Unboxes slot 0 to bool. Any other boxed type there raises InvalidCastException, and
            // a null slot raises NullReferenceException, so this result can never come back as
            // null.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginDeleteMember(ulong sid, int memCode, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState arguments are not sent to the server. asyncState comes
            // back unchanged as the AsyncState of the returned IAsyncResult.
            return this.BeginInvoke("DeleteMember", new object[] {
                        sid,
                        memCode}, callback, asyncState);
        }

        /// <remarks/>
        public bool EndDeleteMember(System.IAsyncResult asyncResult) {
            // Any fault of the asynchronous request is thrown here, not inside the callback given
            // to BeginDeleteMember. A callback that calls this method needs its own error
            // handling.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void DeleteMemberAsync(ulong sid, int memCode) {
            // Convenience overload that supplies null as the user state.
            this.DeleteMemberAsync(sid, memCode, null);
        }

        /// <remarks/>
        public void DeleteMemberAsync(ulong sid, int memCode, object userState) {
            // Creates, on first use, the per-instance completion delegate that every
            // DeleteMemberAsync call on this proxy then shares.
            if ((this.DeleteMemberOperationCompleted == null)) {
                this.DeleteMemberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteMemberOperationCompleted);
            }
            // The arguments go into a fresh object array on each call, so concurrent
            // DeleteMemberAsync calls do not share argument storage.
            this.InvokeAsync("DeleteMember", new object[] {
                        sid,
                        memCode}, this.DeleteMemberOperationCompleted, userState);
        }

        private void OnDeleteMemberOperationCompleted(object arg) {
            // Only raises the event when a handler is attached; otherwise the bool result and any
            // error are discarded.
            if ((this.DeleteMemberCompleted != null)) {
                // The protocol always passes an InvokeCompletedEventArgs to this callback, which
                // is why a direct cast is used instead of a type test.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error carries any failure of the call, and Cancelled is set when CancelAsync
                // stopped it with the matching user state.
                this.DeleteMemberCompleted(this, new DeleteMemberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetClientId(ulong sid, TSessionDetail sessionDetail) {
            // The TSessionDetail object is serialized by the XML serializer as the second wrapped
            // element. Its public fields and read/write properties become the element's content.
            object[] results = this.Invoke("GetClientId", new object[] {
                        sid,
                        sessionDetail});
            // The int in slot 0 is unboxed. A reply holding any other type makes the cast throw
            // InvalidCastException rather than convert.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetClientId(ulong sid, TSessionDetail sessionDetail, System.AsyncCallback callback, object asyncState) {
            // Same arguments as GetClientId, followed by the asynchronous plumbing, which never
            // goes on the wire.
            return this.BeginInvoke("GetClientId", new object[] {
                        sid,
                        sessionDetail}, callback, asyncState);
        }

        /// <remarks/>
        public int EndGetClientId(System.IAsyncResult asyncResult) {
            // Completes a BeginGetClientId call. If the response is not yet in, this blocks the
            // caller until it is.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void GetClientIdAsync(ulong sid, TSessionDetail sessionDetail) {
            // Null state overload. Use the four-argument form when the completion handler must
            // tell concurrent GetClientId requests apart.
            this.GetClientIdAsync(sid, sessionDetail, null);
        }

        /// <remarks/>
        public void GetClientIdAsync(ulong sid, TSessionDetail sessionDetail, object userState) {
            // The delegate field is shared per proxy instance and pointed at
            // OnGetClientIdOperationCompleted the first time it is needed.
            if ((this.GetClientIdOperationCompleted == null)) {
                this.GetClientIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientIdOperationCompleted);
            }
            // Queues the request and returns immediately. Completion comes back through the
            // delegate above on the captured synchronization context.
            this.InvokeAsync("GetClientId", new object[] {
                        sid,
                        sessionDetail}, this.GetClientIdOperationCompleted, userState);
        }

        private void OnGetClientIdOperationCompleted(object arg) {
            // A missing subscriber means the client id returned by the server is simply lost.
            if ((this.GetClientIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the result array on unchanged. Reading the id from it is left to
                // GetClientIdCompletedEventArgs.
                this.GetClientIdCompleted(this, new GetClientIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLatestTMClientVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLatestTMClientVersion(string partner, string serviceCode, string countryCode) {
            // Needs no session id from the caller. It sends just the partner, service code and
            // country code strings, in that order.
            object[] results = this.Invoke("GetLatestTMClientVersion", new object[] {
                        partner,
                        serviceCode,
                        countryCode});
            // The reference cast lets a null string through unchanged. Callers comparing version
            // strings should expect null as well as text.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetLatestTMClientVersion(string partner, string serviceCode, string countryCode, System.AsyncCallback callback, object asyncState) {
            // The three strings are captured into the request array now. The reply is read by
            // EndGetLatestTMClientVersion.
            return this.BeginInvoke("GetLatestTMClientVersion", new object[] {
                        partner,
                        serviceCode,
                        countryCode}, callback, asyncState);
        }

        /// <remarks/>
        public string EndGetLatestTMClientVersion(System.IAsyncResult asyncResult) {
            // Blocks until the asynchronous version query ends, then rethrows any SOAP or
            // transport error that occurred.
            object[] results = this.EndInvoke(asyncResult);
            // Same string cast as the synchronous form, so null passes through.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void GetLatestTMClientVersionAsync(string partner, string serviceCode, string countryCode) {
            // Null user state overload.
            this.GetLatestTMClientVersionAsync(partner, serviceCode, countryCode, null);
        }

        /// <remarks/>
        public void GetLatestTMClientVersionAsync(string partner, string serviceCode, string countryCode, object userState) {
            // Lazy one-time creation of the completion delegate for this operation on this proxy
            // instance.
            if ((this.GetLatestTMClientVersionOperationCompleted == null)) {
                this.GetLatestTMClientVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestTMClientVersionOperationCompleted);
            }
            // Posts completion back through the synchronization context captured at this call, so
            // a UI caller is notified on its own thread.
            this.InvokeAsync("GetLatestTMClientVersion", new object[] {
                        partner,
                        serviceCode,
                        countryCode}, this.GetLatestTMClientVersionOperationCompleted, userState);
        }

        private void OnGetLatestTMClientVersionOperationCompleted(object arg) {
            // Without a handler the version string returned by the server is discarded.
            if ((this.GetLatestTMClientVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome. The event args read the string from the Results array they
                // are given.
                this.GetLatestTMClientVersionCompleted(this, new GetLatestTMClientVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMinimumTMClientVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMinimumTMClientVersion(string partner, string serviceCode, string countryCode, string compCode, string clientVersion, int clientId) {
            // Takes the three leading strings of GetLatestTMClientVersion, then the company code,
            // the client's own version string and the client id. All six are written in this exact
            // order.
            object[] results = this.Invoke("GetMinimumTMClientVersion", new object[] {
                        partner,
                        serviceCode,
                        countryCode,
                        compCode,
                        clientVersion,
                        clientId});
            // Slot 0 is cast to string, and an empty reply yields null.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetMinimumTMClientVersion(string partner, string serviceCode, string countryCode, string compCode, string clientVersion, int clientId, System.AsyncCallback callback, object asyncState) {
            // clientId is boxed into the request array alongside the five strings. Only the last
            // two parameters stay on the client.
            return this.BeginInvoke("GetMinimumTMClientVersion", new object[] {
                        partner,
                        serviceCode,
                        countryCode,
                        compCode,
                        clientVersion,
                        clientId}, callback, asyncState);
        }

        /// <remarks/>
        public string EndGetMinimumTMClientVersion(System.IAsyncResult asyncResult) {
            // Waits for and unpacks the result of BeginGetMinimumTMClientVersion, rethrowing any
            // failure of that call.
            object[] results = this.EndInvoke(asyncResult);
            // The cast here matches the synchronous method's return type, string.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void GetMinimumTMClientVersionAsync(string partner, string serviceCode, string countryCode, string compCode, string clientVersion, int clientId) {
            // Supplies null for the user state and defers to the full overload.
            this.GetMinimumTMClientVersionAsync(partner, serviceCode, countryCode, compCode, clientVersion, clientId, null);
        }

        /// <remarks/>
        public void GetMinimumTMClientVersionAsync(string partner, string serviceCode, string countryCode, string compCode, string clientVersion, int clientId, object userState) {
            // The completion delegate is created once and then reused for each later
            // GetMinimumTMClientVersionAsync call on this instance.
            if ((this.GetMinimumTMClientVersionOperationCompleted == null)) {
                this.GetMinimumTMClientVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinimumTMClientVersionOperationCompleted);
            }
            // The argument array is built in the same order as the synchronous call. A change to
            // one of the three forms must be mirrored in the other two.
            this.InvokeAsync("GetMinimumTMClientVersion", new object[] {
                        partner,
                        serviceCode,
                        countryCode,
                        compCode,
                        clientVersion,
                        clientId}, this.GetMinimumTMClientVersionOperationCompleted, userState);
        }

        private void OnGetMinimumTMClientVersionOperationCompleted(object arg) {
            // Nothing is reported if no code has subscribed to GetMinimumTMClientVersionCompleted.
            if ((this.GetMinimumTMClientVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the four pieces of the completion into the operation's own event args type
                // and raises the event.
                this.GetMinimumTMClientVersionCompleted(this, new GetMinimumTMClientVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetUserFullNameCompletedEventHandler GetUserFullNameCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserFullName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserFullName(ulong sid, string userName) {
            // Sends the session id and user name to the GetUserFullName operation and waits for
            // the reply.
            object[] results = this.Invoke("GetUserFullName", new object[] {
                        sid,
                        userName});
            // Returns the string in slot 0, which is null when the reply element was empty.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetUserFullName(ulong sid, string userName, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the same request. The full name arrives through
            // EndGetUserFullName.
            return this.BeginInvoke("GetUserFullName", new object[] {
                        sid,
                        userName}, callback, asyncState);
        }

        /// <remarks/>
        public string EndGetUserFullName(System.IAsyncResult asyncResult) {
            // Pairs with BeginGetUserFullName and rethrows any failure that happened while the
            // call was in flight.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void GetUserFullNameAsync(ulong sid, string userName) {
            // Null-state shortcut to the overload below.
            this.GetUserFullNameAsync(sid, userName, null);
        }

        /// <remarks/>
        public void GetUserFullNameAsync(ulong sid, string userName, object userState) {
            // Creates the shared completion delegate once per proxy.
            if ((this.GetUserFullNameOperationCompleted == null)) {
                this.GetUserFullNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserFullNameOperationCompleted);
            }
            // Each call gets its own argument array. Only the completion delegate is shared
            // between calls.
            this.InvokeAsync("GetUserFullName", new object[] {
                        sid,
                        userName}, this.GetUserFullNameOperationCompleted, userState);
        }

        private void OnGetUserFullNameOperationCompleted(object arg) {
            // No handler attached means the name is not delivered anywhere.
            if ((this.GetUserFullNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the unread Results array, and the name is taken from it
                // there.
                this.GetUserFullNameCompleted(this, new GetUserFullNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event GetUserMemberCodeCompletedEventHandler GetUserMemberCodeCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserMemberCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUserMemberCode(ulong sid, string userName) {
            // Takes the same two arguments as GetUserFullName but asks a different operation,
            // whose reply is an int.
            object[] results = this.Invoke("GetUserMemberCode", new object[] {
                        sid,
                        userName});
            // Unboxing to int requires an int in slot 0. A null there would throw
            // NullReferenceException, so a member code can't arrive as null.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetUserMemberCode(ulong sid, string userName, System.AsyncCallback callback, object asyncState) {
            // The same pair of arguments is sent without blocking the caller.
            return this.BeginInvoke("GetUserMemberCode", new object[] {
                        sid,
                        userName}, callback, asyncState);
        }

        /// <remarks/>
        public int EndGetUserMemberCode(System.IAsyncResult asyncResult) {
            // Collects the asynchronous result. It waits if the call has not finished yet.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void GetUserMemberCodeAsync(ulong sid, string userName) {
            // Null user state. All calls made this way share the same null UserState in their
            // completed events.
            this.GetUserMemberCodeAsync(sid, userName, null);
        }

        /// <remarks/>
        public void GetUserMemberCodeAsync(ulong sid, string userName, object userState) {
            // Creates the delegate on first asynchronous use of this operation on this proxy.
            if ((this.GetUserMemberCodeOperationCompleted == null)) {
                this.GetUserMemberCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserMemberCodeOperationCompleted);
            }
            // Completion is marshalled to the synchronization context current at this point.
            this.InvokeAsync("GetUserMemberCode", new object[] {
                        sid,
                        userName}, this.GetUserMemberCodeOperationCompleted, userState);
        }

        private void OnGetUserMemberCodeOperationCompleted(object arg) {
            // The member code is dropped if nobody subscribed.
            if ((this.GetUserMemberCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results, Error, Cancelled and UserState unchanged.
                this.GetUserMemberCodeCompleted(this, new GetUserMemberCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendCardDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardFull InsertAmendCardDriver(ulong sid, TGCardFull card) {
            // Serializes the TGCardFull object as the second element. The card argument itself is
            // not modified by the call.
            object[] results = this.Invoke("InsertAmendCardDriver", new object[] {
                        sid,
                        card});
            // The card comes back as a new deserialized instance. Values the server set reach the
            // caller only through this return value, not through the object that was passed in.
            return ((TGCardFull)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendCardDriver(ulong sid, TGCardFull card, System.AsyncCallback callback, object asyncState) {
            // Begins the card insert or amend. The callback fires on a worker thread once the
            // reply is received.
            return this.BeginInvoke("InsertAmendCardDriver", new object[] {
                        sid,
                        card}, callback, asyncState);
        }

        /// <remarks/>
        public TGCardFull EndInsertAmendCardDriver(System.IAsyncResult asyncResult) {
            // Completes BeginInsertAmendCardDriver. A fault raised by the server is rethrown here
            // as a SoapException.
            object[] results = this.EndInvoke(asyncResult);
            // Reference cast, so the returned card may be null if the reply had no card element.
            return ((TGCardFull)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendCardDriverAsync(ulong sid, TGCardFull card) {
            // Delegates with a null state object.
            this.InsertAmendCardDriverAsync(sid, card, null);
        }

        /// <remarks/>
        public void InsertAmendCardDriverAsync(ulong sid, TGCardFull card, object userState) {
            // One completion delegate per proxy instance, built lazily here.
            if ((this.InsertAmendCardDriverOperationCompleted == null)) {
                this.InsertAmendCardDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendCardDriverOperationCompleted);
            }
            // Queues the request. The callback below later runs on the captured synchronization
            // context.
            this.InvokeAsync("InsertAmendCardDriver", new object[] {
                        sid,
                        card}, this.InsertAmendCardDriverOperationCompleted, userState);
        }

        private void OnInsertAmendCardDriverOperationCompleted(object arg) {
            // Skips event creation entirely when nobody listens, so the returned card is lost.
            if ((this.InsertAmendCardDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises InsertAmendCardDriverCompleted with the raw results and status of the
                // call.
                this.InsertAmendCardDriverCompleted(this, new InsertAmendCardDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendCustomerContractCompletedEventHandler InsertAmendCustomerContractCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendCustomerContract", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCustomerContract InsertAmendCustomerContract(ulong sid, TGCustomerContract custContract) {
            // Sends the contract object after the session id. Its serialized form is fixed at the
            // moment the request is written.
            object[] results = this.Invoke("InsertAmendCustomerContract", new object[] {
                        sid,
                        custContract});
            // The returned TGCustomerContract is a separate object from custContract. A caller
            // that keeps using its own argument will not see values from the reply.
            return ((TGCustomerContract)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendCustomerContract(ulong sid, TGCustomerContract custContract, System.AsyncCallback callback, object asyncState) {
            // Starts the contract insert or amend asynchronously, passing the caller's callback
            // and state through.
            return this.BeginInvoke("InsertAmendCustomerContract", new object[] {
                        sid,
                        custContract}, callback, asyncState);
        }

        /// <remarks/>
        public TGCustomerContract EndInsertAmendCustomerContract(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the asynchronous call, then unpacks the returned contract.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCustomerContract)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendCustomerContractAsync(ulong sid, TGCustomerContract custContract) {
            // Null user state overload.
            this.InsertAmendCustomerContractAsync(sid, custContract, null);
        }

        /// <remarks/>
        public void InsertAmendCustomerContractAsync(ulong sid, TGCustomerContract custContract, object userState) {
            // Lazily binds the completion delegate for this operation.
            if ((this.InsertAmendCustomerContractOperationCompleted == null)) {
                this.InsertAmendCustomerContractOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendCustomerContractOperationCompleted);
            }
            // Completion is posted back to the context in which this method was called.
            this.InvokeAsync("InsertAmendCustomerContract", new object[] {
                        sid,
                        custContract}, this.InsertAmendCustomerContractOperationCompleted, userState);
        }

        private void OnInsertAmendCustomerContractOperationCompleted(object arg) {
            // No subscriber, no notification: the returned contract and any error are discarded.
            if ((this.InsertAmendCustomerContractCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome to InsertAmendCustomerContractCompleted handlers.
                this.InsertAmendCustomerContractCompleted(this, new InsertAmendCustomerContractCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendDepartmentCompletedEventHandler InsertAmendDepartmentCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendDepartment", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMDepartment InsertAmendDepartment(ulong sid, WMDepartment dept) {
            // The department object is serialized as the dept element. The argument object itself
            // stays untouched.
            object[] results = this.Invoke("InsertAmendDepartment", new object[] {
                        sid,
                        dept});
            // Use the returned WMDepartment rather than dept afterwards, because only the returned
            // copy reflects what the server sent back.
            return ((WMDepartment)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendDepartment(ulong sid, WMDepartment dept, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the department insert or amend.
            return this.BeginInvoke("InsertAmendDepartment", new object[] {
                        sid,
                        dept}, callback, asyncState);
        }

        /// <remarks/>
        public WMDepartment EndInsertAmendDepartment(System.IAsyncResult asyncResult) {
            // Waits for the department call started by BeginInsertAmendDepartment and rethrows any
            // error from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMDepartment)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendDepartmentAsync(ulong sid, WMDepartment dept) {
            // Shortcut that passes null as the user state.
            this.InsertAmendDepartmentAsync(sid, dept, null);
        }

        /// <remarks/>
        public void InsertAmendDepartmentAsync(ulong sid, WMDepartment dept, object userState) {
            // Creates the completion delegate once per instance.
            if ((this.InsertAmendDepartmentOperationCompleted == null)) {
                this.InsertAmendDepartmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendDepartmentOperationCompleted);
            }
            // The request array order matches the synchronous form: session id, then department.
            this.InvokeAsync("InsertAmendDepartment", new object[] {
                        sid,
                        dept}, this.InsertAmendDepartmentOperationCompleted, userState);
        }

        private void OnInsertAmendDepartmentOperationCompleted(object arg) {
            // Outcome is discarded when no handler is attached.
            if ((this.InsertAmendDepartmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results array passed as is. InsertAmendDepartmentCompletedEventArgs reads the
                // department from it.
                this.InsertAmendDepartmentCompleted(this, new InsertAmendDepartmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendMarketSectorCompletedEventHandler InsertAmendMarketSectorCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendMarketSector", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGMarketSector InsertAmendMarketSector(ulong sid, TGMarketSector marketSector) {
            // Sends the market sector object behind the session id and blocks for the reply.
            object[] results = this.Invoke("InsertAmendMarketSector", new object[] {
                        sid,
                        marketSector});
            // The returned TGMarketSector is freshly deserialized and is not the marketSector
            // argument.
            return ((TGMarketSector)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendMarketSector(ulong sid, TGMarketSector marketSector, System.AsyncCallback callback, object asyncState) {
            // Starts the market sector call without waiting.
            return this.BeginInvoke("InsertAmendMarketSector", new object[] {
                        sid,
                        marketSector}, callback, asyncState);
        }

        /// <remarks/>
        public TGMarketSector EndInsertAmendMarketSector(System.IAsyncResult asyncResult) {
            // Blocks until the asynchronous market sector call has ended, then rethrows or returns
            // its result.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGMarketSector)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendMarketSectorAsync(ulong sid, TGMarketSector marketSector) {
            // Null-state overload.
            this.InsertAmendMarketSectorAsync(sid, marketSector, null);
        }

        /// <remarks/>
        public void InsertAmendMarketSectorAsync(ulong sid, TGMarketSector marketSector, object userState) {
            // Completion delegate built lazily and then shared by each
            // InsertAmendMarketSectorAsync call on this proxy.
            if ((this.InsertAmendMarketSectorOperationCompleted == null)) {
                this.InsertAmendMarketSectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendMarketSectorOperationCompleted);
            }
            // Returns at once. The result arrives later via the completed event.
            this.InvokeAsync("InsertAmendMarketSector", new object[] {
                        sid,
                        marketSector}, this.InsertAmendMarketSectorOperationCompleted, userState);
        }

        private void OnInsertAmendMarketSectorOperationCompleted(object arg) {
            // Result dropped if no handler subscribed.
            if ((this.InsertAmendMarketSectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the completed event with the full status of the call.
                this.InsertAmendMarketSectorCompleted(this, new InsertAmendMarketSectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendMember", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMember InsertAmendMember(ulong sid, WMMember member) {
            // Serializes the WMMember as the second element of the wrapped request.
            object[] results = this.Invoke("InsertAmendMember", new object[] {
                        sid,
                        member});
            // The member returned is a new object. The one passed in is not updated with the
            // server's values.
            return ((WMMember)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendMember(ulong sid, WMMember member, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. The asyncState argument is kept on the client and returned in
            // the IAsyncResult.
            return this.BeginInvoke("InsertAmendMember", new object[] {
                        sid,
                        member}, callback, asyncState);
        }

        /// <remarks/>
        public WMMember EndInsertAmendMember(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the asynchronous member call before reading its result.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMMember)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendMemberAsync(ulong sid, WMMember member) {
            // Calls the full overload with a null state.
            this.InsertAmendMemberAsync(sid, member, null);
        }

        /// <remarks/>
        public void InsertAmendMemberAsync(ulong sid, WMMember member, object userState) {
            // Sets up the per-instance completion delegate on the first asynchronous member call.
            if ((this.InsertAmendMemberOperationCompleted == null)) {
                this.InsertAmendMemberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendMemberOperationCompleted);
            }
            // Completion goes through the synchronization context captured here.
            this.InvokeAsync("InsertAmendMember", new object[] {
                        sid,
                        member}, this.InsertAmendMemberOperationCompleted, userState);
        }

        private void OnInsertAmendMemberOperationCompleted(object arg) {
            // No subscriber means the returned member is lost.
            if ((this.InsertAmendMemberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status to InsertAmendMemberCompleted.
                this.InsertAmendMemberCompleted(this, new InsertAmendMemberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendMemberTypeLnk", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMemberTypeLnk InsertAmendMemberTypeLnk(ulong sid, WMMemberTypeLnk memberTypeLnk) {
            // Sends the link object after the session id. Both values are wrapped in one request
            // element named after the operation.
            object[] results = this.Invoke("InsertAmendMemberTypeLnk", new object[] {
                        sid,
                        memberTypeLnk});
            // Returns the server's copy of the link as a new instance.
            return ((WMMemberTypeLnk)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendMemberTypeLnk(ulong sid, WMMemberTypeLnk memberTypeLnk, System.AsyncCallback callback, object asyncState) {
            // Starts the link insert or amend without blocking.
            return this.BeginInvoke("InsertAmendMemberTypeLnk", new object[] {
                        sid,
                        memberTypeLnk}, callback, asyncState);
        }

        /// <remarks/>
        public WMMemberTypeLnk EndInsertAmendMemberTypeLnk(System.IAsyncResult asyncResult) {
            // Pairs with BeginInsertAmendMemberTypeLnk and surfaces any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMMemberTypeLnk)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendMemberTypeLnkAsync(ulong sid, WMMemberTypeLnk memberTypeLnk) {
            // Null user state overload.
            this.InsertAmendMemberTypeLnkAsync(sid, memberTypeLnk, null);
        }

        /// <remarks/>
        public void InsertAmendMemberTypeLnkAsync(ulong sid, WMMemberTypeLnk memberTypeLnk, object userState) {
            // Lazily creates the completion delegate for this operation.
            if ((this.InsertAmendMemberTypeLnkOperationCompleted == null)) {
                this.InsertAmendMemberTypeLnkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendMemberTypeLnkOperationCompleted);
            }
            // Completion is marshalled back to the calling context.
            this.InvokeAsync("InsertAmendMemberTypeLnk", new object[] {
                        sid,
                        memberTypeLnk}, this.InsertAmendMemberTypeLnkOperationCompleted, userState);
        }

        private void OnInsertAmendMemberTypeLnkOperationCompleted(object arg) {
            // Completion is silently dropped without a subscriber.
            if ((this.InsertAmendMemberTypeLnkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises InsertAmendMemberTypeLnkCompleted with the raw result array.
                this.InsertAmendMemberTypeLnkCompleted(this, new InsertAmendMemberTypeLnkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendSiteCompletedEventHandler InsertAmendSiteCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSite", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSite InsertAmendSite(ulong sid, WMSite site) {
            // Sends the WMSite object as the site element. The site argument is read, not changed.
            object[] results = this.Invoke("InsertAmendSite", new object[] {
                        sid,
                        site});
            // The server's version of the site comes back as a separate object. Any values set on
            // the server are visible only here.
            return ((WMSite)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendSite(ulong sid, WMSite site, System.AsyncCallback callback, object asyncState) {
            // Begins the site call. The result is read with EndInsertAmendSite.
            return this.BeginInvoke("InsertAmendSite", new object[] {
                        sid,
                        site}, callback, asyncState);
        }

        /// <remarks/>
        public WMSite EndInsertAmendSite(System.IAsyncResult asyncResult) {
            // Waits for the site call to finish and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSite)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendSiteAsync(ulong sid, WMSite site) {
            // Supplies a null user state.
            this.InsertAmendSiteAsync(sid, site, null);
        }

        /// <remarks/>
        public void InsertAmendSiteAsync(ulong sid, WMSite site, object userState) {
            // Completion delegate created on first asynchronous use.
            if ((this.InsertAmendSiteOperationCompleted == null)) {
                this.InsertAmendSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteOperationCompleted);
            }
            // Completion runs on the context captured at this call.
            this.InvokeAsync("InsertAmendSite", new object[] {
                        sid,
                        site}, this.InsertAmendSiteOperationCompleted, userState);
        }

        private void OnInsertAmendSiteOperationCompleted(object arg) {
            // The returned site is dropped when no handler is attached.
            if ((this.InsertAmendSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the completed event with the untouched result array.
                this.InsertAmendSiteCompleted(this, new InsertAmendSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendSiteAreaCompletedEventHandler InsertAmendSiteAreaCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSiteArea", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteArea InsertAmendSiteArea(ulong sid, WMSiteArea siteArea) {
            // Serializes the site area behind the session id and waits for the reply.
            object[] results = this.Invoke("InsertAmendSiteArea", new object[] {
                        sid,
                        siteArea});
            // A new WMSiteArea comes back from the reply, distinct from the siteArea argument.
            return ((WMSiteArea)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendSiteArea(ulong sid, WMSiteArea siteArea, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the site area call.
            return this.BeginInvoke("InsertAmendSiteArea", new object[] {
                        sid,
                        siteArea}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteArea EndInsertAmendSiteArea(System.IAsyncResult asyncResult) {
            // Completes the asynchronous call and rethrows any error from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteArea)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendSiteAreaAsync(ulong sid, WMSiteArea siteArea) {
            // Null state shortcut.
            this.InsertAmendSiteAreaAsync(sid, siteArea, null);
        }

        /// <remarks/>
        public void InsertAmendSiteAreaAsync(ulong sid, WMSiteArea siteArea, object userState) {
            // The shared delegate is built once per instance.
            if ((this.InsertAmendSiteAreaOperationCompleted == null)) {
                this.InsertAmendSiteAreaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteAreaOperationCompleted);
            }
            // Queued without blocking. The result arrives via InsertAmendSiteAreaCompleted.
            this.InvokeAsync("InsertAmendSiteArea", new object[] {
                        sid,
                        siteArea}, this.InsertAmendSiteAreaOperationCompleted, userState);
        }

        private void OnInsertAmendSiteAreaOperationCompleted(object arg) {
            // Nothing is raised without a subscriber.
            if ((this.InsertAmendSiteAreaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the outcome to the completed event's handlers.
                this.InsertAmendSiteAreaCompleted(this, new InsertAmendSiteAreaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendSiteRegionCompletedEventHandler InsertAmendSiteRegionCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendSiteRegion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteRegion InsertAmendSiteRegion(ulong sid, WMSiteRegion siteRegion) {
            // Sends the site region object as the second wrapped parameter.
            object[] results = this.Invoke("InsertAmendSiteRegion", new object[] {
                        sid,
                        siteRegion});
            // The returned region is a new object, so callers must take their values from it
            // rather than from siteRegion.
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendSiteRegion(ulong sid, WMSiteRegion siteRegion, System.AsyncCallback callback, object asyncState) {
            // Starts the region call. The callback runs on a worker thread when the reply arrives.
            return this.BeginInvoke("InsertAmendSiteRegion", new object[] {
                        sid,
                        siteRegion}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteRegion EndInsertAmendSiteRegion(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then returns the region from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendSiteRegionAsync(ulong sid, WMSiteRegion siteRegion) {
            // Passes null as the user state.
            this.InsertAmendSiteRegionAsync(sid, siteRegion, null);
        }

        /// <remarks/>
        public void InsertAmendSiteRegionAsync(ulong sid, WMSiteRegion siteRegion, object userState) {
            // Lazily wires the completion delegate for this operation.
            if ((this.InsertAmendSiteRegionOperationCompleted == null)) {
                this.InsertAmendSiteRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendSiteRegionOperationCompleted);
            }
            // The result comes back on the context captured here.
            this.InvokeAsync("InsertAmendSiteRegion", new object[] {
                        sid,
                        siteRegion}, this.InsertAmendSiteRegionOperationCompleted, userState);
        }

        private void OnInsertAmendSiteRegionOperationCompleted(object arg) {
            // Discards the outcome if no handler listens.
            if ((this.InsertAmendSiteRegionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises InsertAmendSiteRegionCompleted with results, error, cancel flag and
                // state.
                this.InsertAmendSiteRegionCompleted(this, new InsertAmendSiteRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event InsertAmendWorkerOptsCompletedEventHandler InsertAmendWorkerOptsCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendWorkerOpts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOpts InsertAmendWorkerOpts(ulong sid, WMWorkerOpts workerOpts) {
            // Sends the worker options object after the session id, serialized from its public
            // members.
            object[] results = this.Invoke("InsertAmendWorkerOpts", new object[] {
                        sid,
                        workerOpts});
            // Returns the server's copy of the options. workerOpts itself is not updated.
            return ((WMWorkerOpts)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendWorkerOpts(ulong sid, WMWorkerOpts workerOpts, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the worker options call.
            return this.BeginInvoke("InsertAmendWorkerOpts", new object[] {
                        sid,
                        workerOpts}, callback, asyncState);
        }

        /// <remarks/>
        public WMWorkerOpts EndInsertAmendWorkerOpts(System.IAsyncResult asyncResult) {
            // Waits for the call to end and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOpts)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendWorkerOptsAsync(ulong sid, WMWorkerOpts workerOpts) {
            // Null user state overload.
            this.InsertAmendWorkerOptsAsync(sid, workerOpts, null);
        }

        /// <remarks/>
        public void InsertAmendWorkerOptsAsync(ulong sid, WMWorkerOpts workerOpts, object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.InsertAmendWorkerOptsOperationCompleted == null)) {
                this.InsertAmendWorkerOptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendWorkerOptsOperationCompleted);
            }
            // Completion is marshalled to the caller's synchronization context.
            this.InvokeAsync("InsertAmendWorkerOpts", new object[] {
                        sid,
                        workerOpts}, this.InsertAmendWorkerOptsOperationCompleted, userState);
        }

        private void OnInsertAmendWorkerOptsOperationCompleted(object arg) {
            // No handler means the returned options are dropped.
            if ((this.InsertAmendWorkerOptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the full completion status.
                this.InsertAmendWorkerOptsCompleted(this, new InsertAmendWorkerOptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendWtdWorker", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorker InsertAmendWtdWorker(ulong sid, WTDWorker worker) {
            // Serializes the WTDWorker as the worker element of the request.
            object[] results = this.Invoke("InsertAmendWtdWorker", new object[] {
                        sid,
                        worker});
            // A fresh WTDWorker is returned. Use it, not the argument, to see the server's values.
            return ((WTDWorker)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendWtdWorker(ulong sid, WTDWorker worker, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the worker call.
            return this.BeginInvoke("InsertAmendWtdWorker", new object[] {
                        sid,
                        worker}, callback, asyncState);
        }

        /// <remarks/>
        public WTDWorker EndInsertAmendWtdWorker(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the asynchronous worker call.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorker)(results[0]));
        }

        /// <remarks/>
        public void InsertAmendWtdWorkerAsync(ulong sid, WTDWorker worker) {
            // Delegates with a null user state.
            this.InsertAmendWtdWorkerAsync(sid, worker, null);
        }

        /// <remarks/>
        public void InsertAmendWtdWorkerAsync(ulong sid, WTDWorker worker, object userState) {
            // Lazily creates the per-instance completion delegate.
            if ((this.InsertAmendWtdWorkerOperationCompleted == null)) {
                this.InsertAmendWtdWorkerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendWtdWorkerOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("InsertAmendWtdWorker", new object[] {
                        sid,
                        worker}, this.InsertAmendWtdWorkerOperationCompleted, userState);
        }

        private void OnInsertAmendWtdWorkerOperationCompleted(object arg) {
            // The returned worker is lost when nobody subscribed.
            if ((this.InsertAmendWtdWorkerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises InsertAmendWtdWorkerCompleted with the outcome.
                this.InsertAmendWtdWorkerCompleted(this, new InsertAmendWtdWorkerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsAcceptingData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsAcceptingData(string softwareCode) {
            // The only argument is the software code, so the request array holds a single element
            // and no session id is sent.
            object[] results = this.Invoke("IsAcceptingData", new object[] {
                        softwareCode});
            // Unboxes the reply to bool. The cast throws rather than returning a default if slot 0
            // holds anything else.
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginIsAcceptingData(string softwareCode, System.AsyncCallback callback, object asyncState) {
            // Starts the check asynchronously with just the software code on the wire.
            return this.BeginInvoke("IsAcceptingData", new object[] {
                        softwareCode}, callback, asyncState);
        }

        /// <remarks/>
        public bool EndIsAcceptingData(System.IAsyncResult asyncResult) {
            // Blocks until the asynchronous check completes, rethrowing any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void IsAcceptingDataAsync(string softwareCode) {
            // Null user state overload.
            this.IsAcceptingDataAsync(softwareCode, null);
        }

        /// <remarks/>
        public void IsAcceptingDataAsync(string softwareCode, object userState) {
            // One delegate per proxy instance, created here on first use.
            if ((this.IsAcceptingDataOperationCompleted == null)) {
                this.IsAcceptingDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAcceptingDataOperationCompleted);
            }
            // Single-element argument array, matching the synchronous call.
            this.InvokeAsync("IsAcceptingData", new object[] {
                        softwareCode}, this.IsAcceptingDataOperationCompleted, userState);
        }

        private void OnIsAcceptingDataOperationCompleted(object arg) {
            // No subscriber means the answer is discarded.
            if ((this.IsAcceptingDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the result array, from which the bool is read later.
                this.IsAcceptingDataCompleted(this, new IsAcceptingDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectAgencyCompletedEventHandler SelectAgencyCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgency", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TgAgency SelectAgency(ulong sid, int recId) {
            // Looks up one agency: the session id and the record id go out as two elements, in
            // that order.
            object[] results = this.Invoke("SelectAgency", new object[] {
                        sid,
                        recId});
            // Reference cast, so an empty reply yields null rather than an exception.
            return ((TgAgency)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectAgency(ulong sid, int recId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the agency lookup.
            return this.BeginInvoke("SelectAgency", new object[] {
                        sid,
                        recId}, callback, asyncState);
        }

        /// <remarks/>
        public TgAgency EndSelectAgency(System.IAsyncResult asyncResult) {
            // Completes the lookup and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TgAgency)(results[0]));
        }

        /// <remarks/>
        public void SelectAgencyAsync(ulong sid, int recId) {
            // Null user state overload.
            this.SelectAgencyAsync(sid, recId, null);
        }

        /// <remarks/>
        public void SelectAgencyAsync(ulong sid, int recId, object userState) {
            // Lazily binds the completion delegate.
            if ((this.SelectAgencyOperationCompleted == null)) {
                this.SelectAgencyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyOperationCompleted);
            }
            // Completion comes back through the captured synchronization context.
            this.InvokeAsync("SelectAgency", new object[] {
                        sid,
                        recId}, this.SelectAgencyOperationCompleted, userState);
        }

        private void OnSelectAgencyOperationCompleted(object arg) {
            // The agency is dropped if no handler is attached.
            if ((this.SelectAgencyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectAgencyCompleted with the outcome.
                this.SelectAgencyCompleted(this, new SelectAgencyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectAgencyArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectAgencyArrayCount(ulong sid, System.DateTime dtMinLastUpdate) {
            // Sends the session id and a single DateTime. The XML serializer writes the DateTime
            // as xs:dateTime, with a zone marker that follows from its Kind.
            object[] results = this.Invoke("SelectAgencyArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate});
            // Unboxes the count. A value-type result can't be null here, so a bad reply throws
            // instead.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectAgencyArrayCount(ulong sid, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Starts the count query asynchronously.
            return this.BeginInvoke("SelectAgencyArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectAgencyArrayCount(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the asynchronous count, then unboxes the result.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectAgencyArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate) {
            // Null-state shortcut.
            this.SelectAgencyArrayCountAsync(sid, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectAgencyArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, object userState) {
            // Creates the shared completion delegate once.
            if ((this.SelectAgencyArrayCountOperationCompleted == null)) {
                this.SelectAgencyArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectAgencyArrayCountOperationCompleted);
            }
            // Queues the count query. The reply arrives through the completed event.
            this.InvokeAsync("SelectAgencyArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate}, this.SelectAgencyArrayCountOperationCompleted, userState);
        }

        private void OnSelectAgencyArrayCountOperationCompleted(object arg) {
            // The count is discarded without a subscriber.
            if ((this.SelectAgencyArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results and status unchanged.
                this.SelectAgencyArrayCountCompleted(this, new SelectAgencyArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardCompArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCardCompArrayCount(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo) {
            // Four arguments in fixed order: session id, date, member code, site number. memCode
            // and siteNo are both int, so swapping them at a call site compiles but sends each
            // value under the other's name.
            object[] results = this.Invoke("SelectCardCompArrayCount", new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo});
            // Unboxes the int count in slot 0.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCardCompArrayCount(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same four values in the same order.
            return this.BeginInvoke("SelectCardCompArrayCount", new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectCardCompArrayCount(System.IAsyncResult asyncResult) {
            // Waits for the count and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectCardCompArrayCountAsync(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo) {
            // Passes a null user state.
            this.SelectCardCompArrayCountAsync(sid, cardLastUpdate, memCode, siteNo, null);
        }

        /// <remarks/>
        public void SelectCardCompArrayCountAsync(ulong sid, System.DateTime cardLastUpdate, int memCode, int siteNo, object userState) {
            // Lazily creates the completion delegate.
            if ((this.SelectCardCompArrayCountOperationCompleted == null)) {
                this.SelectCardCompArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompArrayCountOperationCompleted);
            }
            // Array order must stay identical to the synchronous form, or the two calls would send
            // different things.
            this.InvokeAsync("SelectCardCompArrayCount", new object[] {
                        sid,
                        cardLastUpdate,
                        memCode,
                        siteNo}, this.SelectCardCompArrayCountOperationCompleted, userState);
        }

        private void OnSelectCardCompArrayCountOperationCompleted(object arg) {
            // No handler, no notification.
            if ((this.SelectCardCompArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectCardCompArrayCountCompleted.
                this.SelectCardCompArrayCountCompleted(this, new SelectCardCompArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssueArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCardIssueArrayCount(ulong sid, int rridMin, int siteNo, System.DateTime cardLastUpdate) {
            // The order here is session id, rridMin, siteNo, then the date. The date comes last,
            // unlike in SelectCardCompArrayCount, which puts it second.
            object[] results = this.Invoke("SelectCardIssueArrayCount", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        cardLastUpdate});
            // Unboxes the count from the reply.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssueArrayCount(ulong sid, int rridMin, int siteNo, System.DateTime cardLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Same four values, same order, sent without blocking.
            return this.BeginInvoke("SelectCardIssueArrayCount", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        cardLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectCardIssueArrayCount(System.IAsyncResult asyncResult) {
            // Completes the asynchronous count and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectCardIssueArrayCountAsync(ulong sid, int rridMin, int siteNo, System.DateTime cardLastUpdate) {
            // Null-state overload.
            this.SelectCardIssueArrayCountAsync(sid, rridMin, siteNo, cardLastUpdate, null);
        }

        /// <remarks/>
        public void SelectCardIssueArrayCountAsync(ulong sid, int rridMin, int siteNo, System.DateTime cardLastUpdate, object userState) {
            // Per-instance delegate created on first use.
            if ((this.SelectCardIssueArrayCountOperationCompleted == null)) {
                this.SelectCardIssueArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueArrayCountOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectCardIssueArrayCount", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        cardLastUpdate}, this.SelectCardIssueArrayCountOperationCompleted, userState);
        }

        private void OnSelectCardIssueArrayCountOperationCompleted(object arg) {
            // The count is lost without a subscriber.
            if ((this.SelectCardIssueArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the count's completion status.
                this.SelectCardIssueArrayCountCompleted(this, new SelectCardIssueArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssueIdList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectCardIssueIdList(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Takes the arguments of SelectCardIssueArrayCount with start and length inserted
            // before the date. Start and length are adjacent ints, so a call meant as start 100,
            // length 50 would be sent as start 50, length 100 if the two were swapped.
            object[] results = this.Invoke("SelectCardIssueIdList", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate});
            // Casts slot 0 to int[]. If the reply had no array, the cast gives null, so callers
            // should test for null as well as for an empty array.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssueIdList(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with all six values in the synchronous order.
            return this.BeginInvoke("SelectCardIssueIdList", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectCardIssueIdList(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then unpacks the id array.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectCardIssueIdListAsync(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Null user state overload.
            this.SelectCardIssueIdListAsync(sid, rridMin, siteNo, start, length, cardLastUpdate, null);
        }

        /// <remarks/>
        public void SelectCardIssueIdListAsync(ulong sid, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, object userState) {
            // Lazily creates the completion delegate.
            if ((this.SelectCardIssueIdListOperationCompleted == null)) {
                this.SelectCardIssueIdListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueIdListOperationCompleted);
            }
            // The array order must match the synchronous method so that both send start and length
            // the same way.
            this.InvokeAsync("SelectCardIssueIdList", new object[] {
                        sid,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, this.SelectCardIssueIdListOperationCompleted, userState);
        }

        private void OnSelectCardIssueIdListOperationCompleted(object arg) {
            // The ids are dropped if no handler is attached.
            if ((this.SelectCardIssueIdListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectCardIssueIdListCompleted with the raw results.
                this.SelectCardIssueIdListCompleted(this, new SelectCardIssueIdListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartActivities", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartActivity[] SelectChartActivities(ulong sid, int chartId) {
            // Sends the session id and an int chart id.
            object[] results = this.Invoke("SelectChartActivities", new object[] {
                        sid,
                        chartId});
            // Array reference cast: null passes through if the reply held no activities.
            return ((TGChartActivity[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectChartActivities(ulong sid, int chartId, System.AsyncCallback callback, object asyncState) {
            // Starts the activity query asynchronously.
            return this.BeginInvoke("SelectChartActivities", new object[] {
                        sid,
                        chartId}, callback, asyncState);
        }

        /// <remarks/>
        public TGChartActivity[] EndSelectChartActivities(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure before casting the array.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGChartActivity[])(results[0]));
        }

        /// <remarks/>
        public void SelectChartActivitiesAsync(ulong sid, int chartId) {
            // Null-state shortcut.
            this.SelectChartActivitiesAsync(sid, chartId, null);
        }

        /// <remarks/>
        public void SelectChartActivitiesAsync(ulong sid, int chartId, object userState) {
            // Creates the delegate once per proxy.
            if ((this.SelectChartActivitiesOperationCompleted == null)) {
                this.SelectChartActivitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartActivitiesOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectChartActivities", new object[] {
                        sid,
                        chartId}, this.SelectChartActivitiesOperationCompleted, userState);
        }

        private void OnSelectChartActivitiesOperationCompleted(object arg) {
            // No subscriber means the activities are discarded.
            if ((this.SelectChartActivitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion.
                this.SelectChartActivitiesCompleted(this, new SelectChartActivitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartCF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartCF SelectChartCF(ulong sid, long atChartRecId) {
            // The chart record id is a long here, while SelectChartImage takes an int. The boxed
            // value keeps its long type in the request array.
            object[] results = this.Invoke("SelectChartCF", new object[] {
                        sid,
                        atChartRecId});
            // Returns the TGChartCF from slot 0, or null if the reply had none.
            return ((TGChartCF)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectChartCF(ulong sid, long atChartRecId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the long record id.
            return this.BeginInvoke("SelectChartCF", new object[] {
                        sid,
                        atChartRecId}, callback, asyncState);
        }

        /// <remarks/>
        public TGChartCF EndSelectChartCF(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGChartCF)(results[0]));
        }

        /// <remarks/>
        public void SelectChartCFAsync(ulong sid, long atChartRecId) {
            // Null user state overload.
            this.SelectChartCFAsync(sid, atChartRecId, null);
        }

        /// <remarks/>
        public void SelectChartCFAsync(ulong sid, long atChartRecId, object userState) {
            // Lazily wires the completion delegate.
            if ((this.SelectChartCFOperationCompleted == null)) {
                this.SelectChartCFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartCFOperationCompleted);
            }
            // Completion is posted to the context current at this call.
            this.InvokeAsync("SelectChartCF", new object[] {
                        sid,
                        atChartRecId}, this.SelectChartCFOperationCompleted, userState);
        }

        private void OnSelectChartCFOperationCompleted(object arg) {
            // Result dropped without a handler.
            if ((this.SelectChartCFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectChartCFCompleted.
                this.SelectChartCFCompleted(this, new SelectChartCFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartFlags", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChartFlags SelectChartFlags(ulong sid, long atChartRecId) {
            // Same argument shape as SelectChartCF, a session id and a long record id, sent to a
            // different operation.
            object[] results = this.Invoke("SelectChartFlags", new object[] {
                        sid,
                        atChartRecId});
            // Casts the reply to TGChartFlags. Null passes through.
            return ((TGChartFlags)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectChartFlags(ulong sid, long atChartRecId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the flags query.
            return this.BeginInvoke("SelectChartFlags", new object[] {
                        sid,
                        atChartRecId}, callback, asyncState);
        }

        /// <remarks/>
        public TGChartFlags EndSelectChartFlags(System.IAsyncResult asyncResult) {
            // Rethrows any failure and returns the flags.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGChartFlags)(results[0]));
        }

        /// <remarks/>
        public void SelectChartFlagsAsync(ulong sid, long atChartRecId) {
            // Null-state shortcut.
            this.SelectChartFlagsAsync(sid, atChartRecId, null);
        }

        /// <remarks/>
        public void SelectChartFlagsAsync(ulong sid, long atChartRecId, object userState) {
            // Delegate created on first use.
            if ((this.SelectChartFlagsOperationCompleted == null)) {
                this.SelectChartFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartFlagsOperationCompleted);
            }
            // The result arrives later through SelectChartFlagsCompleted.
            this.InvokeAsync("SelectChartFlags", new object[] {
                        sid,
                        atChartRecId}, this.SelectChartFlagsOperationCompleted, userState);
        }

        private void OnSelectChartFlagsOperationCompleted(object arg) {
            // Nothing is raised when nobody listens.
            if ((this.SelectChartFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectChartFlagsCompleted(this, new SelectChartFlagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectChartImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGChart SelectChartImage(ulong sid, int recID) {
            // The record id is an int here, unlike the long ids used by SelectChartCF and
            // SelectChartFlags.
            object[] results = this.Invoke("SelectChartImage", new object[] {
                        sid,
                        recID});
            // Returns the TGChart from the reply, or null.
            return ((TGChart)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectChartImage(ulong sid, int recID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the image query.
            return this.BeginInvoke("SelectChartImage", new object[] {
                        sid,
                        recID}, callback, asyncState);
        }

        /// <remarks/>
        public TGChart EndSelectChartImage(System.IAsyncResult asyncResult) {
            // Completes the image call and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGChart)(results[0]));
        }

        /// <remarks/>
        public void SelectChartImageAsync(ulong sid, int recID) {
            // Null user state overload.
            this.SelectChartImageAsync(sid, recID, null);
        }

        /// <remarks/>
        public void SelectChartImageAsync(ulong sid, int recID, object userState) {
            // One completion delegate per instance, created lazily.
            if ((this.SelectChartImageOperationCompleted == null)) {
                this.SelectChartImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectChartImageOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectChartImage", new object[] {
                        sid,
                        recID}, this.SelectChartImageOperationCompleted, userState);
        }

        private void OnSelectChartImageOperationCompleted(object arg) {
            // The chart is discarded without a handler.
            if ((this.SelectChartImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectChartImageCompleted with the raw results.
                this.SelectChartImageCompleted(this, new SelectChartImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMCompany SelectCompany(ulong sid, string compCode, System.DateTime lastUpdate) {
            // Sends session id, company code string and date, in that order.
            object[] results = this.Invoke("SelectCompany", new object[] {
                        sid,
                        compCode,
                        lastUpdate});
            // Returns the WMCompany, or null for an empty reply.
            return ((WMCompany)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCompany(ulong sid, string compCode, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same three values.
            return this.BeginInvoke("SelectCompany", new object[] {
                        sid,
                        compCode,
                        lastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public WMCompany EndSelectCompany(System.IAsyncResult asyncResult) {
            // Waits for the company call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMCompany)(results[0]));
        }

        /// <remarks/>
        public void SelectCompanyAsync(ulong sid, string compCode, System.DateTime lastUpdate) {
            // Null-state overload.
            this.SelectCompanyAsync(sid, compCode, lastUpdate, null);
        }

        /// <remarks/>
        public void SelectCompanyAsync(ulong sid, string compCode, System.DateTime lastUpdate, object userState) {
            // Lazily creates the completion delegate.
            if ((this.SelectCompanyOperationCompleted == null)) {
                this.SelectCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCompanyOperationCompleted);
            }
            // Argument order mirrors the synchronous method.
            this.InvokeAsync("SelectCompany", new object[] {
                        sid,
                        compCode,
                        lastUpdate}, this.SelectCompanyOperationCompleted, userState);
        }

        private void OnSelectCompanyOperationCompleted(object arg) {
            // No subscriber means the company is lost.
            if ((this.SelectCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectCompanyCompleted.
                this.SelectCompanyCompleted(this, new SelectCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectCustomerContractCompletedEventHandler SelectCustomerContractCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContract", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCustomerContract SelectCustomerContract(ulong sid, string compCode, int recId) {
            // Sends session id, company code and record id. The string and the int come in that
            // order.
            object[] results = this.Invoke("SelectCustomerContract", new object[] {
                        sid,
                        compCode,
                        recId});
            // Returns the contract, or null if none came back.
            return ((TGCustomerContract)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCustomerContract(ulong sid, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            // Starts the contract lookup asynchronously.
            return this.BeginInvoke("SelectCustomerContract", new object[] {
                        sid,
                        compCode,
                        recId}, callback, asyncState);
        }

        /// <remarks/>
        public TGCustomerContract EndSelectCustomerContract(System.IAsyncResult asyncResult) {
            // Completes the lookup and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCustomerContract)(results[0]));
        }

        /// <remarks/>
        public void SelectCustomerContractAsync(ulong sid, string compCode, int recId) {
            // Null user state overload.
            this.SelectCustomerContractAsync(sid, compCode, recId, null);
        }

        /// <remarks/>
        public void SelectCustomerContractAsync(ulong sid, string compCode, int recId, object userState) {
            // Lazily wires the per-instance delegate.
            if ((this.SelectCustomerContractOperationCompleted == null)) {
                this.SelectCustomerContractOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractOperationCompleted);
            }
            // Completion is posted to the calling context.
            this.InvokeAsync("SelectCustomerContract", new object[] {
                        sid,
                        compCode,
                        recId}, this.SelectCustomerContractOperationCompleted, userState);
        }

        private void OnSelectCustomerContractOperationCompleted(object arg) {
            // Dropped without a subscriber.
            if ((this.SelectCustomerContractCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the lookup's outcome.
                this.SelectCustomerContractCompleted(this, new SelectCustomerContractCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContractArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCustomerContractArrayCount(ulong sid, System.DateTime dtMinUpdated) {
            // Takes the session id and date that SelectCustomerContractRecIDArray also takes
            // first, without its limit and offset.
            object[] results = this.Invoke("SelectCustomerContractArrayCount", new object[] {
                        sid,
                        dtMinUpdated});
            // Unboxes the int count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCustomerContractArrayCount(ulong sid, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the count.
            return this.BeginInvoke("SelectCustomerContractArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectCustomerContractArrayCount(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then unboxes.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectCustomerContractArrayCountAsync(ulong sid, System.DateTime dtMinUpdated) {
            // Null-state shortcut.
            this.SelectCustomerContractArrayCountAsync(sid, dtMinUpdated, null);
        }

        /// <remarks/>
        public void SelectCustomerContractArrayCountAsync(ulong sid, System.DateTime dtMinUpdated, object userState) {
            // Delegate created once per proxy.
            if ((this.SelectCustomerContractArrayCountOperationCompleted == null)) {
                this.SelectCustomerContractArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractArrayCountOperationCompleted);
            }
            // Completion comes back through the captured context.
            this.InvokeAsync("SelectCustomerContractArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, this.SelectCustomerContractArrayCountOperationCompleted, userState);
        }

        private void OnSelectCustomerContractArrayCountOperationCompleted(object arg) {
            // No handler, no notification.
            if ((this.SelectCustomerContractArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectCustomerContractArrayCountCompleted.
                this.SelectCustomerContractArrayCountCompleted(this, new SelectCustomerContractArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectCustomerContractRecIDArrayCompletedEventHandler SelectCustomerContractRecIDArrayCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCustomerContractRecIDArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectCustomerContractRecIDArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // limit precedes offset on the wire. Both are int, so swapping them compiles: a call
            // meant as limit 50, offset 100 would be sent as limit 100, offset 50.
            object[] results = this.Invoke("SelectCustomerContractRecIDArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset});
            // Casts the id array. A reply without an array yields null.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectCustomerContractRecIDArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with limit and offset in the same positions.
            return this.BeginInvoke("SelectCustomerContractRecIDArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectCustomerContractRecIDArray(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectCustomerContractRecIDArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // Null user state overload.
            this.SelectCustomerContractRecIDArrayAsync(sid, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectCustomerContractRecIDArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Lazily creates the completion delegate.
            if ((this.SelectCustomerContractRecIDArrayOperationCompleted == null)) {
                this.SelectCustomerContractRecIDArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCustomerContractRecIDArrayOperationCompleted);
            }
            // Order must match the synchronous call so limit and offset keep their positions.
            this.InvokeAsync("SelectCustomerContractRecIDArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectCustomerContractRecIDArrayOperationCompleted, userState);
        }

        private void OnSelectCustomerContractRecIDArrayOperationCompleted(object arg) {
            // Ids discarded without a handler.
            if ((this.SelectCustomerContractRecIDArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectCustomerContractRecIDArrayCompleted(this, new SelectCustomerContractRecIDArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartmentArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectDepartmentArrayCount(ulong sid, System.DateTime dtMinLastUpdate) {
            // Sends the session id and one DateTime to the department count operation.
            object[] results = this.Invoke("SelectDepartmentArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate});
            // Unboxes the count. A wrong-typed reply throws InvalidCastException.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartmentArrayCount(ulong sid, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectDepartmentArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectDepartmentArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectDepartmentArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate) {
            // Null-state overload.
            this.SelectDepartmentArrayCountAsync(sid, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectDepartmentArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, object userState) {
            // Per-instance delegate, created lazily.
            if ((this.SelectDepartmentArrayCountOperationCompleted == null)) {
                this.SelectDepartmentArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentArrayCountOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectDepartmentArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate}, this.SelectDepartmentArrayCountOperationCompleted, userState);
        }

        private void OnSelectDepartmentArrayCountOperationCompleted(object arg) {
            // Count dropped when nobody listens.
            if ((this.SelectDepartmentArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectDepartmentArrayCountCompleted.
                this.SelectDepartmentArrayCountCompleted(this, new SelectDepartmentArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectDepartmentIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long[] SelectDepartmentIdArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Same filter as SelectDepartmentArrayCount plus limit and offset, in that order after
            // the date.
            object[] results = this.Invoke("SelectDepartmentIdArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // The ids come back as long[], not int[] as in the other id-array calls here, so
            // callers must not store them in int arrays.
            return ((long[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectDepartmentIdArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same four values.
            return this.BeginInvoke("SelectDepartmentIdArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public long[] EndSelectDepartmentIdArray(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // The cast must stay long[], matching the synchronous return type.
            return ((long[])(results[0]));
        }

        /// <remarks/>
        public void SelectDepartmentIdArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Null user state overload.
            this.SelectDepartmentIdArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectDepartmentIdArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectDepartmentIdArrayOperationCompleted == null)) {
                this.SelectDepartmentIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectDepartmentIdArrayOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectDepartmentIdArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectDepartmentIdArrayOperationCompleted, userState);
        }

        private void OnSelectDepartmentIdArrayOperationCompleted(object arg) {
            // No subscriber means the ids are lost.
            if ((this.SelectDepartmentIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectDepartmentIdArrayCompleted(this, new SelectDepartmentIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCountChartMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCountChartMl(ulong sid, System.DateTime lastupdate) {
            // Sends the session id and a lastupdate DateTime to the chart variant of the
            // infringement count.
            object[] results = this.Invoke("SelectInfringementListCountChartMl", new object[] {
                        sid,
                        lastupdate});
            // Unboxes the int count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListCountChartMl(ulong sid, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectInfringementListCountChartMl", new object[] {
                        sid,
                        lastupdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectInfringementListCountChartMl(System.IAsyncResult asyncResult) {
            // Rethrows any failure and unboxes.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectInfringementListCountChartMlAsync(ulong sid, System.DateTime lastupdate) {
            // Null-state shortcut.
            this.SelectInfringementListCountChartMlAsync(sid, lastupdate, null);
        }

        /// <remarks/>
        public void SelectInfringementListCountChartMlAsync(ulong sid, System.DateTime lastupdate, object userState) {
            // Delegate created on first use.
            if ((this.SelectInfringementListCountChartMlOperationCompleted == null)) {
                this.SelectInfringementListCountChartMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountChartMlOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectInfringementListCountChartMl", new object[] {
                        sid,
                        lastupdate}, this.SelectInfringementListCountChartMlOperationCompleted, userState);
        }

        private void OnSelectInfringementListCountChartMlOperationCompleted(object arg) {
            // Nothing is raised without a handler.
            if ((this.SelectInfringementListCountChartMlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectInfringementListCountChartMlCompleted.
                this.SelectInfringementListCountChartMlCompleted(this, new SelectInfringementListCountChartMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectInfringementListCountMl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectInfringementListCountMl(ulong sid, System.DateTime lastupdate) {
            // Same arguments as the chart variant above but a different operation name, so the two
            // can't share a call site by name alone.
            object[] results = this.Invoke("SelectInfringementListCountMl", new object[] {
                        sid,
                        lastupdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectInfringementListCountMl(ulong sid, System.DateTime lastupdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the count.
            return this.BeginInvoke("SelectInfringementListCountMl", new object[] {
                        sid,
                        lastupdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectInfringementListCountMl(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectInfringementListCountMlAsync(ulong sid, System.DateTime lastupdate) {
            // Null user state overload.
            this.SelectInfringementListCountMlAsync(sid, lastupdate, null);
        }

        /// <remarks/>
        public void SelectInfringementListCountMlAsync(ulong sid, System.DateTime lastupdate, object userState) {
            // Lazily wires the completion delegate.
            if ((this.SelectInfringementListCountMlOperationCompleted == null)) {
                this.SelectInfringementListCountMlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectInfringementListCountMlOperationCompleted);
            }
            // The result arrives via SelectInfringementListCountMlCompleted.
            this.InvokeAsync("SelectInfringementListCountMl", new object[] {
                        sid,
                        lastupdate}, this.SelectInfringementListCountMlOperationCompleted, userState);
        }

        private void OnSelectInfringementListCountMlOperationCompleted(object arg) {
            // Count discarded without a subscriber.
            if ((this.SelectInfringementListCountMlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectInfringementListCountMlCompleted(this, new SelectInfringementListCountMlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLoginArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectLoginArrayCount(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Two string arrays follow the session id, then the date. The XML serializer writes
            // each array as a sequence of child elements.
            object[] results = this.Invoke("SelectLoginArrayCount", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectLoginArrayCount(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with both arrays and the date.
            return this.BeginInvoke("SelectLoginArrayCount", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectLoginArrayCount(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectLoginArrayCountAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Null-state overload.
            this.SelectLoginArrayCountAsync(sid, domains, serviceTypes, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectLoginArrayCountAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectLoginArrayCountOperationCompleted == null)) {
                this.SelectLoginArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginArrayCountOperationCompleted);
            }
            // Array order mirrors the synchronous form.
            this.InvokeAsync("SelectLoginArrayCount", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, this.SelectLoginArrayCountOperationCompleted, userState);
        }

        private void OnSelectLoginArrayCountOperationCompleted(object arg) {
            // No handler, no notification.
            if ((this.SelectLoginArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectLoginArrayCountCompleted.
                this.SelectLoginArrayCountCompleted(this, new SelectLoginArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLoginCodeArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLoginCode[] SelectLoginCodeArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Takes the filter of SelectLoginArrayCount plus limit and offset at the end. Swapping
            // the two ints compiles but sends them the wrong way round.
            object[] results = this.Invoke("SelectLoginCodeArray", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Casts to WMLoginCode[]. Null passes through if no array was returned.
            return ((WMLoginCode[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectLoginCodeArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with all six values.
            return this.BeginInvoke("SelectLoginCodeArray", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public WMLoginCode[] EndSelectLoginCodeArray(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLoginCode[])(results[0]));
        }

        /// <remarks/>
        public void SelectLoginCodeArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Null user state overload.
            this.SelectLoginCodeArrayAsync(sid, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectLoginCodeArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Delegate created once per proxy.
            if ((this.SelectLoginCodeArrayOperationCompleted == null)) {
                this.SelectLoginCodeArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginCodeArrayOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectLoginCodeArray", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectLoginCodeArrayOperationCompleted, userState);
        }

        private void OnSelectLoginCodeArrayOperationCompleted(object arg) {
            // Codes dropped when nobody listens.
            if ((this.SelectLoginCodeArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectLoginCodeArrayCompleted(this, new SelectLoginCodeArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectMarketSectorCompletedEventHandler SelectMarketSectorCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSector", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGMarketSector SelectMarketSector(ulong sid, string compCode, int recId) {
            // Sends session id, company code and record id for one market sector.
            object[] results = this.Invoke("SelectMarketSector", new object[] {
                        sid,
                        compCode,
                        recId});
            // Returns the sector, or null.
            return ((TGMarketSector)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectMarketSector(ulong sid, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectMarketSector", new object[] {
                        sid,
                        compCode,
                        recId}, callback, asyncState);
        }

        /// <remarks/>
        public TGMarketSector EndSelectMarketSector(System.IAsyncResult asyncResult) {
            // Completes the lookup and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGMarketSector)(results[0]));
        }

        /// <remarks/>
        public void SelectMarketSectorAsync(ulong sid, string compCode, int recId) {
            // Null-state shortcut.
            this.SelectMarketSectorAsync(sid, compCode, recId, null);
        }

        /// <remarks/>
        public void SelectMarketSectorAsync(ulong sid, string compCode, int recId, object userState) {
            // Lazily creates the completion delegate.
            if ((this.SelectMarketSectorOperationCompleted == null)) {
                this.SelectMarketSectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectMarketSector", new object[] {
                        sid,
                        compCode,
                        recId}, this.SelectMarketSectorOperationCompleted, userState);
        }

        private void OnSelectMarketSectorOperationCompleted(object arg) {
            // Sector discarded without a handler.
            if ((this.SelectMarketSectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectMarketSectorCompletedEventArgs-based event with the raw results.
                this.SelectMarketSectorCompleted(this, new SelectMarketSectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMarketSectorArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectMarketSectorArrayCount(ulong sid, System.DateTime dtMinUpdated) {
            // Sends the session id and the dtMinUpdated date.
            object[] results = this.Invoke("SelectMarketSectorArrayCount", new object[] {
                        sid,
                        dtMinUpdated});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectMarketSectorArrayCount(ulong sid, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectMarketSectorArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectMarketSectorArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectMarketSectorArrayCountAsync(ulong sid, System.DateTime dtMinUpdated) {
            // Null user state overload.
            this.SelectMarketSectorArrayCountAsync(sid, dtMinUpdated, null);
        }

        /// <remarks/>
        public void SelectMarketSectorArrayCountAsync(ulong sid, System.DateTime dtMinUpdated, object userState) {
            // Per-instance delegate built lazily.
            if ((this.SelectMarketSectorArrayCountOperationCompleted == null)) {
                this.SelectMarketSectorArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMarketSectorArrayCountOperationCompleted);
            }
            // Result arrives through SelectMarketSectorArrayCountCompleted.
            this.InvokeAsync("SelectMarketSectorArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, this.SelectMarketSectorArrayCountOperationCompleted, userState);
        }

        private void OnSelectMarketSectorArrayCountOperationCompleted(object arg) {
            // No subscriber, no notification.
            if ((this.SelectMarketSectorArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectMarketSectorArrayCountCompleted(this, new SelectMarketSectorArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectMemberArrayCount(ulong sid, System.DateTime lastUpdate) {
            // Session id and one date are the only arguments of the member count.
            object[] results = this.Invoke("SelectMemberArrayCount", new object[] {
                        sid,
                        lastUpdate});
            // Unboxes the int count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberArrayCount(ulong sid, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectMemberArrayCount", new object[] {
                        sid,
                        lastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectMemberArrayCount(System.IAsyncResult asyncResult) {
            // Rethrows any failure and unboxes.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectMemberArrayCountAsync(ulong sid, System.DateTime lastUpdate) {
            // Null-state overload.
            this.SelectMemberArrayCountAsync(sid, lastUpdate, null);
        }

        /// <remarks/>
        public void SelectMemberArrayCountAsync(ulong sid, System.DateTime lastUpdate, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectMemberArrayCountOperationCompleted == null)) {
                this.SelectMemberArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberArrayCountOperationCompleted);
            }
            // Completion is posted to the calling context.
            this.InvokeAsync("SelectMemberArrayCount", new object[] {
                        sid,
                        lastUpdate}, this.SelectMemberArrayCountOperationCompleted, userState);
        }

        private void OnSelectMemberArrayCountOperationCompleted(object arg) {
            // Count dropped without a handler.
            if ((this.SelectMemberArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectMemberArrayCountCompleted.
                this.SelectMemberArrayCountCompleted(this, new SelectMemberArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberTypeLnkArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectMemberTypeLnkArrayCount(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // One string array, the service types, sits between the session id and the date.
            object[] results = this.Invoke("SelectMemberTypeLnkArrayCount", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectMemberTypeLnkArrayCount(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectMemberTypeLnkArrayCount", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectMemberTypeLnkArrayCount(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectMemberTypeLnkArrayCountAsync(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Null user state overload.
            this.SelectMemberTypeLnkArrayCountAsync(sid, serviceTypes, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectMemberTypeLnkArrayCountAsync(ulong sid, string[] serviceTypes, System.DateTime dtMinLastUpdate, object userState) {
            // Delegate created on first use.
            if ((this.SelectMemberTypeLnkArrayCountOperationCompleted == null)) {
                this.SelectMemberTypeLnkArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberTypeLnkArrayCountOperationCompleted);
            }
            // Order must match the synchronous form.
            this.InvokeAsync("SelectMemberTypeLnkArrayCount", new object[] {
                        sid,
                        serviceTypes,
                        dtMinLastUpdate}, this.SelectMemberTypeLnkArrayCountOperationCompleted, userState);
        }

        private void OnSelectMemberTypeLnkArrayCountOperationCompleted(object arg) {
            // Nothing raised when nobody listens.
            if ((this.SelectMemberTypeLnkArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectMemberTypeLnkArrayCountCompleted(this, new SelectMemberTypeLnkArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMembersLatestStoryCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectMembersLatestStoryCount(ulong sid, long lastRecId, int memCode, int siteNo) {
            // lastRecId is a long, followed by two ints, memCode then siteNo. The ints can be
            // swapped without a compile error.
            object[] results = this.Invoke("SelectMembersLatestStoryCount", new object[] {
                        sid,
                        lastRecId,
                        memCode,
                        siteNo});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectMembersLatestStoryCount(ulong sid, long lastRecId, int memCode, int siteNo, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same four values.
            return this.BeginInvoke("SelectMembersLatestStoryCount", new object[] {
                        sid,
                        lastRecId,
                        memCode,
                        siteNo}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectMembersLatestStoryCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectMembersLatestStoryCountAsync(ulong sid, long lastRecId, int memCode, int siteNo) {
            // Null-state shortcut.
            this.SelectMembersLatestStoryCountAsync(sid, lastRecId, memCode, siteNo, null);
        }

        /// <remarks/>
        public void SelectMembersLatestStoryCountAsync(ulong sid, long lastRecId, int memCode, int siteNo, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectMembersLatestStoryCountOperationCompleted == null)) {
                this.SelectMembersLatestStoryCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMembersLatestStoryCountOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectMembersLatestStoryCount", new object[] {
                        sid,
                        lastRecId,
                        memCode,
                        siteNo}, this.SelectMembersLatestStoryCountOperationCompleted, userState);
        }

        private void OnSelectMembersLatestStoryCountOperationCompleted(object arg) {
            // Count discarded without a subscriber.
            if ((this.SelectMembersLatestStoryCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectMembersLatestStoryCountCompleted.
                this.SelectMembersLatestStoryCountCompleted(this, new SelectMembersLatestStoryCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAccessArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteAccessArrayCount(ulong sid, System.DateTime dtMinLastUpdate, string serviceType) {
            // The date comes before the service type string here. The order must stay as written,
            // because the wire order follows this array.
            object[] results = this.Invoke("SelectSiteAccessArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate,
                        serviceType});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAccessArrayCount(ulong sid, System.DateTime dtMinLastUpdate, string serviceType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteAccessArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate,
                        serviceType}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectSiteAccessArrayCount(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAccessArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, string serviceType) {
            // Null user state overload.
            this.SelectSiteAccessArrayCountAsync(sid, dtMinLastUpdate, serviceType, null);
        }

        /// <remarks/>
        public void SelectSiteAccessArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, string serviceType, object userState) {
            // Per-instance delegate, built lazily.
            if ((this.SelectSiteAccessArrayCountOperationCompleted == null)) {
                this.SelectSiteAccessArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAccessArrayCountOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectSiteAccessArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate,
                        serviceType}, this.SelectSiteAccessArrayCountOperationCompleted, userState);
        }

        private void OnSelectSiteAccessArrayCountOperationCompleted(object arg) {
            // No handler, no notification.
            if ((this.SelectSiteAccessArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectSiteAccessArrayCountCompleted(this, new SelectSiteAccessArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAreaArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteAreaArrayCount(ulong sid, System.DateTime dtMinUpdated) {
            // Sends the session id and dtMinUpdated to the site area count.
            object[] results = this.Invoke("SelectSiteAreaArrayCount", new object[] {
                        sid,
                        dtMinUpdated});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAreaArrayCount(ulong sid, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteAreaArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectSiteAreaArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAreaArrayCountAsync(ulong sid, System.DateTime dtMinUpdated) {
            // Null-state overload.
            this.SelectSiteAreaArrayCountAsync(sid, dtMinUpdated, null);
        }

        /// <remarks/>
        public void SelectSiteAreaArrayCountAsync(ulong sid, System.DateTime dtMinUpdated, object userState) {
            // Delegate created once per proxy.
            if ((this.SelectSiteAreaArrayCountOperationCompleted == null)) {
                this.SelectSiteAreaArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaArrayCountOperationCompleted);
            }
            // Result arrives through SelectSiteAreaArrayCountCompleted.
            this.InvokeAsync("SelectSiteAreaArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, this.SelectSiteAreaArrayCountOperationCompleted, userState);
        }

        private void OnSelectSiteAreaArrayCountOperationCompleted(object arg) {
            // Count dropped without a subscriber.
            if ((this.SelectSiteAreaArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectSiteAreaArrayCountCompleted(this, new SelectSiteAreaArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectSiteAreaRecIdArrayCompletedEventHandler SelectSiteAreaRecIdArrayCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteAreaRecIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectSiteAreaRecIdArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // Pairs with SelectSiteAreaArrayCount by sharing its first two arguments, then adds
            // limit and offset in that order.
            object[] results = this.Invoke("SelectSiteAreaRecIdArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset});
            // Casts the id array. Null passes through.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteAreaRecIdArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteAreaRecIdArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectSiteAreaRecIdArray(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectSiteAreaRecIdArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // Null user state overload.
            this.SelectSiteAreaRecIdArrayAsync(sid, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectSiteAreaRecIdArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Lazily creates the completion delegate.
            if ((this.SelectSiteAreaRecIdArrayOperationCompleted == null)) {
                this.SelectSiteAreaRecIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteAreaRecIdArrayOperationCompleted);
            }
            // Order must match the synchronous call.
            this.InvokeAsync("SelectSiteAreaRecIdArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteAreaRecIdArrayOperationCompleted, userState);
        }

        private void OnSelectSiteAreaRecIdArrayOperationCompleted(object arg) {
            // Ids discarded when nobody listens.
            if ((this.SelectSiteAreaRecIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectSiteAreaRecIdArrayCompleted.
                this.SelectSiteAreaRecIdArrayCompleted(this, new SelectSiteAreaRecIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteArrayCount(ulong sid, System.DateTime lastUpdate) {
            // Session id and one date for the site count.
            object[] results = this.Invoke("SelectSiteArrayCount", new object[] {
                        sid,
                        lastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteArrayCount(ulong sid, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteArrayCount", new object[] {
                        sid,
                        lastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectSiteArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteArrayCountAsync(ulong sid, System.DateTime lastUpdate) {
            // Null-state shortcut.
            this.SelectSiteArrayCountAsync(sid, lastUpdate, null);
        }

        /// <remarks/>
        public void SelectSiteArrayCountAsync(ulong sid, System.DateTime lastUpdate, object userState) {
            // Delegate built on first use.
            if ((this.SelectSiteArrayCountOperationCompleted == null)) {
                this.SelectSiteArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteArrayCountOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectSiteArrayCount", new object[] {
                        sid,
                        lastUpdate}, this.SelectSiteArrayCountOperationCompleted, userState);
        }

        private void OnSelectSiteArrayCountOperationCompleted(object arg) {
            // No subscriber means the count is lost.
            if ((this.SelectSiteArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectSiteArrayCountCompleted(this, new SelectSiteArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectSiteRegionCompletedEventHandler SelectSiteRegionCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSiteRegion SelectSiteRegion(ulong sid, string compCode, int recId) {
            // Sends session id, company code and record id for one site region.
            object[] results = this.Invoke("SelectSiteRegion", new object[] {
                        sid,
                        compCode,
                        recId});
            // Returns the region, or null.
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegion(ulong sid, string compCode, int recId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteRegion", new object[] {
                        sid,
                        compCode,
                        recId}, callback, asyncState);
        }

        /// <remarks/>
        public WMSiteRegion EndSelectSiteRegion(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSiteRegion)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionAsync(ulong sid, string compCode, int recId) {
            // Null user state overload.
            this.SelectSiteRegionAsync(sid, compCode, recId, null);
        }

        /// <remarks/>
        public void SelectSiteRegionAsync(ulong sid, string compCode, int recId, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectSiteRegionOperationCompleted == null)) {
                this.SelectSiteRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionOperationCompleted);
            }
            // Completion is posted to the calling context.
            this.InvokeAsync("SelectSiteRegion", new object[] {
                        sid,
                        compCode,
                        recId}, this.SelectSiteRegionOperationCompleted, userState);
        }

        private void OnSelectSiteRegionOperationCompleted(object arg) {
            // Region dropped without a handler.
            if ((this.SelectSiteRegionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectSiteRegionCompleted.
                this.SelectSiteRegionCompleted(this, new SelectSiteRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegionArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectSiteRegionArrayCount(ulong sid, System.DateTime dtMinUpdated) {
            // Session id and dtMinUpdated for the region count.
            object[] results = this.Invoke("SelectSiteRegionArrayCount", new object[] {
                        sid,
                        dtMinUpdated});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegionArrayCount(ulong sid, System.DateTime dtMinUpdated, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteRegionArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectSiteRegionArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionArrayCountAsync(ulong sid, System.DateTime dtMinUpdated) {
            // Null-state overload.
            this.SelectSiteRegionArrayCountAsync(sid, dtMinUpdated, null);
        }

        /// <remarks/>
        public void SelectSiteRegionArrayCountAsync(ulong sid, System.DateTime dtMinUpdated, object userState) {
            // Per-instance delegate created lazily.
            if ((this.SelectSiteRegionArrayCountOperationCompleted == null)) {
                this.SelectSiteRegionArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionArrayCountOperationCompleted);
            }
            // Result arrives via SelectSiteRegionArrayCountCompleted.
            this.InvokeAsync("SelectSiteRegionArrayCount", new object[] {
                        sid,
                        dtMinUpdated}, this.SelectSiteRegionArrayCountOperationCompleted, userState);
        }

        private void OnSelectSiteRegionArrayCountOperationCompleted(object arg) {
            // Nothing raised without a subscriber.
            if ((this.SelectSiteRegionArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectSiteRegionArrayCountCompleted(this, new SelectSiteRegionArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectSiteRegionRecIDArrayCompletedEventHandler SelectSiteRegionRecIDArrayCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSiteRegionRecIDArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectSiteRegionRecIDArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // Shares the first two arguments of SelectSiteRegionArrayCount and adds limit then
            // offset.
            object[] results = this.Invoke("SelectSiteRegionRecIDArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset});
            // Casts the id array. Null passes through.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSiteRegionRecIDArray(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectSiteRegionRecIDArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectSiteRegionRecIDArray(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectSiteRegionRecIDArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset) {
            // Null user state overload.
            this.SelectSiteRegionRecIDArrayAsync(sid, dtMinUpdated, limit, offset, null);
        }

        /// <remarks/>
        public void SelectSiteRegionRecIDArrayAsync(ulong sid, System.DateTime dtMinUpdated, int limit, int offset, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectSiteRegionRecIDArrayOperationCompleted == null)) {
                this.SelectSiteRegionRecIDArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSiteRegionRecIDArrayOperationCompleted);
            }
            // Order must match the synchronous call.
            this.InvokeAsync("SelectSiteRegionRecIDArray", new object[] {
                        sid,
                        dtMinUpdated,
                        limit,
                        offset}, this.SelectSiteRegionRecIDArrayOperationCompleted, userState);
        }

        private void OnSelectSiteRegionRecIDArrayOperationCompleted(object arg) {
            // Ids discarded when nobody listens.
            if ((this.SelectSiteRegionRecIDArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectSiteRegionRecIDArrayCompleted.
                this.SelectSiteRegionRecIDArrayCompleted(this, new SelectSiteRegionRecIDArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectSubscription", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMSubscription SelectSubscription(ulong sid, string compCode, string serviceType, System.DateTime lastUpdate) {
            // Two strings, company code then service type, come before the date. Swapping the
            // strings compiles but sends each value under the other's name.
            object[] results = this.Invoke("SelectSubscription", new object[] {
                        sid,
                        compCode,
                        serviceType,
                        lastUpdate});
            // Returns the subscription, or null.
            return ((WMSubscription)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectSubscription(ulong sid, string compCode, string serviceType, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same four values.
            return this.BeginInvoke("SelectSubscription", new object[] {
                        sid,
                        compCode,
                        serviceType,
                        lastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public WMSubscription EndSelectSubscription(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMSubscription)(results[0]));
        }

        /// <remarks/>
        public void SelectSubscriptionAsync(ulong sid, string compCode, string serviceType, System.DateTime lastUpdate) {
            // Null-state overload.
            this.SelectSubscriptionAsync(sid, compCode, serviceType, lastUpdate, null);
        }

        /// <remarks/>
        public void SelectSubscriptionAsync(ulong sid, string compCode, string serviceType, System.DateTime lastUpdate, object userState) {
            // Delegate created on first use.
            if ((this.SelectSubscriptionOperationCompleted == null)) {
                this.SelectSubscriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectSubscriptionOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectSubscription", new object[] {
                        sid,
                        compCode,
                        serviceType,
                        lastUpdate}, this.SelectSubscriptionOperationCompleted, userState);
        }

        private void OnSelectSubscriptionOperationCompleted(object arg) {
            // Subscription dropped without a handler.
            if ((this.SelectSubscriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectSubscriptionCompleted(this, new SelectSubscriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGClientCommandList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGClientCommand[] SelectTGClientCommandList(ulong sid, int clientId) {
            // Sends the session id and the client id whose commands are requested.
            object[] results = this.Invoke("SelectTGClientCommandList", new object[] {
                        sid,
                        clientId});
            // Casts to TGClientCommand[]. Null passes through if no array was returned.
            return ((TGClientCommand[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectTGClientCommandList(ulong sid, int clientId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectTGClientCommandList", new object[] {
                        sid,
                        clientId}, callback, asyncState);
        }

        /// <remarks/>
        public TGClientCommand[] EndSelectTGClientCommandList(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGClientCommand[])(results[0]));
        }

        /// <remarks/>
        public void SelectTGClientCommandListAsync(ulong sid, int clientId) {
            // Null user state overload.
            this.SelectTGClientCommandListAsync(sid, clientId, null);
        }

        /// <remarks/>
        public void SelectTGClientCommandListAsync(ulong sid, int clientId, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectTGClientCommandListOperationCompleted == null)) {
                this.SelectTGClientCommandListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGClientCommandListOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectTGClientCommandList", new object[] {
                        sid,
                        clientId}, this.SelectTGClientCommandListOperationCompleted, userState);
        }

        private void OnSelectTGClientCommandListOperationCompleted(object arg) {
            // Commands discarded when nobody listens.
            if ((this.SelectTGClientCommandListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectTGClientCommandListCompleted.
                this.SelectTGClientCommandListCompleted(this, new SelectTGClientCommandListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectTGClientListCompletedEventHandler SelectTGClientListCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGClientList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGClient[] SelectTGClientList(ulong sid) {
            // The session id is the only argument, so the request array has one element.
            object[] results = this.Invoke("SelectTGClientList", new object[] {
                        sid});
            // Casts to TGClient[]. Null passes through.
            return ((TGClient[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectTGClientList(ulong sid, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with just the session id.
            return this.BeginInvoke("SelectTGClientList", new object[] {
                        sid}, callback, asyncState);
        }

        /// <remarks/>
        public TGClient[] EndSelectTGClientList(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGClient[])(results[0]));
        }

        /// <remarks/>
        public void SelectTGClientListAsync(ulong sid) {
            // Null-state shortcut.
            this.SelectTGClientListAsync(sid, null);
        }

        /// <remarks/>
        public void SelectTGClientListAsync(ulong sid, object userState) {
            // Delegate built once per proxy.
            if ((this.SelectTGClientListOperationCompleted == null)) {
                this.SelectTGClientListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGClientListOperationCompleted);
            }
            // Single-element array, matching the synchronous call.
            this.InvokeAsync("SelectTGClientList", new object[] {
                        sid}, this.SelectTGClientListOperationCompleted, userState);
        }

        private void OnSelectTGClientListOperationCompleted(object arg) {
            // No subscriber means the list is lost.
            if ((this.SelectTGClientListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectTGClientListCompleted(this, new SelectTGClientListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTgLeaveArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGLeave[] SelectTgLeaveArray(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // Two dates come first, dtMinLastUpdate then leaveFrom, followed by limit and offset.
            // Both pairs share a type, so swapping either compiles without error.
            object[] results = this.Invoke("SelectTgLeaveArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset});
            // Casts to TGLeave[]. Null passes through.
            return ((TGLeave[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectTgLeaveArray(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with all five values.
            return this.BeginInvoke("SelectTgLeaveArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public TGLeave[] EndSelectTgLeaveArray(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGLeave[])(results[0]));
        }

        /// <remarks/>
        public void SelectTgLeaveArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset) {
            // Null user state overload.
            this.SelectTgLeaveArrayAsync(sid, dtMinLastUpdate, leaveFrom, limit, offset, null);
        }

        /// <remarks/>
        public void SelectTgLeaveArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, int limit, int offset, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectTgLeaveArrayOperationCompleted == null)) {
                this.SelectTgLeaveArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTgLeaveArrayOperationCompleted);
            }
            // Order must mirror the synchronous method.
            this.InvokeAsync("SelectTgLeaveArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom,
                        limit,
                        offset}, this.SelectTgLeaveArrayOperationCompleted, userState);
        }

        private void OnSelectTgLeaveArrayOperationCompleted(object arg) {
            // Leave entries dropped without a handler.
            if ((this.SelectTgLeaveArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectTgLeaveArrayCompleted.
                this.SelectTgLeaveArrayCompleted(this, new SelectTgLeaveArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectValnenixVUDeviceArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ValnenixVUDevice[] SelectValnenixVUDeviceArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Session id, date, then limit and offset for the device array.
            object[] results = this.Invoke("SelectValnenixVUDeviceArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Casts the device array. Null passes through.
            return ((ValnenixVUDevice[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectValnenixVUDeviceArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectValnenixVUDeviceArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public ValnenixVUDevice[] EndSelectValnenixVUDeviceArray(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((ValnenixVUDevice[])(results[0]));
        }

        /// <remarks/>
        public void SelectValnenixVUDeviceArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Null-state overload.
            this.SelectValnenixVUDeviceArrayAsync(sid, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectValnenixVUDeviceArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Delegate created on first use.
            if ((this.SelectValnenixVUDeviceArrayOperationCompleted == null)) {
                this.SelectValnenixVUDeviceArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectValnenixVUDeviceArrayOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectValnenixVUDeviceArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectValnenixVUDeviceArrayOperationCompleted, userState);
        }

        private void OnSelectValnenixVUDeviceArrayOperationCompleted(object arg) {
            // Nothing raised when nobody listens.
            if ((this.SelectValnenixVUDeviceArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectValnenixVUDeviceArrayCompleted(this, new SelectValnenixVUDeviceArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicleArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGVehicleCollection SelectVehicleArray(ulong sid, System.DateTime vehicleLastUpdate, int siteNo, int start, int length) {
            // Paging here uses start and length after siteNo rather than limit and offset. The
            // three trailing ints can be mixed up at a call site without a compile error.
            object[] results = this.Invoke("SelectVehicleArray", new object[] {
                        sid,
                        vehicleLastUpdate,
                        siteNo,
                        start,
                        length});
            // Returns a TGVehicleCollection object rather than an array, or null if the reply held
            // none.
            return ((TGVehicleCollection)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicleArray(ulong sid, System.DateTime vehicleLastUpdate, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same five values.
            return this.BeginInvoke("SelectVehicleArray", new object[] {
                        sid,
                        vehicleLastUpdate,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }

        /// <remarks/>
        public TGVehicleCollection EndSelectVehicleArray(System.IAsyncResult asyncResult) {
            // Completes and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // The cast must stay TGVehicleCollection, matching the synchronous return type.
            return ((TGVehicleCollection)(results[0]));
        }

        /// <remarks/>
        public void SelectVehicleArrayAsync(ulong sid, System.DateTime vehicleLastUpdate, int siteNo, int start, int length) {
            // Null user state overload.
            this.SelectVehicleArrayAsync(sid, vehicleLastUpdate, siteNo, start, length, null);
        }

        /// <remarks/>
        public void SelectVehicleArrayAsync(ulong sid, System.DateTime vehicleLastUpdate, int siteNo, int start, int length, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectVehicleArrayOperationCompleted == null)) {
                this.SelectVehicleArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleArrayOperationCompleted);
            }
            // Order mirrors the synchronous call.
            this.InvokeAsync("SelectVehicleArray", new object[] {
                        sid,
                        vehicleLastUpdate,
                        siteNo,
                        start,
                        length}, this.SelectVehicleArrayOperationCompleted, userState);
        }

        private void OnSelectVehicleArrayOperationCompleted(object arg) {
            // Vehicles discarded without a subscriber.
            if ((this.SelectVehicleArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectVehicleArrayCompleted.
                this.SelectVehicleArrayCompleted(this, new SelectVehicleArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVehicleArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVehicleArrayCount(ulong sid, System.DateTime vehicleLastUpdate, int siteNo) {
            // Shares the first three arguments of SelectVehicleArray, without start and length.
            object[] results = this.Invoke("SelectVehicleArrayCount", new object[] {
                        sid,
                        vehicleLastUpdate,
                        siteNo});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVehicleArrayCount(ulong sid, System.DateTime vehicleLastUpdate, int siteNo, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectVehicleArrayCount", new object[] {
                        sid,
                        vehicleLastUpdate,
                        siteNo}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectVehicleArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectVehicleArrayCountAsync(ulong sid, System.DateTime vehicleLastUpdate, int siteNo) {
            // Null-state shortcut.
            this.SelectVehicleArrayCountAsync(sid, vehicleLastUpdate, siteNo, null);
        }

        /// <remarks/>
        public void SelectVehicleArrayCountAsync(ulong sid, System.DateTime vehicleLastUpdate, int siteNo, object userState) {
            // Per-instance delegate built lazily.
            if ((this.SelectVehicleArrayCountOperationCompleted == null)) {
                this.SelectVehicleArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVehicleArrayCountOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectVehicleArrayCount", new object[] {
                        sid,
                        vehicleLastUpdate,
                        siteNo}, this.SelectVehicleArrayCountOperationCompleted, userState);
        }

        private void OnSelectVehicleArrayCountOperationCompleted(object arg) {
            // Count dropped when nobody listens.
            if ((this.SelectVehicleArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectVehicleArrayCountCompleted(this, new SelectVehicleArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectVisitCompletedEventHandler SelectVisitCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisit SelectVisit(ulong sid, int id) {
            // Sends the session id and an int id for one visit.
            object[] results = this.Invoke("SelectVisit", new object[] {
                        sid,
                        id});
            // Returns the WMVisit, or null.
            return ((WMVisit)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisit(ulong sid, int id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectVisit", new object[] {
                        sid,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public WMVisit EndSelectVisit(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMVisit)(results[0]));
        }

        /// <remarks/>
        public void SelectVisitAsync(ulong sid, int id) {
            // Null user state overload.
            this.SelectVisitAsync(sid, id, null);
        }

        /// <remarks/>
        public void SelectVisitAsync(ulong sid, int id, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectVisitOperationCompleted == null)) {
                this.SelectVisitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitOperationCompleted);
            }
            // Result arrives via SelectVisitCompleted.
            this.InvokeAsync("SelectVisit", new object[] {
                        sid,
                        id}, this.SelectVisitOperationCompleted, userState);
        }

        private void OnSelectVisitOperationCompleted(object arg) {
            // Visit discarded without a handler.
            if ((this.SelectVisitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectVisitCompleted(this, new SelectVisitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVisitArrayCount(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Three dates follow the session id: dtFrom, dtTo, dtMinLastUpdate. All are DateTime,
            // so any swap compiles and sends the wrong values.
            object[] results = this.Invoke("SelectVisitArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitArrayCount(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the three dates in the same order.
            return this.BeginInvoke("SelectVisitArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectVisitArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectVisitArrayCountAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Null-state overload.
            this.SelectVisitArrayCountAsync(sid, dtFrom, dtTo, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectVisitArrayCountAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, object userState) {
            // Delegate created on first use.
            if ((this.SelectVisitArrayCountOperationCompleted == null)) {
                this.SelectVisitArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitArrayCountOperationCompleted);
            }
            // Order must mirror the synchronous call.
            this.InvokeAsync("SelectVisitArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate}, this.SelectVisitArrayCountOperationCompleted, userState);
        }

        private void OnSelectVisitArrayCountOperationCompleted(object arg) {
            // Count lost without a subscriber.
            if ((this.SelectVisitArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectVisitArrayCountCompleted.
                this.SelectVisitArrayCountCompleted(this, new SelectVisitArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectVisitIdArrayCompletedEventHandler SelectVisitIdArrayCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectVisitIdArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // The three dates of SelectVisitArrayCount come first, then limit and offset.
            object[] results = this.Invoke("SelectVisitIdArray", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Casts the id array. Null passes through.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitIdArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with all six values.
            return this.BeginInvoke("SelectVisitIdArray", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectVisitIdArray(System.IAsyncResult asyncResult) {
            // Completes and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectVisitIdArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Null user state overload.
            this.SelectVisitIdArrayAsync(sid, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectVisitIdArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectVisitIdArrayOperationCompleted == null)) {
                this.SelectVisitIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitIdArrayOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectVisitIdArray", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectVisitIdArrayOperationCompleted, userState);
        }

        private void OnSelectVisitIdArrayOperationCompleted(object arg) {
            // Ids discarded when nobody listens.
            if ((this.SelectVisitIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectVisitIdArrayCompleted(this, new SelectVisitIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitLogArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVisitLogArrayCount(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId) {
            // Unlike the other visit counts, the last argument is an int log id rather than a
            // DateTime.
            object[] results = this.Invoke("SelectVisitLogArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        lastLogId});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitLogArrayCount(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectVisitLogArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        lastLogId}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectVisitLogArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectVisitLogArrayCountAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId) {
            // Null-state shortcut.
            this.SelectVisitLogArrayCountAsync(sid, dtFrom, dtTo, lastLogId, null);
        }

        /// <remarks/>
        public void SelectVisitLogArrayCountAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, int lastLogId, object userState) {
            // Per-instance delegate built lazily.
            if ((this.SelectVisitLogArrayCountOperationCompleted == null)) {
                this.SelectVisitLogArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitLogArrayCountOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectVisitLogArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        lastLogId}, this.SelectVisitLogArrayCountOperationCompleted, userState);
        }

        private void OnSelectVisitLogArrayCountOperationCompleted(object arg) {
            // No handler, no notification.
            if ((this.SelectVisitLogArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectVisitLogArrayCountCompleted.
                this.SelectVisitLogArrayCountCompleted(this, new SelectVisitLogArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectVisitPeopleCompletedEventHandler SelectVisitPeopleCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeople", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMVisitPeople SelectVisitPeople(ulong sid, int id) {
            // Session id and an int id for one visit people record.
            object[] results = this.Invoke("SelectVisitPeople", new object[] {
                        sid,
                        id});
            // Returns the WMVisitPeople, or null.
            return ((WMVisitPeople)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeople(ulong sid, int id, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectVisitPeople", new object[] {
                        sid,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public WMVisitPeople EndSelectVisitPeople(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WMVisitPeople)(results[0]));
        }

        /// <remarks/>
        public void SelectVisitPeopleAsync(ulong sid, int id) {
            // Null user state overload.
            this.SelectVisitPeopleAsync(sid, id, null);
        }

        /// <remarks/>
        public void SelectVisitPeopleAsync(ulong sid, int id, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectVisitPeopleOperationCompleted == null)) {
                this.SelectVisitPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleOperationCompleted);
            }
            // Result arrives via SelectVisitPeopleCompleted.
            this.InvokeAsync("SelectVisitPeople", new object[] {
                        sid,
                        id}, this.SelectVisitPeopleOperationCompleted, userState);
        }

        private void OnSelectVisitPeopleOperationCompleted(object arg) {
            // Record dropped without a subscriber.
            if ((this.SelectVisitPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectVisitPeopleCompleted(this, new SelectVisitPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeopleArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectVisitPeopleArrayCount(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Same three-date signature as SelectVisitArrayCount, sent to the visit people count
            // operation.
            object[] results = this.Invoke("SelectVisitPeopleArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeopleArrayCount(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectVisitPeopleArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectVisitPeopleArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectVisitPeopleArrayCountAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate) {
            // Null-state overload.
            this.SelectVisitPeopleArrayCountAsync(sid, dtFrom, dtTo, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectVisitPeopleArrayCountAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, object userState) {
            // Delegate created on first use.
            if ((this.SelectVisitPeopleArrayCountOperationCompleted == null)) {
                this.SelectVisitPeopleArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleArrayCountOperationCompleted);
            }
            // Order mirrors the synchronous call.
            this.InvokeAsync("SelectVisitPeopleArrayCount", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate}, this.SelectVisitPeopleArrayCountOperationCompleted, userState);
        }

        private void OnSelectVisitPeopleArrayCountOperationCompleted(object arg) {
            // Count discarded when nobody listens.
            if ((this.SelectVisitPeopleArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectVisitPeopleArrayCountCompleted.
                this.SelectVisitPeopleArrayCountCompleted(this, new SelectVisitPeopleArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public event SelectVisitPeopleIdArrayCompletedEventHandler SelectVisitPeopleIdArrayCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectVisitPeopleIdArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SelectVisitPeopleIdArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // The three dates of SelectVisitPeopleArrayCount, then limit and offset.
            object[] results = this.Invoke("SelectVisitPeopleIdArray", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset});
            // Casts the id array. Null passes through.
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectVisitPeopleIdArray(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectVisitPeopleIdArray", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }

        /// <remarks/>
        public int[] EndSelectVisitPeopleIdArray(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }

        /// <remarks/>
        public void SelectVisitPeopleIdArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // Null user state overload.
            this.SelectVisitPeopleIdArrayAsync(sid, dtFrom, dtTo, dtMinLastUpdate, limit, offset, null);
        }

        /// <remarks/>
        public void SelectVisitPeopleIdArrayAsync(ulong sid, System.DateTime dtFrom, System.DateTime dtTo, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectVisitPeopleIdArrayOperationCompleted == null)) {
                this.SelectVisitPeopleIdArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVisitPeopleIdArrayOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectVisitPeopleIdArray", new object[] {
                        sid,
                        dtFrom,
                        dtTo,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectVisitPeopleIdArrayOperationCompleted, userState);
        }

        private void OnSelectVisitPeopleIdArrayOperationCompleted(object arg) {
            // Ids lost without a handler.
            if ((this.SelectVisitPeopleIdArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectVisitPeopleIdArrayCompleted(this, new SelectVisitPeopleIdArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOptsArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectWorkerOptsArrayCount(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Same shape as SelectLoginArrayCount: two string arrays, domains then service types,
            // then the date.
            object[] results = this.Invoke("SelectWorkerOptsArrayCount", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerOptsArrayCount(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectWorkerOptsArrayCount", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectWorkerOptsArrayCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectWorkerOptsArrayCountAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate) {
            // Null-state shortcut.
            this.SelectWorkerOptsArrayCountAsync(sid, domains, serviceTypes, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectWorkerOptsArrayCountAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, object userState) {
            // Per-instance delegate built lazily.
            if ((this.SelectWorkerOptsArrayCountOperationCompleted == null)) {
                this.SelectWorkerOptsArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsArrayCountOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectWorkerOptsArrayCount", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate}, this.SelectWorkerOptsArrayCountOperationCompleted, userState);
        }

        private void OnSelectWorkerOptsArrayCountOperationCompleted(object arg) {
            // Count dropped when nobody listens.
            if ((this.SelectWorkerOptsArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectWorkerOptsArrayCountCompleted.
                this.SelectWorkerOptsArrayCountCompleted(this, new SelectWorkerOptsArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerTypesArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorkerType[] SelectWorkerTypesArray(ulong sid, System.DateTime dtMinLastUpdate) {
            // Session id and one date. No paging arguments are sent for worker types.
            object[] results = this.Invoke("SelectWorkerTypesArray", new object[] {
                        sid,
                        dtMinLastUpdate});
            // Casts to WTDWorkerType[]. Null passes through.
            return ((WTDWorkerType[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectWorkerTypesArray(ulong sid, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectWorkerTypesArray", new object[] {
                        sid,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public WTDWorkerType[] EndSelectWorkerTypesArray(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorkerType[])(results[0]));
        }

        /// <remarks/>
        public void SelectWorkerTypesArrayAsync(ulong sid, System.DateTime dtMinLastUpdate) {
            // Null user state overload.
            this.SelectWorkerTypesArrayAsync(sid, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectWorkerTypesArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectWorkerTypesArrayOperationCompleted == null)) {
                this.SelectWorkerTypesArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerTypesArrayOperationCompleted);
            }
            // Result arrives via SelectWorkerTypesArrayCompleted.
            this.InvokeAsync("SelectWorkerTypesArray", new object[] {
                        sid,
                        dtMinLastUpdate}, this.SelectWorkerTypesArrayOperationCompleted, userState);
        }

        private void OnSelectWorkerTypesArrayOperationCompleted(object arg) {
            // Types discarded without a subscriber.
            if ((this.SelectWorkerTypesArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectWorkerTypesArrayCompleted(this, new SelectWorkerTypesArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDCompany SelectWtdCompany(ulong sid, string compCode, string compLetter, System.DateTime lastUpdate) {
            // Two strings, compCode then compLetter, precede the date. Swapping them compiles but
            // sends each under the other's name.
            object[] results = this.Invoke("SelectWtdCompany", new object[] {
                        sid,
                        compCode,
                        compLetter,
                        lastUpdate});
            // Returns the WTDCompany, or null.
            return ((WTDCompany)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectWtdCompany(ulong sid, string compCode, string compLetter, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same four values.
            return this.BeginInvoke("SelectWtdCompany", new object[] {
                        sid,
                        compCode,
                        compLetter,
                        lastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public WTDCompany EndSelectWtdCompany(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDCompany)(results[0]));
        }

        /// <remarks/>
        public void SelectWtdCompanyAsync(ulong sid, string compCode, string compLetter, System.DateTime lastUpdate) {
            // Null-state overload.
            this.SelectWtdCompanyAsync(sid, compCode, compLetter, lastUpdate, null);
        }

        /// <remarks/>
        public void SelectWtdCompanyAsync(ulong sid, string compCode, string compLetter, System.DateTime lastUpdate, object userState) {
            // Delegate created on first use.
            if ((this.SelectWtdCompanyOperationCompleted == null)) {
                this.SelectWtdCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdCompanyOperationCompleted);
            }
            // Order mirrors the synchronous call.
            this.InvokeAsync("SelectWtdCompany", new object[] {
                        sid,
                        compCode,
                        compLetter,
                        lastUpdate}, this.SelectWtdCompanyOperationCompleted, userState);
        }

        private void OnSelectWtdCompanyOperationCompleted(object arg) {
            // Company dropped when nobody listens.
            if ((this.SelectWtdCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectWtdCompanyCompleted.
                this.SelectWtdCompanyCompleted(this, new SelectWtdCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorker", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorker SelectWtdWorker(ulong sid, int memCode) {
            // Sends the session id and a member code for one worker.
            object[] results = this.Invoke("SelectWtdWorker", new object[] {
                        sid,
                        memCode});
            // Returns the WTDWorker, or null.
            return ((WTDWorker)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectWtdWorker(ulong sid, int memCode, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectWtdWorker", new object[] {
                        sid,
                        memCode}, callback, asyncState);
        }

        /// <remarks/>
        public WTDWorker EndSelectWtdWorker(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorker)(results[0]));
        }

        /// <remarks/>
        public void SelectWtdWorkerAsync(ulong sid, int memCode) {
            // Null user state overload.
            this.SelectWtdWorkerAsync(sid, memCode, null);
        }

        /// <remarks/>
        public void SelectWtdWorkerAsync(ulong sid, int memCode, object userState) {
            // Lazily wires the delegate.
            if ((this.SelectWtdWorkerOperationCompleted == null)) {
                this.SelectWtdWorkerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SelectWtdWorker", new object[] {
                        sid,
                        memCode}, this.SelectWtdWorkerOperationCompleted, userState);
        }

        private void OnSelectWtdWorkerOperationCompleted(object arg) {
            // Worker discarded without a handler.
            if ((this.SelectWtdWorkerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome.
                this.SelectWtdWorkerCompleted(this, new SelectWtdWorkerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorkerArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WTDWorker[] SelectWtdWorkerArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            // The bool includeDeleted is the last element, after limit and offset.
            // SelectWtdWorkerArrayCount takes no such flag, so the count it returns is not
            // filtered by it on the client side.
            object[] results = this.Invoke("SelectWtdWorkerArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted});
            // Casts to WTDWorker[]. Null passes through.
            return ((WTDWorker[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectWtdWorkerArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with all five values.
            return this.BeginInvoke("SelectWtdWorkerArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, callback, asyncState);
        }

        /// <remarks/>
        public WTDWorker[] EndSelectWtdWorkerArray(System.IAsyncResult asyncResult) {
            // Waits and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((WTDWorker[])(results[0]));
        }

        /// <remarks/>
        public void SelectWtdWorkerArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            // Null-state shortcut.
            this.SelectWtdWorkerArrayAsync(sid, dtMinLastUpdate, limit, offset, includeDeleted, null);
        }

        /// <remarks/>
        public void SelectWtdWorkerArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, object userState) {
            // Per-instance delegate built lazily.
            if ((this.SelectWtdWorkerArrayOperationCompleted == null)) {
                this.SelectWtdWorkerArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerArrayOperationCompleted);
            }
            // Order must mirror the synchronous call, includeDeleted last.
            this.InvokeAsync("SelectWtdWorkerArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, this.SelectWtdWorkerArrayOperationCompleted, userState);
        }

        private void OnSelectWtdWorkerArrayOperationCompleted(object arg) {
            // Workers dropped when nobody listens.
            if ((this.SelectWtdWorkerArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SelectWtdWorkerArrayCompleted.
                this.SelectWtdWorkerArrayCompleted(this, new SelectWtdWorkerArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWtdWorkerArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectWtdWorkerArrayCount(ulong sid, System.DateTime dtMinLastUpdate) {
            // Sends only the session id and the date. No includeDeleted flag is passed.
            object[] results = this.Invoke("SelectWtdWorkerArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate});
            // Unboxes the count.
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSelectWtdWorkerArrayCount(ulong sid, System.DateTime dtMinLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SelectWtdWorkerArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate}, callback, asyncState);
        }

        /// <remarks/>
        public int EndSelectWtdWorkerArrayCount(System.IAsyncResult asyncResult) {
            // Completes and rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void SelectWtdWorkerArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate) {
            // Null user state overload.
            this.SelectWtdWorkerArrayCountAsync(sid, dtMinLastUpdate, null);
        }

        /// <remarks/>
        public void SelectWtdWorkerArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, object userState) {
            // Lazily creates the delegate.
            if ((this.SelectWtdWorkerArrayCountOperationCompleted == null)) {
                this.SelectWtdWorkerArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWtdWorkerArrayCountOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SelectWtdWorkerArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate}, this.SelectWtdWorkerArrayCountOperationCompleted, userState);
        }

        private void OnSelectWtdWorkerArrayCountOperationCompleted(object arg) {
            // Count lost without a subscriber.
            if ((this.SelectWtdWorkerArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results and status.
                this.SelectWtdWorkerArrayCountCompleted(this, new SelectWtdWorkerArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SessionUpdateSyncPass", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SessionUpdateSyncPass(ulong sid, int unauditedChartCount, int digitalImageCount) {
            // Void operation: the result array from Invoke is ignored. The call still blocks and
            // still throws on a fault, which is its only way to report failure.
            this.Invoke("SessionUpdateSyncPass", new object[] {
                        sid,
                        unauditedChartCount,
                        digitalImageCount});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSessionUpdateSyncPass(ulong sid, int unauditedChartCount, int digitalImageCount, System.AsyncCallback callback, object asyncState) {
            // Starts the update without blocking. The two counts are boxed ints that follow the
            // session id.
            return this.BeginInvoke("SessionUpdateSyncPass", new object[] {
                        sid,
                        unauditedChartCount,
                        digitalImageCount}, callback, asyncState);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncLogComplete", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SyncLogComplete(ulong sid, int syncLogRecId, bool complete) {
            // Void call: nothing is read back, but a SoapException from Invoke still signals a
            // failed update.
            this.Invoke("SyncLogComplete", new object[] {
                        sid,
                        syncLogRecId,
                        complete});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSyncLogComplete(ulong sid, int syncLogRecId, bool complete, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the log completion.
            return this.BeginInvoke("SyncLogComplete", new object[] {
                        sid,
                        syncLogRecId,
                        complete}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSyncLogComplete(System.IAsyncResult asyncResult) {
            // With no return value, End only waits for the call and rethrows any failure. It must
            // still be called to observe errors.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SyncLogCompleteAsync(ulong sid, int syncLogRecId, bool complete) {
            // Null-state overload.
            this.SyncLogCompleteAsync(sid, syncLogRecId, complete, null);
        }

        /// <remarks/>
        public void SyncLogCompleteAsync(ulong sid, int syncLogRecId, bool complete, object userState) {
            // Delegate created on first use.
            if ((this.SyncLogCompleteOperationCompleted == null)) {
                this.SyncLogCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncLogCompleteOperationCompleted);
            }
            // Completion comes back on the captured context.
            this.InvokeAsync("SyncLogComplete", new object[] {
                        sid,
                        syncLogRecId,
                        complete}, this.SyncLogCompleteOperationCompleted, userState);
        }

        /// <summary>
        /// Handles completion of a call that returns nothing.
        /// </summary>
        private void OnSyncLogCompleteOperationCompleted(object arg) {
            // A failure goes unreported when no handler is attached.
            if ((this.SyncLogCompleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs because there is no result to carry, so only
                // Error, Cancelled and UserState reach the handler.
                this.SyncLogCompleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncLogCreate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGClientSyncLog SyncLogCreate(ulong sid, string syncType, string runBy) {
            // Sends the session id, the sync type and the runBy string, in that order.
            object[] results = this.Invoke("SyncLogCreate", new object[] {
                        sid,
                        syncType,
                        runBy});
            // Returns the created TGClientSyncLog, or null if the reply had none.
            return ((TGClientSyncLog)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginSyncLogCreate(ulong sid, string syncType, string runBy, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start.
            return this.BeginInvoke("SyncLogCreate", new object[] {
                        sid,
                        syncType,
                        runBy}, callback, asyncState);
        }

        /// <remarks/>
        public TGClientSyncLog EndSyncLogCreate(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGClientSyncLog)(results[0]));
        }

        /// <remarks/>
        public void SyncLogCreateAsync(ulong sid, string syncType, string runBy) {
            // Null user state overload.
            this.SyncLogCreateAsync(sid, syncType, runBy, null);
        }

        /// <remarks/>
        public void SyncLogCreateAsync(ulong sid, string syncType, string runBy, object userState) {
            // Lazily wires the delegate.
            if ((this.SyncLogCreateOperationCompleted == null)) {
                this.SyncLogCreateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncLogCreateOperationCompleted);
            }
            // Order mirrors the synchronous call.
            this.InvokeAsync("SyncLogCreate", new object[] {
                        sid,
                        syncType,
                        runBy}, this.SyncLogCreateOperationCompleted, userState);
        }

        private void OnSyncLogCreateOperationCompleted(object arg) {
            // Created log discarded when nobody listens.
            if ((this.SyncLogCreateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SyncLogCreateCompleted with the raw results.
                this.SyncLogCreateCompleted(this, new SyncLogCreateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncLogUpdateDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SyncLogUpdateDetail(ulong sid, TGClientSyncLogDetail syncLogDetail) {
            // Void call: the detail object is serialized after the session id, and any fault
            // surfaces as an exception.
            this.Invoke("SyncLogUpdateDetail", new object[] {
                        sid,
                        syncLogDetail});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSyncLogUpdateDetail(ulong sid, TGClientSyncLogDetail syncLogDetail, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the detail update.
            return this.BeginInvoke("SyncLogUpdateDetail", new object[] {
                        sid,
                        syncLogDetail}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSyncLogUpdateDetail(System.IAsyncResult asyncResult) {
            // No result to unpack. This only waits and rethrows failures.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SyncLogUpdateDetailAsync(ulong sid, TGClientSyncLogDetail syncLogDetail) {
            // Null-state shortcut.
            this.SyncLogUpdateDetailAsync(sid, syncLogDetail, null);
        }

        /// <remarks/>
        public void SyncLogUpdateDetailAsync(ulong sid, TGClientSyncLogDetail syncLogDetail, object userState) {
            // Per-instance delegate built lazily.
            if ((this.SyncLogUpdateDetailOperationCompleted == null)) {
                this.SyncLogUpdateDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncLogUpdateDetailOperationCompleted);
            }
            // Completion is posted back to the calling context.
            this.InvokeAsync("SyncLogUpdateDetail", new object[] {
                        sid,
                        syncLogDetail}, this.SyncLogUpdateDetailOperationCompleted, userState);
        }

        /// <summary>
        /// Handles completion of a call with no return value.
        /// </summary>
        private void OnSyncLogUpdateDetailOperationCompleted(object arg) {
            // Errors go unseen without a handler.
            if ((this.SyncLogUpdateDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, since nothing is returned.
                this.SyncLogUpdateDetailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UserLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TMClientLoginResponse UserLogin(string loginCode, string password, string appName, string compCode, int clientId) {
            // No session id is sent. The five values go out in the order loginCode, password,
            // appName, compCode, clientId.
            object[] results = this.Invoke("UserLogin", new object[] {
                        loginCode,
                        password,
                        appName,
                        compCode,
                        clientId});
            // Returns the TMClientLoginResponse, or null if the reply held none.
            return ((TMClientLoginResponse)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginUserLogin(string loginCode, string password, string appName, string compCode, int clientId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same five values.
            return this.BeginInvoke("UserLogin", new object[] {
                        loginCode,
                        password,
                        appName,
                        compCode,
                        clientId}, callback, asyncState);
        }

        /// <remarks/>
        public TMClientLoginResponse EndUserLogin(System.IAsyncResult asyncResult) {
            // Completes the login call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TMClientLoginResponse)(results[0]));
        }

        /// <remarks/>
        public void UserLoginAsync(string loginCode, string password, string appName, string compCode, int clientId) {
            // Null user state overload.
            this.UserLoginAsync(loginCode, password, appName, compCode, clientId, null);
        }

        /// <remarks/>
        public void UserLoginAsync(string loginCode, string password, string appName, string compCode, int clientId, object userState) {
            // Lazily creates the delegate.
            if ((this.UserLoginOperationCompleted == null)) {
                this.UserLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserLoginOperationCompleted);
            }
            // Order must mirror the synchronous call.
            this.InvokeAsync("UserLogin", new object[] {
                        loginCode,
                        password,
                        appName,
                        compCode,
                        clientId}, this.UserLoginOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when an event-based login finishes, on the context captured at UserLoginAsync.
        /// </summary>
        private void OnUserLoginOperationCompleted(object arg) {
            // The login response is discarded when no handler is attached.
            if ((this.UserLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises UserLoginCompleted with the results and status of the call.
                this.UserLoginCompleted(this, new UserLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
