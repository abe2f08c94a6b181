/*
 * Reads one GNSS record: the base class fields, then a GNSSPlaceRecord and a short odometer value,
 * and orders records by their timestamp.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	
	public class VuGNSSADRecord : VuGNSSADRecordBase, IComparable<VuGNSSADRecord>
	{
		public GNSSPlaceRecord GnssPlaceRecord;
		public OdometerShort vehicleOdometerValue;
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			// The place record is filled before it is assigned, so the field keeps its previous
			// value if its Read throws.
			GNSSPlaceRecord gnssPlaceRecord = new GNSSPlaceRecord();
			gnssPlaceRecord.Read (r);
			GnssPlaceRecord = gnssPlaceRecord;
			
			vehicleOdometerValue = OdometerShort.Read(r);
		}
		
		public override string ToString ()
		{
			return string.Format ("[VuGNSSADRecord: TimeStamp={0}, CardNumberAndGenDriverSlot={1}, CardNumberAndGenCoDriverSlot={2}, GNSSPlaceRecord={3}, vehicleOdometerValue={4}]",
			                      TimeStamp.ToString(),
			                      CardNumberAndGenDriverSlot.ToString(),
			                      CardNumberAndGenCoDriverSlot.ToString(),
			                      GnssPlaceRecord.ToString(),
			                      vehicleOdometerValue.ToString()
			                      );
		}

		public int CompareTo(VuGNSSADRecord other)
		{
			// A null TimeStamp.Time sorts before any set time, and two nulls compare equal.
			return Nullable.Compare(TimeStamp.Time, other.TimeStamp.Time);
		}
	}
}
