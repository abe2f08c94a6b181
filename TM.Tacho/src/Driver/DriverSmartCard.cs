/*
 * Reads and writes a tachograph driver card by building on the file selection and read helpers of
 * TachoSmartCard. A caller first reads the generation 1 or generation 2 application
 * identification. It then passes that to the matching file-list method, which fills CardFileList
 * using record counts taken from the card itself. GetDriverCardSize and ReadCard both work from
 * that list. The remaining methods each select the tacho directory and a file, then read or write
 * a few bytes and decode them through PackedAlignedReaderStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VelvoVex;
using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using Gen1 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using Gen2 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using TM.Tacho.Card;

namespace TM.Tacho.Driver
{
	/// <summary>
	/// Summary description for DriverSmartCard.
	/// </summary>
	public class DriverSmartCard: TachoSmartCard
	{
		/// <summary>
		/// Two-byte file identifier passed to SelectFile; the same 0x05,0x0E pair appears as "Card
		/// Download" in the generation 2 file list.
		/// </summary>
		protected byte[] FileCardDownload = new byte[]{0x05,0x0E};
		/// <summary>
		/// Stays null until GetDriverCardFileListG1 or GetDriverCardFileListG2 runs; each call
		/// replaces the whole list rather than appending to it.
		/// </summary>
		List<CardFileDefinition> CardFileList = null;

		public DriverSmartCard(Linkage L): base(L)
		{
		}

		/// <summary>
		/// Adds up MaxLength over the current file list, so it returns 0 until one of the file-list
		/// methods has been called.
		/// </summary>
		public int GetDriverCardSize()
		{
			int b = 0;
			if (CardFileList != null)
			{
				foreach (CardFileDefinition f in CardFileList)
					b += f.MaxLength;
			}
			return b;
		}

		/// <summary>
		/// Fixed-size files pass a single length; record files also pass extra values and a count
		/// taken from appId. That makes the list depend on the card that was just read.
		/// </summary>
		public void GetDriverCardFileListG1(Gen1.DriverCardApplicationIdentification appId)
		{
			// get list of files
			CardFileList = new List<CardFileDefinition>();
			CardFileList.Add(new CardFileDefinition("Application Identification", 0x05, 0x01, true, Gen1SigLength, 10)); 
			CardFileList.Add(new CardFileDefinition("Last Used Card", 0xC1, 0x00, false, NoSig, 194));
			CardFileList.Add(new CardFileDefinition("Efs For Locks", 0xC1, 0x08, false, NoSig, 194));
			CardFileList.Add(new CardFileDefinition("Card Id", 0x05, 0x20, true, Gen1SigLength, 143));
			CardFileList.Add(new CardFileDefinition("Driving Licence Info", 0x05, 0x21, true, Gen1SigLength, 53));
			// The literal 24*6*12 evaluates to 1728 and 144 is the value passed next; the count
			// comes from the card's NoEventsPerType.
			CardFileList.Add(new CardFileDefinition("Events Data", 0x05, 0x02, true, Gen1SigLength, 0, 24*6*12, 144, appId.NoEventsPerType));
			CardFileList.Add(new CardFileDefinition("Faults Data", 0x05, 0x03, true, Gen1SigLength, 0, 2*6*12*8, 48, appId.NoFaultsPerType));
			CardFileList.Add(new CardFileDefinition("Driver Activity Data", 0x05, 0x04, true, Gen1SigLength, 4, 13780, 1, appId.CardActivityLengthRange));
			CardFileList.Add(new CardFileDefinition("Vehicles Used", 0x05, 0x05, true, Gen1SigLength, 2, 200*31+2, 31, appId.NoOfCardVehicleRecords));
			CardFileList.Add(new CardFileDefinition("Places", 0x05, 0x06, true, Gen1SigLength, 1, 112*10+1, 10, appId.NoOfPlaceRecords));
			CardFileList.Add(new CardFileDefinition("Speed Data", 0x05, 0x07, true, Gen1SigLength, 19));
			CardFileList.Add(new CardFileDefinition("Control Activity Data", 0x05, 0x08, true, Gen1SigLength, 46));
			CardFileList.Add(new CardFileDefinition("Specific Condition Data", 0x05, 0x22, true, Gen1SigLength, 56*5));
		}

		/// <summary>
		/// Builds the same kind of list as the generation 1 method but with Gen2SigLength, 17 bytes
		/// for application identification and larger record sizes. It adds three files and drops
		/// Last Used Card and Efs For Locks.
		/// </summary>
		public void GetDriverCardFileListG2(Gen2.DriverCardApplicationIdentification appId)
		{
			// get list of files
			CardFileList = new List<CardFileDefinition>();
			CardFileList.Add(new CardFileDefinition("Application Identification", 0x05, 0x01, true, Gen2SigLength, 17));
			CardFileList.Add(new CardFileDefinition("Card Id", 0x05, 0x20, true, Gen2SigLength, 143));
			CardFileList.Add(new CardFileDefinition("Card Download", 0x05, 0x0E, true, Gen2SigLength, 4));		// size updated in FileInfo
			CardFileList.Add(new CardFileDefinition("Driving Licence Info", 0x05, 0x21, true, Gen2SigLength, 53));
			CardFileList.Add(new CardFileDefinition("Events Data", 0x05, 0x02, true, Gen2SigLength, 0, 11*12*24, 24, appId.CardAIFields.NoEventsPerType, 11));
			CardFileList.Add(new CardFileDefinition("Faults Data", 0x05, 0x03, true, Gen2SigLength, 0, 2*12*8*6, 24, appId.CardAIFields.NoFaultsPerType, 2));
			CardFileList.Add(new CardFileDefinition("Driver Activity Data", 0x05, 0x04, true, Gen2SigLength, 4, 13780, 1, appId.CardAIFields.ActivityStructureLength));
			CardFileList.Add(new CardFileDefinition("Vehicles Used", 0x05, 0x05, true, Gen2SigLength, 2, 48*200+2, 48, appId.CardAIFields.NoOfCardVehicleRecords));
			CardFileList.Add(new CardFileDefinition("Places", 0x05, 0x06, true, Gen2SigLength, 2, 21*112+2, 21, appId.CardAIFields.NoOfPlaceRecords));
			CardFileList.Add(new CardFileDefinition("Speed Data", 0x05, 0x07, true, Gen2SigLength, 19));
			CardFileList.Add(new CardFileDefinition("Control Activity Data", 0x05, 0x08, true, Gen2SigLength, 46));
			CardFileList.Add(new CardFileDefinition("Specific Condition Data", 0x05, 0x22, true, Gen2SigLength, 2, 56*10+2, 5, appId.Gen2Fields.NoOfSpecificConditionRecords));
			// Unlike the other record files, this one passes a literal 200 instead of a count from
			// appId.
			CardFileList.Add(new CardFileDefinition("Vehicle Units Used", 0x05, 0x23, true, Gen2SigLength, 2, 100*20+2, 10, 200));
			CardFileList.Add(new CardFileDefinition("GnssPlacesAuth", 0x05, 0x24, true, Gen2SigLength, 2, 50*121, 18, appId.Gen2Fields.NoOfGNSSADRecords));
		}


		/// <summary>
		/// reads the card
		/// </summary>
		public byte[] ReadCard()
		{
			TimeSpan timeTaken;
			// The measured time is discarded; the byte counter is reset because the overload's
			// default is true.
			return ReadCard(out timeTaken);
		}

		/// <summary>
		/// reads the card, setting timespan to the time taken for the read
		/// </summary>
		public byte[] ReadCard(out TimeSpan ReadTime, bool resetByteCounter =  true) 
		{  
			// CheckConnected runs first, and CardFileList must already be filled, because ToArray
			// is called on it directly.
			CheckConnected();
            
            byte[] b;
            // ReadFiles receives the files in list order and hands back the combined bytes and the
            // elapsed time through its out parameters.
            ReadFiles(CardFileList.ToArray(), out b, out ReadTime, resetByteCounter);
			return b;
		}


		/// <summary>
		/// Get application identification information from the driver card for Generation 1 cards (first generation of Digital Zenvavia cards).
		/// </summary>
		/// <returns>Application identification object that represents this information.</returns> 
		/// <exception cref="VelvoVex.SmartCardConnectException">If there is card connection error.</exception> 
		/// <exception cref="VelvoVex.SmartCardReadException">If there is a card read error.</exception> 
		//----------------------------------------------------------------------------
		// DriverCard.GetApplicationIdentificationG1
		//----------------------------------------------------------------------------
		public Gen1.DriverCardApplicationIdentification GetApplicationIdentificationG1 () 
		{
			byte[] data = new byte[0]; // put retrieved data here          

            // Records the directory in SmartCard.CurrentTachoDirectory after selecting it, so
            // later code can tell which generation's directory is active.
            SelectDirectory(SmartCard.TachoDirectory);
            SmartCard.CurrentTachoDirectory = SmartCard.TachoDirectory;
            SelectFile(FileApplicationId);
            // Reads 10 bytes, which matches the 10-byte Application Identification entry in the
            // generation 1 file list.
            GetData(0, 0, 10, out data);
		
			return Gen1.DriverCardApplicationIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(data)));
		}

		//----------------------------------------------------------------------------
		// DriverCard.GetApplicationIdentificationG2
		//----------------------------------------------------------------------------
		public Gen2.DriverCardApplicationIdentification GetApplicationIdentificationG2 () 
		{
			// Stays null if any step throws, so callers receive null both when the G2 directory is
			// missing and when the read fails.
			Gen2.DriverCardApplicationIdentification dcai = null;

			try
			{
				byte[] data = new byte[0]; // put retrieved data here

                SelectDirectory(SmartCard.TachoDirectoryG2);
                SmartCard.CurrentTachoDirectory = SmartCard.TachoDirectoryG2;
                SelectFile(FileApplicationId);
                // Reads 17 bytes, matching the generation 2 Application Identification length.
                GetData(0, 0, 17, out data);

				    dcai = Gen2.DriverCardApplicationIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(data)));
				    return dcai;
			}
			catch (Exception)
			{
				return dcai;
			}
			
		}


		/// <summary>
		/// Reads the 4-byte Card Download file from TachoDirectory and decodes it as a TimeReal
		/// date-time. Unlike the identification methods, it does not update CurrentTachoDirectory.
		/// </summary>
		public DateTime GetLastCardDownload()
		{
			byte[] retData = new byte[0];

			CheckConnected();

            SelectDirectory(SmartCard.TachoDirectory);
            SelectFile(FileCardDownload);
            GetData(0, 0, 4, out retData);

			return TimeReal.Read(
				new PackedAlignedReaderStream(new MemoryStream(retData)), TimeReal.ETimeLength.DateTime
				).Time.Value;
		}

		/// <summary>
		/// Reads the holder part of the Card Id file and writes the elapsed milliseconds to the
		/// console.
		/// </summary>
		public DriverCardHolderIdentification GetDriverCardHolderIdentification ()
		{
			byte[] retData = new byte[0]; // put retrieved data here

			DateTime dt = DateTime.Now;

			CheckConnected();

            SelectDirectory(SmartCard.TachoDirectory);
            SelectFile(FileCardId);
            // Reads 78 bytes starting at 0x41 (65), just after the 65 bytes that
            // GetCardIdentification reads; 65 + 78 = 143, the Card Id length in both file lists.
            GetData(0, 0x41, 78, out retData);
			
			DriverCardHolderIdentification c = DriverCardHolderIdentification.Read(
				new PackedAlignedReaderStream(new MemoryStream(retData)));

			TimeSpan ts = DateTime.Now.Subtract(dt);
			Console.WriteLine("GetDriverCardHolderIdentification: " + ts.TotalMilliseconds.ToString());
			return c;
		}

		/// <summary>
		/// Stamps the Card Download file with the current time as a 4-byte Unix timestamp. This is
		/// the value GetLastCardDownload reads back.
		/// </summary>
		public void writeLastCardDownload()
		{
	
			byte[] write2 = new byte[4];
	
            // The cast keeps only the low 32 bits of the timestamp.
            UInt32 timestamp = (UInt32)CommonFunctions.GetUnixTimeStamp();
            write2 = IntToBytes(timestamp);

			CheckConnected();

            SelectDirectory(SmartCard.TachoDirectory);
            SelectFile(FileCardDownload);
            writeData(0,0,write2);
		}
        /// <summary>
        /// Packs the value most significant byte first; for example, 0x12345678 becomes {0x12,
        /// 0x34, 0x56, 0x78}.
        /// </summary>
        byte[] IntToBytes(UInt32 val)
        {
            return new byte[]{(byte)(val >> 24), (byte)(val >> 16), (byte)(val >> 8), (byte)val};
        }
    }
}
