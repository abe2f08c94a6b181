/*
 * Reads one calibration entry as a fixed sequence of fields, each consuming its part of the stream
 * in the order of the statements, so moving a line shifts every later field. Nested types read
 * their own bytes, while plain numbers and strings come straight from the reader.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Calibration record - Vehicle Unit Data Block: VuCalibrationRecord
    /// </summary>
    public class VuCalibrationRecord	{
        // Corrected from being a byte
        public CalibrationPurpose calibrationPurpose;
        public Name workshopName;
        public Address workshopAddress;
        public FullCardNumber workshopCardNumber;
        public TimeReal workshopCardExpiryDate;
        [XmlAttribute]
        public string vehicleIdentificationNumber;
        public VehicleRegistrationIdentification vehicleRegistrationIdentification;
        [XmlAttribute]
        public uint wVehicleCharacteristicConstant;
        [XmlAttribute]
        public uint kConstantOfRecordingEquipment;
        [XmlAttribute]
        public uint lTyreCircumference;
        [XmlAttribute]
        public string tyreSize;		// Corrected from being a IA5String
        [XmlAttribute]
        public uint authorisedSpeed;
        public OdometerShort oldOdometerValue;
        public OdometerShort newOdometerValue;
        public TimeReal oldTimeValue;
        public TimeReal newTimeValue;
        public TimeReal nextCalibrationDate;
        public VuCalibrationRecord() { }
        public static VuCalibrationRecord Read(PackedAlignedReader r) {
            VuCalibrationRecord v = new VuCalibrationRecord();
            v.calibrationPurpose = CalibrationPurpose.Read(r);
            v.workshopName = Name.Read(r);
            v.workshopAddress = Address.Read(r);
            v.workshopCardNumber = FullCardNumber.Read(r);
            v.workshopCardExpiryDate = TimeReal.Read(r);
            // Kept as read, without the Trim that tyreSize gets.
            v.vehicleIdentificationNumber = r.ReadString(17,1);
            v.vehicleRegistrationIdentification = VehicleRegistrationIdentification.Read(r);
            // The three characteristic numbers are 16-bit reads held in uint, so each ranges from
            // 0 to 65535.
            v.wVehicleCharacteristicConstant = r.ReadUInt16();
            v.kConstantOfRecordingEquipment = r.ReadUInt16();
            v.lTyreCircumference = r.ReadUInt16();
            // Trim drops leading and trailing whitespace from the fixed-width read.
            v.tyreSize = r.ReadString(15,1).Trim();
            // One byte, so 0 to 255.
            v.authorisedSpeed = r.ReadByte();
            // The old/new odometer pair is read before the old/new time pair, and the next
            // calibration date comes last.
            v.oldOdometerValue = OdometerShort.Read(r);
            v.newOdometerValue = OdometerShort.Read(r);
            v.oldTimeValue = TimeReal.Read(r);
            v.newTimeValue = TimeReal.Read(r);
            v.nextCalibrationDate = TimeReal.Read(r);
            return v;
        }
    }   
} 
