namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// A VU image of either generation: its transfers in download order.
	/// </summary>
	public interface IVuImage
	{
		ArrayList GetVuTreps();
	}

	/// <summary>
	/// The activity transfers of a VU download.
	/// </summary>
	public interface IVuTrepActList
	{
		IEnumerable<IVuTrepAct> GetActs();
	}

	/// <summary>
	/// One activity transfer (one downloaded day).
	/// </summary>
	public interface IVuTrepAct
	{
		IEnumerable<ICardIWRecord> GetIwRecords();
	}

	/// <summary>
	/// A card insertion and withdrawal recorded by a VU.
	/// </summary>
	public interface ICardIWRecord
	{
		string GetCardNumber();
		DateTime GetCardInsertionTime();
		DateTime? GetCardWithdrawalTime();
		CardSlotNumberCode GetCardSlotNumber();
	}

	/// <summary>
	/// A Gen2 record array whose records are not parsed: Read takes the header, SkipOver passes
	/// over its records.
	/// </summary>
	public class GenericRecord : RecordArrayBase<byte[]>
	{
		public void SkipOver(PackedAlignedReader r)
		{
			r.ReadBytes(RecordSize * NoOfRecords);
		}
	}
}
