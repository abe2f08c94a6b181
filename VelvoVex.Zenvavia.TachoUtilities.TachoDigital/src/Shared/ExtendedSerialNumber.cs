/*
 * Decodes an extended serial number as a 32-bit serial, a BCD month-year, a type byte and a
 * manufacturer code, read in that order.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Xml.Serialization;

	public class ExtendedSerialNumber : IComparable<ExtendedSerialNumber> {
		[XmlAttribute]
		public uint SerialNumber;
		public BCDString MonthYear;
		[XmlAttribute]
		public byte Type;
		public ManufacturerCode ManufacturerCode;

		public ExtendedSerialNumber ()
		{
		}

		private ExtendedSerialNumber (uint serialNumber, BCDString monthYear, byte type, ManufacturerCode manufacturerCode)		{
			SerialNumber = serialNumber;
			MonthYear = monthYear;
			Type = type;
			ManufacturerCode = manufacturerCode;
		}

		public static ExtendedSerialNumber Read (PackedAlignedReader r)
		{
			// This is an unsigned 32-bit read, so the serial number is never negative.
			var serialNumber = r.ReadUInt32();
			var monthYear = BCDString.Read( r, 4);
			var type = r.ReadByte ();
			var manufacturerCode = ManufacturerCode.Read(r);

			return new ExtendedSerialNumber (serialNumber, monthYear, type, manufacturerCode);
		}

		/// <summary>
		/// Compares only the MonthYear values, so two different serials from the same month-year
		/// compare as equal. MonthYear must be set on both sides.
		/// </summary>
		public int CompareTo (ExtendedSerialNumber other)
		{
			return this.MonthYear.Val.CompareTo (other.MonthYear.Val);
		}

		public override string ToString ()
		{
			return string.Format ("ExtendedSerialNumber: SerialNumber={0}, MonthYear={1}, Type={2}, ManufacturerCode={3}", SerialNumber.ToString (), MonthYear.ToString (), Type.ToString (), ManufacturerCode.ToString ());
		}


	}
}
