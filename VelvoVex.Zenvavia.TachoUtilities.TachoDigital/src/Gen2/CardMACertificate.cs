using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Android: CardMACertificate, iOS:CardSignatures, CardMACertificate
	/// A signed block of raw bytes, containing a certificate.
	/// </summary>
	public class CardMACertificate : Certificate
	{
		/// <summary>
		/// Raw value of mac certificate.           
		/// </summary>
		[XmlIgnore]
		public byte[] Val;

		/// <summary>
		/// Value of certificate as binary base64.
		/// </summary>
		public string ValString
		{
			// Throws if Val is null, for example on an instance that was never read.
			get{ return Convert.ToBase64String (Val); }
			// The setter does nothing, so deserialisation leaves Val unset.
			set{}
		}

		public CardMACertificate ()
		{
		}

		/// <summary>
		/// The caller supplies the byte count; no length prefix is read from the stream.
		/// </summary>
		public static CardMACertificate Read (PackedAlignedReader r, int size)
		{
			CardMACertificate cardMACert = new CardMACertificate ();

			cardMACert.Val = r.ReadBytes (size);

			return cardMACert;
		}

		public override string ToString ()
		{
			return string.Format ("[CardMACertificate: {0}]", ValString);
		}
	}
}
