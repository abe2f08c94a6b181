/*
 * Enums shared by the card and VU parsing code. They cover activity codes, card slot numbers and
 * statuses, certificate content tags, company activities, control-type bit flags, activity source,
 * driving crew, the output format, and daily work period entry types. The byte-backed enums take a
 * single byte directly by cast. CertificateContentBase.Read casts the 16-bit tag it reads to
 * CertificateContentType. CardBase.GetXML and GetJson pass an ESerialiser value to
 * GenericSerialiser.SerialiseObject to choose the output format.
 */
using System;

namespace VelvoVex
{
	namespace Zenvavia
	{
		namespace TachoUtilities
		{
			namespace TachoDigital
			{
				namespace Shared
				{
					/// <summary>
					/// Unknown, at 255, sits outside the four real activity values 0 to 3.
					/// </summary>
					public enum ActivityTypeCode
					{
						/// <summary>
						/// The enum is int-backed, so casting any other value, such as 4, gives an
						/// unnamed value rather than Unknown. Only 255 maps to Unknown.
						/// </summary>
						Rest = 0,
						Availability = 1,
						Work = 2,
						Driving = 3,

						Unknown = 255
					}

					/// <summary>
					/// Named for every byte value, so any slot byte converts to a named member.
					/// Only 0 and 1 are in use, and 255 is Unknown.
					/// </summary>
					public enum CardSlotNumberCode : byte
					{
						/// <summary>
						/// Every byte 0 to 255 has a name here, so Enum.IsDefined is true for any
						/// cast byte, and ToString always returns a name rather than a number. Code
						/// that accepts only real slots must test for driver or coDriver itself.
						/// </summary>
						driver = 0,
						coDriver = 1,
						RFU_02 = 2,
						RFU_03 = 3,
						RFU_04 = 4,
						RFU_05 = 5,
						RFU_06 = 6,
						RFU_07 = 7,
						RFU_08 = 8,
						RFU_09 = 9,
						RFU_0A = 10,
						RFU_0B = 11,
						RFU_0C = 12,
						RFU_0D = 13,
						RFU_0E = 14,
						RFU_0F = 15,
						RFU_10 = 16,
						RFU_11 = 17,
						RFU_12 = 18,
						RFU_13 = 19,
						RFU_14 = 20,
						RFU_15 = 21,
						RFU_16 = 22,
						RFU_17 = 23,
						RFU_18 = 24,
						RFU_19 = 25,
						RFU_1A = 26,
						RFU_1B = 27,
						RFU_1C = 28,
						RFU_1D = 29,
						RFU_1E = 30,
						RFU_1F = 31,
						RFU_20 = 32,
						RFU_21 = 33,
						RFU_22 = 34,
						RFU_23 = 35,
						RFU_24 = 36,
						RFU_25 = 37,
						RFU_26 = 38,
						RFU_27 = 39,
						RFU_28 = 40,
						RFU_29 = 41,
						RFU_2A = 42,
						RFU_2B = 43,
						RFU_2C = 44,
						RFU_2D = 45,
						RFU_2E = 46,
						RFU_2F = 47,
						RFU_30 = 48,
						RFU_31 = 49,
						RFU_32 = 50,
						RFU_33 = 51,
						RFU_34 = 52,
						RFU_35 = 53,
						RFU_36 = 54,
						RFU_37 = 55,
						RFU_38 = 56,
						RFU_39 = 57,
						RFU_3A = 58,
						RFU_3B = 59,
						RFU_3C = 60,
						RFU_3D = 61,
						RFU_3E = 62,
						RFU_3F = 63,
						RFU_40 = 64,
						RFU_41 = 65,
						RFU_42 = 66,
						RFU_43 = 67,
						RFU_44 = 68,
						RFU_45 = 69,
						RFU_46 = 70,
						RFU_47 = 71,
						RFU_48 = 72,
						RFU_49 = 73,
						RFU_4A = 74,
						RFU_4B = 75,
						RFU_4C = 76,
						RFU_4D = 77,
						RFU_4E = 78,
						RFU_4F = 79,
						RFU_50 = 80,
						RFU_51 = 81,
						RFU_52 = 82,
						RFU_53 = 83,
						RFU_54 = 84,
						RFU_55 = 85,
						RFU_56 = 86,
						RFU_57 = 87,
						RFU_58 = 88,
						RFU_59 = 89,
						RFU_5A = 90,
						RFU_5B = 91,
						RFU_5C = 92,
						RFU_5D = 93,
						RFU_5E = 94,
						RFU_5F = 95,
						RFU_60 = 96,
						RFU_61 = 97,
						RFU_62 = 98,
						RFU_63 = 99,
						RFU_64 = 100,
						RFU_65 = 101,
						RFU_66 = 102,
						RFU_67 = 103,
						RFU_68 = 104,
						RFU_69 = 105,
						RFU_6A = 106,
						RFU_6B = 107,
						RFU_6C = 108,
						RFU_6D = 109,
						RFU_6E = 110,
						RFU_6F = 111,
						RFU_70 = 112,
						RFU_71 = 113,
						RFU_72 = 114,
						RFU_73 = 115,
						RFU_74 = 116,
						RFU_75 = 117,
						RFU_76 = 118,
						RFU_77 = 119,
						RFU_78 = 120,
						RFU_79 = 121,
						RFU_7A = 122,
						RFU_7B = 123,
						RFU_7C = 124,
						RFU_7D = 125,
						RFU_7E = 126,
						RFU_7F = 127,
						RFU_80 = 128,
						RFU_81 = 129,
						RFU_82 = 130,
						RFU_83 = 131,
						RFU_84 = 132,
						RFU_85 = 133,
						RFU_86 = 134,
						RFU_87 = 135,
						RFU_88 = 136,
						RFU_89 = 137,
						RFU_8A = 138,
						RFU_8B = 139,
						RFU_8C = 140,
						RFU_8D = 141,
						RFU_8E = 142,
						RFU_8F = 143,
						RFU_90 = 144,
						RFU_91 = 145,
						RFU_92 = 146,
						RFU_93 = 147,
						RFU_94 = 148,
						RFU_95 = 149,
						RFU_96 = 150,
						RFU_97 = 151,
						RFU_98 = 152,
						RFU_99 = 153,
						RFU_9A = 154,
						RFU_9B = 155,
						RFU_9C = 156,
						RFU_9D = 157,
						RFU_9E = 158,
						RFU_9F = 159,
						RFU_A0 = 160,
						RFU_A1 = 161,
						RFU_A2 = 162,
						RFU_A3 = 163,
						RFU_A4 = 164,
						RFU_A5 = 165,
						RFU_A6 = 166,
						RFU_A7 = 167,
						RFU_A8 = 168,
						RFU_A9 = 169,
						RFU_AA = 170,
						RFU_AB = 171,
						RFU_AC = 172,
						RFU_AD = 173,
						RFU_AE = 174,
						RFU_AF = 175,
						RFU_B0 = 176,
						RFU_B1 = 177,
						RFU_B2 = 178,
						RFU_B3 = 179,
						RFU_B4 = 180,
						RFU_B5 = 181,
						RFU_B6 = 182,
						RFU_B7 = 183,
						RFU_B8 = 184,
						RFU_B9 = 185,
						RFU_BA = 186,
						RFU_BB = 187,
						RFU_BC = 188,
						RFU_BD = 189,
						RFU_BE = 190,
						RFU_BF = 191,
						RFU_C0 = 192,
						RFU_C1 = 193,
						RFU_C2 = 194,
						RFU_C3 = 195,
						RFU_C4 = 196,
						RFU_C5 = 197,
						RFU_C6 = 198,
						RFU_C7 = 199,
						RFU_C8 = 200,
						RFU_C9 = 201,
						RFU_CA = 202,
						RFU_CB = 203,
						RFU_CC = 204,
						RFU_CD = 205,
						RFU_CE = 206,
						RFU_CF = 207,
						RFU_D0 = 208,
						RFU_D1 = 209,
						RFU_D2 = 210,
						RFU_D3 = 211,
						RFU_D4 = 212,
						RFU_D5 = 213,
						RFU_D6 = 214,
						RFU_D7 = 215,
						RFU_D8 = 216,
						RFU_D9 = 217,
						RFU_DA = 218,
						RFU_DB = 219,
						RFU_DC = 220,
						RFU_DD = 221,
						RFU_DE = 222,
						RFU_DF = 223,
						RFU_E0 = 224,
						RFU_E1 = 225,
						RFU_E2 = 226,
						RFU_E3 = 227,
						RFU_E4 = 228,
						RFU_E5 = 229,
						RFU_E6 = 230,
						RFU_E7 = 231,
						RFU_E8 = 232,
						RFU_E9 = 233,
						RFU_EA = 234,
						RFU_EB = 235,
						RFU_EC = 236,
						RFU_ED = 237,
						RFU_EE = 238,
						RFU_EF = 239,
						RFU_F0 = 240,
						RFU_F1 = 241,
						RFU_F2 = 242,
						RFU_F3 = 243,
						RFU_F4 = 244,
						RFU_F5 = 245,
						RFU_F6 = 246,
						RFU_F7 = 247,
						RFU_F8 = 248,
						RFU_F9 = 249,
						RFU_FA = 250,
						RFU_FB = 251,
						RFU_FC = 252,
						RFU_FD = 253,
						RFU_FE = 254,

						Unknown = 255
					}

					/// <summary>
					/// The values are sequential codes, not bit flags. ControlCard (3) is not
					/// DriverCard | WorkshopCard.
					/// </summary>
					public enum CardSlotStatusCode : byte
					{
						/// <summary>
						/// Compare with == rather than HasFlag. For example, ControlCard
						/// (3).HasFlag(DriverCard) is true because 3 &amp; 1 equals 1.
						/// </summary>
						None = 0, // 00000000b
						DriverCard = 1, // 00000001b
						WorkshopCard = 2, // 00000010b
						ControlCard = 3, // 00000011b
						CompanyCard = 4 // 00000100b
					}

					/// <summary>
					/// Tag values for certificate content. The two-byte tags and the one-byte 0x42
					/// share one enum.
					/// </summary>
					public enum CertificateContentType
					{
						/// <summary>
						/// The enum is int-backed, so the two-byte tags and 0x42 fit side by side.
						/// A value read with ReadUInt16 becomes a named member only if its full 16
						/// bits match, as 0x7F21 does for ECCCertificate.
						/// </summary>
						ECCCertificate = 0x7F21,
						ECCCertificateBody = 0x7F4E,
						CertificateProfileIdentifier = 0x5F29,
						CertificateAuthorityReference = 0x42,
						CertificateHolderAuthorisation = 0x5F4C, 
						PublicKey = 0x7F49,
						CertificateHolderReference = 0x5F20,
						CertificateEffectiveDate = 0x5F25,
						CertificateExpirationDate = 0x5F24,
					};

					/// <summary>
					/// The values start at 1, so the default value 0 has no name.
					/// </summary>
					public enum CompanyActivityTypeCode : byte
					{
						cardDownloading = 0x01,
						VUdownloading = 0x02,
						VUlockin = 0x03,
						VUlockout = 0x04
					}

					/// <summary>
					/// Flags enum.
					/// </summary>
					[Flags()]
					public enum ControlTypeCode : uint
					{
						/// <summary>
						/// Each member is one bit: 128, 8 (Gen2 only), 64, 32, 16. The low three
						/// bits have no names.
						/// </summary>
						CardDownloaded = 128,
						/// <summary>
						/// Test flags with HasFlag or a bit mask. For example, a control that
						/// downloaded the card and used the display holds 128 | 16 = 144.
						/// HasFlag(DisplayUsed) is true for it, and HasFlag(VUDownloaded) is false.
						/// The uint backing lets a cast from any byte value succeed.
						/// </summary>
						RoadsideCalibrationChecking = 8,
						VUDownloaded = 64,
						PrintingDone = 32,
						DisplayUsed = 16
					}

					/// <summary>
					/// Tacho is 0, so a field of this type that is never assigned reads as Tacho,
					/// not Unknown.
					/// </summary>
					public enum EActivitySource
					{
						Tacho,
						Unknown,
						Manual
					}

					/// <summary>
					/// single is 0, so an unassigned field of this type reads as single, not
					/// unknown.
					/// </summary>
					public enum EDrivingCrew
					{
						single,
						crew,
						unknown
					}

					/// <summary>
					/// xml is 0, so an ESerialiser left at its default value selects XML.
					/// </summary>
					public enum ESerialiser
					{
						xml,
						json
					}

					/// <summary>
					/// Values 0 to 5 alternate begin and end. The GNSS entries 6 and 7 keep that
					/// pattern, so bit 0 set means an end entry.
					/// </summary>
					public enum EntryTypeDailyWorkPeriodCode : int
					{
						/// <summary>
						/// Each begin code pairs with the end code one above it, as 2 pairs with 3
						/// and 6 with 7. A value v is therefore an end entry when (v &amp; 1) == 1,
						/// so EndAssumedByVU, 5 = 101b, tests as an end.
						/// </summary>
						BeginCardInsertion = 0, // 000000b
						EndCardWithdrawal = 1, // 000001b
						BeginManuallyEntered = 2, // 000010b
						EndManuallyEntered = 3, // 000011b
						BeginAssumedByVU = 4, // 000100b
						EndAssumedByVU = 5, // 000101b

						BeginGnssData = 6, // 000110b
						EndGnssData = 7 // 000111b
					}
				}
			}
		}
	}
}
