namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	/// <summary>
	/// Header of a Gen2 certificate part: a two-byte tag, then a one-byte length. A caller that
	/// knows the length passes it, and no length byte is read.
	/// </summary>
	public abstract class CertificateContentBase
	{
		[JsonConverter(typeof(StringEnumConverter))]
		public CertificateContentType RecordType;
		public int RecordSize;

		public virtual void Read(PackedAlignedReader r, int? length = null)
		{
			RecordType = (CertificateContentType)r.ReadUInt16();
			RecordSize = length ?? r.ReadByte();
		}
	}
}
