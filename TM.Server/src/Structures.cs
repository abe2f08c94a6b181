/*
 * Holds the SOAP-encoded reply types that the login and signup clients cast their results into.
 * Field names double as wire element names, so renaming one breaks deserialization.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace TM.Server
{
    [SoapType("LatestApplication", "urn:elritra")]
    public class LatestApplication
    {

        public string Version;

        public string Url;
    }

    [SoapType("login_return", "urn:elritra")]
    public class login_return
    {

        public string comp_code;

        public string session_id;
    }

    [SoapType("newSignup", "urn:elritra")]
    public class newSignup
    {

        public long result;

        public string desc;
    }
}
