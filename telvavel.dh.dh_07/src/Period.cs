namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for EPeriodEndType.
	/// </summary>
	public enum EPeriodEndType
	{
		/// <summary>
		/// Whether a period ended with a split rest or a single rest.
		/// </summary>
		bySplit=0,
		bySingle
	}

	/// <summary>
	/// Summary description for EPeriodStage.
	/// </summary>
	public enum EPeriodStage
	{
		period_new,
		break_1,
		break_2
	}
} // end of namespace
