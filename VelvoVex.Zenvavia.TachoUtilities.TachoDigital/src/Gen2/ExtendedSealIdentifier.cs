using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Extended seal identification.
	/// </summary>
	public class ExtendedSealIdentifier
	{
		/// <summary>
		/// The manufacturer code of the seal (2 bytes).
		/// </summary>
        [XmlAttribute()]
		public byte[] ManufacturerCode;

		/// <summary>
		/// The seal identification given by the manufacturer (8 bytes). 
		/// </summary>
        [XmlAttribute()]
		public byte[] SealIdentifier;

		public ExtendedSealIdentifier ()
		{
		}

		/// <summary>
		/// Reads exactly 10 bytes: a 2-byte manufacturer code, then an 8-byte identifier.
		/// </summary>
		public static ExtendedSealIdentifier Read (PackedAlignedReader r)
		{
			ExtendedSealIdentifier d2 = new ExtendedSealIdentifier ();
			d2.ManufacturerCode = r.ReadBytes (2);
			d2.SealIdentifier = r.ReadBytes (8);

			return d2;
		}

		public override string ToString ()
		{
            // Calling ToString on a byte array gives its type name, not its contents. Throws if
            // either array is null.
            return string.Format("ExtendedSealIdentifier: ManufacturerCode={0}, SealIdentifier={1}",
            	ManufacturerCode.ToString (),
            	SealIdentifier.ToString ());
		}
	}
}
