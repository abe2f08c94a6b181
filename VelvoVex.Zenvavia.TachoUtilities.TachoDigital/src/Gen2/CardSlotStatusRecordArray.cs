/*
 * Reads an array of card slot status records. The base reads the array header, whose NoOfRecords
 * then sets how many records follow.
 */
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class CardSlotStatusRecordArray : RecordArrayBase<Shared.CardSlotStatus>
    {
        public CardSlotStatusRecordArray()
        { }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);

            // A new list on each Read keeps a second read from appending to the first; a count of
            // zero leaves it empty.
            Records = new List<Shared.CardSlotStatus>() { };

            for (int i = 0; i < NoOfRecords; i++)
            {
                Shared.CardSlotStatus rec = new Shared.CardSlotStatus() { };
                rec = Shared.CardSlotStatus.Read(r);
                Records.Add(rec);
            }
        }
        public override string ToString()
        {
            return string.Format("[CardSlotStatusRecordArray: RecordType={0}, RecordSize={1}, NoOfRecords={2}]",
                RecordType.ToString(), RecordSize, NoOfRecords);
        }
    }
}
