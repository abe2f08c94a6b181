/*
 * Defines the alarm flags and the Message record that stamps one alarm with a time and free-form
 * details. Each EAlarm value is a single bit, so alarms can be ORed into one mask, as
 * Alarms.intAlarms does. The second block of names reuses existing bits and adds no new values.
 * addExtraDetail builds extraDetails as name=value pairs joined by '&', and ToString joins the
 * time, alarm name and details with ": ".
 */
using System;

namespace telvavel.dh.dh
{
	// This is the enum of alarms - we use explicit value assignments so that we can serialise
	// the values from 0 to n and de-serialise n to 0
	[Flags]
	public enum EAlarm: ulong
	{
		/// <summary>
		/// One bit per alarm lets several combine without clashing, e.g. 0x4 | 0x100 = 0x104.
		/// </summary>
		AlDailyDriveLimitExpired			= 0x00000001,	//  1
		AlCompulsoryPeriodRestDue			= 0x00000002,	//  2
		AlNoDayRest							= 0x00000004,	//  4
		AlFortnightlyDrivePeriodExpired		= 0x00000008,	//  8
		AlWeeklyDriveDaysExpired			= 0x00000010,	// 16
		AlWeekRestCompensationNotTaken		= 0x00000020,	// 32
		AlDayRestCompensationNotTaken		= 0x00000040,	// 64
		AlWeeklyRestNotTaken				= 0x00000080,	//128
		AlPeriodDriveLimitExpired			= 0x00000100,	//256
		AlWeeklyDriveLimitExpired			= 0x00000200,	//512
		AlUnused_3							= 0x00000400,	//  1024
		AlUnused_1							= 0x00000800,	//  2048
		AlUnused_2							= 0x00001000,	//  4096

		/// <summary>
		/// The domestic alarms start a separate run of bits from 0x2000 upward.
		/// </summary>
		AlDomesticDriveLimitExpired			= 0x00002000,	//8192
		AlDomesticDriveDutyExpired			= 0x00004000,	//16384
		AlDomesticDriveNoDayRest			= 0x00008000,	//32768

		AlDomesticPsvNoFortnightRest		= 0x00010000,   //65536
		AlDomesticPsvPeriodDriveExpired		= 0x00020000,   //131072	
		AlDomesticPsvDayDriveExpired		= 0x00040000,   //262144
		AlDomesticPsvNoDayRest				= 0x00080000,   //524288
		AlDomesticPsvDayDutyExpired			= 0x00100000,   //1048576

		// The names the engine (002) raises, each on the bit of the alarm it stands for.
		VDRnowIFT_setCond_DRIVE_exceeded			= AlDailyDriveLimitExpired,
		/// <summary>
		/// These names share values with the alarms above, and the framework does not define which
		/// name ToString prints for a shared value.
		/// </summary>
		VDRnowIFT_setCond_PERIOD_exceeded			= AlCompulsoryPeriodRestDue,
		VDRnowIFT_setCond_DAY_exceeded				= AlNoDayRest,
		VDRsetYes_summ_driveWork_exceeded			= AlFortnightlyDrivePeriodExpired,
		VDRsetYes_weekRestTooFarApart				= AlWeeklyDriveDaysExpired,
		VDRnowIFT_setCond_REST_not_long_enough		= AlWeekRestCompensationNotTaken,
		VDRnowIFT_setCond_summ_REST_not_enough		= AlWeeklyRestNotTaken,
		VDRnowIFT_continuousDrive_exceeded			= AlPeriodDriveLimitExpired,
		VDRsetYes_weekWork_exceeded					= AlWeeklyDriveLimitExpired,
		DomDrvGbHgv_setCode_8to5day_drive_exceeded	= AlDomesticDriveLimitExpired,
		GbIrlDom_8to5day_duty_exceeded				= AlDomesticDriveDutyExpired,
		DomPsvIrl_13to15period_dayOrWeekRest		= AlDomesticPsvNoFortnightRest,
		DomPsvIrl_54period_INVALID					= AlDomesticPsvPeriodDriveExpired,
		DomPsvIrl_9to10day_drive_exceeded			= AlDomesticPsvDayDriveExpired,
		DomPsvIrl_16to17period_RESTnotAtLeast12h	= AlDomesticPsvNoDayRest,
		DomPsvIrl_11to12day_duty_exceeded			= AlDomesticPsvDayDutyExpired,
	}

	public class Message
	{ 
		public DateTime t;
		public EAlarm message;
		public string extraDetails;

        /// <summary>
        /// Leaves t at DateTime.MinValue, message at 0 and extraDetails null.
        /// </summary>
        public Message() 
        {
        }


		//**************************************************************
		public Message( DateTime t, EAlarm message, string extraDetails) 
		{
			this.t        = t;
			this.message      = message;
			this.extraDetails = extraDetails;
		}


        //**************************************************************
        public Message(DateTime t, EAlarm message) 
		{
			this.t       = t;
			this.message = message;
			// Starting from the empty string means the first addExtraDetail call adds no leading
			// '&'.
			extraDetails = string.Empty;
		}

		//**************************************************************
		public override String ToString()
		{
			// With no details the result ends in ": ", and DateTime.ToString follows the current
			// culture.
			return t.ToString() + ": " + message.ToString() + ": " + extraDetails;
		}

		//**************************************************************		
		public void addExtraDetail( string name, string val )
		{
			// The separator goes in only when details already exist: from "" adding ("a","x")
			// gives "a=x", then adding ("b",5) gives "a=x&b=5".
			if( extraDetails != string.Empty)
				extraDetails = extraDetails + "&";
			extraDetails = extraDetails + name + "=" +  val;
		}

		//**************************************************************		
		public void addExtraDetail( string name, int val )
		{
			// Same format as the string overload, with the number written by int.ToString.
			if( extraDetails != string.Empty)
				extraDetails = extraDetails + "&";
			extraDetails = extraDetails + name + "=" +  val.ToString();
		}

		//**************************************************************		
		public void addExtraDetail( string name, long val )
		{
			// Same format again, for long values.
			if( extraDetails != string.Empty)
				extraDetails = extraDetails + "&";
			extraDetails = extraDetails + name + "=" +  val.ToString();
		}

	}
}
