/*
 * Provides one shared, statically configured event logger for the remote-download code. Every
 * message goes into the logger's cache, and the log form reads that cache back. Console output,
 * file output and dated log names are all switched off, so entries stay in memory unless
 * ConsoleLog is turned on at run time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using VelvoVex;
using TM.Server;

namespace TM.Tacho.RemoteDownload
{
    public class RemoteDownloadLog
    {
        /// <summary>
        /// Created once by the static constructor and shared by every caller.
        /// </summary>
        private static EventLogger logger;

        /// <summary>
        /// If EventLogger's constructor itself throws, logger stays unassigned and only RTException
        /// receives the error.
        /// </summary>
        static RemoteDownloadLog()
        {
            try
            {
                logger = new EventLogger(false);
                logger.ConsolePrefix = "LOG: "; // //$NON-NLS-1$
                // Cache size is 1000; the form's view and the saved file both come from this
                // cache.
                logger.CacheSize = 1000;
                logger.ConsoleLog = false;
                logger.LogName = "RemoteDownload.log"; // //$NON-NLS-1$
                logger.LogNameDate = false;
                logger.Silent = true;
                logger.LogToFile = false;
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.LogEvent("TM.Tacho."); // //$NON-NLS-1$
                    logger.LogEvent(e.Message);
                    logger.LogEvent(e.StackTrace);
                }
                RTException.OnExceptionFired(e, MethodBase.GetCurrentMethod().Name);
            }
        }

        public static bool ConsoleLog
        {
            get { return logger.ConsoleLog; }
            set { logger.ConsoleLog = value; }
        }

        public static void Log(string s)
        {
            logger.LogEvent(s);
        }

        public static void Log()
        {
            logger.LogEvent(string.Empty);
        }

        public static string GetCachedLog()
        {
            return logger.GetCachedLog();
        }

        /// <summary>
        /// Debug, Warn and Error all make the same LogEvent call as Log, so the cached text carries
        /// no level.
        /// </summary>
        public static void Debug(string s)
        {
            logger.LogEvent(s);
        }

        public static void Warn(string s)
        {
            logger.LogEvent(s);
        }

        public static void Error(string s)
        {
            logger.LogEvent(s);
        }
    }
}
