using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// see section A.3	VU data memory overview, Table3.53
	/// </summary>
	[Serializable]
	public class VuTrep
	{
		[XmlIgnore]
		 public byte[] Signature;

		public VuTrep()
		{
		}

		/// <summary>
		/// for cleaner XSD validation
		/// </summary>
		public String ValString  {

			// Exposes the signature as Base64 for XML; null if Signature is null. The empty
			// setter lets the serialiser accept the property.
			get { return Signature == null ? null : Convert.ToBase64String(Signature); }
			set { } // read-only
		}

	}
}
