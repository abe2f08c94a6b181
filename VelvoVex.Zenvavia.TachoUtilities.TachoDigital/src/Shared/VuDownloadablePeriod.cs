namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	
	/// <summary>
	/// Class representing VuDownloadablePeriod: pg74,3.2.4.3.1
	/// </summary>
	public class VuDownloadablePeriod : IReadable, IComparable<VuDownloadablePeriod>
	{
		#region Public Fields
		/// <summary>
		/// MinDownloadableTime
		/// </summary>
		public TimeReal MinDownloadableTime;
		
		/// <summary>
		/// MaxDownloadableTime
		/// </summary>
		public TimeReal MaxDownloadableTime;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public VuDownloadablePeriod()
		{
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
			// Minimum then maximum downloadable time; the code does not check that Min is not
			// later than Max.
			MinDownloadableTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			MaxDownloadableTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
		}

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public override string ToString()
		{
			// Uses TimeReal.ToString for both ends, so the text follows that type's format rather
			// than DateTime's.
			return 
				string.Format(
						"[VuDownloadablePeriod: MinDownloadableTime={0}, MaxDownloadableTime={1}]",
						MinDownloadableTime.ToString(),
						MaxDownloadableTime.ToString());
		}
		#endregion
		
		#region Public Methods - IComparable
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="other">
		/// A <see cref="VuDownloadablePeriod"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int CompareTo(VuDownloadablePeriod other)
		{
			// Periods are ordered by their start only, so two periods with the same Min compare
			// equal whatever their Max.
			return Nullable.Compare<DateTime>(
					MinDownloadableTime.Time,
					other.MinDownloadableTime.Time);
		}
		#endregion
	}
}
