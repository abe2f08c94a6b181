/*
 * Reads a control card's application identification: the equipment type, the card structure
 * version and a two-byte count of control activity records. ControlCardActivityData.Read needs
 * such a count to know how many records to decode.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class ControlCardApplicationIdentification : ApplicationIdentification
    {
        [XmlAttribute]
        public int NoEventsPerType;
        [XmlAttribute]
        public int NoFaultsPerType;
        [XmlAttribute]
        public int NoOfControlActivityRecords;

        public ControlCardApplicationIdentification() { }

        public static new ControlCardApplicationIdentification Read(PackedAlignedReader r)
        {
            ControlCardApplicationIdentification controlCardApplicationIdentification = new ControlCardApplicationIdentification();
            controlCardApplicationIdentification.TypeOfTachographCardId = EquipmentType.Read(r);
            controlCardApplicationIdentification.CardStructureVersion = CardStructureVersion.Read(r);
            // Read as an unsigned 16-bit value, so it fits the int field for 0 to 65535.
            controlCardApplicationIdentification.NoOfControlActivityRecords = (int)r.ReadUInt16();
            return controlCardApplicationIdentification;
        }

        public override string ToString()
        {
            // The text also lists the per-type event and fault counts next to the activity record
            // count.
            return String.Format("ControlCardApplicationIdentification: TypeOfTachographCardId={0}, CardStructureVersion={1},NoEventsPerType={2},NoFaultsPerType={3},  NoOfControlActivityRecords={4},",  this.TypeOfTachographCardId.ToString(), this.CardStructureVersion.ToString(), this.NoEventsPerType.ToString(), this.NoFaultsPerType.ToString(), this.NoOfControlActivityRecords.ToString());
        }

    }
}
