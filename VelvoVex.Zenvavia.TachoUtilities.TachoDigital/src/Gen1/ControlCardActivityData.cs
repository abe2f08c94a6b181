/*
 * Reads a control card's control activity area: a pointer to the newest record, then a fixed
 * number of control activity records decoded one after another. The caller supplies the record
 * count, so the whole block is consumed whether or not the records hold data.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class ControlCardActivityData
    {
        [XmlAttribute]
        public int ControlCardPointerNewestRecord;

        [XmlArrayItem(typeof(ControlCardActivityRecord))]
        public List<ControlCardActivityRecord> ControlCardActivityRecords;

        public ControlCardActivityData() { }

        public static ControlCardActivityData Read(PackedAlignedReader r, int noOfControlCardActivityRecords)
        {
            ControlCardActivityData controlCardActivityData = new ControlCardActivityData();
            // Only stored; the records stay in stream order and are not reordered from the newest
            // one.
            controlCardActivityData.ControlCardPointerNewestRecord = (int)r.ReadUInt16();
            controlCardActivityData.ControlCardActivityRecords = new List<ControlCardActivityRecord>();

            // A count of zero or less reads no records and leaves the list empty.
            for(int i = 0;i < noOfControlCardActivityRecords;i++)
            {
                ControlCardActivityRecord controlCardActivityRecord = ControlCardActivityRecord.Read(r);
                controlCardActivityData.ControlCardActivityRecords.Add(controlCardActivityRecord);
            }
            return controlCardActivityData;
        }

        public override string ToString()
        {
            string sOut ="";
            for(int i=0;i<this.ControlCardActivityRecords.Count;i++)
            {
                // Each line is tagged with the record's index. The list must be filled, because
                // after the parameterless constructor it is null.
                sOut += String.Format("ControlCardActivityRecord{0}:{1}]\r\n",i,this.ControlCardActivityRecords[i].ToString()); 
            }
            return String.Format("[ControlCardActivityData: ControlCardPointerNewestRecord={0} \r\n", this.ControlCardPointerNewestRecord.ToString()) +
                   sOut;
        } 
    }
}
