/*
 * Collects the state of the local PostgreSQL installation and turns it into install, upgrade and
 * readiness decisions. The constructor and Refresh both run loadServerInformation, which builds
 * the PGService, resolves the base directory, checks the data directory and postgresql.conf, and
 * loads any upgrade flag file and configured port. It queries the server version only while the
 * service runs. The decision properties read those cached fields, except QuickSetupFlag, which
 * checks the disk on every call. PGUpgradeStatus keeps upgrade progress in an XML flag file, and
 * GetDatabaseConnection shares one static root password across all instances.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using VelvoVex.SQL;
using VelvoVex.Tools;
using RTServerMessage = TM.Server.tmMessage;
using Microsoft.Win32;
using System.Collections.Generic;

namespace VelvoVex.Postgresql
{
    /// <summary> Contains information about the PostgreSQL </summary>
    public class PGServerInformation
    {
        private bool exists = false;
        private bool initialised = false;
        private bool envVarPGDataSet = false;
        private bool envVarPGPathSet = false;
        private bool connectSuccess = false;

        /// <summary>
        /// QuickSetupFlag and IsVelvoVexInstallation return false while this is null.
        /// </summary>
        private PGDirectories pgDirList = null;
        /// <summary>
        /// Starts at 5432 and changes only when a configuration file is found; loads do not reset
        /// it, so a value read earlier survives a later load that finds no configuration.
        /// </summary>
        private int port = DefaultPort;
        private PGService service = null;
        /// <summary>
        /// An empty Version (0.0) means the version is unknown; it stays so until a query succeeds
        /// while the service runs, and UpgradeRequired and Ready both test for it.
        /// </summary>
        private Version version = new Version();
        /// <summary>
        /// Null when no upgrade flag file exists or it could not be read; UpgradeInProgress treats
        /// null as not in progress.
        /// </summary>
        private PGUpgradeStatus upgradeStatus = null;

        public PGServerInformation()
        {
            loadServerInformation();
        }

        #region Static Properties/Methods/Constructor

        /// <summary>
        /// Sets the minimum server version to 8.1.3 and obtains the current and older root
        /// passwords by converting each stored byte string with CommonFunctions.Base8StringToByte
        /// and decrypting it with Encryptor.
        /// </summary>
        static PGServerInformation()
        {
            reqPgVersion = new Version(8, 1, 3);

            Encryptor e = new Encryptor();
            byte[] b = CommonFunctions.Base8StringToByte("204 360 344 201 221 67 243 270 0 132 147 74 175 226 337 12");
            pgRootPassword = e.Decrypt(b);

            b = CommonFunctions.Base8StringToByte("255 357 235 110 65 57 361 73 51 207 330 225 7 306 266 215");
            pgRootPasswordOld = e.Decrypt(b);
        }

        private const string pgRootUser = "postgres";

        public static string PGRootUser
        {
            get { return pgRootUser; }
        }

        /// <summary>
        /// Shared by every instance: a successful GetDatabaseConnection replaces it with the
        /// password that worked, so PGRootPassword and later connection attempts start from that
        /// value.
        /// </summary>
        private static string pgRootPassword;
        private static string pgRootPasswordOld;
        public static string PGRootPassword
        {
            get { return pgRootPassword; }
        }

        public const int DefaultPort = 5432;

        private static Version reqPgVersion;
        public static Version RequiredPostgreSQLVersion
        {
            get { return PGServerInformation.reqPgVersion; }
        }

        #endregion

        #region Properties

        /// <summary>True, if the PostgreSQL directory exists </summary>
        public bool Exists
        {
            get { return exists; }
        }

        /// <summary>Version of the PostgreSQL server </summary>
        public Version PGVersion
        {
            get { return version; }
        }

        /// <summary>True, if the PostgreSQL data directory has been initialised. </summary>
        public bool Initialised
        {
            get { return initialised; }
        }

        public PGDirectories Directories
        {
            get { return pgDirList; }
        }

        public PGService Service
        {
            get { return service; }
        }

        public int Port
        {
            get { return port; }
        }

        public bool SuccessfullyConnected
        {
            get { return connectSuccess; }
        }

        /// <summary>
        /// An unknown version (0.0) never asks for an upgrade. Otherwise the version is compared
        /// with 8.1.3: a server reporting 8.0.4 gives true, while 8.1.3 or 8.2.4 gives false.
        /// </summary>
        public bool UpgradeRequired
        {
            get
            {
                if (PGVersion == new Version())
                    return false;
                else if (RequiredPostgreSQLVersion > PGVersion)
                    return true;
                else
                    return false;
            }
        }

        public bool UpgradeInProgress
        {
            get 
            {
                if (upgradeStatus == null) return false;
                return upgradeStatus.InProgress;
            }
        }

        public PGUpgradeStatus UpgradeStatus
        {
            get { return upgradeStatus; }
        }

        public bool NewInstallRequired
        {
            get 
            {
                // A missing setup flag, or a base directory path without "VelvoVex", calls for a
                // fresh install.
                if ( ! QuickSetupFlag ) return true;
                if ( ! this.IsVelvoVexInstallation ) return true;
                return false;
            }
        }

        /// <summary>
        /// string.Contains is an ordinal, case-sensitive test, so a base directory such as
        /// C:\velvovex\pg returns false.
        /// </summary>
        public bool IsVelvoVexInstallation
        {
            get 
            {
                
                if (Directories == null)
                    return false;

                return Directories.BaseDirectory.Contains("VelvoVex");
            }
        }

        /// <summary>
        /// Any one condition is enough, checked in this order: missing data directory, upgrade in
        /// progress, no setup flag, NewInstallRequired, or a port other than 5432. For example, a
        /// fully set-up server configured on 5433 still returns true.
        /// </summary>
        public bool InstallRequired
        {
            get
            {
                if (! exists )
                    return true;

                if (UpgradeInProgress)
                {
                    return true;
                }
                
                if (! QuickSetupFlag)
                {
                    return true;
                }

                if (NewInstallRequired)
                {
                    return true;
                }

                if ( Port != DefaultPort)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>True if server has been installed, setup and is running </summary>
        public bool Ready
        {
            get
            {
                if (! Exists)
                    return false;

                if( UpgradeInProgress)
                    return false;

                if ( UpgradeRequired )
                    return false;

                if ( !Service.IsRunning )
                    return false;

                if (PGVersion == new Version())
                    return false;

                return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: the directory list must exist before the existence, initialisation and
        /// configuration checks that read it. Fields are overwritten, not cleared, so a later call
        /// keeps the old version, port and connectSuccess wherever it does not assign them.
        /// </summary>
        private void loadServerInformation()
        {           
            service = new PGService();
            
            // Get base directory either from service path or system environment variable for backward compatibility
            string baseDir = service.DataPath;
            if (baseDir == string.Empty)
                baseDir = PGSystemPath.GetPgData();
            
            pgDirList = PGDirectories.CreateFromPGSubDir(baseDir);

            // Existence is judged on the data directory, not on the base directory.
            exists = Directory.Exists(pgDirList.DataDirectory);

            string file = Path.Combine(pgDirList.DataDirectory, "postgresql.conf");
            // The data directory counts as initialised once postgresql.conf is present in it.
            initialised = File.Exists(file);

            upgradeStatus = PGUpgradeStatus.Load();

            VelvoVex.Postgresql.Configuration.ConfigurationFile c
                = VelvoVex.Postgresql.Configuration.ConfigurationFile.LoadConfiguration(baseDir);
            // Without a loaded configuration the port keeps its current value.
            if (c != null)
            {
                this.port = c.Port;
            }

            // Check Environment variables
            envVarPGDataSet = (PGSystemPath.GetPgData() != string.Empty);

            PGSystemPath systemPath = new PGSystemPath();
            // envVarPGDataSet and envVarPGPathSet only feed the ToString report.
            envVarPGPathSet = systemPath.IsSystemPathSet( pgDirList );

            // Only a running service is queried, because GetVersion has to connect; during a load
            // this is the only step that can set connectSuccess.
            if (service.IsRunning)
            {
                GetVersion();
            }
        }

        /// <summary>
        /// Leaves version unchanged when no connection is made; otherwise it parses the text from
        /// SELECT version() and closes the connection.
        /// </summary>
        private void GetVersion()
        {
            // Check / Get version
            SqlConnection con = GetDatabaseConnection();
            if (con != null)
            {
                string sVersion = con.QueryString("SELECT version()");
                Console.WriteLine("PG VERSION : " + sVersion);
                version = parseVersion(sVersion);
                con.Close();
            }
        }

        /// <summary>
        /// Reduces the server's version text to a dotted number. With the sample below, the prefix
        /// trim leaves '8.2.4, compiled by ...', the comma cut gives '8.2.4', and no space or RC
        /// remains, so the result is 8.2.4. For '8.3RC1 on ...' the space cut gives '8.3RC1' and
        /// the RC cut gives '8.3'. Empty text gives the unknown 0.0, while a leftover that Version
        /// cannot parse, such as a lone '9', makes its constructor throw.
        /// </summary>
        private Version parseVersion(string sVersion)
        {
            string s = sVersion.Trim();

            // PostgreSQL 8.2.4, compiled by Visual C++ build 1400
            if (s.StartsWith("PostgreSQL"))
            {
                // TrimStart removes any leading characters that occur in 'PostgreSQL', not the
                // word as a unit; here the version that follows starts with a space and a digit,
                // so only the prefix goes.
                s = s.TrimStart("PostgreSQL".ToCharArray());
                s = s.TrimStart();
            }

            if (s.Contains(","))
            {
                int k = s.IndexOf(",");
                s = s.Substring(0, k);
                s = s.Trim();
            }

            if (s.Contains(" "))
            {
                int k = s.IndexOf(" ");
                s = s.Substring(0, k);
                s = s.Trim();
            }
            if (s.Contains("RC"))
            {
                int k = s.IndexOf("RC");
                s = s.Substring(0, k);
                s = s.Trim();
            }

            if (s == string.Empty)
                return new Version();

            return new Version(s);
        }

        /// <summary>Connects to the PostgreSQL server as root </summary>
        /// <returns> The connection, or null if the PostgreSQL Server cannot be connected to as Root.</returns>
        public SqlConnection GetDatabaseConnection()
        {
            SqlConnection pgConnection = new SqlConnection(false);
            string hostname = "localhost";
            string loginCode = pgRootUser;
            int connectionTimeout = 10;


            // Candidates are tried in order: the current shared password, a fixed string, the user
            // name itself, an empty password, then another fixed string.
            List<string> rootPasswordList = new List<string>();
            rootPasswordList.Add(pgRootPassword);
            rootPasswordList.Add("<PG_DEFAULT_PASSWORD>");
            rootPasswordList.Add(pgRootUser);
            rootPasswordList.Add(""); // Blank Password
            rootPasswordList.Add("<PG_ALTERNATE_PASSWORD>");

            foreach ( string passWd in rootPasswordList)
            {
                try
                {
                    // On success the working password replaces the shared static one, so the next
                    // call from any instance tries it first.
                    if (pgConnection.Connect(pgRootUser, passWd, hostname, port, loginCode, connectionTimeout))
                    {                        
                        pgRootPassword = passWd;
                        connectSuccess = true;
                        return pgConnection;
                    }
                } catch (Exception ex)
                {
                    // Only a failed-password error moves on to the next candidate; any other
                    // exception ends the search with null. A false return without an exception
                    // also moves on.
                    if ( ex.Message.Contains("password authentication failed for user"))
                    {
                        continue;
                    }
                    //Cannot connect
                    return null;
                }
            }
            
            // Reached when every candidate was rejected; connectSuccess is left as it was.
            return null;
        }

        /// <summary>
        /// Re-reads directories, configuration, the upgrade file and, if the service runs, the
        /// server version.
        /// </summary>
        public void Refresh()
        {
            loadServerInformation();
        }

        /// <summary>
        /// Writes a new flag file over any existing one, then records this server's current version
        /// and base directory in it, which saves again.
        /// </summary>
        public void StartUpgrade()
        {
            upgradeStatus = PGUpgradeStatus.StartUpgrade();
            upgradeStatus.SetCurrentPgDetails(this);
        }

        /// <summary>
        /// Ready, UpgradeRequired and QuickSetupFlag are re-evaluated here, so building the report
        /// re-checks the disk for the setup flag.
        /// </summary>
        public override string ToString()
        {
            string s = "PostgreSQL Server Information";
            s += Environment.NewLine;
            s += "----------------------------";
            s += Environment.NewLine;
            s += "Exists              : " + this.exists;
            s += Environment.NewLine;
            s += "Ready               : " + Ready;
            s += Environment.NewLine;
            s += "Version             : " + version.ToString();
            s += Environment.NewLine;
            s += "Data Dir            : " + pgDirList.DataDirectory;
            s += Environment.NewLine;
            s += "Initialised         : " + initialised;
            s += Environment.NewLine;
            s += "Quick Setup         : " + QuickSetupFlag;
            s += Environment.NewLine;
            s += "Service             : " + service.DisplayName; 
            s += Environment.NewLine;
            s += "Service Path        : " + service.DataPath;
            s += Environment.NewLine;
            s += "Running             : " + service.IsRunning;
            s += Environment.NewLine;
            s += "Can Connect         : " + this.SuccessfullyConnected;
            s += Environment.NewLine;
            s += "Upgrade Required    : " + UpgradeRequired;
            s += Environment.NewLine;
            s += "Upgrade In Progress : " + UpgradeInProgress;
            s += Environment.NewLine;
            s += "PG Data Set         : " + this.envVarPGDataSet;
            s += Environment.NewLine;
            s += "PG path Set         : " + this.envVarPGPathSet;
            s += Environment.NewLine;
            s += "VelvoVex Install   : " + this.IsVelvoVexInstallation;
            s += Environment.NewLine;
            s += "PG Root Direcory    : " + Directories.PostgreSQLDirectory;

            return s;
        }

        #endregion

        /// <summary>Returns true, if the hostname is '', '127.0.0.1', 'localhost' or System.Environment.MachineName</summary>
        public static bool ShouldPostgresExist(string hostname)
        {
            string s = hostname;

            switch (s)
            {
                case "" :
                case "127.0.0.1" :
                case "localhost" :
                    return true;
            }

            if (hostname == Environment.MachineName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checked live on every call, in this order: directory list loaded, base directory on
        /// disk, then the setup flag in that directory.
        /// </summary>
        public bool QuickSetupFlag
        {
            get
            {
                if (pgDirList == null)
                {
                    return false;
                }
                if (!Directory.Exists(pgDirList.BaseDirectory))
                {
                    return false;
                }
                if (!PGSetupFlag.FlagExists(pgDirList.BaseDirectory))
                {
                    return false;
                }

                return true;
            }
        }

        #region obsolete

        private void GetCurrentConnectionList()
        {
        }

        #endregion
    }

    /// <summary>
    /// Details if an upgrade of the PostgreSQL Sever is in progress
    /// </summary>
    [Serializable]
    public class PGUpgradeStatus
    {
        /// <summary>
        /// The flag file lives in PGDirectories.DefaultPgDirectory rather than in the inspected
        /// server's base directory, so one status file serves every PGServerInformation.
        /// </summary>
        private const string UpgradeStatusFileName = "pgUpgrade.flag";

        private bool inProgress = false;
        private System.DateTime started = DateTime.MinValue;
        private string currentVersion = string.Empty;
        private string currentRootDir = string.Empty;
        
        private bool backupRequired = false;
        private string backupFile = string.Empty;

        private bool binariesDone = false;
        private bool envVarDone = false;
        private bool intialiseDone = false;
        private bool configDone = false;
        private bool serviceDone = false;
        private bool restoreDone = false;

        /// <summary>
        /// Instances come only from StartUpgrade or from the XmlSerializer in Load.
        /// </summary>
        private PGUpgradeStatus()
        {
        }

        /// <summary>Starts the PG Upgrade Process</summary>
        public static PGUpgradeStatus StartUpgrade()
        {
            PGUpgradeStatus u = new PGUpgradeStatus();

            u.inProgress = true;
            u.started = System.DateTime.Now;

            u.Save();

            return u;
        }

        public void SetCurrentPgDetails(PGServerInformation pgServer)
        {
            currentVersion = pgServer.PGVersion.ToString();
            currentRootDir = pgServer.Directories.BaseDirectory;
            Save();
        }

        /// <summary>
        /// This setter and the next three do not save; their changes reach the file only with the
        /// next Save, for example one triggered by a step setter.
        /// </summary>
        public bool InProgress
        {
            get{ return inProgress; }
            set{ inProgress = value; }
        }

        public System.DateTime Started
        {
            get{ return started; }
            set{ started = value; }
        }

        public string CurrentVersion
        {
            get { return currentVersion; }
            set { currentVersion = value; }
        }

        public string CurrentRootDir
        {
            get { return currentRootDir; }
            set { currentRootDir = value; }
        }

        /// <summary>
        /// Setting this writes the whole status to the file straight away.
        /// </summary>
        public bool BackupRequired
        {
            get { return backupRequired; }
            set 
            { 
                backupRequired = value;
                Save();
            }
        }

        public string BackupFile
        {
            get { return backupFile; }
            set 
            { 
                backupFile = value;
                Save();
            }
        }

        /// <summary>
        /// Derived from BackupFile: any non-empty name counts as complete. XmlIgnore keeps it out
        /// of the file.
        /// </summary>
        [XmlIgnore]
        public bool BackupComplete
        {
            get { 
            
                if ( backupFile == null ) return false;
                return ( backupFile != string.Empty );
                
            }
        }

        /// <summary>
        /// Each step setter saves at once, so the file records every step as soon as it is marked.
        /// </summary>
        public bool BinariesDone
        {
            get { return binariesDone; }
            set { binariesDone = value; Save(); }
        }

        public bool EnvironmentVariablesDone
        {
            get { return envVarDone; }
            set { envVarDone = value; Save(); }
        }

        public bool IntialiseDone
        {
            get { return intialiseDone; }
            set { intialiseDone = value; Save(); }
        }

        public bool ConfigDone
        {
            get { return configDone; }
            set { configDone = value; Save(); }
        }

        public bool ServiceDone
        {
            get { return serviceDone; }
            set { serviceDone = value; Save(); }
        }

        public bool RestoreDone
        {
            get { return restoreDone; }
            set { restoreDone = value; Save(); }
        }

        /// <summary>
        /// Static and shared by all instances. XmlSerializer sets properties during Load and their
        /// setters call Save; while this is true, Save returns at once, so loading never rewrites
        /// the file.
        /// </summary>
        private static bool loadingFile = false;

        /// <summary>
        /// Serialises the public read/write properties to the flag file, replacing its previous
        /// contents.
        /// </summary>
        public void Save()
        {
            if (loadingFile)
                return;

            string file = Path.Combine(PGDirectories.DefaultPgDirectory, UpgradeStatusFileName);
            XmlSerializer ser = new XmlSerializer(typeof(PGUpgradeStatus));
                
            TextWriter tw = new StreamWriter(file);
            ser.Serialize(tw, this);
            tw.Close();
        }

        /// <summary>
        /// Returns null when the file is absent or fails to load; caught errors are written to the
        /// console and logged as a warning rather than rethrown. DTD processing is prohibited and
        /// no resolver is set, so the file cannot pull in external content.
        /// </summary>
        public static PGUpgradeStatus Load()
        {
            PGUpgradeStatus u = null;
            try
            {
                loadingFile = true;
                string file = Path.Combine(PGDirectories.DefaultPgDirectory, UpgradeStatusFileName);
                if (File.Exists(file))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(PGUpgradeStatus));
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (TextReader textReader = new StreamReader(file))
                    using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
                    {
                        u = ser.Deserialize(xmlReader) as PGUpgradeStatus;
                        textReader.Close();
                    }
                }
            }
            catch ( Exception ex)
            {
                Console.WriteLine();
                Console.WriteLine("EXCEPTION : Loading PGUpgradeStatus File");
                Console.WriteLine(ex.Message);
                if (ex.InnerException != null)
                {
                    Console.WriteLine("INNER EXCEPTION : Loading PGUpgradeStatus File");
                    Console.WriteLine(ex.InnerException.Message);
                }
                Console.WriteLine();
                RTServerMessage.LogWarning("Could not load Upgrade Status File", CommonFunctions.ExceptionToString(ex), "Scanner.Settings", "ScanSettingsList.Load()");
            }
            
            // Reset after the try, so a failed load also re-enables Save.
            loadingFile = false;
            return u;
        }

        /// <summary>
        /// Deletes the flag file if present; with no file it does nothing.
        /// </summary>
        public static void RemoveFlag()
        {
            string file = Path.Combine(PGDirectories.DefaultPgDirectory, UpgradeStatusFileName);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
    }
}
