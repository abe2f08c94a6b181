/*
 * Reads one byte as a RegionNumericCode, written to JSON through StringEnumConverter and to XML as
 * an attribute. ToString shows it in brackets.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public class RegionNumeric {
		[XmlAttribute]
		[JsonConverter (typeof(StringEnumConverter))]		
		public RegionNumericCode Val;

		public RegionNumeric(){ }

		public static RegionNumeric Read (PackedAlignedReader r)
		{
			var temp = new RegionNumeric () {			
				Val = (RegionNumericCode)r.ReadByte()
			};			
			return temp;
		}

		public override string ToString ()
		{
			return string.Format ("[RegionNumeric: {0}]", Val);
		}
	}
}
