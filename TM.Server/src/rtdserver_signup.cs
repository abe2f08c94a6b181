/*
 * Calls the signup SOAP service with the same setup as the login client. The constructor points at
 * the signup URL, copies proxy, timeout and NTLM options from shared settings, and sets TLS 1.2
 * for the process. GetWebRequest can force HTTP/1.0 without keep-alive on each request. NewSignup
 * sends seventeen ordered strings and casts the first reply slot to newSignup, while
 * BeginNewSignup and EndNewSignup split the same call for asynchronous use.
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
    /// The binding name differs from the login client's, so the two classes map to separate
    /// bindings in the same urn:elritra namespace.
    /// </summary>
    [DebuggerStepThrough()]
    [WebServiceBinding(Namespace = "urn:elritra", Name="rtdserver_signupBinding")]
    public class rtdserver_signup : SoapHttpClientProtocol
    {
        /// <summary>
        /// Options are captured per instance at construction, and the closing TLS assignment
        /// changes the setting for every connection the process opens afterwards, including those
        /// of the login client.
        /// </summary>
        public rtdserver_signup()
        {
            this.Url = WebServerInfo.SignUpUrl;
            this.Proxy = TM.Settings.TMProxy.Proxy;       
            this.Timeout = TM.Settings.TMProxy.IctWebServiceTimeOut;
            // NTLM mode sends the current Windows identity and lets later requests reuse the
            // authenticated connection.
            if (TM.Settings.TMProxy.IctProxyNTLM) 
            {
                this.UseDefaultCredentials = true;
                this.UnsafeAuthenticatedConnectionSharing = true;
            }
            // Force .Net 4.0 to use TLS 1.2
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Called by the framework before every send, so toggling the keep-alive setting affects
        /// the next request of an existing instance.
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

        [SoapRpcMethod("urn:elritraNewSignup", RequestNamespace="urn:elritra", ResponseNamespace="urn:elritra")]
        [return: SoapElement("return")]
        public newSignup NewSignup(string servicecode, string servicecountry, string c_name, string s_name, string tel, string fax, string email, string pass, string compname, string add1, string add2, string add3, string town, string county, string pcode, string country, string language)        {
            // The seventeen values must keep the signature's order, because Invoke matches array
            // positions to message parts; swapping two adjacent strings would silently send each
            // under the other's name.
            object[] results = this.Invoke("NewSignup", new object[] {
                                                                    servicecode,
                                                                    servicecountry,
                                                                    c_name,
                                                                    s_name,
                                                                    tel,
                                                                    fax,
                                                                    email,
                                                                    pass,
                                                                    compname,
                                                                    add1,
                                                                    add2,
                                                                    add3,
                                                                    town,
                                                                    county,
                                                                    pcode,
                                                                    country,
                                                                    language
                                                                });
            // The result and desc fields are filled from the SOAP return element and handed back
            // as they are, leaving the caller to read them.
            return ((newSignup)(results[0]));
        }

        /// <summary>
        /// Takes the same arguments in the same order as NewSignup, followed by the callback and
        /// state object passed through to BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginNewSignup(string servicecode, string servicecountry, string c_name, string s_name, string tel, string fax, string email, string pass, string compname, string add1, string add2, string add3, string town, string county, string pcode, string country, string language, System.AsyncCallback callback, object asyncState)        {
            return this.BeginInvoke("NewSignup", new object[] {
                                                                    servicecode,
                                                                    servicecountry,
                                                                    c_name,
                                                                    s_name,
                                                                    tel,
                                                                    fax,
                                                                    email,
                                                                    pass,
                                                                    compname,
                                                                    add1,
                                                                    add2,
                                                                    add3,
                                                                    town,
                                                                    county,
                                                                    pcode,
                                                                    country,
                                                                    language}, callback, asyncState);
        }

        public newSignup EndNewSignup(System.IAsyncResult asyncResult) {
            // EndInvoke waits for completion and rethrows any fault raised by the call; it needs
            // the IAsyncResult returned by BeginNewSignup.
            object[] results = this.EndInvoke(asyncResult);
            return ((newSignup)(results[0]));
        }
    }
}
