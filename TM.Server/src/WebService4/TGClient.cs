/*
 * Plain data record describing a client and its last session, held in public fields that
 * XmlSerializer maps under the type's declared XML namespace.
 */
using System;
using System.Xml.Serialization;

namespace TM.Server.WebService4
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TGClient
	{
		public int clientId;		
		public string compCode;		
		public System.DateTime created;		
		public System.DateTime lastSession;		
		public int memCode;		
		public string clientVersion;		
		public string osName;		
		public string osVersion;		
		public string ipAddress;		
		public string pcName;		
		public string descript;		
		public int tally;		
		public System.DateTime lastSync;
		public int unaditedChartCount;
		/// <summary>
		/// XmlSerializer needs this parameterless constructor; unset fields keep 0, null or
		/// DateTime.MinValue.
		/// </summary>
		public TGClient()
		{
		}
	}
}
