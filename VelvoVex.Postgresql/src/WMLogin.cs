/*
 * Data record linking a login code and domain to a member code, with the epword value and creation
 * and update times.
 */
using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMLogin
	{
		
		public string login_code;
		
		public string domain;
		
		public string epword;
		
		public int mem_code;
		
		public System.DateTime creation_date;
		
		public System.DateTime last_update;
		
		public WMLogin()
		{
		}
	}
}
