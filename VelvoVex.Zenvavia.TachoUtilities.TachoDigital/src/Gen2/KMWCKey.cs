using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// KMWC type --Operator Workshop Calibration Key.
	/// </summary>
	public class KMWCKey
	{
		/// <summary>
		/// AES key
		/// </summary>
		public AESKey KmwcKey;

		/// <summary>
		/// Key version
		/// </summary>
		[XmlAttribute ()]
		public int KeyVersion;

		public KMWCKey ()
		{
		}

		/// <summary>
		/// The one-byte version comes before the key in the stream.
		/// </summary>
		public static KMWCKey Read (PackedAlignedReader r)
		{
			KMWCKey cardAuthenticationKeyData = new KMWCKey ();

			// A byte widens to int, so the version is always between 0 and 255.
			cardAuthenticationKeyData.KeyVersion = r.ReadByte ();

			cardAuthenticationKeyData.KmwcKey = AESKey.Read (r);

			return cardAuthenticationKeyData;
		}

		public override string ToString ()
		{
			return string.Format ("[KMWCKey: Keyversion={0}, KmwcKey={1}]", KeyVersion.ToString (), KmwcKey.ToString ());
		}
	}
}
