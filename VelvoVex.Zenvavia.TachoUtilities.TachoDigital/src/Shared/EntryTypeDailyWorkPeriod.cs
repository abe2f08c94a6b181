/*
 * Reads one byte and casts it to EntryTypeDailyWorkPeriodCode without a range check. JSON writes
 * defined values by name through StringEnumConverter.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public class EntryTypeDailyWorkPeriod {
		[XmlAttribute]
		[JsonConverter( typeof( StringEnumConverter ))]		
		public EntryTypeDailyWorkPeriodCode Val;

		public EntryTypeDailyWorkPeriod(){ }

		public static EntryTypeDailyWorkPeriod Read( PackedAlignedReader r){
			var e = new EntryTypeDailyWorkPeriod();
			e.Val = (EntryTypeDailyWorkPeriodCode)r.ReadByte ();
			return e;
		}
	}
}
