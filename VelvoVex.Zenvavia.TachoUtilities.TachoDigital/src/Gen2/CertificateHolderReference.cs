/*
 * Parses a certificate holder reference by reading the shared header, then RecordSize raw bytes
 * into a private buffer.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class CertificateHolderReference : Shared.CertificateContentBase
	{
		/// <summary>
		/// Raw data
		/// </summary>
		private byte[] Data;

		public CertificateHolderReference ()
		{ 
		}

		public override void Read (PackedAlignedReader r, int? length)
		{
			base.Read (r);

			Data = r.ReadBytes (RecordSize);
		}
	}
}
