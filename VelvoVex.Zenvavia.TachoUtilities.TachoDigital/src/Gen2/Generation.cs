/*
 * Wraps a single raw byte read from the stream as a generation value. Read consumes exactly one
 * byte, and ToString prints it in brackets; for example, 2 becomes [Generation:2].
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// The generation of the vu.
	/// </summary>
	public class Generation
	{
        [XmlAttribute()]
		public byte Val;

		public Generation ()
		{
		}

		public static Generation Read (PackedAlignedReader r)
		{
			Generation ttt = new Generation ();

			ttt.Val = r.ReadByte ();

			return ttt;
		}

		public override string ToString ()
		{
			return string.Format ("[Generation:{0}]", Val.ToString ());
		}
	}
}
