using System;
using System.IO;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// The PGDATA and PATH environment settings of the local PostgreSQL server. They are written
    /// for the machine (kept across restarts, on Windows) and for this process and the programs it
    /// starts.
    /// </summary>
    public class PGSystemPath
    {
        private const string pgDataVariable = "PGDATA";
        private const string pathVariable = "PATH";

        /// <summary>The data directory in PGDATA, or an empty string when it is not set.</summary>
        public static string GetPgData()
        {
            string pgData = Environment.GetEnvironmentVariable(pgDataVariable);
            if (pgData == null) return string.Empty;
            return pgData;
        }

        public void SetPgData(string dataDirectory)
        {
            setVariable(pgDataVariable, dataDirectory);
        }

        /// <summary>True when the server's bin directory is one of the PATH entries.</summary>
        public bool IsSystemPathSet(PGDirectories pgDirList)
        {
            return pathContains(Environment.GetEnvironmentVariable(pathVariable), pgDirList.BinDirectory);
        }

        /// <summary>Appends the server's bin directory to PATH, unless it is there already.</summary>
        public void SetSystemPath(PGDirectories pgDirList)
        {
            string path = Environment.GetEnvironmentVariable(pathVariable, EnvironmentVariableTarget.Machine);
            if (path == null) path = Environment.GetEnvironmentVariable(pathVariable);
            if (path == null) path = string.Empty;
            if (pathContains(path, pgDirList.BinDirectory)) return;

            if (path != string.Empty && !path.EndsWith(Path.PathSeparator.ToString()))
                path += Path.PathSeparator;
            setVariable(pathVariable, path + pgDirList.BinDirectory);
        }

        private static bool pathContains(string path, string directory)
        {
            if (path == null) return false;
            string dir = directory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            foreach (string entry in path.Split(Path.PathSeparator))
            {
                string e = entry.Trim().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (string.Compare(e, dir, StringComparison.OrdinalIgnoreCase) == 0) return true;
            }
            return false;
        }

        private static void setVariable(string name, string value)
        {
            PGLog.LogEvent("Set " + name + " : " + value);
            Environment.SetEnvironmentVariable(name, value, EnvironmentVariableTarget.Machine);
            Environment.SetEnvironmentVariable(name, value);
        }
    }
}
