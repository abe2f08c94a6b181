/*
 * Builds an external GNSS sensor's identification from a packed stream. Read creates a new
 * instance and fills its serial number and then three fixed-width strings in stream order.
 * ToString joins all four values into one line of text.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class SensorExternalGNSSIdentification
	{
		public Shared.ExtendedSerialNumber SensorExternalGNSSSerialNumber;

        /// <summary>
        /// The string fields are serialized as XML attributes, while the serial number, which has
        /// no such attribute, is written as a child element.
        /// </summary>
        [XmlAttribute()]
		public string SensorExternalGNSSApprovalNumber;

        [XmlAttribute()]
		public string SensorExternalGNSSSCIdentifier;

        [XmlAttribute()]
		public string SensorExternalGNSSOSIdentifier;

		public SensorExternalGNSSIdentification ()
		{
		}

		/// <summary>
		/// Reads the serial, then a 16-char approval number, an 8-char SC id and a 2-char OS id.
		/// </summary>
		public static SensorExternalGNSSIdentification Read (PackedAlignedReader r)
		{
			SensorExternalGNSSIdentification sens = new SensorExternalGNSSIdentification ();

			// Each call advances the reader, so these reads must keep this order to match the
			// layout in the stream.
			sens.SensorExternalGNSSSerialNumber = Shared.ExtendedSerialNumber.Read (r);
			sens.SensorExternalGNSSApprovalNumber = r.ReadString (16, 1);
			sens.SensorExternalGNSSSCIdentifier = r.ReadString (8, 1);
			sens.SensorExternalGNSSOSIdentifier = r.ReadString (2, 1);
			
			return sens;
		}

		public override string ToString ()
		{
			return string.Format ("[SensorExternalGNSSIdentification: SensorExternalGNSSSerialNumber={0}, SensorExternalGNSSApprovalNumber={1}, SensorExternalGNSSSCIdentifier={2}, SensorExternalGNSSOSIdentifier={3}]", 
				SensorExternalGNSSSerialNumber.ToString (), this.SensorExternalGNSSApprovalNumber, this.SensorExternalGNSSSCIdentifier, this.SensorExternalGNSSOSIdentifier);
		}
	}
}
