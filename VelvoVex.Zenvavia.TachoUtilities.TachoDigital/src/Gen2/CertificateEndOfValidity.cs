/*
 * Parses a certificate's end-of-validity field by reading the shared content header and then a
 * date-time value.
 */
using System;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// A certificate end of validity date.
	/// </summary>
	public class CertificateEndOfValidity : Shared.CertificateContentBase
	{
		[XmlElement()]
		public Shared.TimeReal EndOfValidity;

		public CertificateEndOfValidity ()
		{

		}

		public override void Read (PackedAlignedReader r, int? length)
		{
			// The header is read first so that the reader sits at the date bytes. The length
			// argument is not used.
			base.Read (r);

			EndOfValidity = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);
		}
	}
}
