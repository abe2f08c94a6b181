/*
 * Holds a signature record array and exposes its first signature as a Base64 string. The value is
 * null when either the array or its Signature is missing.
 */
using System;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrep
	{
		public SignatureRecordArray SignatureRecordArray;

		public VuTrep()
		{
		}

		public string ValString
		{
			get
			{
				if (SignatureRecordArray == null || SignatureRecordArray.Signature == null)
					return null;
				return Convert.ToBase64String(SignatureRecordArray.Signature[0]);
			}
			set
			{				
			}
		}
	}
}
