using System;
using System.Diagnostics;
using System.Resources;

namespace TM.Tacho.Card
{
    /// <summary>
    /// Log
    /// </summary>
    public class CardListenerLog
    {
        private static VelvoVex.EventLogger cardListenerLog;

        static CardListenerLog()
        {
            try
            {
                // The listener log writes to the console but not to a file. It keeps the last 1000
                // entries in memory.
                cardListenerLog = new VelvoVex.EventLogger(false);
                cardListenerLog.ConsolePrefix = "CL:";
                cardListenerLog.CacheSize = 1000;
                cardListenerLog.ConsoleLog = true;
                cardListenerLog.LogName = "SciCardReader";
                cardListenerLog.LogNameDate = false;
                cardListenerLog.Silent = true;
                cardListenerLog.LogToFile = false;
            }
            catch (Exception e)
            {
                if (cardListenerLog != null)
                {
                    cardListenerLog.LogEvent("Exception");
                    cardListenerLog.LogEvent(e.Message);
                    cardListenerLog.LogEvent(e.StackTrace);
                }
                // If setup fails, the field may stay null, and every later Log call would then
                // throw NullReferenceException.
                VelvoVex.RTException.OnExceptionFired(e, "Unable to initialise logging");
            }
        }

        /// <summary>
        /// Turn the Console logging on/off
        /// </summary>
        public static bool ConsoleLog
        {
            get
            {
                return cardListenerLog.ConsoleLog;
            }
            set
            {
                cardListenerLog.ConsoleLog = value;
            }
        }

        /// <summary>
        /// Log a message.
        /// </summary>
        /// <param name="s">an information message</param>
        public static void Log(string s)
        {
            // Log, Debug, Warn and Error all write the same way. The level is not recorded.
            cardListenerLog.LogEvent(s);
        }

        /// <summary>
        /// Log empty message
        /// </summary>
        public static void Log()
        {
            cardListenerLog.LogEvent(string.Empty);
        }

        /// <summary>
        /// Get cache
        /// </summary>
        /// <returns></returns>
        public static string GetCachedLog()
        {
            // Returns only the cached entries, up to CacheSize, not the full history.
            return cardListenerLog.GetCachedLog();
        }

        /// <summary>
        /// Log a message for debug level.
        /// </summary>
        /// <param name="s"></param>
        public static void Debug(string s)
        {
            cardListenerLog.LogEvent(s);
        }

        /// <summary>
        /// Log a message for warning level.
        /// </summary>
        /// <param name="s"></param>
        public static void Warn(string s)
        {
            cardListenerLog.LogEvent(s);
        }


        /// <summary>
        /// Log a message for error level.
        /// </summary>
        /// <param name="s"></param>
        public static void Error(string s)
        {
            cardListenerLog.LogEvent(s);
        }
    }
}
