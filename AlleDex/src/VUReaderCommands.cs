using System;
using System.Collections.Generic;
using VelvoVex;
namespace AlleDex
{
    /// <summary>
    /// Class VUReaderCommands
    /// </summary>
    public class VUReaderCommands
    {

        #region Static Members

        /// <summary>
        /// The start comunication
        /// </summary>
        public static byte[] StartComunication = { 0x81, 0xEE, 0xF0, 0x81, 0xE0 };

        /// <summary>
        /// The start diagnostic session
        /// </summary>
        public static byte[] StartDiagnosticSession = { 0x80, 0xEE, 0xF0, 0x02, 0x10, 0x81, 0xF1 };

        /// <summary>
        /// The verify baud rate9600
        /// </summary>
        public static byte[] VerifyBaudRate9600 = { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x01, 0xEC };

        /// <summary>
        /// The verify baud rate19200
        /// </summary>
        public static byte[] VerifyBaudRate19200 = { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x02, 0xED };

        /// <summary>
        /// The verify baud rate38400
        /// </summary>
        public static byte[] VerifyBaudRate38400 = { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x03, 0xEE };

        /// <summary>
        /// The verify baud rate57600
        /// </summary>
        public static byte[] VerifyBaudRate57600 = { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x04, 0xEF };

        /// <summary>
        /// The verify baud rate115200
        /// </summary>
        public static byte[] VerifyBaudRate115200 = { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x05, 0xF0 };

        /// <summary>
        /// The transition baud rate
        /// </summary>
        public static byte[] TransitionBaudRate = { 0x80, 0xEE, 0xF0, 0x03, 0x87, 0x02, 0x03, 0xed };

        /// <summary>
        /// The request upload
        /// </summary>
        public static byte[] RequestUpload = { 0x80, 0xEE, 0xF0, 0x0A, 0x35, 0x00, 0x00, 0x00, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0x99 };

        /// <summary>
        /// The overview
        /// </summary>
        public static byte[] Overview = { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x01, 0x97 };

        /// <summary>
        /// The events and faults
        /// </summary>
        public static byte[] EventsAndFaults = { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x03, 0x99 };

        /// <summary>
        /// The detailed speed
        /// </summary>
        public static byte[] DetailedSpeed = { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x04, 0x9a };

        /// <summary>
        /// The technical data
        /// </summary>
        public static byte[] TechnicalData = { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x05, 0x9b };

        /// <summary>
        /// The card download
        /// </summary>
        public static byte[] CardDownload = { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x06, 0x9c };

        /// <summary>
        /// The detailed speed4hz
        /// </summary>
        public static byte[] DetailedSpeed4hz = { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x11, 0xA7 };

        /// <summary>
        /// The request transfer exit
        /// </summary>
        public static byte[] RequestTransferExit = { 0x80, 0xEE, 0xF0, 0x01, 0x37, 0x96 };

        /// <summary>
        /// The stop communication
        /// </summary>
        public static byte[] StopCommunication = { 0x80, 0xEE, 0xF0, 0x01, 0x82, 0xE1 };
        #endregion



        #region Constructor/Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="VUReaderCommands"/> class.
        /// </summary>
        public VUReaderCommands()
        {
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the data file request command.
        /// </summary>
        /// <param name="dataFile">The data file.</param>
        /// <returns>System.Byte[].</returns>
        /// <exception cref="System.Exception"></exception>
        public static byte[] GetDataFileRequestCmd(VUTreps dataFile)
        {
            // Returns the shared static array itself, not a copy, so callers must not modify it.
            switch (dataFile)
            {
                case VUTreps.Overview:
                    {
                        return VUReaderCommands.Overview;
                    }

                case VUTreps.EventsAndFaults:
                    {
                        return VUReaderCommands.EventsAndFaults;
                    }

                case VUTreps.DetailedSpeed:
                    {
                        return VUReaderCommands.DetailedSpeed;
                    }

                case VUTreps.TechnicalData:
                    {
                        return VUReaderCommands.TechnicalData;
                    }

                case VUTreps.CardDownload:
                    {
                        return VUReaderCommands.CardDownload;
                    }
                // DetailedSpeed4hz maps to the frame with subfunction 0x11, while ReadSpeed4hz
                // builds its own frame with 0x16.
                case VUTreps.DetailedSpeed4hz:
                    {
                        return VUReaderCommands.DetailedSpeed4hz;
                    }
                default:
                    {
                        // Activities is not listed here and throws, because it needs a date and is
                        // built by GetActivitesCommand.
                        throw new Exception("DataFileCmd " + dataFile + " does not exist");
                    }
            }
        }

        /// <summary>
        /// Gets the activites command.
        /// </summary>
        /// <param name="dtFrom">The dt from.</param>
        /// <returns>System.Byte[].</returns>
        public static byte[] GetActivitesCommand(DateTime dtFrom)
        {
            List<byte> lb = new List<byte>();
            // Length byte 0x06 covers the service identifier, the subfunction and the four
            // timestamp bytes.
            lb.AddRange(new byte[] { 0x80, 0xEE, 0xF0, 0x06, 0x36, 0x02 });

            // The date becomes a Unix timestamp in seconds. The cast to uint wraps dates before
            // 1970.
            uint nDateTimeSec = (uint)(CommonFunctions.GetUnixTimeStamp(dtFrom));
            // Written big-endian; for example, 0x5F5E1000 is sent as 5F 5E 10 00.
            lb.AddRange(GetUIntAs4Bytes(nDateTimeSec));
            // The checksum covers everything before it, including the timestamp, so it changes
            // with each day requested.
            lb.Add((byte)VUReader.CalculateCheckSum(lb.ToArray()));

            return lb.ToArray();
        }

        /// <summary>
        /// Gets the uint as4 bytes.
        /// </summary>
        /// <param name="n">The n.</param>
        /// <returns>System.Byte[].</returns>
        private static byte[] GetUIntAs4Bytes(uint n)
        {
            byte[] b = new byte[4];
            // Most significant byte first, matching the order the VU expects for multi-byte
            // fields.
            b[0] = (byte)(n >> 24);
            b[1] = (byte)(n >> 16);
            b[2] = (byte)(n >> 8);
            b[3] = (byte)n;
            return b;
        }

        /// <summary>
        /// To the uint.
        /// </summary>
        /// <param name="b">The b.</param>
        /// <returns>System.UInt32.</returns>
        public static uint ToUint(byte[] b)
        {
            // Reads only the first four bytes and throws IndexOutOfRangeException if fewer are
            // given.
            byte b0 = b[0];
            byte b1 = b[1];
            byte b2 = b[2];
            byte b3 = b[3];
            // The inverse of GetUIntAs4Bytes: bytes 00 00 01 02 give 258.
            uint r = (((uint)b0) << 24) | (((uint)b1) << 16) | (((uint)b2) << 8) | (b3);
            return r;
        }


        #endregion

    }

    /// <summary>
    /// Enum VUTreps
    /// </summary>
    public enum VUTreps : byte
    {
        /// <summary>
        /// The overview
        /// </summary>
        Overview = 0x01,
        /// <summary>
        /// The activities
        /// </summary>
        Activities = 0x02,
        /// <summary>
        /// The events and faults
        /// </summary>
        EventsAndFaults = 0x03,
        /// <summary>
        /// The detailed speed
        /// </summary>
        DetailedSpeed = 0x04,
        /// <summary>
        /// The technical data
        /// </summary>
        TechnicalData = 0x05,
        /// <summary>
        /// The card download
        /// </summary>
        CardDownload = 0x06,
        /// <summary>
        /// The detailed speed4hz
        /// </summary>
        DetailedSpeed4hz = 0x00
    }
}
