/*
 * Data record describing a client session: client version, operating system, IP address and
 * machine name, sync pass and fail counts, user, volume serial, time zone, server name and a
 * multi-company flag. It has no DateTime fields, so it needs no System import.
 */
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TSessionDetail {
			
		public string clientVersion;		
		public string os_name;
		public string os_version;
		public string ip_address;
		public string pc_name;
		public string descript;
		public int sync_pass;
		public int sync_fail;
		public int client_id;
		public int memCodeUser;
		public string volumeSerialNumber;
		public string timezone;
		public string pg_server;
		public bool multi_company;
		public TSessionDetail(){
		}
	}
}
