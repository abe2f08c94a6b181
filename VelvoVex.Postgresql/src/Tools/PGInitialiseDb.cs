using System;
using System.IO;

namespace VelvoVex.Postgresql.Tools
{
    /// <summary>
    /// Creates the database cluster in the data directory with initdb, the root user (postgres)
    /// getting the root password.
    /// </summary>
    public class PGInitialiseDb
    {
        private PGDirectories dirs;
        private PGWindowsUser winuser;

        public PGInitialiseDb(PGDirectories dirs, PGWindowsUser winuser)
        {
            this.dirs = dirs;
            this.winuser = winuser;
        }

        /// <summary>As PGServerInformation judges it: postgresql.conf is in the data directory.</summary>
        public bool DataDirectoryInitialised
        {
            get { return File.Exists(Path.Combine(dirs.DataDirectory, "postgresql.conf")); }
        }

        public void InitialiseDatabase()
        {
            PGLog.LogEvent("initdb for service user : " + winuser.Username);
            string pwfile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(pwfile, PGServerInformation.PGRootPassword);
                string args = "-D \"" + dirs.DataDirectory + "\" -U " + PGServerInformation.PGRootUser
                    + " -E UTF8 -A md5 --pwfile=\"" + pwfile + "\"";
                PGLog.LogEvent(CommandLine.Run(Path.Combine(dirs.BinDirectory, "initdb"), args));
            }
            finally
            {
                File.Delete(pwfile);
            }
        }
    }
}
