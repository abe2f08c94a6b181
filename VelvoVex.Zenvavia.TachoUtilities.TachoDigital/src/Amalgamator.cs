/*
 * Merges the Gen1 and Gen2 halves of a CombinedCard into one CardBase, one record kind per method:
 * places, vehicles used, events and faults. Each method pools both generations' records, keeps one
 * record per timestamp, sorts the result by the record type's own ordering and replaces that
 * section on the target card. The methods share no state and may run in any order. Each reads only
 * from combined and writes only to card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public static class Amalgamator
    {
        public static void AmalgamateCardPlace(CombinedCard combined, CardBase card)
        {
            // G2 records come first in the Union, so when a G1 and a G2 record share an entry
            // time, DistinctBy keeps the G2 one.
            var merged = combined.G2Card.CardPlaceDailyWorkPeriod.PlaceRecords.Union(combined.G1Card.CardPlaceDailyWorkPeriod.PlaceRecords).DistinctBy(x => (DateTime?)x.EntryTime.Time).ToList();
            merged.Sort();
            card.CardPlaceDailyWorkPeriod = new Gen2.CardPlaceDailyWorkPeriod { PlaceRecords = merged };
        }

        public static void AmalgamateCardVeh(CombinedCard combined, CardBase card)
        {
            // Same rule as places: when records share a first-use time, the G2 record wins. The
            // result replaces the card's vehicle list with a Gen2 CardVehiclesUsed.
            var merged = combined.G2Card.CardVehiclesUsed.CardVehicleRecords.Union(combined.G1Card.CardVehiclesUsed.CardVehicleRecords).DistinctBy(x => (DateTime?)x.VehicleFirstUse.Time).Select(x => x).ToList();
            merged.Sort();
            card.CardVehiclesUsed = new Gen2.CardVehiclesUsed { CardVehicleRecords = merged };
        }

        public static void AmalgamateEventData(CombinedCard combined, CardBase card)
        {
            var g1Records = combined.G1Card.CardEventData.CardEventRecords;
            var g2Records = combined.G2Card.CardEventData.CardEventRecords;
            List<CardEventRecord> allRecords = new List<CardEventRecord>();

            // The stored records are lists of lists. G1 ones are flattened in first, so when
            // records share a begin time the G1 record is kept, the reverse of the place and
            // vehicle merges.
            g1Records.ForEach(x => allRecords.AddRange(x));
            g2Records.ForEach(x => allRecords.AddRange(x));

            var merged = allRecords.DistinctBy(x => x.EventBeginTime.Time).ToList();
            merged.Sort();

            // All merged events go into a single inner list, and NoOfRecords is set to its length.
            // For example, 3 G1 and 2 G2 events with one shared begin time give one list of 4.
            card.CardEventData = new CardEventDataBase() { CardEventRecords = new List<List<CardEventRecord>> { merged }, NoOfRecords = merged.Count() };

            Console.WriteLine();
        }

        public static void AmalgamateFaultData(CombinedCard combined, CardBase card)
        {
            var g1Records = combined.G1Card.CardFaultData.CardFaultRecords;
            var g2Records = combined.G2Card.CardFaultData.CardFaultRecords;
            List<CardFaultRecord> allRecords = new List<CardFaultRecord>();

            // Same flattening as events: G1 faults are added first, so they win ties on
            // FaultBeginTime, and the result becomes a single inner list.
            g1Records.ForEach(x => allRecords.AddRange(x));
            g2Records.ForEach(x => allRecords.AddRange(x));

            var merged = allRecords.DistinctBy(x => x.FaultBeginTime.Time).ToList();
            merged.Sort();

            card.CardFaultData = new CardFaultData { CardFaultRecords = new List<List<CardFaultRecord>> { merged } };
        }
    }
}
