using System;

namespace TM.Settings
{
	/// <summary>
	/// What the signed-in user may see and do: the sites and departments it is limited to (none
	/// when not limited), and its chart rights.
	/// </summary>
	public class tmAccessRights
	{
		public UserTypes UserType;
		public bool IsAdministrator;
		public bool IsWorker;
		public bool ChartAdminRights;
		public bool ChartAnyWorker;
		public bool ChartAnyVehicle;
		public bool LimitedSiteAccess;
		public int[] SiteAccess = new int[0];
		public bool LimitedDepartmentAccess;
		public long[] DepartmentList = new long[0];
		public int DepartmentAccessLeft;
		public int DepartmentAccessRight;

		public bool HasAccessToLkSite(int lkSiteNo)
		{
			return !LimitedSiteAccess || Array.IndexOf(SiteAccess, lkSiteNo) >= 0;
		}

		public bool HasAccessToLkDept(long lkDeptId)
		{
			return !LimitedDepartmentAccess || Array.IndexOf(DepartmentList, lkDeptId) >= 0;
		}

		/// <summary>The sites the user may see, as an SQL list: "(1,2)".</summary>
		public string GetSiteAccessInStatement()
		{
			return "(" + string.Join(",", SiteAccess) + ")";
		}
	}
}
