namespace VelvoVex.Data
{
	/// <summary>
	/// The state of the record
	/// </summary>
	public enum rrDataObjectState
	{
		/// <summary>
		/// Marked for deletion
		/// </summary>
		Deleted = 0,
		/// <summary>
		/// New record ready for creation
		/// </summary>
		Write = 1,
		/// <summary>
		/// Existing record, with modified data ready for update
		/// </summary>
		Update = 2,
		/// <summary>
		/// Existing record, pulled data, but not marked as modified
		/// </summary>
		Read = 3
	}

	/// <summary>
	/// NoLock is 0, so an unset field of this type means no lock.
	/// </summary>
	public enum LockTypes
	{
		/// <summary>
		/// No lock is required - this is a standard record.
		/// </summary>
		NoLock = 0,
		/// <summary>
		/// Record is being edited
		/// </summary>
		Editing = 1,
		/// <summary>
		/// Record is being processed
		/// </summary>
		Processing = 2,
		/// <summary>
		/// Record is undergoing maintainance
		/// </summary>
		Maintainance = 3
	}

	/// <summary>
	/// Numbering starts at 1, so an unset value of 0 matches no named condition.
	/// </summary>
	public enum LinkConditions
	{
		/// <summary>
		/// True
		/// </summary>
		IsTrue = 1,
		/// <summary>
		/// False
		/// </summary>
		IsFalse = 2,
		/// <summary>
		/// Value is not null or equivalent
		/// </summary>
		IsNotEmpty = 3
	}

	/// <summary>
	/// Values are implicit: Equals is 0 and the default, and inserting a member shifts the later
	/// numbers.
	/// </summary>
	public enum rrFilterType
	{
		Equals,
		Between
	}
}
