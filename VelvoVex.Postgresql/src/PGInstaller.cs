/*
 * Decides whether the local PostgreSQL server needs nothing, a new install, a resumable upgrade or
 * a configuration rewrite for a non-default port, and then carries out that one path. RunInstaller
 * reads the state held by the supplied PGServerInformation and dispatches to installPostgresql,
 * upgradePostgresql or changePostgreSQLPort. Any exception is logged before being rethrown. The
 * upgrade walks a fixed sequence of steps and records finished steps on the server's
 * PGUpgradeStatus, so a later run that finds UpgradeInProgress skips the steps already marked
 * done. Progress text goes through OnInstallStateChanged, which both logs it and raises
 * InstallStateChanged.
 */
using System;
using System.IO;
using System.Threading;
using VelvoVex.Tools;
using RTServerMessage = TM.Server.tmMessage;
using VelvoVex.Postgresql.Tools;

namespace VelvoVex.Postgresql
{
    public class PGInstaller
    {
        /// <summary>
        /// Server state that every decision in this class reads. Install, upgrade and port change
        /// each call Refresh on it after their work, so later reads see the new installation.
        /// </summary>
        private PGServerInformation pgServer;
        /// <summary>
        /// The default constructor builds its own PGServerInformation; the other constructor lets a
        /// caller supply one, for example one already inspected.
        /// </summary>
        public PGInstaller() : this(new PGServerInformation())
        {
        }
        public PGInstaller(PGServerInformation pgServer)
        {
            this.pgServer = pgServer;
        }
        /// <summary>
        /// Returns true when this machine needs no Postgres or the chosen step finishes. The
        /// install and upgrade results are returned directly, so the port check and the final
        /// existence check only run when neither an install nor an upgrade was required. Exceptions
        /// are logged, including one level of inner exception, and then rethrown.
        /// </summary>
        public bool RunInstaller()
        {
            try
            {
                // HEADER...
                PGLog.LogEvent("PostgreSqlInstaller");
                PGLog.LogEvent("-------------------");
                PGLog.LogEvent();
                PGLog.LogEvent(pgServer.ToString());
                PGLog.LogEvent();

                // CHECK FOR LOCAL SERVER...
                if (!PGServerInformation.ShouldPostgresExist(ClientSettings.Server))
                {
                    // A machine that is not expected to host Postgres counts as success, so the
                    // caller carries on normally.
                    PGLog.LogEvent("Postgresql is not required on this machine. server:" + ClientSettings.Server);
                    return true;
                }

                // RESUME ANY INSTALL IN PROGRESS...
                if (pgServer.UpgradeInProgress)
                {
                    // An interrupted upgrade is resumed before any other check, so a half-finished
                    // upgrade is completed rather than being treated as needing a new install or
                    // as already up to date.
                    return upgradePostgresql();
                }

                // PERFORM A NEW INSTALL
                if (pgServer.NewInstallRequired)
                {
                    // A new install takes precedence over an upgrade, and its boolean result is
                    // returned as it is.
                    return installPostgresql();
                }

                // PERFORM UPGRADE
                if (pgServer.UpgradeRequired)
                {
                    return upgradePostgresql();
                }

                // PORT CHANGE
                if (pgServer.Port != PGServerInformation.DefaultPort)
                {
                    // Failures here surface only as exceptions, which the outer catch logs and
                    // rethrows. On success, execution falls through to the existence check and the
                    // closing log lines.
                    changePostgreSQLPort();
                }

                // OTHERWISE ALL OK?
                if (!pgServer.Exists)
                {
                    // not implemented yet
                    throw new Exception("Not implemented installing fresh postgresql");
                }

                // SUCCESS...
                PGLog.LogEvent();
                PGLog.LogEvent("End");
                return true;
            }
            catch (Exception ex)
            {
                // HEADER...
                PGLog.LogEvent("-------------------------------");
                // Only the top exception and its direct inner exception are written. The bare
                // throw below keeps the original stack trace for the caller.
                PGLog.LogEvent("EXCEPTION");
                PGLog.LogEvent(ex.Message);
                PGLog.LogEvent(ex.StackTrace);
                if (ex.InnerException != null)
                {
                    PGLog.LogEvent("Inner Exception");
                    PGLog.LogEvent(ex.InnerException.Message);
                    PGLog.LogEvent(ex.InnerException.StackTrace);
                }
                PGLog.LogEvent("-------------------------------");

                // RETHROW...
                throw;
            }
        }
        /// <summary>
        /// Raised with each progress description from this class and, relayed through
        /// setup_InstallStateChanged, with each one from PGSetup during a new install.
        /// </summary>
        public event PGInstallerStatus InstallStateChanged;
        private void OnInstallStateChanged(string stateDesc)
        {

            PGLog.LogEvent(stateDesc);
            // The description is logged even when no handler is attached; the null check only
            // skips raising the event.
            if (InstallStateChanged != null) InstallStateChanged(this, new EventArgs(), stateDesc);
        }

        private bool installPostgresql()
        {
            return installPostgresql(false);
        }
        /// <summary>
        /// When not reinstalling, an existing quick setup flag counts as an install already done.
        /// Otherwise admin rights are required, PGSetup runs on newly created directories, and
        /// success means the quick setup flag is present after a refresh. Setup errors are sent to
        /// the server message log and give false instead of throwing.
        /// </summary>
        private bool installPostgresql(bool reinstall)
        {
            // QUICK SETUP?
            if (!reinstall && pgServer.QuickSetupFlag)
            {
                PGLog.LogEvent("Quick Setup flag is set");
                return true;
            }

            // ONLY CAN RUN WITH ADMIN RIGHTS
            else if (!RTApplication.EnsureRunningAsAdmin(PGSetupConfig.ProductName))
            {
                PGLog.LogEvent("Not logged in as windows admin!");
                return false;
            }

            // VALID FOR A NEW INSTALL...
            else
            {
                try
                {
                    PGDirectories dirs = PGDirectories.CreateNewInstall();
                    PGSetup setup = new PGSetup(dirs);
                    // Setup progress reaches this installer's own subscribers through
                    // setup_InstallStateChanged.
                    setup.InstallStateChanged += new PGInstallerStatus(setup_InstallStateChanged);
                    setup.RunSetup();
                    // A fixed ten second pause comes before Refresh, so the flag check below reads
                    // the server state only after that delay.
                    Thread.Sleep(10000);
                    pgServer.Refresh();
                    if (pgServer.QuickSetupFlag)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    RTServerMessage.LogError(ex, PGSetupConfig.ProductName + " - Postgresql Setup");
                    return false;
                }
            }
        }

        private void setup_InstallStateChanged(object sender, EventArgs e, string stateDesc)
        {
            OnInstallStateChanged(stateDesc);
        }

        /// <summary>
        /// Runs the upgrade as an ordered sequence. Steps guarded by a status flag are skipped when
        /// already marked done, while stopping the service, creating directories, setting
        /// permissions and starting the service run on every attempt. Requires admin rights. It
        /// either returns true after the whole sequence or logs and rethrows the failure.
        /// </summary>
        private bool upgradePostgresql()
        {
            try
            {
                PGLog.LogEvent("Upgrade PostgreSql");

                if (!RTApplication.RunningAsAdmin) throw new Exception("Not running with Admin Privileges");
                // A separate upgrade log is started in the current installation's log directory;
                // it is closed after the sequence completes.
                PGLog.StartNewLogFile("upgrade", pgServer.Directories.LogDirectory, PGServerInformation.RequiredPostgreSQLVersion);

                // BEGIN THE UPGRADE...
                if (!pgServer.UpgradeInProgress) pgServer.StartUpgrade();

                // REMOVE THE PREVIOUS SETUP FLAG
                PGSetupFlag.RemoveFlag(pgServer.Directories.BaseDirectory);
                PGUpgradeStatus upgrade = pgServer.UpgradeStatus;
                // BackupRequired is recomputed on every run from the version comparison, and it
                // drives both the dump step and the initdb step.
                upgrade.BackupRequired = upgradeRequiresInitdb();
                PGLog.LogEvent("requires initdb : " + upgrade.BackupRequired);

                // BACKUP EXISTING DATABASE...
                OnInstallStateChanged("Backup");
                PGBackup backup;
                if (upgrade.BackupRequired && !upgrade.BackupComplete)
                {
                    PGLog.LogEvent("backup database");
                    backup = new PGBackup();
                    // The file name combines the local time and the current version with dots
                    // turned into dashes. For example, version 9.6 gives
                    // pg-dumpall-<yyyyMMddHHmmss>-9-6.bak, placed in the current base directory.
                    string backupFile = "pg-dumpall-" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    backupFile += "-";
                    backupFile += pgServer.UpgradeStatus.CurrentVersion.Replace(".", "-");
                    backupFile += ".bak";
                    backupFile = Path.Combine(pgServer.Directories.BaseDirectory, backupFile);
                    // The dump uses the existing server's port, version and bin directory, and it
                    // runs before the stop step below, while the old service is still up.
                    backup.BackupAll(backupFile, pgServer.Port, pgServer.PGVersion, pgServer.Directories.BinDirectory);
                    // Storing the path lets the restore step find the dump later, including on a
                    // resumed run.
                    upgrade.BackupFile = backupFile;
                }

                // STOP SERVICE
                OnInstallStateChanged("Stop PostgreSQL");
                // The service is stopped only when it is running, so a resumed run that finds it
                // already stopped goes straight on.
                if (pgServer.Service.IsRunning)
                {
                    pgServer.Service.Stop();
                }

                // NEW DIRECTORY
                OnInstallStateChanged("Create new PostgreSQL Directory");
                // Directories for the required version are laid out under the current
                // installation's root directory.
                PGDirectories dirs = PGDirectories.CreateNewInstall(PGServerInformation.RequiredPostgreSQLVersion, pgServer.UpgradeStatus.CurrentRootDir);
                PGLog.LogEvent("Upgraded PostgreSQL directory : " + dirs.BaseDirectory);

                // CREATE IT IF NOT ALREADY...
                if (!Directory.Exists(dirs.BaseDirectory))
                {
                    PGLog.LogEvent("Create new PostgreSQL Directory");
                    Directory.CreateDirectory(dirs.BaseDirectory);
                }

                // RUN POSTGRE INSTALLER
                OnInstallStateChanged("Install PostgreSQL Binaries");
                if (!upgrade.BinariesDone)
                {
                    upgrade.BinariesDone = true;
                }
                // CHECK SUB-DIRECTORIES
                OnInstallStateChanged("Check PG Directories");
                // Data and log subdirectories are created when missing, so the permission step
                // below can be applied to all three directories.
                if (!Directory.Exists(dirs.DataDirectory))
                {
                    PGLog.LogEvent("Create new data Directory");
                    Directory.CreateDirectory(dirs.DataDirectory);
                }
                if (!Directory.Exists(dirs.LogDirectory))
                {
                    PGLog.LogEvent("Create new log Directory");
                    Directory.CreateDirectory(dirs.LogDirectory);
                }

                // PERMISSIONS
                OnInstallStateChanged("Set Directory permissons");
                // The base, data and log directories are granted to the PGWindowsUser account. The
                // new service below is installed under the same account.
                PGWindowsUser winuser = new PGWindowsUser();
                FilePermissions.SetPermisson(dirs.BaseDirectory, winuser.Username);
                FilePermissions.SetPermisson(dirs.DataDirectory, winuser.Username);
                FilePermissions.SetPermisson(dirs.LogDirectory, winuser.Username);

                // ENVIRONMENT VARIABLES
                OnInstallStateChanged("Set System Paths");
                PGSystemPath systemPath;
                // Environment settings are pointed at the new data directory and the new
                // directories only once per upgrade.
                if (!upgrade.EnvironmentVariablesDone)
                {
                    systemPath = new PGSystemPath();
                    systemPath.SetPgData(dirs.DataDirectory);
                    systemPath.SetSystemPath(dirs);
                    upgrade.EnvironmentVariablesDone = true;
                }

                // INITIALISE
                OnInstallStateChanged("Initialise Database");
                PGInitialiseDb initdb;
                // Initialisation happens only when the major or minor version changed and the data
                // directory is not already initialised. IntialiseDone stays false in that second
                // case, so the check repeats on a resumed run.
                if (pgServer.UpgradeStatus.BackupRequired && !upgrade.IntialiseDone)
                {
                    PGLog.LogEvent("Initialise Database");
                    initdb = new PGInitialiseDb(dirs, winuser);
                    if (!initdb.DataDirectoryInitialised)
                    {
                        initdb.InitialiseDatabase();
                        upgrade.IntialiseDone = true;
                    }
                }

                // CONFIGURE (needs to be before the service is added to preload shared libraries)
                OnInstallStateChanged("Configure");
                PGSetup setup;
                // The default server and access configuration is written into the new directories
                // once, before the service is installed.
                if (!upgrade.ConfigDone)
                {
                    setup = new PGSetup(dirs);
                    setup.SetDefaultPGConfig();
                    setup.SetDefaultPGAccessConfig();
                    upgrade.ConfigDone = true;
                }

                // SERVICE?
                OnInstallStateChanged("Service");
                if (!upgrade.ServiceDone)
                {
                    // remove old service
                    if (pgServer.Service.Exits)
                    {
                        PGLog.LogEvent("Remove old service");
                        pgServer.Service.RemoveService();
                    }

                    // install new service
                    PGLog.LogEvent("Install new service");
                    pgServer.Service.InstallService(dirs, winuser.Username, winuser.Password, PGServerInformation.RequiredPostgreSQLVersion);
                    upgrade.ServiceDone = true;
                }

                // START SERVICE
                OnInstallStateChanged("Start PostgreSQL");
                // Start is unconditional and is followed by a fixed five second wait before the
                // restore connects.
                pgServer.Service.Start();
                OnInstallStateChanged("Wait for PostgrelSQL to load ...");
                Thread.Sleep(5000);

                // RESTORE DATABASE
                OnInstallStateChanged("Restore");
                // The restore runs only after a completed backup. It connects on the default port
                // with the root password and the new bin directory, and its log directory comes
                // from pgServer.Directories, read before the Refresh below.
                if (pgServer.UpgradeStatus.BackupComplete && !upgrade.RestoreDone)
                {
                    PGLog.LogEvent("Restore previous dataset");
                    backup = new PGBackup();
                    backup.RestoreAll(PGServerInformation.PGRootPassword, PGServerInformation.DefaultPort, pgServer.UpgradeStatus.BackupFile, pgServer.Directories.LogDirectory,  dirs.BinDirectory);
                    upgrade.RestoreDone = true;
                }

                // FLAG THAT THE SETUP HAS BEEN COMPLETED...
                PGLog.LogEvent("create setup flag");
                // The setup flag goes into the new base directory, and then the upgrade status
                // flag is removed.
                PGSetupFlag.CreateFlag(dirs.BaseDirectory);

                // UPGRADE COMPLETED
                PGUpgradeStatus.RemoveFlag();
                OnInstallStateChanged("Upgrade Complete");
                PGLog.CloseLog();

                // REFESH THE SERVER INFORMATION
                pgServer.Refresh();

                // SUCCESS
                return true;
            }
            catch (Exception ex)
            {
                PGLog.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the major or minor version differs, which means initdb plus dump and
        /// restore. For example, 9.5 to 9.6 gives true, while 9.6.1 to 9.6.3 gives false.
        /// </summary>
        private bool upgradeRequiresInitdb()
        {
            if (PGServerInformation.RequiredPostgreSQLVersion.Major != pgServer.PGVersion.Major) return true;
            if (PGServerInformation.RequiredPostgreSQLVersion.Minor != pgServer.PGVersion.Minor) return true;
            return false;
        }

        /// <summary>
        /// Rewrites the default configuration in the current base directory, restarts the service,
        /// waits five seconds and recreates the setup flag there. Requires admin rights. It returns
        /// true, or logs the failure and rethrows it.
        /// </summary>
        private bool changePostgreSQLPort()
        {
            try
            {

                PGLog.LogEvent("Change PostgreSql Port");

                if (!RTApplication.RunningAsAdmin) throw new Exception("Not running with Admin Privileges");
                PGLog.StartNewLogFile("change-port", pgServer.Directories.LogDirectory, PGServerInformation.RequiredPostgreSQLVersion);

                // CONFIGURE (needs to be before the service is added to preload shared libraries)
                OnInstallStateChanged("Configure");
                // Here PGSetup is built from the existing base directory path, not from a new
                // PGDirectories layout.
                PGSetup setup = new PGSetup(pgServer.Directories.BaseDirectory);
                setup.SetDefaultPGConfig();
                setup.SetDefaultPGAccessConfig();

                // RESTART SERVICE
                pgServer.Service.Restart();
                Thread.Sleep(5000);

                // FLAG THAT THE SETUP HAS BEEN COMPLETED...
                PGLog.LogEvent("create setup flag");
                PGSetupFlag.CreateFlag(pgServer.Directories.BaseDirectory);

                // UPGRADE COMPLETED
                OnInstallStateChanged("Port Change Complete");
                PGLog.CloseLog();

                // REFESH THE SERVER INFORMATION
                pgServer.Refresh();

                // SUCCESS
                return true;
            }
            catch (Exception ex)
            {
                PGLog.LogException(ex);
                throw;
            }
        }
    }
}
