/*
 * Data record for the outcome of running a command: result text, rows affected, execution time and
 * an error flag.
 */
using System;
using System.Xml.Serialization;

namespace TM.Server.WebService4
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TGClientCommandResult
	{
		public int recId;		
		public string result;		
		public int rowsAffected;		
		public System.DateTime executeTime;		
		public bool error;
		public TGClientCommandResult()
		{
		}
	}
}
