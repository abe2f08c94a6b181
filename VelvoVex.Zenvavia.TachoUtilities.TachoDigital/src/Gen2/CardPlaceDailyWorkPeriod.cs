/*
 * Reads a Gen2 card's place records after the base part. It drops every record whose entry time is
 * unset and sorts the rest with PlaceRecord's own comparison.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Gen2 Card Place Daily Work Period
	/// </summary>
	public class CardPlaceDailyWorkPeriod : CardPlaceDailyWorkPeriodBase
	{
		public override void Read (PackedAlignedReader r, int noOfCardPlaceRecords, int sizeOfNewestPlaceRecord)
		{
			base.Read (r, noOfCardPlaceRecords, sizeOfNewestPlaceRecord);
			
			// Filtering runs on the list that was already read, so left-out records have still
			// been read from r.
			List<PlaceRecord> ximples = LoopLogic.LoopRead<PlaceRecord>(r, noOfCardPlaceRecords);
			
			foreach (PlaceRecord xp in ximples)
				if (xp.EntryTime.Time.HasValue)
					PlaceRecords.Add(xp);
			
			PlaceRecords.Sort();
		}
	}
}
