using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using VelvoVex;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
namespace AlleDex
{
    /// <summary>

    /// Delegate StatusUpdate

    /// </summary>

    /// <param name="sender">The sender.</param>

    /// <param name="e">The </param>
    public delegate void StatusUpdate(object sender, VUEventArgs e);

    /// <summary>
    /// Class VUReader
    /// </summary>
    public class VUReader
    {
        #region Nested Classes/Enums
        /// <summary>
        /// Structure VUReaderParms
        /// </summary>
        public struct VUReaderParms
        {
            /// <summary>
            /// The b bluetooh
            /// </summary>
            public bool bBluetooh;
            /// <summary>
            /// The event status callback
            /// </summary>
            public StatusUpdate eventStatusCallback;
            /// <summary>
            /// The days activities
            /// </summary>
            public int DaysActivities;
        }

        /// <summary>
        /// Enum DownloadTypeEnum
        /// </summary>
        public enum DownloadTypeEnum
        {
            /// <summary>
            /// The v ulatest
            /// </summary>
            VULatest,
            /// <summary>
            /// The v uall
            /// </summary>
            VUAll,
            /// <summary>
            /// The v uspeed
            /// </summary>
            VUSpeed,
            /// <summary>
            /// The v uspeed4hz
            /// </summary>
            VUSpeed4hz,
            /// <summary>
            /// The card
            /// </summary>
            Card
        };

        #endregion

        #region Public methods
        /// <summary>
        /// Initialises the vu download.
        /// </summary>
        /// <returns><c>true</c> if the download session was started, <c>false</c> otherwise.</returns>
        public bool InitialiseVUDownload()
        {
            try
            {
                _vuImage = new VUImage();
                // A Bluetooth adapter must be at 9600 before the session opens, because the
                // session handshake runs at that rate.
                if (_bBluetooh && !blu2iDevice.ChangeBaud_9600(_serialStream))
                {
                    throw new blu2iException("Failed to change blu2i device to 9600");
                }

                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Starting comunication session");
                // Order matters: communication start, then diagnostic session, then baud verify,
                // then transition. The VU accepts each step only after the previous one.
                SendCommandResponse(_serialStream, VUReaderCommands.StartComunication);

                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Starting Diagnostic Session");
                SendCommandResponse(_serialStream, VUReaderCommands.StartDiagnosticSession);

                // Verify the baud rate
                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Verify baud rate 115200");
                SendCommandResponse(_serialStream, VUReaderCommands.VerifyBaudRate115200);

                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Transition to 115200");

                OnStatusUpdate(VUEventArgs.StateFlag.Debug, "TX > " + VelvoVex.CommonFunctions.ToHex(VUReaderCommands.TransitionBaudRate));
                // The transition frame is written raw, without waiting for a reply, because the
                // reply would arrive at the new rate.
                _serialStream.Write(VUReaderCommands.TransitionBaudRate, 0, VUReaderCommands.TransitionBaudRate.Length);
                if (_bBluetooh)
                {
                    // Gives the VU time to switch rates before the adapter follows; switching too
                    // early garbles the first frames.
                    System.Threading.Thread.Sleep(500);
                    if (!blu2iDevice.ChangeBaud_115200(_serialStream))
                    {
                        throw new blu2iException("Failed to change blu2i device to 115200");
                    }
                }
                else if (_sp != null)
                {
                    // Reopening the port replaces its BaseStream, so the cached stream must be
                    // taken again or later writes go to the closed one.
                    _sp.Close();
                    _sp.BaudRate = 115200;
                    _sp.Open();
                    _serialStream = _sp.BaseStream;

                }

                // now request the upload
                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Requesting upload to host at 115200");
                // The upload request is the first exchange at 115200 and confirms that both ends
                // switched successfully.
                SendCommandResponse(_serialStream, VUReaderCommands.RequestUpload);
            }
            catch (blu2iException e)
            {
                // Failure is reported through the event and as false; no exception leaves this
                // method for these two types.
                OnStatusUpdate(VUEventArgs.StateFlag.Error, e.Message);
                return false;
            }
            catch (IOException e)
            {
                OnStatusUpdate(VUEventArgs.StateFlag.Error, e.Message);
                return false;
            }
            return true;

        }



        /// <summary>
        /// Closes the vu download.
        /// </summary>
        public void CloseVUDownload()
        {
            // send close request
            try
            {
                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Closing upload transfer");
                // Transfer exit must come before stop communication, the reverse of the opening
                // order.
                SendCommandResponse(_serialStream, VUReaderCommands.RequestTransferExit);
                OnStatusUpdate(VUEventArgs.StateFlag.Information, "Close communication session");
                SendCommandResponse(_serialStream, VUReaderCommands.StopCommunication);

                // _dtStartTime is set when the reader is built, so the elapsed time includes any
                // wait before the download started.
                TimeSpan ts = DateTime.Now.Subtract(_dtStartTime);
                // Integer division truncates: 1500 bytes received shows as 1KB, and anything under
                // 1024 shows as 0KB.
                OnStatusUpdate(VUEventArgs.StateFlag.Information, string.Format("Time elapsed : {0}, Data received : {1}KB", ts.ToString(), (_nRxTotal / 1024).ToString()));

            }
            catch (IOException e)
            {
                OnStatusUpdate(VUEventArgs.StateFlag.Error, e.Message);

            }
        }

        /// <summary>
        /// Closes the port.
        /// </summary>
        public void ClosePort()
        {
            if (_sp != null)
            {
                _sp.Close();
                _sp = null;
            }
        }


        /// <summary>
        /// Reads the overview.
        /// </summary>
        public void ReadOverview()
        {
            // requestFileData - reponses are in multiple requests
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Overview");
            _nRxTotal += ExecCommand(VUTreps.Overview);
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);
            // Parses the whole image collected so far, so the overview must already be in it when
            // this runs.
            DebugOverview();
        }

        /// <summary>
        /// Reads the activities.
        /// </summary>
        /// <param name="nDays">The n days.</param>
        public void ReadActivities(int nDays)
        {
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Activities");

            // Counts whole days from midnight today. nDays = 2 sends three requests: two days ago,
            // yesterday and today. A negative nDays sends none.
            DateTime dtStart = DateTime.Now.Date;
            DateTime dtFrom = dtStart.AddDays(-nDays);

            while (dtFrom <= dtStart)
            {
                _nRxTotal += ExecCommand(dtFrom);
                dtFrom = dtFrom.AddDays(1);
                OnStatusUpdate(VUEventArgs.StateFlag.Progress);
            }

        }

        /// <summary>
        /// Reads the activities.
        /// </summary>
        /// <param name="day">The day.</param>
        public void ReadActivities(DateTime day)
        {
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Activities");

            _nRxTotal += ExecCommand(day);
            day = day.AddDays(1);
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);

        }

        /// <summary>
        /// Reads the Event and faults.
        /// </summary>
        public void ReadEventsFaults()
        {
            // requestFileData - reponses are in multiple requests
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Events and Faults");
            _nRxTotal += ExecCommand(VUTreps.EventsAndFaults);
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);
        }

        /// <summary>
        /// Reads the speeds.
        /// </summary>
        public void ReadSpeeds()
        {
            // requestFileData - reponses are in multiple requests
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Speeds");
            _nRxTotal += ExecCommand(VUTreps.DetailedSpeed);
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);

        }

        /// <summary>
        /// Reads the speed4hz.
        /// </summary>
        public void ReadSpeed4hz()
        {
            // requestFileData - reponses are in multiple requests
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Detailed Speed 4hz");

            List<byte> Data = new List<byte>();

            // The frame carries subfunction 0x16 in byte 5, which ExecCommand reads as the
            // data-file type.
            Data.AddRange(new byte[] { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x16 });
            // Checksum of these six bytes: 128+238+240+2+54+22 = 684, and 684 mod 256 = 172
            // (0xAC).
            Data.Add((byte)VUReader.CalculateCheckSum(Data.ToArray()));

            _nRxTotal += ExecCommand(Data.ToArray());
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);


        }

        /// <summary>
        /// Reads the technical data.
        /// </summary>
        public void ReadTechnicalData()
        {
            // requestFileData - reponses are in multiple requests
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Technical Data");
            _nRxTotal += ExecCommand(VUTreps.TechnicalData);
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);

        }

        /// <summary>
        /// Reads the driver card.
        /// </summary>
        public void ReadDriverCard()
        {
            // requestFileData - reponses are in multiple requests
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Reading Driver Card");
            // ExecCommand sends the card request and collects its replies first; only then is the
            // request written a second time.
            _nRxTotal += ExecCommand(VUTreps.CardDownload);

            OnStatusUpdate(VUEventArgs.StateFlag.Debug, "TX > " + VelvoVex.CommonFunctions.ToHex(VUReaderCommands.CardDownload));
            _serialStream.Write(VUReaderCommands.CardDownload, 0, VUReaderCommands.CardDownload.Length);

            // The cleardown drains any replies still queued for the card before the next command
            // is sent.
            CleardownCardRequest();
            OnStatusUpdate(VUEventArgs.StateFlag.Progress);


        }
        #endregion

        #region Private methods
        /// <summary>
        /// Debugs the overview.
        /// </summary>
        /// <returns>VuTrepOverview.</returns>
        VuTrepOverview DebugOverview()
        {
            VuTrepOverview vuo;
            MemoryStream ms = new MemoryStream(_vuImage.FileData);
            PackedAlignedReaderStream reader = new PackedAlignedReaderStream(ms);
            // Reads the buffered image back through the parser to list the sections it contains.
            VU vu = VU.Read(new ImageFlags(EImageType.VU, EGen.gen1, false), reader, true);
            vuo = null;
            OnStatusUpdate(VUEventArgs.StateFlag.Debug, "Sections found : ");
            foreach (VuTrep vuTrep in vu.VuTreps)
            {
                OnStatusUpdate(VUEventArgs.StateFlag.Debug, vuTrep.GetType().FullName);
                if (vuTrep is VuTrepOverview)
                {
                    vuo = (VuTrepOverview)vuTrep;
                }
            }

            if (vuo != null)
            {
                // Uses day-month-year order with a 24-hour clock.
                OnStatusUpdate(VUEventArgs.StateFlag.Debug, "Oldest trace : " + vuo.VuDownloadablePeriod.MinDownloadableTime.Time?.ToString("dd-MM-yyyy HH:mm:ss"));
                OnStatusUpdate(VUEventArgs.StateFlag.Debug, "Newest trace : " + vuo.VuDownloadablePeriod.MaxDownloadableTime.Time?.ToString("dd-MM-yyyy HH:mm:ss"));

            }
            return vuo;
        }

        /// <summary>
        /// Sends the command response.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="command">The command.</param>
        /// <exception cref="System.TimeoutException">Writing the command timed out.</exception>
        void SendCommandResponse(Stream stream, byte[] command)
        {
            // A write is attempted at most three times, with a 10 ms pause after each timeout; the
            // third timeout is rethrown.
            int retries = 3;
            int n = 0;
            OnStatusUpdate(VUEventArgs.StateFlag.Debug, "TX > " + VelvoVex.CommonFunctions.ToHex(command));
            VUResponse response = null;
            do
            {
                try
                {
                    stream.Write(command, 0, command.Length);
                }
                catch (TimeoutException e)
                {
                    n++;
                    if (n >= retries)
                    {
                        throw e;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(10);
                        continue;
                    }
                }
                // A reply is read once the write succeeds, so a stuck VU blocks here
                // until the read timeout expires.
                response = new VUResponse(stream);
                OnStatusUpdate(VUEventArgs.StateFlag.Debug, "RX < " + response.ToString());
            } while (response == null);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="dataFile">The data file.</param>
        /// <returns>System.Int32.</returns>
        int ExecCommand(VUTreps dataFile)
        {
            byte[] dataFileCmd = VUReaderCommands.GetDataFileRequestCmd(dataFile);
            return ExecCommand(dataFileCmd);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns>System.Int32.</returns>
        int ExecCommand(DateTime dt)
        {
            OnStatusUpdate(VUEventArgs.StateFlag.Debug, "TX > " + dt.ToString("dd-MM-yyyy"));
            byte[] cmdActivities = VUReaderCommands.GetActivitesCommand(dt);
            return ExecCommand(cmdActivities);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="System.Exception"></exception>
        int ExecCommand(byte[] cmd)
        {
            VUResponse vur;
            List<byte> frame;
            uint count = 1;
            bool multiple = false;
            int nRxTotal = 0;
            // Byte 5 of every request frame is the subfunction, and it is cast without a check.
            // Activities give 0x02; the 4 Hz frame gives 0x16, which has no named member.
            VUTreps VUMSGCNT = (VUTreps)cmd[5];
            OnStatusUpdate(VUEventArgs.StateFlag.Debug, "Execute command : " + VUMSGCNT);
            OnStatusUpdate(VUEventArgs.StateFlag.Debug, "TX > " + VelvoVex.CommonFunctions.ToHex(cmd));

            // Base of the acknowledge frame. The service identifier, a two-byte counter and a
            // checksum follow, giving 9 bytes in all.
            byte[] SEND_ACK = { 0x80, 0xEE, 0xF0, 0x04, 0x83 };

            _vuImage.StartNewRequest(VUMSGCNT);
            _serialStream.Write(cmd, 0, cmd.Length);
            // A short pause after writing so the VU can start replying before the first read.
            System.Threading.Thread.Sleep(10);
            // The card reply can take minutes to begin. The read timeout becomes 1200000 ms (20
            // minutes) and is never restored afterwards.
            if (VUMSGCNT == VUTreps.CardDownload)
            {
                // Card read takes a few minutes to start responding !
                // Can't process a response in time
                _serialStream.ReadTimeout = 1200000;
                // 20 minutes 
                System.Threading.Thread.Sleep(10000);

            }
            do
            {
                vur = new VUResponse(_serialStream, true, count);

                // Response pending re-reads without acknowledging: continue jumps to the loop
                // test, and multiple is true. Data not available and checksum failure are logged
                // and fall through.
                if (vur.IsError)
                {
                    if (vur.Error == (byte)VUNegativeResponses.ResponsePending)
                    {
                        OnStatusUpdate(VUEventArgs.StateFlag.Debug, string.Format("RX < {0}", "Negative response pending (waiting)"));
                        System.Threading.Thread.Sleep(20);
                        multiple = true;
                        continue;
                    }
                    else if (vur.Error == (byte)VUNegativeResponses.DataNotAvailable)
                    {
                        OnStatusUpdate(VUEventArgs.StateFlag.Debug, "RX < {0}", new object[] { vur.GetErrorMessage() });
                    }
                    else if (vur.Error == (byte)VUNegativeResponses.ChecksumFailure)
                    {
                        OnStatusUpdate(VUEventArgs.StateFlag.Debug, "RX < Checksum error : {0}", new object[] { vur.GetErrorMessage() });
                    }
                    else
                    {
                        // Any other negative code aborts the whole download with its enum name as
                        // the message.
                        throw new Exception(vur.GetErrorMessage());
                    }
                }

                // Error frames fall through to here; VUImage discards their data, and their length
                // is not 255, so the loop ends.
                _vuImage.AddVUResponse(vur);
                OnStatusUpdate(VUEventArgs.StateFlag.Debug, "RX < " + "Adding " + VUMSGCNT + " Response, expecting acknowledge :" + count);

                OnStatusUpdate(VUEventArgs.StateFlag.Debug, vur.ToString());
                nRxTotal += vur.Length;
                // A frame of length 255 is full, which means more frames follow. A shorter frame
                // ends the transfer.
                multiple = vur.Length == 255;

                if (multiple)
                {
                    // The counter is raised before use: the first acknowledge requests frame 2,
                    // and VUResponse then expects extended length bytes.
                    count++;
                    frame = new List<byte>(9);
                    frame.AddRange(SEND_ACK);
                    frame.Add(vur.ServiceIdentifier);
                    // The counter is sent big-endian in two bytes. For example, count 258 is sent
                    // as 0x01 0x02.
                    frame.Add((byte)(count >> 8));
                    frame.Add((byte)count);
                    frame.Add((byte)VUReader.CalculateCheckSum(frame.ToArray()));
                    OnStatusUpdate(VUEventArgs.StateFlag.Debug, "Send OK : " + VelvoVex.CommonFunctions.ToHex(frame.ToArray()));
                    _serialStream.Write(frame.ToArray(), 0, frame.Count);

                }

            }
            while (multiple);
            // Commits the collected frames to the image only after the last frame has arrived.
            _vuImage.EndDataRequest();

            return nRxTotal;
        }

        /// <summary>
        /// Calculates the check sum.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>System.Int32.</returns>
        public static int CalculateCheckSum(byte[] data)
        {
            // The checksum is the byte sum modulo 256; for example, bytes 0xF0 and 0x20 sum to
            // 272, giving 16 (0x10).
            int checksum = 0;
            foreach (byte b in data)
            {
                checksum += b;
            }

            // Keeps the result between 0 and 255, so callers can cast it to a byte without losing
            // information.
            checksum %= 256;

            return checksum;
        }

        /// <summary>
        /// Clears the down card request.
        /// </summary>
        void CleardownCardRequest()
        {
            byte[] ack2 = { 0x00, 0xA4, 0x04, 0x0C, 0x06, 0xFF, 0x54, 0x41, 0x43, 0x48, 0x4F };
            OnStatusUpdate(VUEventArgs.StateFlag.Information, "Cleardown all lingering data");
            _serialStream.Write(ack2, 0, ack2.Length);

            bool loop = true;
            while (loop)
            {
                // Each pass waits 10 seconds before reading, so a long pending sequence adds 10
                // seconds per reply.
                System.Threading.Thread.Sleep(10000);
                Console.Write("RX < " );
                VUResponse r = new VUResponse(_serialStream);
                OnStatusUpdate(VUEventArgs.StateFlag.Debug, r.ToString());

                if (r.IsError)
                {
                    // Both pending and data-not-available keep the loop going. Only a non-error
                    // reply ends it, and any other error throws.
                    if (r.Error == (byte)VUNegativeResponses.ResponsePending)
                    {
                        OnStatusUpdate(VUEventArgs.StateFlag.Debug, string.Format("RX < {0}", "Response pending (waiting)"));
                        System.Threading.Thread.Sleep(20);
                        loop = true;
                    }
                    else if (r.Error == (byte)VUNegativeResponses.DataNotAvailable)
                    {
                        OnStatusUpdate(VUEventArgs.StateFlag.Debug, "RX < {0}", new object[] { r.GetErrorMessage() });
                    }
                    else
                    {
                        throw new Exception(string.Format("Could not clean down : {0}", r.GetErrorMessage()));
                    }
                }
                else
                {
                    loop = false;
                }
            }

        }
        #endregion

        #region Members
        /// <summary>
        /// The vu image
        /// </summary>
        VUImage _vuImage;

        /// <summary>
        /// The serial stream
        /// </summary>
        Stream _serialStream;

        /// <summary>
        /// The serial port
        /// </summary>
        private SerialPort _sp = null;


        /// <summary>
        /// The s serial port
        /// </summary>
        private String _sSerialPort = String.Empty;

        /// <summary>
        /// The n rx total
        /// </summary>
        private int _nRxTotal;

        /// <summary>
        /// The b bluetooh
        /// </summary>
        private bool _bBluetooh;

        /// <summary>
        /// The dt start time
        /// </summary>
        private DateTime _dtStartTime = DateTime.Now;
        #endregion

        #region Events

        event StatusUpdate _eventStatusUpdateEvent;

        /// <summary>
        /// Occurs when [status update event].
        /// </summary>
        public event StatusUpdate StatusUpdateEvent
        {
            // Subscribers are held in the private field so the raise methods can test it for null
            // before invoking.
            add { _eventStatusUpdateEvent += value; }
            remove { _eventStatusUpdateEvent -= value; }
        }

        /// <summary>
        /// Called when [status update].
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        /// <param name="str">The string.</param>
        /// <param name="o">The o.</param>
        private void OnStatusUpdate(VUEventArgs.StateFlag StateFlag, string str, object[] o)
        {
            OnStatusUpdate(StateFlag, String.Format(str, o));
        }
        /// <summary>
        /// Called when [status update].
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        /// <param name="str">The string.</param>
        private void OnStatusUpdate(VUEventArgs.StateFlag StateFlag, string str)
        {
            // With no subscriber, messages are dropped silently.
            if (_eventStatusUpdateEvent != null)
            {
                VUEventArgs e = new VUEventArgs(StateFlag, str);
                _eventStatusUpdateEvent(this, e);
            }
        }

        /// <summary>
        /// Called when [status update].
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        /// <param name="nStep">The n step.</param>
        private void OnStatusUpdate(VUEventArgs.StateFlag StateFlag, int nStep)
        {
            // Only Progress is raised with an int payload; any other flag passed here is ignored.
            if ((_eventStatusUpdateEvent != null) && (StateFlag == VUEventArgs.StateFlag.Progress))
            {
                VUEventArgs e = new VUEventArgs(StateFlag, nStep);
                _eventStatusUpdateEvent(this, e);
            }
        }

        /// <summary>
        /// Called when [status update].
        /// </summary>
        /// <param name="StateFlag">The state flag.</param>
        private void OnStatusUpdate(VUEventArgs.StateFlag StateFlag)
        {
            if ((_eventStatusUpdateEvent != null) && (StateFlag == VUEventArgs.StateFlag.Progress))
            {
                OnStatusUpdate(StateFlag, 1);
            }
        }
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Prevents a default instance of the <see cref="VUReader"/> class from being created.
        /// </summary>
        private VUReader()
        {
            // The private constructor is chained from the stream constructor so the byte counter
            // always starts at 0.
            _nRxTotal = 0;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VUReader" /> class.
        /// </summary>
        /// <param name="sp">The sp.</param>
        /// <param name="readerParameters">The reader parameters.</param>
        /// <exception cref="System.IO.IOException">SerialPort - invalid port</exception>
        public VUReader(SerialPort sp, VUReaderParms readerParameters)
        : this(sp.BaseStream, readerParameters)
        {
            // The chained constructor runs first and has already read sp.BaseStream before this
            // check executes.
            if ((sp == null) || (!sp.IsOpen))
            {
                throw new IOException("SerialPort - invalid port");
            }
            _sp = sp;

            // Reads wait up to 25 seconds, long enough for a slow VU reply during the normal
            // download steps.
            _sp.Handshake = Handshake.None;
            _sp.ReadTimeout = 25000;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="VUReader" /> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="readerParameters">The reader parameters.</param>
        /// <exception cref="System.Exception">Stream - null</exception>
        public VUReader(Stream stream, VUReaderParms readerParameters) : this()
        {
            if (stream == null)
            {
                throw new Exception("Stream - null");
            }
            // All protocol traffic goes through this stream. For a serial port, it is replaced
            // when the baud rate changes.
            _serialStream = stream;
            _bBluetooh = readerParameters.bBluetooh;
            if (readerParameters.eventStatusCallback != null)
            {
                // The callback from the parameters is attached once here; further listeners can
                // use StatusUpdateEvent.
                StatusUpdateEvent += readerParameters.eventStatusCallback;
            }
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public VUImage Image
        {
            get { return _vuImage; }
        }

        #endregion
    }
}
