/*
 * Data record for one visit log line: company, person id, time stamp and description.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMVisitLog
	{
		public int id;
		public string online_code;
		public string comp_letter;
		public int comp_id;
		public int people_id;
		public System.DateTime at_date_time;
		public string descript;
		public WMVisitLog()
		{
		}
	}
}
