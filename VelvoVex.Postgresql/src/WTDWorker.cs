/*
 * Data record of a member's worker settings: worker-category flags, department, rp value and date,
 * office and night-hours settings, employee type, last card read, start of day, agency default and
 * timestamps.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class WTDWorker
	{
		public int mem_code;
		public bool mobile_worker;
		public bool night_worker;
		public bool under_eu_regs;
		public bool hazardous_worker;
		public bool passenger_vehicle;
		public bool junior_doctor;
		public System.DateTime junior_doctor_end;
		public long wtd_dept;
		public short rp;
		public System.DateTime rp_fixed_date;
		public bool out_of_office;
		public long wtd_last_entry;
		public int night_hours_agreement;
		/// <summary>
		/// XmlSerializer writes this EEmployeeType field by member name.
		/// </summary>
		public EEmployeeType employee_type;
		public System.DateTime tacho_card_last_read;
		public int start_of_day;
		public int agency_default;
		public System.DateTime creation_date;
		public System.DateTime last_update;
		public WTDWorker()
		{
		}
	}
}
