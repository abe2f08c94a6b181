namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using Newtonsoft.Json;
	using System.Xml.Serialization;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Summary description for VuControlActivityRecordBase.
    /// </summary>
    public abstract class VuControlActivityRecordBase : IReadable, IComparable<VuControlActivityRecordBase>
	{
		#region Public Fields
		/// <summary>
		/// ControlType
		/// </summary>
		[XmlAttribute]
        [JsonConverter(typeof(StringEnumConverter))]
        public ControlTypeCode ControlType;

		/// <summary>
		/// Control time
		/// </summary>
		public TimeReal ControlTime;
		#endregion

		#region Constructors
		/// <summary>
		/// protected constructor
		/// </summary>
		protected VuControlActivityRecordBase()
			: base()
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
            // The raw byte is cast without checking, so a code with no matching enum member is
            // kept as a bare number and serialised to JSON as that number.
            ControlType = (ControlTypeCode)r.ReadByte();
            ControlTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
		}

		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="other">
		/// A <see cref="VuControlActivityRecordBase"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int CompareTo(VuControlActivityRecordBase other)
		{

			// Orders by control time. Nullable.Compare puts a record with no time before any
			// record with a time; a null other throws.
			return Nullable.Compare<DateTime>(ControlTime.Time, other.ControlTime.Time);
		}
		#endregion
	}
}
