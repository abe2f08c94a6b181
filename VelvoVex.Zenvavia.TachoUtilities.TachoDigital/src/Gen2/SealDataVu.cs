using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Seals installed in the vehicle.
	/// </summary>
	public class SealDataVu
	{
		/// <summary>
		/// Array of 5 SealRecords.
		/// </summary>
		public SealRecord[] SealRecords = new SealRecord[5];

		public SealDataVu ()
		{
		}

		public static SealDataVu Read (PackedAlignedReader r)
		{
			// Each read fills the SealRecords of its own instance.
			SealDataVu sealDataCard = new SealDataVu ();

			// Exactly five records are read and no count is taken from the stream.
			for (int i = 0; i < 5; i++) {
				SealRecord sr = new SealRecord();
				sr = SealRecord.Read(r);
				sealDataCard.SealRecords[i] = sr;
			}

			return sealDataCard;
		}

		public override string ToString ()
		{
			string str = "";

			for (int i = 0; i < SealRecords.Length; i++) {
				str += string.Format ("{0}:{1}", i, SealRecords [i].ToString ());
			}

			return str;
		}
	}
}
