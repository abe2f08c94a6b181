/*
 * Checks domestic HGV limits over main.activities. Drive minutes sum the drive blocks, duty sums
 * drive and other blocks, and rests count toward neither. Drive above 600 minutes is reported, and
 * duty above 660 minutes is reported only when some driving occurred.
 */
namespace telvavel.dh.dh_07
{
	class DomesticHgv
	{
		DriverHours main;

		public DomesticHgv(DriverHours main)
		{
			this.main = main;
		}

		public void checkDomestic()
		{
			int iDrive;
			int iDuty;
			getMetrics24h(out iDrive, out iDuty);

			if (iDrive > Const.cDomesticDriveLimit.iValue)
			{
				main.infinge.DomesticDriveHgv_Infringe(main.dtCurrentTime, iDrive);
			}

			if (iDrive > 0 && iDuty > Const.cDomesticDutyLimit.iValue)
			{
				main.infinge.DomesticDuty_Infringe(main.dtCurrentTime, iDuty);
			}
		}

		private void getMetrics24h(out int iDrive, out int iDuty)
		{
			iDrive = 0;
			iDuty = 0;
			foreach (Activity a in main.activities)
			{
				switch (a.activity)
				{
					case EActivity.drive:
						iDrive += a.iTime;
						iDuty += a.iTime;
						break;
					case EActivity.other:
						iDuty += a.iTime;
						break;
				}
			}
		}
	}
}
