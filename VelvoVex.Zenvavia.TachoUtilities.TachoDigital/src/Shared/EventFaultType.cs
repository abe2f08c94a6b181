/*
 * Reads one byte as an event or fault type code and derives its category from the high nibble.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public class EventFaultType {

		[XmlAttribute]
		[JsonConverter (typeof(StringEnumConverter))]		
		public EventFaultTypeCode Val;

		public EventFaultType(){ }

		/// <summary>
		/// Masks off the low nibble. For example, a code byte of 0x35 gives range 0x30.
		/// </summary>
		public EventFaultTypeRange Range{
			get{
				return (EventFaultTypeRange) ( (byte) Val & 0xf0 ) ;
			}
		}

		public static EventFaultType Read (PackedAlignedReader r)
		{
			var temp = new EventFaultType () {			
				Val = (EventFaultTypeCode)r.ReadByte()
			};			
			return temp;
		}

		public override string ToString ()
		{
			return Val.ToString (); 
		}
	}
}
