/*
 * Exception for a vehicle image that lacks a technical trep; the vehicle code is kept in VehCode
 * and quoted in the message.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader
{
    public class ExceptionNoTechnicalTrep : Exception
    {
        public string VehCode
        {
            get;
            private set;
        }

        public ExceptionNoTechnicalTrep(string vehCode)
            : base("Vehicle image has no technical trep: '" + vehCode + "'")
        {
            this.VehCode = vehCode;
        }
    }
}
