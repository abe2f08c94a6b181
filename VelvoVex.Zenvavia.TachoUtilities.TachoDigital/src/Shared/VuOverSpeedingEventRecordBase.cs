namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
    using Newtonsoft.Json;
	using System.Xml.Serialization;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Summary description for VuOverSpeedingEventRecordBase.
    /// </summary>
    public abstract class VuOverSpeedingEventRecordBase : IReadable, IComparable<VuOverSpeedingEventRecordBase>
	{
		#region Public Fields
		/// <summary>
		/// EventType
		/// </summary>
		[XmlAttribute]
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultTypeCode EventType;

		/// <summary>
		/// EventRecordPurpose
		/// </summary>
		[XmlAttribute]
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultRecordPurposeCode EventRecordPurpose;

		/// <summary>
		/// Event begin time
		/// </summary>
		public TimeReal EventBeginTime;


		/// <summary>
		/// Event end time
		/// </summary>
		public TimeReal EventEndTime;


		/// <summary>
		/// MaxSpeedValue
		/// </summary>
		[XmlAttribute]
		public byte MaxSpeedValue;

		/// <summary>
		/// AverageSpeedValue
		/// </summary>
		[XmlAttribute]
		public byte AverageSpeedValue;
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
            // Layout: type byte, purpose byte, begin time, end time, then max and average speed as
            // one byte each (km/h, 0-255).
            EventType = (EventFaultTypeCode)r.ReadByte();
			EventRecordPurpose = (EventFaultRecordPurposeCode)r.ReadByte();
            EventBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            EventEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			// Max speed is read before average speed; swapping these two reads would swap the
			// stored values without any error.
			MaxSpeedValue = r.ReadByte();
			AverageSpeedValue = r.ReadByte();
		}
		#endregion

		#region Constructors
		/// <summary>
		/// protected constructor
		/// </summary>
		protected VuOverSpeedingEventRecordBase()
			: base()
		{ }
		#endregion

		#region Public Methods - IComparable
		/// <summary>
		/// IComparable CompareTo()
		/// </summary>
		/// <param name="other">The object to compare this instance with.</param>
		/// <returns></returns>
		public int CompareTo(VuOverSpeedingEventRecordBase other)
		{
			// Events sort by begin time; ties and null times follow Nullable.Compare, so null
			// comes first.
			return Nullable.Compare<DateTime>(EventBeginTime.Time, other.EventBeginTime.Time);
		}
		#endregion Public Methods - IComparable
	}
}
