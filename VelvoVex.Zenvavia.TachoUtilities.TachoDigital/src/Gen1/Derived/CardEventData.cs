/*
 * Gen1 form of the card event data, written to XML as CardEventDataG1; it starts with six records
 * and ToString shows zero until CardEventRecords is set.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived
{
    [XmlType(TypeName = "CardEventDataG1")]
    public class CardEventData : CardEventDataBase
    {
        public CardEventData()
        {
            NoOfRecords = 6;
        }

        public override string ToString()
        {
            return string.Format("[CardEventData: Number Of records:{0}]",(CardEventRecords != null ? NoOfRecords.ToString() : "0" ) );
        }
    }
}
