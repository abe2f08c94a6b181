namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for EActivity.
	/// </summary>
	public enum EActivity : uint
	{
		/// <summary>
		/// Explicit values fix the numeric encoding.
		/// </summary>
		drive = 0,
		restValid = 1,
		restInvalid = 2,
		other = 3
	}
} // end of namespace
