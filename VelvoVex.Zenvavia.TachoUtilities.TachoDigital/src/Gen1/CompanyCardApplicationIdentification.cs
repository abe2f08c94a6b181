/*
 * Reads a company card's application identification in this order: the card's equipment type, its
 * structure version and the number of company activity records. The first two fill fields
 * inherited from ApplicationIdentification, and the count goes to this class's own field.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class CompanyCardApplicationIdentification : ApplicationIdentification
    {
        [XmlAttribute]
        public int NoOfCompanyActivityRecords;

        public CompanyCardApplicationIdentification() { }

        public static new CompanyCardApplicationIdentification Read(PackedAlignedReader r)
        {
            CompanyCardApplicationIdentification companyCardApplicationIdentification = new CompanyCardApplicationIdentification();
            companyCardApplicationIdentification.TypeOfTachographCardId = EquipmentType.Read(r);
            companyCardApplicationIdentification.CardStructureVersion = CardStructureVersion.Read(r);
            // The count is stored as an unsigned 16-bit value, so it ranges from 0 to 65535 and
            // always fits the int field.
            companyCardApplicationIdentification.NoOfCompanyActivityRecords = (int)r.ReadUInt16();
            return companyCardApplicationIdentification;
        }

        public override string ToString()
        {
            return String.Format("CompanyCardApplicationIdentification: TypeOfTachographCardId={0}, CardStructureVersion={1}, NoOfCompanyActivityRecords={2}", this.TypeOfTachographCardId.ToString(), this.CardStructureVersion.ToString(),  this.NoOfCompanyActivityRecords.ToString());
        }

    }
}
