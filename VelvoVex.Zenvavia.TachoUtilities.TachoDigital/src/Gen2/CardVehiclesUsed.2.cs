/*
 * Reads the Gen2 vehicles-used list in the same order as the other card lists. The base read comes
 * first, then the given count of CardVehicleRecord entries. These are added to CardVehicleRecords,
 * which is sorted only when at least one record was read.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardVehiclesUsed
        :  CardVehiclesUsedBase
    {
        public override void Read(PackedAlignedReader r, int noOfCardVehicleRecords)
        {
            base.Read(r, noOfCardVehicleRecords);

            var vehicleRecords =
               LoopLogic.LoopRead<CardVehicleRecord>(
                r, noOfCardVehicleRecords);

            CardVehicleRecords.AddDerivedRange<CardVehicleRecordBase, CardVehicleRecord>(vehicleRecords);

            if (CardVehicleRecords.Count > 0)
            {
                CardVehicleRecords.Sort();
            }
        }
    }
}
