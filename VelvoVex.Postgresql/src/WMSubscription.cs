/*
 * Data record for a company's subscription: membership status and dates, demo expiry and length,
 * on-stop flag, service details, site URL and support contacts.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMSubscription
	{
		
		public string comp_code;
		
		public string membership_status;
		
		/// <summary>
		/// Unset dates default to DateTime.MinValue.
		/// </summary>
		public System.DateTime demo_expiry;
		
		public int demo_length;
		
		public System.DateTime membership_from;
		
		public System.DateTime membership_to;
		
		public bool membership_on_stop;
		
		public string service_code;
		
		public string country_code;
		
		public string service_type;
		
		public string service_name;
		
		public string service_product_name;
		
		public string site_url;
		
		public string support_tel;
		
		public string support_email;
		
		public System.DateTime last_update;
		
		public WMSubscription()
		{
		}
	}
}
