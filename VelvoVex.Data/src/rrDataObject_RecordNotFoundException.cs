/*
 * Message-only exception that rrDataObjectChild.DbSelect catches and logs instead of failing.
 */
using System;

namespace VelvoVex.Data
{
    public class rrDataObject_RecordNotFoundException : Exception
    {
        public rrDataObject_RecordNotFoundException(string meesage)
            : base(meesage)
        { }
    }
}
