/*
 * Gen2 VU GNSS record. After the base part it reads a GNSS place record and then a short odometer
 * value, in that stream order. Records order by TimeStamp.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuGNSSADRecord : VuGNSSADRecordBase, IComparable<VuGNSSADRecord>
	{
		public GNSSPlaceRecord GnssPlaceRecord;
		public OdometerShort vehicleOdometerValue;
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			// The place record is filled by its own Read before it is stored, so the field is set
			// only once that read has returned.
			GNSSPlaceRecord rec = new GNSSPlaceRecord();
			rec.Read(r);
			GnssPlaceRecord = rec;

			vehicleOdometerValue = OdometerShort.Read(r);
		}

		public override string ToString ()
		{
			return string.Format("[VuGNSSADRecord: TimeStamp={0}, CardNumberAndGenDriverSlot={1}, CardNumberAndGenCoDriverSlot={2}, GNSSPlaceRecord={3}, vehicleOdometerValue={4}]", TimeStamp.ToString(), CardNumberAndGenDriverSlot.ToString(), CardNumberAndGenCoDriverSlot.ToString(), GnssPlaceRecord.ToString(), vehicleOdometerValue.ToString());
		}

		public int CompareTo (VuGNSSADRecord other)
		{
			return (Nullable.Compare(this.TimeStamp.Time, other.TimeStamp.Time));
		}
	}
}
