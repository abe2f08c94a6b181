namespace TM.Objects
{
	/// <summary>
	/// A working-time activity. WtdNewTime stores the five it names (BeginDuty, EndDuty, Break,
	/// Work, Poa) as text; the other names are those the sign-in, calendar and story code use for
	/// the same activities, and the story's own (driving, multi-manning, daily rest).
	/// </summary>
	public enum WTDActivty
	{
		BeginDuty,
		EndDuty,
		Break,
		Work,
		Poa,
		Driving,
		MultiDriving,
		MultiWorking,
		DailyRest,
		BeginWork = BeginDuty,
		StartOfDay = BeginDuty,
		EndWork = EndDuty,
		EndOfDay = EndDuty,
		Resting = Break,
		NoneWork = Break,
		Other = Work,
		OtherWork = Work,
		Working = Work,
		Worked = Work,
		Availability = Poa,
		Available = Poa
	}
}
