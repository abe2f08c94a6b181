namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Xml.Serialization;
    using Newtonsoft.Json;

	/// <summary>
	/// Class representing VuOverSpeedingcontrolData pg84, 3.2.4.2.1
	/// </summary>
	public class VuOverSpeedingControlData : IComparable<VuOverSpeedingControlData>
	{
		#region Public Fields
		/// <summary>
		/// LastOverspeedControlTime
		/// </summary>
		public TimeReal LastOverspeedControlTime;
		
		/// <summary>
		/// FirstOverspeedSince
		/// </summary>
		public TimeReal FirstOverspeedSince;

        /// <summary>
        /// NumberOfOverspeedSince
        /// </summary>
        [XmlAttribute]
        public byte NumberOfOverspeedSince;
        #endregion

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public VuOverSpeedingControlData()
			: base()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Parse binary block into the VuOverSpeedingControlData info
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		/// <returns>
		/// A <see cref="VuOverSpeedingControlData"/>
		/// </returns>
		public static VuOverSpeedingControlData Read(PackedAlignedReader r)
		{
			// Built through a static factory rather than IReadable, so callers use
			// VuOverSpeedingControlData.Read(r) and not an instance Read.
			VuOverSpeedingControlData data = new VuOverSpeedingControlData();
			data.LastOverspeedControlTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			data.FirstOverspeedSince = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			// The overspeed count is one byte, so it can hold at most 255.
			data.NumberOfOverspeedSince = r.ReadByte();

			return data;
		}
		#endregion

		#region Public Methods - IComparable
		/// <summary>
		/// IComparable CompareTo()
		/// </summary>
		/// <param name="other">The object to compare this instance with.</param>
		/// <returns></returns>
        public int CompareTo(VuOverSpeedingControlData other)
		{
			// Sorted by the last control time; a record with no last control time sorts first.
			return Nullable.Compare<DateTime>(LastOverspeedControlTime.Time, other.LastOverspeedControlTime.Time);
		}
		#endregion Public Methods - IComparable
	}
}
