/*
 * Calls the login SOAP service over HTTP. Each instance takes its URL, proxy, timeout and
 * credential options from shared settings when built, and forces TLS 1.2 for the whole process.
 * Every operation comes as a blocking method plus a Begin/End pair, and all of them hand an
 * ordered argument array to the base Invoke machinery. The reply is cast from the first slot of
 * the returned array. Before each send, GetWebRequest can downgrade the request to HTTP/1.0
 * without keep-alive.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

namespace TM.Server
{
    /// <summary>
    /// The debugger steps over these members, and the binding name and namespace tie the class to
    /// the service binding that the SoapRpcMethod actions below belong to.
    /// </summary>
    [DebuggerStepThrough()]
    [WebServiceBinding(Namespace = "urn:elritra", Name = "rtdserver_loginBinding")]
    public class rtdserver_login : SoapHttpClientProtocol
    {
        /// <summary>
        /// Settings are read once here, so a later change to the proxy, timeout or NTLM options
        /// only reaches clients built afterwards. The TLS assignment at the end is process-wide,
        /// replaces whatever protocols were enabled, and runs again on every construction.
        /// </summary>
        public rtdserver_login()
        {
            this.Url = WebServerInfo.LoginUrl;

            this.Proxy = TM.Settings.TMProxy.Proxy;
            // The base class treats Timeout as milliseconds per synchronous call.
            this.Timeout = TM.Settings.TMProxy.IctWebServiceTimeOut;
            if (TM.Settings.TMProxy.IctProxyNTLM) 
            {
                // With NTLM the current Windows identity is sent, and the next line lets one
                // authenticated connection be reused by later requests instead of authenticating
                // each one again.
                this.UseDefaultCredentials = true;
                this.UnsafeAuthenticatedConnectionSharing = true;
            }

            // Force .Net 4.0 to use TLS 1.2
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Runs for every request, sync or async, so the keep-alive setting is checked on each call
        /// rather than fixed at construction; the cast holds for the HttpWebRequest that http and
        /// https URLs produce.
        /// </summary>
        protected override WebRequest GetWebRequest (System.Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);

            if (TM.Settings.TMProxy.IctForceKeepAlive10) 
            {
                request.KeepAlive = false;
                request.ProtocolVersion = HttpVersion.Version10;
            }
            
            return request;
        }

        [SoapRpcMethod("urn:elritra#ValidateLogin", RequestNamespace = "urn:elritra", ResponseNamespace = "urn:elritra")]
        [return: SoapElement("return")]
        public login_return ValidateLogin(string login_code, string pass, string client_ip, string client_app, string client_app_version, string client_username)
        {
            // Arguments must stay in the method's parameter order, because Invoke maps array slots
            // by position onto the parts of the ValidateLogin message.
            object[] results = this.Invoke("ValidateLogin", new object[] {
                                                                    login_code,
                                                                    pass,
                                                                    client_ip,
                                                                    client_app,
                                                                    client_app_version,
                                                                    client_username
                                                                });
            // Slot 0 carries the SOAP return element, and the cast throws InvalidCastException if
            // the reply deserializes to another type.
            return ((login_return)(results[0]));
        }

        /// <summary>
        /// Starts the same call without blocking; the callback fires on completion, and
        /// EndValidateLogin must be given this IAsyncResult to get the reply.
        /// </summary>
        public System.IAsyncResult BeginValidateLogin(string login_code, string pass, string client_ip, string client_app, string client_app_version, string client_username, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ValidateLogin", new object[] {
                                                              login_code,
                                                              pass,
                                                              client_ip,
                                                              client_app,
                                                              client_app_version,
                                                              client_username}, callback, asyncState);
        }

        public login_return EndValidateLogin(System.IAsyncResult asyncResult)
        {
            // EndInvoke blocks until the reply arrives and rethrows any SOAP fault or transport
            // error from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((login_return)(results[0]));
        }

        [SoapRpcMethod("urn:elritra#ValidateSession", RequestNamespace = "urn:elritra", ResponseNamespace = "urn:elritra")]
        [return: SoapElement("return")]
        public bool ValidateSession(string sessid, string comp_code)
        {
            object[] results = this.Invoke("ValidateSession", new object[] {
                                                                    sessid,
                                                                    comp_code});
            // Unboxing to bool throws if the reply carries no value, so a missing result surfaces
            // as an exception rather than as false.
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginValidateSession(string sessid, string comp_code, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ValidateSession", new object[] {
                                                              sessid,
                                                              comp_code}, callback, asyncState);
        }

        public bool EndValidateSession(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        [SoapRpcMethod("urn:elritra#LatestAppVersion", RequestNamespace = "urn:elritra", ResponseNamespace = "urn:elritra")]
        [return: SoapElement("return")]
        public LatestApplication LatestAppVersion()
        {
            object[] results = this.Invoke("LatestAppVersion", new object[0]);
            return ((LatestApplication)(results[0]));
        }

        public System.IAsyncResult BeginLatestAppVersion(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("LatestAppVersion", new object[0], callback, asyncState);
        }

        public LatestApplication EndLatestAppVersion(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((LatestApplication)(results[0]));
        }

        [SoapRpcMethod("urn:elritra#remindPassword", RequestNamespace="urn:elritra", ResponseNamespace="urn:elritra")]
        [return: SoapElement("return")]
        public long remindPassword(string email, string servicecode, string countrycode)             {
            object[] results = this.Invoke("remindPassword", new object[] {
                                                                    email,
                                                                    servicecode,
                                                                    countrycode
                                                                 });
            return ((long)(results[0]));
        }

        public System.IAsyncResult BeginremindPassword(string email, string servicecode, string countrycode, System.AsyncCallback callback, object asyncState)             {
            return this.BeginInvoke("remindPassword", new object[] {
                                                                    email,
                                                                    servicecode,
                                                                    countrycode
                                                                 }, callback, asyncState);
        }
        
        public long EndremindPassword(System.IAsyncResult asyncResult)             {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
    }
}
