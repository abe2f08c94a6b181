/*
 * Wraps a serial link to a device in higher-level operations: flash file listing, download, upload
 * and delete, the download log and download dates, Wi-Fi scans, and reading and writing
 * configuration sections as typed objects. Each method sends one or more requests on serialPort
 * and then parses serialPort.ReceivedBytes, which holds the reply to the latest request, so
 * multi-step methods save ID lists before sending further requests. Long transfers raise Progress
 * events counted in 256-byte pages. GetDeviceIdentity and Version cache deviceIdentity and
 * deviceVersion, and the VU download option methods read those cached values, so those calls must
 * come first. Some operations change RequestTimeout for one request and then set it back to
 * DefaultRequestTimeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using Valnenix.System;
using Valnenix.digiDevice;
using Valnenix.Files;
using Valnenix.digiSerial.My;

namespace Valnenix.digiSerial
{
    public class Interface
    {
        /// <summary>
        /// Every method here talks to the device only through this link; its ReceivedBytes is read
        /// right after each request.
        /// </summary>
        private Valnenix.digiSerial.SerialPort serialPort;
        /// <summary>
        /// Set by GetDeviceIdentity and read by the VU download option methods.
        /// </summary>
        private DeviceIdentity deviceIdentity;
        /// <summary>
        /// Set by Version(); together with deviceIdentity it decides whether the VU download date
        /// range section is used.
        /// </summary>
        private Version deviceVersion;

        public Interface(Valnenix.digiSerial.SerialPort serialPort)
        {
            this.serialPort = serialPort;
        }

        /// <summary>
        /// Backing delegate for Progress; each raiser tests it for null first, so a transfer with
        /// no subscribers runs without events.
        /// </summary>
        private ProgressEventHandler ProgressEvent;
        /// <summary>
        /// Subscribing and unsubscribing lock on the instance, so concurrent changes to the
        /// subscriber list are serialized.
        /// </summary>
        public event ProgressEventHandler Progress
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ProgressEvent += value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ProgressEvent -= value;
            }
        }

        /// <summary>
        /// Forwards the port's buffer for the most recent reply; read it before the next request,
        /// because the loops below rely on each new request changing what it returns.
        /// </summary>
        public byte[] ReceivedBytes
        {
            get
            {
                return serialPort.ReceivedBytes;
            }
        }
        public void Acknowledge()
        {
            serialPort.Acknowledge();
        }
        public void Message(int x1, int y1, int x2, int y2, DisplayMode mode, string text)
        {
            serialPort.DebugMessage(x1, y1, x2, y2, mode, text);
        }
        /// <summary>
        /// Shortcut for the full overload with DisplayMode.Normal.
        /// </summary>
        public void Message(int x1, int y1, int x2, int y2, string text)
        {
            Message(x1, y1, x2, y2, DisplayMode.Normal, text);
        }

        public void BeginConfiguration()
        {
            serialPort.BeginConfiguration();
        }

        public void EndConfiguration()
        {
            serialPort.EndConfiguration();
        }
        public void Reboot()
        {
            serialPort.Reboot();
        }

        /// <summary>
        /// Runs a Wi-Fi scan and parses the text reply into one WiFiScan per valid line.
        /// </summary>
        public List<WiFiScan> WiFiScan()
        {
            var list = new List<WiFiScan>();

            serialPort.RequestTimeout = 600; // Request Timeout = 60s
            serialPort.WiFiScan();
            serialPort.RequestTimeout = serialPort.DefaultRequestTimeout; // Revert to Default Request Timeout 

            // Drops 4 leading and 2 trailing bytes of the reply and decodes the rest as text
            // lines.
            string scanText = ByteArray.ToOctetString(ReceivedBytes, 4, ReceivedBytes.Length - 6);
            var scanLines = Strings.Split(scanText, "\r\n");
            foreach (string data in scanLines)
            {
                // A line with fewer than five fields, or with flags that don't convert, throws and
                // is skipped; this also drops the empty string left after a trailing CRLF.
                try
                {
                    // Fields are comma separated: field 1 and field 3 become the two flags and
                    // field 4 becomes the name with its double quotes stripped, while fields 0 and
                    // 2 are ignored.
                    var fields = Strings.Split(data, ",");
                    list.Add(new WiFiScan(Conversions.ToBoolean(fields[1]),
                                          Conversions.ToBoolean(fields[3]),
                                          Strings.Replace(fields[4], "\"", ""))); // remove double quote
                }
                catch (Exception)
                {
                    // invalid data
                }
            }
            return list;
        }

        /// <summary>
        /// Lists flash files with one request for the ID list and then one entry request per ID.
        /// </summary>
        public List<DirectoryListItem> DirectoryList()
        {
            int[] fileIDs;
            int len;
            var list = new List<DirectoryListItem>();
            // Uses a short timeout for the directory request: 5, on the same scale where 600 is 60
            // s.
            serialPort.RequestTimeout = 5;
            serialPort.FlashFileDirectory();
            serialPort.RequestTimeout = serialPort.DefaultRequestTimeout; // Revert to Default Request Timeout 

            len = ReceivedBytes.Length;
            // Array.Copy widens each reply byte into an int, so every byte is one file ID (0–255).
            // Copying first keeps the IDs after FlashFileEntry changes the reply. An empty reply
            // gives an empty list.
            fileIDs = new int[len - 1 + 1];
            Array.Copy(ReceivedBytes, fileIDs, len);
            var loopTo1 = fileIDs.Length - 1;
            for (int i = 0; i <= loopTo1; i++)
            {
                serialPort.FlashFileEntry(fileIDs[i]);
                // Entry layout read from the reply: byte 0, a 24-bit value at 1, a time at 4, and
                // 56 bytes from offset 8, 64 bytes in all.
                list.Add(new DirectoryListItem(fileIDs[i],
                                                    ReceivedBytes[0],
                                                    (int)ByteArray.ToUInt24(ReceivedBytes, 1),
                                                    ByteArray.ToTimeReal(ReceivedBytes, 4),
                                                    ByteArray.Subbyte(ReceivedBytes, 8, 56)));
            }
            return list;
        }

        /// <summary>
        /// Reads the stored download date count, then fetches each record by index; a count of 0
        /// returns an empty list.
        /// </summary>
        public List<DownloadDatesItem> DownloadDates()
        {
            int count;
            var list = new List<DownloadDatesItem>();

            serialPort.DownloadDatesCount();
            // The count is the 16-bit value at the start of the reply.
            count = ByteArray.ToUInt16(ReceivedBytes, 0);

            var loopTo = count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                serialPort.DownloadDatesRead(i);
                // Each record holds a 14-byte text field followed by a time value at offset 14.
                list.Add(new DownloadDatesItem(i, ByteArray.ToOctetString(ReceivedBytes, 0, 14), ByteArray.ToTimeReal(ReceivedBytes, 14)));
            }
            return list;
        }

        /// <summary>
        /// Pages through the download log and stops when the device returns an empty reply.
        /// </summary>
        public List<DownloadLogItem> DownloadLog()
        {
            int offset;
            int size;
            var list = new List<DownloadLogItem>();

            offset = 0;
            while (true)
            {
                int item = 0;
                // offset starts at 0 and grows by 8 after each non-empty reply.
                serialPort.DownloadLogDirectory(offset);
                size = ReceivedBytes.Length;
                if (size == 0)
                    break;
                // Walks the reply in 32-byte records until item equals the reply length; for
                // example, a 96-byte reply yields records at 0, 32 and 64. The loop expects the
                // length to be a multiple of 32.
                do
                {
                    byte[] record = ByteArray.Subbyte(ReceivedBytes, item, 32);
                    // Record layout: byte 0, a 24-bit value at 1, a time at 4, and the remaining
                    // 24 bytes from offset 8.
                    list.Add(new DownloadLogItem(record[0],
                                                        (int)ByteArray.ToUInt24(record, 1),
                                                        ByteArray.ToTimeReal(record, 4),
                                                        ByteArray.Subbyte(record, 8, 24)));
                    item += 32;
                }
                while (item != size);
                offset += 8;
            }
            return list;
        }

        public void ClearDownloadLog()
        {
            serialPort.ClearDownloadLog();
        }

        public void DownloadDatesAdd(string registration, DateTime downloadDate)
        {
            serialPort.DownloadDatesAdd(registration, downloadDate);
        }

        public void DownloadDatesClear()
        {
            serialPort.DownloadDatesClear();
        }

        public void DeleteFile(int fileID)
        {
            serialPort.RequestTimeout = 600; // Request Timeout = 60s
            serialPort.FlashFileDelete(fileID);
            serialPort.RequestTimeout = serialPort.DefaultRequestTimeout; // Revert to Default Request Timeout 
        }

        public void DeleteAllFiles()
        {
            serialPort.RequestTimeout = 600; // Request Timeout = 60s
            serialPort.FlashFileDeleteAll();
            serialPort.RequestTimeout = serialPort.DefaultRequestTimeout; // Revert to Default Request Timeout 
        }

        /// <summary>
        /// Downloads the first size bytes of a flash file to filename, page by page over the file's
        /// block list, and reports progress in pages.
        /// </summary>
        public void DownloadFile(int file, int size, string filename)
        {
            int[] blocks;
            int len;
            int current = 0;
            // Progress total in 256-byte pages, at least 1, so a file under 256 bytes still
            // reports a nonzero total.
            int total = Math.Max(size / 256, 1);

            if (ProgressEvent is object)
                ProgressEvent(this, new ProgressEventArgs(current, total, 0));
            serialPort.FlashFileBlocks(file);
            len = ReceivedBytes.Length;
            // Block IDs are widened one per byte, as in DirectoryList, and are kept before the
            // page reads change the reply.
            blocks = new int[len - 1 + 1];
            Array.Copy(ReceivedBytes, blocks, len);
            // Data is written to download.bin in a per-product temp folder; the folder is deleted
            // and recreated first so nothing from an earlier run remains.
            string tmp = Path.Combine(Path.GetTempPath(), MyProject.Application.Info.ProductName);
            string tmpFile = Path.Combine(tmp, "download.bin");
            if (Directory.Exists(tmp))
                Directory.Delete(tmp, true);
            Directory.CreateDirectory(tmp);
            {
                var writer = new BinaryWriter(File.Open(tmpFile, FileMode.Create, FileAccess.Write, FileShare.None));
                try
                {
                    int idxBlock = 0;
                    int idxBytes = 0;
                    // Besides the size check, the loop also ends after the last page of the last
                    // block.
                    do
                    {
                        serialPort.FlashFileRead(blocks[idxBlock], idxBytes);
                        // Stops once this page would end past size. With 256-byte pages and size
                        // 600, pages 0 and 1 are written whole and page 2 adds 600 % 256 = 88
                        // bytes. When size is a multiple of 256, the final page read adds 0 bytes.
                        if (idxBlock * Memory.BlockSize + (idxBytes + 1) * Memory.PageSize > size)
                        {
                            writer.Write(serialPort.ReceivedBytes, 0, size % 256);
                            break;
                        }
                        writer.Write(serialPort.ReceivedBytes);
                        idxBytes += 1;
                        // A block holds 256 pages; after its last page, reading moves on to the
                        // next block ID.
                        if (idxBytes == 256)
                        {
                            idxBytes = 0;
                            idxBlock += 1;
                        }
                        // The reported value is the number of pages written so far across all
                        // blocks.
                        if (ProgressEvent is object)
                            ProgressEvent(this, new ProgressEventArgs(current, total, idxBytes + idxBlock * 256));
                    }
                    while (idxBlock != blocks.Length);
                    writer.Close();
                }
                finally
                {
                    if (writer is object)
                        ((IDisposable)writer).Dispose();
                }
            }
            // The destination is overwritten only after the whole download has reached the temp
            // file, so an exception partway through leaves any existing file at filename
            // unchanged.
            File.Copy(tmpFile, filename, true);
            File.Delete(tmpFile);
        }

        /// <summary>
        /// Same page walk as the file overload, but it collects the bytes in memory.
        /// </summary>
        public void DownloadFile(int file, int size, ref byte[] data)
        {
            int len;
            int[] blocks;
            var bytes = new ByteArray(0);
            int current = 0;
            int total = Math.Max(size / 256, 1);

            if (ProgressEvent is object)
                ProgressEvent(this, new ProgressEventArgs(current, total, 0));
            serialPort.FlashFileBlocks(file);
            len = ReceivedBytes.Length;
            blocks = new int[len - 1 + 1];
            Array.Copy(ReceivedBytes, blocks, len);
            int idxBlock = 0;
            int idxBytes = 0;
            do
            {
                serialPort.FlashFileRead(blocks[idxBlock], idxBytes);
                if (idxBlock * Memory.BlockSize + (idxBytes + 1) * Memory.PageSize > size)
                {
                    bytes.Append(serialPort.ReceivedBytes, size % 256);
                    break;
                }
                bytes.Append(serialPort.ReceivedBytes);
                idxBytes += 1;
                if (idxBytes == 256)
                {
                    idxBytes = 0;
                    idxBlock += 1;
                }
                if (ProgressEvent is object)
                    ProgressEvent(this, new ProgressEventArgs(current, total, idxBytes + idxBlock * 256));
            }
            while (idxBlock != blocks.Length);
            // data is assigned only after all pages are read, so on an exception the caller's
            // array stays as it was.
            data = bytes.ToBytes();
        }

        /// <summary>
        /// Downloads the analysis part of a file, whose length comes from its first page.
        /// </summary>
        public void DownloadAnalysis(int file, string filename)
        {
            int current = 0;
            int total = 128;

            if (ProgressEvent is object)
                ProgressEvent(this, new ProgressEventArgs(current, total, 0));
            string tmp = Path.Combine(Path.GetTempPath(), MyProject.Application.Info.ProductName);
            string tmpFile = Path.Combine(tmp, "download.bin");
            if (Directory.Exists(tmp))
                Directory.Delete(tmp, true);
            Directory.CreateDirectory(tmp);
            {
                var writer = new BinaryWriter(File.Open(tmpFile, FileMode.Create, FileAccess.Write, FileShare.None));
                try
                {
                    int idxBytes = 0;
                    // The first page is read from Memory.AnalysisFilePageOffset, and its byte 3
                    // sets the length in 128-byte units.
                    serialPort.FlashFileRead(file, Memory.AnalysisFilePageOffset + idxBytes);
                    int idxOffset = ReceivedBytes[3];
                    // Length is (byte + 1) × 128; for example, byte 2 gives 384 bytes, written as
                    // one full 256-byte page plus 128 bytes of the second.
                    int length = (idxOffset + 1) * 128;
                    // Total in 256-byte pages, computed now that the length is known; byte 2 gives
                    // total 1.
                    total = (idxOffset + 1) / 2;
                    if (ProgressEvent is object)
                        ProgressEvent(this, new ProgressEventArgs(current, total, 0));
                    while (true)
                    {
                        // On the partial last page, only length % 256 bytes are written and the
                        // loop ends.
                        if ((idxBytes + 1) * 256 > length)
                        {
                            writer.Write(serialPort.ReceivedBytes, 0, length % 256);
                            break;
                        }
                        writer.Write(serialPort.ReceivedBytes);
                        idxBytes += 1;
                        if (ProgressEvent is object)
                            ProgressEvent(this, new ProgressEventArgs(current, total, idxBytes));
                        // The loop also ends after (byte + 2) / 2 full pages. For example, byte 3
                        // gives length 512, which ends here after two full pages with no partial
                        // page.
                        if (idxBytes == (idxOffset + 2) / 2)
                            break;
                        // The next page is requested only when more data is needed, so the reply
                        // checked at the top of the loop is always the current page.
                        serialPort.FlashFileRead(file, Memory.AnalysisFilePageOffset + idxBytes);
                    }
                    writer.Close();
                }
                finally
                {
                    if (writer is object)
                        ((IDisposable)writer).Dispose();
                }
            }
            File.Copy(tmpFile, filename, true);
            File.Delete(tmpFile);
        }

        /// <summary>
        /// Uploads without a serial number, so the firmware checks run with an empty string.
        /// </summary>
        public int UploadFile(string filename)
        {
            return UploadFile(filename, "");
        }

        /// <summary>
        /// Uploads a file to flash and returns its first block ID, which identifies the new file.
        /// </summary>
        public int UploadFile(string filename, string serialNumber)
        {
            int block;
            int[] blocks;
            int len;
            int current;
            int total;
            long freeBytes;

            // The file is classified first, and only firmware gets extra checks before anything is
            // sent.
            var tachoFile = new TachographFile(filename);
            var type = tachoFile.Type;
            if (type == Types.Firmware)
            {
                var firmware = tachoFile.Firmware;
                if (!firmware.IsChecksumCorrect())
                    throw new FirmwareFileException(My.Resources.Resources.FirmwareFileNotRecognised);
                // A firmware image the device can't take as an upgrade may still be stored as
                // portable firmware; otherwise the upload is refused before any flash space is
                // allocated.
                if (!firmware.IsUpgradeAllowed(serialNumber))
                {
                    if (firmware.IsPortableAllowed(serialNumber))
                    {
                        type = Types.FirmwarePortable;
                    }
                    else
                    {
                        throw new FirmwareFileException(My.Resources.Resources.FirmwareFileDeviceMismatch);
                    }
                }
            }
            // Holds the free block count from FreeBlocks(), which the checks below compare with
            // block counts.
            freeBytes = FreeBlocks();
            using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Blocks needed is length / BlockSize + 1, so a file exactly one block long counts
                // as two. This is checked against the per-file limit first, then against free
                // space.
                if (stream.Length / Memory.BlockSize + 1 > Memory.MaxBlocksPerFile)
                    throw new FileSizeExceededException();
                if (stream.Length / Memory.BlockSize + 1 > freeBytes)
                    throw new MemoryFullException((int)freeBytes, (int)stream.Length);
                // The device allocates the file and replies with its block IDs, one per byte;
                // blocks[0] becomes the returned ID.
                serialPort.FlashFileCreate(filename);
                len = ReceivedBytes.Length;
                blocks = new int[len - 1 + 1];
                Array.Copy(ReceivedBytes, blocks, len);
                block = blocks[0];
                current = 0;
                // Progress total is the number of 256-byte chunks plus one.
                total = (int)(stream.Length / 256 + 1);
                if (ProgressEvent is object)
                    ProgressEvent(this, new ProgressEventArgs(current, total, 0));
                {
                    var reader = new BinaryReader(stream);
                    {
                        int idxBlock = 0;
                        int idxBytes = 0;
                        while (true)
                        {
                            var bytes = new byte[256];
                            // Reads up to 256 bytes; a result of 0 means end of file.
                            int readBytes = reader.Read(bytes, 0, 256);
                            if (readBytes == 0)
                                break;
                            // Trims the buffer to the bytes actually read, so a 600-byte file is
                            // sent as chunks of 256, 256 and 88.
                            bytes = (byte[])Utils.CopyArray(bytes, new byte[readBytes - 1 + 1]);
                            // Each chunk goes to page idxBytes of the current block; 256 pages
                            // fill a block before moving to the next ID.
                            serialPort.FlashFilePut(blocks[idxBlock], idxBytes, bytes);
                            idxBytes += 1;
                            if (idxBytes == 256)
                            {
                                idxBytes = 0;
                                idxBlock += 1;
                            }
                            if (ProgressEvent is object)
                                ProgressEvent(this, new ProgressEventArgs(current, total, idxBytes + idxBlock * 256));
                        }
                        reader.Close();
                    }
                }
            }
            // The type, FirmwarePortable if chosen above, is set only after all data has been
            // written.
            serialPort.FlashFileType(block, type);
            return block;
        }

        public void Backup()
        {
            serialPort.RequestTimeout = 10; // Request Timeout = 1s
            serialPort.Backup();
            serialPort.RequestTimeout = serialPort.DefaultRequestTimeout; // Revert to Default Request Timeout 
        }
        /// <summary>
        /// Restores from a flash file only if its directory entry marks it as firmware.
        /// </summary>
        public void Restore(int fileID)
        {
            serialPort.FlashFileEntry(fileID); // Is this an actual firmware file?
            // The low 4 bits of entry byte 0 are compared with the firmware file type.
            if ((ReceivedBytes[0] & 0xF) == (int)Files.Types.Firmware)
            {
                serialPort.Restore(fileID);
            }
            else
            {
                throw new FirmwareFileException(My.Resources.Resources.FirmwareFileNotRecognised);
            }
        }
        public void FileStatus(int fileID, Status status)
        {
            serialPort.FlashFileStatus(fileID, status);
        }
        /// <summary>
        /// The free block count is the signed 16-bit value at the start of the reply.
        /// </summary>
        public int FreeBlocks()
        {
            serialPort.FlashFreeBlocks();
            return ByteArray.ToInt16(ReceivedBytes, 0);
        }
        // VU Download Options
        public VUDownloadOptions GetVUDownloadOptions()
        {
            // Reads the four VU option sections in turn and stores each reply before the next
            // read.
            var objVUDLOpt = new VUDownloadOptions();
            serialPort.ConfigRead(Config.Sections.VULatest);
            objVUDLOpt.LatestBytes = serialPort.ReceivedBytes;
            serialPort.ConfigRead(Config.Sections.VUAll);
            objVUDLOpt.AllBytes = serialPort.ReceivedBytes;
            serialPort.ConfigRead(Config.Sections.VUCustom);
            objVUDLOpt.CustomBytes = serialPort.ReceivedBytes;
            serialPort.ConfigRead(Config.Sections.VUTechnical);
            objVUDLOpt.Technical = serialPort.ReceivedBytes;

            // GetDeviceIdentity must have run first, and for a digivu Version too. The date range
            // section is read only on a digivu newer than 2.4. A two-byte version reply of 2,4
            // becomes 2.4.83, which compares greater than 2.4 because that value has no build
            // number, so it qualifies.
            if (deviceIdentity.DeviceType == DeviceTypes.digivu && deviceVersion > new Version(2, 4))
            {
                serialPort.ConfigRead(Config.Sections.VUDownloadDateRange);
                objVUDLOpt.DownloadDateRangeBytes = serialPort.ReceivedBytes;
            }
            return objVUDLOpt;
        }
        public void SetVUDownloadOptions(VUDownloadOptions opt)
        {
            serialPort.ConfigWrite(Config.Sections.VULatest, opt.LatestBytes);
            serialPort.ConfigWrite(Config.Sections.VUAll, opt.AllBytes);
            serialPort.ConfigWrite(Config.Sections.VUCustom, opt.CustomBytes);
            serialPort.ConfigWrite(Config.Sections.VUTechnical, opt.Technical);
            // Uses the same device and version gate as GetVUDownloadOptions, so the date range
            // bytes are not written on other devices.
            if (deviceIdentity.DeviceType == DeviceTypes.digivu && deviceVersion > new Version(2, 4))
            {
                serialPort.ConfigWrite(Config.Sections.VUDownloadDateRange, opt.DownloadDateRangeBytes);
            }
        }

        // Device Identity (Read Only)
        public DeviceIdentity GetDeviceIdentity()
        {
            // Also caches the identity for the VU download option methods.
            serialPort.ConfigRead(Config.Sections.DeviceIdentity);
            deviceIdentity = new DeviceIdentity(serialPort.ReceivedBytes);
            return deviceIdentity;
        }

        // Device Status
        public byte[] GetDeviceStatus()
        {
            serialPort.ConfigRead(Config.Sections.DeviceStatus);
            return serialPort.ReceivedBytes;
        }

        // Device Network
        public DeviceNetwork GetDeviceNetwork()
        {
            serialPort.ConfigRead(Config.Sections.DeviceNetwork);
            return new DeviceNetwork(serialPort.ReceivedBytes);
        }
        /// <summary>
        /// Indexed overloads read one slot of an indexed section; the plain overloads read the
        /// single fixed section.
        /// </summary>
        public DeviceNetwork GetDeviceNetwork(int index)
        {
            serialPort.ConfigRead(Config.IndexedSections.Network, index);
            return new DeviceNetwork(serialPort.ReceivedBytes);
        }
        public void SetDeviceNetwork(DeviceNetwork opt)
        {
            serialPort.ConfigWrite(Config.Sections.DeviceNetwork, opt.ToBytes);
        }
        public void SetDeviceNetwork(DeviceNetwork opt, int index)
        {
            serialPort.ConfigWrite(Config.IndexedSections.Network, index, opt.ToBytes);
        }

        // Modem
        public Modem GetModem()
        {
            serialPort.ConfigRead(Config.Sections.Modem);
            return new Modem(serialPort.ReceivedBytes);
        }
        public void SetModem(Modem opt)
        {
            serialPort.ConfigWrite(Config.Sections.Modem, opt.ToBytes);
        }

        // Modem Network Info
        public ModemNetworkInfo GetModemNetworkInfo()
        {
            serialPort.ConfigRead(Config.Sections.ModemNetworkInfo);
            return new ModemNetworkInfo(serialPort.ReceivedBytes);
        }

        // Modem Networks
        public ModemNetworks GetModemNetworks()
        {
            // Reads twelve slots, ModemNetwork1 through ModemNetwork1 + 11, relying on those
            // section values being consecutive.
            var list = new ModemNetworks();
            int count = 0;
            do
            {
                serialPort.ConfigRead(Config.Sections.ModemNetwork1 + count);
                var obj = new ModemNetwork(serialPort.ReceivedBytes);
                list.Add(obj);
                count += 1;
            }
            while (count <= 11);
            return list;
        }
        /// <summary>
        /// Writes the list into the slots in order, then overwrites every later slot up to index 11
        /// with a new ByteArray(96). For example, three items fill slots 0–2 and overwrite 3–11, so
        /// entries from an earlier, longer list don't remain.
        /// </summary>
        public void SetModemNetworks(ModemNetworks list)
        {
            int count = 0;
            foreach (var item in list)
            {
                serialPort.ConfigWrite(Config.Sections.ModemNetwork1 + count, item.ToBytes());
                count += 1;
            }
            while (count <= 11)
            {
                serialPort.ConfigWrite(Config.Sections.ModemNetwork1 + count, new ByteArray(96).ToBytes());
                count += 1;
            }
        }

        // Modem Network (Single)
        public ModemNetwork GetModemNetwork()
        {
            serialPort.ConfigRead(Config.Sections.ModemNetworks);
            return new ModemNetwork(serialPort.ReceivedBytes);
        }
        public void SetModemNetwork(ModemNetwork opt)
        {
            serialPort.ConfigWrite(Config.Sections.ModemNetworks, opt.ToBytes());
        }

        // Servers
        public Server GetServer()
        {
            serialPort.ConfigRead(Config.Sections.Server);
            return new Server(serialPort.ReceivedBytes);
        }
        public Server GetServer(int index)
        {
            serialPort.ConfigRead(Config.IndexedSections.Server, index);
            return new Server(serialPort.ReceivedBytes);
        }
        public void SetServer(Server opt)
        {
            serialPort.ConfigWrite(Config.Sections.Server, opt.ToBytes);
        }
        public void SetServer(Server opt, int index)
        {
            serialPort.ConfigWrite(Config.IndexedSections.Server, index, opt.ToBytes);
        }

        // WiFi
        public WiFi GetWiFi(int index)
        {
            serialPort.ConfigRead(Config.IndexedSections.WiFi, index);
            return new WiFi(serialPort.ReceivedBytes);
        }
        public void SetWiFi(WiFi opt, int index)
        {
            serialPort.ConfigWrite(Config.IndexedSections.WiFi, index, opt.ToBytes);
        }

        // Proxy
        public Proxy GetProxy()
        {
            serialPort.ConfigRead(Config.Sections.Proxy);
            return new Proxy(serialPort.ReceivedBytes);
        }
        public Proxy GetProxy(int index)
        {
            serialPort.ConfigRead(Config.IndexedSections.Proxy, index);
            return new Proxy(serialPort.ReceivedBytes);
        }
        public void SetProxy(Proxy opt)
        {
            serialPort.ConfigWrite(Config.Sections.Proxy, opt.ToBytes);
        }
        public void SetProxy(Proxy opt, int index)
        {
            serialPort.ConfigWrite(Config.IndexedSections.Proxy, index, opt.ToBytes);
        }

        // Status
        public byte[] GetCurrentStatus()
        {
            serialPort.CurrentStatus();
            return serialPort.ReceivedBytes;
        }

        /// <summary>
        /// Naming conventions and time zones come from dedicated requests rather than ConfigRead.
        /// </summary>
        public Valnenix.digiSerial.NamingConventions GetNamingConventions()
        {
            serialPort.ConfigNamingConventions();
            return new NamingConventions(ReceivedBytes);
        }

        public Valnenix.digiSerial.TimeZones GetTimeZones()
        {
            serialPort.ConfigTimeZones();
            return new TimeZones(ReceivedBytes);
        }

        public Valnenix.digiSerial.SystemOptions GetSystemOptions()
        {
            serialPort.ConfigRead(Config.Sections.SystemOptions);
            return new SystemOptions(serialPort.ReceivedBytes);
        }
        public void SetSystemOptions(Valnenix.digiSerial.SystemOptions opt)
        {
            serialPort.ConfigWrite(Config.Sections.SystemOptions, opt.ToBytes);
        }

        /// <summary>
        /// Reads the firmware version and caches it for the VU download option checks. A two-byte
        /// reply gets build 83; a longer reply takes its third byte as the build.
        /// </summary>
        public Version Version()
        {
            serialPort.Version();
            if (ReceivedBytes.Length == 2)
                deviceVersion = new Version(ReceivedBytes[0], ReceivedBytes[1], 83);
            else
                deviceVersion = new Version(ReceivedBytes[0], ReceivedBytes[1], ReceivedBytes[2]);
            return deviceVersion;
        }
    }
}
