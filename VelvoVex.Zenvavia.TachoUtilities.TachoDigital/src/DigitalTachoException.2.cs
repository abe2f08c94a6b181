/*
 * Exception type for card-parsing failures; the format overload builds its message with
 * string.Format before passing it on.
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
