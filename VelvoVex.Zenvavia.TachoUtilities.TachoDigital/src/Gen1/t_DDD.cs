/*
 * Decodes fixed-layout binary records from a PackedAlignedReader into plain objects that can then
 * be serialized to XML or JSON or dumped as text. Each type reads its fields strictly in stream
 * order, so the reader's position is the only state shared between calls, and one field read out
 * of turn shifts every later one. Container types such as VuEventData read a count, call the
 * record type's Read that many times, then sort the list with the record's CompareTo. Record types
 * either build themselves in a static Read or override an instance Read that first lets their base
 * type consume the shared leading fields.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    /// <summary>
    /// Record whose decoded fields all come from PreviousVehicleInfoBase; this type adds only
    /// ordering by card withdrawal time and a text form.
    /// </summary>
    public class PreviousVehicleInfo : PreviousVehicleInfoBase, IComparable<PreviousVehicleInfo>
    {
        /// <summary>
        /// Delegates entirely to the base reader, so the bytes consumed are exactly those of
        /// PreviousVehicleInfoBase.
        /// </summary>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
        }
        public override string ToString()
        {
            // Both base fields are converted with an explicit ToString call, so neither may be
            // null when the text form is built.
            return string.Format("[PreviousVehicleInfo: VehicleRegistrationIdentification:{0},cardWithdrawalTime={1}]",
                                 VehicleRegistrationIdentification.ToString(),
                                 CardWithdrawalTime.ToString());

        }

        /// <summary>
        /// Orders by CardWithdrawalTime.Time through Nullable.Compare, so a record with no
        /// withdrawal time sorts before any dated one and two undated records compare equal; a null
        /// time against a set time returns a negative value.
        /// </summary>
        public int CompareTo(PreviousVehicleInfo other)
        {
            return Nullable.Compare(this.CardWithdrawalTime.Time, other.CardWithdrawalTime.Time);
        }
    }

    /// <summary>
    /// Holds an RSA public key as two raw byte arrays stored back to back: 128 bytes of modulus,
    /// then 8 bytes of public exponent, 136 bytes in all.
    /// </summary>
    public class PublicKey
    {
        public byte[] RsaKeyModulus;
        public byte[] RsaKeyPublicExponent;

        public PublicKey()
        {
        }
        /// <summary>
        /// Static factory that consumes exactly 136 bytes from the reader; the modulus must be read
        /// first because the exponent follows it in the stream.
        /// </summary>
        public static PublicKey Read(PackedAlignedReader r)
        {
            PublicKey publicKey = new PublicKey();
            publicKey.RsaKeyModulus = r.ReadBytes(128);
            publicKey.RsaKeyPublicExponent = r.ReadBytes(8);

            return publicKey;
        }
        public override string ToString()
        {
            return string.Format("[PublicKey: RsaKeyModulus:{0}, RsaKeyPublicExponent={1}]",
                                 RsaKeyModulus.ToString(),
                                 RsaKeyPublicExponent.ToString());

        }
    }

    /// <summary>
    /// Identifies a sensor by an extended serial number followed by three text fields; the strings
    /// are marked XmlAttribute so they appear as attributes, while the serial number stays a nested
    /// element.
    /// </summary>
    public class SensorIdentification
    {
        public ExtendedSerialNumber SensorSerialNumber; 
        [XmlAttribute]
        public string SensorApprovalNumber;  
        [XmlAttribute]
        public string SensorSCIdentifier;  
        [XmlAttribute]
        public string SensorOSIdentifier;
        public SensorIdentification()
        {
        }

        /// <summary>
        /// Reads the serial number, then strings with length arguments 8, 8 and 2, in that order;
        /// any change to this order misassigns every later field.
        /// </summary>
        public static SensorIdentification Read(PackedAlignedReader r)
        {
            SensorIdentification sensorIdentification = new SensorIdentification();

            sensorIdentification.SensorSerialNumber = ExtendedSerialNumber.Read(r);
            sensorIdentification.SensorApprovalNumber = r.ReadString(8);
            sensorIdentification.SensorSCIdentifier =r.ReadString(8);
            sensorIdentification.SensorOSIdentifier = r.ReadString(2);

            return sensorIdentification;
        }
        /// <summary>
        /// The three strings are passed to string.Format directly, so a null one prints as empty
        /// text; only the serial number has to be non-null here.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[SensorIdentification: SensorSerialNumber={0}, SensorApprovalNumber={1}, SensorSCIdentifier={2}, SensorOSIdentifier={3}]",
                                 SensorSerialNumber.ToString(),
                                 SensorApprovalNumber,
                                 SensorSCIdentifier,
                                 SensorOSIdentifier);

        }
    }

    /// <summary>
    /// Holds two pairing groups, the first and the current, each laid out as a date-time, an
    /// approval string of length 8 and an extended serial number.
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
        public SensorInstallation()
        {
        }

        /// <summary>
        /// Reads the whole first group before the current group; because both groups share one
        /// layout, swapping them would silently put the current pairing's values into the First
        /// fields.
        /// </summary>
        public static SensorInstallation Read(PackedAlignedReader r)
        {
            SensorInstallation sensorInstallation = new SensorInstallation();

           sensorInstallation.SensorPairingDateFirst = TimeReal.Read(r,TimeReal.ETimeLength.DateTime);
           sensorInstallation.FirstVuApprovalNumber = r.ReadString(8);
           sensorInstallation.FirstVuSerialNumber = ExtendedSerialNumber.Read(r);
           sensorInstallation.SensorPairingDateCurrent = TimeReal.Read(r, TimeReal.ETimeLength.DateTime) ;
           sensorInstallation.CurrentVuApprovalNumber = r.ReadString(8);
           sensorInstallation.CurrentVUSerialNumber = ExtendedSerialNumber.Read(r);

            return sensorInstallation;
        }
        public override string ToString()
        {
            return string.Format("[SensorInstallation: SensorPairingDateFirst={0}, FirstVuApprovalNumber={1}, FirstVuSerialNumber={2}, SensorPairingDateCurrent={3}, CurrentVuApprovalNumber={4},CurrentVUSerialNumber={5}]",
                                 SensorPairingDateFirst.ToString(),
                                 FirstVuApprovalNumber,
                                 FirstVuSerialNumber.ToString(),
                                 SensorPairingDateCurrent.ToString(),
                                 CurrentVuApprovalNumber,
                                 CurrentVUSerialNumber.ToString());

        }
    }

    /// <summary>
    /// Shorter pairing record: serial number, approval string of length 8 and first pairing date,
    /// read in that order; it declares no constructor, so the default public one is used.
    /// </summary>
    public class SensorPaired
    {
        public ExtendedSerialNumber SensorSerialNumber; 
        [XmlAttribute]
        public string SensorApprovalNumber;  
        public TimeReal SensorPairingDateFirst;

        public static SensorPaired Read(PackedAlignedReader r)
        {
            SensorPaired sensorPaired = new SensorPaired();
            sensorPaired.SensorSerialNumber = ExtendedSerialNumber.Read(r);
            sensorPaired.SensorApprovalNumber = r.ReadString(8);
            sensorPaired.SensorPairingDateFirst = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);

            return sensorPaired;
        }
        public override string ToString()
        {
            return string.Format("[SensorPaired: SensorSerialNumber={0}, SensorApprovalNumber={1}, SensorPairingDateFirst={2}]",
                                 SensorSerialNumber.ToString(),
                                 SensorApprovalNumber,
                                 SensorPairingDateFirst.ToString());

        }
    }

    /// <summary>
    /// Counted list of activity changes; the count is stored in the stream ahead of the entries.
    /// </summary>
    public class VuActivityDailyData
    {
        [XmlAttribute]
        public int NoOfActivityChanges;
        [XmlArrayItem(typeof(ActivityChangeInfo))]
        public System.Collections.Generic.List<ActivityChangeInfo> ActivityChangeInfos;

        public VuActivityDailyData()
        {
        }
        public static VuActivityDailyData Read(PackedAlignedReader r)
        {
            VuActivityDailyData vuActivityDailyData = new VuActivityDailyData();
            // The count is a 16-bit unsigned value, so up to 65535 entries; it also sets the
            // list's initial capacity so the adds below do not reallocate.
            vuActivityDailyData.NoOfActivityChanges = r.ReadUInt16();
            vuActivityDailyData.ActivityChangeInfos = new System.Collections.Generic.List<ActivityChangeInfo>(vuActivityDailyData.NoOfActivityChanges);
            // Exactly NoOfActivityChanges entries are read; with a count of zero the loop is
            // skipped and an empty, non-null list is returned.
            for (int i = 0; i < vuActivityDailyData.NoOfActivityChanges; ++i)
            {
                // Passing ECardVu.Vu selects the Vu variant of ActivityChangeInfo.Read for each
                // entry.
                ActivityChangeInfo activityChangeInfo = ActivityChangeInfo.Read(r, ActivityChangeInfo.ECardVu.Vu);
                vuActivityDailyData.ActivityChangeInfos.Add(activityChangeInfo);
            }
            // Sorting runs after every entry is read and uses ActivityChangeInfo's own ordering,
            // so list positions no longer match stream positions; List.Sort is not stable, so
            // entries that compare equal may swap places.
            if (vuActivityDailyData.ActivityChangeInfos.Count > 0)
            {
                vuActivityDailyData.ActivityChangeInfos.Sort();
            }

            return vuActivityDailyData;
        }
        /// <summary>
        /// Builds a multi-line dump: a header line with the count, then one line per entry tagged
        /// with its index, each line ending in CRLF.
        /// </summary>
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.ActivityChangeInfos.Count; ++i)
            {
                ss = ss + string.Format("ActivityChangeInfo{0}:{1}]\r\n", i, ActivityChangeInfos[i].ToString());

            }
            return string.Format("[VuActivityDailyData: NoOfActivityChanges={0} \r\n", this.NoOfActivityChanges.ToString())
                                  + ss;
        }

    }

    /// <summary>
    /// Counted list of calibration records whose count is a single byte, so at most 255 records.
    /// </summary>
    public class VuCalibrationData
    {
        [XmlAttribute]
        public int NoOfVuCalibrationRecords;
        [XmlArrayItem(typeof(VuCalibrationRecord))]
        public System.Collections.Generic.List<VuCalibrationRecord> VuCalibrationRecords;

        public VuCalibrationData()
        {

        }
        public static VuCalibrationData Read(PackedAlignedReader r)
        {
            VuCalibrationData vuCalibrationData = new VuCalibrationData();
            vuCalibrationData.NoOfVuCalibrationRecords = r.ReadByte();
            vuCalibrationData.VuCalibrationRecords = new System.Collections.Generic.List<VuCalibrationRecord>(vuCalibrationData.NoOfVuCalibrationRecords);
            for (int i = 0; i < vuCalibrationData.NoOfVuCalibrationRecords; ++i)
            {
                // Each record is constructed first and then filled by its instance Read, because
                // VuCalibrationRecord reads through an override of its base type's Read.
                VuCalibrationRecord vuCalibrationRecord = new VuCalibrationRecord();
                vuCalibrationRecord.Read(r);
                vuCalibrationData.VuCalibrationRecords.Add(vuCalibrationRecord);
            }
            // After sorting, records are ordered by workshop name (see
            // VuCalibrationRecord.CompareTo), not by the order they were stored in.
            if (vuCalibrationData.VuCalibrationRecords.Count > 0)
            {
                vuCalibrationData.VuCalibrationRecords.Sort();
            }

            return vuCalibrationData;
        }
        /// <summary>
        /// Same dump layout as the other containers, with one extra closing bracket appended after
        /// the last entry line.
        /// </summary>
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.VuCalibrationRecords.Count; ++i)
            {
                ss = ss + string.Format("VuCalibrationRecord{0}:{1}]\r\n", i, VuCalibrationRecords[i].ToString());

            }
            return string.Format("[VuCalibrationData: NoOfVuCalibrationRecords={0} \r\n", this.NoOfVuCalibrationRecords.ToString())
                                  + ss
                                  + ("]");
        }
    }

    /// <summary>
    /// All decoded fields live in VuCalibrationRecordBase; this type adds ordering by workshop name
    /// and a text form listing every base field.
    /// </summary>
    public class VuCalibrationRecord : VuCalibrationRecordBase, IReadable, IComparable<VuCalibrationRecord>
    {


        /// <summary>
        /// Compares WorkshopName.Val with string.CompareTo, which is culture-sensitive and ranks a
        /// null argument below any string; a name starting with A sorts ahead of one starting with
        /// B.
        /// </summary>
        public int CompareTo(VuCalibrationRecord other)
        {
            return this.WorkshopName.Val.CompareTo(other.WorkshopName.Val);
        }
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
        }
        /// <summary>
        /// Every argument except TyreSize gets an explicit ToString call, so any of those fields
        /// being null throws NullReferenceException, while a null TyreSize simply prints as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[VuCalibrationRecord: calibrationPurpose={0}, workshopName={1}, workshopAddress={2},workshopCardNumber={3}, workshopCardExpiryDate={4}, vehicleIdentificationNumber={5}vehicleRegistrationIdentification={6}, wVehicleCharacteristicConstant={7}, kConstantOfRecordingEquipment={8}, lTyreCircumference={9}, tyreSize={10},authorisedSpeed={11},oldOdometerValue={12}, newOdometerValue={13}], oldTimeValue={14}, newTimeValue={15}, nextCalibrationDate={16}]",
                                  this.CalibrationPurpose.ToString(),
                                  this.WorkshopName.ToString(),
                                  this.WorkshopAddress.ToString(),
                                  this.WorkshopCardNumber.ToString(),
                                  this.WorkshopCardExpiryDate.ToString(),
                                  this.VehicleIdentificationNumber.ToString(),
                                  this.VehicleRegistrationIdentification.ToString(),
                                  this.WVehicleCharacteristicConstant.ToString(),
                                  this.KConstantOfRecordingEquipment.ToString(),
                                  this.LTyreCircumference.ToString(),
                                  this.TyreSize,
                                  this.AuthorisedSpeed.ToString(),
                                  this.OldOdometerValue.ToString(),
                                  this.NewOdometerValue.ToString(),
                                  this.OldTimeValue.ToString(),
                                  this.NewTimeValue.ToString(),
                                  this.NextCalibrationDate.ToString()
                                 );
        }
    }

    /// <summary>
    /// Counted list of card insertion and withdrawal records with a 16-bit count, so up to 65535
    /// records, sorted after reading by insertion time.
    /// </summary>
    public class VuCardIWData
    {
        [XmlAttribute]
        public int NoOfIWRecords;
        [XmlArrayItem(typeof(VuCardIWRecord))]
        public System.Collections.Generic.List<VuCardIWRecord> VuCardIWRecords;

        public VuCardIWData()
        {
        }
        public static VuCardIWData Read(PackedAlignedReader r)
        {
            VuCardIWData vuCardIWData = new VuCardIWData();
            vuCardIWData.NoOfIWRecords = r.ReadUInt16();
            vuCardIWData.VuCardIWRecords = new System.Collections.Generic.List<VuCardIWRecord>(vuCardIWData.NoOfIWRecords);
            for (int i = 0; i < vuCardIWData.NoOfIWRecords; ++i)
            {
                // Each record comes from the static VuCardIWRecord.Read, which returns a new
                // object, unlike the calibration and lock records that are constructed here and
                // filled in place.
                VuCardIWRecord vuCardIWRecord = VuCardIWRecord.Read(r);
                vuCardIWData.VuCardIWRecords.Add(vuCardIWRecord);
            }
            if (vuCardIWData.VuCardIWRecords.Count > 0)
            {
                vuCardIWData.VuCardIWRecords.Sort();
            }
            return vuCardIWData;
        }
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.VuCardIWRecords.Count; ++i)
            {
                ss = ss + string.Format("VuCardIWRecord{0}:{1}]\r\n", i, VuCardIWRecords[i].ToString());

            }
            return string.Format("VuCardIWData: NoOfIWRecords={0} \r\n", this.NoOfIWRecords.ToString())
                                  + ss;
        }
    }

    /// <summary>
    /// One card session in a slot: holder name, card number and expiry, insertion time and
    /// odometer, slot, withdrawal time and odometer, previous vehicle info and manual input flag;
    /// the four Get methods at the end expose parts of it through ICardIWRecord.
    /// </summary>
    public class VuCardIWRecord : ICardIWRecord, IComparable<VuCardIWRecord>
    {
        public HolderName CardHolderName;
        public FullCardNumber FullCardNumber;
        public TimeReal CardExpiryDate;
        public TimeReal CardInsertionTime;
        public OdometerShort VehicleOdometerValueAtInsertion;
        /// <summary>
        /// Enum fields are written as XML attributes and, in JSON, through StringEnumConverter by
        /// name; a byte that matches no enum member still casts without error.
        /// </summary>
        [XmlAttribute, JsonConverter(typeof(StringEnumConverter))]
        public CardSlotNumberCode CardSlotNumber;
        public TimeReal CardWithdrawalTime;
        public OdometerShort VehicleOdometerValueAtWithdrawal;
        public PreviousVehicleInfo PreviousVehicleInfo;
        [XmlAttribute, JsonConverter(typeof(StringEnumConverter))]
        public ManualInputFlagCode ManualInputFlag;

        /// <summary>
        /// Reads ten fields in stream order; insertion data comes before the slot number and
        /// withdrawal data after it, so these calls must keep exactly the stored layout.
        /// </summary>
        public static VuCardIWRecord Read(PackedAlignedReader r)
        {
            VuCardIWRecord vuCardIWRecord = new VuCardIWRecord();
            vuCardIWRecord.CardHolderName = HolderName.Read(r);
            vuCardIWRecord.FullCardNumber = FullCardNumber.Read(r);
            vuCardIWRecord.CardExpiryDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            vuCardIWRecord.CardInsertionTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            vuCardIWRecord.VehicleOdometerValueAtInsertion = OdometerShort.Read(r);
            vuCardIWRecord.CardSlotNumber = (CardSlotNumberCode)r.ReadByte();
            vuCardIWRecord.CardWithdrawalTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            vuCardIWRecord.VehicleOdometerValueAtWithdrawal = OdometerShort.Read(r);
            // PreviousVehicleInfo uses an instance Read, so it is constructed first and filled in
            // place, between the withdrawal odometer and the manual input flag.
            PreviousVehicleInfo previousVehicleInfo = new PreviousVehicleInfo();
            previousVehicleInfo.Read(r);
            vuCardIWRecord.PreviousVehicleInfo = previousVehicleInfo;
            vuCardIWRecord.ManualInputFlag = (ManualInputFlagCode)r.ReadByte();

            return vuCardIWRecord;
        }

        /// <summary>
        /// Orders sessions by insertion time via Nullable.Compare; a record whose insertion time is
        /// null sorts first.
        /// </summary>
        public int CompareTo(VuCardIWRecord other)
        {
            return Nullable.Compare(this.CardInsertionTime.Time, other.CardInsertionTime.Time);
        }
        public override string ToString()
        {
            return string.Format("[VuCardIWRecord: CardHolderName={0}, FullCardNumber={1}, CardExpiryDate={2}, CardInsertionTime={3}, VehicleOdometerValueAtInsertion={4},CardSlotNumber={5}, CardWithdrawalTime={6}, VehicleOdometerValueAtWithdrawal={7}, PreviousVehicleInfo={8}, ManualInputFlag={9}]",
                                 CardHolderName.ToString(),
                                 FullCardNumber.ToString(),
                                 CardExpiryDate.ToString(),
                                 CardInsertionTime.ToString(),
                                 VehicleOdometerValueAtInsertion.ToString(),
                                 CardSlotNumber.ToString(),
                                 CardWithdrawalTime.ToString(),
                                 VehicleOdometerValueAtWithdrawal.ToString(),
                                 this.PreviousVehicleInfo.ToString(),
                                 ManualInputFlag.ToString()
                                );

        }

        public CardSlotNumberCode GetCardSlotNumber()
        {
            return CardSlotNumber;
        }

        /// <summary>
        /// Unwraps the nullable insertion time with Value, so it throws InvalidOperationException
        /// when that time is null.
        /// </summary>
        public DateTime GetCardInsertionTime()
        {
            return CardInsertionTime.Time.Value;
        }

        /// <summary>
        /// Passes the nullable withdrawal time through unchanged, leaving a null for the caller to
        /// handle.
        /// </summary>
        public DateTime? GetCardWithdrawalTime()
        {
            return CardWithdrawalTime.Time;
        }

        /// <summary>
        /// Returns the text of the card number held inside FullCardNumber.
        /// </summary>
        public string GetCardNumber()
        {
            return FullCardNumber.CardNumber.Val;
        }
    }

    /// <summary>
    /// Counted list of company lock records with a one-byte count, so at most 255; after reading
    /// they are sorted by company name.
    /// </summary>
    public class VuCompanyLocksData
    {
        /// <summary>
        /// This count has no XmlAttribute, so XmlSerializer writes it as a child element rather
        /// than an attribute as the other containers' counts are.
        /// </summary>
        public int NoOfLocks;
        [XmlArrayItem(typeof(VuCompanyLocksRecord))]
        public System.Collections.Generic.List<VuCompanyLocksRecord> VuCompanyLocksRecords;

        public VuCompanyLocksData()
        {
        }
        public static VuCompanyLocksData Read(PackedAlignedReader r)
        {
            VuCompanyLocksData vuCompanyLocksData = new VuCompanyLocksData();
            vuCompanyLocksData.NoOfLocks = r.ReadByte();
            vuCompanyLocksData.VuCompanyLocksRecords = new System.Collections.Generic.List<VuCompanyLocksRecord>(vuCompanyLocksData.NoOfLocks);
            for (int i = 0; i < vuCompanyLocksData.NoOfLocks; ++i)
            {
                VuCompanyLocksRecord vuCompanyLocksRecord = new VuCompanyLocksRecord();
                vuCompanyLocksRecord.Read(r);
                vuCompanyLocksData.VuCompanyLocksRecords.Add(vuCompanyLocksRecord);
            }
            if (vuCompanyLocksData.VuCompanyLocksRecords.Count > 0)
            {
                vuCompanyLocksData.VuCompanyLocksRecords.Sort();
            }

            return vuCompanyLocksData;
        }
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.VuCompanyLocksRecords.Count; ++i)
            {
                ss = ss + string.Format("VuCompanyLocksRecord{0}:{1}]\r\n", i, VuCompanyLocksRecords[i].ToString());

            }
            return string.Format("[VuCompanyLocksData: NoOfLocks={0} \r\n", this.NoOfLocks.ToString()) 
                                  + ss;
        }
    }

    /// <summary>
    /// Extends the base lock record with the company card number, which follows the base fields in
    /// the stream.
    /// </summary>
    public class VuCompanyLocksRecord : VuCompanyLocksRecordBase, IReadable, IComparable<VuCompanyLocksRecord>
    {
        public FullCardNumber CompanyCardNumber;

        public VuCompanyLocksRecord()
        {
        }
        public override void Read(PackedAlignedReader r)
        {
            // The base fields must be consumed first; reading the card number before base.Read
            // would take its bytes from the start of the record.
            base.Read(r);
            CompanyCardNumber = FullCardNumber.Read(r);
        }

        /// <summary>
        /// Orders by CompanyName.Val with culture-sensitive string comparison, so records of one
        /// company end up next to each other.
        /// </summary>
        public int CompareTo(VuCompanyLocksRecord other)
        {
            return this.CompanyName.Val.CompareTo(other.CompanyName.Val);
        }
        public override string ToString()
        {
            return string.Format("[VuCompanyLocksRecord: LockInTime={0}, LockOutTime={1}, CompanyName={2}, CompanyAddress={3}, CompanyCardNumber={4}",
                                 LockInTime.ToString(),
                                 LockOutTime.ToString(),
                                 CompanyName.ToString(),
                                 CompanyAddress.ToString(), 
                                 CompanyCardNumber.ToString() 
                                );
        }
    }

    /// <summary>
    /// Counted list of control records with a one-byte count, sorted by control time once all are
    /// read.
    /// </summary>
    public class VuControlActivityData
    {
        [XmlAttribute]
        public int NoOfControls;
        [XmlArrayItem(typeof(VuControlActivityRecord))]
        public System.Collections.Generic.List<VuControlActivityRecord> VuControlActivityRecords;

        public VuControlActivityData()
        {
        }
        public static VuControlActivityData Read(PackedAlignedReader r)
        {
            VuControlActivityData vuControlActivityData = new VuControlActivityData();
            vuControlActivityData.NoOfControls = r.ReadByte();
            vuControlActivityData.VuControlActivityRecords = new System.Collections.Generic.List<VuControlActivityRecord>(vuControlActivityData.NoOfControls);
            for (int i = 0; i < vuControlActivityData.NoOfControls; ++i)
            {
                VuControlActivityRecord vuControlActivityRecord = new VuControlActivityRecord();
                vuControlActivityRecord.Read(r);
                vuControlActivityData.VuControlActivityRecords.Add(vuControlActivityRecord);
            }
            if (vuControlActivityData.VuControlActivityRecords.Count > 0)
            {
                vuControlActivityData.VuControlActivityRecords.Sort();
            }
            return vuControlActivityData;
        }
    }

    /// <summary>
    /// Adds a control card number and a download period to the base control record; ordering and
    /// the text form also use ControlType and ControlTime from the base.
    /// </summary>
    public class VuControlActivityRecord : VuControlActivityRecordBase , IComparable<VuControlActivityRecord>
    {
        public FullCardNumber ControlCardNumber;
        public TimeReal DownloadPeriodBeginTime;
        public TimeReal DownloadPeriodEndTime;

        public VuControlActivityRecord()
        {
        }
        /// <summary>
        /// After the base fields, reads the card number and then the period begin and end times;
        /// the two times share one layout, so only their order decides which is which.
        /// </summary>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            ControlCardNumber = FullCardNumber.Read(r);
            DownloadPeriodBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            DownloadPeriodEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
        }

        /// <summary>
        /// Orders by ControlTime with Nullable.Compare, putting records with no control time first.
        /// </summary>
        public int CompareTo(VuControlActivityRecord other)
        {
            return Nullable.Compare(this.ControlTime.Time, other.ControlTime.Time);
        }

        public override string ToString()
        {
            return string.Format("[VuControlActivityRecord: ControlType={0}, ControlTime={1}, ControlCardNumber={2}, DownloadPeriodBeginTime={3}, DownloadPeriodEndTime={4}]",
                                  ControlType.ToString(),
                                  ControlTime.ToString(),
                                  ControlCardNumber.ToString(),
                                  DownloadPeriodBeginTime.ToString(),
                                  DownloadPeriodEndTime.ToString() );
        }
    }

    /// <summary>
    /// Counted list of speed blocks with a 16-bit count.
    /// </summary>
    public class VuDetailedSpeedData
    {
        [XmlAttribute]
        public int NoOfSpeedBlocks;
        [XmlArrayItem(typeof(VuDetailedSpeedBlock))]
        // number of the blocks in this data will be noOfSpeedBlock
        public System.Collections.Generic.List<VuDetailedSpeedBlock> VuDetailedSpeedBlocks;

        public static VuDetailedSpeedData Read(PackedAlignedReader r)
        {
            VuDetailedSpeedData vuDetailedSpeedData = new VuDetailedSpeedData();
            // The 16-bit count allows up to 65535 blocks and also sets the list's initial
            // capacity.
            vuDetailedSpeedData.NoOfSpeedBlocks = r.ReadUInt16();
            vuDetailedSpeedData.VuDetailedSpeedBlocks = new System.Collections.Generic.List<VuDetailedSpeedBlock>(vuDetailedSpeedData.NoOfSpeedBlocks);
            for (int i = 0; i < vuDetailedSpeedData.NoOfSpeedBlocks; ++i)
            {
                VuDetailedSpeedBlock vuDetailedSpeedBlock = new VuDetailedSpeedBlock();
                vuDetailedSpeedBlock.Read(r);
                vuDetailedSpeedData.VuDetailedSpeedBlocks.Add(vuDetailedSpeedBlock);
            }
            // Blocks are ordered by VuDetailedSpeedBlock's own comparison, so list position need
            // not match stream position.
            if (vuDetailedSpeedData.VuDetailedSpeedBlocks.Count > 0)
            {
                vuDetailedSpeedData.VuDetailedSpeedBlocks.Sort();
            }

            return vuDetailedSpeedData;
        }
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.VuDetailedSpeedBlocks.Count; ++i)
            {
                ss = ss + string.Format("VuDetailedSpeedBlocks{0}:{1}\r\n", i, VuDetailedSpeedBlocks[i].ToString());

            }
            return string.Format("[VuDetailedSpeedData: NoOfSpeedBlocks={0} \r\n", this.NoOfSpeedBlocks.ToString())
                                  + ss
                                  + ("]");
        }
    }

    /// <summary>
    /// Single download entry of time, card number and company or workshop name, read in that order;
    /// comparable by download time so several entries can be sorted.
    /// </summary>
    public class VuDownloadActivityData : IComparable<VuDownloadActivityData>
    {
        public TimeReal DownloadingTime;  
        public FullCardNumber FullCardNumber;  
        public Name CompanyOrWorkshopName;
        public VuDownloadActivityData()
        {
        }
        public static VuDownloadActivityData Read(PackedAlignedReader r)
        {
            VuDownloadActivityData vuDownloadActivityData = new VuDownloadActivityData();
            vuDownloadActivityData.DownloadingTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            vuDownloadActivityData.FullCardNumber = FullCardNumber.Read(r);
            vuDownloadActivityData.CompanyOrWorkshopName = Name.Read(r);

            return vuDownloadActivityData;
        }

        /// <summary>
        /// Nullable.Compare on DownloadingTime.Time: a missing time sorts ahead of any set time.
        /// </summary>
        public int CompareTo(VuDownloadActivityData other)
        {
            return Nullable.Compare(this.DownloadingTime.Time, other.DownloadingTime.Time);
        }
        public override string ToString()
        {
            return string.Format("[VuDownloadActivityData: DownloadingTime={0}, FullCardNumber={1}, CompanyOrWorkshopName={2}]",
                                 DownloadingTime.ToString(),
                                 FullCardNumber.ToString(),
                                 CompanyOrWorkshopName.ToString());
        }
    }
    /// <summary>
    /// Counted list of events with a one-byte count, so at most 255, sorted by event begin time
    /// after reading.
    /// </summary>
    public class VuEventData
	{
    	[XmlAttribute]
        public int NoOfVuEvents;
        [XmlArrayItem(typeof(VuEventRecord))]
        // number of the blocks in this data will be noOfVuEvvents 
        public System.Collections.Generic.List<VuEventRecord> VuEventRecords;

        public VuEventData()
        {
        }

        public static VuEventData Read(PackedAlignedReader r)
        {
            VuEventData vuEventData = new VuEventData();
            vuEventData.NoOfVuEvents = r.ReadByte();
            vuEventData.VuEventRecords = new System.Collections.Generic.List<VuEventRecord>(vuEventData.NoOfVuEvents);
            for (int i = 0; i < vuEventData.NoOfVuEvents; ++i)
            {
                VuEventRecord vuEventRecord = new VuEventRecord();
                vuEventRecord.Read(r);
                vuEventData.VuEventRecords.Add(vuEventRecord);
            }
            if (vuEventData.VuEventRecords.Count > 0)
            {
                vuEventData.VuEventRecords.Sort();
            }
            return vuEventData;
        }
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.VuEventRecords.Count; ++i)
            {
                ss = ss + string.Format("VuEventRecord{0}:{1}]\r\n", i, VuEventRecords[i].ToString());

            }
            return string.Format("[VuEventData: NOfVuEvents={0} \r\n", NoOfVuEvents.ToString())
                                  + ss;
        }
	}

    /// <summary>
    /// Extends the base event record with the card numbers in the driver and codriver slots at the
    /// event's begin and end, plus a one-byte count of similar events.
    /// </summary>
    public class VuEventRecord : VuEventRecordBase, IComparable<VuEventRecord>
    {
        public FullCardNumber CardNumberDriverSlotBegin;
        public FullCardNumber CardNumberCodriverSlotBegin;
        public FullCardNumber CardNumberDriverSlotEnd;
        public FullCardNumber CardNumberCodriverSlotEnd;
        [XmlAttribute]
        public int SimilarEventsNumber;

        /// <summary>
        /// Read order is driver begin, codriver begin, driver end, codriver end; ToString prints
        /// them as driver begin, driver end, then the codriver pair, which has no effect on
        /// parsing.
        /// </summary>
        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);

            CardNumberDriverSlotBegin = FullCardNumber.Read(r);
            CardNumberCodriverSlotBegin = FullCardNumber.Read(r);
            CardNumberDriverSlotEnd = FullCardNumber.Read(r);
            CardNumberCodriverSlotEnd = FullCardNumber.Read(r);
            // Taken from a single byte, so the value ranges from 0 to 255.
            SimilarEventsNumber = r.ReadByte();
            return;
        }
        /// <summary>
        /// Orders by EventBeginTime with Nullable.Compare; events with no begin time sort first.
        /// </summary>
        public int CompareTo(VuEventRecord other)
        {
            return Nullable.Compare(this.EventBeginTime.Time, other.EventBeginTime.Time);
        }
        public override string ToString()
        {
            return string.Format("[VuEventRecord: EventType={0}, EventRecordPurpose={1}, EventBeginTime={2}, EventEndTime={3}, CardNumberDriverSlotBegin={4}, CardNumberDriverSlotEnd={5}, CardNumberCodriverSlotBegin={6}, CardNumberCodriverSlotEnd={7}, SimilarEventsNumber={8}]",
                                 EventType.ToString(),
                                 EventRecordPurpose.ToString(),
                                 EventBeginTime.ToString(),
                                 EventEndTime.ToString(),
                                 CardNumberDriverSlotBegin.ToString(),
                                 CardNumberDriverSlotEnd.ToString(),
                                 CardNumberCodriverSlotBegin.ToString(),
                                 CardNumberCodriverSlotEnd.ToString(),
                                 SimilarEventsNumber.ToString()        
                                );

        }
    }

    /// <summary>
    /// Counted list of fault records; each record fills itself through an instance Read and the
    /// list is then sorted by VuFaultRecord's own comparison.
    /// </summary>
    public class VuFaultData
    {
    	[XmlAttribute]
        public int NOfVuFaults;
        [XmlArrayItem(typeof(VuFaultRecord))]
        // number of the blocks in this data will be noOfVuFaults 
        public System.Collections.Generic.List<VuFaultRecord> VuFaultRecords;

        public VuFaultData()
        {
        }
        public static VuFaultData Read(PackedAlignedReader r)
        {
            VuFaultData vuFaultData = new VuFaultData();
            // One byte, so at most 255 faults; a count of zero yields an empty, non-null list.
            vuFaultData.NOfVuFaults = r.ReadByte();
            vuFaultData.VuFaultRecords = new System.Collections.Generic.List<VuFaultRecord>(vuFaultData.NOfVuFaults);
            for (int i = 0; i < vuFaultData.NOfVuFaults; ++i)
            {
                VuFaultRecord vuFaultRecord = new VuFaultRecord();
                vuFaultRecord.Read(r);
                vuFaultData.VuFaultRecords.Add(vuFaultRecord);
            }
            if (vuFaultData.VuFaultRecords.Count > 0)
            {
                vuFaultData.VuFaultRecords.Sort();
            }
            return vuFaultData;
        }
        public override string ToString()
        {
            string ss = "";
            for (int i = 0; i < this.VuFaultRecords.Count; ++i)
            {
                ss = ss + string.Format("VuFaultRecord{0}:{1}]\r\n", i, VuFaultRecords[i].ToString());

            }
            return string.Format("[VuFaultData: NOfVuFaults={0} \r\n", this.NOfVuFaults.ToString())
                                  + ss;
        }
    }


}
