/*
 * Data record tying a member code to a type code within a service type, with an update time.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMMemberTypeLnk
	{
		public int lnk_id;
		public string service_type;
		public string type_code;		
		public int mem_code;		
		public System.DateTime last_update;
		public WMMemberTypeLnk()
		{
		}
	}
}
