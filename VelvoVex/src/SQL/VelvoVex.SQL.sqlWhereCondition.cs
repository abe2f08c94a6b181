namespace VelvoVex.SQL
{
	/// <summary>
	/// Initialisers to string.Empty are overwritten by the constructor, so null arguments leave
	/// Field or Value null.
	/// </summary>
	public class sqlWhereCondition
	{
        /// <summary>
        /// Key value pair for use in passing "WHERE" conditions into SelectRecords
        /// </summary>
        /// <param name="wField">Column Name </param>
        /// <param name="wValue">Value to match</param>
		public sqlWhereCondition(string wField, string wValue)
		{
			Field = wField;
			Value = wValue;
		}
        /// <summary>
        /// Column name field
        /// </summary>
		public string Field = string.Empty;
        /// <summary>
        /// Value to check field against
        /// </summary>
		public string Value = string.Empty;
	}
}
