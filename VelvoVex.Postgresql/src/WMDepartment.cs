/*
 * Data record for a department with identifiers, parent, lft and rgt values, a night-hours setting
 * and an update time.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WMDepartment
	{
		public long id;
		public string online_code;
		public string comp_letter;
		public string dept;
		public long parent;
		public int lft;
		public int rgt;
		public int night_hours_agreement;
		public System.DateTime last_update;
		public WMDepartment()
		{
		}
	}
}
