namespace TM.Settings
{
	/// <summary>The signed-in user and the mode the program runs in.</summary>
	public partial class tmSession
	{
		public static AppMode ApplicationMode = AppMode.None;
		public static int UserMemCode = 0;
		public static int UserLkMemCode;
		public static int UserLkSiteNo;
		public static tmAccessRights AccessRights = new tmAccessRights();
	}
}
