/*
 * Decodes one 16-bit activity change word taken from a card or a vehicle unit. Read stores the raw
 * word in Val along with its source, and each public property is computed from Val when it is
 * read. CardVu decides how the card-status bit affects the slot, source and activity. The setters
 * are empty only so XmlSerializer will emit the properties; because Val itself is not serialised,
 * deserialising leaves a zero word. CompareTo orders entries by minute of day.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Dynamic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class ActivityChangeInfo : IComparable<ActivityChangeInfo>
  {
    #region Serialised Fields
    [XmlAttribute]
    public ECardVu CardVu;
    #endregion
    #region Internal Fields
    /// <summary>
    /// Raw word from Read. Example 0x0A3C: bits 15 to 13 are zero, bits 12-11 hold activity 1 and
    /// the low 11 bits hold 572 minutes, which prints as 09:32.
    /// </summary>
    internal uint Val;
    #endregion
		
		#region Constructors
		private ActivityChangeInfo(uint newValue,ECardVu cardVu) 
    {
    	Val = newValue;
    	CardVu = cardVu;
    }
    
    public ActivityChangeInfo()
    {
    }
		#endregion
    
        
    public override string ToString()
    {
    	return string.Format("[ActChangeInfo Slot={0} DriveStatus={1} CardStatus={2} Time={3} Act={4} Crew={5} Inserted={6}]", Slot, DrivingStatus,CardStatus,Time,Activity,DrivingCrew,CardInserted);
    }
    
#region Binary representation
    ///////////////////// Binary Representation ///////////////
    // slot             : 1 bit  : 0x8000
    // driving status   : 1 bit  : 0x4000
    // card status      : 1 bit  : 0x2000
    // minutes          : 11 bit : 0x07FF
    // activity         : 2 bit  : 0x1800

    // External Fields
    [XmlAttribute]
    public uint DrivingStatus { get{ return (Val >> 14) & 1;} set{} }
    /// <summary>
    /// 0=inserted, 1=not inserted using the same encoding as card status
    /// </summary>
    [XmlAttribute]
    public uint CardStatus { get{ return (Val >> 13) & 1;} set{} }
    [XmlAttribute]
    public string Time { get{return TimeToString(TimeMins);} set{} }
    
    [XmlAttribute]
    public CardSlotNumberCode Slot
    {
    	get
    	{
    		// An invalid slot reports Unknown; otherwise bit 15 clear means the driver slot and
    		// bit 15 set means the co-driver slot.
    		if (!SlotValid)
    		{
    			return CardSlotNumberCode.Unknown;
    		}
    		return ((Val >> 15) & 1) != 1
    			? CardSlotNumberCode.driver
    			: CardSlotNumberCode.coDriver;
    	}
    	set{}
    }
    /// <summary>
    /// Indicates whether slot is valid or not
    /// </summary>
    [XmlIgnore]
    public bool SlotValid
    { 
	    	get
	    	{
	    		return CardVu == ECardVu.Vu ||
	    				CardStatus == 0; // If from card, card status = 0 means inserted						 
	    	}
	    	set{}
    } 
 
    [XmlAttribute]
    public EActivitySource ActivitySource
    {
    	get
    	{
	    	// With card status 1 the driving-status bit is reused: set marks a manually entered
	    	// activity, clear gives an unknown source. Card status 0 means the tachograph recorded
	    	// it.
	    	if (CardStatus == 1)
	    	{
	    		return DrivingStatus == 1
	    			? EActivitySource.Manual
	    			: EActivitySource.Unknown;
	    	}
	    	return EActivitySource.Tacho;
    	}
    	set{}
    }
    [XmlAttribute]
    public EDrivingCrew DrivingCrew
    {
    	get
    	{
    		if (CardStatus == 1) // "Driving Status" is not valid
    		{
    			return EDrivingCrew.unknown;
    		}
    		return DrivingStatus != 0
    			? EDrivingCrew.crew
    			: EDrivingCrew.single;
    	}
    	set{}
    }
    [XmlAttribute]
    public bool CardInserted
    { 
    	get { return 0 == CardStatus; }
    	set{}    	
    }

    public enum ECardVu
    {
    	Card,
    	Vu
    }
    public static string TimeToString(uint t)
    {
        // t is in minutes and hours are not wrapped, so the 11-bit maximum 2047 prints as 34:07.
        uint h = t / 60;
        uint m = t % 60;
        return h.ToString("d2")+":"+m.ToString("d2");
    }

    [XmlAttribute]
    public uint TimeMins
    {
    	get { return Val & 2047; }
    	set{}
    }
    
    [XmlAttribute]
    public ActivityTypeCode Activity
    {
    	get
    	{
	    	// Card words of unknown source hide the activity bits; VU words always decode them.
	    	if ( ActivitySource == EActivitySource.Unknown && CardVu == ECardVu.Card)
	    	{
	    		return ActivityTypeCode.Unknown;
	    	}
	    	var ret = (Val >> 11) & 3;
	      var retVal = (ActivityTypeCode) ret;
	    	return retVal;
    	}
    	set{}
    }
    
    #endregion
    
    #region Read
    public static ActivityChangeInfo Read(PackedAlignedReader r, ECardVu cardVu)
    {
      uint val = r.ReadUInt16();
      return new ActivityChangeInfo(val, cardVu);
    }
    #endregion

		#region Icomparable implementation
		public int CompareTo(ActivityChangeInfo other)
		{
    	// Only the minute field is compared, so slot and activity do not affect order; a null
    	// other throws.
    	return this.TimeMins.CompareTo(other.TimeMins);
		}
		#endregion    
  }
}
