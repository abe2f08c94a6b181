using System;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// A certificate effective date.
	/// </summary>
	public class CertificateEffectiveDate : Shared.CertificateContentBase
	{
		/// <summary>
		/// The effective date of the certificate
		/// </summary>
		[XmlElement ()]
		public Shared.TimeReal EffectiveDate;

		public CertificateEffectiveDate ()
		{

		}

		public override void Read (PackedAlignedReader r, int? length)
		{
			// The header is read first so the stream is positioned at the date.
			base.Read (r);
			// Reads a full date and time, not just a date.
			EffectiveDate = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);
		}
	}
}
