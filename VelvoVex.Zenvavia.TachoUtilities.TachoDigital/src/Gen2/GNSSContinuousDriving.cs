using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// GNSS places recorded during continuous driving. 
	/// </summary>
	public class GNSSContinuousDriving
	{
		/// <summary>
		/// Writes pointer to the record from which last overwriting has taken place. 
		/// </summary>
		[XmlAttribute ()]
		public int GnssCDPointerNewestRecord;

		/// <summary>
		/// The continuous driving records, sorted by time stamp.               
		/// </summary>
		[XmlArrayItem (typeof(GNSSContinuousDrivingRecord))]
		public List<GNSSContinuousDrivingRecord> GnssContinuousDrivingRecords;

		public GNSSContinuousDriving ()
		{
		}

		/// <summary>
		/// The record count comes from the caller; only the 2-byte newest-record pointer is read
		/// from the stream.
		/// </summary>
		public void Read (PackedAlignedReader r, int noOfGNSSContinuousDriving)
		{
			GnssCDPointerNewestRecord = r.ReadUInt16 ();

			GnssContinuousDrivingRecords = new List<GNSSContinuousDrivingRecord> ();

			for (int i = 0; i < noOfGNSSContinuousDriving; i++) {

				GNSSContinuousDrivingRecord r1 = new GNSSContinuousDrivingRecord();

				r1 = GNSSContinuousDrivingRecord.Read (r);

				GnssContinuousDrivingRecords.Add (r1);
			}
			// The records are reordered by time stamp, so GnssCDPointerNewestRecord no longer
			// indexes this list.
			GnssContinuousDrivingRecords.Sort ();
		}

		public override string ToString ()
		{
			string str = string.Format ("[GNSSContinuousDriving: GnssCDPointerNewestRecord:{0}, NoOfGNSSContinuousDrivingRecords:{1}]", 
				GnssCDPointerNewestRecord.ToString (),
				GnssContinuousDrivingRecords != null ? GnssContinuousDrivingRecords.Count.ToString () : "0");

			// Throws if the list is null, for example on an instance that was never read.
			for (int i = 0; i < GnssContinuousDrivingRecords.Count; i++) {
				str += string.Format ("\r\n[GNSSContinuousDrivingRecord{0}:{1}]", i, GnssContinuousDrivingRecords [i].ToString ());
			}

			return str;
		}
	}

	/// <summary>
	/// A GNSS place recorded during continuous driving. 
	/// </summary>
	public class GNSSContinuousDrivingRecord:IComparable<GNSSContinuousDrivingRecord>
	{

		/// <summary>
		/// The time of the record
		/// </summary>
		public Shared.TimeReal TimeStamp;

		/// <summary>
		/// The GNSS place of the vehicle.
		/// </summary>
		public GNSSPlaceRecord GnssPlaceRecord;

		/// <summary>
		/// The odometer value of the vehicle.
		/// </summary>
		public Shared.OdometerShort VehicleOdometerValue;

		public GNSSContinuousDrivingRecord ()
		{
		}

		/// <summary>
		/// The layout is read in order: a date and time, then the GNSS place, then the odometer
		/// value.
		/// </summary>
		public static GNSSContinuousDrivingRecord Read (PackedAlignedReader r)
		{
			GNSSContinuousDrivingRecord driverActivity = new GNSSContinuousDrivingRecord ();

			driverActivity.TimeStamp = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);

			GNSSPlaceRecord plrec = new GNSSPlaceRecord ();
			plrec.Read (r);
			driverActivity.GnssPlaceRecord = plrec;

			driverActivity.VehicleOdometerValue = Shared.OdometerShort.Read (r);

			return driverActivity;
		}

		public override string ToString ()
		{
			// The odometer value is not included in this text.
			return string.Format ("[GNSSContinuousDrivingRecord: TimeStamp={0}, GNSSPlaceRecord:{1}]", TimeStamp.ToString (), GnssPlaceRecord.ToString ());
		}

		public int CompareTo (GNSSContinuousDrivingRecord other)
		{
			// Orders by time stamp only. A null time sorts before any value.
			return Nullable.Compare (this.TimeStamp.Time, other.TimeStamp.Time);
		}
	}
}
