/*
 * Reads a workshop card's application identification. After the equipment type and structure
 * version come the per-type event and fault counts, the activity structure length, and the numbers
 * of vehicle, place and calibration records. The layout matches the driver card form plus one
 * trailing byte for the calibration record count, so it consumes one byte more than
 * DriverCardApplicationIdentification.Read.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class WorkshopCardApplicationIdentification : ApplicationIdentification
    {
        [XmlAttribute]
        public int NoEventsPerType;
        [XmlAttribute]
        public int NoFaultsPerType;
        [XmlAttribute]
        public int ActivityStructureLength;
        [XmlAttribute]
        public int NoOfCardVehicleRecords;
        [XmlAttribute]
        public int NoOfPlaceRecords;
        [XmlAttribute]
        public int NoOfCalibrationRecords;

        public WorkshopCardApplicationIdentification() { }

        public static new WorkshopCardApplicationIdentification Read(PackedAlignedReader r)
        {
            WorkshopCardApplicationIdentification workshopCardApplicationIdentification = new WorkshopCardApplicationIdentification();

            workshopCardApplicationIdentification.TypeOfTachographCardId = EquipmentType.Read(r);
            workshopCardApplicationIdentification.CardStructureVersion = CardStructureVersion.Read(r);
            // Single bytes, each from 0 to 255.
            workshopCardApplicationIdentification.NoEventsPerType = (int)r.ReadByte();
            workshopCardApplicationIdentification.NoFaultsPerType = (int)r.ReadByte();
            // Two bytes, from 0 to 65535, like the vehicle record count after it.
            workshopCardApplicationIdentification.ActivityStructureLength = (int)r.ReadUInt16();
            workshopCardApplicationIdentification.NoOfCardVehicleRecords = (int)r.ReadUInt16();
            workshopCardApplicationIdentification.NoOfPlaceRecords = (int)r.ReadByte();
            // The final byte of the structure, read after the place record count.
            workshopCardApplicationIdentification.NoOfCalibrationRecords = (int)r.ReadByte();

            return workshopCardApplicationIdentification;
        }

        public override string ToString()
        {
            // NoOfCalibrationRecords is read but not included in this text.
            return String.Format("WorkshopCardApplicationIdentification: TypeOfTachographCardId={0}, CardStructureVersion={1},NoEventsPerType={2},NoFaultsPerType={3},  ActivityStructureLength={4}, NoOfCardVehicleRecords={5}, NoOfPlaceRecords={6}", this.TypeOfTachographCardId.ToString(), this.CardStructureVersion.ToString(), this.NoEventsPerType.ToString(), this.NoFaultsPerType.ToString(),  this.ActivityStructureLength.ToString(), this.NoOfCardVehicleRecords.ToString(), this.NoOfPlaceRecords.ToString());
        }

    }
}
