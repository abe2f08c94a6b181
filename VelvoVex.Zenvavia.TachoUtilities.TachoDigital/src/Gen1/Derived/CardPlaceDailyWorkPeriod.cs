/*
 * Reads the place records of a card and keeps them sorted. The base reads the header part first,
 * then the given number of place records follow in the same reader, are added to the base
 * collection and are sorted together.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived
{
    [System.Xml.Serialization.XmlType(TypeName = "CardPlaceDailyWorkPeriodG1")]
    public class CardPlaceDailyWorkPeriod : Shared.CardPlaceDailyWorkPeriodBase
    {
        override public void Read(PackedAlignedReader r, int noOfRecords, int sizeOfNewestPlaceRecord)
        {
            // Ordinary: TotalLengthHeader,TotalLengthData,RecordType,NoOfRecords,PlaceRecords
            base.Read(r, noOfRecords, sizeOfNewestPlaceRecord);
            // Records sit directly after what base.Read consumed, so this read must come after it
            // and uses the same count.
            var records = Shared.LoopLogic.LoopRead<PlaceRecord>(r, noOfRecords);
            PlaceRecords.AddDerivedRange<PlaceRecordBase, PlaceRecord>(records);
            // Sorting runs after the add, so the order depends only on how the base place record
            // type compares, not on the order on the card.
            PlaceRecords.Sort();
        }
    }

    [System.Xml.Serialization.XmlType(TypeName = "PlaceRecordG1")]
    public class PlaceRecord : Shared.PlaceRecordBase
    {
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
