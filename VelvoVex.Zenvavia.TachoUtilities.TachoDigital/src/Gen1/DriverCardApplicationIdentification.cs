/*
 * Reads a driver card's application identification, which gives the sizes of the card's other
 * areas. These are the events and faults kept per type, the length of the activity area, and how
 * many vehicle and place records the card holds. The fields come in a fixed order after the
 * equipment type and structure version, mixing one-byte and two-byte counts, so the read order
 * must not change.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class DriverCardApplicationIdentification : ApplicationIdentification
    {
        [XmlAttribute]
        public int NoEventsPerType;
        [XmlAttribute]
        public int NoFaultsPerType;
        [XmlAttribute]
        public int CardActivityLengthRange; // unsigned int [2]
        [XmlAttribute]
        public int NoOfCardVehicleRecords;  // unsigned int [2]
        [XmlAttribute]
        public int NoOfPlaceRecords; // unsigned int [1]

        public DriverCardApplicationIdentification() { }

        public static new DriverCardApplicationIdentification Read(PackedAlignedReader r)
        {
            DriverCardApplicationIdentification driverCardApplicationIdentification = new DriverCardApplicationIdentification();
            driverCardApplicationIdentification.TypeOfTachographCardId = EquipmentType.Read(r);
            driverCardApplicationIdentification.CardStructureVersion = CardStructureVersion.Read(r);
            // The event and fault counts are single bytes, each from 0 to 255.
            driverCardApplicationIdentification.NoEventsPerType = (int)r.ReadByte();
            driverCardApplicationIdentification.NoFaultsPerType = (int)r.ReadByte();
            // The activity length and the vehicle record count are each read as an unsigned 16-bit
            // value, giving 0 to 65535.
            driverCardApplicationIdentification.CardActivityLengthRange = (int)r.ReadUInt16();
            driverCardApplicationIdentification.NoOfCardVehicleRecords = (int)r.ReadUInt16();
            // Read last, as one byte, so the place record count is at most 255. This method
            // consumes 7 bytes beyond the equipment type and structure version.
            driverCardApplicationIdentification.NoOfPlaceRecords = (int)r.ReadByte();
            return driverCardApplicationIdentification;
        }

        public override string ToString()
        {
            return String.Format("DriverCardApplicationIdentification: TypeOfTachographCardId={0}, CardStructureVersion={1},NoEventsPerType={2},NoFaultsPerType={3},  CardActivityLengthRange={4}, NoOfCardVehicleRecords={5}, NoOfPlaceRecords={6}", this.TypeOfTachographCardId.ToString(), this.CardStructureVersion.ToString(), this.NoEventsPerType.ToString(), this.NoFaultsPerType.ToString(), this.CardActivityLengthRange.ToString(), this.NoOfCardVehicleRecords.ToString(), this.NoOfPlaceRecords.ToString());

        }

    }
}
