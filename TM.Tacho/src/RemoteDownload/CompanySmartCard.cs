/*
 * Drives a company smart card through the linkage passed to the base class, reading driver card
 * data and relaying raw commands. GetDriverCardFileList builds the single file definition that
 * both GetDriverCardSize and ReadCard use, so it has to run before ReadCard. QuerySmartCard
 * decides for each command whether to send it as given or as a shortened command followed by a GET
 * RESPONSE.
 */
namespace TM.Tacho.RemoteDownload {
	using System;
	using System.Collections.Generic;
	using Tacho.Card;
	using Linkage = VelvoVex.Linkage;
	using Card = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Card;
	using TM.Objects.Tacho;
	using TM.Tacho.Driver;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
	using System.IO;

	/// <summary>Summary description for CompanySmartCard.</summary>
	public class CompanySmartCard : TachoSmartCard {
		private List<CardFileDefinition> fileDefinitions;

		protected Byte[] FileCardDownload = new byte[] { 0x05, 0x0E };

		public CompanySmartCard(Linkage L)
			: base(L) {
			this.defaultProtocol = 1;
		}


		/// <summary>
		/// Returns 0 when GetDriverCardFileList has not been called.
		/// </summary>
		public Int32 GetDriverCardSize() {
			Int32 size = 0;
			if(fileDefinitions != null) {
				foreach(CardFileDefinition def in fileDefinitions) {
					size += def.MaxLength;
				}
			}
			return size;
		}

		public void GetDriverCardFileList() {
			fileDefinitions = new List<CardFileDefinition>();
			fileDefinitions.Add(new CardFileDefinition("Driver Card", 0x05, 0x01, false, SmartCard.Gen1SigLength, 0x05));
		}

		public Byte[] ReadCard() {
			TimeSpan ReadTime;
			return ReadCard(out ReadTime);
		}

		public Byte[] ReadCard(out TimeSpan ReadTime) {
			CheckConnected();
			Byte[] Data;
			ReadFiles(fileDefinitions.ToArray(), out Data, out ReadTime, true);
			return Data;
		}

		public DriverCardApplicationIdentification GetApplicationIdentification() {
			Byte[] Data = new Byte[0];
			CheckConnected();
			SelectDirectory(SmartCard.TachoDirectory);
			SelectFile(FileApplicationId);
			GetData(0x00, 0x00, 10, out Data);
			DriverCardApplicationIdentification AppId = DriverCardApplicationIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(Data)));
			TachoFunctions.PrintAppId(AppId);
			return AppId;
		}

		public APDUResponse QuerySmartCard(Byte[] command) {
			APDUResponse APDU = null;
			PROTOCOL ProtocolToUse = PROTOCOL.T0;
			// Only READ BINARY, UPDATE BINARY, INTERNAL AUTHENTICATE or a 0x0C class byte can
			// switch to T1.
			if(command[1] == 0x88 || command[1] == 0xB0 || command[1] == 0xD6 || command[0] == 0x0C) {
				if(command[0] == 0x00 && command[1] == 0x88) {
					if(command.Length == 22) {
						ProtocolToUse = PROTOCOL.T1;
					}
				} else if(command[0] == 0x0C && command[1] == 0xB0) {
					if(command.Length == 15) {
						ProtocolToUse = PROTOCOL.T1;
					}
				} else if(command[0] == 0x0C && command[1] == 0xD6) {
					// With byte 6 equal to 10, a 23-byte command stays T0 and any other length
					// switches to T1.
					if(command[6] + 6 + 7 != command.Length) {
						ProtocolToUse = PROTOCOL.T1;
					}
				}
				if(ProtocolToUse == PROTOCOL.T0) {
					APDU = Transmit(command);
				} else {
					if(command[1] == 0x88) {
						APDU = Transmit(Subbyte(command, 0, 21));
						// A 2-byte reply is status only, and a longer reply already holds data and
						// is returned as is.
						if(APDU.DataFull.Length != 2) {
							return APDU;
						}
					} else if(command[1] == 0xB0) {
						APDU = Transmit(Subbyte(command, 0, 14));
						if(APDU.DataFull.Length != 2) {
							return APDU;
						}
					}
					if(APDU != null) {
						// Fetches the pending data, using the second status byte as the length.
						APDU = Transmit(new byte[] { 0x00, 0xC0, 0x00, 0x00, APDU.DataFull[1] });
					}
				}
			} else {
				APDU = Transmit(command);
			}
			return APDU;
		}

		/// <summary>
		/// Subbyte(cmd, 0, 21) on a 22-byte command drops its final byte.
		/// </summary>
		public static byte[] Subbyte(byte[] value, int startIndex, int length) {
			Byte[] bytes = new byte[length];
			Array.Copy(value, startIndex, bytes, 0, length);
			return bytes;
		}
	}
}
