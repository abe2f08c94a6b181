/*
 * Data record for a company: name, head-office site number, country, VAT number, contacts, rating,
 * currency, stop and validation flags, time zone and timestamps, serialised by XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMCompany
	{
		
		public string comp_code;
		
		public string name;
		
		public int hq_site_no;
		
		public string service_country;
		
		public string vat_no;
		
		public int contact_1;
		
		public string contact_1_desc;
		
		public int contact_2;
		
		public string contact_2_desc;
		
		public int contact_admin;
		
		public string contact_admin_desc;
		
		public int quality_rating;
		
		public string url;
		
		public string default_currency;
		
		public bool on_stop;
		
		/// <summary>
		/// Date fields left unset serialise as DateTime.MinValue rather than being omitted.
		/// </summary>
		public System.DateTime last_access;
		
		public bool validated;
		
		public int rrmob_lastcode;
		
		public string timezone;
		
		public bool tm_update_opt_out;
		
		public System.DateTime creation_date;
		
		public System.DateTime last_update;
		
		public WMCompany()
		{
		}
	}
}
