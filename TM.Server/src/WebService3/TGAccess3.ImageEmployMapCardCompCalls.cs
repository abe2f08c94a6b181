/*
 * Client-side SOAP proxy calls for uploading tachograph-style images (VU and card), storing and
 * reading employment maps, fetching one card image, and reading card component and card issue
 * records in counted, paged form. Each remote operation is exposed in up to four shapes: a
 * blocking call through Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and an
 * event-based Async pair over InvokeAsync. The event-based path lazily creates one
 * SendOrPostCallback per operation, stores it in an instance field, and passes it to InvokeAsync.
 * When the call finishes, an On…OperationCompleted method wraps the raw InvokeCompletedEventArgs
 * in a typed args object and passes it to the matching handler field. Every call sends sid and
 * hash first, followed by the operation's own arguments in the order the server method declares
 * them.
 */
namespace TM.Server.WebService3 {
    using TM.Server.WebService4;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using VelvoVex.Data;
    
    
    public partial class TGAccess3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void InsertVUTGMAsync(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName, object userState) {
            // The callback field starts out null and is filled on the first asynchronous call, so
            // later calls on the same proxy reuse the same delegate instead of allocating a new
            // one.
            if ((this.InsertVUTGMOperationCompleted == null)) {
                // The delegate points at OnInsertVUTGMOperationCompleted, which turns the untyped
                // completion argument into InsertVUTGMCompletedEventArgs for whoever listens.
                this.InsertVUTGMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertVUTGMOperationCompleted);
            }
            // InvokeAsync returns immediately. The base class posts the completion callback
            // through the synchronization context captured at this call, so on a UI thread the
            // handler runs back on that thread. A non-null userState that is still in use by a
            // pending call is rejected, so concurrent calls each need their own token or null.
            this.InvokeAsync("InsertVUTGM", new object[] {
                        sid,
                        hash,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName}, this.InsertVUTGMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an InsertVUTGM call started by InsertVUTGMAsync finishes, whether it
        /// succeeded, failed or was cancelled. arg is always the InvokeCompletedEventArgs that the
        /// base class supplies for InvokeAsync.
        /// </summary>
        private void OnInsertVUTGMOperationCompleted(object arg) {
            if ((this.insertVUTGMCompletedHandler != null)) {
                // The cast is valid only because this method is reached solely through the
                // callback registered in InsertVUTGMAsync, which InvokeAsync always invokes with
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as they are, so a failed call
                // reaches the handler with Error set rather than as an exception thrown here.
                this.insertVUTGMCompletedHandler(this, new InsertVUTGMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertVUImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertVUImage(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName) {
            // The string names the proxy method whose SoapDocumentMethod attribute supplies the
            // action and namespaces. The object array is serialized positionally, so its order
            // must match the parameter order in the method signature: siteUser comes before
            // dtLastRead, and siteVehicle comes after it.
            object[] results = this.Invoke("InsertVUImage", new object[] {
                        sid,
                        hash,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        siteVehicle,
                        dataSourceName});
            // results holds one entry per return or out value. Here that is just the int result. A
            // returned 42 arrives as a boxed int and is unboxed to 42. If results[0] were null,
            // unboxing would throw NullReferenceException.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertVUImage(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // Starts the same InsertVUImage request without blocking. The returned IAsyncResult
            // must later be passed to EndInsertVUImage to obtain the int result or the exception.
            return this.BeginInvoke("InsertVUImage", new object[] {
                        sid,
                        hash,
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
            // EndInvoke blocks until the request started by BeginInsertVUImage completes, and
            // rethrows any SOAP or transport failure here, not in BeginInsertVUImage.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertVUImageAsync(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName) {
            // Passes null userState, which leaves the caller no per-call token for telling
            // overlapping InsertVUImage completions apart in the handler.
            this.InsertVUImageAsync(sid, hash, imageData, serialNo, clientVersion, dataSource, siteUser, dtLastRead, siteVehicle, dataSourceName, null);
        }
        
        /// <remarks/>
        public void InsertVUImageAsync(ulong sid, string hash, TGImage imageData, string serialNo, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, int siteVehicle, string dataSourceName, object userState) {
            // Lazily creates the completion delegate the same way as InsertVUTGMAsync. The field
            // is per operation, so InsertVUImage and InsertVUTGM completions never share a
            // callback.
            if ((this.InsertVUImageOperationCompleted == null)) {
                this.InsertVUImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertVUImageOperationCompleted);
            }
            // The argument list matches the synchronous InsertVUImage exactly, with ten values and
            // userState kept separate. Changing the order in one overload but not the others would
            // send mismatched fields for only some call styles.
            this.InvokeAsync("InsertVUImage", new object[] {
                        sid,
                        hash,
                        imageData,
                        serialNo,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        siteVehicle,
                        dataSourceName}, this.InsertVUImageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the completion of InsertVUImageAsync to insertVUImageCompletedHandler. With no
        /// handler assigned, the int result and any error are dropped.
        /// </summary>
        private void OnInsertVUImageOperationCompleted(object arg) {
            if ((this.insertVUImageCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // InsertVUImageCompletedEventArgs receives the raw Results array, so reading its
                // result after a failed or cancelled call depends on how that class treats a set
                // Error.
                this.insertVUImageCompletedHandler(this, new InsertVUImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCardTGM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertCardTGM(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName) {
            // InsertCardTGM is keyed by memCode rather than serialNo and carries a single site
            // value. Position four of the array is therefore an int, where the VU operations send
            // a string.
            object[] results = this.Invoke("InsertCardTGM", new object[] {
                        sid,
                        hash,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName});
            // Unboxes the single int return value the same way InsertVUImage does. A response
            // whose return element is not an int would fail here with InvalidCastException.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertCardTGM(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // Begin form of InsertCardTGM. callback runs when the request ends, and asyncState is
            // returned in IAsyncResult.AsyncState for the caller's own bookkeeping.
            return this.BeginInvoke("InsertCardTGM", new object[] {
                        sid,
                        hash,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndInsertCardTGM(System.IAsyncResult asyncResult) {
            // Completes a BeginInsertCardTGM call. Passing an IAsyncResult from a different
            // operation's Begin method pairs the wrong request with this cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertCardTGMAsync(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName) {
            // Convenience overload that forwards every argument unchanged and adds a null
            // userState.
            this.InsertCardTGMAsync(sid, hash, imageData, memCode, clientVersion, dataSource, site, dtLastRead, dataSourceName, null);
        }
        
        /// <remarks/>
        public void InsertCardTGMAsync(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int site, System.DateTime dtLastRead, string dataSourceName, object userState) {
            // Same lazy setup as the other Async methods. The delegate is created once per proxy
            // instance and kept in InsertCardTGMOperationCompleted.
            if ((this.InsertCardTGMOperationCompleted == null)) {
                this.InsertCardTGMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertCardTGMOperationCompleted);
            }
            // Sends the same nine values as the synchronous InsertCardTGM, in the same order, so
            // the server sees identical input whichever call style is used.
            this.InvokeAsync("InsertCardTGM", new object[] {
                        sid,
                        hash,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        site,
                        dtLastRead,
                        dataSourceName}, this.InsertCardTGMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for InsertCardTGMAsync. It forwards only when
        /// insertCardTGMCompletedHandler has been assigned.
        /// </summary>
        private void OnInsertCardTGMOperationCompleted(object arg) {
            if ((this.insertCardTGMCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds InsertCardTGMCompletedEventArgs from the four pieces of the base args.
                // UserState lets the handler match this completion to the token given to
                // InsertCardTGMAsync.
                this.insertCardTGMCompletedHandler(this, new InsertCardTGMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCardImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InsertCardImage(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName) {
            // InsertCardImage is the widest call in this set: eleven values, adding the
            // TgAgencyLog array and siteDriver to the card upload. agencyLog is sent as given, so
            // an empty array and null may serialize differently.
            object[] results = this.Invoke("InsertCardImage", new object[] {
                        sid,
                        hash,
                        imageData,
                        memCode,
                        clientVersion,
                        dataSource,
                        siteUser,
                        dtLastRead,
                        agencyLog,
                        siteDriver,
                        dataSourceName});
            // Returns the single int from the response. As in the other insert calls, any meaning
            // of its value is decided by the server.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertCardImage(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName, System.AsyncCallback callback, object asyncState) {
            // Begin form of InsertCardImage, with the same eleven values in the same order.
            // callback and asyncState are the two trailing parameters and are not sent to the
            // server.
            return this.BeginInvoke("InsertCardImage", new object[] {
                        sid,
                        hash,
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
        
        /// <remarks/>
        public int EndInsertCardImage(System.IAsyncResult asyncResult) {
            // Blocks until the matching BeginInsertCardImage request finishes, then rethrows its
            // failure or yields the response values.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertCardImageAsync(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName) {
            // Forwards to the userState overload with null, so completions of this call cannot be
            // distinguished by token.
            this.InsertCardImageAsync(sid, hash, imageData, memCode, clientVersion, dataSource, siteUser, dtLastRead, agencyLog, siteDriver, dataSourceName, null);
        }
        
        /// <remarks/>
        public void InsertCardImageAsync(ulong sid, string hash, TGImage imageData, int memCode, string clientVersion, EDataSource dataSource, int siteUser, System.DateTime dtLastRead, TgAgencyLog[] agencyLog, int siteDriver, string dataSourceName, object userState) {
            // Creates InsertCardImageOperationCompleted the first time it is needed. Later calls
            // from this proxy reuse it.
            if ((this.InsertCardImageOperationCompleted == null)) {
                this.InsertCardImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertCardImageOperationCompleted);
            }
            // Issues InsertCardImage without blocking. agencyLog is placed before siteDriver here,
            // exactly as in the synchronous and Begin forms.
            this.InvokeAsync("InsertCardImage", new object[] {
                        sid,
                        hash,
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
            // When insertCardImageCompletedHandler is null, the outcome of the upload, including Error, is not reported
            // anywhere.
            if ((this.insertCardImageCompletedHandler != null)) {
                // The cast relies on this method being reached only through the callback
                // registered in InsertCardImageAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertCardImageCompletedHandler(this, new InsertCardImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertEmployMap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertEmployMap(ulong sid, string hash, TEmploymentMap map) {
            // The void operation still goes through Invoke, which throws on a SOAP fault. The
            // returned array is ignored because there is no return value to read.
            this.Invoke("InsertEmployMap", new object[] {
                        sid,
                        hash,
                        map});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertEmployMap(ulong sid, string hash, TEmploymentMap map, System.AsyncCallback callback, object asyncState) {
            // Begin form of InsertEmployMap. The later EndInsertEmployMap call is still needed,
            // because it is where any failure surfaces.
            return this.BeginInvoke("InsertEmployMap", new object[] {
                        sid,
                        hash,
                        map}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInsertEmployMap(System.IAsyncResult asyncResult) {
            // EndInvoke is called only for its blocking and rethrow behaviour. There is no result
            // to cast.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InsertEmployMapAsync(ulong sid, string hash, TEmploymentMap map) {
            // Forwards with a null userState.
            this.InsertEmployMapAsync(sid, hash, map, null);
        }
        
        /// <remarks/>
        public void InsertEmployMapAsync(ulong sid, string hash, TEmploymentMap map, object userState) {
            // Lazy, per-instance creation of the InsertEmployMap completion delegate, following
            // the same pattern as the other operations.
            if ((this.InsertEmployMapOperationCompleted == null)) {
                this.InsertEmployMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertEmployMapOperationCompleted);
            }
            // Sends only sid, hash and the TEmploymentMap object, which is serialized as a whole.
            this.InvokeAsync("InsertEmployMap", new object[] {
                        sid,
                        hash,
                        map}, this.InsertEmployMapOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for InsertEmployMapAsync. With no handler set, a failed insert goes
        /// unreported.
        /// </summary>
        private void OnInsertEmployMapOperationCompleted(object arg) {
            if ((this.insertEmployMapCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void call has no Results to carry, so the plain AsyncCompletedEventArgs is
                // used instead of a typed subclass. The handler learns only Error, Cancelled and
                // UserState.
                this.insertEmployMapCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectEmployMap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TEmploymentMap SelectEmployMap(ulong sid, string hash, int memCode, System.DateTime dtFrom, System.DateTime dtTo) {
            // Reads an employment map for one memCode over the dtFrom to dtTo range. The two
            // DateTime values travel in that order, so swapping them changes the range the server
            // receives.
            object[] results = this.Invoke("SelectEmployMap", new object[] {
                        sid,
                        hash,
                        memCode,
                        dtFrom,
                        dtTo});
            // A cast to a reference type, so a null results[0] yields a null map instead of
            // throwing. Callers must allow for null.
            return ((TEmploymentMap)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectEmployMap(ulong sid, string hash, int memCode, System.DateTime dtFrom, System.DateTime dtTo, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectEmployMap, carrying the same five values.
            return this.BeginInvoke("SelectEmployMap", new object[] {
                        sid,
                        hash,
                        memCode,
                        dtFrom,
                        dtTo}, callback, asyncState);
        }
        
        /// <remarks/>
        public TEmploymentMap EndSelectEmployMap(System.IAsyncResult asyncResult) {
            // Completes a BeginSelectEmployMap call and casts the single returned object to
            // TEmploymentMap.
            object[] results = this.EndInvoke(asyncResult);
            return ((TEmploymentMap)(results[0]));
        }
        
        /// <remarks/>
        public void SelectEmployMapAsync(ulong sid, string hash, int memCode, System.DateTime dtFrom, System.DateTime dtTo) {
            // Forwards with a null userState.
            this.SelectEmployMapAsync(sid, hash, memCode, dtFrom, dtTo, null);
        }
        
        /// <remarks/>
        public void SelectEmployMapAsync(ulong sid, string hash, int memCode, System.DateTime dtFrom, System.DateTime dtTo, object userState) {
            // Lazy, per-instance creation of the SelectEmployMap completion delegate.
            if ((this.SelectEmployMapOperationCompleted == null)) {
                this.SelectEmployMapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectEmployMapOperationCompleted);
            }
            // Sends the same five values as the synchronous SelectEmployMap. The map comes back
            // later inside SelectEmployMapCompletedEventArgs, not from this call.
            this.InvokeAsync("SelectEmployMap", new object[] {
                        sid,
                        hash,
                        memCode,
                        dtFrom,
                        dtTo}, this.SelectEmployMapOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for SelectEmployMapAsync. It forwards only when
        /// selectEmployMapCompletedHandler has been assigned.
        /// </summary>
        private void OnSelectEmployMapOperationCompleted(object arg) {
            if ((this.selectEmployMapCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is handed over for SelectEmployMapCompletedEventArgs to
                // expose the map.
                this.selectEmployMapCompletedHandler(this, new SelectEmployMapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardImage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGImage SelectCardImage(ulong sid, string hash, int recID) {
            // Fetches one image by recID. Only three values are sent, with recID after the sid and
            // hash pair.
            object[] results = this.Invoke("SelectCardImage", new object[] {
                        sid,
                        hash,
                        recID});
            // Reference cast, so a null entry becomes a null TGImage without an exception.
            return ((TGImage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardImage(ulong sid, string hash, int recID, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCardImage.
            return this.BeginInvoke("SelectCardImage", new object[] {
                        sid,
                        hash,
                        recID}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGImage EndSelectCardImage(System.IAsyncResult asyncResult) {
            // Completes a BeginSelectCardImage call and returns the image, or rethrows the
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGImage)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardImageAsync(ulong sid, string hash, int recID) {
            // Forwards with a null userState.
            this.SelectCardImageAsync(sid, hash, recID, null);
        }
        
        /// <remarks/>
        public void SelectCardImageAsync(ulong sid, string hash, int recID, object userState) {
            // Lazy, per-instance creation of the SelectCardImage completion delegate.
            if ((this.SelectCardImageOperationCompleted == null)) {
                this.SelectCardImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardImageOperationCompleted);
            }
            // The image is delivered to selectCardImageCompletedHandler through
            // SelectCardImageCompletedEventArgs, not returned here.
            this.InvokeAsync("SelectCardImage", new object[] {
                        sid,
                        hash,
                        recID}, this.SelectCardImageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for SelectCardImageAsync. It forwards only when
        /// selectCardImageCompletedHandler has been assigned.
        /// </summary>
        private void OnSelectCardImageOperationCompleted(object arg) {
            if ((this.selectCardImageCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results, Error, Cancelled and UserState unchanged to the typed args.
                this.selectCardImageCompletedHandler(this, new SelectCardImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardCompArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCardCompArrayCount(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo) {
            // Count query that takes the same cardLastUpdate, memCode and siteNo filter as
            // SelectCardCompArray and SelectCardCompList, minus start and length. A caller can
            // read the total first and then request windows with matching filter values.
            object[] results = this.Invoke("SelectCardCompArrayCount", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo});
            // Unboxes the int count. As elsewhere, a null entry would throw on unboxing.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardCompArrayCount(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCardCompArrayCount, with the filter values in the same order as
            // the synchronous call.
            return this.BeginInvoke("SelectCardCompArrayCount", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectCardCompArrayCount(System.IAsyncResult asyncResult) {
            // Completes a BeginSelectCardCompArrayCount call and unboxes the count.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardCompArrayCountAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo) {
            // Forwards with a null userState.
            this.SelectCardCompArrayCountAsync(sid, hash, cardLastUpdate, memCode, siteNo, null);
        }
        
        /// <remarks/>
        public void SelectCardCompArrayCountAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, object userState) {
            // Lazy, per-instance creation of the count operation's completion delegate.
            if ((this.SelectCardCompArrayCountOperationCompleted == null)) {
                this.SelectCardCompArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompArrayCountOperationCompleted);
            }
            // Sends the three filter values after sid and hash, matching the synchronous
            // signature.
            this.InvokeAsync("SelectCardCompArrayCount", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo}, this.SelectCardCompArrayCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for SelectCardCompArrayCountAsync. It forwards only when
        /// selectCardCompArrayCountCompletedHandler has been assigned.
        /// </summary>
        private void OnSelectCardCompArrayCountOperationCompleted(object arg) {
            if ((this.selectCardCompArrayCountCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The count is carried inside Results, which
                // SelectCardCompArrayCountCompletedEventArgs exposes to the handler.
                this.selectCardCompArrayCountCompletedHandler(this, new SelectCardCompArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardCompArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardCompCollection SelectCardCompArray(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // Paged read that adds start and length after the filter values. How start is counted
            // and how far length may go are decided by the server. This code only passes them
            // through.
            object[] results = this.Invoke("SelectCardCompArray", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length});
            // Reference cast to TGCardCompCollection. A null entry yields a null collection.
            return ((TGCardCompCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardCompArray(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCardCompArray, with start and length kept after siteNo.
            return this.BeginInvoke("SelectCardCompArray", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public TGCardCompCollection EndSelectCardCompArray(System.IAsyncResult asyncResult) {
            // Completes a BeginSelectCardCompArray call and casts the returned collection.
            object[] results = this.EndInvoke(asyncResult);
            return ((TGCardCompCollection)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardCompArrayAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // Forwards with a null userState.
            this.SelectCardCompArrayAsync(sid, hash, cardLastUpdate, memCode, siteNo, start, length, null);
        }
        
        /// <remarks/>
        public void SelectCardCompArrayAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, object userState) {
            // Lazy, per-instance creation of the SelectCardCompArray completion delegate.
            if ((this.SelectCardCompArrayOperationCompleted == null)) {
                this.SelectCardCompArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompArrayOperationCompleted);
            }
            // Sends the same seven values as the synchronous call. The page arrives through
            // SelectCardCompArrayCompletedEventArgs.
            this.InvokeAsync("SelectCardCompArray", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectCardCompArrayOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for SelectCardCompArrayAsync. It forwards only when
        /// selectCardCompArrayCompletedHandler has been assigned.
        /// </summary>
        private void OnSelectCardCompArrayOperationCompleted(object arg) {
            if ((this.selectCardCompArrayCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results, Error, Cancelled and UserState unchanged to the typed args.
                this.selectCardCompArrayCompletedHandler(this, new SelectCardCompArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardCompList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] SelectCardCompList(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // Takes exactly the same seven values as SelectCardCompArray but returns a string
            // array instead of a TGCardCompCollection. Both accept start and length in the same
            // positions.
            object[] results = this.Invoke("SelectCardCompList", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length});
            // Reference cast to string[]. A null entry yields null rather than an empty array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardCompList(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCardCompList.
            return this.BeginInvoke("SelectCardCompList", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndSelectCardCompList(System.IAsyncResult asyncResult) {
            // Completes a BeginSelectCardCompList call and casts the returned array.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardCompListAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length) {
            // Forwards with a null userState.
            this.SelectCardCompListAsync(sid, hash, cardLastUpdate, memCode, siteNo, start, length, null);
        }
        
        /// <remarks/>
        public void SelectCardCompListAsync(ulong sid, string hash, System.DateTime cardLastUpdate, int memCode, int siteNo, int start, int length, object userState) {
            // Lazy, per-instance creation of the SelectCardCompList completion delegate.
            if ((this.SelectCardCompListOperationCompleted == null)) {
                this.SelectCardCompListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardCompListOperationCompleted);
            }
            // Sends the same seven values as the synchronous SelectCardCompList.
            this.InvokeAsync("SelectCardCompList", new object[] {
                        sid,
                        hash,
                        cardLastUpdate,
                        memCode,
                        siteNo,
                        start,
                        length}, this.SelectCardCompListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for SelectCardCompListAsync. It forwards only when
        /// selectCardCompListCompletedHandler has been assigned.
        /// </summary>
        private void OnSelectCardCompListOperationCompleted(object arg) {
            if ((this.selectCardCompListCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string array reaches the handler through
                // SelectCardCompListCompletedEventArgs, built from the raw Results.
                this.selectCardCompListCompletedHandler(this, new SelectCardCompListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssueArrayCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SelectCardIssueArrayCount(ulong sid, string hash, int rridMin, int siteNo, System.DateTime cardLastUpdate) {
            // Count query for card issues. Its filter is rridMin and siteNo followed by
            // cardLastUpdate, an order different from the card component queries, where
            // cardLastUpdate comes first.
            object[] results = this.Invoke("SelectCardIssueArrayCount", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        cardLastUpdate});
            // Unboxes the int count returned by the server.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssueArrayCount(ulong sid, string hash, int rridMin, int siteNo, System.DateTime cardLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCardIssueArrayCount, with cardLastUpdate last as in the
            // synchronous call.
            return this.BeginInvoke("SelectCardIssueArrayCount", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        cardLastUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSelectCardIssueArrayCount(System.IAsyncResult asyncResult) {
            // Completes a BeginSelectCardIssueArrayCount call and unboxes the count.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SelectCardIssueArrayCountAsync(ulong sid, string hash, int rridMin, int siteNo, System.DateTime cardLastUpdate) {
            // Forwards with a null userState.
            this.SelectCardIssueArrayCountAsync(sid, hash, rridMin, siteNo, cardLastUpdate, null);
        }
        
        /// <remarks/>
        public void SelectCardIssueArrayCountAsync(ulong sid, string hash, int rridMin, int siteNo, System.DateTime cardLastUpdate, object userState) {
            // Lazy, per-instance creation of the card issue count completion delegate.
            if ((this.SelectCardIssueArrayCountOperationCompleted == null)) {
                this.SelectCardIssueArrayCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectCardIssueArrayCountOperationCompleted);
            }
            // Sends rridMin, siteNo and cardLastUpdate in the same order as the synchronous count
            // call.
            this.InvokeAsync("SelectCardIssueArrayCount", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        cardLastUpdate}, this.SelectCardIssueArrayCountOperationCompleted, userState);
        }
        
        private void OnSelectCardIssueArrayCountOperationCompleted(object arg) {
            // If selectCardIssueArrayCountCompletedHandler is null the count and any Error are discarded.
            if ((this.selectCardIssueArrayCountCompletedHandler != null)) {
                // The cast is valid because only the callback registered in
                // SelectCardIssueArrayCountAsync leads here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.selectCardIssueArrayCountCompletedHandler(this, new SelectCardIssueArrayCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SelectCardIssueArray", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TGCardIssueCollection SelectCardIssueArray(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate) {
            // Paged read matching SelectCardIssueArrayCount's filter. Here start and length come
            // between siteNo and cardLastUpdate, so cardLastUpdate is the last value in the array
            // rather than the third.
            object[] results = this.Invoke("SelectCardIssueArray", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate});
            // Reference cast to TGCardIssueCollection. A null entry yields a null collection.
            return ((TGCardIssueCollection)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectCardIssueArray(ulong sid, string hash, int rridMin, int siteNo, int start, int length, System.DateTime cardLastUpdate, System.AsyncCallback callback, object asyncState) {
            // Begin form of SelectCardIssueArray. It keeps start and length before cardLastUpdate,
            // exactly as in the synchronous signature, so the positional serialization lines up.
            return this.BeginInvoke("SelectCardIssueArray", new object[] {
                        sid,
                        hash,
                        rridMin,
                        siteNo,
                        start,
                        length,
                        cardLastUpdate}, callback, asyncState);
        }
    }
}
