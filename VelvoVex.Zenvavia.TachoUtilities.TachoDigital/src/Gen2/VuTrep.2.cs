/*
 * Base for the downloaded sections, holding an optional signature array whose first signature
 * ValString returns as Base64, or null when it is absent.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {

	public class VuTrep {

		public SignatureRecordArray SignatureRecordArray;

		public VuTrep() { }
		
		private byte[] Val;
		public string ValString {
			get {
				if (SignatureRecordArray?.Signature == null)
					return null;
				return Convert.ToBase64String(SignatureRecordArray.Signature [0]);
			}
			set {
			
			}
		}
	}
}
