/*
 * Holds the capacity figures a card declares for its own data areas. They are read as one byte
 * each for events and faults per type, then three 16-bit values for activity structure length,
 * vehicle record count and place record count: eight bytes in all.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class CardApplicationIdentification
  {
		#region Serialised Fields
    [XmlAttribute]
    public int NoEventsPerType;
    [XmlAttribute]
    public int NoFaultsPerType;
    [XmlAttribute]
    public int ActivityStructureLength;
    [XmlAttribute]
    public int NoOfCardVehicleRecords;
    [XmlAttribute]
    public int NoOfPlaceRecords;
#endregion 
		
		#region Consructors
    public CardApplicationIdentification()
    {
    }
    
    public CardApplicationIdentification(int noEvents, int noFaults, int cardActivity, int noCardVeh, int noPlace)
    {
    	this.NoEventsPerType=noEvents;
    	this.NoFaultsPerType = noFaults;
    	this.ActivityStructureLength = cardActivity;
    	this.NoOfCardVehicleRecords = noCardVeh;
    	this.NoOfPlaceRecords = noPlace;
    }
		#endregion
    
		/// <summary>
		/// Fields are read in this order and passed to the constructor by position, so reordering
		/// either side mixes up the counts.
		/// </summary>
		public static CardApplicationIdentification Read(PackedAlignedReader r)
		{
			int noEvents = r.ReadByte();
    	int noFaults = r.ReadByte();
      int cardActivity = r.ReadUInt16();
      int noCardVeh = r.ReadUInt16();
      int noPlace = r.ReadUInt16();
      return new CardApplicationIdentification(noEvents,noFaults,cardActivity,noCardVeh,noPlace);
		}
  }
}
