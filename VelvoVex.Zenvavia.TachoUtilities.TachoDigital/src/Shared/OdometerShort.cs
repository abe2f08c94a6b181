/*
 * Holds a 24-bit odometer reading, turns the all-ones value 0xFFFFFF into null, and orders
 * readings with null first.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using Newtonsoft.Json;
	using System;
	using System.Xml.Serialization;

	public class OdometerShort:IComparable<OdometerShort> {
       [XmlIgnore]
		public uint? Val;

        public OdometerShort(){ }
        
		/// <summary>
		/// Carries Val into XML as text, because the nullable Val is ignored there, writing "null"
		/// when it has no value. The empty setter lets the serialiser treat the property as
		/// read-write.
		/// </summary>
		[XmlAttribute]
		[JsonIgnore]
		public string OdoDebug
		{
			get { return Val.HasValue ? Val.Value.ToString() : "null"; }
			set { }
		}

		public static OdometerShort Read (PackedAlignedReader r)		{
			var odo = new OdometerShort () {
				Val = r.ReadUInt24()
			};
			if (odo.Val == 0xFFFFFF) {
				odo.Val = null;
			}
			return odo;
		}

		public override string ToString (){
			return string.Format ("[OdometerShort Val={0}]", Val);
		}

		public int CompareTo (OdometerShort other)
		{
			if (Val == null && other.Val == null) {
				return 0;
			}
			if (Val == null && other.Val != null) {
				return -1;
			}
			if (Val != null && other.Val == null) {
				return 1;
			}
			return Val.Value.CompareTo( other.Val.Value);
		}

	}
}
