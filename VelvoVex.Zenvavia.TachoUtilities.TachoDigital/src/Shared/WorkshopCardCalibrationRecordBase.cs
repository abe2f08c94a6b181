namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using Newtonsoft.Json;
	using System.Xml.Serialization;

	/// <summary>
	/// Class representing CalibrationRecord: pg70, 3.2.4.5
	/// </summary>
	public abstract class WorkshopCardCalibrationRecordBase : IReadable
	{
		#region Public Fields
		/// <summary>
		/// Calibration purpose
		/// </summary>
        public CalibrationPurpose CalibrationPurpose;

		/// <summary>
		/// Vehicle identification number
		/// </summary>
		[XmlAttribute]
		public string VehicleIdentificationNumber;

		/// <summary>
		/// Vehicle registration identification number
		/// </summary>
		public VehicleRegistrationIdentification VehicleRegistration;

		/// <summary>
		/// W-Vehicle characteristic constant [impulses/km]
		/// </summary>
		[XmlAttribute]
		public ushort WVehicleCharacteristicConstant;


		/// <summary>
		/// K constant of recording equipment [impulses/km]
		/// </summary>
		[XmlAttribute]
		public ushort KConstantOfRecordingEquipment;

		/// <summary>
		/// L tyre circumference [mm]
		/// </summary>
		[XmlAttribute]
		public ushort LTyreCircumference;

		/// <summary>
		/// Tyre size
		/// </summary>
		[XmlAttribute]
		public string TyreSize;

		/// <summary>
		/// Authorised speed [km/h]
		/// </summary>
		[XmlAttribute]
		public byte AuthorisedSpeed;

        /// <summary>
        /// Odometer value [km] before calibration operation
        /// </summary>
        public OdometerShort OldOdometerValue;

		/// <summary>
		/// Odometer value [km] after calibration operation
		/// </summary>
		public OdometerShort NewOdometerValue;

		/// <summary>
		/// date & time before calibration operation
		/// </summary>
		public TimeReal OldTimeValue;

		/// <summary>
		/// date & time after calibration operation
		/// </summary>
		public TimeReal NewTimeValue;

		/// <summary>
		/// NextCalibrationDate
		/// </summary>
		public TimeReal NextCalibrationDate;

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
		/// SensorSerialNumber
		/// </summary>
		public ExtendedSerialNumber SensorSerialNumber;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public WorkshopCardCalibrationRecordBase()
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
            // This layout matches the VU calibration record up to the next calibration date, then
            // adds the VU part number and the VU and sensor serial numbers.
            CalibrationPurpose = CalibrationPurpose.Read(r);
			VehicleIdentificationNumber = r.ReadString(17, 1);
			VehicleRegistration = VehicleRegistrationIdentification.Read(r);
			// These are read as 16-bit values and stored as ushort, so values from 0 to 65535 fit.
			WVehicleCharacteristicConstant = r.ReadUInt16();
			KConstantOfRecordingEquipment = r.ReadUInt16();
			LTyreCircumference = r.ReadUInt16();
			// Unlike the VU calibration record, the tyre size is not trimmed, so any padding stays
			// in the string.
			TyreSize = r.ReadString(15, 1);
			AuthorisedSpeed = r.ReadByte();
			OldOdometerValue = OdometerShort.Read(r);
			NewOdometerValue = OdometerShort.Read(r);
			OldTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			NewTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			NextCalibrationDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			// After the three dates comes the 16-byte VU part number, then the two serial numbers,
			// VU first.
			VuPartNumber = r.ReadString(16, 1);
			VuSerialNumber = ExtendedSerialNumber.Read(r);
			SensorSerialNumber = ExtendedSerialNumber.Read(r);
		}
		#endregion
	}
}
