using System;
using System.IO;

namespace VelvoVex.Postgresql.Tools
{
    /// <summary>
    /// Removes the local PostgreSQL server that PGSetup installed under the given directory: the
    /// Windows service (stopped first), the setup flag, the server's registry key and the files.
    /// </summary>
    public class PGRemove
    {
        private PGDirectories dirs;

        public PGRemove(string pgRootDir)
        {
            dirs = PGDirectories.CreateFromPGRoot(pgRootDir);
        }

        /// <summary>Any failing step throws; the steps before it stay done.</summary>
        public void RunRemoval()
        {
            PGLog.LogEvent("Remove PostgreSQL service");
            PGService service = new PGService();
            if (service.Exits)
            {
                service.Stop();
                service.RemoveService();
            }

            PGLog.LogEvent("Remove PostgreSQL files");
            PGSetupFlag.RemoveFlag(dirs.BaseDirectory);
            PgRegistry.RemovePgRegistry();
            if (Directory.Exists(dirs.BaseDirectory))
                Directory.Delete(dirs.BaseDirectory, true);
        }
    }
}
