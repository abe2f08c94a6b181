using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Sensor external GNSS coupling record.
	/// </summary>
	public class SensorExternalGNSSCoupledRecord : IComparable<SensorExternalGNSSCoupledRecord>, 
										   Shared.IReadable
	{
		
		/// <summary>
		/// Sensors external GNSS serial number.(8 bytes) This is unsigned.
		/// </summary>
		public Shared.ExtendedSerialNumber SensorExternalGNSSSerialNumber;

		/// <summary>
		/// Approval number of the external GNSS sensor.
		/// </summary>
		[XmlAttribute()]
		public string SensorExternalGNSSApprovalNumber;

		/// <summary>
		/// Date of coupling. 
		/// </summary>
		public Shared.TimeReal SensorGNSSCouplingDate;

		public SensorExternalGNSSCoupledRecord ()
		{
		}

		/// <summary>
		/// Reads fields from stream.
		/// </summary>
		/// <param name="r">The input stream to be read</param>
		public virtual void Read (PackedAlignedReader r)
		{
			// Reads the serial, then a 16-character approval number, then the coupling date and
			// time.
			SensorExternalGNSSSerialNumber = Shared.ExtendedSerialNumber.Read (r);
			SensorExternalGNSSApprovalNumber = r.ReadString (16, 1);
			SensorGNSSCouplingDate = Shared.TimeReal.Read(r, Shared.TimeReal.ETimeLength.DateTime);
		}

		public override string ToString ()
		{
			return string.Format ("[SensorExternalGNSSCoupledRecord: SensorExternalGNSSSerialNumber={0}, SensorExternalGNSSApprovalNumber={1}, SensorGNSSCouplingDate={2}]", 
				SensorExternalGNSSSerialNumber.ToString (), 
				SensorExternalGNSSApprovalNumber.ToString (), 
				SensorGNSSCouplingDate.ToString ());
		}

		public int CompareTo (SensorExternalGNSSCoupledRecord other)
		{
			// Orders by coupling date. A null date sorts first.
			return Nullable.Compare (this.SensorGNSSCouplingDate.Time, other.SensorGNSSCouplingDate.Time);
		}
	}
}
