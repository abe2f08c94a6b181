/*
 * Gen2 card event data block that fixes the expected record count at construction and can
 * summarise how many records it holds.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardEventData : CardEventDataBase
    {
        public CardEventData()
        {
            NoOfRecords = 11;
        }

        public override string ToString()
        {
            // Prints 0 when the record list is null.
            string s = string.Format("[CardEventData: Number Of records:{0}]", CardEventRecords!=null ? CardEventRecords.Count().ToString() :"0");
            return s;
        }
    }
}
