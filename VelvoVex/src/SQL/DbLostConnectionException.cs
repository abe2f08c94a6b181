/*
 * Exception raised when the database connection is lost in a transaction or cannot be restored by
 * reconnecting.
 */
using System;

namespace VelvoVex.SQL
{
    public class DbLostConnectionException : Exception
    {
        #region Constructors

        public DbLostConnectionException(string message) : base(message) { }

        public DbLostConnectionException(string message, Exception innerException)
            : base(message, innerException) { }

        #endregion
    }
}
