/*
 * Sends synchronisation log messages to one shared EventLogger, which the static constructor
 * creates once with console output off and a "SYNC " console prefix. Every static member works on
 * that logger, so ConsoleLog switches console output for all callers.
 */
using System;

namespace TM.Synchroniser
{
    /// <summary>
    /// Synchroniser Logger
    /// </summary>
    public class SchedulerLogger
    {
        private static VelvoVex.EventLogger errorLogger;
        static SchedulerLogger()
        {
			errorLogger = new VelvoVex.EventLogger(false);
			errorLogger.ConsolePrefix = "SYNC ";
			errorLogger.ConsoleLog = false;
		}

        public SchedulerLogger()
        { }

        public static bool ConsoleLog
        {
            get { return errorLogger.ConsoleLog; }
            set { errorLogger.ConsoleLog = value; }
        }

        public static void Log(String s)
        {
            errorLogger.LogEvent(s);
        }

        public static void Log()
        {
            errorLogger.LogEvent(String.Empty);
        }

        public static String GetCachedLog()
        {
            return errorLogger.GetCachedLog();
        }
    }
}
