/*
 * Data record for a visit on a date to a company identified by comp_id and comp_name, under an
 * online code and company letter.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMVisit
	{
		public int visit_id;
		public string online_code;
		public string comp_letter;
		public System.DateTime visit_date;
		public System.DateTime created;
		public int comp_id;
		public string comp_name;
		public WMVisit()
		{
		}
	}
}
