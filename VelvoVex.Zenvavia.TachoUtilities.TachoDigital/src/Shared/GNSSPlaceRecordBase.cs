/*
 * Base for a GNSS place record, read in order as a timestamp, a one-byte accuracy value and geo
 * coordinates.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Xml.Serialization;

	public abstract class GNSSPlaceRecordBase : IReadable
	{
		public TimeReal TimeStamp;

		[XmlAttribute]
		public int GnssAccuracy;

		public GeoCoordinates GeoCoordinates;

		public GNSSPlaceRecordBase ()
		{
		}

		public virtual void Read (PackedAlignedReader r)
		{
			TimeStamp = TimeReal.Read (r, TimeReal.ETimeLength.DateTime);
			GnssAccuracy = r.ReadByte ();
			GeoCoordinates = GeoCoordinates.Read (r);
		}
	}
}
