using System;

namespace TM.Synchroniser.Sync
{
	/// <summary>
	/// A structure to hold the site access information from the local database.
	/// </summary>
	public struct LocalSiteAccess
	{
		/// <summary>
		/// Site access row read from the local database.
		/// </summary>
		public string loginCode;
		public string domain;
		public string compCode;
		public int lkSiteNo;
		public int siteNo;
		public int memCode;
		public System.DateTime created;
	}
}
