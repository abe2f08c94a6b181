/*
 * Data record of per-user options keyed by user and domain: access rights as a long, time zone,
 * preferred distance unit, and flags for admin overview and chart access.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMWorkerOpts
	{
		
		public string user;
		
		public string domain;
		
		public string online_code;
		
		public string comp_letter;
		
		public System.DateTime last_accessed;
		
		/// <summary>
		/// Kept as a 64-bit value; its meaning is not interpreted here.
		/// </summary>
		public long access_rights;
		
		public string timezone;
		
		public string preferred_distance_unit;
		
		public bool admin_overview_enabled;
		
		public bool chart_admin_rights;
		
		public bool chart_any_vehicle;
		
		public bool chart_any_worker;
		
		public System.DateTime last_update;
		
		public WMWorkerOpts()
		{
		}
	}
}
