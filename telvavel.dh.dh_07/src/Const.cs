/*
 * Defines the limits used by the driver-hours checks, all in minutes apart from the counts, and
 * wraps each one in a named Const instance built on ConstBase. Code elsewhere reads the wrapped
 * value through iValue, as in Const.cMinSplitRest1.iValue, rather than using the raw int
 * constants.
 */
namespace telvavel.dh.dh_07
{
	public class Const:telvavel.dh.dh.ConstBase
	{
		public const int CONST_MIN_PERIOD_BREAK_1=15;
		/// <summary>
		/// 30 minutes. Together with the 15-minute first break, it gives the 45-minute valid rest
		/// period below.
		/// </summary>
		public const int CONST_MIN_PERIOD_BREAK_2=3 * 10;
		/// <summary>
		/// 270 minutes (4 h 30) of driving per period.
		/// </summary>
		public const int CONST_MAX_DRIVER_PERIOD=4 * 60 + 30;
		public const int CONST_MIN_VALID_REST_PERIOD=30 + CONST_MIN_PERIOD_BREAK_1;
		/// <summary>
		/// 540 minutes of driving a day, or 600 when extended.
		/// </summary>
		public const int CONST_MAX_DRIVE_DAY=9 * 60;
		public const int CONST_MAX_DRIVE_DAY_EXT=10 * 60;
		/// <summary>
		/// 5400 minutes, the same as 90 hours.
		/// </summary>
		public const int CONST_MAX_DRIVE_FORT=600 * 9;
		/// <summary>
		/// 660 and 540 minutes. ActivityDay.findDayRestFlags compares the full lengths of rest
		/// blocks against these and against the 540-minute double-manned value.
		/// </summary>
		public const int CONST_MIN_DAY_REST_LONG=11 * 60;
		public const int CONST_MIN_DAY_REST_SHORT=9 * 60;
		public const int CONST_MULTI_MAN_MIN_DAY_REST=9 * 60;
		/// <summary>
		/// 180 and 540 minutes. ActivityDay pairs a first rest of at least 180 minutes with a later
		/// rest of at least 540.
		/// </summary>
		public const int CONST_MIN_SPLIT_REST_1=3 * 60;
		public const int CONST_MIN_SPLIT_REST_2=9 * 60;
		/// <summary>
		/// A count, not minutes.
		/// </summary>
		public const int CONST_MAX_SHORT_DAY_REST_COUNT=3;
		public const int CONST_MAX_EXT_DRIVE_COUNT=2; /* maximum allowed per week */
		/// <summary>
		/// Six days, counted rather than measured in minutes.
		/// </summary>
		public const int CONST_MAX_DAY_COUNT_WEEK=6;
		/// <summary>
		/// 2700 and 1440 minutes.
		/// </summary>
		public const int CONST_MIN_WEEKLY_REST=45 * 60;
		public const int CONST_MIN_WEEKLY_REST_REDUCED=24 * 60;
		/// <summary>
		/// 3360 minutes.
		/// </summary>
		public const int CONST_MAX_WEEK_DRIVE=56 * 60;
		/// <summary>
		/// 1800 minutes.
		/// </summary>
		public const int CONST_MULTI_MAN_MAX_DAY=30 * 60;
		/// <summary>
		/// 600 minutes of driving and 660 of duty; DomesticHgv reports totals above these.
		/// </summary>
		public const int CONST_DOMESTIC_DRIVE_LIMIT=10 * 60;
		public const int CONST_DOMESTIC_DUTY_LIMIT=11 * 60;
		public const int CONST_DOMESTIC_PSV_PERIOD_END_REST=30;  /* End of Period Rest – 30 minutes*/
		public const int CONST_DOMESTIC_PSV_PERIOD_SHORT_DRIVE=5 * 60+30; /* short drive 5 hours 30 minutes per period*/
		public const int CONST_DOMESTIC_PSV_PERIOD_LONG_DRIVE=8 * 60+30;  /* long Drive 8 hours 30 minutes per period*/
		public const int CONST_DOMESTIC_PSV_PERIOD_LONG_REST=45;
		public const int CONST_DOMESTIC_PSV_DAY_DRIVE=10 * 60; /* per day */
		public const int CONST_DOMESTIC_PSV_DAY_DUTY=16 * 60; /* per day */
		public const int CONST_DOMESTIC_PSV_DAY_REST_SHORT=8 * 60+30; /* between days */
		public const int CONST_DOMESTIC_PSV_DAY_REST_LONG=10 * 60;

		/// <summary>
		/// Both arguments go to ConstBase, which exposes the value as iValue.
		/// </summary>
		public Const(string name, int iValue): base (name, iValue)
		{
		}

		/// <summary>
		/// These static instances are created once, when the type is initialised, from the
		/// compile-time constants above.
		/// </summary>
		public static Const cMinValidRestPeriod=new Const("min_valid_rest_period", CONST_MIN_VALID_REST_PERIOD);
		public static Const cMaxDrivePeriod=new Const("max_driver_period", CONST_MAX_DRIVER_PERIOD);
		public static Const cMinPeriodBreak1=new Const("min_period_break_1", CONST_MIN_PERIOD_BREAK_1);
		public static Const cMinPeriodBreak2=new Const("min_period_break_2", CONST_MIN_PERIOD_BREAK_2);
		public static Const cMaxDriveDay=new Const("max_drive_day", CONST_MAX_DRIVE_DAY);
		public static Const cMaxDriveDayExt=new Const("max_drive_day_ext", CONST_MAX_DRIVE_DAY_EXT);
		public static Const cMaxDriveFort=new Const("max_drive_fort", CONST_MAX_DRIVE_FORT);
		public static Const cMinDayRestLong=new Const("min_day_rest_long", CONST_MIN_DAY_REST_LONG);
		public static Const cMinDayRestShort=new Const("min_day_rest_short", CONST_MIN_DAY_REST_SHORT);
		public static Const cMaxShortDayRestCount=new Const("max_short_day_rest_count", CONST_MAX_SHORT_DAY_REST_COUNT);
		public static Const cMaxExtDriveCount=new Const("max_ext_drive_count", CONST_MAX_EXT_DRIVE_COUNT);
		public static Const cMaxDayCountWeek=new Const("max_day_count_week", CONST_MAX_DAY_COUNT_WEEK);
		public static Const cMinWeeklyRest=new Const("min_weekly_rest", CONST_MIN_WEEKLY_REST);
		public static Const cMinWeeklyRestReduced=new Const("min_weekly_rest_reduced", CONST_MIN_WEEKLY_REST_REDUCED);
		public static Const cMaxWeekDrive=new Const("max_week_drive", CONST_MAX_WEEK_DRIVE);
		public static Const cMultiManMaxDay=new Const("multi_man_max_day", CONST_MULTI_MAN_MAX_DAY);
		public static Const cMultiManMinDayRest=new Const("multi_man_min_day_rest", CONST_MULTI_MAN_MIN_DAY_REST);
		public static Const cMinSplitRest1=new Const("min_split_rest_1", CONST_MIN_SPLIT_REST_1);
		public static Const cMinSplitRest2=new Const("min_split_rest_2", CONST_MIN_SPLIT_REST_2);
		public static Const cDomesticDriveLimit=new Const("domestic_drive_limit", CONST_DOMESTIC_DRIVE_LIMIT);
		public static Const cDomesticDutyLimit=new Const("domestic_duty_limit", CONST_DOMESTIC_DUTY_LIMIT);
		public static Const cDomesticPsvPeriodEndRest=new Const("domestic_psv_period_end_rest", CONST_DOMESTIC_PSV_PERIOD_END_REST);
		public static Const cDomesticPsvPeriodShortDrive=new Const("domestic_psv_period_short_drive", CONST_DOMESTIC_PSV_PERIOD_SHORT_DRIVE);
		public static Const cDomesticPsvPeriodLongDrive=new Const("domestic_psv_period_long_drive", CONST_DOMESTIC_PSV_PERIOD_LONG_DRIVE);
		public static Const cDomesticPsvPeriodLongRest=new Const("domestic_psv_period_long_resr", CONST_DOMESTIC_PSV_PERIOD_LONG_REST);
		public static Const cDomesticPsvDayDrive=new Const("domestic_psv_day_drive", CONST_DOMESTIC_PSV_DAY_DRIVE);
		public static Const cDomesticPsvDayDuty=new Const("domestic_psv_day_duty", CONST_DOMESTIC_PSV_DAY_DUTY);
		public static Const cDomesticPsvDayRestShort=new Const("domestic_psv_day_rest_short", CONST_DOMESTIC_PSV_DAY_REST_SHORT);
		public static Const cDomesticPsvDayRestLong=new Const("domestic_psv_day_rest_long", CONST_DOMESTIC_PSV_DAY_REST_LONG);
	}
}
