/*
 * Reads the detailed speed section: one VuDetailedSpeedBlockRecordArray from the reader, then a
 * signature array only when readSig is true.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTrepDetailedSpeed : VuTrep {
		public VuDetailedSpeedBlockRecordArray VuDetailedSpeedBlockRecordArray;
		
		public VuTrepDetailedSpeed() {}
		
		public static VuTrepDetailedSpeed Read(PackedAlignedReader r, bool readSig) {
			VuTrepDetailedSpeed o = new VuTrepDetailedSpeed();
			
			VuDetailedSpeedBlockRecordArray vuDetailedSpeedBlockRecordArray = new VuDetailedSpeedBlockRecordArray();
			vuDetailedSpeedBlockRecordArray.Read(r);
			o.VuDetailedSpeedBlockRecordArray = vuDetailedSpeedBlockRecordArray;
			
			// Without the signature, SignatureRecordArray stays null and ValString returns null.
			if(readSig) {
				o.SignatureRecordArray = Gen2.SignatureRecordArray.Read(r);
			}
			return o;
		}
	}
}
