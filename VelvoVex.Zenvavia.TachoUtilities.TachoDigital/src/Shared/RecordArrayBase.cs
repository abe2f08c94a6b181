/*
 * Base for a typed record array whose header is a type byte, a 16-bit record size and a 16-bit
 * count. The base Read parses only that 5-byte header.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;

	public abstract class RecordArrayBase<T>{
		[JsonConverter (typeof(StringEnumConverter))]		
		public RecordTypeCode RecordType;
		public int RecordSize;
		public int NoOfRecords;
		public List<T> Records;

		public RecordArrayBase(){ }

		public virtual void Read (PackedAlignedReader r)
		{
			RecordType = (RecordTypeCode)r.ReadByte ();
			RecordSize = r.ReadUInt16 ();
			NoOfRecords = r.ReadUInt16 ();
		}
	}
}
