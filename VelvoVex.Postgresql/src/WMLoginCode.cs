/*
 * Data record holding just a login code and its domain.
 */
using System.Xml.Serialization;
using System.Web.Services.Protocols;


namespace VelvoVex.Postgresql {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMLoginCode
	{
		
		public string login_code;
		
		public string domain;
		
		public WMLoginCode()
		{
		}
	}
}
