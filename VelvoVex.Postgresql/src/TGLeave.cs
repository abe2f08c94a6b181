/*
 * Data record for one leave entry of a member: type, date, duration as a float, comment,
 * timestamps and an ELeaveMethod.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TGLeave
	{
		public int leave_id;		
		public int mem_code;		
		public string leave_type;		
		public System.DateTime on_date;		
		public string leave_comment;		
		public float duration;		
		public System.DateTime created;		
		public System.DateTime last_update;
		/// <summary>
		/// XmlSerializer writes this enum field by member name.
		/// </summary>
		public ELeaveMethod method;
		public TGLeave()
		{
		}
	}
}
