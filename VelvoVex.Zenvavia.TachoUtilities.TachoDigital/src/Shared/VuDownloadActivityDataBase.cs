namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;

	/// <summary>
	/// Class representing VuDownloadActivityDataBase: pg75,3.2.4.3.1
	/// </summary>
	public abstract class VuDownloadActivityDataBase : IReadable, IComparable<VuDownloadActivityDataBase>
	{
		#region Public Fields
		/// <summary>
		/// DownloadingTime
		/// </summary>
		public TimeReal DownloadingTime;
		#endregion

		#region Public Methods - IComparable
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="other">
		/// A <see cref="VuDownloadActivityDataBase"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int CompareTo(VuDownloadActivityDataBase other)
		{

			// Orders downloads by time; a record whose time is null sorts before every timed one.
			return Nullable.Compare<DateTime>(DownloadingTime.Time, other.DownloadingTime.Time);
		}
		#endregion

		#region Constructors
		/// <summary>
		/// protected constructor
		/// </summary>
		protected VuDownloadActivityDataBase()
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
			// Only the download time is read here; derived classes override Read to take any
			// further fields from the stream after it.
			DownloadingTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
		}
		#endregion
	}
}
