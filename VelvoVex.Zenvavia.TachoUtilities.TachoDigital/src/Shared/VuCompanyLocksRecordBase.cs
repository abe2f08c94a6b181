namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;

	/// <summary>
	/// Summary description for VuCompanyLocksRecordBase.
	/// </summary>
	public abstract class VuCompanyLocksRecordBase : IReadable
	{
		#region Public Fields
		/// <summary>
		/// LockInTime
		/// </summary>
		public TimeReal LockInTime;

		/// <summary>
		/// LockOutTime
		/// </summary>
		public TimeReal LockOutTime;

		/// <summary>
		/// CompanyName
		/// </summary>
		public Name CompanyName;

		/// <summary>
		/// CompanyAddress
		/// </summary>
		public Address CompanyAddress;
		#endregion

		#region Constructors
		/// <summary>
		/// protected constructor
		/// </summary>
		protected VuCompanyLocksRecordBase()
		{ }
		#endregion

		#region Public Methods - IReadable
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		public virtual void Read(PackedAlignedReader r)
		{
			// Lock-in and lock-out times come first, then company name and address; the order is
			// fixed by the record layout.
			LockInTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			LockOutTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			CompanyName = Name.Read(r);
			CompanyAddress = Address.Read(r);
		}
		#endregion
	}
}
