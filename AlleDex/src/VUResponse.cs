using System;
using System.Collections.Generic;
using System.IO;
using VelvoVex;
namespace AlleDex
{
    /// <summary>
    /// Class VUResponse
    /// </summary>
    public class VUResponse
    {

        #region Members
        /// <summary>
        /// The first byte
        /// </summary>
        byte _firstByte;

        /// <summary>
        /// The target byte
        /// </summary>
        byte _targetByte;

        /// <summary>
        /// The source byte
        /// </summary>
        byte _sourceByte;

        // Here the frame depends if it belongs to a TREP or not
        /// <summary>
        /// The length
        /// </summary>
        byte _length;
        /// <summary>
        /// The TREP byte
        /// </summary>
        byte _trepByte;

        /// <summary>
        /// The service identifier
        /// </summary>
        byte _serviceIdentifier;

        /// <summary>
        /// The length high byte
        /// </summary>
        byte _lengthHighByte;
        /// <summary>
        /// The length low byte
        /// </summary>
        byte _lengthLowByte;

        // Finally come the value delivered by the TREP item
        /// <summary>
        /// The combined length
        /// </summary>
        private uint _combinedLength;
        /// <summary>
        /// The TREP delivered value
        /// </summary>
        private byte[] _trepDeliveredValue;

        /// <summary>
        /// The check sum
        /// </summary>
        private byte _checkSum;

        /// <summary>
        /// The is error
        /// </summary>
        bool _isError;

        /// <summary>
        /// The error
        /// </summary>
        private byte _error;

        #endregion

        #region Methods


        /// <summary>
        /// Determines whether this instance is a negative response.
        /// </summary>
        /// <returns><c>true</c> if this instance is a negative response; otherwise, <c>false</c>.</returns>
        bool IsNegativeResponse()
        {
            // Negative replies have the header 80 F0 EE, with target and source swapped relative
            // to requests, length 03 and service identifier 7F.
            if (_firstByte != 0x80)
            {
                return false;
            }
            if (_targetByte != 0xF0)
            {
                return false;
            }
            if (_sourceByte != 0xEE)
            {
                return false;
            }
            if (_length != 0x03)
            {
                return false;
            }
            if (_serviceIdentifier != 0x7F)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Extracts the last error.
        /// </summary>
        void ExtractLastError()
        {
            if (!_isError)
            {
                return;
            }
            // A failed checksum first sets the code to 0xFF, which equals ChecksumFailure.
            if (!_isPositive)
            {
                _error = 0xFF;
            }
            // Otherwise a data byte, if present, is the negative-response code sent by
            // the VU.
            else if (_trepDeliveredValue.Length > 0)
            {
                _error = _trepDeliveredValue[0];
            }
        }
        #endregion


        #region Constructor/Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="VUResponse"/> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public VUResponse(Stream stream) : this(stream, false, 0)
        {
        }

        #region private member
        /// <summary>
        /// The is positive
        /// </summary>
        bool _isPositive = true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="VUResponse"/> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="readTREP">if set to <c>true</c> [read TREP].</param>
        /// <param name="msgNumber">The MSG number.</param>
        public VUResponse(Stream stream, bool readTREP, uint msgNumber)
        {
            Console.WriteLine("Reading data from the serial port");
            // ReadByte returns -1 at end of stream, and the cast turns it into 0xFF instead of
            // failing.
            _firstByte = (byte)stream.ReadByte();
            _targetByte = (byte)stream.ReadByte();
            _sourceByte = (byte)stream.ReadByte();
            _length = (byte)stream.ReadByte();
            _serviceIdentifier = (byte)stream.ReadByte();
            _isError = IsNegativeResponse();
            // The length byte counts the service identifier, so it is excluded from the data size.
            int pktLength = _length - 1;

            // Read the TREP part of the reponse only for legacy vu otherwise the response is direct
            // evidence - Gen 2 VU can send negative replies *with* TREP or *without * TREP.  Eg a Data not available reponse has no TREP together with checksum others have both TREP and checksum
            if ((readTREP) || (_isError)) // issues with gen2 vu for sending back negative messages without TREP id byte
            {
                _trepByte = (byte)stream.ReadByte();
                pktLength--;
            }

            if (!_isError)
            {
                // Frames after the first, or a first frame of length 255, carry a two-byte length
                // that is also counted in the length byte.
                if (msgNumber > 1 || _length == 0xFF)
                {
                    _lengthHighByte = (byte)stream.ReadByte();
                    _lengthLowByte = (byte)stream.ReadByte();
                    // The high byte comes first: 0x01 then 0x2C gives 300.
                    _combinedLength = ((uint)_lengthHighByte * 256 + _lengthLowByte);
                    pktLength -= 2;
                }
            }
            // Short frames can make the count negative; clamping gives an empty data array instead
            // of an exception.
            if (pktLength < 0)
            {
                pktLength = 0;
            }
            _trepDeliveredValue = new byte[pktLength];
            for (int n = 0; n < pktLength; n++)
            {
                _trepDeliveredValue[n] = (byte)stream.ReadByte();
            }
            // The checksum is read last, so the full frame is consumed even when it is invalid.
            _checkSum = (byte)stream.ReadByte();
            if (!IsChecksumValid(_checkSum))
            {
                // A bad checksum marks any frame as an error, including a frame that was positive.
                _isError = true;
            }

            if (_isError)
            {
                ExtractLastError();
            }

        }

        /// <summary>
        /// Determines whether [is checksum valid] [the specified checksum].
        /// </summary>
        /// <param name="checksum">The checksum.</param>
        /// <returns><c>true</c> if [is checksum valid] [the specified checksum]; otherwise, <c>false</c>.</returns>
        private bool IsChecksumValid(byte checksum)
        {
            List<byte> lb = new List<byte>();
            lb.Add(_firstByte);
            lb.Add(_targetByte);
            lb.Add(_sourceByte);
            lb.Add(_length);
            lb.Add(_serviceIdentifier);
            // A zero TREP byte is left out of the sum. This makes no difference, since zero adds
            // nothing.
            if (_trepByte > 0)
            {
                lb.Add(_trepByte);
            }
            // The length bytes are included only when their combined value is nonzero, which
            // mirrors how they were read.
            if (_combinedLength > 0)
            {
                lb.Add(_lengthHighByte);
                lb.Add(_lengthLowByte);
            }
            lb.AddRange(_trepDeliveredValue);
            // Also sets _isPositive, which ExtractLastError uses to choose the 0xFF code.
            _isPositive = VUReader.CalculateCheckSum(lb.ToArray()) == _checkSum;
            return _isPositive;
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets the original repsonse.
        /// </summary>
        /// <value>The original repsonse.</value>
        public byte[] OriginalRepsonse
        {
            get
            {
                // Rebuilds the frame from its parsed fields, so a zero TREP byte or zero extended
                // length is not shown.
                List<byte> lb = new List<byte>();
                lb.Add(_firstByte);
                lb.Add(_targetByte);
                lb.Add(_sourceByte);
                lb.Add(_length);
                lb.Add(_serviceIdentifier);
                if (_trepByte > 0)
                {
                    lb.Add(_trepByte);
                }
                if (_combinedLength > 0)
                {
                    lb.Add(_lengthHighByte);
                    lb.Add(_lengthLowByte);
                }
                lb.AddRange(_trepDeliveredValue);
                lb.Add(_checkSum);
                return lb.ToArray();
            }
        }

        /// <summary>
        /// Gets the header identifier.
        /// </summary>
        /// <value>The header identifier.</value>
        public byte[] HeaderIdentifier
        {
            get
            {
                byte[] h = new byte[4];
                h[0] = _firstByte;
                h[1] = _targetByte;
                h[2] = _sourceByte;
                h[3] = _serviceIdentifier;
                return h;
            }
        }

        #endregion
        #region Accessor functions
        /// <summary>
        /// Gets the first byte.
        /// </summary>
        /// <value>The first byte.</value>
        public byte FirstByte
        {
            get { return this._firstByte; }
        }

        /// <summary>
        /// Gets the target byte.
        /// </summary>
        /// <value>The target byte.</value>
        public byte TargetByte
        {
            get { return this._targetByte; }
        }

        /// <summary>
        /// Gets the source byte.
        /// </summary>
        /// <value>The source byte.</value>
        public byte SourceByte
        {
            get { return this._sourceByte; }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            get { return this._length; }
        }

        /// <summary>
        /// Gets the service identifier.
        /// </summary>
        /// <value>The service identifier.</value>
        public byte ServiceIdentifier
        {
            get { return this._serviceIdentifier; }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public byte[] Data
        {
            get { return this._trepDeliveredValue; }

        }
        /// <summary>
        /// Gets the check sum.
        /// </summary>
        /// <value>The check sum.</value>
        public byte CheckSum
        {
            get { return this._checkSum; }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        public byte Error
        {
            get { return this._error; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is error.
        /// </summary>
        /// <value><c>true</c> if this instance is error; otherwise, <c>false</c>.</value>
        public bool IsError
        {
            get { return this._isError; }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetErrorMessage()
        {
            if (!this.IsError)
            {
                return String.Empty;
            }
            // A code not in the enum is printed as its number.
            return ((VUNegativeResponses)_error).ToString();
        }
        #endregion
        #region override ToString
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string str = string.Empty;
            int nCount = 0;
            foreach (byte b in this.OriginalRepsonse)
            {
                // Each byte is shown as two uppercase hex digits, and the byte count follows in
                // brackets, for example "80 F0 [2]".
                str += b.ToString("X").PadLeft(2, '0');
                str += " ";
                nCount++;
            }
            return str + "[" + nCount + "]";
        }
        #endregion
    }
}
