using System;
using TM.Server;

namespace TM.Synchroniser
{
    /// <summary>
    /// The sync classes pass HandleException's message and retry flag by ref; the web session
    /// answers them through out.
    /// </summary>
    internal static class SyncSession
    {
        public static bool HandleException(this WebSessionMono session, Exception x, bool silentMode, ref string message, ref bool tryAgain)
        {
            return session.HandleException(x, silentMode, out message, out tryAgain);
        }
    }
}
