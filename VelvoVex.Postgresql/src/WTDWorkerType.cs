/*
 * Data record for a worker type: category flags, type and service codes, short and long
 * descriptions, a valid flag and an update time.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WTDWorkerType
	{
		public int id;
		public bool mobile_worker;
		public bool night_worker;
		public bool under_eu_regs;
		public bool hazardous_worker;
		public bool passenger_vehicle;
		public bool young_worker;
		public bool junior_doctor;
		public string type_code;
		public string service_type;
		public string short_desc;
		public string long_desc;
		/// <summary>
		/// A plain flag on the record; nothing in this type acts on it.
		/// </summary>
		public bool valid;
		public System.DateTime last_update;
		public WTDWorkerType()
		{
		}
	}
}
