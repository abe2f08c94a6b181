/*
 * Drives a framed request and reply protocol over a serial port, in which every command is sent
 * and then blocks until the device acknowledges it. Each command method builds its argument bytes
 * and calls Send, which frames the packet, clears pending input, writes it and calls
 * WaitForResponse. That method, ReadResponse, ProcessReceived and ReceiveAcknowledge then read one
 * reply packet, verify it and reduce _received to the reply's data bytes, which callers read
 * afterwards through ReceivedBytes. Failures surface as exceptions rather than return values, and
 * the waiting loops pump Windows Forms messages so a UI stays responsive and can call Cancel.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using Valnenix.Files;
using Valnenix.System;
using Valnenix.digiDevice;

namespace Valnenix.digiSerial
{
    public class SerialPort
    {

        /// <summary>
        /// Start-of-packet marker; LocateHeader compares received bytes against the same 0x55
        /// value.
        /// </summary>
        private const byte header = 0x55;
        /// <summary>
        /// Offsets within a packet: header at 0, instruction at 1, a two-byte length at 2 and 3,
        /// data from 4, and one checksum byte after the data.
        /// </summary>
        private enum PacketBytePosition : int
        {
            Header = 0,
            Instruction = 1,
            Length = 2,
            Data = 4
        }

        private global::System.IO.Ports.SerialPort _serialPort;
        /// <summary>
        /// Set by ReceiveAcknowledge when the reply is OK or battery-low, and cleared at the start
        /// of each wait.
        /// </summary>
        private bool _receiveAcknowledge;
        /// <summary>
        /// Receive buffer: 1024 bytes while a reply is read, then trimmed to the whole packet, and
        /// finally to the reply's data bytes only.
        /// </summary>
        private byte[] _received;
        /// <summary>
        /// Request timeouts are in seconds, because WaitForResponse adds RequestTimeout to the
        /// current time as a number of seconds.
        /// </summary>
        private int _defaultRequestTimeout;
        private int _requestTimeout;
        /// <summary>
        /// Deadline for the whole reply, set once per command. Every read loop checks it, so the
        /// full packet must arrive within RequestTimeout seconds.
        /// </summary>
        private global::System.DateTime _timeout;
        /// <summary>
        /// Index in _received where the next incoming byte is stored.
        /// </summary>
        private int _insertPos;
        
        /// <summary>
        /// Raised when the device replies with the battery-low acknowledge; the command still
        /// counts as acknowledged.
        /// </summary>
        public event EventHandler BatteryLow;
        /// <summary>
        /// DataReceived and DataSent carry each packet as space-separated hex. DataReceived is
        /// raised before the checksum is tested.
        /// </summary>
        public event DataEventHandler DataReceived;
        public event DataEventHandler DataSent;
        /// <summary>
        /// Static, so Cancel affects whichever instance is waiting. Each new wait clears it, so a
        /// Cancel made before a command starts has no effect.
        /// </summary>
        private static bool _cancel = false;

        #region "Construct"
        public SerialPort()
        {
            // Assigning through the property attaches the error handler to the new port.
            serialPort = new global::System.IO.Ports.SerialPort();
            _defaultRequestTimeout = 1;
            _requestTimeout = _defaultRequestTimeout;
        }
        #endregion

        #region "Properties"
        private global::System.IO.Ports.SerialPort serialPort
        {
            //use synclocks to prevent simultaneous access from other events
            [DebuggerNonUserCode]
            get // Class property implementation
            {
                return _serialPort;
            }
            // Synchronized locks this instance while the handler is moved from the old port to the
            // new one.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                // Unsubscribing from the old port first keeps a replaced port from calling back
                // into this object.
                if (_serialPort != null)
                {
                    _serialPort.ErrorReceived -= serialPort_ErrorReceived; // Remove handler for old serial port
                }
                _serialPort = value;
                if (_serialPort != null)
                {
                    _serialPort.ErrorReceived += serialPort_ErrorReceived; // Add handler for new serial port
                }
            }
        }

        /// <summary>
        /// Asks the current wait to stop; the next pass of any wait loop then throws
        /// CancelledException.
        /// </summary>
        public static void Cancel()
        {
            _cancel = true;
        }

        internal int DefaultRequestTimeout
        {
            get
            {
                return _defaultRequestTimeout;
            }
        }

        /// <summary>
        /// Read by WaitForResponse at the start of every command, so a change applies from the next
        /// command on.
        /// </summary>
        internal int RequestTimeout
        {
            get
            {
                return _requestTimeout;
            }
            set
            {
                _requestTimeout = value;
            }
        }

        /// <summary>
        /// After a successful command this holds only the reply's data bytes, or an empty array
        /// when the reply carried none.
        /// </summary>
        internal byte[] ReceivedBytes
        {
            get
            {
                return _received;
            }
        }
        #endregion

        #region "Serial port"
        /// <summary>
        /// Opens the named port at 115200 baud; ChangeBaudRate can move it to another rate
        /// afterwards.
        /// </summary>
        public bool Connect(string portName)
        {
            return Connect(portName, 115200);
        }

        private bool Connect(string portName, int baudRate)
        {
            // Closing first lets this reopen a port that is already open, as happens after a baud
            // rate change. Errors from that close are ignored.
            global::System.IO.Ports.SerialPort port = serialPort;

            try
            {
                port.Close();
            }
            catch (Exception ex)
            {
            }
            try
            {
                port.PortName = portName;
                port.BaudRate = baudRate;
                // 8 data bits, one stop bit and no parity, with DTR raised and RTS held low.
                port.DataBits = 8;
                port.StopBits = global::System.IO.Ports.StopBits.One;
                port.Parity = global::System.IO.Ports.Parity.None;
                port.DtrEnable = true;
                port.RtsEnable = false;
                port.WriteTimeout = 500; // port writes should not block for longer than this
                port.Open();
            }
            catch (Exception ex)
            {
                // Any failure to configure or open is wrapped in one exception type, which
                // ChangeBaudRate uses to tell a reconnect failure apart from other errors.
                throw new ConnectFailureException(ex);
            }
            port = null;
            return true;
        }

        /// <summary>
        /// Closes the port and ignores any error from doing so.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                serialPort.Close();
            }
            catch (Exception ex)
            {
                
            }
        }
        #endregion

        #region "Low-level DSP"
        /// <summary>
        /// Each command method below sends one packet and returns only once the reply is
        /// acknowledged; any reply data is then in ReceivedBytes.
        /// </summary>
        internal void DownloadLogDirectory(int block)
        {
            byte[] data = { (byte)block };
            Send((byte)(Instructions.DownloadLog.Read), data);
        }

        internal void ClearDownloadLog()
        {
            Send((byte)(Instructions.DownloadLog.Clear));
        }

        internal void DownloadDatesClear()
        {
            Send((byte)(Instructions.DownloadDates.Clear));
        }

        internal void DownloadDatesCount()
        {
            Send((byte)(Instructions.DownloadDates.Count));
        }

        /// <summary>
        /// Builds an 18-byte record, with the registration written from offset 0 and the download
        /// date from offset 14. Date drops the time of day.
        /// </summary>
        internal void DownloadDatesAdd(string registration, global::System.DateTime downloaddate)
        {
            ByteArray data = new ByteArray(18);
            data.SetRange(0, ByteArray.FromOctetString(registration));
            data.SetRange(14, ByteArray.FromTimeReal((Valnenix.System.TimeReal)(downloaddate.Date)));
            Send((byte)(Instructions.DownloadDates.Add), data.ToBytes());
        }

        internal void DownloadDatesRead(int id)
        {
            // Convert.ToUInt16 throws OverflowException for ids below 0 or above 65535, before
            // anything is sent.
            Send((byte)(Instructions.DownloadDates.Read), ByteArray.FromUInt16(global::System.Convert.ToUInt16(id)));
        }

        /// <summary>
        /// Sends the Ask instruction as a bare round trip that succeeds only if the device
        /// acknowledges it.
        /// </summary>
        internal void Acknowledge()
        {
            Send((byte)(Instructions.Acknowledge.Ask));
        }

        internal void ConfigRead(Config.Sections section)
        {
            byte[] data = { (byte)section };
            Send((byte)(Instructions.Config.Read), data);
        }

        /// <summary>
        /// Indexed sections carry the item index as a second byte after the section number.
        /// </summary>
        internal void ConfigRead(Config.IndexedSections section, int index)
        {
            byte[] data = { (byte)section, (byte)(index) };
            Send((byte)(Instructions.Config.Read), data);
        }

        internal void ConfigWrite(Config.Sections section, byte[] data)
        {
            // Written data follows the section byte, in the same layout that ConfigRead uses.
            Send((byte)(Instructions.Config.Write), ByteArray.Concat(new byte[] { (byte)section }, data));
        }

        internal void ConfigWrite(Config.IndexedSections section, int index, byte[] data)
        {
            Send((byte)(Instructions.Config.Write), ByteArray.Concat(new byte[] { (byte)section, (byte)(index) }, data));
        }

        internal void ConfigTimeZones()
        {
            Send((byte)(Instructions.Config.TimeZones));
        }

        internal void ConfigNamingConventions()
        {
            Send((byte)(Instructions.FlashFile.NameFormat));
        }

        /// <summary>
        /// Sends the divisor for the new rate, reopens the port at that rate and pings the device
        /// to confirm both ends agree. Returns false when the device does not recognise the baud
        /// change command.
        /// </summary>
        public bool ChangeBaudRate(int baudRate)
        {
            try
            {
                // The divisor is 8,000,000 / baudRate - 1, rounded. For 115200 that is 69.44 - 1 =
                // 68.44, sent as 68; for 9600 it is 833.33 - 1 = 832.33, sent as 832. Rates below
                // 123 overflow UInt16 and end up in the general catch.
                Send((byte)(Instructions.Device.BaudChange), ByteArray.FromUInt16(Convert.ToUInt16(Math.Round((8000000.0 / baudRate) - 1))));
                // The device's acknowledge to the change arrives at the old rate inside Send, so
                // the port is reopened only after that.
                Connect(serialPort.PortName, baudRate);
                // A ping that times out or fails at the new rate lands in the general catch and is
                // reported as a baud rate change failure.
                Acknowledge();
                return true;
            }
            catch (CommandNotRecognisedException ex0)
            {  
            }
            catch (ConnectFailureException ex2)
            {   
                throw new DigiSerialException(digiSerial.My.Resources.Resources.BaudRateChangeFailure, ex2);
            }
            catch (Exception ex)
            {
                throw new DigiSerialException(digiSerial.My.Resources.Resources.BaudRateChangeFailure);
            }
            return false;
        }

        /// <summary>
        /// Five bytes of rectangle corners and display mode come first, then the text encoded as
        /// ISO-8859-1 with a trailing NUL. Characters outside that set become the encoding's
        /// replacement character.
        /// </summary>
        internal void DebugMessage(int x1, int y1, int x2, int y2, DisplayMode mode, string message)
        {
            Encoding enc = Encoding.GetEncoding("iso-8859-1");
            byte[] data = { (byte)(x1), (byte)(y1), (byte)(x2), (byte)(y2), (byte)(mode) };
            Send((byte)(Instructions.Device.Message), ByteArray.Concat(data, enc.GetBytes(message + "\0")));
        }

        internal void BeginConfiguration()
        {
            Send((byte)(Instructions.Device.BeginConfiguration));
        }

        internal void EndConfiguration()
        {
            Send((byte)(Instructions.Device.EndConfiguration));
        }

        internal void Reboot()
        {
            Send((byte)(Instructions.Device.Reboot));
        }

        internal void Version()
        {
            Send((byte)(Instructions.Device.Version));
        }

        /// <summary>
        /// Writes a fixed text line straight to the port instead of a framed packet, and waits for
        /// no reply.
        /// </summary>
        internal void reserved()
        {
            serialPort.WriteLine("86TC|DSP|208|000D87");
        }

        internal void WiFiScan()
        {
            Send((byte)(Instructions.Device.WiFiScan));
        }

        internal void CurrentStatus()
        {
            Send((byte)(Instructions.Device.CurrentStatus));
        }

        /// <summary>
        /// The file type byte is 0x10 for VU and VU download files and 0x30 for every other type.
        /// It is followed by a three-byte file length and the file's device header.
        /// </summary>
        internal void FlashFileCreate(string filename)
        {
            TachographFile f = new TachographFile(filename);
            byte[] type;

            switch (f.Type)
            {
                case Files.Types.VU:
                case Files.Types.VUDownload:
                    type = new byte[] { 0x10 };
                    break;
                default:
                    type = new byte[] { 0x30 };
                    break;
            }

            byte[] length = ByteArray.FromUInt24((uint)f.Length);
            // This local header holds the file's own header bytes and hides the packet header
            // constant within this method.
            byte[] header = f.GetDeviceFileHeader();

            Send((byte)(Instructions.FlashFile.Create), ByteArray.Concat(type, length, header));
        }

        /// <summary>
        /// Block and page each go as one byte, ahead of the page data.
        /// </summary>
        internal void FlashFilePut(int block, int page, byte[] data)
        {
            byte[] location = { (byte)block, (byte)page };
            Send((byte)(Instructions.FlashFile.Put), ByteArray.Concat(location, data));
        }

        internal void FlashFileDelete(int fileID)
        {
            byte[] fileIDArray = { (byte)fileID };
            Send((byte)(Instructions.FlashFile.Delete), fileIDArray);
        }

        internal void FlashFileDeleteAll()
        {
            // The same three bytes are always sent as this command's argument.
            byte[] password = { 0x59, 0x45, 0x53 };
            Send((byte)(Instructions.FlashFile.DeleteAll), password);
        }

        internal void FlashFileDirectory()
        {
            Send((byte)(Instructions.FlashFile.Directory));
        }

        internal void FlashFileStatus(int fileID, Status status)
        {
            byte[] data = { (byte)fileID, (byte)status };
            Send((byte)(Instructions.FlashFile.Status), data);
        }

        internal void FlashFileType(int fileID, Types type)
        {
            byte[] data = { (byte)fileID, (byte)type };
            Send((byte)(Instructions.FlashFile.Type), data);
        }

        internal void FlashFileEntry(int fileID)
        {
            byte[] f = { (byte)fileID };
            Send((byte)(Instructions.FlashFile.Entry), f);
        }

        internal void FlashFileBlocks(int file)
        {
            byte[] f = { (byte)file };
            Send((byte)(Instructions.FlashFile.BlocksUsed), f);
        }

        internal void FlashFileRead(int block, int page)
        {
            byte[] blocks = { (byte)block, (byte)page };
            Send((byte)(Instructions.FlashFile.Read), blocks);
        }

        internal void FlashFreeBlocks()
        {
            Send((byte)(Instructions.FlashFile.FreeBlocks));
        }

        internal void Backup()
        {
            Send((byte)(Instructions.Config.BackupFirmware));
        }

        internal void Restore(int fileID)
        {
            byte[] file = { (byte)fileID };
            Send((byte)(Instructions.Config.RestoreFirmware), file);
        }
        #endregion

        #region "Communication"
        /// <summary>
        /// Sums the bytes modulo 256: for the bare Ask packet 55 AA 00 00 00, 0x55 + 0xAA gives
        /// checksum 0xFF. Send passes the whole packet with its last byte still zero, so the sum
        /// covers every byte before the checksum.
        /// </summary>
        private byte GetChecksum(byte[] buffer)
        {
            int checkSum = 0;
            foreach (byte b in buffer)
            {
                checkSum = (checkSum + b) % 256;
            }
            return (byte)checkSum;
        }

        /// <summary>
        /// Recomputes the checksum over every byte but the last and compares the result with the
        /// last byte.
        /// </summary>
        private bool CheckChecksum(byte[] packet)
        {
            byte[] msg = new byte[packet.Length - 2 + 1];
            Array.Copy(packet, msg, packet.Length - 1);
            return (packet[packet.Length - 1] == GetChecksum(msg));
        }

        /// <summary>
        /// Reads bytes one at a time and discards everything up to the first 0x55, which becomes
        /// _received[0]. Bytes after it stay in the port buffer for LocateLength.
        /// </summary>
        private bool LocateHeader()
        {
            while (true)
            {
                if (serialPort.BytesToRead > 0)
                {
                    byte b;
                    int num = this.serialPort.BytesToRead;
                    for (int i = 1; i <= num; i++)
                    {
                        b = (byte)this.serialPort.ReadByte();
                        if (b == 0x55)
                        {
                            this._received[this._insertPos] = 0x55;
                            this._insertPos++;
                            return true;
                        }
                    }
                }
                // The deadline and cancel flag are checked on each pass. DoEvents lets the UI run
                // and call Cancel, and Sleep(1) keeps the loop from spinning.
                if (DateTime.Compare(DateTime.Now, _timeout) > 0)
                {
                    throw new AcknowledgeTimeoutException();
                }
                if (_cancel == true)
                {
                    throw new CancelledException();
                }
                global::System.Windows.Forms.Application.DoEvents();
                global::System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Appends whatever is available until at least four bytes are held, enough for the header,
        /// instruction and both length bytes. It may read past them into the data.
        /// </summary>
        private bool LocateLength()
        {
            while (true)
            {
                int b = serialPort.BytesToRead;
                if (b > 0)
                {
                    serialPort.Read(_received, _insertPos, b);
                    _insertPos = _insertPos + b;
                }
                if (_insertPos >= 4)
                {
                    return true;
                }
                if (DateTime.Compare(DateTime.Now, _timeout) > 0)
                {
                    throw new AcknowledgeTimeoutException();
                }
                if (_cancel == true)
                {
                    throw new CancelledException();
                }
                global::System.Windows.Forms.Application.DoEvents();
                global::System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Listeners see the packet before its checksum is tested, so corrupt replies are reported
        /// too.
        /// </summary>
        private void ProcessReceived()
        {
            if (this.DataReceived != null)
            {
                this.DataReceived(this, new DataEventArgs(ByteArray.ToHexString(this._received, " ")));
            }
            if (!CheckChecksum(this._received))
            {
                throw new ChecksumFailureException();
            }
            // Integer division keeps the high nibble of the instruction. Codes 0xA0 to 0xAF give
            // 10, the acknowledge group; any other reply is rejected.
            switch ((this._received[1] / 0x10))
            {
                case 10:
                    this.ReceiveAcknowledge();
                    return;
            }
            throw new DigiSerialException(My.Resources.Resources.CommandReplyNotRecognised);
        }

        /// <summary>
        /// Reads exactly one reply packet into _received and then hands it to ProcessReceived.
        /// </summary>
        private void ReadResponse()
        {
            if (!LocateHeader())
            {
                return;
            }
            if (!LocateLength())
            {
                return;
            }
            // Packet size is 4 bytes of header, instruction and length, plus the data length, plus
            // one checksum byte. A length of 3 therefore expects 8 bytes.
            int expect = 4 + ByteArray.ToInt16(_received, 2) + 1;
            while (true)
            {
                int b = serialPort.BytesToRead;
                if (b > 0)
                {
                    serialPort.Read(_received, _insertPos, b);
                    _insertPos = _insertPos + b;
                }
                if (_insertPos >= expect)
                {
                    // Bytes read past the expected end are dropped here, so the checksum test sees
                    // exactly one packet.
                    _received = (byte[])Utils.CopyArray(_received, new byte[expect - 1 + 1]);
                    break;
                }
                if (DateTime.Compare(DateTime.Now, _timeout) > 0)
                {
                    throw new AcknowledgeTimeoutException();
                }
                if (_cancel == true)
                {
                    throw new CancelledException();
                }
                global::System.Windows.Forms.Application.DoEvents();
                global::System.Threading.Thread.Sleep(1);
            }
            ProcessReceived();
        }

        /// <summary>
        /// Acts on the acknowledge code, then shifts the data bytes to the front and trims the
        /// array. ReceivedBytes then holds only the payload, without header, length or checksum.
        /// </summary>
        private void ReceiveAcknowledge()
        {
            int dataLength;
            switch (this._received[1])
            {
                // 160 is OK (0xA0), 171 battery low (0xAB), 174 error (0xAE) and 175 failure
                // (0xAF). Other acknowledge-group codes, such as Ask or ChecksumFailure, reach the
                // default and throw.
                case 160:
                    this._receiveAcknowledge = true;
                    break;

                case 171:
                    if (this.BatteryLow != null)
                    {
                        this.BatteryLow(this, new EventArgs());
                    }
                    this._receiveAcknowledge = true;
                    break;

                case 174:
                    this.ReceiveError();
                    break;

                case 175:
                    throw new CommandNotRecognisedException();

                default:
                    throw new DigiSerialException(digiSerial.My.Resources.Resources.CommandReplyNotRecognised);
            }
            dataLength = ByteArray.ToInt16(this._received, 2);
            if (dataLength > 0)
            {
                // For a reply 55 A0 with length 2 and data x y, bytes 4 and 5 move to 0 and 1 and
                // the array is cut to {x, y}.
                Array.Copy(this._received, 4, this._received, 0, dataLength);
                _received = (byte[])Utils.CopyArray(this._received, new byte[dataLength - 1 + 1]);
            }
            else
            {
                _received = new byte[0];
            }
        }

        /// <summary>
        /// The first two data bytes hold the device's error code. The pair 252, 16 maps to
        /// MemoryFullException; any other pair is shown in hex inside a general error.
        /// </summary>
        private void ReceiveError()
        {
            if ((this._received[4] == 252) && (this._received[5] == 16))
            {
                throw new MemoryFullException();
            }
            DigiSerialException le = new DigiSerialException(string.Format(digiSerial.My.Resources.Resources.GeneralError, ByteArray.ToHexString(this._received, 4, 2)));
            throw le;
        }

        [DebuggerStepThrough]
        private void Send(byte instruction, byte[] data)
        {
            byte[] packet = new byte[unchecked((data.Length + 4 + 1) - 1 + 1)];

            byte[] intBuffer = ByteArray.FromUInt16((ushort)(unchecked(data.Length)));
            packet[0] = header;
            packet[1] = instruction;

            intBuffer.CopyTo(packet, 2);
            data.CopyTo(packet, 4);

            packet[unchecked(packet.Length - 1)] = GetChecksum(packet);
            if (this.DataSent != null)
            {
                this.DataSent(this, new DataEventArgs(ByteArray.ToHexString(packet, " ")));
            }
            try
            {
                // Pending input is discarded before writing, so leftover bytes from earlier
                // traffic are not read as this command's reply.
                serialPort.DiscardInBuffer();
                serialPort.Write(packet, 0, packet.Length);
            }
            catch (Exception ex)
            {
                // Write failures, including the 500 ms write timeout, are wrapped in
                // SendFailureException.
                throw new SendFailureException(ex);
            }
            WaitForResponse();
        }

        [DebuggerStepThrough]
        private void Send(byte instruction)
        {
            byte[] packet = new byte[4 + 1];
            packet[(int)PacketBytePosition.Header] = header;
            packet[(int)PacketBytePosition.Instruction] = instruction;
            packet[unchecked(packet.Length - 1)] = GetChecksum(packet);
            if (this.DataSent != null)
            {
                this.DataSent(this, new DataEventArgs(ByteArray.ToHexString(packet, " ")));
            }
            try
            {
                serialPort.DiscardInBuffer();
                serialPort.Write(packet, 0, packet.Length);
            }
            catch (Exception ex)
            {
                throw new SendFailureException(ex);
            }
            WaitForResponse();
        }

        [DebuggerStepThrough]
        private void WaitForResponse()
        {
            _cancel = false;
            _receiveAcknowledge = false;
            _insertPos = 0;
            // 1024 bytes is the room available for one reply packet while it is being read.
            _received = new byte[1023 + 1];

            _timeout = DateAndTime.DateAdd(DateInterval.Second, RequestTimeout, DateAndTime.Now);
            while (true)
            {
                try
                {
                    if (this.serialPort.BytesToRead > 0)
                    {
                        break;
                    }
                }

                catch (Exception ex)
                {
                    // An exception while polling the port, such as from a closed port, is reported
                    // as a send failure.
                    throw new SendFailureException(ex);
                }
                if (DateTime.Compare(DateTime.Now, _timeout) > 0)
                {
                    throw new AcknowledgeTimeoutException();
                }
                if (_cancel == true)
                {
                    throw new CancelledException();
                }
                global::System.Windows.Forms.Application.DoEvents();
                global::System.Threading.Thread.Sleep(1);

            }
            ReadResponse();
        }

        private void serialPort_ErrorReceived(object sender, global::System.IO.Ports.SerialErrorReceivedEventArgs e)
        {
        }
        #endregion
    }
}
