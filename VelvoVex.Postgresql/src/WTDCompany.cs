/*
 * Data record of a company's settings: letter, night-hours setting, rp value and fixed date, a
 * chart location flag, a default EVehRule and an update time.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WTDCompany
	{
		public string comp_code;
		public string comp_letter;
		public int night_hours_agreement;
		public short rp;
		public System.DateTime rp_fixed_date;
		public bool chart_location;
		/// <summary>
		/// XmlSerializer writes this EVehRule field by member name.
		/// </summary>
		public EVehRule default_veh_rule;
		public bool set_chart_mode_misues_infringe;
		public System.DateTime last_update;
		public WTDCompany()
		{
		}
	}
}
