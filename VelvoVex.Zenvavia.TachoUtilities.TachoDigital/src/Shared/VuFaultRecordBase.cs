namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using Newtonsoft.Json;
	using System.Xml.Serialization;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Class representing a VU fault record
    /// </summary>
    public abstract class VuFaultRecordBase : IReadable, IComparable<VuFaultRecordBase>
	{
		#region Public Properties
		/// <summary>
		/// FaultType
		/// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultTypeCode FaultType;

		/// <summary>
		/// FaultRecordPurpose
		/// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultRecordPurposeCode FaultRecordPurpose;

		/// <summary>
		/// Fault begin time
		/// </summary>
		public TimeReal FaultBeginTime;

		/// <summary>
		/// Fault end time
		/// </summary>
		public TimeReal FaultEndTime;
		#endregion Public Properties

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public VuFaultRecordBase()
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
            // Type and purpose are one raw byte each, cast with no range check, and are written to
            // JSON as names only when a matching member exists.
            FaultType = (EventFaultTypeCode)r.ReadByte();
            FaultRecordPurpose = (EventFaultRecordPurposeCode)r.ReadByte();
            // Begin then end time follow the two code bytes; the end time is not checked against
            // the begin time.
            FaultBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            FaultEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
		}
		#endregion Public Methods - IReadable

		#region Public Methods - IComparable
		/// <summary>
		/// IComparable CompareTo()
		/// </summary>
		/// <param name="other">The object to compare this instance with.</param>
		/// <returns></returns>
        public int CompareTo(VuFaultRecordBase other)
		{
            // Faults sort by begin time only; a fault with no begin time comes first and faults
            // with equal begin times compare equal.
            return Nullable.Compare<DateTime>(FaultBeginTime.Time, other.FaultBeginTime.Time);
		}
		#endregion Public Methods - IComparable
	}
}
