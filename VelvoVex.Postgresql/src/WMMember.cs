/*
 * Data record for a member (person): names, gender, title, company and site, contact details, stop
 * and deleted flags, employment dates and timestamps.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace VelvoVex.Postgresql
{
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class WMMember
	{
		
		public int mem_code;
		
		public string c_name;
		
		public string s_name;
		
		public string gender;
		
		public string title;
		
		public string comp_code;
		
		public int site_no;
		
		public string phone;
		
		public string mobile;
		
		public string fax;
		
		public string email;
		
		public bool on_stop;
		
		/// <summary>
		/// Unset dates such as dob or finish_date stay DateTime.MinValue and are still written by
		/// the serialiser.
		/// </summary>
		public System.DateTime dob;
		
		public string employee_number;
		
		public System.DateTime start_date;
		
		public System.DateTime finish_date;
		
		public System.DateTime tg_last_employ_data_date;
		
		public bool deleted;
		
		public System.DateTime creation_date;
		
		public System.DateTime last_update;
		
		public WMMember()
		{
		}
	}
}
