/*
 * Reads a card's vehicle records. The base reads first, then the given number of records is read
 * from the same reader, added to the base list and sorted when any were read.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived
{
    [XmlType(TypeName = "CardVehiclesUsedG1")]
    public class CardVehiclesUsed : Shared.CardVehiclesUsedBase
    {
        // Read the CardVehiclesUsedRecords.
        override public void Read(PackedAlignedReader r, int noOfCardVehicleRecords)
        {
            base.Read(r, noOfCardVehicleRecords);
            // The count is passed in and is not read here, so it must match what the data holds.
            var records = Shared.LoopLogic.LoopRead<CardVehicleRecord>(r, noOfCardVehicleRecords);
            CardVehicleRecords.AddDerivedRange<CardVehicleRecordBase, CardVehicleRecord>(records);
            if (CardVehicleRecords.Count > 0)
            {
                CardVehicleRecords.Sort();
            }
        }
    }

}
