/*
 * Data record for a planned state of a member at time t, with planner details, a card image number
 * and timestamps.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
	public class TGTachoPlan
	{
		public int memCode;
		public System.DateTime t;
		/// <summary>
		/// XmlSerializer writes this EPlanState field by member name.
		/// </summary>
		public EPlanState state;
		public int plannerMemCode;
		public string plannerComment;
		public long tgCardImg;
		public System.DateTime created;
		public System.DateTime arrived;
		public TGTachoPlan()
		{
		}
	}
}
