/*
 * Adds a Windows Firewall exception for TCP port 5432, named PostgreSQL, through the
 * WindowsFirewall helper and logs each step with PGLog. It skips systems whose OS version is below
 * 5.1.0 and adds the port only when the firewall check does not report it as enabled. Any
 * exception is logged and swallowed, so the caller gets no sign of failure.
 */
using System;
using VelvoVex.Postgresql.Tools;
using NetFwTypeLib;

namespace VelvoVex.Postgresql
{
    public class pgWinFirewall
    {
        // default postgres port
        public const int pgPort = 5432;

        // friendly name for the port
        public const string pgName = "PostgreSQL";

        public pgWinFirewall()
        {
        }

        /// <summary>
        /// add TCP port for postgres
        /// name of the port will be PostgreSQL
        /// </summary>
        public void AddFirewallException()
        {
            try
            {
                System.Version MinimumWindowsFirewall = new System.Version(5, 1, 0);

                PGLog.LogEvent("   OS version : " + System.Environment.OSVersion.Version.ToString());
                if (System.Environment.OSVersion.Version < MinimumWindowsFirewall) 
                {
                    PGLog.LogEvent("   Will not attempt to add firewall exception");
                    return;
                }

                WindowsFirewall winFirewall = new WindowsFirewall();
                bool enabled = false;

                PGLog.LogEvent("   Check if port is already enabled");
                // enabled starts false, so unless IsPortEnabled sets it to true through the ref
                // parameter, the code goes on to try to add the port. The returned code is only
                // logged, never checked.
                WindowsFirewall.FW_ERROR_CODE code = winFirewall.IsPortEnabled(pgPort, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, ref enabled);
                PGLog.LogEvent("   " + code.ToString());

                if (!enabled)
                {
                    PGLog.LogEvent("   Attempt to add excetion : " + pgPort + " : PostgreSQL");
                    code  = winFirewall.AddPort(pgPort, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, pgName);
                    PGLog.LogEvent("   " + code.ToString());
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so setup continues even when the firewall could
                // not be changed.
                PGLog.LogEvent("   ERROR attempting to add exception to firewall");
                PGLog.LogEvent("   " + e.Message);
            }
        }
    }
}
