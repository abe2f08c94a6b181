/*
 * Defines MAC, a holder for three caller-supplied byte arrays, and DSRCSecurityData, which reads
 * its fields from a PackedAlignedReader in a fixed order. MAC.Read reads nothing from a stream; it
 * only stores the arrays it is given.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class MAC
	{
        [XmlAttribute ()]
		public byte[] Mac8;

		[XmlAttribute ()]
		public byte[] Mac12;

		[XmlAttribute ()]
		public byte[] Mac16;

		public MAC ()
		{
		}

		/// <summary>
		/// Stores the three arrays as given, with no length checks and without touching any reader.
		/// </summary>
		public static MAC Read (byte[] mac8, byte[] mac12, byte[] mac16)
		{
			MAC mac = new MAC ();

			mac.Mac8 = mac8;
			mac.Mac12 = mac12;
			mac.Mac16 = mac16;

			return mac;
		}

		public override string ToString ()
		{
			return string.Format ("[MAC: Mac8='{0}', Mac12='{1}', Mac16='{2}']", Mac8, Mac12, Mac16);
		}
	}

	public class DSRCSecurityData
	{
		[XmlAttribute()]
		public byte[] TagLength;

		public Shared.TimeReal CurrentDateTime;

		[XmlAttribute()]
		public uint Counter;

		public Shared.ExtendedSerialNumber VuSerialNumber;

		[XmlAttribute()]
		public int DSRCMKVersionNumber;

        [XmlAttribute()]
		public byte[] TagLengthMac;

		/// <summary>
		/// Reads 2 tag bytes, a date-time, a 4-byte counter, a 2-byte version number, the serial
		/// number, and then 2 more bytes. The version number is read before VuSerialNumber, which
		/// is the reverse of their declaration order, so the stream order must be kept when
		/// editing.
		/// </summary>
		public static DSRCSecurityData Read (PackedAlignedReader r)
		{
			DSRCSecurityData d2 = new DSRCSecurityData ();

			d2.TagLength = r.ReadBytes (2);
			d2.CurrentDateTime = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);
			d2.Counter = r.ReadUInt32 ();
			d2.DSRCMKVersionNumber = r.ReadUInt16 ();
			d2.VuSerialNumber = Shared.ExtendedSerialNumber.Read (r);
			d2.TagLengthMac = r.ReadBytes (2);

			return d2;
		}

		public override string ToString ()
		{
			return string.Format ("[DSRCSecurity Data: TagLength={0}, CurrentDateTime={1}, Counter={2}, DSRCMKVersionNumber={3}, VuSerialNumber={4}, TagLengthMac={5}",
				TagLength.ToString (),
				CurrentDateTime.ToString (), 
				Counter.ToString (),
				DSRCMKVersionNumber.ToString (),
				VuSerialNumber.ToString (),
				TagLengthMac.ToString ());
		}
	}
}
