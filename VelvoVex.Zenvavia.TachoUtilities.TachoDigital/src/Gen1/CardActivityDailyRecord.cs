/*
 * Parses one daily activity record from the cyclic activity area of a card. The record has a
 * header of previous and own record lengths, a date, the daily presence counter and the day's
 * distance, followed by activity change entries up to the record's end. That end is the start
 * position plus the stated length, wrapped past the buffer's end, so the reader must sit on the
 * record's first byte when Read is called. A zero-length record yields null rather than an object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class CardActivityDailyRecord
    {
        [XmlAttribute]
        public uint ActivityPreviousRecordLength;
        [XmlAttribute]
        public uint ActivityRecordLength;
        public TimeReal ActivityRecordDate;
        public DailyPresenceCounter AtivityDailyPresenceCounter;
        public Distance ActivityDayDistance;
        [XmlArrayItem(typeof(ActivityChangeInfo))]
        public List<ActivityChangeInfo> ActivityChangeInfos;

        public CardActivityDailyRecord() { }

        public static CardActivityDailyRecord Read(PackedAlignedReaderCyclic r)
        {
            // The stated record length counts from this point, header included, so the start must
            // be captured before any field is read.
            long startRecordPos = r.Position;

            CardActivityDailyRecord cardActivityDailyRecord = new CardActivityDailyRecord();

            cardActivityDailyRecord.ActivityPreviousRecordLength = r.ReadUInt16();
            cardActivityDailyRecord.ActivityRecordLength = r.ReadUInt16();
            // An odd length is treated as corrupt and aborts the whole parse, with the current
            // reader position in the message.
            if (cardActivityDailyRecord.ActivityRecordLength % 2 != 0) {
                throw new DigitalTachoException("Card Activity Record Length is not even  pos : " + r.Position);
            }
            cardActivityDailyRecord.ActivityRecordDate = TimeReal.Read(r, TimeReal.ETimeLength.DateOnly);
            cardActivityDailyRecord.AtivityDailyPresenceCounter = DailyPresenceCounter.Read(r);
            cardActivityDailyRecord.ActivityDayDistance = Distance.Read(r);



            // just remembering and fixing position ready for activity change infos
            long endRecordPos = startRecordPos + cardActivityDailyRecord.ActivityRecordLength;
			// wrapping the pointer as necessary
			if (endRecordPos >= r.Length)
				endRecordPos -= r.Length;
            cardActivityDailyRecord.ActivityChangeInfos = new List<ActivityChangeInfo>();

            // A zero length marks an emptied record, and the method returns null instead of an
            // object, so callers must check for it.
            if (cardActivityDailyRecord.ActivityRecordLength == 0) {
                // no point reading activity change info as record has just been devoided
                return null;
            }

            int count = 0;
            // The loop stops only on exact equality with the computed end, which relies on the
            // reader wrapping its position in the same way. For example, start 9990, length 20 and
            // buffer length 10000 give an end of 10, reached after the reader wraps.
            while (r.Position != endRecordPos)
            {
                ActivityChangeInfo aci = ActivityChangeInfo.Read(r, ActivityChangeInfo.ECardVu.Card);
                cardActivityDailyRecord.ActivityChangeInfos.Add(aci);
                // 1440 activities in a day (max)
                count++;

                // The counter caps the loop: a length that never lines up with entry boundaries
                // ends in an exception at the 2441st entry instead of reading on.
                if (count > 2440)
                {
                    throw new DigitalTachoException("Card with ActivityDailyRecord {0} has more than 2440 activities in day.  This is corrupt.", cardActivityDailyRecord);
                }
            }

            return cardActivityDailyRecord;
        }

        public override string ToString()
        {
            // Reports the number of change entries, or 0 when the list is null, as after the
            // parameterless constructor.
            return string.Format("[CardActivityDailyRecord prevLen='{0}' recLen='{1}' recDate='{2}' changeInfo='{3}']", ActivityPreviousRecordLength, ActivityRecordLength, ActivityRecordDate, ActivityChangeInfos == null ? 0: ActivityChangeInfos.Count );
        }
    }
}
