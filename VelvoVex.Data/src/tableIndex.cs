namespace VelvoVex.Data
{
	/// <summary>
	/// The indexes of an rrDataManager's tables (rrDataManager.Table): L0 is the top (parent) table.
	/// </summary>
	public static class tableIndex
	{
		public const int L0 = 0;
	}
}
