/*
 * Decodes the chip identification block as two consecutive 4-byte fields and keeps them as raw
 * byte arrays that are written as XML attributes.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System.Xml.Serialization;

	public class CardChipIdentification
	{
		[XmlAttribute]
		public byte[] IcSerialNumber;
		[XmlAttribute]
		public byte[] IcManufacturingReferences;

		public CardChipIdentification ()
		{
		}

		private CardChipIdentification (byte[] icSerialNumber, byte[] icManufacturingReferences)
		{
			IcSerialNumber = icSerialNumber;
			IcManufacturingReferences = icManufacturingReferences;
		}

		/// <summary>
		/// Consumes exactly 8 bytes. The serial number must be read before the manufacturing
		/// references to match the block's layout.
		/// </summary>
		public static CardChipIdentification Read( PackedAlignedReader r ){
			var icSerialNumber = r.ReadBytes( 4);
			var icManufacturingReferences = r.ReadBytes(4);
			return new CardChipIdentification (icSerialNumber, icManufacturingReferences);
		}

		public override string ToString ()
		{
			return string.Format ("[CardChipIdentification: serialNumber={0}, cManufacturingReferences={1}]", IcSerialNumber.ToString (), IcManufacturingReferences.ToString ());
		}


	}
}
