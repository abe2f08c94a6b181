/*
 * Parses one day's activity record from a card's cyclic activity area. The header holds the
 * previous and current record lengths, the record date, a daily presence counter and the day's
 * distance. Two-byte activity change entries follow until the record's end offset is reached.
 * Records compare by date.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CardActivityDailyRecord : IReadable, IComparable<CardActivityDailyRecord>
	{
		#region Serialised Fields		
    [XmlAttribute]
    public uint ActivityPreviousRecordLength;
    [XmlAttribute]
    public uint ActivityRecordLength;
    
    public TimeReal ActivityRecordDate;
    
    public DailyPresenceCounter ActivityDailyPresenceCounter;
    
    public Distance ActivityDayDistance;
    
    [XmlArrayItem(typeof(ActivityChangeInfo))]
    public List<ActivityChangeInfo> ActivityChangeInfoData;

    #endregion
		#region Constructors
		public CardActivityDailyRecord()
		{
		}
		
		public virtual void Read(PackedAlignedReader r)
		{
			var posFromStart = r.Position;
			ActivityPreviousRecordLength = r.ReadUInt16();
      ActivityRecordLength = r.ReadUInt16();
      
      // Sanity
      if (ActivityRecordLength % 2 != 0)
      {
        throw new DigitalTachoException("Card Activity Record Length is not even  pos : " + r.Position);
      }
      
      ActivityRecordDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
      ActivityDailyPresenceCounter = DailyPresenceCounter.Read(r);
      ActivityDayDistance = Distance.Read(r);
      
      // The end offset is measured from the record start and wraps by the reader Length: start 490
      // and length 20 in a 500-byte area give 10. The loop below stops only when the reader's
      // position equals that offset.
      var nextPos = posFromStart + ActivityRecordLength;
      
      if (nextPos >= r.Length)
      {
        nextPos -= r.Length;
      }
      this.ActivityChangeInfoData = new List<ActivityChangeInfo>();
      
      // A zero length leaves the change list empty, with no entries read.
      if (ActivityRecordLength > 0)
      {
	      int count = 0;				// Protect against forever loop in invalid decoding
	      while (r.Position != nextPos)
	      {
	        var act = ActivityChangeInfo.Read(r, ActivityChangeInfo.ECardVu.Card);
	        ActivityChangeInfoData.Add(act);
	        
	        count++;
	        // Too many activities 
	        if (count>2440)
	        {
	        	throw new DigitalTachoException("Card with ActivityDailyRecord {0} has more than 2440 activities in day.  This is corrupt.", this);
	        }
	      }
      }	
		}
		#endregion
		
		public int CompareTo(CardActivityDailyRecord other)
    {
    	// Nullable.Compare puts a null time before any set time; a null ActivityRecordDate throws.
    	return Nullable.Compare(ActivityRecordDate.Time, other.ActivityRecordDate.Time);
    }		
	}
}
