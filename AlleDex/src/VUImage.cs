using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AlleDex
{
    /// <summary>
    /// Class VUImage
    /// </summary>
    public class VUImage
    {
        #region member

        /// <summary>
        /// The buffer data
        /// </summary>
        private List<byte> _bufferData = new List<byte>();

        /// <summary>
        /// The buffer request
        /// </summary>
        private List<Byte> _bufferRequest;

        /// <summary>
        /// The file name
        /// </summary>
        public string fileName;

        #endregion

        #region public methods

        /// <summary>
        /// Starts the new request.
        /// </summary>
        /// <param name="dataFile">The data file.</param>
        /// <exception cref="System.Exception">The card must be downloaded before the VU can be downloaded.</exception>
        public void StartNewRequest(VUTreps dataFile)
        {
            // if new active date the add to data table...
            _bufferRequest = new List<byte>();
            // Each data-file request starts with 0x76 then the subfunction byte, so every saved
            // block is self-describing. A card download adds no such header.
            if (dataFile != VUTreps.CardDownload)
            {
                // for file downloads after 0x76 is the service identifier then the subfunction
                _bufferRequest.Add(0x76);
                _bufferRequest.Add((byte)dataFile);
            }
            else
            {
                // A card download must be the first block in the image. Once any VU data is
                // buffered, a card request is refused.
                if (_bufferData.Count > 0)
                {
                    throw new Exception("The card must be downloaded before the VU can be downloaded.");
                }
            }

        }

        /// <summary>
        /// Adds the vu response.
        /// </summary>
        /// <param name="response">The response.</param>
        public void AddVUResponse(VUResponse response)
        {
            if (!response.IsError)
            {
                // The data of error frames is dropped, so negative replies never reach the saved
                // image.
                _bufferRequest.AddRange(response.Data);
            }
        }

        /// <summary>
        /// Ends the data request.
        /// </summary>
        public void EndDataRequest()
        {
            // A request holding only its two header bytes had no data and is discarded. A
            // headerless card request is kept only if it holds at least three bytes.
            if (_bufferRequest.Count > 2)
            {
                _bufferData.AddRange(_bufferRequest);
            }
        }

        /// <summary>
        /// Saves the file binary.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SaveFileBinary(String fileName)
        {
            try
            {
                this.fileName = fileName;
                BinaryWriter sw;
                // FileMode.Create truncates an existing file, so each save replaces the previous
                // one completely.
                FileStream fstream = new FileStream(fileName, FileMode.Create);
                sw = new BinaryWriter(fstream);
                foreach (byte b in _bufferData)
                {
                    sw.Write(b);
                }
                sw.Close();
                fstream.Close();
                Console.WriteLine("Written to " + this.fileName);
            }
            catch (IOException e)
            {
                // Only IOException is caught here; other exceptions, such as access denied, reach
                // the caller.
                Console.WriteLine("Error holding file");
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Saves the file base64.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SaveFileBase64(String fileName)
        {
            String data = GetBase64();

            try
            {
                StreamWriter outfile = new StreamWriter(fileName, false, Encoding.ASCII);
                outfile.Write(data);
                outfile.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error file : {0} ", e.Message);
            }

        }

        /// <summary>
        /// Gets the base64.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetBase64()
        {
            // FileData builds a new array on every call, so later downloads never change the
            // string already returned.
            byte[] b = FileData;
            string s = string.Empty;
            try
            {
                // An empty image gives an empty array, which encodes to an empty string.
                s = Convert.ToBase64String(b, 0, b.Length);
            }
            catch (ArgumentException)
            {
            }
            return s;
        }
        #endregion
        #region member
        /// <summary>
        /// Gets or sets the file data.
        /// </summary>
        /// <value>The file data.</value>
        public byte[] FileData
        {
            // Returns a copy; changing the returned array leaves the buffer unchanged.
            get { return _bufferData.ToArray(); }
            // The setter appends to the buffer rather than replacing it, so setting it twice
            // concatenates the two arrays.
            set { _bufferData.AddRange(value); }
        }
        #endregion
    }
}
