/*
 * Wraps a distance read as an unsigned 16-bit value, stored in a uint and written as an XML
 * attribute.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System.Xml.Serialization;

	public class Distance
	{
		public Distance ()
		{
		}

		[XmlAttribute]
		public uint Val;

		public static Distance Read( PackedAlignedReader r ){
			uint val = r.ReadUInt16();
			return new Distance (val);
		}

		private Distance( uint newVal ){
			Val = newVal;
		}
	}
}
