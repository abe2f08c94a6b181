/*
 * Reads a Gen2 detailed speed transfer block: the speed block array, then a signature when readSig
 * is set.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrepDetailedSpeed : VuTrep
	{
		public VuDetailedSpeedBlockRecordArray VuDetailedSpeedBlockRecordArray;

		/// <summary>
		/// Returns a new block on each call. r must be positioned at the start of the speed array.
		/// </summary>
		public static VuTrepDetailedSpeed Read(PackedAlignedReader r, bool readSig)
		{
			VuTrepDetailedSpeed trep = new VuTrepDetailedSpeed();

			VuDetailedSpeedBlockRecordArray dspeedBlocks = new VuDetailedSpeedBlockRecordArray();
			dspeedBlocks.Read(r);
			trep.VuDetailedSpeedBlockRecordArray = dspeedBlocks;

			if (readSig)
			{
				trep.SignatureRecordArray = SignatureRecordArray.Read(r);
			}

			return trep;
		}
	}
}
