/*
 * Reads the Gen2 place records of a card. The base read runs first on the shared reader. The place
 * records are then read, added to PlaceRecords and sorted.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardPlaceDailyWorkPeriod : CardPlaceDailyWorkPeriodBase
    {
        public override void Read(PackedAlignedReader r, int noOfCardPlaceRecords, int sizeOfNewestPlaceRecord)
        {
            base.Read(r, noOfCardPlaceRecords, sizeOfNewestPlaceRecord);

            var places = LoopLogic.LoopRead<PlaceRecord>(
                r, noOfCardPlaceRecords);

            PlaceRecords.AddDerivedRange<PlaceRecordBase, PlaceRecord>(places);
            PlaceRecords.Sort();
        }
    }   
}
