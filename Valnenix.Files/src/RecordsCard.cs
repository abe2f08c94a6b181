/*
 * Parses tachograph card data from raw bytes into typed records. Each collection's internal
 * constructor slices a byte array into fixed-size or self-sized records and builds a record from
 * each slice through ByteArray helpers. The records are kept in CollectionBase's inner list, which
 * the matching typed enumerator walks. ActivityDailyRecord in turn builds an
 * ActivityChangeInfoCollection from the two-byte entries after its 12-byte header, timing each
 * change from the record's date. Add is internal and the indexers are read-only, so collections
 * are filled only in their constructors.
 */
using System;
using System.Collections.Generic;
using Valnenix.System;

namespace Valnenix.Files
{
    #region Collections
    /// <summary>
    /// Activity changes of one day, two bytes each (Annex 1B ActivityChangeInfo), timed from the
    /// day's date.
    /// </summary>
    public class ActivityChangeInfoCollection : global::System.Collections.CollectionBase
    {
        /// <summary>
        /// Entry i is read from bytes i*2 and i*2+1, so data must hold at least noOfRecords*2
        /// bytes. With noOfRecords 3, the slices start at 0, 2 and 4. The vehicleUnit flag is
        /// handed to every entry.
        /// </summary>
        internal ActivityChangeInfoCollection(int noOfRecords, TimeReal date, byte[] data, bool vehicleUnit)
        {
            for (int i = 0; i < noOfRecords; i++)
                this.Add(new ActivityChangeInfo(ByteArray.Subbyte(data, i * 2, 2), date, vehicleUnit));
        }
        internal void Add(ActivityChangeInfo item)
        {
            this.InnerList.Add(item);
        }
        /// <summary>
        /// Because it is declared with a typed return, foreach over a variable of this collection
        /// type uses it and yields ActivityChangeInfo values without a cast.
        /// </summary>
        public ActivityChangeInfoEnumerator GetEnumerator()
        {
            return new ActivityChangeInfoEnumerator(this);
        }
        /// <summary>
        /// An index outside 0..Count-1 makes the inner ArrayList throw ArgumentOutOfRangeException.
        /// </summary>
        public ActivityChangeInfo this[int index]
        {
            get
            {
                return (ActivityChangeInfo)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// Every enumerator in this file follows the same scheme: index -1 means not started, Count
    /// means finished, and Current throws in either state.
    /// </summary>
    public class ActivityChangeInfoEnumerator : global::System.Collections.IEnumerator
    {
        /// <summary>
        /// The index is -1 until the first MoveNext, and it is parked at Count once MoveNext runs
        /// past the end.
        /// </summary>
        int index = -1;
        /// <summary>
        /// ActivityChangeInfo is a struct, so this field holds a copy of the element taken in
        /// MoveNext.
        /// </summary>
        ActivityChangeInfo currentElement;
        ActivityChangeInfoCollection collection;
        internal ActivityChangeInfoEnumerator(ActivityChangeInfoCollection collection)
        {
            this.collection = collection;
        }

        /// <summary>
        /// The non-generic Current defers to the typed one, so it throws under the same conditions.
        /// </summary>
        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public ActivityChangeInfo Current
        {
            get
            {
                // Current throws both before the first MoveNext and after the last one, with the
                // same "not started" message in both cases.
                if (this.index == -1 || this.index >= this.collection.Count)
                {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                else return this.currentElement;
            }
        }

        /// <summary>
        /// This returns the enumerator to the before-first state, so the next MoveNext yields
        /// element 0 again.
        /// </summary>
        public void Reset()
        {
            this.index = -1;
            this.currentElement = default(ActivityChangeInfo);
        }

        public bool MoveNext()
        {
            // With Count 2, successive calls return true, true, false, and the index then rests at
            // 2.
            if (this.index < this.collection.Count - 1)
            {
                this.index++;
                this.currentElement = this.collection[this.index];
                return true;
            }
            else
            {
                // Parking the index at Count keeps later calls returning false and keeps Current
                // throwing.
                this.index = this.collection.Count;
                return false;
            }
        }
    }

    /// <summary>
    /// The card's daily activity records, walked from the oldest (at start) to the newest (at end)
    /// by each record's length.
    /// </summary>
    public class ActivityDailyRecordCollection : global::System.Collections.CollectionBase
    {
        /// <summary>
        /// The walk starts at start and goes on while a full 12-byte header fits in data. It adds
        /// each record, then moves forward by that record's activityRecordLength. Example: with
        /// start 0, end 20 and lengths 20 and 30, the record at 0 is added and pos becomes 20. The
        /// record at 20 is then added, and since pos equals end the loop stops with 2 records.
        /// </summary>
        internal ActivityDailyRecordCollection(int start, int end, byte[] data)
        {
            int pos = start;
            while (pos + 12 <= data.Length)
            {
                ActivityDailyRecord record = new ActivityDailyRecord(data, pos);
                this.Add(record);
                // The loop stops after adding the record at end. A length under 12 also stops it,
                // because a length of 0 would otherwise read the same spot forever. If pos never
                // equals end exactly, the walk runs on until a header no longer fits.
                if (pos == end || record.activityRecordLength < 12)
                    break;
                pos += record.activityRecordLength;
            }
        }
        internal void Add(ActivityDailyRecord item)
        {
            this.InnerList.Add(item);
        }
        public ActivityDailyRecordEnumerator GetEnumerator()
        {
            return new ActivityDailyRecordEnumerator(this);
        }
        public ActivityDailyRecord this[int index]
        {
            get
            {
                return (ActivityDailyRecord)this.InnerList[index];
            }
        }
        /// <summary>The newest record, or null when there is none.</summary>
        public ActivityDailyRecord Newest
        {
            get
            {
                // This is the last record added, which is the one at end when the walk reached it.
                return this.Count == 0 ? null : this[this.Count - 1];
            }
        }
    }

    /// <summary>
    /// This enumerator follows the same scheme as ActivityChangeInfoEnumerator. Because
    /// ActivityDailyRecord is a class, Current hands out a reference to the stored record.
    /// </summary>
    public class ActivityDailyRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        ActivityDailyRecord currentElement;
        ActivityDailyRecordCollection collection;
        internal ActivityDailyRecordEnumerator(ActivityDailyRecordCollection collection)
        {
            this.collection = collection;
        }

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public ActivityDailyRecord Current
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
            // For a class, default is null.
            this.currentElement = default(ActivityDailyRecord);
        }

        public bool MoveNext()
        {
            if (this.index < this.collection.Count - 1)
            {
                this.index++;
                // The element is fetched through the collection's indexer on each step.
                this.currentElement = this.collection[this.index];
                return true;
            }
            else
            {
                this.index = this.collection.Count;
                return false;
            }
        }
    }

    /// <summary>
    /// The workshop card's calibration records: recordsCount of them, the newest at newest.
    /// </summary>
    public class CalibrationRecordCollection : global::System.Collections.CollectionBase
    {
        /// <summary>
        /// Consecutive 105-byte slices are read from offset 0, in storage order. It reads up to
        /// recordsCount of them, but only while a whole slice still fits. Example: with
        /// recordsCount 5 and 300 bytes of data, 2 records are read, because 210 bytes fit and 315
        /// do not.
        /// </summary>
        internal CalibrationRecordCollection(int newest, int recordsCount, byte[] data)
        {
            for (int i = 0; i < recordsCount && (i + 1) * 105 <= data.Length; i++)
                this.Add(new CalibrationRecord(ByteArray.Subbyte(data, i * 105, 105)));
        }
        internal void Add(CalibrationRecord item)
        {
            this.InnerList.Add(item);
        }
        public CalibrationRecordEnumerator GetEnumerator()
        {
            return new CalibrationRecordEnumerator(this);
        }
        public CalibrationRecord this[int index]
        {
            get
            {
                return (CalibrationRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// This enumerator follows the same index scheme as the others in this file. CalibrationRecord
    /// is a struct, so Current returns a copy.
    /// </summary>
    public class CalibrationRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        CalibrationRecord currentElement;
        CalibrationRecordCollection collection;
        internal CalibrationRecordEnumerator(CalibrationRecordCollection collection)
        {
            this.collection = collection;
        }

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        /// <summary>
        /// Current throws before the first MoveNext and after the last one.
        /// </summary>
        public CalibrationRecord Current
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
            this.currentElement = default(CalibrationRecord);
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
    }

    /// <summary>
    /// Cuts data into 24-byte EventRecords from offset 0. A trailing part shorter than 24 bytes is
    /// ignored, so 50 bytes give at most 2 records.
    /// </summary>
    public class EventRecordCollection : global::System.Collections.CollectionBase
    {
        internal EventRecordCollection(byte[] data)
        {
            // Records of 24 bytes; unused (all-zero) slots of the card's cyclic store are skipped.
            for (int i = 0; i + 24 <= data.Length; i += 24)
            {
                byte[] record = ByteArray.Subbyte(data, i, 24);
                // A slot counts as used if any of its bytes is non-zero, so a slot with only its
                // type byte set is kept.
                if (Array.Exists(record, b => b != 0))
                    this.Add(new EventRecord(record));
            }
        }
        internal void Add(EventRecord item)
        {
            this.InnerList.Add(item);
        }
        public EventRecordEnumerator GetEnumerator()
        {
            return new EventRecordEnumerator(this);
        }
        public EventRecord this[int index]
        {
            get
            {
                return (EventRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// This enumerator follows the same index scheme as the other enumerators, over EventRecord
    /// copies.
    /// </summary>
    public class EventRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        EventRecord currentElement;
        EventRecordCollection collection;
        internal EventRecordEnumerator(EventRecordCollection collection)
        {
            this.collection = collection;
        }

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public EventRecord Current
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
            this.currentElement = default(EventRecord);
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
    }

    /// <summary>
    /// The slicing and empty-slot rule are the same as in EventRecordCollection, but each slice
    /// becomes a FaultRecord.
    /// </summary>
    public class FaultRecordCollection : global::System.Collections.CollectionBase
    {
        internal FaultRecordCollection(byte[] data)
        {
            // Records of 24 bytes; unused (all-zero) slots of the card's cyclic store are skipped.
            for (int i = 0; i + 24 <= data.Length; i += 24)
            {
                byte[] record = ByteArray.Subbyte(data, i, 24);
                if (Array.Exists(record, b => b != 0))
                    this.Add(new FaultRecord(record));
            }
        }
        internal void Add(FaultRecord item)
        {
            this.InnerList.Add(item);
        }
        public FaultRecordEnumerator GetEnumerator()
        {
            return new FaultRecordEnumerator(this);
        }
        public FaultRecord this[int index]
        {
            get
            {
                return (FaultRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// This enumerator follows the same index scheme as the others, over FaultRecord copies.
    /// </summary>
    public class FaultRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        FaultRecord currentElement;
        FaultRecordCollection collection;
        internal FaultRecordEnumerator(FaultRecordCollection collection)
        {
            this.collection = collection;
        }

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public FaultRecord Current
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
            this.currentElement = default(FaultRecord);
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
    }

    /// <summary>Vehicles used: a 2-byte pointer to the newest record, then 31-byte records.</summary>
    public class VehiclesUsedRecordCollection : global::System.Collections.CollectionBase
    {
        /// <summary>
        /// Slicing starts at offset 2, past the pointer, so records come in slot order rather than
        /// newest first. Example: 95 bytes hold the pointer plus three 31-byte slots (2 + 3*31).
        /// </summary>
        internal VehiclesUsedRecordCollection(byte[] data)
        {
            // Records of 31 bytes; unused (all-zero) slots of the card's cyclic store are skipped.
            for (int i = 2; i + 31 <= data.Length; i += 31)
            {
                byte[] record = ByteArray.Subbyte(data, i, 31);
                if (Array.Exists(record, b => b != 0))
                    this.Add(new VehiclesUsedRecord(record));
            }
        }
        internal void Add(VehiclesUsedRecord item)
        {
            this.InnerList.Add(item);
        }
        public VehiclesUsedRecordEnumerator GetEnumerator()
        {
            return new VehiclesUsedRecordEnumerator(this);
        }
        public VehiclesUsedRecord this[int index]
        {
            get
            {
                return (VehiclesUsedRecord)this.InnerList[index];
            }
        }
    }

    /// <summary>
    /// This enumerator follows the same index scheme as the others, over VehiclesUsedRecord copies.
    /// </summary>
    public class VehiclesUsedRecordEnumerator : global::System.Collections.IEnumerator
    {
        int index = -1;
        VehiclesUsedRecord currentElement;
        VehiclesUsedRecordCollection collection;
        internal VehiclesUsedRecordEnumerator(VehiclesUsedRecordCollection collection)
        {
            this.collection = collection;
        }

        object global::System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public VehiclesUsedRecord Current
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
            this.currentElement = default(VehiclesUsedRecord);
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
    }

    #endregion

    #region Records
    /// <summary>
    /// One activity change: the decoded bit fields of a two-byte entry plus an absolute time built
    /// from the day's date.
    /// </summary>
    public struct ActivityChangeInfo
    {
        public Slot slot;
        public DrivingStatus drivingStatus;
        public CardStatus cardStatus;
        public Activity activity;
        public TimeReal time;
        /// <summary>
        /// Bits: s c p aa ttttttttttt (slot, crew/known, card not inserted, activity, minutes since
        /// midnight). With no card inserted, c tells whether the activity is known.
        /// </summary>
        internal ActivityChangeInfo(byte[] data, TimeReal date, bool vehicleUnit)
        {
            // Worked example: in value 0x19E0, bits 15, 14 and 13 are clear, bits 12-11 equal 3,
            // and the low field is 0x1E0 = 480. So activity is (Activity)3, and time is
            // date.Seconds + 480*60 = date + 28800 seconds, eight hours after date.
            int value = ByteArray.ToUInt16(data, 0);
            slot = (Slot)((value >> 15) & 1);
            cardStatus = (CardStatus)((value >> 13) & 1);
            // This adds the c bit (0 or 1) to an offset of 2 when the p bit decodes to
            // CardStatus.NotInserted, so the result ranges from 0 to 3. With c set and the card
            // not inserted, it gives 3.
            drivingStatus = (DrivingStatus)(((value >> 14) & 1) + (cardStatus == CardStatus.NotInserted ? 2 : 0));
            activity = (Activity)((value >> 11) & 3);
            // The minutes field is 11 bits, so it can reach 2047. Values above 1439 give a time on
            // a later day than date.
            time = new TimeReal(date.Seconds + (uint)(value & 0x7FF) * 60);
        }
    }

    /// <summary>CardActivityDailyRecord: lengths (2 + 2), date, presence counter, distance, changes.</summary>
    public class ActivityDailyRecord
    {
        /// <summary>
        /// This field is read as stored, but the collection walk moves forward using
        /// activityRecordLength only.
        /// </summary>
        public int activityPreviousRecordLength;
        /// <summary>
        /// This is the whole record's length in bytes, header included.
        /// ActivityDailyRecordCollection adds it to the position to reach the next record.
        /// </summary>
        public int activityRecordLength;
        public TimeReal activityRecordDate;
        public int activityDayDistance;
        public ActivityChangeInfoCollection ActivityChangeInfos;
        internal ActivityDailyRecord(byte[] data, int pos)
        {
            activityPreviousRecordLength = ByteArray.ToUInt16(data, pos);
            activityRecordLength = ByteArray.ToUInt16(data, pos + 2);
            // The date takes bytes pos+4 to pos+7. Bytes pos+8 and pos+9, the presence counter,
            // are not read.
            activityRecordDate = ByteArray.ToTimeReal(data, pos + 4);
            activityDayDistance = ByteArray.ToUInt16(data, pos + 10);
            // changes = (min(length, bytes left) - 12) / 2, floored at 0. A length of 20 with
            // enough data gives 4, and a length of 20 with only 16 bytes left gives 2. A length of
            // 21 also gives 4, because the odd byte is dropped.
            int changes = Math.Max(0, Math.Min(activityRecordLength, data.Length - pos) - 12) / 2;
            // The change bytes are copied out after the header and passed with the record's date,
            // so each change's time is that date plus its minute offset.
            ActivityChangeInfos = new ActivityChangeInfoCollection(changes, activityRecordDate,
                ByteArray.Subbyte(data, pos + 12, changes * 2), false);
        }
    }

    /// <summary>WorkshopCardCalibrationRecord (105 bytes), the fields up to the new time value.</summary>
    public struct CalibrationRecord
    {
        public CalibrationPurpose calibrationPurpose;
        public string vehicleIdentificationNumber;
        public string vehicleRegistrationNumber;
        public uint newOdometerValue;
        public TimeReal newTimeValue;
        /// <summary>
        /// Offsets within the 105-byte slice: purpose at 0, VIN as 17 IA5 characters at 1,
        /// registration as 14 bytes at 19, odometer as 3 bytes at 59, and time at 66. Bytes between
        /// these fields are not read.
        /// </summary>
        internal CalibrationRecord(byte[] data)
        {
            calibrationPurpose = (CalibrationPurpose)data[0];
            vehicleIdentificationNumber = ByteArray.ToIA5String(data, 1, 17);
            // Byte 18 is passed over. The registration is read with ToString, not ToIA5String.
            vehicleRegistrationNumber = ByteArray.ToString(data, 19, 14);
            newOdometerValue = ByteArray.ToUInt24(data, 59);
            newTimeValue = ByteArray.ToTimeReal(data, 66);
        }
    }

    /// <summary>CardEventRecord (24 bytes): type, begin, end, vehicle registration.</summary>
    public struct EventRecord
    {
        public byte eventType;
        public TimeReal eventBeginTime;
        public TimeReal eventEndTime;
        public string vehicleRegistrationNumber;
        /// <summary>
        /// Type is at 0, begin at 1-4 and end at 5-8. Byte 9 is passed over, and the registration
        /// fills 10-23, ending exactly at the record's last byte.
        /// </summary>
        internal EventRecord(byte[] data)
        {
            eventType = data[0];
            eventBeginTime = ByteArray.ToTimeReal(data, 1);
            eventEndTime = ByteArray.ToTimeReal(data, 5);
            vehicleRegistrationNumber = ByteArray.ToString(data, 10, 14);
        }
    }

    /// <summary>CardFaultRecord (24 bytes): type, begin, end, vehicle registration.</summary>
    public struct FaultRecord
    {
        public byte faultType;
        public TimeReal faultBeginTime;
        public TimeReal faultEndTime;
        public string vehicleRegistrationNumber;
        /// <summary>
        /// The layout matches EventRecord: type, two 4-byte times, one skipped byte, then 14
        /// registration bytes.
        /// </summary>
        internal FaultRecord(byte[] data)
        {
            faultType = data[0];
            faultBeginTime = ByteArray.ToTimeReal(data, 1);
            faultEndTime = ByteArray.ToTimeReal(data, 5);
            vehicleRegistrationNumber = ByteArray.ToString(data, 10, 14);
        }
    }

    /// <summary>CardVehicleRecord (31 bytes): odometer begin/end, first/last use, registration.</summary>
    public struct VehiclesUsedRecord
    {
        public uint vehicleOdometerBegin;
        public uint vehicleOdometerEnd;
        public TimeReal vehicleFirstUse;
        public TimeReal vehicleLastUse;
        public string vehicleRegistrationNumber;
        /// <summary>
        /// The odometers are 3-byte values at 0 and 3, and the times are at 6 and 10. Byte 14 is
        /// passed over, the registration takes 15-28, and the last 2 of the 31 bytes are not read.
        /// </summary>
        internal VehiclesUsedRecord(byte[] data)
        {
            vehicleOdometerBegin = ByteArray.ToUInt24(data, 0);
            vehicleOdometerEnd = ByteArray.ToUInt24(data, 3);
            vehicleFirstUse = ByteArray.ToTimeReal(data, 6);
            vehicleLastUse = ByteArray.ToTimeReal(data, 10);
            vehicleRegistrationNumber = ByteArray.ToString(data, 15, 14);
        }
    }
    #endregion
}
