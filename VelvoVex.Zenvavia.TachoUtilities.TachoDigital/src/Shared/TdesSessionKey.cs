/*
 * Reads a session key as two consecutive 8-byte halves, A then B, 16 bytes in total.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	public class TDesSessionKey{
		public byte[] TDesKeyA;
		public byte[] TDesKeyB;

		public TDesSessionKey(){ }

		public static TDesSessionKey Read( PackedAlignedReader r){
			var tdsk = new TDesSessionKey (); 
			tdsk.TDesKeyA = r.ReadBytes (8);
			tdsk.TDesKeyB = r.ReadBytes (8);

			return tdsk;
		}
	}
}
