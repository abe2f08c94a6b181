using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelvoVex;

namespace TM.Tacho.Card
{
    public class SmartCard
    {
        #region Structures & Enums

        
        public const int FileSignatureLength = 128;
        
        // File Signature Options
        public static int NoSig = 0;
        public static int Gen1SigLength = 128;
        public static int Gen2SigLength = 64;

        #endregion //Structures $ Enums

        #region Private Vars
        // card variables
        private uint hCardChannel;
        private uint cardProtocol;
        private uint iLastError;
        private int iBytesRead;
        private ulong lCurrentDir;
        private ulong lCurrentFile;
        private bool bWarnedMultipleReaders = false;
        private int iDataChunkSize = 255;


        // defined by user
        private int cardSelected = (int)SCARD_SCOPE.SCARD_SCOPE_USER;
        private IntPtr hReaderContext = IntPtr.Zero;
        private string sReader = string.Empty;
        private uint dwShareMode = (uint)SHARE.Exclusive;
        protected uint defaultProtocol = (uint)PROTOCOL.T0orT1;
        private static char[] trimZeros = new char[] { '0' };

        //Location of card
        public static byte[] CurrentTachoDirectory;
        #endregion

        public SmartCard()
        {
            // Constructing an instance switches all instances back to the generation 1 directory.
            CurrentTachoDirectory = TachoDirectory;
        }

        #region Constructors
        /// <summary>
        /// A new array is returned on every call, so callers cannot change the stored name.
        /// </summary>
        public static byte[] TachoDirectoryG2 { get { return new byte[] { 0xff, 0x53, 0x4d, 0x52, 0x44, 0x54 }; } }

        public static byte[] TachoDirectory { get { return new byte[] { 0xff, 0x54, 0x41, 0x43, 0x48, 0x4f }; } }


        private byte[] GEN1G2c1 = { 0x05, 0x20 };
        private byte[] GEN2DAT1 = { 0x2F, 0x01 };
        private byte[] GEN1DAT1 = { 0x00, 0x06 };
        private byte[] GEN1TYPE = { 0x7f, 0x66, 0x08 };
        private byte[] TAGDATE = { 0x02, 0x01, 0x01 };

        // File header types
        private byte GEN1DATA;
        private byte GEN1SIG = 1;
        private byte GEN2DATA = 2;
        private byte GEN2SIG = 3;

        #endregion

        #region Public Methods & Properties

        public bool GotContext
        {
            get { return (this.hReaderContext != IntPtr.Zero); }
        }

        public bool CardConnected
        {
            get { return (this.hCardChannel != 0); }
        }

        public string Reader
        {
            get { return this.sReader; }
        }
        public uint LastError
        {
            get { return this.iLastError; }
        }

        public bool GotReader
        {
            get { return (this.sReader != string.Empty); }
        }

        public int BytesRead
        {
            get
            {
                return this.iBytesRead;
            }
        }


        /// <summary>
        /// Get the reader selected based on the configuration
        /// </summary>
        /// <returns>The reader name</returns>
        public string GetReader()
        {
            string sReaderName = string.Empty;

            if (!this.GotContext)
            {
                this.ContextConnect();
            }

            string[] sGroups;
            GetReaderGroups(out sGroups);

            // Only the first reader group is searched. An empty result leaves the reader name
            // empty, and that empty name is also written to settings.
            if (sGroups.Length != 0)
            {
                string[] sReaders;
                GetReadersFromGroup(sGroups[0], out sReaders);

                if (sReaders.Length != 0)
                {
                    sReaderName = sReaders[0];
                }

                // With several readers attached, the first name containing either of the two
                // substrings wins. Otherwise the first reader of the first group is kept.
                if (sReaders.Length > 1)
                {
                    // Attempt to use the ACS or Smartcard OMNIKEY SCR 3310 reader if it exists
                    foreach (string readername in sReaders)
                    {
                        if (readername.ToUpper().Contains("ACS"))
                        {
                            sReaderName = readername;
                            break;
                        }
                        else if (readername.ToUpper().Contains("OMNIKEY"))
                        {
                            sReaderName = readername;
                            break;
                        }
                    }

                    // The warning is logged once per run of multi-reader calls. It is logged again
                    // only after a call that sees a single reader.
                    if (!bWarnedMultipleReaders)
                    {
                        string message = string.Empty;

                        foreach (string reader in sReaders)
                        {
                            message += reader;
                            message += ", ";
                        }

                        TM.Server.tmMessage.LogWarning("Multiple Card Readers Detected", message, "Kaart:", "Tachograaf");

                        bWarnedMultipleReaders = true;
                    }
                }
                else
                {
                    bWarnedMultipleReaders = false;
                }
            }

            // Set the reader
            sReader = sReaderName;

            // Save the Reader in the settings
            TM.Settings.tmSettings.SetCardReaderName(sReaderName);

            return sReaderName;
        }

        /// <summary>
        /// Get the list of Readers
        /// </summary>
        /// <returns>The list of readers</returns>
        public string[] GetReaderList()
        {
            List<string> myList = new List<string>();

            if (!this.GotContext)
            {
                this.ContextConnect();
            }

            string[] sGroups;
            GetReaderGroups(out sGroups);

            foreach (string sGroup in sGroups)
            {
                string[] sReaders;
                GetReadersFromGroup(sGroup, out sReaders);

                myList.AddRange(sReaders);
            }

            // The first reader found, across all groups, becomes the current reader and is saved
            // to settings.
            if (myList.Count > 0)
            {
                this.sReader = myList[0];
                TM.Settings.tmSettings.SetCardReaderName(myList[0]);
            }

            return myList.ToArray();
        }

        /// <summary>
        /// Close the card and context
        /// </summary>
        public void Close()
        {
            CardReaderLog.Log("Sluiten van kaartlezer context en kaart");
            this.CloseCard();
            this.CloseContext();
        }

        /// <summary>
        /// Close the connection to the card
        /// </summary>
        public void CloseCard()
        {
            if (this.CardConnected)
            {
                this.cardDisconnectEx();
            }

            // Directory and file tracking are cleared even when no card was connected, so the next
            // ReadFiles call reselects the directory.
            this.lCurrentDir = 0;
            this.lCurrentFile = 0;
        }

        /// <summary>
        /// Close the card reader context
        /// </summary>
        public void CloseContext()
        {
            if (this.GotContext)
            {
                // CloseCard is called here before the context is released, so the card handle is
                // never left open past its context.
                if (this.CardConnected)
                {
                    this.CloseCard();
                }

                this.releaseContext();
            }
        }

        /// <summary>
        /// Get ATR from the card
        /// </summary>
        /// <returns>The ATR bytes</returns>
        public byte[] GetATR()
        {
            return this.GetAttribute((uint)SmartCardAttributeID.SCARD_ATTR_ATR_STRING);
        }

        /// <summary>
        /// Send a APDU Command to the card
        /// </summary>
        /// <param name="ApduCmd">APDUCommand object</param>
        /// <returns>APDUResponse object or null when failure</returns>
        public APDUResponse Transmit(APDUCommand ApduCmd)
        {
            CardReaderLog.Log(string.Format("begin Transmit({0})", ApduCmd.ToString()));
            CardReaderLog.Log("hCardChannel" + this.hCardChannel);

            byte[] receiveData = null;

            // The receive buffer is sized for Le data bytes plus the two status-word bytes.
            UInt32 receiveBytes = (uint)(ApduCmd.Le + 2);

            // build request
            receiveData = null;
            byte[] apdu = new byte[ApduCmd.Le + 2];

            SCardIORequest pci_T0;
            pci_T0.Protocol = this.cardProtocol;
            pci_T0.PciLength = 8;

            receiveData = ApduCmd.FullData;

            CardReaderLog.Log(string.Format("Send: {0}", CommonFunctions.ToHex(receiveData)));

            // send apdu
            this.iLastError = WinSCard.SCardTransmit(this.hCardChannel,
                ref pci_T0, receiveData,
                (uint)receiveData.Length, IntPtr.Zero,
                apdu, ref receiveBytes);

            if (this.iLastError != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                CardReaderLog.Log("Kan APDU niet naar kaart sturen. Error: " + SmartCardError.GetErrorMessage(this.iLastError));
                return null;
            }

            CardReaderLog.Log(string.Format("Receive: {0}", CommonFunctions.ToHex(apdu)));

            // copy T=0 response
            byte[] retBuf = new byte[receiveBytes];

            // Only the bytes reported by the reader are copied. The response includes the status
            // word.
            for (int i = 0; i < receiveBytes; i++)
            {
                retBuf[i] = apdu[i];
            }

            return new APDUResponse(retBuf);
        }

        /// <summary>
        /// Send the Command to the card
        /// </summary>
        /// <param name="cmd">byte array containing the command</param>
        /// <returns>APDUResponse object or null when failure</returns>
        public virtual APDUResponse Transmit(byte[] cmd)
        {
            CardReaderLog.Log(string.Format("Begin Transmit({0})", cmd.ToString()));
            CardReaderLog.Log("hCardChannel" + this.hCardChannel);

            // build request
            UInt32 receiveBytes = 256;
            byte[] receiveData = new byte[256];

            // send apdu
            SCardIORequest pci_T0;
            pci_T0.Protocol = this.cardProtocol;
            pci_T0.PciLength = 8;

            CardReaderLog.Log(string.Format("Send: {0}", CommonFunctions.ToHex(cmd)));
            this.iLastError = WinSCard.SCardTransmit(this.hCardChannel,
                                    ref pci_T0,
                                    cmd, (uint)cmd.Length,
                                    IntPtr.Zero, receiveData, ref receiveBytes);

            if (this.iLastError != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                CardReaderLog.Log("Kan niet naar kaart sturen. Error: " + SmartCardError.GetErrorMessage(this.iLastError));

                return null;
            }

            CardReaderLog.Log(string.Format("Receive: {0}", CommonFunctions.ToHex(receiveData)));

            // copy T=0 response
            byte[] retBuf = new byte[receiveBytes];

            for (int i = 0; i < receiveBytes; i++)
            {
                retBuf[i] = receiveData[i];
            }

            return new APDUResponse(retBuf);
        }

        /// <summary>
        /// Ophalen van attributen
        /// </summary>
        /// <param name="AttribId">Attribuut id</param>
        /// <returns></returns>
        public byte[] GetAttribute(uint AttribId)
        {
            byte[] pbAttr = null;
            uint cByte = 0;

            // The first call passes a null buffer to ask only for the attribute's length. The
            // second call fills a buffer of that size. On failure, the return is null or a buffer
            // that was not filled.
            this.iLastError = WinSCard.SCardGetAttrib(this.hCardChannel, AttribId, pbAttr, ref cByte);
            if (this.iLastError == (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                if (cByte != 0)
                {
                    // now allocate the buffer and read data
                    pbAttr = new byte[cByte];
                    this.iLastError = WinSCard.SCardGetAttrib(this.hCardChannel, AttribId, pbAttr, ref cByte);
                    if (this.iLastError != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
                    {
                        CardReaderLog.Log("Fout bij het verkrijgen van attributen: " + SmartCardError.GetErrorMessage(this.iLastError));
                        return pbAttr;
                    }
                }
            }
            else
            {
                CardReaderLog.Log("Fout bij het verkrijgen van attributen: " + SmartCardError.GetErrorMessage(this.iLastError));
                return pbAttr;
            }

            return pbAttr;
        }

        /// <summary>
        /// Check if connectivity with the card is up.
        /// </summary>
        protected void CheckConnected()
        {
            if (!this.GotContext || !(this.CardConnected))
            {
                throw new Exception(VelvoVex.Language.GetText("smartcard", "cardconnecterror"));
            }

        }

        /// <summary>
        /// Selecteren van een map op een kaart
        /// </summary>
        /// <param name="directory">De naam van de map</param>
        /// <returns>Gelukt, of niet enz enz</returns>
        public bool SelectDirectory(byte[] directory)
        {
            CardReaderLog.Log("Selecteren van kaartkatalog: " + directory[0].ToString("X2") + directory[1].ToString("X2"));

            byte[] retData;
            // On success this stores the directory as a number. ReadFiles and CreateFileHeader
            // compare it against the known directories.
            if (this.cardTransmit((byte)SmartCardCla.ISO, (byte)SmartCardIns.IccSelect,
                (byte)SmartCardP1.SelectByDfName, (byte)SmartCardP2.ReturnOptionalFcp,
                directory, 0, out retData))
            {
                this.lCurrentDir = this.toLong(directory);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Select a file from the card
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected bool SelectFile(byte[] fileName)
        {
            CardReaderLog.Log("Selecteren Filé van Kaart: " + fileName[0].ToString("X2") + fileName[1].ToString("X2"));

            byte[] retData;
            if (this.cardTransmit((byte)SmartCardCla.ISO, (byte)SmartCardIns.IccSelect,
                (byte)SmartCardP1.SelectEF, (byte)SmartCardP2.ReturnOptionalFcp,
                fileName, 0, out retData))
            {
                this.lCurrentFile = this.toLong(fileName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get data from the card
        /// </summary>
        /// <param name="page">The 1st parameter (P1) on the card (page from the start)</param>
        /// <param name="start">2nd parameter (P2) on the card (Starting position in the page)</param>
        /// <param name="length">Lenth of data to retrieve from the card</param>
        /// <param name="data">The data on the card</param>
        /// <returns>true/false</returns>
        protected bool GetData(int page, int start, int length, out byte[] data)
        {
            CardReaderLog.Log("Lezen van Kaart: [" + page.ToString() + "] [" + start.ToString() + "] [" + length.ToString());

            // The page and offset are cast to bytes, so offsets beyond 65535 wrap around.
            byte iPage = (byte)page;
            byte iStart = (byte)start;

            if (this.cardTransmit((byte)SmartCardCla.ISO, (byte)SmartCardIns.ReadBinary,
                iPage, iStart,
                null, length, out data))
            {
                // The progress event fires after every successful chunk, with the total counted
                // since the last reset.
                this.iBytesRead += data.Length;
                this.OnBytesReadChanged();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Make a connection to the Windows Smart Card Resource Mananger
        /// </summary>
        /// <returns>true/false</returns>
        public bool ContextConnect()
        {
            if (this.GotContext)
            {
                return true;
            }

            return this.establishContext();
        }

        /// <summary>
        /// Connect to the card
        /// </summary>
        /// <returns>true/false</returns>
        public bool CardConnect()
        {
            // Get the context (if not already done)
            if (!this.GotContext)
            {
                this.ContextConnect();
            }

            // Get the reader (if not already done)
            if (!this.GotReader)
            {
                sReader = GetReader();
            }

            // Connect to the card
            return this.CardConnect(this.sReader);
        }

        /// <summary>
        /// Connect to the card using the specified reader
        /// </summary>
        /// <param name="cardReader">The card reader to use</param>
        /// <returns>true/false</returns>
        public bool CardConnect(string cardReader)
        {
            // connect to card
            uint iReturn = 0;

            // An empty reader name fails with the private error code 1 and does not touch PC/SC.
            if (cardReader == string.Empty)
            {
                CardListenerLog.Log("Kaart is niet verbonden!");
                this.iLastError = 1;
                return false;
            }

            CardListenerLog.Log("Kaart is verbonden");
            uint hCardChannel = 0;
            uint cardProtocol = 0;

            // Connect to the card
            iReturn = WinSCard.SCardConnect(this.hReaderContext, cardReader, this.dwShareMode, this.defaultProtocol, ref hCardChannel, ref cardProtocol);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardListenerLog.Log("Fout bij het verkrijgen van attributen: " + iReturn.ToString());
                return false;
            }

            // Sla het verbindingskanaal naar de kaart op
            this.hCardChannel = hCardChannel;
            this.cardProtocol = cardProtocol;

            // Reset the bytes read
            this.iBytesRead = 0;

            CardListenerLog.Log("Succes");
            CardReaderLog.Log("Succesvol verbonden met de kaarthouder. Card Connect");
            CardReaderLog.Log("hCardChannel = " + this.hCardChannel);
            CardReaderLog.Log("cardProtocol = " + this.cardProtocol);
            CardReaderLog.Log("cardReader = " + cardReader);

            return true;
        }
        
        /// <summary>
        /// Opbouw van een lijst met parameters voor de volgende FileSignature te verkrijgen.
        /// </summary>
        /// <returns>Gelukt/Mislukt</returns>
        protected bool PerformFileHash()
        {
            CardReaderLog.Log("Bestand Hashing!");

            byte[] retData;
            // FileSignatureLength (128) is sent as the class byte here. The command has no Le
            // byte, so only the status word comes back.
            return cardTransmit(FileSignatureLength, (byte)SmartCardIns.Hash, 0x90, 0x00, null, -1, out retData);
        }
        
        /// <summary>
        /// Compute file check sum
        /// </summary>
        /// <param name="signatureLength"></param>
        /// <param name="signature"></param>
        /// <returns></returns>
        protected bool ComputeDigitalSignature(int signatureLength, out byte[] signature)
        {
            CardReaderLog.Log("Berekenen van Bestandsprüfsumme!");

            int numOfByte = signatureLength;
            // The requested signature length becomes the Le byte: 128 for generation 1 and 64 for
            // generation 2.
            return cardTransmit(0x00, (byte)SmartCardIns.Hash, (byte)SmartCardP1.Padding, (byte)SmartCardP2.Padding,
                null, numOfByte, out signature);
        }

        /// <summary>
        /// Generate the file header
        /// </summary>
        /// <param name="fileID">ID of File</param>
        /// <param name="length">Length of header</param>
        /// <param name="sig">Add filesignature to fileheader?</param>
        /// <returns></returns>
        protected byte[] CreateFileHeader(byte[] fileID, int length, bool sig)
        {
            // The header is five bytes: the two file ID bytes, the type byte, then the two length
            // bytes. Only the first two bytes of fileID are used.
            byte[] fileBuffer = { fileID[0], fileID[1], 0x00, 0x00, 0x00 };

            byte p2;
            
            // Generation 2 header types are used only while the generation 2 directory is the
            // selected one. Every other directory, including none selected (0), gets the
            // generation 1 types.
            if (lCurrentDir.Equals(toLong(TachoDirectoryG2)))
            {
                p2 = (sig ? GEN2SIG : GEN2DATA);
            }
            else
            {
                p2 = (sig ? GEN1SIG : GEN1DATA);
            }
           
            
            fileBuffer[2] = p2;

            // The header stores the length as a page count and a remainder. P3 is the number of
            // whole 256-byte pages. For example, length 600 gives P3 = 2 and a remainder of
            // 600 - 512 = 88; length 256 gives P3 = 1 and a remainder of 0.
            int P3 = length / 256;
            int karkas = length - P3 * 256;

            fileBuffer[3] = (byte)P3;
            fileBuffer[4] = (byte)karkas;
            return fileBuffer;
        }

        /// <summary>
        /// Read file from card
        /// </summary>
        /// <param name="cfd"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        public bool ReadFile(CardFileDefinition cfd, out byte[] fileData)
        {
            int bytesToRead;
            byte[] readBuffer;
            MemoryStream resultBuffer;
            int fetchedBytesCounter = 0;
            int tmpLength = 0;
            fileData = new byte[0];


            DateTime ReadStart = DateTime.Now;
            // MaxLength is only the starting capacity. The stream grows if the header and
            // signature push it past that.
            resultBuffer = new MemoryStream(cfd.MaxLength);

            // Select the file
            SelectFile(cfd.FileID);

            CardReaderLog.Log();
            CardReaderLog.Log("Start Lezen van Kaartbestand " + cfd.Name);

            // The hash command is sent after the file is selected and before the read loop. The
            // signature requested after the loop depends on this step.
            if (cfd.SignatureLength != NoSig)
            {
                PerformFileHash();
            }

            // Determine how many bytes need to be read
            int totalBytes = this.ComputeLength(cfd);

            //Set the header content
            readBuffer = CreateFileHeader(cfd.FileID, totalBytes, false);

            //Write header to result buffer.
            resultBuffer.Write(readBuffer, 0, readBuffer.Length);

            bytesToRead = 0;
            tmpLength = 0;
            fetchedBytesCounter = 0;
            int currPage = 0;
            int currParam = 0;
            bytesToRead = totalBytes;

            // A TLV file first reads only its 6-byte head. The loop then replaces the remaining
            // count, so the file yields 204 bytes in total, whatever ComputeLength gave. The
            // header written above still carries the computed length.
            if (cfd.IsTLV)
            {
                bytesToRead = 6;
            }

            // Stay in loop as long as there are still bytes to be read.
            while (bytesToRead > 0)
            {
                // The reads are broken into chunks of at most iDataChunkSize bytes.
                tmpLength = bytesToRead >= this.iDataChunkSize ? this.iDataChunkSize : bytesToRead;
                // P1 and P2 of READ BINARY together form the byte offset into the file. For
                // example, after 510 bytes have been fetched, the page is 1 and the offset within
                // it is 254.
                currPage = fetchedBytesCounter / 256;
                currParam = fetchedBytesCounter - (256 * currPage);

                bool success;

                success = GetData(currPage, currParam, tmpLength, out readBuffer);

                // This runs after the first 6-byte read and before the subtraction below. 204 - 6
                // leaves 198 bytes for the following chunks.
                if (cfd.IsTLV && fetchedBytesCounter == 0)
                {
                    bytesToRead = 204;
                }


                // A failed read stops the whole download with an exception, so ReadFile never
                // returns false on a read error.
                if (!success)
                {
                    throw new Exception(VelvoVex.Language.GetText("cardreader", "cardreadfileerror",
                                                            cfd.Name, cfd.FileName, currPage.ToString(),
                                                            currParam.ToString(), tmpLength.ToString(), LastError.ToString()));
                }

                resultBuffer.Write(readBuffer, 0, readBuffer.Length);

                bytesToRead -= tmpLength;
                fetchedBytesCounter += tmpLength;
            }

            // Compute the directory signature (if needed)
            if (cfd.SignatureLength != NoSig)
            {
                // Try to get the signature
                if (ComputeDigitalSignature(cfd.SignatureLength, out readBuffer))
                {
                    // Write the header for this
                    byte[] header = CreateFileHeader(cfd.FileID, readBuffer.Length, true);
                    resultBuffer.Write(header, 0, header.Length);
                    resultBuffer.Write(readBuffer, 0, readBuffer.Length);
                }
            }

            fileData = resultBuffer.ToArray();

            TimeSpan timeSpan = DateTime.Now.Subtract(ReadStart);
            CardReaderLog.Log("Klaar. Ccard File Read Time: " + timeSpan.TotalMilliseconds.ToString());

            return true;
        }

        /// <summary>
        /// Read multiple files from the card
        /// </summary>
        /// <param name="Files"></param>
        /// <param name="cardData"></param>
        /// <returns></returns>
        public bool ReadFiles(CardFileDefinition[] Files, out byte[] cardData)
        {
            TimeSpan dummy;
            return ReadFiles(Files, out cardData, out dummy,true);
        }

        /// <summary>
        /// Read multiple files from the card
        /// </summary>
        /// <param name="Files"></param>
        /// <param name="cardData"></param>
        /// <returns></returns>
        public bool ReadFiles(CardFileDefinition[] Files, out byte[] cardData, out TimeSpan ReadTime, bool resetByteCounter = true)
        {
            cardData = new byte[0];
            ReadTime = new TimeSpan(0);
           
            // File And datagram stream 
            MemoryStream MergedFiles;

            DateTime ReadStart = DateTime.Now;
            MergedFiles = new MemoryStream();

            // Reset the iBytesRead counter. 
            if (resetByteCounter) this.iBytesRead = 0;

            foreach (CardFileDefinition cfd in Files)
            {
                CardReaderLog.Log("Current Directory: " + lCurrentDir);

                // Files whose ID starts with 0x00 are read from whatever directory is currently
                // selected. All other files require the current tachograph directory. That
                // directory is selected only when it is not already selected, which saves one APDU
                // per file.
                if (cfd.FileID[0] != 0x00 && lCurrentDir != this.toLong(CurrentTachoDirectory))
                {
                    // Select the tachograph directory
                    if (!SelectDirectory(CurrentTachoDirectory))
                    {
                        throw new Exception("Can't select Directory");
                    }
                }

                byte[] tData;

                // ReadFile returns true or throws, so the merged stream holds the file images back
                // to back, each starting with its header.
                if (ReadFile(cfd, out tData))
                {
                    MergedFiles.Write(tData, 0, tData.Length);
                }
                else
                {
                    return false;
                }
            }

            TimeSpan timeSpan = DateTime.Now.Subtract(ReadStart);
            CardReaderLog.Log("Kaart Lezen Tijd: " + timeSpan.TotalMilliseconds.ToString());
            ReadTime = timeSpan;

            cardData = MergedFiles.ToArray();
            return true;
        }

        /// <summary>
        /// Compare a byte array with the current card directory
        /// </summary>
        /// <param name="dir">byte array</param>
        /// <returns>true when equal, false when not equal</returns>
        public bool IsCurrentDirectory(byte[] dir)
        {
            if (this.lCurrentDir == this.toLong(dir))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compare a byte array with the current card file
        /// </summary>
        /// <param name="file">byte array</param>
        /// <returns>true when equal, false when not equal</returns>
        public bool IsCurrentFile(byte[] file)
        {
            if (this.lCurrentFile == this.toLong(file))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ask for filename to write download to
        /// </summary>
        ///
        public void WriteToFile(byte[] bData)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            string filter = VelvoVex.Language.GetText("cardreader", "savedialogfiles");
            filter += "|*.dd1|";
            filter += VelvoVex.Language.GetText("cardreader", "savedialogallfiles");
            filter += "|*.*";
            saveFileDialog1.Filter = filter;
            // FilterIndex is 1-based, so 2 preselects the second filter pair, the "all files"
            // entry.
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Write to the file
                WriteToFile(bData, saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Write a byte array to a file
        /// </summary>
        /// <param name="bData"></param>
        public void WriteToFile(byte[] bData, string filename)
        {
            // FileMode.Create overwrites an existing file. The file is closed only if every write
            // succeeds.
            FileStream fileStream = new FileStream(filename, FileMode.Create);
            BinaryWriter myWriter = new BinaryWriter(fileStream);

            foreach (byte writeByte in bData)
            {
                myWriter.Write(writeByte);
            }

            myWriter.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Event used to report changes to the number of bytes read
        /// </summary>
        public event EventHandler BytesReadChanged;
        protected void OnBytesReadChanged()
        {
            if (BytesReadChanged != null)
            {
                BytesReadChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Card Communication

        /// <summary>
        /// Establish the context with the Windows Smart Card Resource Manager
        /// </summary>
        /// <returns>true/false</returns>
        private bool establishContext()
        {
            uint iReturn = 0;

            CardReaderLog.Log("Opzetten van kaartlezer context");

            // An existing context is reported as a failure with uint.MaxValue, not reused.
            // ContextConnect checks for this first.
            if (this.GotContext)
            {
                this.iLastError = uint.MaxValue;
                return false;
            }

            // On success the new handle replaces hReaderContext. GotContext depends on that handle
            // being non-zero.
            iReturn = WinSCard.SCardEstablishContext(this.hReaderContext, 0, 0, ref this.hReaderContext);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardReaderLog.Log("Error: " + iReturn.ToString());
                return false;
            }

            CardReaderLog.Log("Kaartlezer context = " + this.hReaderContext.ToString());
            return true;
        }

        /// <summary>
        /// Release the context with the Windows Smart Card Resource Manager
        /// </summary>
        /// <returns>true/false</returns>
        private bool releaseContext()
        {
            uint iReturn = 0;

            CardReaderLog.Log("Vrijgeven van kaartlezer context");

            if (!this.GotContext)
            {
                this.iLastError = uint.MaxValue;
                CardReaderLog.Log("Geen kaartlezer context");
                return false;
            }

            iReturn = WinSCard.SCardReleaseContext(this.hReaderContext);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardReaderLog.Log("Error: " + iReturn.ToString());
                return false;
            }

            CardReaderLog.Log("Kaartlezer context vrijgegeven");
            // The handle is cleared only after a successful release, so a failed release still
            // counts as having a context.
            this.hReaderContext = IntPtr.Zero;
            return true;
        }

        /// <summary>
        /// Get the reader groups
        /// </summary>
        /// <param name="groups">The names of the reader groups</param>
        /// <returns>true/false</returns>
        private bool GetReaderGroups(out string[] groups)
        {
            uint iReturn = 0;
            groups = new string[0];

            if (!this.GotContext)
            {
                this.iLastError = uint.MaxValue;
                CardReaderLog.Log("Geen kaartlezer context");
                return false;
            }

            IntPtr pGroups = IntPtr.Zero;
            // SCARD_AUTOALLOCATE (uint.MaxValue) makes PC/SC allocate the list and return its
            // length in characters.
            uint groupsLength = uint.MaxValue;

            iReturn = WinSCard.SCardListReaderGroups(this.hReaderContext, ref pGroups, ref groupsLength);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardReaderLog.Log("Error: " + iReturn.ToString());
                return false;
            }

            string groupNames = Marshal.PtrToStringAuto(pGroups, (int)groupsLength);
            groups = ByteArrayToStringArray(groupNames);
            return true;
        }

        /// <summary>
        /// Get the readers of a reader group
        /// </summary>
        /// <param name="group">The reader group</param>
        /// <param name="readers">The names of the readers</param>
        /// <returns>true/false</returns>
        private bool GetReadersFromGroup(string group, out string[] readers)
        {
            uint iReturn = 0;
            IntPtr pReaders = IntPtr.Zero;
            // The same auto-allocate convention applies here, with the list filtered to the given
            // group.
            uint readersLength = uint.MaxValue;
            readers = new string[0];

            if (!this.GotContext)
            {
                this.iLastError = uint.MaxValue;
                CardListenerLog.Log("Geen kaartlezer context");
                return false;
            }

            CardListenerLog.Log("Ophalen van kaartlezers");

            iReturn = WinSCard.SCardListReaders(this.hReaderContext, group, ref pReaders, ref readersLength);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardListenerLog.Log("Error: " + iReturn.ToString());
                return false;
            }

            CardListenerLog.Log("Kaartlezers = " + pReaders.ToString());

            string readerNames = Marshal.PtrToStringAuto(pReaders, (int)readersLength);
            readers = ByteArrayToStringArray(readerNames);
            return true;
        }

        /// <summary>
        /// Disconnect from the card
        /// </summary>
        /// <returns>true/false</returns>
        private bool cardDisconnectEx()
        {
            uint iReturn = 0;

            CardReaderLog.Log("Verbreken van kaartverbinding");

            // Disconnect and reset the card
            iReturn = WinSCard.SCardDisconnect(this.hCardChannel, 1);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardReaderLog.Log("Error: " + iReturn.ToString());
                return false;
            }

            CardReaderLog.Log("Kaartverbinding verbroken");

            // The handle and selection are cleared only when the disconnect succeeds.
            this.hCardChannel = 0;
            this.lCurrentDir = 0;
            this.lCurrentFile = 0;
            return true;
        }

        /// <summary>
        /// Send a command to the card and check the status word
        /// </summary>
        /// <param name="cls">Class byte</param>
        /// <param name="ins">Instruction byte</param>
        /// <param name="p1">1st parameter</param>
        /// <param name="p2">2nd parameter</param>
        /// <param name="data">Command data (or null)</param>
        /// <param name="retLength">Expected length of the response, -1 when no length byte is sent</param>
        /// <param name="retData">The response data without the status word</param>
        /// <returns>true when the card answered 90 00</returns>
        protected bool cardTransmit(byte cls, byte ins, byte p1, byte p2, byte[] data, int retLength, out byte[] retData)
        {
            retData = new byte[0];

            CardReaderLog.Log("Begin cardTransmit");

            uint iReturn = uint.MaxValue;
            // The response buffer holds the expected data plus the two status-word bytes.
            uint receiveLength = (uint)(retLength + 2);

            SCardIORequest pci_T0;
            pci_T0.Protocol = this.cardProtocol;
            pci_T0.PciLength = 8;

            int commandLength = 5;

            // A retLength of -1 sends a four-byte command with no Le byte, and expects only the
            // two status-word bytes back.
            if (retLength == -1)
            {
                commandLength = 4;
                receiveLength = 2;
            }

            if (data != null)
            {
                commandLength += data.Length;
            }

            byte[] command = new byte[commandLength];
            byte[] response = new byte[receiveLength];

            command[0] = cls;
            command[1] = ins;
            command[2] = p1;
            command[3] = p2;

            if (data != null)
            {
                // The Lc byte is the data length cast to a byte, so the data must be at most 255
                // bytes. When data is sent, no Le byte is appended even if retLength is above 0.
                command[4] = (byte)data.Length;

                int index = 5;
                foreach (byte dataByte in data)
                {
                    command[index] = dataByte;
                    index++;
                }
            }
            else if (command.Length > 4)
            {
                // The Le byte is retLength cast to a byte. A value of 256 is sent as 0.
                command[4] = (byte)retLength;
            }

            WriteLogByte("Send: ", command);

            // send apdu
            iReturn = WinSCard.SCardTransmit(this.hCardChannel, ref pci_T0, command, (uint)command.Length, IntPtr.Zero, response, ref receiveLength);
            if (iReturn != (uint)SmartCardResponseCode.SCARD_S_SUCCESS)
            {
                this.iLastError = iReturn;
                CardReaderLog.Log("Error: " + iReturn.ToString());
                return false;
            }

            CardReaderLog.Log("Antwoord ontvangen");
            CardReaderLog.Log("Ontvangen bytes: " + receiveLength.ToString() + " van " + response.Length.ToString());

            // A reply shorter than the status word is treated as a failure, without an exception.
            if (receiveLength < 2)
            {
                return false;
            }

            byte sw1 = 0;
            byte sw2 = 0;

            if (response.Length >= 2)
            {
                // The status word is taken from the end of the bytes actually received, not from
                // the end of the buffer.
                sw1 = response[receiveLength - 2];
                sw2 = response[receiveLength - 1];
            }

            CardReaderLog.Log("Status: " + sw1.ToString("X2") + ":" + sw2.ToString("X2"));

            // The status word combines SW1 and SW2, for example 0x90 and 0x00 into 0x9000.
            int statusWord = (sw1 << 8) + sw2;

            // copy the response data without the status word
            if (response.Length > 2)
            {
                // This holds whatever the card returned before the status word. It can be shorter
                // than retLength.
                retData = new byte[receiveLength - 2];

                for (int i = 0; i < retData.Length; i++)
                {
                    retData[i] = response[i];
                }
            }
            else
            {
                retData = new byte[0];
            }

            // Any status other than 90 00 throws an exception. A false return therefore means only
            // a transport error or a reply that was too short.
            if (statusWord != 0x9000)
            {
                string status = sw1.ToString("X2") + sw2.ToString("X2");
                string commandText = cls.ToString("X2");
                commandText = commandText + ":" + ins.ToString("X2");
                commandText = commandText + ":" + p1.ToString("X2");
                commandText = commandText + ":" + p2.ToString("X2");

                throw new Exception("Kaart antwoordde met status " + status + " op commando " + commandText);
            }

            return statusWord == 0x9000;
        }

        /// <summary>
        /// Write data to the card
        /// </summary>
        /// <param name="page">The 1st parameter (P1) on the card (page from the start)</param>
        /// <param name="start">2nd parameter (P2) on the card (Starting position in the page)</param>
        /// <param name="data">The data to write</param>
        /// <returns>true/false</returns>
        protected bool writeData(int page, int start, byte[] data)
        {
            byte iPage = (byte)page;
            byte iStart = (byte)start;

            CardReaderLog.Log("Schrijven naar Kaart");

            byte[] retData;
            // This sends ISO UPDATE BINARY (0xD6) with the same page and offset addressing as
            // GetData.
            return cardTransmit((byte)SmartCardCla.ISO, 0xD6, iPage, iStart, data, 0, out retData);
        }

        #endregion

        private byte[] BytesFromLong(uint l)
        {
            // The bytes are produced big-endian. For example, 0x01020304 gives {1, 2, 3, 4}.
            return new byte[] { (byte)((l >> 24) & 0xFF), (byte)((l >> 16) & 0xFF), (byte)((l >> 8) & 0xFF), (byte)(l & 0xFF) };
        }

        private string[] ByteArrayToStringArray(string names)
        {
            ushort found = 0;
            int start;
            List<string> returnarray = new List<string>();

            start = 0;

            // The input is a PC/SC multi-string: names separated by NUL characters and ended by an
            // empty entry. Parsing stops at the first empty entry. The string must contain at
            // least one NUL, or the indexing runs past its end.
            while (names[start] != 0)
            {
                int j;

                for (j = start; names[j] != 0; j++)
                    ;

                returnarray.Add(names.Substring(start, j - start));
                found++;
                start = j + 1;
            }

            return returnarray.ToArray();
        }

        private void WriteLogByte(string logEntry, byte[] b)
        {
            string logStuff = string.Empty;

            foreach (byte nextByte in b)
            {
                logStuff += nextByte.ToString("X2");
                logStuff += ":";
            }


            CardReaderLog.Log(logEntry + logStuff);
        }

        private void WriteLogInt(string logEntry, byte[] b)
        {
            string logStuff = string.Empty;

            foreach (byte nextByte in b)
            {
                int nextValue = nextByte;
                logStuff += nextValue.ToString();
                logStuff += ":";
            }


            CardReaderLog.Log(logEntry + logStuff);
        }

        /// <summary>
        /// Convert a byte array to long
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private ulong toLong(byte[] b)
        {
            // The bytes are folded big-endian into one number, so {0x05, 0x20} becomes 0x0520 =
            // 1312. Arrays longer than 8 bytes do not fit in a ulong. The six-byte directory names
            // and two-byte file IDs do fit.
            ulong rv = 0;
            int toShift = 0;

            // A zero-length array yields 0, the same value as "nothing selected".
            for (int i = b.Length - 1; i > -1; i--)
            {
                rv += (ulong)b[i] << toShift;
                toShift += 8;
            }

            CardReaderLog.Log("ToLong: " + rv);

            return rv;
        }

        /// <summary>
        /// Calculate the number of bytes to be read for a filedefinition
        /// </summary>
        /// <param name="cfd"></param>
        /// <returns></returns>
        private int ComputeLength(CardFileDefinition cfd)
        {
            int length;

            // Grouped files multiply all three counts together. For example, 2 groups × 10 items ×
            // 5 bytes = 100 bytes. Ungrouped files add FixedSize to ItemCount × ItemSize instead.
            if (cfd.GroupCount > 0)
            {
                length = cfd.ItemCount * cfd.ItemSize * cfd.GroupCount;
            }
            else
            {
                length = cfd.FixedSize + (cfd.ItemCount * cfd.ItemSize);
            }

            // The result is capped at MaxLength.
            if (length > cfd.MaxLength)
            {
                length = cfd.MaxLength;
            }

            // Set minimum length on TLV items if item length is 0
            if (length == 0 && cfd.IsTLV)
            {
                length = cfd.MinLength;
            }

            return length;
        }

    }
}
