/*
 * Reads a workshop card download through a FileContents. Each elementary file is looked up by its
 * identifier at index 0. Identification values are decoded again on every read. The record
 * collections are built once and cached, but each collection getter returns null while its file is
 * absent. The activity buffer is rotated so the entry at its start pointer comes first.
 * LastActivity, the 60-byte device header and the file names are all derived from these decoded
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valnenix.System;

namespace Valnenix.Files
{
    #region WorkshopCard
    public class WorkshopCard
    {
        private FileContents fileContents;
        private CalibrationRecordCollection calibrationRecords;
        private ActivityDailyRecordCollection driverActivity;
        private EventRecordCollection eventRecords;
        private FaultRecordCollection faultRecords;
        private VehiclesUsedRecordCollection vehiclesUsed;

        internal WorkshopCard(FileContents contents)
        {
            fileContents = contents;
        }

        public WorkshopCardApplicationIdentification ApplicationIdentification
        {
            get
            {
                // A missing file gives a default struct rather than null.
                FileContent fc = fileContents["0501", 0];
                if (fc == null) return new WorkshopCardApplicationIdentification();
                return new WorkshopCardApplicationIdentification(fc.contents);
            }
        }
        public CardIdentification CardIdentification
        {
            get
            {
                // The first 65 bytes of file "0520" hold the card identification;
                // CardHolderIdentification reads the same file from there on.
                FileContent fc = fileContents["0520", 0];
                if (fc == null) return new CardIdentification();
                return new CardIdentification(ByteArray.Subbyte(fc.contents, 0, 65));
            }
        }
        public WorkshopCardHolderIdentification CardHolderIdentification
        {
            get
            {
                FileContent fc = fileContents["0520", 0];
                if (fc == null) return new WorkshopCardHolderIdentification();
                // The holder identification is the 146 bytes that follow, at offsets 65 to 210.
                return new WorkshopCardHolderIdentification(ByteArray.Subbyte(fc.contents, 65, 146));
            }
        }
        /// <summary>
        /// The file lookup runs before the cache check, so an absent file returns null even if
        /// nothing was cached.
        /// </summary>
        public ActivityDailyRecordCollection ActivityDailyRecords
        {
            get
            {
                FileContent fc = fileContents["0504", 0];
                if (fc == null) return null;
                if (driverActivity == null)
                {
                    ByteArray contents = new ByteArray(fc.contents);
                    // The file begins with two 2-byte pointers, start then end. The cyclic
                    // activity buffer follows from byte 4, and its length comes from the
                    // application identification.
                    int start = (int)contents.ToUInt32(0, 2);
                    int end = (int)contents.ToUInt32(2, 2);
                    int length = ApplicationIdentification.activityStructureLength;
                    ByteArray rotated = new ByteArray(contents.Subbyte(4, length));

                    // Rotating puts the byte at start first. With length 100, start 30 and end 10,
                    // the buffer becomes bytes 30-99 then 0-29. End becomes (10 - 30 + 100) % 100
                    // = 80, and start becomes 0.
                    if (start > 0)
                    {
                        rotated = new ByteArray(ByteArray.Concat(rotated.Subbyte(start, length - start), rotated.Subbyte(0, start)));
                        end = ((end - start) + length) % length;
                        start = 0;
                    }

                    // The collection always receives a buffer whose start pointer is 0 or already
                    // rotated to 0.
                    driverActivity = new ActivityDailyRecordCollection(start, end, rotated.ToBytes());
                }
                return driverActivity;
            }
        }
        public CalibrationRecordCollection CalibrationRecords
        {
            get
            {
                FileContent fc = fileContents["050A", 0];
                if (fc == null) return null;

                if (calibrationRecords == null)
                {
                    ByteArray contents = new ByteArray(fc.contents);
                    // The calibration file has a 2-byte pointer and a 1-byte record count. The
                    // records follow from byte 3 and are passed on as one block.
                    int newest = (int)contents.ToUInt32(0, 2);
                    int recordsCount = (int)contents.ToUInt32(2, 1);
                    calibrationRecords = new CalibrationRecordCollection(newest, recordsCount,
                        contents.Subbyte(3, contents.Length - 3));
                }
                return calibrationRecords;
            }
        }
        public EventRecordCollection EventRecords
        {
            get
            {
                FileContent fc = fileContents["0502", 0];
                if (fc == null) return null;

                if (eventRecords == null)
                {
                    eventRecords = new EventRecordCollection(fc.contents);
                }
                return eventRecords;
            }
        }
        public FaultRecordCollection FaultRecords
        {
            get
            {
                FileContent fc = fileContents["0503", 0];
                if (fc == null) return null;
                if (faultRecords == null)
                {
                    faultRecords = new FaultRecordCollection(fc.contents);
                }
                return faultRecords;
            }
        }
        public VehiclesUsedRecordCollection VehiclesUsedRecords
        {
            get
            {
                FileContent fc = fileContents["0505", 0];
                if (fc == null) return null;

                if (vehiclesUsed == null)
                {
                    vehiclesUsed = new VehiclesUsedRecordCollection(fc.contents);
                }
                return vehiclesUsed;
            }
        }
        /// <summary>
        /// Picks the latest time in the newest daily record, either its record date or any of its
        /// change times. Returns TimeReal.MinValue when there is no activity file or no newest
        /// record.
        /// </summary>
        public TimeReal LastActivity
        {
            get
            {
                ActivityDailyRecordCollection driverActivity = this.ActivityDailyRecords;
                if (driverActivity == null) return TimeReal.MinValue;
                ActivityDailyRecord driverActivityNewest = driverActivity.Newest;

                if (driverActivityNewest == null) return TimeReal.MinValue;

                // With no change entries, the record date alone is the answer.
                if (driverActivityNewest.ActivityChangeInfos.Count == 0)
                    return driverActivityNewest.activityRecordDate;

                TimeReal latest = driverActivityNewest.activityRecordDate;
                foreach (ActivityChangeInfo activityChangeInfo in driverActivityNewest.ActivityChangeInfos)
                {
                    if (activityChangeInfo.time > latest)
                        latest = activityChangeInfo.time;
                }
                return latest;
            }
        }

        /// <summary>
        /// Uses the later of the card's validity start and its last activity as the download time.
        /// </summary>
        public byte[] GetDeviceFileHeader()
        {
            TimeReal downloadDate = this.CardIdentification.cardValidityBegin;
            if (this.LastActivity > downloadDate) 
                downloadDate = this.LastActivity;
            return GetDeviceFileHeader(downloadDate);
        }
        public byte[] GetDeviceFileHeader(TimeReal downloadDate)
        {
            Encoding l1 = Encoding.GetEncoding("iso-8859-1");
            ByteArray data = new ByteArray(60);

            data.SetRange(0, ByteArray.FromTimeReal(downloadDate));
            // The card number text is written from byte 4; the holder name from byte 20 gets a
            // 40-byte span ending at byte 60.
            data.SetRange(4, l1.GetBytes(this.CardIdentification.cardNumber.ToString()));
            data.SetRange(20,40, l1.GetBytes(this.CardHolderIdentification.cardHolderSurname.
                TrimEnd() + " " + this.CardHolderIdentification.cardHolderFirstNames.TrimEnd()));
            return data.ToBytes();
        }

        /// <summary>
        /// Unlike the vehicle unit, the timestamps here come from the downloadDate argument.
        /// </summary>
        public string GetFilename(DateTime downloadDate, int namingConvention)
        {
            List<string> file = new List<string>();
            switch (namingConvention)
            {
                case 0:
                    file.Add("W");
                    file.Add(downloadDate.ToString("yyyyMMdd"));
                    file.Add(downloadDate.ToString("HHmm"));
                    // Convention 0 takes the first letter of the first names, so that field must
                    // not be empty.
                    file.Add(this.CardHolderIdentification.cardHolderFirstNames.Substring(0, 1));
                    file.Add(this.CardHolderIdentification.cardHolderSurname.TrimEnd());
                    file.Add(this.CardIdentification.cardNumber.ToString());
                    return string.Join("_", file.ToArray()) + ".ddd";
                case 1:
                    // Convention 1 joins nation code, owner identification and yyMMddHHmm with no
                    // separator and ends in .w1b.
                    file.Add(NationAlpha.GetNationAlpha(this.CardIdentification.cardIssuingMemberState, '_'));
                    file.Add(this.CardIdentification.cardNumber.ownerIdentification);
                    file.Add(downloadDate.ToString("yyMMddHHmm"));
                    return string.Join("", file.ToArray()) + ".w1b";
                case 2:
                    file.Add("W");
                    file.Add(this.CardIdentification.cardNumber.ToString());
                    file.Add(NationAlpha.GetNationAlpha(this.CardIdentification.cardIssuingMemberState));
                    file.Add(downloadDate.ToString("yyyyMMdd_HHmm"));
                    return string.Join("_", file.ToArray()) + ".tgd";
                // Any other convention number yields null.
                default:
                    return null;
            }
        }
    }
    #endregion
}
