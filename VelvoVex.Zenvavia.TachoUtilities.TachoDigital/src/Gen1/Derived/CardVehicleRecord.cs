/*
 * Orders vehicle records by first-use time. Reading is left wholly to the base type, and ToString
 * formats the base fields for display.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived
{
    [XmlType(TypeName = "CardVehicleRecordG1")]
    public class CardVehicleRecord : Shared.CardVehicleRecordBase, IComparable<CardVehicleRecord>
    {
        public CardVehicleRecord()
        {
        }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
        }

        #region IComparable interface member

        /// <summary>
        /// Nullable.Compare puts a record whose VehicleFirstUse.Time is null before any record with
        /// a time, and treats two nulls as equal; a null other throws.
        /// </summary>
        public int CompareTo(CardVehicleRecord other)
        {
            return Nullable.Compare(this.VehicleFirstUse.Time, other.VehicleFirstUse.Time);
        }

        #endregion

        public override string ToString()
        {
            return string.Format("[CardVehicleRecord: vehicleOdometerBegin={0}, vehicleOdometerEnd={1},vehicleFirstUse={2}, vehicleLastUse={3},vehicleRegistration={4}, vuDataBlockCounter={5},  vehicleIdentificationNumber={6}]",
                VehicleOdometerBegin.Val, VehicleOdometerEnd.Val, VehicleFirstUse.Val, VehicleLastUse.Val, VehicleRegistration.ToString(), VuDataBlockCounter.Val, VehicleRegistration.ToString());
        }
    }
}
