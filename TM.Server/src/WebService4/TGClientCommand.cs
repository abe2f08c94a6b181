/*
 * Data record for a command addressed to a client, with an executed flag, serialised field by
 * field by XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace TM.Server.WebService4
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TGClientCommand
	{
		public int recId;		
		public int clientId;		
		public string compCode;		
		public string command;		
		public System.DateTime created;		
		public bool executed;
		public TGClientCommand()
		{
		}
	}
}
