/*
 * Reads the Gen2 vehicle unit records after the base part, keeps only those with a TimeStamp and
 * sorts them by that time through CardVehicleUnitRecord.CompareTo.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Card vehicle units used.
	/// </summary>
	public class CardVehicleUnitsUsed : CardVehicleUnitsUsedBase
	{
		public override void Read (PackedAlignedReader r, int noOfCardVehicleUnitRecords)
		{
			base.Read (r, noOfCardVehicleUnitRecords);

			System.Collections.Generic.List<CardVehicleUnitRecord> ximples = LoopLogic.LoopRead<CardVehicleUnitRecord>(r, noOfCardVehicleUnitRecords);
			
			foreach (CardVehicleUnitRecord xp in ximples)
				if (xp.TimeStamp.Time.HasValue)
					CardVehicleUnitRecords.Add(xp);
			
			// Undated records were dropped above, so no null time reaches the sort.
			CardVehicleUnitRecords.Sort();
		}
	}
}
