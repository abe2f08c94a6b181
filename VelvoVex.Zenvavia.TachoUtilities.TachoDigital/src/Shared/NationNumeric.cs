/*
 * Reads one byte as a NationNumericCode. ToString shows the enum name, or the number when the
 * value is undefined, in brackets.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public class NationNumeric {
		[XmlAttribute]
		public NationNumericCode Val;

		public NationNumeric(){ }

		public static NationNumeric Read (PackedAlignedReader r)
		{
			var temp = new NationNumeric () {			
				Val = (NationNumericCode)r.ReadByte()
			};			
			return temp;
		}

		public override string ToString ()
		{
			return string.Format ("[NationNumeric:{0}]", Val.ToString ());
		}
	}

}
