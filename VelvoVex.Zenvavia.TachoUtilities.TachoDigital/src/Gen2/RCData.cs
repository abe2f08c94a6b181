/*
 * Parses Gen2 tachograph download structures from a binary stream into plain objects, field by
 * field, with a `PackedAlignedReader`. Each class reads its fields in a fixed order that must
 * match the byte layout, because nothing in the stream tags a field. Most classes use a static
 * `Read` factory; `SensorPairedRecord` instead fills itself through an instance `Read`. The array
 * classes first read a header of a one-byte record type, a two-byte record size and a two-byte
 * record count, then read that many elements. The XML and JSON attributes only shape
 * serialization, and `ToString` gives readable summaries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// Holds two pairings of a motion sensor with a vehicle unit, first and current, each as a
    /// date, an approval number and an extended serial number.
    /// </summary>
    public class SensorInstallation
	{
        public TimeReal SensorPairingDateFirst;
        [XmlAttribute]
        public string FirstVuApprovalNumber;
        public ExtendedSerialNumber FirstVuSerialNumber;

        public TimeReal SensorPairingDateCurrent;
        [XmlAttribute]
        public string CurrentVuApprovalNumber;
        public ExtendedSerialNumber CurrentVUSerialNumber;
        /// <summary>
        /// Reads six values in a fixed sequence; reordering any two calls would shift every later
        /// field, since the reader simply advances through the bytes.
        /// </summary>
        public static SensorInstallation Read(PackedAlignedReader r)
        {
            SensorInstallation result = new SensorInstallation();

            result.SensorPairingDateFirst = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            // The approval number takes a fixed width of 8 characters, so the following serial
            // number starts right after those 8.
            result.FirstVuApprovalNumber = r.ReadString(8);
            result.FirstVuSerialNumber = ExtendedSerialNumber.Read(r);

            result.SensorPairingDateCurrent = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            result.CurrentVuApprovalNumber = r.ReadString(8);
            result.CurrentVUSerialNumber = ExtendedSerialNumber.Read(r);

            return result;
        }
        public override string ToString()
        {
            // Calls ToString on the reference fields, so it needs an instance whose fields were
            // all set, such as one built by Read; an unset field makes it throw.
            return string.Format("[SensorInstallation: SensorPairingDateFirst={0}, FirstVuApprovalNumber={1}, FirstVuSerialNumber={2}, SensorPairingDateCurrent={3}, CurrentVuApprovalNumber={4}, CurrentVUSerialNumber={5}]",
                SensorPairingDateFirst.ToString(), FirstVuApprovalNumber, FirstVuSerialNumber.ToString(), SensorPairingDateCurrent.ToString(), CurrentVuApprovalNumber, CurrentVUSerialNumber.ToString());
        }
    }
    /// <summary>
    /// Uses the same byte layout as SensorInstallation; only the second date field carries a
    /// different name.
    /// </summary>
    public class sensorExternalGNSSInstallation
    {
        public TimeReal SensorPairingDateFirst;
        [XmlAttribute]
        public string FirstVuApprovalNumber;
        public ExtendedSerialNumber FirstVuSerialNumber;

        public TimeReal SensorCouplingDateCurrent;
        [XmlAttribute]
        public string CurrentVuApprovalNumber;
        public ExtendedSerialNumber CurrentVUSerialNumber;
        /// <summary>
        /// Reads the same sequence as SensorInstallation.Read: date, 8-character approval number
        /// and serial number, twice.
        /// </summary>
        public static sensorExternalGNSSInstallation Read(PackedAlignedReader r)
        {
            sensorExternalGNSSInstallation result = new sensorExternalGNSSInstallation();

            result.SensorPairingDateFirst = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            result.FirstVuApprovalNumber = r.ReadString(8);
            result.FirstVuSerialNumber = ExtendedSerialNumber.Read(r);

            result.SensorCouplingDateCurrent = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            result.CurrentVuApprovalNumber = r.ReadString(8);
            result.CurrentVUSerialNumber = ExtendedSerialNumber.Read(r);

            return result;
        }
        public override string ToString()
        {
            return string.Format("[SensorInstallation: SensorPairingDateFirst={0}, FirstVuApprovalNumber={1},FirstVuSerialNumber={2}, SensorCouplingDateCurrent={3}, CurrentVuApprovalNumber={4}, CurrentVUSerialNumber={5}]",
                SensorPairingDateFirst.ToString(), FirstVuApprovalNumber, FirstVuSerialNumber.ToString(), SensorCouplingDateCurrent.ToString(), CurrentVuApprovalNumber, CurrentVUSerialNumber.ToString());
        }
    }
    /// <summary>
    /// Three KMWCKey values stored back to back with no count or header in front of them.
    /// </summary>
    public class SensorInstallationSecData
    {
        public KMWCKey KMWCKey1;
        public KMWCKey KMWCKey2;
        public KMWCKey KMWCKey3;
        public static SensorInstallationSecData Read(PackedAlignedReader r)
        {
            SensorInstallationSecData result = new SensorInstallationSecData();
            // Each KMWCKey.Read advances the reader past one key, so the three fields follow
            // stream order.
            result.KMWCKey1 = KMWCKey.Read(r);
            result.KMWCKey2 = KMWCKey.Read(r);
            result.KMWCKey3 = KMWCKey.Read(r);

            return result;
        }

        public override string ToString()
        {
            return string.Format("[SensorInstallationSecData: KMWCKey1:{0}, KMWCKey2={1}, KMWCKey3={2}]",
              KMWCKey1.ToString(), KMWCKey2.ToString(), KMWCKey3.ToString());
        }
    }
    /// <summary>
    /// Unlike SensorInstallation, the serial number comes first here, then the approval number,
    /// then the pairing date.
    /// </summary>
    public class SensorPaired
    {
        public ExtendedSerialNumber SensorSerialNumber;
        [XmlAttribute]
        public string SensorApprovalNumber;
        public TimeReal SensorPairingDateFirst;
        /// <summary>
        /// Reads the serial number, an 8-character approval number and a DateTime-length date, in
        /// that order.
        /// </summary>
        public static SensorPaired Read(PackedAlignedReader r)
        {
            SensorPaired result = new SensorPaired();
            result.SensorSerialNumber = ExtendedSerialNumber.Read(r);
            result.SensorApprovalNumber = r.ReadString(8);
            result.SensorPairingDateFirst = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);

            return result;
        }
        public override string ToString()
        {
            return string.Format("[SensorPaired: SensorSerialNumber={0}, SensorApprovalNumber={1}, SensorPairingDateFirst={2}]",
                SensorSerialNumber.ToString(), SensorApprovalNumber.ToString(), SensorPairingDateFirst.ToString());
        }
    }
    /// <summary>
    /// Holds a run of equal-length signature blocks, kept as raw bytes without interpretation.
    /// </summary>
    public class SignatureRecordArray
    {
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Shared.RecordTypeCode RecordType;
        [XmlAttribute]
        public int RecordSize;
        [XmlAttribute]
        public int NoOfRecords;
        [XmlArrayItem(typeof(byte[]), ElementName = "ValString")]
        public List<byte[]> Signature;
        public static SignatureRecordArray Read(PackedAlignedReader r)
        {
            SignatureRecordArray result = new SignatureRecordArray();
            // The type byte is cast straight to the enum, so a value the enum does not define is
            // kept as its plain number.
            result.RecordType = (Shared.RecordTypeCode)r.ReadByte();
            // Size and count are unsigned 16-bit values, 0 to 65535, which always fit in an int.
            result.RecordSize = (int)r.ReadUInt16();
            result.NoOfRecords = (int)r.ReadUInt16();
            result.Signature = new List<byte[]>();
            // With RecordSize 64 and NoOfRecords 2, this reads 128 bytes after the 5-byte header
            // and yields two 64-byte arrays; a count of 0 leaves an empty list and consumes only
            // the header.
            for (int i = 0; i < result.NoOfRecords; i++)
            {
                var Signature = r.ReadBytes(result.RecordSize);
                result.Signature.Add(Signature);
            }

            return result;
        }
        public override string ToString()
        {
            return string.Format("[SignatureRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
        }
    }
    /// <summary>
    /// Callers create an instance and then call Read on it, as IReadable requires; Read is virtual
    /// so derived types can read more fields.
    /// </summary>
    public class SensorPairedRecord : IReadable, IComparable<SensorPairedRecord>
    {
        public ExtendedSerialNumber SensorSerialNumber;
        [XmlAttribute]
        public string SensorApprovalNumber;
        public TimeReal SensorPairingDate;

        public virtual void Read(PackedAlignedReader r)
        {
            SensorSerialNumber = ExtendedSerialNumber.Read(r);
            // Here the approval number is 16 characters wide, not the 8 the other sensor classes
            // read, so this record is 8 bytes longer than SensorPaired.
            SensorApprovalNumber = r.ReadString(16);
            SensorPairingDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
        }
        public override string ToString()
        {
            return string.Format("[SensorPairedRecor: SensorSerialNumber={0}, SensorApprovalNumber={1}, SensorPairingDate={2}]",
                SensorSerialNumber.ToString(), SensorApprovalNumber.ToString(), SensorPairingDate.ToString());
        }

        /// <summary>
        /// Orders records by pairing date; Nullable.Compare puts a null Time before any value. Both
        /// records and their SensorPairingDate must be non-null.
        /// </summary>
        public int CompareTo(SensorPairedRecord other)
        {
            return (Nullable.Compare<DateTime>(SensorPairingDate.Time, other.SensorPairingDate.Time));
        }
    }
    /// <summary>
    /// Contains elements to store values of tachograph payload structure for global part of download types 00H and 06H. Refer to section 3.8.5.
    /// </summary>
    public class TachographPayloadEncrypted
    {
        [XmlAttribute]
        public byte Tag;
        [XmlAttribute]
        public byte[] Length;
        [XmlAttribute]
        public byte PaddingContentIndicatorByte;
        [XmlAttribute]
        public byte[] EncryptedData;
        /// <summary>
        /// Always consumes exactly 196 bytes: a 1-byte tag, 2 length bytes, a 1-byte padding
        /// indicator and 192 data bytes, whatever value Length holds.
        /// </summary>
        public static TachographPayloadEncrypted Read(PackedAlignedReader r)
        {
            TachographPayloadEncrypted result = new TachographPayloadEncrypted();
            result.Tag = r.ReadByte();
            // The length is kept as two raw bytes and is not turned into a number or used to size
            // EncryptedData.
            result.Length = r.ReadBytes(2);
            result.PaddingContentIndicatorByte = r.ReadByte();
            result.EncryptedData = r.ReadBytes(192);
            return result;
        }

        public override string ToString()
        {
            return string.Format("[TachographPayloadEncrypted: Tag={0}, Length={1}, PaddingContentIndicatorByte={2},EncryptedData={3}]",
                Tag.ToString(), Length.ToString(), PaddingContentIndicatorByte.ToString(), EncryptedData.ToString());

        }
    }
    /// <summary>
    /// A headered array of vehicle registration numbers, sorted after reading.
    /// </summary>
    public class VuVehicleRegistrationNumberArray
    {
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Shared.RecordTypeCode RecordType;
        [XmlAttribute]
        public int RecordSize;
        [XmlAttribute]
        public int NoOfRecords;
        [XmlArrayItem(typeof(Shared.VehicleRegistrationNumber))]
        public List<Shared.VehicleRegistrationNumber> Records;

        public static VuVehicleRegistrationNumberArray Read(PackedAlignedReader r)
        {
            VuVehicleRegistrationNumberArray result = new VuVehicleRegistrationNumberArray();
            result.RecordType = (Shared.RecordTypeCode)r.ReadByte();
            result.RecordSize = (int)r.ReadUInt16();
            result.NoOfRecords = (int)r.ReadUInt16();

            result.Records = new List<Shared.VehicleRegistrationNumber>();
            // The width of each element comes from VehicleRegistrationNumber.Read, not from
            // RecordSize, which is only stored.
            for (int i = 0; i < result.NoOfRecords; i++)
            {
                var vehicleRegistrationNumber = new Shared.VehicleRegistrationNumber();
                vehicleRegistrationNumber = Shared.VehicleRegistrationNumber.Read(r);
                result.Records.Add(vehicleRegistrationNumber);
            }
            // Sorting uses the default comparer of VehicleRegistrationNumber, so Records ends up
            // in sorted order rather than stream order.
            if (result.Records != null) result.Records.Sort();
            return result;
        }
        public override string ToString()
        {
            string SensorStr = "";
            // Lists each record on its own line, prefixed with its index.
            for (int i = 0; i < Records.Count; i++)
                  SensorStr+=string.Format("Records{0}:{1}]\r\n", i, Records[i].ToString());

            return string.Format("[VuVehicleRegistrationNumberArray: NoOfRecords={0} \r\n",
                NoOfRecords.ToString()) + SensorStr;
        }
    }
    /// <summary>
    /// Holds one day of VU activity changes, preceded by a two-byte count only, without the type
    /// and size header the array classes read.
    /// </summary>
    public class VuActivityDailyData
    {
        [XmlAttribute]
        private int NoOfActivityChanges;
        [XmlArrayItem(typeof(Shared.ActivityChangeInfo))]
        public List<Shared.ActivityChangeInfo> ActivityChangeInfos;
        public static VuActivityDailyData Read(PackedAlignedReader r)
        {
            VuActivityDailyData result = new VuActivityDailyData();
            result.NoOfActivityChanges = (int)r.ReadUInt16();

            // The list capacity is preset to the count read just before, so adding the elements
            // does not grow the list again.
            result.ActivityChangeInfos = new List<Shared.ActivityChangeInfo>(result.NoOfActivityChanges);
            for (int i = 0; i < result.NoOfActivityChanges; i++)
            {
                // Each change is read in its VU form, chosen by the ECardVu.Vu argument.
                var ActivityChange = Shared.ActivityChangeInfo.Read(r, Shared.ActivityChangeInfo.ECardVu.Vu);
                result.ActivityChangeInfos.Add(ActivityChange);
            }
            
            return result;
        }
        public override string ToString()
        {
            string ActivityChange = "";
            // Appends one line per activity change, each with its index.
            for (int i = 0; i < ActivityChangeInfos.Count; i++)
                ActivityChange += string.Format("ActivityChangeInfo{0}:{1}]\r\n", i, ActivityChangeInfos[i].ToString());

            return string.Format("[VuActivityDailyData: NoOfActivityChanges={0} \r\n",
                NoOfActivityChanges.ToString()) + ActivityChange;
        }
    }
    /// <summary>
    /// A headered array of activity changes, read in VU form and then sorted.
    /// </summary>
    public class VuActivityDailyRecordArray
    {
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Shared.RecordTypeCode RecordType;
        [XmlAttribute]
        public int RecordSize;
        [XmlAttribute]
        public int NoOfRecords;
        [XmlArrayItem(typeof(Shared.ActivityChangeInfo))]
        public List<Shared.ActivityChangeInfo> Records;

        public static VuActivityDailyRecordArray Read(PackedAlignedReader r)
        {
            VuActivityDailyRecordArray result = new VuActivityDailyRecordArray();
            result.RecordType = (Shared.RecordTypeCode)r.ReadByte();
            result.RecordSize = (int)r.ReadUInt16();
            result.NoOfRecords = (int)r.ReadUInt16();

            result.Records = new List<Shared.ActivityChangeInfo>();
            for (int i = 0; i < result.NoOfRecords; i++)
            {
                // As in the other arrays, the element width comes from ActivityChangeInfo.Read,
                // not from RecordSize.
                var activityChangeInfo = Shared.ActivityChangeInfo.Read(r, Shared.ActivityChangeInfo.ECardVu.Vu);
                result.Records.Add(activityChangeInfo);
            }
            // Sorting by ActivityChangeInfo's comparer means list position no longer matches
            // stream position.
            if (result.Records != null) result.Records.Sort();
            return result;
        }
        public override string ToString()
		{
            return string.Format("[VuActivityDailyRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                RecordType.ToString(), RecordSize.ToString(), NoOfRecords.ToString());
		}
    }
    /// <summary>
    /// VU_CalibrationData.
    /// </summary>
    public class VuCalibrationData
    {
        /// <summary>
        /// NoOfVuCalibrationRecords indicates either the number of elements in the array field VuCalibrationRecords or the value 0.
        /// </summary>
        [XmlAttribute]
        public int NoOfVuCalibrationRecords;

        /// <summary>
        /// VuCalibrationRecords is an array of VU calibration data records.
        /// </summary>
        [XmlArrayItem(typeof(VuCalibrationRecord))]
        public List<VuCalibrationRecord> VuCalibrationRecords;

        /// <summary>
        /// Read the linear buffer using specified PackedAlignedReader object.
        /// </summary>
        public static VuCalibrationData Read(PackedAlignedReader r)
        {
            VuCalibrationData result = new VuCalibrationData();
            // The count here is a single byte, so at most 255 calibration records, unlike the
            // two-byte counts in the array classes.
            result.NoOfVuCalibrationRecords = r.ReadByte();

            // The capacity is set to the count, and a count of 0 gives an empty list with nothing
            // else read.
            result.VuCalibrationRecords = new List<VuCalibrationRecord>(result.NoOfVuCalibrationRecords);

            for (int i = 0; i < result.NoOfVuCalibrationRecords; i++)
            {
                // Each record is created and then fills itself through its instance Read, which
                // advances the shared reader.
                var calibrationRecord = new VuCalibrationRecord();
                calibrationRecord.Read(r);
                result.VuCalibrationRecords.Add(calibrationRecord);
            }
            
            return result;
        }
        public override string ToString()
        {
            // Each record's text is followed by "]", and the whole summary gets a closing "]"
            // after the last record.
            string CalibrationRecord = "";
            for (int i = 0; i < VuCalibrationRecords.Count; i++)
                CalibrationRecord += string.Format("VuCalibrationRecord{0}:{1}]\r\n", i, VuCalibrationRecords[i].ToString());

            return string.Format("[VuCalibrationData: NoOfVuCalibrationRecords={0} \r\n",
                NoOfVuCalibrationRecords.ToString()) + CalibrationRecord + "]";
        }
    }
}
