namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	///  Class representing Identification directory record: pg69, 3.2.4.2
	/// </summary>
	public abstract class VuIdentificationBase : IReadable, IComparable<VuIdentificationBase>
	{
		#region Public Fields
		/// <summary>
		/// VU Manufacturer Name
		/// </summary>
		public Name VuManufacturerName;

		/// <summary>
		/// VU Manufacturer Address
		/// </summary>
		public Address VuManufacturerAddress;

		/// <summary>
		/// VU Part Number
		/// </summary>
		[XmlAttribute]
		public string VuPartNumber;

		/// <summary>
		/// VU Serial Number
		/// </summary>
		public ExtendedSerialNumber VuSerialNumber;

		/// <summary>
		/// VuSoftwareIdentification
		/// </summary>
		public VuSoftwareIdentification VuSoftwareIdentification;

		/// <summary>
		/// VU manufacturing date
		/// </summary>
		public TimeReal VuManufacturingDate;
		#endregion Public Fields

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public VuIdentificationBase()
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
			// Name and address come first, then a 16-byte part number, the serial number, the
			// software block and the manufacturing date, in that fixed order.
			VuManufacturerName = Name.Read(r);
			VuManufacturerAddress = Address.Read(r);
			VuPartNumber = r.ReadString(16, 1);
			VuSerialNumber = ExtendedSerialNumber.Read(r);
			VuSoftwareIdentification = VuSoftwareIdentification.Read(r);
			VuManufacturingDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
		}
		#endregion Public Methods - IReadable

		#region Public Methods - IComparable
		/// <summary>
		/// IComparable CompareTo()
		/// </summary>
		/// <param name="other">The object to compare this instance with.</param>
		/// <returns></returns>
        public int CompareTo(VuIdentificationBase other)
		{
			// Orders by the text of the manufacturer name, not by any time; it needs
			// VuManufacturerName to have been read, otherwise it throws.
			return VuManufacturerName.Val.CompareTo(other.VuManufacturerName.Val);
		}
		#endregion Public Methods - IComparable
	}
}
