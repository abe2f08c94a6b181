namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	/// <summary>
	/// A record that fills itself from the reader (LoopLogic.LoopRead builds lists of them).
	/// </summary>
	public interface IReadable
	{
		void Read(PackedAlignedReader r);
	}
}
