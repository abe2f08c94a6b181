/*
 * Common header of vehicle unit event records: an event type byte, a record purpose byte, then the
 * begin and end times. Read is virtual so derived records can read their own fields after these.
 * Ordering uses the begin time, with a null time placed before any set time.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public abstract class VuEventRecordBase : IReadable, IComparable<VuEventRecordBase>
	{
		#region Serialised Fields
		[XmlAttribute]
    [JsonConverter(typeof(StringEnumConverter))]
    public EventFaultTypeCode EventType;
    [XmlAttribute]
    [JsonConverter(typeof(StringEnumConverter))]
    public EventFaultRecordPurposeCode EventRecordPurpose;
    public TimeReal EventBeginTime;
    public TimeReal EventEndTime;
    #endregion
          
    public virtual void Read(PackedAlignedReader r)
    {
      EventType = (EventFaultTypeCode)r.ReadByte();
      EventRecordPurpose = (EventFaultRecordPurposeCode)r.ReadByte();
      EventBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
      EventEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
    }

    public int CompareTo(VuEventRecordBase other)
    {
    	return Nullable.Compare(EventBeginTime.Time, other.EventBeginTime.Time);
    }    
	}
	
}
