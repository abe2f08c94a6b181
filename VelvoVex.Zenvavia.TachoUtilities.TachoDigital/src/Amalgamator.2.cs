/*
 * Merges the first- and second-generation halves of a CombinedCard into one CardBase, one area at
 * a time: places, vehicles used, events and faults. Each method pools both generations' records
 * and keeps one record per start time. It then sorts them with the records' own ordering and
 * assigns a fresh container to the target card. Both G1Card and G2Card must be populated before
 * any method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public static class Amalgamator
    {
        public static void AmalgamateCardPlace(CombinedCard combined, CardBase card)
        {
            // G2 records come first in the union, so when both generations hold a place with the
            // same entry time, DistinctBy keeps the G2 one.
            List<PlaceRecordBase> recs = combined.G2Card.CardPlaceDailyWorkPeriod.PlaceRecords
                .Union(combined.G1Card.CardPlaceDailyWorkPeriod.PlaceRecords).DistinctBy(x => x.EntryTime.Time).ToList();

            recs.Sort();

            card.CardPlaceDailyWorkPeriod =
                new Gen2.CardPlaceDailyWorkPeriod()
                {
                    PlaceRecords = recs
                };
        }

        public static void AmalgamateCardVeh(CombinedCard combined, CardBase card)
        {
            // As with places, a G2 vehicle record wins over a G1 record that has the same
            // first-use time.
            List<CardVehicleRecordBase> vectors = combined.G2Card.CardVehiclesUsed.CardVehicleRecords
                .Union(combined.G1Card.CardVehiclesUsed.CardVehicleRecords)
                .DistinctBy(x => x.VehicleFirstUse.Time).Select(x => x).ToList();

            vectors.Sort();

            card.CardVehiclesUsed =
                new Gen2.CardVehiclesUsed()
                {
                    CardVehicleRecords = vectors
                };
        }

        public static void AmalgamateEventData(CombinedCard combined, CardBase card)
        {
            List<List<CardEventRecord>> g1EventRecords = combined.G1Card.CardEventData.CardEventRecords;
            List<List<CardEventRecord>> g2EventRecords = combined.G2Card.CardEventData.CardEventRecords;
            // Events are stored as a list of lists; the inner lists from G1 and then G2 are
            // flattened here, so on a shared begin time the G1 record survives.
            List<CardEventRecord> allRecords = new List<CardEventRecord>();
            g1EventRecords.ForEach(x => allRecords.AddRange(x));
            g2EventRecords.ForEach(x => allRecords.AddRange(x));

            allRecords = allRecords.DistinctBy(x => x.EventBeginTime.Time).ToList();   //Take only distinct values
            allRecords.Sort();

            // The merged result is a single inner list holding every remaining record, and
            // NoOfRecords counts it after de-duplication.
            var allRecordsWrapper = new List<List<CardEventRecord>>() {allRecords};

            card.CardEventData =
                new CardEventDataBase()
                {
                    CardEventRecords = allRecordsWrapper,
                    NoOfRecords = allRecords.Count
                };
            Console.WriteLine();
        }

        public static void AmalgamateFaultData(CombinedCard combined, CardBase card)
        {
            List<List<CardFaultRecord>> g1FaultRecords = combined.G1Card.CardFaultData.CardFaultRecords;
            List<List<CardFaultRecord>> g2FaultRecords = combined.G2Card.CardFaultData.CardFaultRecords;
            List<CardFaultRecord> allRecords = new List<CardFaultRecord>();
            g1FaultRecords.ForEach(x => allRecords.AddRange(x));
            g2FaultRecords.ForEach(x => allRecords.AddRange(x));

            allRecords = allRecords.DistinctBy(x => x.FaultBeginTime.Time).ToList(); //Take only distinct values
            allRecords.Sort();

            // Same flattening as for events, giving G1 faults priority on equal begin times; no
            // record count is set here.
            var allRecordsWrapper = new List<List<CardFaultRecord>>() {allRecords};

            card.CardFaultData =
                new CardFaultData()
                {
                    CardFaultRecords = allRecordsWrapper
                };
        }
    }
}
