/*
 * Reads the card structure version as two bytes, structure version then data element use version,
 * and formats both for display.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;

	public class CardStructureVersion {


		[XmlAttribute]
		public byte StructureVersion;
		[XmlAttribute]
		public byte DataElementUseVersion;

		public CardStructureVersion ()
		{
		}

		private CardStructureVersion (byte structureVersion, byte dataElementUseVersion)
		{
			StructureVersion = structureVersion;
			DataElementUseVersion = dataElementUseVersion;
		}

		/// <summary>
		/// Consumes exactly 2 bytes. The public constructor leaves both values at zero for
		/// deserialisers.
		/// </summary>
		public static CardStructureVersion Read (PackedAlignedReader r)
		{
			var structureVersion = r.ReadByte ();
			var dataElementUseVersion = r.ReadByte ();

			return new CardStructureVersion (structureVersion, dataElementUseVersion);
		}

		public override string ToString ()
		{
			return string.Format ("[CardStructureVersion: StructureVersion={0}, DataElementUseVersion={1}]", StructureVersion, DataElementUseVersion);
		}

	}
}
