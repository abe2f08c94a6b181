/*
 * Wraps a one-byte equipment type, cast to EquipmentTypeCode without a range check. JSON writes it
 * by name through StringEnumConverter, and ToString shows it in brackets.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public class EquipmentType {
		[XmlAttribute]
		[JsonConverter (typeof(StringEnumConverter))]			
		public EquipmentTypeCode Val;

		public EquipmentType(){ }



		public static EquipmentType Read (PackedAlignedReader r)
		{
			var equipmentType = (EquipmentTypeCode)r.ReadByte ();
			return new EquipmentType (equipmentType);
		}

		private EquipmentType( EquipmentTypeCode   newVal ){
			Val = newVal;
		}

		public override string ToString ()		{
			return string.Format ("[EquipmentType:{0}]", Val.ToString ());
		}

	}
}
