/*
 * Reads the events and faults section into a new VuTrepEventsFaults: the fault, event, over
 * speeding control, over speeding event and time adjustment arrays, taken from one reader in that
 * order, then an optional signature. Each array is created, read and stored before the next one
 * begins, so the order of these blocks must follow the stream.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTrepEventsFaults : VuTrep {
		public VuFaultRecordArray VuFaultRecordArray;
		public VuEventRecordArray VuEventRecordArray;
		public VuOverSpeedingControlDataRecordArray VuOverSpeedingControlDataRecordArray;
		public VuOverSpeedingEventRecordArray VuOverSpeedingEventRecordArray;
		public VuTimeAdjustmentRecordArray VuTimeAdjustmentRecordArray;
		public VuTimeAdjustmentGNSSRecordArray VuTimeAdjustmentGNSSRecordArray;
		
		public VuTrepEventsFaults () {}
		
		public static VuTrepEventsFaults Read(PackedAlignedReader r, bool readSig) {
			VuTrepEventsFaults o = new VuTrepEventsFaults();
			
			// Faults come first; each array's own Read consumes its header and records before the
			// next array reads from r.
			VuFaultRecordArray vuFaultRecordArray = new VuFaultRecordArray();
			vuFaultRecordArray.Read(r);
			o.VuFaultRecordArray = vuFaultRecordArray;
			
			VuEventRecordArray vuEventRecordArray = new VuEventRecordArray();
			vuEventRecordArray.Read(r);
			o.VuEventRecordArray = vuEventRecordArray;
			
			VuOverSpeedingControlDataRecordArray vuOverSpeedingControlDataRecordArray = new VuOverSpeedingControlDataRecordArray();
			vuOverSpeedingControlDataRecordArray.Read(r);
			o.VuOverSpeedingControlDataRecordArray = vuOverSpeedingControlDataRecordArray;
			
			VuOverSpeedingEventRecordArray vuOverspeedingEventRecordArray = new VuOverSpeedingEventRecordArray();
			vuOverspeedingEventRecordArray.Read(r);
			o.VuOverSpeedingEventRecordArray = vuOverspeedingEventRecordArray;
			
			
			VuTimeAdjustmentRecordArray vuTimeAdjustmentRecordArray = new VuTimeAdjustmentRecordArray();
			vuTimeAdjustmentRecordArray.Read(r);
			o.VuTimeAdjustmentRecordArray = vuTimeAdjustmentRecordArray;
			
			// Read only when readSig is true; otherwise SignatureRecordArray stays null.
			if(readSig) {
				o.SignatureRecordArray = Gen2.SignatureRecordArray.Read(r);
			}
			return o;
		}
	}
}
