using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class CardNumberNull : CardNumber
    {
        public CardNumberNull() { }

        /// <summary>
        /// The cast works only if CardNumber.Read builds a CardNumberNull for
        /// EquipmentTypeCode.NullCard. Val is then cleared to an empty string.
        /// </summary>
        public static new CardNumberNull Read(PackedAlignedReader r)
        {
            CardNumberNull cardNumberNull = (CardNumberNull)(CardNumber.Read(r, EquipmentTypeCode.NullCard));
            cardNumberNull.Val = "";
            return cardNumberNull;
        }
    }
}
