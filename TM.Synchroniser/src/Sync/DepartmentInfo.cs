namespace TM.Synchroniser.Sync
{
	/// <summary>
	/// Structure for department rows ready to be sent over to web service
	/// </summary>
	public struct DepartmentInfo
	{
		/// <summary>
		/// Department row prepared for sending to the web service.
		/// </summary>
		public long LkDeptId;
		public string LkParent;
		public int Lft;
		public long DeptId;
	}
}
