using System;
using System.IO;
using System.Windows.Forms;
using VelvoVex.Postgresql.Configuration;

namespace VelvoVex.Postgresql.Tools
{
    /// <summary>
    /// A new install of the local PostgreSQL server into the given directories: binaries from the
    /// archive shipped beside the program, the Windows account, PGDATA/PATH, initdb, the default
    /// configuration, the Windows service, and the setup flag last.
    /// </summary>
    public class PGSetup
    {
        private PGDirectories dirs;

        public event PGInstallerStatus InstallStateChanged;

        public PGSetup(PGDirectories dirs)
        {
            this.dirs = dirs;
        }

        public PGSetup(string pgRootDir) : this(PGDirectories.CreateFromPGRoot(pgRootDir))
        {
        }

        private void onInstallStateChanged(string stateDesc)
        {
            PGLog.LogEvent(stateDesc);
            if (InstallStateChanged != null) InstallStateChanged(this, new EventArgs(), stateDesc);
        }

        /// <summary>Any failing step throws, and the setup flag is then not written.</summary>
        public void RunSetup()
        {
            onInstallStateChanged("Install PostgreSQL Binaries");
            PGBinaries binaries = new PGBinaries(Application.StartupPath);
            Directory.CreateDirectory(dirs.BaseDirectory);
            binaries.UnpackPgBinaries(dirs.BaseDirectory);

            onInstallStateChanged("Check PG Directories");
            Directory.CreateDirectory(dirs.DataDirectory);
            Directory.CreateDirectory(dirs.LogDirectory);

            onInstallStateChanged("Set Directory permissons");
            PGWindowsUser winuser = new PGWindowsUser();
            FilePermissions.SetPermisson(dirs.BaseDirectory, winuser.Username);
            FilePermissions.SetPermisson(dirs.DataDirectory, winuser.Username);
            FilePermissions.SetPermisson(dirs.LogDirectory, winuser.Username);

            onInstallStateChanged("Set System Paths");
            PGSystemPath systemPath = new PGSystemPath();
            systemPath.SetPgData(dirs.DataDirectory);
            systemPath.SetSystemPath(dirs);

            onInstallStateChanged("Initialise Database");
            PGInitialiseDb initdb = new PGInitialiseDb(dirs, winuser);
            if (!initdb.DataDirectoryInitialised)
                initdb.InitialiseDatabase();

            onInstallStateChanged("Configure");
            SetDefaultPGConfig();
            SetDefaultPGAccessConfig();

            onInstallStateChanged("Service");
            PGService service = new PGService();
            if (service.Exits) service.RemoveService();
            service.InstallService(dirs, winuser.Username, winuser.Password, PGServerInformation.RequiredPostgreSQLVersion);
            onInstallStateChanged("Start PostgreSQL");
            service.Start();

            PGSetupFlag.CreateFlag(dirs.BaseDirectory);
            onInstallStateChanged("Setup Complete");
        }

        /// <summary>Sets postgresql.conf of the data directory back to the default port.</summary>
        public void SetDefaultPGConfig()
        {
            ConfigurationFile config = ConfigurationFile.LoadConfiguration(dirs.DataDirectory);
            if (config == null)
                throw new Exception("No postgresql.conf in " + dirs.DataDirectory);
            config.Port = PGServerInformation.DefaultPort;
            config.Save();
        }

        /// <summary>Local connections (IPv4 and IPv6 lines of pg_hba.conf) log in with a password.</summary>
        public void SetDefaultPGAccessConfig()
        {
            ClientAuthenticationFile hba = new ClientAuthenticationFile(dirs.DataDirectory);
            foreach (ClientConnection connection in hba.ClientConnetions)
            {
                connection.Method = "md5";
            }
            hba.Save();
        }
    }
}
