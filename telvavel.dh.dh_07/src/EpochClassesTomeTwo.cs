/*
 * Pairs holding a normal and a ferry-adjusted value, for activity lengths and activity kinds.
 */
using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{
	internal class TTime
	{
		public int iFerry = 0;
		public int iNormal = 0;
	}

	internal class TDrive
	{
		public EDrive eFerry = EDrive.Other;
		public EDrive eNormal = EDrive.Other;
	}
}
