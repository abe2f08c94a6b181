namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for DayRestSimple.
	/// </summary>
	public enum EDayRestSimple
	{
		/// <summary>
		/// Classification of a daily rest; rNull means none.
		/// </summary>
		rNull = 0,
		rShort = 1,
		rSplit = 2,
		rLong = 3,
		rCrew = 4
	}
} // end of namespace
