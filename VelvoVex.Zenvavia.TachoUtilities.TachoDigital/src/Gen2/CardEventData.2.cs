using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// CardEventData
    /// </summary>
    public class CardEventData : CardEventDataBase
    {
        /// <summary>
        /// Initializes a new instance of the CardEventData class
        /// </summary>
        public CardEventData()
        {
            // The count starts at a fixed 11 before any read. ToString reports the records
            // actually held instead, and shows 0 when the list is null.
            this.NoOfRecords = 11;
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            string returnString = string.Format(
                "[CardEventData: Number Of records:{0}]",
                this.CardEventRecords != null ? this.CardEventRecords.Count().ToString() : "0");

            return returnString;
        }
    }
}
