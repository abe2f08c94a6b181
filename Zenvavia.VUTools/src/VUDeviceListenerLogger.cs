/*
 * Wraps one static EventLogger shared by the whole process, so every caller logs into the same
 * cache and, when file logging is enabled, the same file. The static constructor reads
 * VUDeviceLogFile once to set file logging and sets CacheSize to 1000. GetCachedLog returns the
 * cache, which the log form displays.
 */
using System;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex;
using TM.Settings;

namespace Zenvavia.VUTools
{
    public class VUDeviceListenerLogger
    {
        private static EventLogger m_EventLogger;

        static VUDeviceListenerLogger()
        {
            m_EventLogger = new EventLogger(TM.Settings.tmSettings.VUDeviceLogFile, "tmVUDeviceListenerLog");
            m_EventLogger.ConsolePrefix = "tmVUDeviceListenerLog";
            m_EventLogger.CacheSize = 1000;
        }

        public static bool LogToFile
        {
            get { return m_EventLogger.LogToFile; }
            set { m_EventLogger.LogToFile = value; }
        }
        public static bool ConsoleLog
        {
            get { return m_EventLogger.ConsoleLog; }
            set { m_EventLogger.ConsoleLog = value; }
        }
        public static void Log(string s)
        {
            m_EventLogger.LogEvent(s);
        }

        public static void Log()
        {
            m_EventLogger.LogEvent(string.Empty);
        }

        /// <summary>
        /// Logs three entries (location, message and stack trace), or six when there is an inner
        /// exception. Only one level of inner exception is logged.
        /// </summary>
        public static void Log(Exception x, string location)
        {
            m_EventLogger.LogEvent("Error : " + location);
            m_EventLogger.LogEvent(x.Message);
            m_EventLogger.LogEvent(x.StackTrace);
            if (x.InnerException != null)
            {
                m_EventLogger.LogEvent("Inner Exception : ");
                m_EventLogger.LogEvent(x.InnerException.Message);
                m_EventLogger.LogEvent(x.InnerException.StackTrace);
            }
        }

        public static string GetCachedLog()
        {
            return m_EventLogger.GetCachedLog();
        }
    }
}
