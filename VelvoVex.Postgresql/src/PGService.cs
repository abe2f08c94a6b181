/*
 * Finds a PostgreSQL Windows service, reads its command line and data directory from the registry,
 * and starts, stops, registers or unregisters it. The constructor and Reload fill three fields in
 * a fixed order: first the ServiceController, then the registry ImagePath for that service, then
 * the data path parsed out of that ImagePath. Each step depends on the one before it. Every status
 * read refreshes the controller first. Install and remove run pg_ctl and then call Reload so the
 * fields follow the new registration.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Collections.Generic;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// This class is specialized to wrap up all the features needed 
    /// to manage a PostgreSQL Windows Service.
    /// </summary>
    public class PGService
    {
        private const string defaultServiceName = "VelvoVex PostgreSQL";
        /// <summary>
        /// Null when no service was found. Start, Stop and Restart throw in that case, while the
        /// other members return empty or false.
        /// </summary>
        private ServiceController service = null;
        private string executeablePath = string.Empty;
        private string pgDataPath = string.Empty;
        /// <summary>
        /// Thirty seconds, the longest Start and Stop wait for the target status.
        /// </summary>
        private TimeSpan tsWait = new TimeSpan(0, 0, 30);

        #region properties
        public string ServiceName
        {
            get
            {
                if (service == null) return string.Empty;
                return service.ServiceName;
            }
        }

        public string DisplayName
        {
            get
            {
                if (service == null) return string.Empty;
                return service.DisplayName;
            }
        }

        public string ExecutablePath
        {
            get
            {
                return executeablePath;
            }
        }

        public string DataPath
        {
            get
            {
                return pgDataPath;
            }
        }
        #endregion

        #region constructors
        public PGService()
        {
            Reload();
        }
        #endregion


        /// <summary>
        /// Tries the default name first. Only if that lookup fails or resolves to a different key
        /// name does it take the first service that GetAllPostgreSqlServices returns, in
        /// enumeration order.
        /// </summary>
        private ServiceController getPostgreSQLServeice()
        {
            ServiceController service;
            // First check for the default service

            try
            {
                service = new ServiceController(defaultServiceName);
                // Reading ServiceName throws when no such service is installed, and the empty
                // catch absorbs that. A controller matched by display name alone reports a
                // different key name here and is rejected.
                if (service.ServiceName == defaultServiceName)
                {
                    return service;
                }
            }
            catch { }

            ServiceController[] services = GetAllPostgreSqlServices();
            if (services.Length > 0)
                return services[0];
            else
            {
                PGLog.LogEvent("   Could not find postgresql service");
                return null;
            }
        }

        /// <summary>
        /// Initialises the properties
        /// </summary>
        public void Reload()
        {
            service = null;
            executeablePath = string.Empty;

            // The order matters: the executable path needs the service name, and the data path is
            // parsed from the executable path.
            service = getPostgreSQLServeice();
            executeablePath = getExecutablePath();
            pgDataPath = getDataPath();
        }

        private string getExecutablePath()
        {
            if (service == null) return string.Empty;

            try
            {
                // Walks HKLM\SYSTEM\CurrentControlSet\Services\<name>. OpenSubKey returns null for
                // a missing key, so any gap ends in an exception. That exception is logged and
                // rethrown, and it propagates out of Reload and the constructor.
                RegistryKey baseRk = Registry.LocalMachine;
                baseRk = baseRk.OpenSubKey("SYSTEM");
                baseRk = baseRk.OpenSubKey("CurrentControlSet");
                baseRk = baseRk.OpenSubKey("Services");
                baseRk = baseRk.OpenSubKey(ServiceName);
                return baseRk.GetValue("ImagePath").ToString();
            }
            catch (Exception ex) 
            {
                PGLog.LogEvent("PostgreSQL Service has no path to executable!");
                PGLog.LogEvent("Error @ PGService.getExecutablePath()");
                PGLog.LogException(ex);
                throw new Exception("PostgreSQL Service has no path to executable!");
            }

        }

        private string getDataPath()
        {
            if (executeablePath == string.Empty) return string.Empty;

            // Takes the first quoted value after " -D ". For example, from an ImagePath ending in
            // -D "C:/pg/data" -w, the two quotes bound C:/pg/data, which becomes C:\pg\data.
            int startPos = executeablePath.IndexOf(" -D ");
            startPos = executeablePath.IndexOf("\"", startPos);
            // Steps past the opening quote so the slice excludes it.
            startPos++;
            int endPos = executeablePath.IndexOf("\"", startPos);
            string result = executeablePath.Substring(startPos, endPos - startPos);
            result = result.Replace("/", "\\"); // keep windows path format
            return result;
        }

        #region Service controls

        public bool Start()
        {
            if (service == null) throw new Exception("PostgreSQL Service not found");

            PGLog.LogEvent("Start Service : " + ServiceName);
            // ServiceController caches Status, so without Refresh a change made elsewhere would
            // read as the old state.
            service.Refresh();
            if (service.Status != ServiceControllerStatus.Running)
            {
                service.Start();
                // If Running is not reached within tsWait, the timeout surfaces as
                // System.ServiceProcess.TimeoutException from WaitForStatus.
                service.WaitForStatus(ServiceControllerStatus.Running, tsWait);
            }
            PGLog.LogEvent("   status : " + service.Status.ToString());
            return service.Status == ServiceControllerStatus.Running;
        }

        public bool Stop()
        {
            if (service == null) throw new Exception("PostgreSQL Service not found");

            PGLog.LogEvent("Stop Service : " + ServiceName);
            service.Refresh();
            if (service.Status != ServiceControllerStatus.Stopped)
            {
                service.Stop();
                // Same pattern as Start, but waiting for Stopped.
                service.WaitForStatus(ServiceControllerStatus.Stopped, tsWait);
            }
            PGLog.LogEvent("   status : " + service.Status.ToString());
            return service.Status == ServiceControllerStatus.Stopped;
        }

        public bool Restart()
        {
            if (service == null) throw new Exception("PostgreSQL Service not found");
            
            PGLog.LogEvent("Restart Service : " + ServiceName);
            // The boolean results of Stop and Start are not checked, so this returns true whenever
            // neither throws. The two-second sleep runs after Start, before returning.
            Stop();
            Start();
            System.Threading.Thread.Sleep(2000);
            return true;
        }

        /// <summary>
        /// True when discovery found a service; the service manager is not queried again.
        /// </summary>
        public bool Exits
        {
            get
            {
                if (service != null)
                {
                    return true;
                }
                return false;
            }
        }
        public bool IsRunning
        {
            get
            {
                if (service != null)
                {
                    // Refreshes before reading so the answer reflects the current state rather
                    // than the cached one.
                    service.Refresh();
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public string GetStatus()
        {
            if (service != null)
            {
                service.Refresh();
                return service.Status.ToString();
            }
            else
                return "Service does not exist!";
        }
        #endregion

        #region Install methods

        /// <summary>
        /// Registers PostgreSQL as a Windows service
        /// </summary>
        /// <param name="winPgUser">Windows user account PostgreSQL will be running under</param>
        /// <param name="pgversion">Version that is installed from archive</param>
        /// <param name="pgDirList">Directories that were set while copying files from archive</param>
        /// <param name="winPgPass">Windows password for the user account</param>
        public void InstallService(PGDirectories pgDirList, string winPgUser, string winPgPass, Version pgversion)
        {
            string displayName;
            string dataDirectory;
            string executable;
            string paramaters;

            displayName = "\"VelvoVex PostgreSQL " + pgversion.Major + "." + pgversion.Minor + "\"";
            // pg_ctl receives the data directory with forward slashes, and getDataPath turns them
            // back into backslashes after Reload.
            dataDirectory = pgDirList.DataDirectory.Replace('\\', '/');
            displayName = "PostgreSQL";

            executable = System.IO.Path.Combine(pgDirList.BinDirectory, "pg_ctl");
            // Builds, for example, register -N PostgreSQL -U "svc" -P "pw" -D "C:/pg/data". The
            // user, password and directory go through QuoteArgument so spaces or quotes stay
            // inside one argument, while the name after -N is the plain value PostgreSQL.
            paramaters = "register -N " + displayName + " -U " + QuoteArgument(winPgUser) + " -P " + QuoteArgument(winPgPass);
            paramaters += " -D " + QuoteArgument(dataDirectory);
            CommandLine.Run(executable, paramaters);

            // Runs discovery again so the fields describe the service as now registered.
            Reload();
        }

        /// <summary>
        /// Removes postgreSQL as a Windows service
        /// </summary>
        public void RemoveService()
        {
            string executable = "pg_ctl";
            // Quotes ServiceName directly rather than through QuoteArgument. After unregistering,
            // Reload either finds another PostgreSQL service or leaves the fields empty.
            string args = "unregister -N \"" + ServiceName + "\"";
            CommandLine.Run(executable, args);
            Reload();
        }
        #endregion

        /// <summary>
        /// Wraps a value in quotes so it is passed as a single command line argument
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Null is quoted as an empty argument, which comes out as two quote marks.
            if (value == null) value = string.Empty;

            // Follows Windows command-line parsing rules. Backslashes are counted and emitted only
            // once the next character is known, because their meaning depends on whether a quote
            // follows.
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Before a quote, the backslashes are doubled and one more escapes the quote. For
                // example, a\"b becomes "a\\\"b".
                if (c == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they do not escape the closing quote, so C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        public ServiceController[] GetAllPostgreSqlServices()
        {
            ServiceController[] scServices;

            List<ServiceController> result = new List<ServiceController>();

            scServices = ServiceController.GetServices();
            foreach (ServiceController service in scServices)
            {
                // Uppercasing makes the display-name match case-insensitive, and the result keeps
                // the order that GetServices returns.
                if (service.DisplayName.ToUpper().Contains("POSTGRESQL"))
                {
                    result.Add(service);
                }
            }
            return result.ToArray();
        }

    }
}
