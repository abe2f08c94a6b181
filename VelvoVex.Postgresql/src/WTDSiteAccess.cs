/*
 * Data record granting a login, identified by login code, domain and member code, access to one
 * site of a company.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WTDSiteAccess
	{
		public string login_code;
		public string domain;
		public int mem_code;
		public string comp_code;
		public int site_no;
		public System.DateTime created;
		public WTDSiteAccess()
		{
		}
	}
}
