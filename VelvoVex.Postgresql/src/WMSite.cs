/*
 * Data record for a company site: address, phones, email, contacts, account centre, cpc holder
 * details, account code, parent site number and timestamps.
 */
using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMSite
	{
		public string comp_code;
		public int site_no;
		public string name;
		public string address_1;
		public string address_2;
		public string address_3;
		public string town;
		public string county;
		public string post_code;
		public string country;
		public string phone_1;
		public string phone_2;
		public string fax;
		public string email;
		public int contact_1;
		public string contact_1_desc;
		public int contact_2;
		public string contact_2_desc;
		public string account_centre;
		public string cpc_holder;
		public string cpc_holder_email;
		public string tg_account_code;
		/// <summary>
		/// Holds a site number as an int; 0 is also its unset default.
		/// </summary>
		public int parent_site_no;
		public System.DateTime creation_date;
		public System.DateTime last_update;
		public WMSite()
		{
		}
	}
}
