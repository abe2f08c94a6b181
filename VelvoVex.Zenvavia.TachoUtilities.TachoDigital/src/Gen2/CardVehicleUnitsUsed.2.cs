/*
 * Reads the Gen2 vehicle unit list. After the base read on the same reader, it reads the given
 * number of CardVehicleUnitRecord entries. These are added to the base-typed
 * CardVehicleUnitRecords collection, which is then sorted.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardVehicleUnitsUsed :  CardVehicleUnitsUsedBase
    {
        public override void Read(PackedAlignedReader r, int noOfCardVehicleUnitRecords)
        {
            base.Read(r, noOfCardVehicleUnitRecords);

            var vehicleUnitRecords =
               LoopLogic.LoopRead<CardVehicleUnitRecord>(
                r, noOfCardVehicleUnitRecords);

            CardVehicleUnitRecords.AddDerivedRange<CardVehicleUnitRecordBase, CardVehicleUnitRecord>(vehicleUnitRecords);

            CardVehicleUnitRecords.Sort();
        }
    }
}
