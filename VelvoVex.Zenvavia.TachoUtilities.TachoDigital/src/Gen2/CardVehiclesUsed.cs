/*
 * Reads Gen2 card vehicle records after the base part. Each record is kept only when both its
 * first and last use times are set, and the kept ones are sorted by first use.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Card vehicles used - CSN1049504 149
	/// </summary>
	public class CardVehiclesUsed : CardVehiclesUsedBase
	{
		public override void Read (PackedAlignedReader r, int noOfCardVehicleRecords)
		{
			base.Read (r, noOfCardVehicleRecords);
			
			System.Collections.Generic.List<Gen2.CardVehicleRecord> ximples = LoopLogic.LoopRead<CardVehicleRecord>(r, noOfCardVehicleRecords);
			
			foreach (CardVehicleRecord xp in ximples)
				if (xp.VehicleFirstUse.Time.HasValue)
					if (xp.VehicleLastUse.Time.HasValue)
						CardVehicleRecords.Add(xp);
			
			// When no record survives the filter, the empty list is left as it is.
			if (CardVehicleRecords.Count > 0)
				CardVehicleRecords.Sort();
		}
	}
}
