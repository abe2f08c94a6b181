using System;
using System.Collections.Generic;
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    /// <summary>
    /// Merges first- and second-generation sections of a CombinedCard into one card. Each method
    /// replaces the matching section on the target card.
    /// </summary>
    public static class Amalgamator
    {
        public static void AmalgamateCardPlace(CombinedCard combined, CardBase card)
        {
            // Gen2 records come first in the union. Only one record per entry time survives the
            // DistinctBy.
            var t = combined.G2Card.CardPlaceDailyWorkPeriod.PlaceRecords.Union(combined.G1Card.CardPlaceDailyWorkPeriod.PlaceRecords).DistinctBy(x => (DateTime?)x.EntryTime.Time).ToList();
            // The merged list is ordered by the record type's own comparison.
            t.Sort();
            card.CardPlaceDailyWorkPeriod = new Gen2.CardPlaceDailyWorkPeriod { PlaceRecords = t };
        }

        public static void AmalgamateCardVeh(CombinedCard combined, CardBase card)
        {
            var t = combined.G2Card.CardVehiclesUsed.CardVehicleRecords.Union(combined.G1Card.CardVehiclesUsed.CardVehicleRecords).DistinctBy(x => (DateTime?)x.VehicleFirstUse.Time).Select(x => x).ToList();
            t.Sort();
            card.CardVehiclesUsed = new Gen2.CardVehiclesUsed { CardVehicleRecords = t };
        }

        public static void AmalgamateEventData(CombinedCard combined, CardBase card)
        {
            var xx = combined.G1Card.CardEventData.CardEventRecords;
            var yy = combined.G2Card.CardEventData.CardEventRecords;
            List<CardEventRecord> t0 = new List<CardEventRecord>();

            // Both generations store records as a list of lists. These are flattened so that
            // deduplication by begin time runs across every record.
            xx.ForEach(x => t0.AddRange(x));
            yy.ForEach(x => t0.AddRange(x));

            var t1 = t0.DistinctBy(x => x.EventBeginTime.Time).ToList();
            t1.Sort();

            // All merged events go into a single inner list, and NoOfRecords matches its count.
            card.CardEventData = new CardEventDataBase() { CardEventRecords = new List<List<CardEventRecord>> { t1 }, NoOfRecords = t1.Count() };

            Console.WriteLine();
        }

        public static void AmalgamateFaultData(CombinedCard combined, CardBase card)
        {
            var xx = combined.G1Card.CardFaultData.CardFaultRecords;
            var yy = combined.G2Card.CardFaultData.CardFaultRecords;
            List<CardFaultRecord> t0 = new List<CardFaultRecord>();

            xx.ForEach(x => t0.AddRange(x));
            yy.ForEach(x => t0.AddRange(x));

            var t1 = t0.DistinctBy(x => x.FaultBeginTime.Time).ToList();
            t1.Sort();

            card.CardFaultData = new CardFaultData { CardFaultRecords = new List<List<CardFaultRecord>> { t1 } };
        }
    }
}
