namespace TM.Server.WebService4 {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System;
    using System.ComponentModel;
    
    
    public partial class TGAccess_S : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Ends a call started with BeginInvoke for SessionUpdateSyncPass. Nothing is returned, but
        /// a SOAP fault or transport error from that call is thrown here, so a caller that never
        /// calls this never sees the failure.
        /// </summary>
        public void EndSessionUpdateSyncPass(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// This overload passes a null userState, so the completion event carries no state to tell
        /// this call apart from other pending ones.
        /// </summary>
        public void SessionUpdateSyncPassAsync(ulong sid, int unauditedChartCount, int digitalImageCount) {
            this.SessionUpdateSyncPassAsync(sid, unauditedChartCount, digitalImageCount, null);
        }

        public void SessionUpdateSyncPassAsync(ulong sid, int unauditedChartCount, int digitalImageCount, object userState) {
            // The completion delegate is created on the first async call and reused by every later
            // SessionUpdateSyncPassAsync call on this instance.
            if ((this.SessionUpdateSyncPassOperationCompleted == null)) {
                this.SessionUpdateSyncPassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionUpdateSyncPassOperationCompleted);
            }
            // InvokeAsync returns at once. The outcome comes back through the delegate, which is
            // posted to the synchronization context that was current when this call was made; on a
            // UI thread, that is the UI thread. A non-null userState also identifies this call for
            // CancelAsync.
            this.InvokeAsync("SessionUpdateSyncPass", new object[] {
                        sid,
                        unauditedChartCount,
                        digitalImageCount}, this.SessionUpdateSyncPassOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the posted context. If no handler is attached, the outcome is dropped, including
        /// any error. The operation returns nothing, so the plain AsyncCompletedEventArgs carries
        /// only the error, the cancellation flag and the user state.
        /// </summary>
        private void OnSessionUpdateSyncPassOperationCompleted(object arg) {
            if ((this.SessionUpdateSyncPassCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SessionUpdateSyncPassCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute on the synchronous method defines the operation for all of its variants:
        /// SOAP action, request and response namespaces, and wrapped literal style. Begin and Async
        /// reach this mapping through the operation name string, so that string must stay equal to
        /// this method's name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMLogin SelectLogin(ulong sid, string loginCode, string domain) {
            // The array is serialized by position into the wrapper element, one child per
            // parameter, in the declared parameter order. Adding, removing or reordering a
            // parameter means changing this array, the Begin array and the Async array together.
            object[] results = this.Invoke("SelectLogin", new object[] {
                        sid,
                        loginCode,
                        domain});
            // The single return value is in results[0]. The cast only checks the deserialized
            // type, so a null WMLogin passes straight through to the caller.
            return ((WMLogin)(results[0]));
        }
        
        /// <summary>
        /// The returned IAsyncResult must be passed to EndSelectLogin to get the login and to
        /// surface errors. The callback is not marshalled to the caller's synchronization context.
        /// </summary>
        public System.IAsyncResult BeginSelectLogin(ulong sid, string loginCode, string domain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectLogin", new object[] {
                        sid,
                        loginCode,
                        domain}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call finishes if it is still running. A fault raised by the server
        /// surfaces here, not in BeginSelectLogin.
        /// </summary>
        public WMLogin EndSelectLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMLogin)(results[0]));
        }
        
        public void SelectLoginAsync(ulong sid, string loginCode, string domain) {
            this.SelectLoginAsync(sid, loginCode, domain, null);
        }
        
        /// <summary>
        /// Like the other Async methods, this returns before the response arrives. Read the result
        /// only in SelectLoginCompleted.
        /// </summary>
        public void SelectLoginAsync(ulong sid, string loginCode, string domain, object userState) {
            if ((this.SelectLoginOperationCompleted == null)) {
                this.SelectLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectLoginOperationCompleted);
            }
            this.InvokeAsync("SelectLogin", new object[] {
                        sid,
                        loginCode,
                        domain}, this.SelectLoginOperationCompleted, userState);
        }
        
        private void OnSelectLoginOperationCompleted(object arg) {
            if ((this.SelectLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed through so the derived event args can expose the WMLogin. When
                // Error is set, the args hold no usable result.
                this.SelectLoginCompleted(this, new SelectLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMembersLatestStoryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGStoryCollection SelectMembersLatestStoryList(ulong sid, long lastRecId, int memCode, int siteNo, int start, int length) {
            // lastRecId, start and length are sent exactly as given. Nothing here checks for
            // negative, zero or overlapping values.
            object[] results = this.Invoke("SelectMembersLatestStoryList", new object[] {
                        sid,
                        lastRecId,
                        memCode,
                        siteNo,
                        start,
                        length});
            // A null collection from the server reaches the caller as null. The caller must not
            // assume an empty collection.
            return ((TGStoryCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectMembersLatestStoryList(ulong sid, long lastRecId, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectMembersLatestStoryList", new object[] {
                        sid,
                        lastRecId,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        public TGStoryCollection EndSelectMembersLatestStoryList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGStoryCollection)(results[0]));
        }
        
        public void SelectMembersLatestStoryListAsync(ulong sid, long lastRecId, int memCode, int siteNo, int start, int length) {
            this.SelectMembersLatestStoryListAsync(sid, lastRecId, memCode, siteNo, start, length, null);
        }
        
        /// <summary>
        /// The arguments here must appear in the same order as in SelectMembersLatestStoryList,
        /// because both arrays feed the same serializer mapping.
        /// </summary>
        public void SelectMembersLatestStoryListAsync(ulong sid, long lastRecId, int memCode, int siteNo, int start, int length, object userState) {
            if ((this.SelectMembersLatestStoryListOperationCompleted == null)) {
                this.SelectMembersLatestStoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMembersLatestStoryListOperationCompleted);
            }
            this.InvokeAsync("SelectMembersLatestStoryList", new object[] {
                        sid,
                        lastRecId,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectMembersLatestStoryListOperationCompleted, userState);
        }
        
        private void OnSelectMembersLatestStoryListOperationCompleted(object arg) {
            if ((this.SelectMembersLatestStoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectMembersLatestStoryListCompleted(this, new SelectMembersLatestStoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWebServerTimeUTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetWebServerTimeUTC(string password) {
            // This operation takes a password instead of a session id. The string goes into the
            // SOAP body as given.
            object[] results = this.Invoke("GetWebServerTimeUTC", new object[] {
                        password});
            // results[0] is unboxed to DateTime. If that slot were null, the unbox would throw
            // NullReferenceException rather than return a value.
            return ((System.DateTime)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWebServerTimeUTC(string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWebServerTimeUTC", new object[] {
                        password}, callback, asyncState);
        }
        
        public System.DateTime EndGetWebServerTimeUTC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        public void GetWebServerTimeUTCAsync(string password) {
            this.GetWebServerTimeUTCAsync(password, null);
        }
        
        public void GetWebServerTimeUTCAsync(string password, object userState) {
            if ((this.GetWebServerTimeUTCOperationCompleted == null)) {
                this.GetWebServerTimeUTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebServerTimeUTCOperationCompleted);
            }
            this.InvokeAsync("GetWebServerTimeUTC", new object[] {
                        password}, this.GetWebServerTimeUTCOperationCompleted, userState);
        }
        
        private void OnGetWebServerTimeUTCOperationCompleted(object arg) {
            if ((this.GetWebServerTimeUTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebServerTimeUTCCompleted(this, new GetWebServerTimeUTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectMemberArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMMember[] SelectMemberArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            // Each DateTime is written according to its Kind: Utc with a Z suffix, Local with the
            // local offset, Unspecified with no zone. The same instant can therefore reach the
            // server as different values depending on Kind.
            object[] results = this.Invoke("SelectMemberArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted});
            // limit and offset are forwarded unchanged. A null array from the server reaches the
            // caller as null, not as an empty array.
            return ((WMMember[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectMemberArray(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectMemberArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, callback, asyncState);
        }
        
        public WMMember[] EndSelectMemberArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMMember[])(results[0]));
        }
        
        public void SelectMemberArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted) {
            this.SelectMemberArrayAsync(sid, dtMinLastUpdate, limit, offset, includeDeleted, null);
        }
        
        public void SelectMemberArrayAsync(ulong sid, System.DateTime dtMinLastUpdate, int limit, int offset, bool includeDeleted, object userState) {
            if ((this.SelectMemberArrayOperationCompleted == null)) {
                this.SelectMemberArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectMemberArrayOperationCompleted);
            }
            this.InvokeAsync("SelectMemberArray", new object[] {
                        sid,
                        dtMinLastUpdate,
                        limit,
                        offset,
                        includeDeleted}, this.SelectMemberArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// The derived event args carry the Results array, so the member array is read from there
        /// once Error is null.
        /// </summary>
        private void OnSelectMemberArrayOperationCompleted(object arg) {
            if ((this.SelectMemberArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectMemberArrayCompleted(this, new SelectMemberArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectTGLeaveArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectTGLeaveArrayCount(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom) {
            // Both dates go through the same Kind-dependent formatting as dtMinLastUpdate
            // elsewhere. Set their Kind the same way as the server's comparison basis.
            object[] results = this.Invoke("SelectTGLeaveArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom});
            // The count is unboxed from results[0]. A value the serializer could not read as int
            // fails here rather than coming back as zero.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectTGLeaveArrayCount(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectTGLeaveArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom}, callback, asyncState);
        }
        
        public int EndSelectTGLeaveArrayCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        public void SelectTGLeaveArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom) {
            this.SelectTGLeaveArrayCountAsync(sid, dtMinLastUpdate, leaveFrom, null);
        }

        public void SelectTGLeaveArrayCountAsync(ulong sid, System.DateTime dtMinLastUpdate, System.DateTime leaveFrom, object userState) {
            if ((this.SelectTGLeaveArrayCountOperationCompleted == null)) {
                this.SelectTGLeaveArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectTGLeaveArrayCountOperationCompleted);
            }
            this.InvokeAsync("SelectTGLeaveArrayCount", new object[] {
                        sid,
                        dtMinLastUpdate,
                        leaveFrom}, this.SelectTGLeaveArrayCountOperationCompleted, userState);
        }
        
        private void OnSelectTGLeaveArrayCountOperationCompleted(object arg) {
            if ((this.SelectTGLeaveArrayCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectTGLeaveArrayCountCompleted(this, new SelectTGLeaveArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// InsertCardImage takes ten arguments. Keep the three parameter lists and the three arrays
        /// in the same order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCardImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertCardImage(ulong sid, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName) {
            // dataSource is an enum. The XML serializer writes it by member name, so renaming an
            // EDataSource member changes the value on the wire even when its number stays the
            // same.
            object[] results = this.Invoke("InsertCardImage", new object[] {
                        sid,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        agencyLog,
                        siteDriver,
                        dataSourceName});
            // The returned int is unboxed. Its meaning is defined by the service, not by this
            // proxy.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertCardImage(ulong sid, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertCardImage", new object[] {
                        sid,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        agencyLog,
                        siteDriver,
                        dataSourceName}, callback, asyncState);
        }
        
        public int EndInsertCardImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void InsertCardImageAsync(ulong sid, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName) {
            this.InsertCardImageAsync(sid, imageData, memCode, clientVersion, dataSource, siteUser, dtLastRead, agencyLog, siteDriver, dataSourceName, null);
        }
        
        public void InsertCardImageAsync(ulong sid, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName, object userState) {
            if ((this.InsertCardImageOperationCompleted == null)) {
                this.InsertCardImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertCardImageOperationCompleted);
            }
            // imageData and agencyLog are serialized when the request is sent. Changing them
            // before the call completes is not protected against here.
            this.InvokeAsync("InsertCardImage", new object[] {
                        sid,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        agencyLog,
                        siteDriver,
                        dataSourceName}, this.InsertCardImageOperationCompleted, userState);
        }
        
        private void OnInsertCardImageOperationCompleted(object arg) {
            if ((this.InsertCardImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertCardImageCompleted(this, new InsertCardImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardIssue SelectCardIssue(ulong sid, int rrid) {
            // rrid is sent as given, with no range check on this side.
            object[] results = this.Invoke("SelectCardIssue", new object[] {
                        sid,
                        rrid});
            return ((TGCardIssue)(results[0]));
        }
        
        public System.IAsyncResult BeginSelectCardIssue(ulong sid, int rrid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectCardIssue", new object[] {
                        sid,
                        rrid}, callback, asyncState);
        }
        
        public TGCardIssue EndSelectCardIssue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCardIssue)(results[0]));
        }
        
        public void SelectCardIssueAsync(ulong sid, int rrid) {
            this.SelectCardIssueAsync(sid, rrid, null);
        }
        
        public void SelectCardIssueAsync(ulong sid, int rrid, object userState) {
            if ((this.SelectCardIssueOperationCompleted == null)) {
                this.SelectCardIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueOperationCompleted);
            }
            this.InvokeAsync("SelectCardIssue", new object[] {
                        sid,
                        rrid}, this.SelectCardIssueOperationCompleted, userState);
        }
        
        private void OnSelectCardIssueOperationCompleted(object arg) {
            if ((this.SelectCardIssueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectCardIssueCompleted(this, new SelectCardIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCompanyRegInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMCompanyRegistryInfo GetCompanyRegInfo(ulong sid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> dictUpdated, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> companyRegUpdated) {
            object[] results = this.Invoke("GetCompanyRegInfo", new object[] {
                        sid,
                        dictUpdated,
                        companyRegUpdated});
            // Either date may be null. The request then carries an explicit nil element for it.
            return ((WMCompanyRegistryInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCompanyRegInfo(ulong sid, System.Nullable<System.DateTime> dictUpdated, System.Nullable<System.DateTime> companyRegUpdated, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompanyRegInfo", new object[] {
                        sid,
                        dictUpdated,
                        companyRegUpdated}, callback, asyncState);
        }
        
        public WMCompanyRegistryInfo EndGetCompanyRegInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMCompanyRegistryInfo)(results[0]));
        }
        
        public void GetCompanyRegInfoAsync(ulong sid, System.Nullable<System.DateTime> dictUpdated, System.Nullable<System.DateTime> companyRegUpdated) {
            this.GetCompanyRegInfoAsync(sid, dictUpdated, companyRegUpdated, null);
        }
        
        public void GetCompanyRegInfoAsync(ulong sid, System.Nullable<System.DateTime> dictUpdated, System.Nullable<System.DateTime> companyRegUpdated, object userState) {
            if ((this.GetCompanyRegInfoOperationCompleted == null)) {
                this.GetCompanyRegInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyRegInfoOperationCompleted);
            }
            this.InvokeAsync("GetCompanyRegInfo", new object[] {
                        sid,
                        dictUpdated,
                        companyRegUpdated}, this.GetCompanyRegInfoOperationCompleted, userState);
        }
        
        private void OnGetCompanyRegInfoOperationCompleted(object arg) {
            if ((this.GetCompanyRegInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompanyRegInfoCompleted(this, new GetCompanyRegInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectWorkerOptsArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WMWorkerOpts[] SelectWorkerOptsArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            // domains and serviceTypes are serialized element by element in array order. Keep the
            // order of the other parameters the same as in this method's signature.
            object[] results = this.Invoke("SelectWorkerOptsArray", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset});
            return ((WMWorkerOpts[])(results[0]));
        }
        
        public System.IAsyncResult BeginSelectWorkerOptsArray(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectWorkerOptsArray", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, callback, asyncState);
        }
        
        public WMWorkerOpts[] EndSelectWorkerOptsArray(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WMWorkerOpts[])(results[0]));
        }
        
        public void SelectWorkerOptsArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset) {
            this.SelectWorkerOptsArrayAsync(sid, domains, serviceTypes, dtMinLastUpdate, limit, offset, null);
        }
        
        public void SelectWorkerOptsArrayAsync(ulong sid, string[] domains, string[] serviceTypes, System.DateTime dtMinLastUpdate, int limit, int offset, object userState) {
            if ((this.SelectWorkerOptsArrayOperationCompleted == null)) {
                this.SelectWorkerOptsArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectWorkerOptsArrayOperationCompleted);
            }
            this.InvokeAsync("SelectWorkerOptsArray", new object[] {
                        sid,
                        domains,
                        serviceTypes,
                        dtMinLastUpdate,
                        limit,
                        offset}, this.SelectWorkerOptsArrayOperationCompleted, userState);
        }
        
        private void OnSelectWorkerOptsArrayOperationCompleted(object arg) {
            if ((this.SelectWorkerOptsArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectWorkerOptsArrayCompleted(this, new SelectWorkerOptsArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertChartActivities", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertChartActivities(ulong sid, int memCode, long chartID, TGChartActivity[] activities, int siteUser, int[] infringements, TgAgencyLog[] agencyLog, int siteDriver) {
            // There is no return value, so the result array from Invoke is not read. The call
            // still blocks until the response arrives and throws on a fault.
            this.Invoke("InsertChartActivities", new object[] {
                        sid,
                        memCode,
                        chartID,
                        activities,
                        siteUser,
                        infringements,
                        agencyLog,
                        siteDriver});
        }
        
        public System.IAsyncResult BeginInsertChartActivities(ulong sid, int memCode, long chartID, TGChartActivity[] activities, int siteUser, int[] infringements, TgAgencyLog[] agencyLog, int siteDriver, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertChartActivities", new object[] {
                        sid,
                        memCode,
                        chartID,
                        activities,
                        siteUser,
                        infringements,
                        agencyLog,
                        siteDriver}, callback, asyncState);
        }
        
        /// <summary>
        /// Must still be called to finish the call and surface any exception, even though nothing
        /// is returned.
        /// </summary>
        public void EndInsertChartActivities(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void InsertChartActivitiesAsync(ulong sid, int memCode, long chartID, TGChartActivity[] activities, int siteUser, int[] infringements, TgAgencyLog[] agencyLog, int siteDriver) {
            this.InsertChartActivitiesAsync(sid, memCode, chartID, activities, siteUser, infringements, agencyLog, siteDriver, null);
        }
        
        public void InsertChartActivitiesAsync(ulong sid, int memCode, long chartID, TGChartActivity[] activities, int siteUser, int[] infringements, TgAgencyLog[] agencyLog, int siteDriver, object userState) {
            if ((this.InsertChartActivitiesOperationCompleted == null)) {
                this.InsertChartActivitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertChartActivitiesOperationCompleted);
            }
            this.InvokeAsync("InsertChartActivities", new object[] {
                        sid,
                        memCode,
                        chartID,
                        activities,
                        siteUser,
                        infringements,
                        agencyLog,
                        siteDriver}, this.InsertChartActivitiesOperationCompleted, userState);
        }
        
        private void OnInsertChartActivitiesOperationCompleted(object arg) {
            if ((this.InsertChartActivitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no return value, so the base AsyncCompletedEventArgs is used
                // and no Results are passed.
                this.InsertChartActivitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertChartAll", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long InsertChartAll(ulong sid, int memCode, TGChart newCard, TGChartFlags flags, TGChartCF cf, string clientVersion, EDataSource dataSource, string scannerCompCode, int siteUser, int siteDriver) {
            // newCard, flags and cf each map to one wrapper child element, in this position.
            // Moving one of them changes which element the server reads it from.
            object[] results = this.Invoke("InsertChartAll", new object[] {
                        sid,
                        memCode,
                        newCard,
                        flags,
                        cf,
                        clientVersion,
                        dataSource,
                        scannerCompCode,
                        siteUser,
                        siteDriver});
            // The long result is unboxed from results[0]. A null there would throw
            // NullReferenceException.
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginInsertChartAll(ulong sid, int memCode, TGChart newCard, TGChartFlags flags, TGChartCF cf, string clientVersion, EDataSource dataSource, string scannerCompCode, int siteUser, int siteDriver, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertChartAll", new object[] {
                        sid,
                        memCode,
                        newCard,
                        flags,
                        cf,
                        clientVersion,
                        dataSource,
                        scannerCompCode,
                        siteUser,
                        siteDriver}, callback, asyncState);
        }
        
        public long EndInsertChartAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        public void InsertChartAllAsync(ulong sid, int memCode, TGChart newCard, TGChartFlags flags, TGChartCF cf, string clientVersion, EDataSource dataSource, string scannerCompCode, int siteUser, int siteDriver) {
            this.InsertChartAllAsync(sid, memCode, newCard, flags, cf, clientVersion, dataSource, scannerCompCode, siteUser, siteDriver, null);
        }
        
        public void InsertChartAllAsync(ulong sid, int memCode, TGChart newCard, TGChartFlags flags, TGChartCF cf, string clientVersion, EDataSource dataSource, string scannerCompCode, int siteUser, int siteDriver, object userState) {
            if ((this.InsertChartAllOperationCompleted == null)) {
                this.InsertChartAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertChartAllOperationCompleted);
            }
            this.InvokeAsync("InsertChartAll", new object[] {
                        sid,
                        memCode,
                        newCard,
                        flags,
                        cf,
                        clientVersion,
                        dataSource,
                        scannerCompCode,
                        siteUser,
                        siteDriver}, this.InsertChartAllOperationCompleted, userState);
        }
        
        private void OnInsertChartAllOperationCompleted(object arg) {
            if ((this.InsertChartAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertChartAllCompleted(this, new InsertChartAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetServerStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServerStatus GetServerStatus() {
            // There are no parameters, but an empty wrapper element is still sent so the operation
            // can be matched by name.
            object[] results = this.Invoke("GetServerStatus", new object[0]);
            return ((ServerStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetServerStatus(System.AsyncCallback callback, object asyncState) {
            // The empty array must stay empty to match the parameterless signature of
            // GetServerStatus.
            return this.BeginInvoke("GetServerStatus", new object[0], callback, asyncState);
        }
        
        public ServerStatus EndGetServerStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerStatus)(results[0]));
        }
        
        public void GetServerStatusAsync() {
            this.GetServerStatusAsync(null);
        }
        
        /// <summary>
        /// A null userState cannot be used to cancel this call or to tell it apart from other
        /// GetServerStatusAsync calls.
        /// </summary>
        public void GetServerStatusAsync(object userState) {
            if ((this.GetServerStatusOperationCompleted == null)) {
                this.GetServerStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerStatusOperationCompleted);
            }
            this.InvokeAsync("GetServerStatus", new object[0], this.GetServerStatusOperationCompleted, userState);
        }
        
        private void OnGetServerStatusOperationCompleted(object arg) {
            if ((this.GetServerStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerStatusCompleted(this, new GetServerStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Authenticates with a password and company code rather than a session id. The eleven
        /// arguments must keep the signature's order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddClientExceptions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddClientExceptions(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level) {
            // level is an enum and is written by member name, so renaming an EExceptLevel member
            // changes what the server receives. Each string is sent as given, including null.
            this.Invoke("AddClientExceptions", new object[] {
                        password,
                        compCode,
                        site,
                        sMessage,
                        sTraceBack,
                        sVersion,
                        sIP,
                        sExceptionType,
                        sLocation,
                        clientID,
                        level});
        }
        
        /// <summary>
        /// No callback means nothing is notified when the call ends. EndAddClientExceptions must
        /// still be called to surface failures.
        /// </summary>
        public System.IAsyncResult BeginAddClientExceptions(string password, string compCode, int site, string sMessage, string sTraceBack, string sVersion, string sIP, string sExceptionType, string sLocation, int clientID, EExceptLevel level, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddClientExceptions", new object[] {
                        password,
                        compCode,
                        site,
                        sMessage,
                        sTraceBack,
                        sVersion,
                        sIP,
                        sExceptionType,
                        sLocation,
                        clientID,
                        level}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the call started by BeginAddClientExceptions. Without it, an
        /// error in reporting the client exception goes unseen.
        /// </summary>
        public void EndAddClientExceptions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
