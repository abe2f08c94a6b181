using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Identification of sensor installed in vehicle.
	/// </summary>
	public class SensorIdentification
	{
		/// <summary>
		/// Extended serial number of sensor installed in vehicle.
		/// </summary>
		public Shared.ExtendedSerialNumber SensorSerialNumber;

		/// <summary>
		/// Approval number of the sensor installed in vehicle
		/// </summary>
		[XmlAttribute ()]
		public string SensorApprovalNumber;

		/// <summary>
		/// Sensor security component identifier
		/// </summary>
		[XmlAttribute ()]
		public string SensorSCIdentifier;

		/// <summary>
		/// Sensors operating system identifier.
		/// </summary>
		[XmlAttribute ()]
		public string SensorOSIdentifier;

		public SensorIdentification ()
		{
		}

		/// <summary>
		/// Fields are read in order: serial, 8-char approval, 8-char SC id, 2-char OS id.
		/// </summary>
		public static SensorIdentification Read (PackedAlignedReader r)
		{
			SensorIdentification sens = new SensorIdentification ();

			sens.SensorSerialNumber = Shared.ExtendedSerialNumber.Read (r);
			sens.SensorApprovalNumber = r.ReadString (8, 1);
			sens.SensorSCIdentifier = r.ReadString (8, 1);
			sens.SensorOSIdentifier = r.ReadString (2, 1);

			return sens;
		}

		public override string ToString ()
		{
			return string.Format ("[SensorIdentification: SensorSerialNumber={0}, SensorApprovalNumber={1}, SensorSCIdentifier={2}, SensorOSIdentifier={3}]",
				SensorSerialNumber.ToString (),
				this.SensorApprovalNumber,
				this.SensorSCIdentifier,
				this.SensorOSIdentifier
			                     );
		}
	}
}
