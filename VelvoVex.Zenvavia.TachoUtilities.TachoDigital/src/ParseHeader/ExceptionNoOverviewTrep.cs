/*
 * Exception for a vehicle image that lacks an overview trep, raised with a fixed message.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader
{
    public class ExceptionNoOverviewTrep : Exception
    {
        public string VehCode
        {
            get;
            private set;
        }

        public ExceptionNoOverviewTrep()
            : base("Vehicle image has no overview trep.")
        {
        }
    }
}
