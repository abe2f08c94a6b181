using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived
{
    /// <summary>
    /// Element of the card data file.
    /// </summary>
    [XmlType(TypeName = "CardEventDataG1")]
    public class CardEventData : Shared.CardEventDataBase
    {
        public CardEventData() {
            // Starts at 6 so an instance that is never read still reports a count.
            NoOfRecords = 6;		// in fact, maxNoOfCardEventRecords
        }

        public override string ToString()
        {
            // Shows NoOfRecords even if it differs from the list length, and 0 only when the list
            // is null.
            return string.Format("[CardEventData: Number Of records:{0}]", CardEventRecords != null ? NoOfRecords.ToString() : "0");
        }
    }
}
