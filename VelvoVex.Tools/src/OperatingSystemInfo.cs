/*
 * Static helpers about the running Windows system and process: a major-version test, an
 * Administrators-role check for the current identity, a relaunch of the current executable through
 * the shell "runas" verb, and a mapping from OS version numbers to a product name. RestartElevated
 * starts the new process first and calls Application.Exit only if that start succeeded.
 * RTApplication combines IsAdmin, IsVista and RestartElevated into its elevation prompt.
 */
using System;
using System.Net.Mail;

namespace VelvoVex.Tools
{
    public class OperatingSystemInfo
    {
        public OperatingSystemInfo()
        {
        }


        /// <summary>
        /// Compares only the major number, so 6.0, 6.1 and any higher major version all give true.
        /// </summary>
        public static bool IsVista
        {
            get { return (Environment.OSVersion.Version.Major >= 6); }
        }


        /// <summary>
        /// Checks the current process token for the built-in Administrators role. Under UAC, a
        /// non-elevated token reports false even for an account in that group.
        /// </summary>
        public static bool IsAdmin()
        {
            System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Environment.GetCommandLineArgs puts the program path first, so that path is also passed
        /// to the new process as its first argument.
        /// </summary>
        public static void RestartElevated() //restart this tool as an administrator
        {
            RestartElevated(Environment.GetCommandLineArgs());
        }


        /// <summary>
        /// UseShellExecute must be true for the "runas" verb to take effect and raise the elevation
        /// prompt. Arguments are joined with a trailing space and no quoting: {"a", "b c"} becomes
        /// "a b c ".
        /// </summary>
        public static void RestartElevated(string[] arguments) //restart this tool as an administrator
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            startInfo.Verb = "runas";
            startInfo.Arguments = string.Empty;
            foreach (string item in arguments)
            {
                startInfo.Arguments += item;
                startInfo.Arguments += " ";
            }

            
            // If Start throws, for example when the user declines the elevation prompt, the method
            // returns and this instance keeps running.
            try
            {
                System.Diagnostics.Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                return;
            }

            try
            {
                // Reached only after the elevated copy has started; any exception from Exit is
                // swallowed.
                System.Windows.Forms.Application.Exit();
            }
            catch { };
        }


        /// <summary>
        /// Maps the major and minor version to a name: 5.1 gives "Windows XP" and 6.1 gives
        /// "Windows 7". Pairs not listed, such as 5.3, 6.4 or major 10, return an empty string.
        /// </summary>
        public static string GetOSVersion() // WINDOWS version
        {
            if (Environment.OSVersion.Version.Major == 3)
            {
                return "Windows NT 3.51";
            }
            else if (Environment.OSVersion.Version.Major == 4)
            {
                return "Windows NT 4.0";
            }
            else if (Environment.OSVersion.Version.Major == 5)
            {
                if (Environment.OSVersion.Version.Minor == 0)
                {
                    return "Windows 2000";
                }
                else if (Environment.OSVersion.Version.Minor == 1)
                {
                    return "Windows XP";
                }
                else if (Environment.OSVersion.Version.Minor == 2)
                {
                    return "Windows Server 2003";
                }
                else
                {
                    return string.Empty;
                }
            }
            else if (Environment.OSVersion.Version.Major == 6)
            {
                if (Environment.OSVersion.Version.Minor == 0)
                {
                    return  "Windows Vista";
                }
                else if (Environment.OSVersion.Version.Minor == 1)
                {
                    return  "Windows 7";
                }
                else if (Environment.OSVersion.Version.Minor == 2)
                {
                    return  "Windows 8";
                }
                else if (Environment.OSVersion.Version.Minor == 3)
                {
                    return  "Windows 8.1";
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

    }
}
