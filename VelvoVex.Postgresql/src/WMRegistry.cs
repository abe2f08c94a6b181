/*
 * Data record for one named value, keyed by keyName and serverName, with the time it was last
 * updated.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMRegistry
	{
		
		public string keyName;
		public string serverName;
		public string regValue;
		public System.DateTime lastUpdate;
		public WMRegistry()
		{
		}
	}
}
