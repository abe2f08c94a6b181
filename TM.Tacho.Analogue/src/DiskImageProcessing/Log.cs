using System;
using System.IO;

namespace TM.Tacho.Analogue.DiskImageProcessing 
    {
    /// <summary>
    /// Logging functions
    /// </summary>
    internal class Log
    {
        /// <summary>
        /// Log level enumerations
        /// </summary>
        internal enum Level
        {
            /// <summary>
            /// Debug, information about internal states and values
            /// </summary>
            Debug   = 1,
            /// <summary>
            /// Information, such as progress indicators
            /// </summary>
            Info    = 2,
            /// <summary>
            /// A warning about a non-fatal condition that may affect output but processing can continue
            /// </summary>
            Warning = 4,
            /// <summary>
            /// An error condition that is fatal
            /// </summary>
            Error   = 8,
            /// <summary>
            /// Reserved for use by the objects package.  Use in your own log entry do not use.
            /// </summary>
            Audit   = 16
        }

        // Definition of private elements

        /// <summary>
        /// Private constructor to prevent instantiation of this class
        /// </summary>
        private Log() { }

        /// <summary>
        /// Debug is the lowest level, so by default every message is reported until setLevel raises
        /// the threshold.
        /// </summary>
        private static Level _level = Level.Debug;
        /// <summary>
        /// Optional second sink; when null, messages go to the console only.
        /// </summary>
        private static TextWriter _stream = null;

        /// <summary>
        /// Handles logging of error messages
        /// </summary>
        /// <param name="level">Log severity to apply to this message</param>
        /// <param name="message">Log message, takes on optional parameters in the manner of String.Format</param>
        /// <param name="args">Log message parameters</param>
        internal static void log( Level level, string message, params object[] args )
            {
			try
				{
				// Levels are compared by their numeric values, so any level at or above the
				// threshold is written, including Audit.
				if ( level >= _level )
					{
					string sl = string.Empty;
					sl += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ");
					sl += level.ToString();
					sl += " ";
					// A message holding a brace is written as it stands and its args are not
					// appended or substituted.
					if ( message.IndexOf('{') != -1 )
						sl += message;
						// format is in the string, act as a System.Console.Out function
					else
						{
						// Without format markers, each argument is appended after a space, with
						// nulls shown as "null", e.g. ("Bad period entry", 5, 9) gives "Bad period
						// entry 5 9".
						sl += message;
						foreach ( object o in args )
							{
							if ( o != null )
								{
								sl += " ";
								sl += o.ToString();
								}
							else
								sl += " null";
							}
						}
					// Every accepted message goes to the console even when a stream is set.
					System.Console.WriteLine(sl);
					if ( _stream != null )
						_stream.WriteLine(sl);
					}
				}
			catch ( Exception e )
				{
				// A failure while logging is reported on the console and swallowed, so logging
				// never throws to the caller.
				System.Console.WriteLine();
				System.Console.WriteLine("EXCEPTION : TM.Tacho.Analogue.DiskImageProcessing,Log.log()");
				System.Console.WriteLine(e.Message);
				System.Console.WriteLine(e.StackTrace);
				System.Console.WriteLine();
				}
			}

        /// <summary>
        /// Sets a data stream for writing log messages to
        /// </summary>
        /// <param name="ts">A data stream that is to be written to</param>
        internal static void setLogStream( TextWriter ts )
            {
			_stream = ts;
			}

        /// <summary>
        /// Logs a message as an Error log entry
        /// </summary>
        /// <param name="message">Message, may include format markers</param>
        /// <param name="args">Message parameter list</param>
        internal static void error( string message, params object[] args )
            {
			// An empty args array is swapped for a new empty array before passing it on; the same
			// pattern repeats in the other level helpers.
			if ( args.Length>0 )
                log( Level.Error, message, args );
			else
                log( Level.Error, message, new object[0]{} );
			}

        /// <summary>
        /// Logs a message as a Warning log entry
        /// </summary>
        /// <param name="message">Message, may include format markers</param>
        /// <param name="args">Message parameter list</param>
        internal static void warning( string message, params object[] args )
            {
			if ( args.Length>0 )
                log( Level.Warning, message, args );
			else
                log( Level.Warning, message, new object[0]{} );
			}

        /// <summary>
        /// Logs a message as an Info log entry
        /// </summary>
        /// <param name="message">Message, may include format markers</param>
        /// <param name="args">Message parameter list</param>
        internal static void info( string message, params object[] args )
            {
			if ( args.Length>0 )
                log( Level.Info, message, args );
			else
                log( Level.Info, message, new object[0]{} );
			}

        /// <summary>
        /// Logs a message as a Debug log entry
        /// </summary>
        /// <param name="message">Message, may include format markers</param>
        /// <param name="args">Message parameter list</param>
        internal static void debug( string message, params object[] args )
            {
			if ( args.Length>0 )
                log( Level.Debug, message, args );
			else
                log( Level.Debug, message, new object[0]{} );
			}


        /// <summary>
        /// Sets the minimum log level that must be equalled or exceeded before log messages are actually reported.
        /// </summary>
        /// <param name="level">Log level used by "log" and "getLevel" functions</param>
        internal static void setLevel( Level level )
            { _level = level; }
            
        /// <summary>
        /// Reports whether debug messages are currently logged.
        /// </summary>
        /// <returns>True when the current log level includes debug messages</returns>
        internal static bool isDebug()
            { return _level <= Level.Debug; }
			}
			
	}
