namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;

	/// <summary>
	/// Class representing TimeAdjustmentRecord for VU
	/// </summary>
	public class VuTimeAdjustmentRecordBase : IReadable, IComparable<VuTimeAdjustmentRecordBase>
	{
		#region Public Fields
		/// <summary>
		/// OldTimeValue
		/// </summary>
		public TimeReal OldTimeValue;

		/// <summary>
		/// NewTimeValue
		/// </summary>
		public TimeReal NewTimeValue;

		/// <summary>
		/// WorkshopName
		/// </summary>
		public Name WorkshopName;

		/// <summary>
		/// WorkshopAddress
		/// </summary>
		public Address WorkshopAddress;
		#endregion

		#region Public Methods - IComparable
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="other">
		/// A <see cref="VuTimeAdjustmentRecordBase"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int CompareTo(VuTimeAdjustmentRecordBase other)
		{
			// Adjustments sort by the time before the change, not the new time; a null old time
			// sorts first.
			return Nullable.Compare<DateTime>(OldTimeValue.Time, other.OldTimeValue.Time);
		}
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
			// The old and new times precede the workshop name and address; the order follows the
			// record layout.
			OldTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			NewTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			WorkshopName = Name.Read(r);
			WorkshopAddress = Address.Read(r);
		}
		#endregion
	}
}
