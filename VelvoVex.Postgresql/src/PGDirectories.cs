/*
 * Computes the folders of a PostgreSQL install (base, bin, lib, share, data, log and the enclosing
 * PostgreSQL folder) from a root path. Instances come only from the static factories, which pick
 * the root in different ways: as given, as the parent of a subfolder, or for a new install from
 * the executable's location plus a version. The private constructor falls back to the default
 * under Program Files when given null or empty. setDirectory then fills every path field once, and
 * the properties just return them.
 */
using System;
using System.IO;

namespace VelvoVex.Postgresql
{
    public class PGDirectories
    {
        #region Fields

        private const string Bin = "bin";
        private const string Data = "data";
        private const string Lib = "lib";
        private const string Share = "share";
        private const string Log = "log";        

        /// <summary>
        /// Set once by the static constructor and used as the fallback root by the factories and
        /// the private constructor.
        /// </summary>
        private static string defaultPgDirectory = string.Empty;        
        private string baseDir = string.Empty;
        private string binDir = string.Empty;
        private string libDir = string.Empty;
        private string shareDir = string.Empty;
        private string dataDir = string.Empty;
        private string logDir = string.Empty;
        private string parentDir = string.Empty;

        #endregion
        #region Constructor

        /// <summary>
        /// Runs once before the type is first used, so every factory sees the same default root.
        /// </summary>
        static PGDirectories()
        {
            // The default root is Program Files\VelvoVex\PostgreSQL.
            defaultPgDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            defaultPgDirectory = System.IO.Path.Combine(defaultPgDirectory, "VelvoVex");
            defaultPgDirectory = System.IO.Path.Combine(defaultPgDirectory, "PostgreSQL");
        }

        #region Factory Methods
        public static PGDirectories CreateFromPGRoot(string pgRootDir)
        {
            return new PGDirectories(pgRootDir);
        }

        /// <summary>
        /// Takes a path inside the install, such as its bin folder, and uses that path's parent as
        /// the root. A null or empty argument gives an empty root, which the constructor replaces
        /// with the default.
        /// </summary>
        public static PGDirectories CreateFromPGSubDir(string pgSubDir)
        {
            string root = string.Empty;
            if ((pgSubDir != null) && (pgSubDir != string.Empty))
                root = System.IO.Directory.GetParent(pgSubDir).FullName;

            return new PGDirectories(root);
        }

        public static PGDirectories CreateNewInstall()
        {
            string currentDir = System.Windows.Forms.Application.StartupPath; 
            string pgroot = defaultPgDirectory;
            // When the executable lies below a folder named velvovex, climb to that folder and put
            // PostgreSQL beside the product files; e.g. C:\Apps\VelvoVex\Client gives
            // C:\Apps\VelvoVex\PostgreSQL.
            if ((currentDir != string.Empty) && (currentDir.ToLower().Contains("velvovex")))
            {                
                // The match ignores case and stops at the filesystem root, where GetParent returns
                // null. The check after the loop covers names that only contain velvovex:
                // C:\velvovexApps\bin climbs to C:\ without a match and keeps the default.
                while (!currentDir.ToLower().EndsWith("velvovex") && System.IO.Directory.GetParent(currentDir) != null)
                {
                    currentDir = System.IO.Directory.GetParent(currentDir).FullName;
                }
                if (currentDir.ToLower().EndsWith("velvovex"))
                    pgroot = System.IO.Path.Combine(currentDir, "PostgreSQL");
            }

            // The chosen root then goes through the PostgreSQL folder search and gets the required
            // major.minor version appended.
            return CreateNewInstall(PGServerInformation.RequiredPostgreSQLVersion, pgroot);            
        }

        /// <summary>
        /// Finds the path itself or its nearest ancestor whose name ends with postgresql, falling
        /// back to the default when there is none or the path is empty. It then appends
        /// major.minor, so C:\Apps\VelvoVex\PostgreSQL with version 9.3.5 gives
        /// C:\Apps\VelvoVex\PostgreSQL\9.3.
        /// </summary>
        public static PGDirectories CreateNewInstall(Version pgversion, string currentRootDir)
        {
            string pgRootDir = defaultPgDirectory;
            if ((currentRootDir != string.Empty) && (currentRootDir.ToLower().Contains("postgresql")))
            {
                pgRootDir = currentRootDir;
                while (!pgRootDir.ToLower().EndsWith("postgresql") && System.IO.Directory.GetParent(pgRootDir) != null)
                {
                    pgRootDir = System.IO.Directory.GetParent(pgRootDir).FullName;
                }
                if (!pgRootDir.ToLower().EndsWith("postgresql"))
                    pgRootDir = defaultPgDirectory;
            }

            string pgVersion=pgversion.Major + "."+ pgversion.Minor;
            pgRootDir = System.IO.Path.Combine(pgRootDir, pgVersion);

            return new PGDirectories(pgRootDir);
        }
        #endregion

        private PGDirectories(string pgRootDir)
        {
            if ((pgRootDir != null) && (pgRootDir != string.Empty))
                setDirectory(pgRootDir);
            else
                setDirectory(defaultPgDirectory);
        }

        /// <summary>
        /// Every path hangs off the full form of pgDir, and bin, lib, share and data sit directly
        /// inside it.
        /// </summary>
        private void setDirectory(string pgDir)
        {
            baseDir = Path.GetFullPath(pgDir);
            binDir = Path.Combine(baseDir, Bin);
            libDir = Path.Combine(baseDir, Lib);
            shareDir = Path.Combine(baseDir, Share);
            dataDir = Path.Combine(baseDir, Data);

            // A base that is itself the PostgreSQL folder counts as its own parent. A version
            // folder such as C:\X\PostgreSQL\9.3 reports C:\X\PostgreSQL as the parent, and the
            // log folder is built inside that parent, giving C:\X\PostgreSQL\log.
            if (baseDir.ToUpper().EndsWith("POSTGRESQL"))
                parentDir = baseDir;
            else
                parentDir = System.IO.Directory.GetParent(baseDir).FullName;

            if (parentDir.ToUpper() == "POSTGRESQL")
                logDir = System.IO.Path.Combine(System.IO.Directory.GetParent(baseDir).FullName, Log);
            else
                logDir = System.IO.Path.Combine(parentDir, Log);   
           

        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the Program Files fallback root, without any version folder added.
        /// </summary>
        public static string DefaultPgDirectory
        {
            get { return defaultPgDirectory; }
        }

        public string BaseDirectory
        {
            get { return baseDir; }
        }
        public string BinDirectory
        {
             get { return binDir; }
        }

        public string LibDirectory
        {
            get { return libDir; }
        }

        public string ShareDirectory
        {
            get { return shareDir;}
        }

        public string DataDirectory
        {
            get { return dataDir;}
        }

        public string LogDirectory
        {
            get { return logDir; }
        }

        /// <summary>
        /// Returns the folder that holds the version folder, or the base itself when the base
        /// already ends with PostgreSQL.
        /// </summary>
        public string PostgreSQLDirectory
        {
            get { return parentDir; }
        }
        #endregion       
    }
}
