/*
 * A specific condition entry: a date-time entry time followed by a one-byte condition type cast to
 * SpecificConditionType and written as its name in JSON. Records order by entry time, and a null
 * time sorts first.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class SpecificConditionRecord : IReadable, IComparable<SpecificConditionRecord>
	{
		#region Serialised Fields
		public TimeReal EntryTime;
    [XmlAttribute]

    [JsonConverter(typeof(StringEnumConverter))]
    public SpecificConditionType SpecificConditionType;
		#endregion
		
		#region Constructors
		public SpecificConditionRecord()
		{
		}
		
		public void Read(PackedAlignedReader r)
		{
			EntryTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			// The cast does not check the value, so a byte with no matching enum name is kept as
			// its number.
			SpecificConditionType = (SpecificConditionType) r.ReadByte();
		}
		#endregion
		
		public override string ToString()
		{
			return string.Format("[SpecificConditionRecord: entryTime={0}, specificConditionType={1}]",EntryTime.ToString() ,SpecificConditionType.ToString());
		}
    
    public int CompareTo(SpecificConditionRecord other)
    {
    	return Nullable.Compare(EntryTime.Time, other.EntryTime.Time);
    }		
	}
	
}
