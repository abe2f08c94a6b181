/*
 * Adds the vehicle identification number to the shared vehicle record. The number is read after
 * the base fields, and records are ordered by first use. A missing first-use time sorts before any
 * set time, because Nullable.Compare ranks null lowest.
 */
using System;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardVehicleRecord :
        CardVehicleRecordBase,
        IReadable,
        IComparable<CardVehicleRecord>
    {
        public string VehicleIdentificationNumber;

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);

            // Reads a 17-long string right after the base fields, so this must follow base.Read on
            // the same reader.
            VehicleIdentificationNumber = r.ReadString(17, 1);
        }

        public override string ToString()
        {
            return string.Format("[CardVehicleRecord: VehicleOdometerBegin={0}, VehicleOdometerEnd={1}, VehicleFirstUse={2}, VehicleLastUse={3}, VehicleRegistration={4}, VuDataBlockCounter={5},  VehicleIdentificationNumber={6}]",
                VehicleOdometerBegin.Val,
                VehicleOdometerEnd.Val,
                VehicleFirstUse.Val,
                VehicleLastUse.Val,
                VehicleRegistration.ToString(),
                VuDataBlockCounter.Val,
                VehicleIdentificationNumber);
        }

        public int CompareTo(CardVehicleRecord other)
        {
            return Nullable.Compare(this.VehicleFirstUse.Time, other.VehicleFirstUse.Time);
        }
    }
}
