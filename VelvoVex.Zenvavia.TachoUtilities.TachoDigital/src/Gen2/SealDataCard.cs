using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Seals installed in the vehicle. Gen 2V1/V2 - R2.2
	/// If the type field of a seal record forms an "empty" record (type = 0, manufacturer's code = 0, seal identifier = 0),
	/// then this block consists only of empty records and has no meaning.
	/// Empty seal records may occur anywhere between non-empty ones (e.g. first record also, or also third record)
	/// </summary>
	public class SealDataCard
	{
		/// <summary>
		/// The no of seal records.
		/// </summary>
		[XmlAttribute ()]
		public int NoOfSealRecords;

		/// <summary>
		/// The seal records.
		/// </summary>
		[XmlArrayItem (typeof(SealRecord))]
		public List<SealRecord> SealRecords;

		public SealDataCard ()
		{
		}

		public static SealDataCard Read (PackedAlignedReader r)
		{
			SealDataCard sealDataCard = new SealDataCard ();

			// A single count byte limits the list to at most 255 records.
			sealDataCard.NoOfSealRecords = r.ReadByte ();
			
			sealDataCard.SealRecords = new List<SealRecord> ();

			// Empty records are kept in place, so their positions among the non-empty ones are
			// preserved.
			for (int i = 0; i < sealDataCard.NoOfSealRecords; i++) {
                sealDataCard.SealRecords.Add(SealRecord.Read(r));
			}

			return sealDataCard;
		}

		public override string ToString ()
		{
			string str = "";

			for (int i = 0; i < SealRecords.Count; i++) {
				str += string.Format ("SealRecord{0}:{1}]\r\n", i, SealRecords [i].ToString ());
			}

			// The label reads CardPlaceDailyWorkPeriod even though this is seal data.
			return string.Format ("[CardPlaceDailyWorkPeriod: NoOfSealRecords={0} \r\n", NoOfSealRecords.ToString ()) + str + "]";
		}
	}

	/// <summary>
	/// A seal record, with the type of equipment and the seal identifier.
	/// </summary>
	public class SealRecord
	{
		/// <summary>
		/// A byte giving the equipment type.
		/// </summary>
		public Shared.EquipmentType EquipmentType;

		/// <summary>
		/// The extended seal identitfier, a 10 byte seal id.
		/// </summary>
		public ExtendedSealIdentifier ExtendedSealIdentitfier;

		public SealRecord ()
		{
			
		}

		/// <summary>
		/// Reads the equipment type first, then the 10-byte extended seal identifier.
		/// </summary>
		public static SealRecord Read (PackedAlignedReader r)
		{
			SealRecord driverActivity = new SealRecord ();

			driverActivity.EquipmentType = Shared.EquipmentType.Read (r);
			driverActivity.ExtendedSealIdentitfier = ExtendedSealIdentifier.Read (r);

			return driverActivity;
		}

		public override string ToString ()
		{
			return string.Format ("[SealRecord: EquipmentType={0},ExtendedSealIdentifier={1}]", EquipmentType.ToString (), ExtendedSealIdentitfier.ToString ());
		}
	}
}
