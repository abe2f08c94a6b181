namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	public class CardDriverActivity
	{
		public CardDriverActivity ()
		{
		}

		[XmlAttribute]
		public int ActivityPointerOldestDayRecord;
		[XmlAttribute]
		public int ActivityPointerNewestRecord;
		[XmlAttribute]
		internal byte[] ActivityDailyRecordsRaw;	// "raw" - day records unparseables as yet

		[XmlArrayItem(typeof(CardActivityDailyRecord))]
		public List<CardActivityDailyRecord> ActivityDailyRecords;

		public int NullRecordCount = 0;	// how many of them are null?


		public override string ToString ()
		{
			return string.Format ("[CardDriverActivity OldestDayRec={0}, NewestDayRec={1}, RawLen={2}, Recs={3}, NullRecs={4} />",
				ActivityPointerOldestDayRecord,
				ActivityPointerNewestRecord,
				(ActivityDailyRecordsRaw == null ? 0 : ActivityDailyRecordsRaw.Length),
				(ActivityDailyRecords == null ? 0 : ActivityDailyRecords.Count),
				NullRecordCount);
		}


		/// <summary>
		/// First part of the parsing of daily card activity. We parse the overall 4 bytes of record to its constituent parts.
		/// The parser within CardActivityDailyRecord then runs through parsing madness.
		/// </summary>
		/// <returns>The card driver activity.</returns>
		/// <param name="r">The reader.</param>
		public static CardDriverActivity Read (PackedAlignedReader r, int cardActivityLengthRange)
		{
			var bar = new CardDriverActivity ();
			bar.ActivityPointerOldestDayRecord = r.ReadUInt16 ();
			bar.ActivityPointerNewestRecord = r.ReadUInt16 ();
			bar.ActivityDailyRecordsRaw = r.ReadBytes (cardActivityLengthRange);

			if (bar.ActivityPointerOldestDayRecord >= cardActivityLengthRange) {
				throw new DigitalTachoException ("Oldest Day Record out of range");
			}
			if (bar.ActivityPointerNewestRecord >= cardActivityLengthRange) {
				throw new DigitalTachoException ("Newest Day Record out of range");
			}

			// Cyclic reader that lets us read from anywhere to newer day records (betweenOffsets)
			var cr = new PackedAlignedReaderCyclic (bar.ActivityDailyRecordsRaw, bar.ActivityPointerOldestDayRecord);
			bar.ActivityDailyRecords = new List<CardActivityDailyRecord> ();

			// The loop stops once a record has been read that started at the newest-record offset.
			// If that offset is never hit, the BytesRead check ends the loop instead.
			long lastOffset = 0;
			do {
				lastOffset = cr.Offset;
				CardActivityDailyRecord cadr = new CardActivityDailyRecord ();
				cadr.Read (cr);

				// cadr was just constructed and is never null here, so NullRecordCount stays 0 on
				// this path.
				if (cadr != null) {
					bar.ActivityDailyRecords.Add (cadr);
				} else {
					bar.NullRecordCount++;
				}
				if (cr.BytesRead > cr.Length) {
					throw new DigitalTachoException ("Read past the end of the range of activity daily records");
				}
			} while (lastOffset != bar.ActivityPointerNewestRecord);

			//Now sort them
			if (bar.ActivityDailyRecords != null) {
				bar.ActivityDailyRecords.Sort ();
			}
			return bar;
		}

	}
}
