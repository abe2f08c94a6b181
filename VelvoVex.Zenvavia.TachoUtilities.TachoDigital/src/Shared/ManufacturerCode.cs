/*
 * Wraps a single manufacturer code byte read from the reader. It is kept as a raw number for XML
 * and shown in brackets by ToString.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public class ManufacturerCode {

		[XmlAttribute]
		public byte Val;

		public ManufacturerCode(){ }

		private ManufacturerCode( byte newVal){
			Val = newVal;
		}

		public static ManufacturerCode Read( PackedAlignedReader r ){
			return new ManufacturerCode (r.ReadByte ());
		}

		public override string ToString ()
		{
			return string.Format ("[ManufacturerCode:{0}]", Val.ToString ());
		}		

	}
}
