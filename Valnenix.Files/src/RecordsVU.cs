/*
 * Turns the contents of a vehicle unit download into typed values. VehicleUnit holds a
 * FileContents and looks up each part by a group key ("7601", "7605" or "7602"), a part name and a
 * 1-based occurrence. It decodes fixed byte offsets into the structs, and falls back to a default
 * struct when the part is absent. Record lists are sliced into fixed-length records, built on
 * first read and cached. Each DayOfActivityRecord also waits until first read before decoding its
 * card records and activity changes. The same lookups feed a 60-byte device file header and file
 * names in three naming conventions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valnenix.System;

namespace Valnenix.Files
{

    #region IO_RecordFiles

    /// <summary>
    /// Typed list of DayOfActivityRecord on top of CollectionBase; Add is internal, so only code in
    /// this assembly fills it, and the indexer is read-only.
    /// </summary>
    public class DayOfActivityRecordCollection : global::System.Collections.CollectionBase
    {
        internal void Add(DayOfActivityRecord item)
        {
            this.InnerList.Add(item);
        }
        /// <summary>
        /// Returns the typed enumerator so foreach over this collection yields DayOfActivityRecord
        /// directly.
        /// </summary>
        public DayOfActivityRecordEnumerator GetEnumerator()
        {
            return new DayOfActivityRecordEnumerator(this);
        }
        public DayOfActivityRecord this[int index]
        {
            get
            {
                return (DayOfActivityRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// Walks a DayOfActivityRecordCollection by position, reading the live collection on every step
    /// rather than a snapshot.
    /// </summary>
    public class DayOfActivityRecordEnumerator : global::System.Collections.IEnumerator
    {
        /// <summary>
        /// -1 means "before the first element"; Count means "past the end"; both make Current
        /// throw.
        /// </summary>
        int index = -1;
        DayOfActivityRecord currentElement = null;
        DayOfActivityRecordCollection collection;
        internal DayOfActivityRecordEnumerator(DayOfActivityRecordCollection collection)
        {
            this.collection = collection;
        }

        #region IEnumerator ÉÅÉďÉoÅ[

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public DayOfActivityRecord Current
        {
            get
            {
                // Current is only valid after a MoveNext that returned true; it throws both before
                // the first move and after the end is reached.
                if (this.index == -1 || this.index >= this.collection.Count)
                {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                else return this.currentElement;
            }
        }

        public void Reset()
        {
            index = -1;
            currentElement = null;
        }

        public bool MoveNext()
        {
            // Advances while a next element exists. With Count 2, the first call reaches index 0,
            // the second index 1, and the third fails.
            if (index < this.collection.Count - 1)
            {
                index++;
                this.currentElement = this.collection[index];
                return true;
            }
            else
            {
                // Pins the index at Count, so later MoveNext calls keep returning false and
                // Current keeps throwing until Reset.
                index = this.collection.Count;
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Typed list of CardIWDataRecord, filled only from inside the assembly by
    /// DayOfActivityRecord.CardIWDataRecords.
    /// </summary>
    public class CardIWDataRecordCollection : global::System.Collections.CollectionBase
    {
        internal void Add(CardIWDataRecord item)
        {
            this.InnerList.Add(item);
        }
        public CardIWDataRecordEnumerator GetEnumerator()
        {
            return new CardIWDataRecordEnumerator(this);
        }
        public CardIWDataRecord this[int index]
        {
            get
            {
                return (CardIWDataRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// Same walk-by-index enumerator as the one above, over CardIWDataRecord values.
    /// </summary>
    public class CardIWDataRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        CardIWDataRecord currentElement;
        CardIWDataRecordCollection collection;
        internal CardIWDataRecordEnumerator(CardIWDataRecordCollection collection)
        {
            this.collection = collection;
        }

        #region IEnumerator ÉÅÉďÉoÅ[

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public CardIWDataRecord Current
        {
            get
            {
                if (this.index == -1 || this.index >= this.collection.Count)
                {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                else return this.currentElement;
            }
        }

        public void Reset()
        {
            this.index = -1;
            // The element is a struct and cannot be null, so Reset stores a default record;
            // Current still throws until MoveNext is called again.
            this.currentElement = new CardIWDataRecord();
        }

        public bool MoveNext()
        {
            if (this.index < this.collection.Count - 1)
            {
                this.index++;
                this.currentElement = this.collection[this.index];
                return true;
            }
            else
            {
                this.index = this.collection.Count;
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Typed list of VUCalibrationRecord, filled by VehicleUnit.CalibrationRecords.
    /// </summary>
    public class VUCalibrationRecordCollection : global::System.Collections.CollectionBase
    {
        internal void Add(VUCalibrationRecord item)
        {
            this.InnerList.Add(item);
        }
        public VUCalibrationRecordEnumerator GetEnumerator()
        {
            return new VUCalibrationRecordEnumerator(this);
        }
        public VUCalibrationRecord this[int index]
        {
            get
            {
                return (VUCalibrationRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// Index-based enumerator over VUCalibrationRecord with the same -1 and Count bounds as the
    /// others.
    /// </summary>
    public class VUCalibrationRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        VUCalibrationRecord currentElement;
        VUCalibrationRecordCollection collection;
        internal VUCalibrationRecordEnumerator(VUCalibrationRecordCollection collection)
        {
            this.collection = collection;
        }

        #region IEnumerator ÉÅÉďÉoÅ[

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public VUCalibrationRecord Current
        {
            get
            {
                if (this.index == -1 || this.index >= this.collection.Count)
                {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                else return this.currentElement;
            }
        }

        public void Reset()
        {
            this.index = -1;
            this.currentElement = new VUCalibrationRecord();
        }

        public bool MoveNext()
        {
            if (this.index < this.collection.Count - 1)
            {
                this.index++;
                this.currentElement = this.collection[this.index];
                return true;
            }
            else
            {
                this.index = this.collection.Count;
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Typed list of CompanyLockRecord, filled by VehicleUnit.CompanyLockRecords.
    /// </summary>
    public class CompanyLockRecordCollection : global::System.Collections.CollectionBase
    {
        internal void Add(CompanyLockRecord item)
        {
            this.InnerList.Add(item);
        }
        public CompanyLockRecordEnumerator GetEnumerator()
        {
            return new CompanyLockRecordEnumerator(this);
        }
        public CompanyLockRecord this[int index]
        {
            get
            {
                return (CompanyLockRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// Index-based enumerator over CompanyLockRecord with the same -1 and Count bounds as the
    /// others.
    /// </summary>
    public class CompanyLockRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        CompanyLockRecord currentElement;
        CompanyLockRecordCollection collection;
        internal CompanyLockRecordEnumerator(CompanyLockRecordCollection collection)
        {
            this.collection = collection;
        }

        #region IEnumerator ÉÅÉďÉoÅ[

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public CompanyLockRecord Current
        {
            get
            {
                if (this.index == -1 || this.index >= this.collection.Count)
                {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                else return this.currentElement;
            }
        }

        public void Reset()
        {
            this.index = -1;
            this.currentElement = new CompanyLockRecord();
        }

        public bool MoveNext()
        {
            if (this.index < this.collection.Count - 1)
            {
                this.index++;
                this.currentElement = this.collection[this.index];
                return true;
            }
            else
            {
                this.index = this.collection.Count;
                return false;
            }
        }
        #endregion
    }

    #endregion

    #region StructsFile
    /// <summary>
    /// Decodes 32 bytes: a 17-character identification number, one nation byte and a 14-byte
    /// registration number. The input needs at least that length.
    /// </summary>
    public struct VehicleIdentification
    {
        public string vehicleIdentificationNumber;
        public byte vehicleRegistrationNation;
        public string vehicleRegistrationNumber;
        internal VehicleIdentification(byte[] data)
        {
            vehicleIdentificationNumber = ByteArray.ToIA5String(data, 0, 17);
            vehicleRegistrationNation = data[17];
            vehicleRegistrationNumber = ByteArray.ToString(data, 18, 14);
        }
    }
    /// <summary>
    /// Decodes 58 bytes: a 4-byte time, an 18-byte card number and a 36-byte name (4 + 18 + 36).
    /// </summary>
    public struct DownloadActivityData
    {
        public TimeReal downloadingTime;
        public FullCardNumber fullCardNumber;
        public string companyOrWorkshopName;
        internal DownloadActivityData(byte[] data)
        {
            downloadingTime = ByteArray.ToTimeReal(data,0);
            fullCardNumber = new FullCardNumber(ByteArray.Subbyte(data,4,18));
            companyOrWorkshopName = ByteArray.ToString(data,22,36);
        }
    }
    /// <summary>
    /// Two consecutive 4-byte times, so 8 bytes in all.
    /// </summary>
    public struct DownloadablePeriod
    {
        public TimeReal minDownloadableTime;
        public TimeReal maxDownloadableTime;
        internal DownloadablePeriod(byte[] data)
        {
            minDownloadableTime = ByteArray.ToTimeReal(data, 0);
            maxDownloadableTime = ByteArray.ToTimeReal(data, 4);
        }
    }
    /// <summary>
    /// Decodes a 116-byte block. The last field, an 8-character approval number at offset 108, ends
    /// at byte 116.
    /// </summary>
    public struct VUIdentification
    {
        public string vuManufacturerName;
        public string vuManufacturerAddress;
        public string vuPartNumber;
        public ExtendedSerialNumber vuSerialNumber;
        public string vuSoftwareVersion;
        public TimeReal vuSoftInstallationDate;
        public TimeReal vuManufacturingDate;
        public string vuApprovalNumber;
        internal VUIdentification(byte[] data)
        {
            vuManufacturerName = ByteArray.ToString(data,0,36);
            vuManufacturerAddress = ByteArray.ToString(data, 36, 36);
            vuPartNumber = ByteArray.ToIA5String(data, 72, 16);
            // The serial number occupies 8 bytes at offset 88. The software version starts right
            // after it at 96.
            vuSerialNumber = new ExtendedSerialNumber(ByteArray.Subbyte(data,88,8));
            vuSoftwareVersion = ByteArray.ToIA5String(data, 96, 4);
            vuSoftInstallationDate = ByteArray.ToTimeReal(data, 100);
            vuManufacturingDate = ByteArray.ToTimeReal(data, 104);
            vuApprovalNumber = ByteArray.ToIA5String(data, 108, 8);
        }
    }
    /// <summary>
    /// One card insertion/withdrawal record of 129 bytes; the last field is the 1-byte manual input
    /// flag at offset 128.
    /// </summary>
    public struct CardIWDataRecord
    {
        public string cardHolderSurname;
        public string cardHolderFirstNames;
        public FullCardNumber fullCardNumber;
        public TimeReal cardExpiryDate;
        public TimeReal cardInsertionTime;
        public uint vehicleOdometerValueAtInsertion;
        public Slot cardSlotNumber;
        public TimeReal cardWithdrawalTime;
        public uint vehicleOdometerValueAtWithdrawal;
        public byte previousVehicleRegistrationNation;
        public string previousVehicleRegistrationNumber;
        public TimeReal previousVehicleCardWithdrawalTime;
        public ManualInput manualInputFlag;
        internal CardIWDataRecord(byte[] data)
        {
            cardHolderSurname = ByteArray.ToString(data, 0, 36);
            cardHolderFirstNames = ByteArray.ToString(data, 36, 36);
            fullCardNumber = new FullCardNumber(ByteArray.Subbyte(data, 72, 18));
            cardExpiryDate = ByteArray.ToTimeReal(data, 90);
            cardInsertionTime = ByteArray.ToTimeReal(data, 94);
            // The odometer values are 3 bytes wide. That is why the slot byte follows at 101,
            // right after the 98 + 3 bytes.
            vehicleOdometerValueAtInsertion = ByteArray.ToUInt24(data, 98);
            // The byte is cast straight to Slot, so a value other than 0 or 1 yields an unnamed
            // Slot value rather than an error.
            cardSlotNumber = (Slot)ByteArray.ToUInt8(data, 101);
            cardWithdrawalTime = ByteArray.ToTimeReal(data, 102);
            vehicleOdometerValueAtWithdrawal = ByteArray.ToUInt24(data, 106);
            previousVehicleRegistrationNation = data[109];
            previousVehicleRegistrationNumber = ByteArray.ToString(data, 110, 14);
            previousVehicleCardWithdrawalTime = ByteArray.ToTimeReal(data, 124);
            manualInputFlag = (ManualInput)ByteArray.ToUInt8(data, 128);
        }
    }
    /// <summary>
    /// One calibration record of 167 bytes; the final field, next calibration date, is 4 bytes at
    /// offset 163.
    /// </summary>
    public struct VUCalibrationRecord
    {
        public CalibrationPurpose calibrationPurpose;
        public string workshopName;
        public string workshopAddress;
        public FullCardNumber workshopCardNumber;
        public TimeReal workshopCardExpiryDate;
        public string vehicleIdentificationNumber;
        public byte vehicleRegistrationNation;
        public string vehicleRegistrationNumber;
        public ushort wVehicleCharacteristicConstant;
        public ushort kConstantOfRecordingEquipment;
        public ushort lTyreCircumference;
        public string tyreSize;
        public byte authorisedSpeed;
        public uint oldOdometerValue;
        public uint newOdometerValue;
        public TimeReal oldTimeValue;
        public TimeReal newTimeValue;
        public TimeReal nextCalibrationDate;
        internal VUCalibrationRecord(byte[] data)
        {
            calibrationPurpose = (CalibrationPurpose)ByteArray.ToUInt8(data, 0);
            workshopName = ByteArray.ToString(data, 1, 36);
            workshopAddress = ByteArray.ToString(data, 37, 36);
            workshopCardNumber = new FullCardNumber(ByteArray.Subbyte(data, 73, 18));
            workshopCardExpiryDate = ByteArray.ToTimeReal(data, 91);
            vehicleIdentificationNumber = ByteArray.ToIA5String(data, 95, 17);
            vehicleRegistrationNation = (byte)ByteArray.ToUInt8(data, 112);
            vehicleRegistrationNumber = ByteArray.ToString(data, 113, 14);
            wVehicleCharacteristicConstant = ByteArray.ToUInt16(data, 127);
            kConstantOfRecordingEquipment = ByteArray.ToUInt16(data, 129);
            lTyreCircumference = ByteArray.ToUInt16(data, 131);
            tyreSize = ByteArray.ToIA5String(data, 133, 15);
            authorisedSpeed = (byte)ByteArray.ToUInt8(data, 148);
            // Old and new odometer values are 3 bytes each (149 to 151 and 152 to 154), followed
            // by the old time at 155.
            oldOdometerValue = ByteArray.ToUInt24(data, 149);
            newOdometerValue = ByteArray.ToUInt24(data, 152);
            oldTimeValue = ByteArray.ToTimeReal(data, 155);
            newTimeValue = ByteArray.ToTimeReal(data, 159);
            nextCalibrationDate = ByteArray.ToTimeReal(data, 163);
        }
    }
    /// <summary>
    /// A 98-byte company lock record: two 4-byte times, two 36-byte texts and an 18-byte card
    /// number at offset 80.
    /// </summary>
    public struct CompanyLockRecord
    {
        public TimeReal lockInTime;
        public TimeReal lockOutTime;
        public string companyName;
        public string companyAddress;
        public FullCardNumber companyCardNumber;
        internal CompanyLockRecord(byte[] data)
        {
            lockInTime = ByteArray.ToTimeReal(data, 0);
            lockOutTime = ByteArray.ToTimeReal(data, 4);
            companyName = ByteArray.ToString(data, 8, 36);
            companyAddress = ByteArray.ToString(data, 44, 36);
            companyCardNumber = new FullCardNumber(ByteArray.Subbyte(data, 80, 18));
        }
    }
    #endregion

    #region Records
    /// <summary>
    /// One day of vehicle unit activity. Only the date and end odometer are decoded at
    /// construction. The card records and activity changes keep their raw FileContent and are
    /// decoded on first read.
    /// </summary>
    public class DayOfActivityRecord
    {
        FileContent fcCardIWDataRecords;
        FileContent fcActivityDailyData;
        public TimeReal Date;
        public uint EndOdometer;
        CardIWDataRecordCollection cardIWDataRecords;
        ActivityChangeInfoCollection activityChangeInfo;
        internal DayOfActivityRecord(FileContent dayOfActivity, FileContent cardIWDataRecords,
            FileContent activityDailyData)
        {
            // The day part holds a 4-byte time at 0 and a 3-byte odometer at 4.
            this.Date = ByteArray.ToTimeReal(dayOfActivity.contents, 0);
            this.EndOdometer = ByteArray.ToUInt24(dayOfActivity.contents, 4);

            fcCardIWDataRecords = cardIWDataRecords;

            fcActivityDailyData = activityDailyData;
        }

        /// <summary>
        /// Built once, on first read. Each later read returns the same cached collection.
        /// </summary>
        public CardIWDataRecordCollection CardIWDataRecords
        {
            get
            {
                if (this.cardIWDataRecords == null)
                {
                    this.cardIWDataRecords = new CardIWDataRecordCollection();
                    // Record i is the slice starting at i × fileLength. With a fileLength of 129,
                    // record 2 starts at byte 258. A noOfRecords of 0 gives an empty collection.
                    for (int i = 0; i < this.fcCardIWDataRecords.noOfRecords; i++)
                    {
                        this.cardIWDataRecords.Add(
                            new CardIWDataRecord(
                            ByteArray.Subbyte(
                            fcCardIWDataRecords.contents,
                            i * fcCardIWDataRecords.fileLength,
                            fcCardIWDataRecords.fileLength)));
                    }
                }
                return this.cardIWDataRecords;
            }
        }

        /// <summary>
        /// Built once, on first read, from the day's activity part.
        /// </summary>
        public ActivityChangeInfoCollection ActivityChangeInfo
        {
            get
            {
                if (this.activityChangeInfo == null)
                {
                    // The day's date (Date.Date) is passed so the collection can anchor its change
                    // entries to that day.
                    this.activityChangeInfo = new ActivityChangeInfoCollection(
                        fcActivityDailyData.noOfRecords,
                        this.Date.Date,
                        fcActivityDailyData.contents, true);
                }
                return this.activityChangeInfo;
            }
        }
    }
    #endregion

    #region VU
    /// <summary>
    /// Read-only view over a vehicle unit download. Simple values are decoded again on every read.
    /// The three collections are decoded once and cached.
    /// </summary>
    public class VehicleUnit
    {
        private FileContents fileContents;
        private CompanyLockRecordCollection companyLockRecords;
        private VUCalibrationRecordCollection calibrationRecords;
        private DayOfActivityRecordCollection dayOfActivityRecords;
        /// <summary>
        /// Returns TimeReal.MinValue when the part is absent; GetDeviceFileHeader() and GetFilename
        /// use this value as the download time.
        /// </summary>
        public TimeReal CurrentDateTime
        {
            get
            {
                FileContent fc = fileContents["7601", "CurrentDateTime", 1];
                if (fc == null) return TimeReal.MinValue;

                return ByteArray.ToTimeReal(fc.contents,0);
            }
        }
        public DownloadablePeriod DownloadablePeriod
        {
            get
            {
                FileContent fc = fileContents["7601", "VUDownloadablePeriod", 1];
                // A missing part gives an all-default struct, not null, so callers cannot tell it
                // apart by a null check.
                if (fc == null) return new DownloadablePeriod();

                return new DownloadablePeriod(fc.contents);
            }
        }
        public DownloadActivityData DownloadActivityData
        {
            get
            {
                FileContent fc = fileContents["7601", "VUDownloadActivityData", 1];
                if (fc == null) return new DownloadActivityData();

                return new DownloadActivityData(fc.contents);
            }
        }
        /// <summary>
        /// Cached after the first read. If the part is absent, the cached collection stays empty
        /// and the lookup is not retried.
        /// </summary>
        public CompanyLockRecordCollection CompanyLockRecords
        {
            get
            {
                if (companyLockRecords == null)
                {
                    companyLockRecords = new CompanyLockRecordCollection();
                    FileContent fc = fileContents["7601", "VUCompanyLocksData", 1];

                    if (fc != null)
                    {
                        // Each lock record is a fileLength-sized slice of the part's contents,
                        // taken in stored order.
                        for (int i = 0; i < fc.noOfRecords; i++)
                        {
                            companyLockRecords.Add(new CompanyLockRecord(
                                ByteArray.Subbyte(fc.contents, i * fc.fileLength, fc.fileLength)));
                        }
                    }
                }
                return companyLockRecords;
            }
        }
        public VehicleIdentification VehicleIdentification
        {
            get
            {
                FileContent fc = fileContents["7601", "VehicleIdentification", 1];
                if (fc == null) return new VehicleIdentification();

                return new VehicleIdentification(fc.contents);
            }
        }
        public VUIdentification VUIdentification
        {
            get
            {
                // Identification and calibration data come from the "7605" group, not from "7601"
                // like the values above.
                FileContent fc = fileContents["7605", "VUIdentification", 1];
                if (fc == null) return new VUIdentification();

                return new VUIdentification(fc.contents);
            }
        }
        /// <summary>
        /// Cached after the first read. If the calibration part is absent, it stays empty.
        /// </summary>
        public VUCalibrationRecordCollection CalibrationRecords
        {
            get
            {
                if (calibrationRecords == null)
                {
                    calibrationRecords = new VUCalibrationRecordCollection();
                    FileContent fc = fileContents["7605", "VUCalibrationData", 1];

                    if (fc != null)
                    {
                        for (int i = 0; i < fc.noOfRecords; i++)
                        {
                            calibrationRecords.Add(new VUCalibrationRecord(
                                ByteArray.Subbyte(fc.contents, i * fc.fileLength, fc.fileLength)));
                        }
                    }
                }
                return calibrationRecords;
            }
        }
        /// <summary>
        /// One record per stored day: occurrence i of the day, card record and daily activity parts
        /// are grouped together.
        /// </summary>
        public DayOfActivityRecordCollection DayOfActivityRecords
        {
            get
            {
                if (dayOfActivityRecords == null)
                {
                    dayOfActivityRecords = new DayOfActivityRecordCollection();
                    // Without TREP 2 in the download, no days are read and the collection stays
                    // empty.
                    if (fileContents.TREPs.Contains(2))
                    {
                        // Occurrences are 1-based, matching the occurrence argument of 1 in the
                        // other lookups, so the loop runs from 1 through Occurrences inclusive.
                        for (int i = 1; i <= fileContents.TREPs[2].Occurrences; i++)
                        {
                            dayOfActivityRecords.Add(new DayOfActivityRecord(
                                fileContents["7602", "DayOfActivity", i],
                                fileContents["7602", "VUCardIWData", i],
                                fileContents["7602", "VUActivityDailyData", i]));
                        }
                    }
                }
                return dayOfActivityRecords;
            }
        }
        /// <summary>
        /// True if Vu downloading datas for technical
        /// </summary>
        public bool Technical
        {
            get
            {
                return fileContents.TREPs.IsTechnical;
            }
        }

        /// <summary>
        /// Internal constructor; the instance only keeps the FileContents reference and decodes
        /// nothing until a property is read.
        /// </summary>
        internal VehicleUnit(FileContents contents)
        {
            fileContents = contents;
        }

        /// <summary>
        /// Uses the unit's own current date and time as the download time.
        /// </summary>
        public byte[] GetDeviceFileHeader()
        {
            return GetDeviceFileHeader(CurrentDateTime);
        }

        /// <summary>
        /// Builds a 60-byte header. Bytes 0-3 hold the download time. The registration number
        /// starts at 4. Byte 18 onward describes which TREPs are included, and byte 25 onward holds
        /// their offsets.
        /// </summary>
        public byte[] GetDeviceFileHeader(TimeReal downloadDate)
        {
            // The registration number is written as ISO-8859-1 bytes, one byte per character.
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            ByteArray data = new ByteArray(60);

            data.SetRange(0, ByteArray.FromTimeReal(downloadDate));
            data.SetRange(4, latin1.GetBytes((this.VehicleIdentification.vehicleRegistrationNumber ?? "").Trim()));
            // A technical download marks byte 18 with 0x81 and lets TREPs describe its own list of
            // included parts from byte 19.
            if (Technical)
            {
                data[18] = 0x81;
                data.SetRange(19, this.fileContents.TREPs.GetTREPsIncluded());
            }
            else
            {
                // Otherwise byte 18 is 1 or 0 for whether TREP 1 is present, turned into a byte
                // through Bit.
                data[18] = (byte)(Bit)fileContents.TREPs.Contains(1);
                if (fileContents.TREPs.Contains(2))
                {
                    // Byte 19 flags TREP 2. Bytes 20-21 hold its occurrence count as a 16-bit
                    // value, for example 28 days gives 28. Both stay zero when TREP 2 is absent.
                    data[19] = 1;
                    data.SetRange(20, ByteArray.FromUInt16((ushort)fileContents.TREPs[2].Occurrences));
                }
                // Bytes 22, 23 and 24 flag the presence of TREPs 3, 4 and 5 in the same way.
                data[22] = (byte)(Bit)fileContents.TREPs.Contains(3);
                data[23] = (byte)(Bit)fileContents.TREPs.Contains(4);
                data[24] = (byte)(Bit)fileContents.TREPs.Contains(5);
            }
            // The offsets are written in both the technical and the normal layout.
            data.SetRange(25, fileContents.TREPs.GetTREPSOffsets());
            return data.ToBytes();
        }

        /// <summary>
        /// Builds a file name from the unit's own data and CurrentDateTime. namingConvention
        /// selects one of three formats.
        /// </summary>
        public string GetFilename(DateTime downloadDate, int namingConvention)
        {
            List<string> file = new List<string>();
            switch (namingConvention)
            {
                case 0:
                    if (Technical)
                        file.Add("S");
                    else
                        file.Add("M");
                    // Convention 0: S for a technical download or M otherwise, then date and time,
                    // registration and identification number, joined with underscores and ending
                    // in .ddd.
                    file.Add(CurrentDateTime.ToString("yyyyMMdd"));
                    file.Add(CurrentDateTime.ToString("HHmm"));
                    file.Add((this.VehicleIdentification.vehicleRegistrationNumber ?? "").Trim());
                    file.Add((this.VehicleIdentification.vehicleIdentificationNumber ?? "").Trim());
                    return string.Join("_", file.ToArray()) + ".ddd";
                case 1:
                    file.Add(NationAlpha.GetNationAlpha(this.VehicleIdentification.vehicleRegistrationNation, '_'));
                    // Spaces become underscores and the number is padded to 13 characters. "AB
                    // 123" becomes "AB_123_______". Longer numbers are not cut.
                    file.Add((this.VehicleIdentification.vehicleRegistrationNumber ?? "").Trim().Replace(' ', '_').PadRight(13, '_'));
                    // Convention 1 joins its parts with no separator and ends in .s1b for
                    // technical downloads or .v1b otherwise.
                    file.Add(CurrentDateTime.ToString("yyMMddHHmm"));
                    return string.Join("", file.ToArray()) + (Technical ? ".s1b" : ".v1b");
                // Convention 2: S or V, registration, nation code and date_time, joined with
                // underscores and ending in .tgd.
                case 2:
                    if (Technical)
                        file.Add("S");
                    else
                        file.Add("V");
                    file.Add((this.VehicleIdentification.vehicleRegistrationNumber ?? "").Trim());
                    file.Add(NationAlpha.GetNationAlpha(this.VehicleIdentification.vehicleRegistrationNation));
                    file.Add(CurrentDateTime.ToString("yyyyMMdd_HHmm"));
                    return string.Join("_", file.ToArray()) + ".tgd";
                // Any other convention number yields null, so callers must check the result.
                default:
                    return null;
            }
        }
    }
    #endregion
}
