using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory
{
	/// <summary>
	/// Tells a VU download (0x76 and a TREP ID) from a card download (a run of card files) and
	/// Gen1 from Gen2, then hands the reader, rewound, to the matching reader.
	/// </summary>
	public static class ImageFactory
	{
		/// <summary>The form of the callers that hand the flags by ref (013, 019, 023).</summary>
		public static IImage CreatePOCO(PackedAlignedReaderStream r, ref ImageFlags flags)
		{
			return CreatePOCO((PackedAlignedReader)r, out flags);
		}

		public static IImage CreatePOCO(PackedAlignedReader r, out ImageFlags flags)
		{
			long start = r.Position;
			if (r.Length - start >= 2)
			{
				byte header = r.ReadByte();
				int trep = r.ReadByte();
				r.Position = start;
				if (header == Gen1.VU.VUFileHeaderByte && Enum.IsDefined(typeof(VUTrepID), trep))
				{
					bool gen2 = trep >= (int)VUTrepID.Gen2Control && trep != (int)VUTrepID.OddballCrashDump;
					flags = new ImageFlags(EImageType.VU, gen2 ? EGen.gen2 : EGen.gen1, trep == (int)VUTrepID.CardDownload);
					return gen2 ? (IImage)Gen2.VU.Read(flags, r, true) : Gen1.VU.Read(flags, r, true);
				}
			}

			// A card download: every file has a known ID; appendix 2 or 3 marks a Gen2 file.
			bool isGen2 = false;
			try
			{
				while (r.Position < r.Length)
				{
					CardFile file = CardFile.Read(r);
					if (!Enum.IsDefined(typeof(CardFileID), file.ID) || file.Appendix > 3 || file.data == null)
						throw new DigitalTachoException("Not a card file");
					isGen2 |= file.Appendix >= 2;
				}
			}
			catch (DigitalTachoException)
			{
				flags = ImageFlags.AsNull;
				throw new DigitalTachoException("Not a card or VU download");
			}
			finally
			{
				r.Position = start;
			}
			if (start == r.Length)
			{
				flags = ImageFlags.AsNull;
				throw new DigitalTachoException("Not a card or VU download");
			}

			flags = new ImageFlags(EImageType.Card, isGen2 ? EGen.gen2 : EGen.gen1, false);
			if (isGen2)
				return CombinedCard.Read(flags, r);
			return Gen1.Card.Read(flags, r);
		}
	}
}
