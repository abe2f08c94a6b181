/*
 * Exceptions for header parsing: one puts the unrecognised vehicle code into both its message and
 * VehCode, while the other has a fixed message and leaves VehCode null.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader
{
    using System;

    public class ExceptionNoTechnicalTrep : Exception
    {
        public string VehCode { get; private set; }
        public ExceptionNoTechnicalTrep(string vehCode)
            : base("Unknown Vehicle: '" + vehCode + "'")
            { VehCode = vehCode; }
    }

    public class ExceptionNoOverviewTrep : Exception
    {
        public string VehCode { get; private set; }
        public ExceptionNoOverviewTrep()
            : base("Vehicle image has no overview trep.") { }
    }
}
