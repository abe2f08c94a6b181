/*
 * Composite record grouping a member, its type link, login, worker options and site access list;
 * XmlSerializer nests each part and leaves out parts that are null.
 */
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMUser
	{
		public WMMember member;
		public WMMemberTypeLnk memberType;
		public WMLogin login;
		public WMWorkerOpts workerOpts;
		public WTDSiteAccess[] siteAccessList;
		public WMUser()
		{
		}
	}
}
