/*
 * Error carriers for the synchroniser. SyncAgainException is an exception that also carries a
 * location string. SyncError is a location, message and exception record; the Insert calls in the
 * sync classes receive it as an out parameter, and its SetError logs through tmMessage.
 */
using System;
using VelvoVex;
using TM.Server;

namespace TM.Synchroniser
{
    /// <summary>
    /// Represents a Synchroniser Exception that indicates that
    /// the synchronisation may occur again, pending certain variables
    /// </summary>
    public class SyncAgainException : Exception
    {
        private string strLocation;

        /// <summary>
        /// The location is kept apart from the base message.
        /// </summary>
        public SyncAgainException(string location, string message) : base(message)
        {
            SetLocation(location);
        }

        public string Location
        {
            get { return strLocation; }
        }

        private void SetLocation(string location)
        {
            strLocation = location;
        }
    }

    public class SyncError
    {
        string location;
        string message;
        Exception error;

        public SyncError(string location)
            : this(location, string.Empty, null)
        { }
        
        /// <summary>
        /// This form leaves the location empty, so SetError logs under "Synchroniser " with nothing
        /// after it.
        /// </summary>
        public SyncError(string message, Exception error)
            : this(string.Empty, message, error)
        { }

        public SyncError(string location, string message, Exception error)
        {
            this.location = location;
            this.message = message;
            this.error = error;
        }

        public string Location
        {
            get { return location; }
        }

        public string Message
        {
            get { return message; }
        }

        public Exception Error { get { return error; } }

        /// <summary>
        /// Set error to given string and raise exception for log
        /// </summary>
        /// <param name="msg">
        /// Error detail
        /// </param>
        public void SetError(string msg)
        {
            SetError(msg, null);
        }
        /// <summary>
        /// Overwrites message and error. When x is null, a new Exception wrapping msg is made only
        /// for logging, and the stored error stays null.
        /// </summary>
        public void SetError(string msg, Exception x)
        {
            message = msg;
            error = x;
            if (x == null)
                x = new Exception(msg);
            tmMessage.LogError(x, "Synchroniser " + location);
        }
    }
}
