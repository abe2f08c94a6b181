/*
 * Data record naming a person tied to a company by comp_id, with an update time.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMVisitPeople
	{
		public int id;
		public string online_code;
		public string comp_letter;
		public int comp_id;
		public string name;
		public System.DateTime last_update;
		public WMVisitPeople()
		{
		}
	}
}
