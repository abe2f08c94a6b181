/*
 * Reads a registration number as a code page byte followed by a 13-byte string, keeps it as
 * trimmed text, and compares numbers by that text.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;
	using System.Xml.Serialization;

	public class VehicleRegistrationNumber : IComparable<VehicleRegistrationNumber>	{
		[XmlAttribute]
		public byte CodePage;
        
		[XmlAttribute]
		public string Val;

		public static VehicleRegistrationNumber Read (PackedAlignedReader r)
		{
			var codePage = r.ReadByte ();
			var address = r.ReadString (13, 1);
			return new VehicleRegistrationNumber (codePage, address);
		}

		public int CompareTo (VehicleRegistrationNumber other)
		{
			return Val.CompareTo (other.Val);
		}

		public VehicleRegistrationNumber(){ }

		VehicleRegistrationNumber (byte newCodePage, string newAddress)
		{
			CodePage = newCodePage;
			// A code page of 255 gives an empty number and discards the 13 bytes already read. Any
			// other code page keeps the trimmed text.
			if (CodePage == 255) {
				Val = "";
			} else {
				Val = newAddress.Trim ();
			}
		}

		public override string ToString ()
		{
			return Val.ToString ();
		}

	}
}
