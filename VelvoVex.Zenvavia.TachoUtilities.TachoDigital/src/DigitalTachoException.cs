/*
 * Exception type the card readers throw for malformed or unsupported images; the last constructor
 * formats its message with string.Format.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class DigitalTachoException : Exception
    {
        public DigitalTachoException()
        {
        }
        
        public DigitalTachoException(string s) : base(s)
        {
        }

        public DigitalTachoException(string format, params object[] args) : base(string.Format(format, args))
        {
        }
    }
}
