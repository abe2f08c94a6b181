/*
 * Reads a name as a code page byte followed by a 35-byte string decoded with that code page, then
 * trims the text.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;
	using System.Xml.Serialization;
	using Newtonsoft.Json;

	public class Name {

		[XmlAttribute]
		public byte CodePage;

		[XmlAttribute]
		public string Val;
		/// <summary>
		/// Left out of JSON. It needs Val to be set, which a Name from the empty constructor does
		/// not have.
		/// </summary>
		[JsonIgnore]
		public int Count{ get { return Val.Length;} }

		public Name(){ }

		public static Name Read( PackedAlignedReader r ){
			var codePage = r.ReadByte ();
			var name = r.ReadString (35, codePage);
			return new Name (codePage, name.Trim());
		}

		public override string ToString ()		{
			return string.Format ("[Name='{0}']", Val);
		}

		public Name (byte newCodePage, string newName) {
			CodePage = newCodePage;
			Val = newName;
		}
	}
}
