/*
 * Declares the generation and image-type enums and the contracts that card and image classes
 * fulfil. ICard gives raw, signature and reader access to files by CardFileID, plus setters for
 * the two identification records. IImage gives serialisation and key parsed records.
 * PackedAlignedReader is the sequential reader that Gen2 Card.Read loops over until Position
 * reaches Length.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex
{
	namespace Zenvavia
	{
		namespace TachoUtilities
		{
			namespace TachoDigital
			{
				public enum EGen
				{
					gen1,
					gen2
				}

				public enum EImageType
				{
					Card,
					VU
				}

				public interface ICard
				{
					System.IO.MemoryStream GetRawData(CardFileID id);
					System.IO.MemoryStream GetRawSignature(CardFileID id);
					PackedAlignedReader GetPackedAlignedData(CardFileID id);

					void SetCardICCIdentification(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIccIdentification data);
					void SetCardChipIdentification(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardChipIdentification data);
				};

				public interface IImage
				{
					String GetXML(string nameSpace = null);
					String GetJson();

					VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIccIdentification GetCardIccIdentification();
					VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardDrivingLicenceInformation GetCardDrivingLicenceInformation();
					VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.Identification GetIdentification();
					ImageFlags GetImageFlags();
				};
				
				public interface PackedAlignedReader
				{
					long Position { get; set; }

					long Length { get; }
					long Offset { get; }
					long BytesRead { get; }

					Byte ReadByte();
					Byte[] ReadBytes(Int32 size);
					/// <summary>
					/// 16- and 24-bit reads come back widened to UInt32, so callers narrow them as
					/// needed.
					/// </summary>
					UInt32 ReadUInt16();
					UInt32 ReadUInt24();
					UInt32 ReadUInt32();

					String ReadString(Int32 size, Int32 codePage);
				};
			}
		}
	}
}
