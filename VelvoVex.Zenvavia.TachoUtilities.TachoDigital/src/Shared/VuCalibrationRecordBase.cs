namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Xml.Serialization;
	using Newtonsoft.Json;

	/// <summary>
	/// Class representing Calibration record: pg76, 3.2.4.3.1
	/// </summary>
	public abstract class VuCalibrationRecordBase : IReadable
	{
		#region Public Fields
		/// <summary>
		/// CalibrationPurpose
		/// </summary>
		public CalibrationPurpose CalibrationPurpose;

		/// Workshop name
		public Name WorkshopName;

		/// <summary>
		/// Workshop address
		/// </summary>
		public Address WorkshopAddress;

		/// <summary>
		/// Card number of workshop card used for calibration
		/// </summary>
		public FullCardNumber WorkshopCardNumber;

		/// <summary>
		/// Workshop card expiry date
		/// </summary>
		public TimeReal WorkshopCardExpiryDate;

		/// <summary>
		/// Vehicle identification number
		/// </summary>
		[XmlAttribute]
		public string VehicleIdentificationNumber;

		/// <summary>
		/// Vehicle registration identification
		/// </summary>
		public VehicleRegistrationIdentification VehicleRegistrationIdentification;

		/// <summary>
		/// W-Vehicle characteristic constant [impulses/km]
		/// </summary>
		[XmlAttribute]
		public uint WVehicleCharacteristicConstant;

		/// <summary>
		/// K constant of recording equipment [impulses/km]
		/// </summary>
		[XmlAttribute]
		public uint KConstantOfRecordingEquipment;

		/// <summary>
		/// L tyre circumference [mm]
		/// </summary>
		[XmlAttribute]
		public uint LTyreCircumference;

		/// <summary>
		/// Tyre size
		/// </summary>
		[XmlAttribute]
		public string TyreSize;

		/// <summary>
		/// Authorised speed [km/h]
		/// </summary>
		[XmlAttribute]
		public uint AuthorisedSpeed;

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
		/// Next calibration date
		/// </summary>
		public TimeReal NextCalibrationDate;
		#endregion

		#region Constructors
		/// <summary>
		/// protected constructor
		/// </summary>
		protected VuCalibrationRecordBase()
		{ }
		#endregion

		#region Public Methods
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		public virtual void Read(PackedAlignedReader r)
		{
			// Fields are read strictly in on-wire order with no length prefix, so reordering,
			// adding or dropping any read shifts every later field and corrupts the rest of the
			// record.
			CalibrationPurpose = CalibrationPurpose.Read(r);
			WorkshopName = Name.Read(r);
			WorkshopAddress = Address.Read(r);
			WorkshopCardNumber = FullCardNumber.Read(r);
			WorkshopCardExpiryDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);

			// The VIN occupies a fixed 17 bytes; the second argument is passed as 1 here and in
			// every other fixed-width string read in these files.
			VehicleIdentificationNumber = r.ReadString(17, 1);

			VehicleRegistrationIdentification = VehicleRegistrationIdentification.Read(r);

			// These three are 16-bit on the wire but stored in uint fields, so values from 0 to
			// 65535 fit without loss.
			WVehicleCharacteristicConstant = r.ReadUInt16();
			KConstantOfRecordingEquipment = r.ReadUInt16();
			LTyreCircumference = r.ReadUInt16();

			// Tyre size is a fixed 15-byte field; Trim strips the padding around shorter sizes,
			// unlike the workshop card calibration record, which keeps it.
			TyreSize = r.ReadString(15, 1).Trim();

			// Authorised speed is a single byte, so it is limited to 0-255 km/h.
			AuthorisedSpeed = r.ReadByte();

			OldOdometerValue = OdometerShort.Read(r);
			NewOdometerValue = OdometerShort.Read(r);

			OldTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			NewTimeValue = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);

			// The full time value read for the next calibration date is kept even though only the
			// date part is meaningful.
			NextCalibrationDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
		}
		#endregion
	}
}
