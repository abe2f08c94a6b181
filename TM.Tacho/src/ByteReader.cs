/*
 * Reads a byte array in sequence through one shared cursor. ReadBytes and ReadByte both start at
 * the current position and advance it, and SetStartRead moves it.
 */
using Microsoft.Win32;
using VelvoVex;
using VelvoVex.Data;
using TM.Objects;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace TM.Tacho
{
    /// <summary>
    /// Read byte-off of byte[]
    /// </summary>
    public class ByteReader
    {
        private byte[] byteData;
        private int curPos =0;
        public ByteReader(byte[] data)
        {
            byteData = data;
        }
    
        /// <summary>
        /// Copies length bytes from the cursor onward. Reading past the end throws, and the bytes
        /// read before that still advance the cursor.
        /// </summary>
        public byte[] ReadBytes(int length)
        {
            int i = 0;
            byte[] byRead = new byte[length];
            while (i < length)
            {
                byRead[i] = byteData[curPos];
                i++;
                curPos++;
            }

            return byRead;
        }

        
        public byte ReadByte()
        {
            byte byRead = byteData[curPos];
            curPos++;
            return byRead;
        }
        public void SetStartRead(int start)
        {
            curPos = start;
        }
    }
}
