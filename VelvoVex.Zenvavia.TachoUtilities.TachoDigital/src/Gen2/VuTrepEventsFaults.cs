/*
 * Reads a Gen2 events and faults transfer block from one reader in a set order: faults, events,
 * over-speeding control data, over-speeding events, time adjustments, then an optional signature.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrepEventsFaults : VuTrep
	{
		public VuFaultRecordArray VuFaultRecordArray;
		public VuEventRecordArray VuEventRecordArray;
		public VuOverSpeedingControlDataRecordArray VuOverSpeedingControlDataRecordArray;
		public VuOverSpeedingEventRecordArray VuOverSpeedingEventRecordArray;
		public VuTimeAdjustmentRecordArray VuTimeAdjustmentRecordArray;
		public VuTimeAdjustmentGNSSRecordArray VuTimeAdjustmentGNSSRecordArray;

		/// <summary>
		/// Each array is created, read and stored before the next one starts, because each read
		/// begins where the previous one stopped. readSig controls only the trailing signature.
		/// </summary>
		public static VuTrepEventsFaults Read(PackedAlignedReader r, bool readSig)
		{
			VuTrepEventsFaults trep = new VuTrepEventsFaults();

			VuFaultRecordArray faults = new VuFaultRecordArray();
			faults.Read(r);
			trep.VuFaultRecordArray = faults;

			VuEventRecordArray events = new VuEventRecordArray();
			events.Read(r);
			trep.VuEventRecordArray = events;

			VuOverSpeedingControlDataRecordArray olcd = new VuOverSpeedingControlDataRecordArray();
			olcd.Read(r);
			trep.VuOverSpeedingControlDataRecordArray = olcd;

			VuOverSpeedingEventRecordArray oer = new VuOverSpeedingEventRecordArray();
			oer.Read(r);
			trep.VuOverSpeedingEventRecordArray = oer;

			VuTimeAdjustmentRecordArray timeAdjust = new VuTimeAdjustmentRecordArray();
			timeAdjust.Read(r);
			trep.VuTimeAdjustmentRecordArray = timeAdjust;
            
			if (readSig)
			{
				trep.SignatureRecordArray = SignatureRecordArray.Read(r);
			}

			return trep;
		}
	}
}
