/*
 * Defines uint activity-time codes with explicit, non-contiguous values, and a three-value driving
 * status starting at zero.
 */
namespace TM.Tacho.Driver
{
	public enum EActTime : uint
	{
		EndVeh	= 7,
		BeginVeh = 8,
		EndDutyTM = 9,
		BeginDuty = 10,
		BeginDutyTM = 14,
		EndDuty = 15,
		OOSBegin = 20,
		Normal = 30,
		OOSEnd = 40,
		DriverManual = 55
	}

	public enum TGActDrivingStatus
	{
		single = 0,
		crew,
		unknown
	}
}
