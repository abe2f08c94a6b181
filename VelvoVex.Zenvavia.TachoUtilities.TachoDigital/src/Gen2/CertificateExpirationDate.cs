using System;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// The expiration date of a certificate.
	/// </summary>
	public class CertificateExpirationDate : Shared.CertificateContentBase
	{
		/// <summary>
		/// Expiration date time
		/// </summary>
		[XmlElement ()]
		public Shared.TimeReal ExpirationDate;

		public CertificateExpirationDate ()
		{
		}

		public override void Read (PackedAlignedReader r, int? length)
		{
			// The header is read first so the stream is positioned at the date.
			base.Read (r);

			// Reads a full date and time, not just a date.
			ExpirationDate = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);
		}
	}
}
