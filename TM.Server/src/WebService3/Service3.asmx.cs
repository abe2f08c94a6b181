/*
 * Wraps a SOAP web service for callers through the SoapHttpClientProtocol base class. Each remote
 * operation has a blocking method that packs its arguments into an object array and unboxes the
 * first result, a Begin/End pair for the IAsyncResult pattern, and an Async method. The Async
 * completion goes through a cached SendOrPostCallback into a private On…OperationCompleted method,
 * which raises a typed event. The public events only store subscribers in private delegate fields,
 * and the completion methods read those fields. The SOAP action, namespaces and wrapped literal
 * encoding come from the attribute on the blocking method whose name matches the string passed to
 * the base class.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using D = VelvoVex.Data;
using System.Web.Services.Description;

namespace TM.Server.WebService3 {
using TM.Server.WebService4;
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event GetMinimumTMClientVersionCompletedEventHandler GetMinimumTMClientVersionCompleted {
            // The event only forwards to the getMinimumTMClientVersionCompletedHandler field. Delegate.Combine accepts a null field, so
            // adding the first handler needs no check. Removing a handler that was never added
            // leaves the field unchanged.
            add { this.getMinimumTMClientVersionCompletedHandler += value; }
            remove { this.getMinimumTMClientVersionCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event GetRequiredTMClientVersionCompletedEventHandler GetRequiredTMClientVersionCompleted {
            // This uses the same forwarding pattern as the event above. Subscribing with += on a
            // null field creates the delegate, and unsubscribing the last handler sets the field
            // back to null.
            add { this.getRequiredTMClientVersionCompletedHandler += value; }
            remove { this.getRequiredTMClientVersionCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event UpdateWorkerOutOfOfficeCompletedEventHandler UpdateWorkerOutOfOfficeCompleted {
            add { this.updateWorkerOutOfOfficeCompletedHandler += value; }
            remove { this.updateWorkerOutOfOfficeCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMembersLatestStoryCountCompletedEventHandler SelectMembersLatestStoryCountCompleted {
            add { this.selectMembersLatestStoryCountCompletedHandler += value; }
            remove { this.selectMembersLatestStoryCountCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectMembersLatestStoryListCompletedEventHandler SelectMembersLatestStoryListCompleted {
            add { this.selectMembersLatestStoryListCompletedHandler += value; }
            remove { this.selectMembersLatestStoryListCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertWtdTimeCompletedEventHandler InsertWtdTimeCompleted {
            add { this.insertWtdTimeCompletedHandler += value; }
            remove { this.insertWtdTimeCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendTGLeaveCompletedEventHandler InsertAmendTGLeaveCompleted {
            add { this.insertAmendTGLeaveCompletedHandler += value; }
            remove { this.insertAmendTGLeaveCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event RemoveTGLeaveCompletedEventHandler RemoveTGLeaveCompleted {
            add { this.removeTGLeaveCompletedHandler += value; }
            remove { this.removeTGLeaveCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectTGLeaveListCompletedEventHandler SelectTGLeaveListCompleted {
            add { this.selectTGLeaveListCompletedHandler += value; }
            remove { this.selectTGLeaveListCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event InsertAmendTGCommentCompletedEventHandler InsertAmendTGCommentCompleted {
            add { this.insertAmendTGCommentCompletedHandler += value; }
            remove { this.insertAmendTGCommentCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event RemoveTGCommentCompletedEventHandler RemoveTGCommentCompleted {
            add { this.removeTGCommentCompletedHandler += value; }
            remove { this.removeTGCommentCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectTGCommentListCompletedEventHandler SelectTGCommentListCompleted {
            add { this.selectTGCommentListCompletedHandler += value; }
            remove { this.selectTGCommentListCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event SelectTGWorkerSummaryCompletedEventHandler SelectTGWorkerSummaryCompleted {
            add { this.selectTGWorkerSummaryCompletedHandler += value; }
            remove { this.selectTGWorkerSummaryCompletedHandler -= value; }
        }
        
        /// <remarks/>
        public event testWorkingCompletedEventHandler testWorkingCompleted {
            // As with the other events, subscribers are kept in the testWorkingCompletedHandler field. Raising the event
            // therefore depends on code that reads testWorkingCompletedHandler.
            add { this.testWorkingCompletedHandler += value; }
            remove { this.testWorkingCompletedHandler -= value; }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ulong RegisterLogin(string username, string password) {
            // Invoke finds this method by the name string, so the string must match a method on
            // this class that carries the SoapDocumentMethod attribute. The array must follow the
            // parameter order, because each value is serialized against the parameter in the same
            // position. The call blocks until the response arrives, and a SOAP fault or transport
            // failure surfaces here as an exception.
            object[] results = this.Invoke("RegisterLogin", new object[] {
                        username,
                        password});
            // results[0] holds the deserialized return value. The cast only unboxes, so the value
            // must already be a ulong; any other type throws InvalidCastException instead of being
            // converted.
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterLogin(string username, string password, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The callback runs when the request
            // finishes, and asyncState comes back through the returned IAsyncResult. The result
            // can only be read by passing that IAsyncResult to EndRegisterLogin.
            return this.BeginInvoke("RegisterLogin", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public ulong EndRegisterLogin(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running. Any fault or transport error from
            // the request is thrown here, not from BeginRegisterLogin.
            object[] results = this.EndInvoke(asyncResult);
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterLoginAsync(string username, string password) {
            // Passes a null userState, so handlers cannot use UserState to tell apart several
            // calls made this way.
            this.RegisterLoginAsync(username, password, null);
        }
        
        /// <remarks/>
        public void RegisterLoginAsync(string username, string password, object userState) {
            // The completion delegate is created on first use and kept in this field. Later calls
            // reuse that one delegate, which points at OnRegisterLoginOperationCompleted, instead
            // of allocating a new one each time.
            if ((this.RegisterLoginOperationCompleted == null)) {
                this.RegisterLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterLoginOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the base class
            // posts RegisterLoginOperationCompleted an InvokeCompletedEventArgs through the
            // synchronization context that was current when this call was made. From a UI thread,
            // that means the completion runs back on that thread.
            this.InvokeAsync("RegisterLogin", new object[] {
                        username,
                        password}, this.RegisterLoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// Connects the base class callback to the typed event. arg is the InvokeCompletedEventArgs
        /// that InvokeAsync posts.
        /// </summary>
        private void OnRegisterLoginOperationCompleted(object arg) {
            // With no subscriber, the outcome of the call, including any error, is dropped without
            // being reported anywhere.
            if ((this.registerLoginCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are all copied into the typed args.
                // Subscribers can then tell a failed or cancelled call from a successful one
                // before reading the result.
                this.registerLoginCompletedHandler(this, new RegisterLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterLogin3", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ulong RegisterLogin3(string username, string hash) {
            // Same shape as RegisterLogin, but the second argument is named hash. In wrapped
            // literal style the request elements take their names from the parameters, so renaming
            // username or hash changes what is sent.
            object[] results = this.Invoke("RegisterLogin3", new object[] {
                        username,
                        hash});
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterLogin3(string username, string hash, System.AsyncCallback callback, object asyncState) {
            // The array order must match RegisterLogin3's parameters, because serialization
            // follows that method's signature.
            return this.BeginInvoke("RegisterLogin3", new object[] {
                        username,
                        hash}, callback, asyncState);
        }
        
        /// <remarks/>
        public ulong EndRegisterLogin3(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterLogin3Async(string username, string hash) {
            this.RegisterLogin3Async(username, hash, null);
        }
        
        /// <remarks/>
        public void RegisterLogin3Async(string username, string hash, object userState) {
            // Like the other Async methods, this creates the shared completion delegate only once.
            if ((this.RegisterLogin3OperationCompleted == null)) {
                this.RegisterLogin3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterLogin3OperationCompleted);
            }
            this.InvokeAsync("RegisterLogin3", new object[] {
                        username,
                        hash}, this.RegisterLogin3OperationCompleted, userState);
        }
        
        private void OnRegisterLogin3OperationCompleted(object arg) {
            if ((this.registerLogin3CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.registerLogin3CompletedHandler(this, new RegisterLogin3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterLogin2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ulong RegisterLogin2(string username, string hash) {
            // RegisterLogin2 follows the same pattern under its own SOAP action. The three login
            // operations differ only in operation name and in the name of the second argument.
            object[] results = this.Invoke("RegisterLogin2", new object[] {
                        username,
                        hash});
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterLogin2(string username, string hash, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterLogin2", new object[] {
                        username,
                        hash}, callback, asyncState);
        }
        
        /// <remarks/>
        public ulong EndRegisterLogin2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ulong)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterLogin2Async(string username, string hash) {
            this.RegisterLogin2Async(username, hash, null);
        }
        
        /// <remarks/>
        public void RegisterLogin2Async(string username, string hash, object userState) {
            if ((this.RegisterLogin2OperationCompleted == null)) {
                this.RegisterLogin2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterLogin2OperationCompleted);
            }
            this.InvokeAsync("RegisterLogin2", new object[] {
                        username,
                        hash}, this.RegisterLogin2OperationCompleted, userState);
        }
        
        private void OnRegisterLogin2OperationCompleted(object arg) {
            if ((this.registerLogin2CompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.registerLogin2CompletedHandler(this, new RegisterLogin2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SessionGNDN", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SessionGNDN(ulong sid, string hash) {
            // The operation has no return value, so the array returned by Invoke is ignored. The
            // call still blocks, and it still throws if the server answers with a fault.
            this.Invoke("SessionGNDN", new object[] {
                        sid,
                        hash});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSessionGNDN(ulong sid, string hash, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult completes with no value to read. EndSessionGNDN is still needed to
            // learn whether the request failed.
            return this.BeginInvoke("SessionGNDN", new object[] {
                        sid,
                        hash}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSessionGNDN(System.IAsyncResult asyncResult) {
            // Called only to finish the request and rethrow any error; there is no result to
            // return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SessionGNDNAsync(ulong sid, string hash) {
            this.SessionGNDNAsync(sid, hash, null);
        }
        
        /// <remarks/>
        public void SessionGNDNAsync(ulong sid, string hash, object userState) {
            if ((this.SessionGNDNOperationCompleted == null)) {
                this.SessionGNDNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionGNDNOperationCompleted);
            }
            this.InvokeAsync("SessionGNDN", new object[] {
                        sid,
                        hash}, this.SessionGNDNOperationCompleted, userState);
        }
        
        private void OnSessionGNDNOperationCompleted(object arg) {
            if ((this.sessionGNDNCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no return value, the plain AsyncCompletedEventArgs is used. Subscribers
                // receive only the error, the cancellation flag and the user state.
                this.sessionGNDNCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAmendCardDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardFull InsertAmendCardDriver(ulong sid, string hash, TGCardFull card) {
            // The card is serialized into the request from its public fields and properties. The
            // reply is deserialized into a separate TGCardFull, so the instance passed in is not
            // updated by this call.
            object[] results = this.Invoke("InsertAmendCardDriver", new object[] {
                        sid,
                        hash,
                        card});
            // If the response carries no card, results[0] is null, and the reference cast passes
            // the null through without throwing.
            return ((TGCardFull)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertAmendCardDriver(ulong sid, string hash, TGCardFull card, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertAmendCardDriver", new object[] {
                        sid,
                        hash,
                        card}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardFull EndInsertAmendCardDriver(System.IAsyncResult asyncResult) {
            // Returns the TGCardFull deserialized from the reply, or rethrows the request's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCardFull)(results[0]));
        }
        
        /// <remarks/>
        public void InsertAmendCardDriverAsync(ulong sid, string hash, TGCardFull card) {
            // Forwards with a null userState to the overload below.
            this.InsertAmendCardDriverAsync(sid, hash, card, null);
        }
        
        /// <remarks/>
        public void InsertAmendCardDriverAsync(ulong sid, string hash, TGCardFull card, object userState) {
            if ((this.InsertAmendCardDriverOperationCompleted == null)) {
                this.InsertAmendCardDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertAmendCardDriverOperationCompleted);
            }
            this.InvokeAsync("InsertAmendCardDriver", new object[] {
                        sid,
                        hash,
                        card}, this.InsertAmendCardDriverOperationCompleted, userState);
        }
        
        private void OnInsertAmendCardDriverOperationCompleted(object arg) {
            if ((this.insertAmendCardDriverCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertAmendCardDriverCompletedHandler(this, new InsertAmendCardDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardComp", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardComp SelectCardComp(ulong sid, string hash, string cardNo) {
            // Sends only the card number, after the session id and hash, and returns the
            // TGCardComp built from the response.
            object[] results = this.Invoke("SelectCardComp", new object[] {
                        sid,
                        hash,
                        cardNo});
            return ((TGCardComp)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardComp(ulong sid, string hash, string cardNo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCardComp", new object[] {
                        sid,
                        hash,
                        cardNo}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardComp EndSelectCardComp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast passes a null result through, just as in the synchronous SelectCardComp.
            return ((TGCardComp)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardCompAsync(ulong sid, string hash, string cardNo) {
            this.SelectCardCompAsync(sid, hash, cardNo, null);
        }
        
        /// <remarks/>
        public void SelectCardCompAsync(ulong sid, string hash, string cardNo, object userState) {
            // Creates the completion delegate once and reuses it for every later
            // SelectCardCompAsync call.
            if ((this.SelectCardCompOperationCompleted == null)) {
                this.SelectCardCompOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompOperationCompleted);
            }
            this.InvokeAsync("SelectCardComp", new object[] {
                        sid,
                        hash,
                        cardNo}, this.SelectCardCompOperationCompleted, userState);
        }
        
        private void OnSelectCardCompOperationCompleted(object arg) {
            if ((this.selectCardCompCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the raw Results array together with Error, Cancelled and
                // UserState.
                this.selectCardCompCompletedHandler(this, new SelectCardCompCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertVUTGM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertVUTGM(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName) {
            // Sends nine arguments in a fixed order. dataSource is written as the name of its
            // EDataSource member, so a value not defined in the enum fails to serialize.
            // dtLastRead is written as an XML dateTime, and its Kind decides whether a UTC marker
            // or a local offset appears in the request.
            object[] results = this.Invoke("InsertVUTGM", new object[] {
                        sid,
                        hash,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName});
            // The response's first element is an int, and the cast unboxes it exactly.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertVUTGM(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // The array must list the same nine values in the same order as the blocking method.
            // Their serialization is driven by InsertVUTGM's signature, not by this method's.
            return this.BeginInvoke("InsertVUTGM", new object[] {
                        sid,
                        hash,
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
            // Returns the int carried in the response, or rethrows the error from the request
            // started by BeginInvoke.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertVUTGMAsync(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName) {
            // Forwards with a null userState to the overload that takes one more argument.
            this.InsertVUTGMAsync(sid, hash, imageData, serialNo, clientVersion, dataSource, site, dtLastRead, dataSourceName, null);
        }
    }
}
