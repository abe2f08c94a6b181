/*
 * Loads a Postgresql data directory's postgresql.conf into typed fields, tracks edits made through
 * the properties, and writes them back while keeping the file's layout. LoadConfiguration builds
 * the instance, calls ReadFile to parse each active line by its key, and stores the first line of
 * PG_VERSION in the static PGVersion. Property setters set isdirty and record the config key in
 * changedKeys, while the PL/Java class path methods set only isdirty. Save calls writeNewFile,
 * which copies the file line by line through getKeyName and writeValue into a temporary file,
 * swaps it in and resets both kinds of change tracking.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VelvoVex.Postgresql.Configuration
{
    /// <summary>
    /// Reads and rewrites the Postgresql configuration file of a data directory
    /// </summary>
    public class ConfigurationFile
    {
        private const string PgConfigFileName = "postgresql.conf";
        private const string PgVersionFileName = "PG_VERSION";

        /// <summary>
        /// Data directory passed to LoadConfiguration; GetPgVersion looks for PG_VERSION in it, and
        /// filename holds the postgresql.conf path inside it, which is both read and replaced.
        /// </summary>
        private string postgresqlDataPath;
        private string filename;
        /// <summary>
        /// Cleared at the end of ReadFile and of writeNewFile; while it is false, Save writes
        /// nothing.
        /// </summary>
        private bool isdirty = false;
        /// <summary>
        /// Config key names changed through the property setters since the last save; writeNewFile
        /// uses it to decide which commented-out lines to make active. A key changed twice is added
        /// twice, which Contains handles the same as once.
        /// </summary>
        private List<string> changedKeys = new List<string>();

        /// <summary>
        /// These defaults stay in effect for any key that has no active line in the file, because
        /// ReadFile skips lines starting with '#'.
        /// </summary>
        private string listenAddresses = "localhost";
        private int port = PGServerInformation.DefaultPort;
        private int maxConnections = 100;
        private MemorySize sharedBuffers = new MemorySize(32, MemoryUnits.MB);
        private MemorySize workMem = new MemorySize(4, MemoryUnits.MB);
        private MemorySize maintenanceWorkMem = new MemorySize(16, MemoryUnits.MB);
        private string clientEncoding = "sql_ascii";
        private string autovacuum = "off";
        private int autovacuumNaptime = 60;
        private string trackActivities = "on";
        private string stats_command_string = "off";
        private string stats_start_collector = "off";
        private string stats_row_level = "off";
        private string customVariableClasses = string.Empty;
        /// <summary>
        /// Entries of pljava.classpath split on ';'; entries added through AddPlJavaClassPath are
        /// stored with each backslash doubled.
        /// </summary>
        private List<string> plJavaClassPathList = new List<string>();

        /// <summary>
        /// Static, so it is shared by every instance: each successful LoadConfiguration overwrites
        /// it with the version of the directory loaded last.
        /// </summary>
        public static string PGVersion = "";

        private ConfigurationFile()
        {
        }

        /// <summary>
        /// Load the configuration file from the given data directory
        /// </summary>
        public static ConfigurationFile LoadConfiguration(string postgresqlDataPath)
        {
            // Returns null instead of throwing, both for a null path and for a directory without
            // postgresql.conf, so callers must check the result.
            if (postgresqlDataPath == null)
            {
                return null;
            }

            ConfigurationFile config = new ConfigurationFile();
            config.postgresqlDataPath = postgresqlDataPath;
            config.filename = Path.Combine(postgresqlDataPath, PgConfigFileName);
            if (!File.Exists(config.filename))
            {
                return null;
            }

            // Parsing finishes before the instance is handed out; an integer value that int.Parse
            // can't read throws FormatException out of here, and no instance is returned.
            config.ReadFile();
            PGVersion = config.GetPgVersion();
            return config;
        }

        #region "Properties"

        public bool IsDirty
        {
            get { return isdirty; }
        }

        public string ListenAddresses
        {
            get { return listenAddresses; }
            set
            {
                // A setter marks the object dirty and records the config key only when the value
                // differs, so assigning the current value leaves Save with nothing to write.
                if (listenAddresses != value) { isdirty = true; changedKeys.Add("listen_addresses"); }
                listenAddresses = value;
            }
        }

        public int Port
        {
            get { return port; }
            set
            {
                if (port != value) { isdirty = true; changedKeys.Add("port"); }
                port = value;
            }
        }

        public int MaxConnections
        {
            get { return maxConnections; }
            set
            {
                if (maxConnections != value) { isdirty = true; changedKeys.Add("max_connections"); }
                maxConnections = value;
            }
        }

        public MemorySize SharedBuffers
        {
            get { return sharedBuffers; }
            set
            {
                // Compared by reference, not by value: assigning a new MemorySize of the same size
                // still counts as a change and forces the line to be rewritten.
                if (!ReferenceEquals(sharedBuffers, value)) { isdirty = true; changedKeys.Add("shared_buffers"); }
                sharedBuffers = value;
            }
        }

        public MemorySize WorkMem
        {
            get { return workMem; }
            set
            {
                if (!ReferenceEquals(workMem, value)) { isdirty = true; changedKeys.Add("work_mem"); }
                workMem = value;
            }
        }

        public MemorySize MaintenanceWorkMem
        {
            get { return maintenanceWorkMem; }
            set
            {
                if (!ReferenceEquals(maintenanceWorkMem, value)) { isdirty = true; changedKeys.Add("maintenance_work_mem"); }
                maintenanceWorkMem = value;
            }
        }

        public string ClientEncoding
        {
            get { return clientEncoding; }
            set
            {
                if (clientEncoding != value) { isdirty = true; changedKeys.Add("client_encoding"); }
                clientEncoding = value;
            }
        }

        public string AutoVacuum
        {
            get { return autovacuum; }
            set
            {
                if (autovacuum != value) { isdirty = true; changedKeys.Add("autovacuum"); }
                autovacuum = value;
            }
        }

        public int AutoVacuumNapTime
        {
            get { return autovacuumNaptime; }
            set
            {
                if (autovacuumNaptime != value) { isdirty = true; changedKeys.Add("autovacuum_naptime"); }
                autovacuumNaptime = value;
            }
        }

        public string TrackActivities
        {
            get { return trackActivities; }
            set
            {
                if (trackActivities != value) { isdirty = true; changedKeys.Add("track_activities"); }
                trackActivities = value;
            }
        }

        public string StatsCommandString
        {
            get { return stats_command_string; }
            set
            {
                if (stats_command_string != value) { isdirty = true; changedKeys.Add("stats_command_string"); }
                stats_command_string = value;
            }
        }

        public string StatsStartCollector
        {
            get { return stats_start_collector; }
            set
            {
                if (stats_start_collector != value) { isdirty = true; changedKeys.Add("stats_start_collector"); }
                stats_start_collector = value;
            }
        }

        public string StatsRowLevel
        {
            get { return stats_row_level; }
            set
            {
                if (stats_row_level != value) { isdirty = true; changedKeys.Add("stats_row_level"); }
                stats_row_level = value;
            }
        }

        public string CustomVariableClasses
        {
            get { return customVariableClasses; }
            set
            {
                if (customVariableClasses != value) { isdirty = true; changedKeys.Add("custom_variable_classes"); }
                customVariableClasses = value;
            }
        }

        public string[] PlJavaClassPathList
        {
            // Returns a copy, so changes to the array don't reach the list; the Add, Remove and
            // Clear methods change it instead.
            get { return plJavaClassPathList.ToArray(); }
        }

        public string PlJavaClassPath
        {
            get
            {
                // Joins entries with ';', the same separator ReadFile splits on; for example the
                // entries a.jar and b.jar give "a.jar;b.jar", and an empty list gives an empty
                // string.
                string classPath = string.Empty;
                if (plJavaClassPathList.Count == 0)
                {
                    return string.Empty;
                }

                int index = 0;
                foreach (string path in plJavaClassPathList)
                {
                    if (index > 0) classPath += ";";
                    classPath += path;
                    index++;
                }
                return classPath;
            }
        }

        #endregion

        #region "Reading"

        private void ReadFile()
        {
            StreamReader reader = new StreamReader(filename);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Trimming first lets indented comments be skipped too, and a line of only
                // whitespace becomes empty and is skipped.
                line = line.Trim();
                if (line.StartsWith("#") || line == string.Empty)
                {
                    continue;
                }

                // Unknown keys fall through the switch and are ignored, and a key that appears on
                // several active lines keeps the value of its last line.
                switch (getKeyName(line))
                {
                    case "listen_addresses":
                        listenAddresses = readString(line);
                        break;
                    case "port":
                        port = readInteger(line);
                        break;
                    case "max_connections":
                        maxConnections = readInteger(line);
                        break;
                    case "shared_buffers":
                        sharedBuffers = readMemorySize(line);
                        break;
                    case "work_mem":
                        workMem = readMemorySize(line);
                        break;
                    case "maintenance_work_mem":
                        maintenanceWorkMem = readMemorySize(line);
                        break;
                    case "client_encoding":
                        clientEncoding = readString(line);
                        break;
                    case "autovacuum":
                        autovacuum = readString(line);
                        break;
                    case "autovacuum_naptime":
                        autovacuumNaptime = readInteger(line);
                        break;
                    case "track_activities":
                        trackActivities = readString(line);
                        break;
                    case "stats_command_string":
                        stats_command_string = readString(line);
                        break;
                    case "stats_start_collector":
                        stats_start_collector = readString(line);
                        break;
                    case "stats_row_level":
                        stats_row_level = readString(line);
                        break;
                    case "custom_variable_classes":
                        customVariableClasses = readString(line);
                        break;
                    case "pljava.classpath":
                        // The list is replaced rather than appended to, so a repeated
                        // pljava.classpath line leaves only the entries of the last one.
                        plJavaClassPathList.Clear();
                        plJavaClassPathList.AddRange(readStringList(line, ';'));
                        break;
                }
            }
            reader.Close();
            // Fields were set directly rather than through the setters, so changedKeys stays
            // empty; this resets the dirty flag to match the freshly read state.
            isdirty = false;
        }

        private string getKeyName(string configLine)
        {
            string trimmed = configLine.Trim();
            // Leading '#' marks are stripped here, so during writing a commented-out known key whose
            // setting was changed is rewritten as an active line.
            trimmed = trimmed.TrimStart('#');
            // The key is the text before the first space after leading '#' marks are removed, so
            // "#port = 5432" gives "port".
            string[] parts = trimmed.Split(' ');
            if (parts.Length > 0)
            {
                return parts[0];
            }
            return string.Empty;
        }

        private string getTrailingComment(string configLine)
        {
            string trimmed = configLine.Trim();
            // Uses the last '#', and only when it is not at the start of the trimmed line, so a
            // whole-line comment yields no trailing comment; for example "port = 5432  # restart"
            // gives "# restart".
            int commentIndex = trimmed.LastIndexOf("#");
            if (commentIndex > 0)
            {
                return trimmed.Substring(commentIndex, trimmed.Length - commentIndex);
            }
            return string.Empty;
        }

        private string GetPgVersion()
        {
            string versionFile = Path.Combine(postgresqlDataPath, PgVersionFileName);
            if (!File.Exists(versionFile))
            {
                return string.Empty;
            }

            StreamReader reader = new StreamReader(versionFile);
            // Only the first line is read; an empty PG_VERSION file gives null here, which
            // LoadConfiguration then stores in PGVersion.
            string version = reader.ReadLine();
            reader.Close();
            return version;
        }

        private string readString(string line)
        {
            int index;
            string value = line.Trim();
            // Takes everything after the first '=' as the value, or the whole trimmed line when
            // there is no '='. Example: "listen_addresses = 'localhost'  # what" gives "
            // 'localhost'  # what", cutting at the last '#' and trimming gives "'localhost'", and
            // stripping the quotes gives "localhost".
            if (value.Contains("="))
            {
                index = value.IndexOf("=") + 1;
                value = value.Substring(index, value.Length - index);
            }

            index = value.LastIndexOf("#");
            if (index > 0)
            {
                value = value.Substring(0, index);
            }

            value = value.Trim();
            // Quotes are removed only when they enclose the value on both sides; TrimStart and
            // TrimEnd drop every repeated quote, not just one.
            if (value.StartsWith("'") && value.EndsWith("'"))
            {
                value = value.TrimStart('\'');
                value = value.TrimEnd('\'');
            }
            return value;
        }

        private string[] readStringList(string line, char seperator)
        {
            string value = readString(line);
            // An empty value gives one empty entry, because Split returns the whole string when no
            // separator is found.
            return value.Split(seperator);
        }

        private int readInteger(string line)
        {
            string value = readString(line);
            // Throws FormatException when the value left by readString is not a plain integer such
            // as "5432".
            return int.Parse(value);
        }

        private bool ReadBoolean(string line)
        {
            string value = readString(line);
            return bool.Parse(value);
        }

        private MemorySize readMemorySize(string line)
        {
            string value = readString(line);
            return MemorySize.Parse(value);
        }

        #endregion

        #region "PL/Java class path"

        public void AddPlJavaClassPath(string javaPath)
        {
            // Any existing entry ending in the same file name is removed first, so adding a new
            // location of a jar replaces its old one; for example adding C:\lib\x.jar drops an
            // entry D:\\old\\x.jar.
            string jarName = Path.GetFileName(javaPath);
            List<string> oldPaths = new List<string>();
            foreach (string path in plJavaClassPathList)
            {
                if (path.EndsWith(jarName)) oldPaths.Add(path);
            }
            foreach (string path in oldPaths)
            {
                plJavaClassPathList.Remove(path);
            }

            // Backslashes are doubled before storing, so C:\lib\x.jar is kept as C:\\lib\\x.jar;
            // RemovePlJavaClassPath and PlJavaClassPathIsSet double their argument the same way so
            // that comparisons match. Only isdirty is set, not changedKeys.
            javaPath = javaPath.Replace("\\", "\\\\");
            plJavaClassPathList.Add(javaPath);
            isdirty = true;
        }

        public void RemovePlJavaClassPath(string javaPath)
        {
            // Matches by exact string after doubling the backslashes; removing a path that is not
            // listed leaves the list unchanged but still marks the object dirty.
            javaPath = javaPath.Replace("\\", "\\\\");
            plJavaClassPathList.Remove(javaPath);
            isdirty = true;
        }

        public void ClearPlJavaClassPath()
        {
            plJavaClassPathList.Clear();
            isdirty = true;
        }

        public bool PlJavaClassPathIsSet(string javaPath)
        {
            javaPath = javaPath.Replace("\\", "\\\\");
            foreach (string path in plJavaClassPathList)
            {
                if (path == javaPath) return true;
            }
            return false;
        }

        #endregion

        #region "Writing"

        public bool Save()
        {
            // Nothing is written when no change is pending; both paths return true, and exceptions
            // from writeNewFile propagate to the caller.
            if (IsDirty)
            {
                writeNewFile();
            }
            return true;
        }

        /// <summary>
        /// Every line is copied in order, and only the values of known keys are replaced, so
        /// comments and unknown settings are kept; a commented-out known key is made active only
        /// when its setting was changed. pljava.classpath has no case here, so its line
        /// is copied unchanged.
        /// </summary>
        private void writeNewFile()
        {
            // The new content goes to a sibling file named postgresql.confNEW.txt, which replaces
            // the original only after the whole file has been copied.
            string newFileName = filename + "NEW.txt";
            StreamReader reader = new StreamReader(filename);
            StreamWriter writer = new StreamWriter(newFileName);
            string keyName, line;
            bool plJavaClassPathWritten = false;

            while ((line = reader.ReadLine()) != null)
            {
                keyName = getKeyName(line);
                // A commented-out known key stays as it is unless its setting was changed.
                if (line.Trim().StartsWith("#") && !changedKeys.Contains(keyName))
                {
                    writer.WriteLine(line);
                    continue;
                }
                // Active lines of known keys are always rebuilt from the current values, whether
                // or not they changed; a changed key that appears on no line is not added to the
                // file.
                switch (keyName)
                {
                    case "listen_addresses":
                        line = writeValue(line, keyName, true, ListenAddresses);
                        break;
                    case "port":
                        line = writeValue(line, keyName, true, Port);
                        break;
                    case "max_connections":
                        line = writeValue(line, keyName, false, MaxConnections);
                        break;
                    case "shared_buffers":
                        line = writeValue(line, keyName, false, SharedBuffers);
                        break;
                    case "work_mem":
                        line = writeValue(line, keyName, false, WorkMem);
                        break;
                    case "maintenance_work_mem":
                        line = writeValue(line, keyName, false, MaintenanceWorkMem);
                        break;
                    case "client_encoding":
                        line = writeValue(line, keyName, false, ClientEncoding);
                        break;
                    case "autovacuum":
                        line = writeValue(line, keyName, false, AutoVacuum);
                        break;
                    case "autovacuum_naptime":
                        line = writeValue(line, keyName, false, AutoVacuumNapTime);
                        break;
                    case "track_activities":
                        line = writeValue(line, keyName, false, TrackActivities);
                        break;
                    case "stats_command_string":
                        line = writeValue(line, keyName, false, StatsCommandString);
                        break;
                    case "stats_start_collector":
                        line = writeValue(line, keyName, false, StatsStartCollector);
                        break;
                    case "stats_row_level":
                        line = writeValue(line, keyName, false, StatsRowLevel);
                        break;
                    case "custom_variable_classes":
                        line = writeValue(line, keyName, true, CustomVariableClasses);
                        break;
                }
                // Every line, rewritten or not, is written once in its original position.
                writer.WriteLine(line);
            }

            if (!plJavaClassPathWritten)
            {
                writer.WriteLine(writePlJavaClassPath());
            }
            writer.WriteLine();

            // Both streams must be closed before the original can be deleted and the new file
            // moved onto its name; between Delete and Move no postgresql.conf exists.
            reader.Close();
            writer.Close();
            File.Delete(filename);
            File.Move(newFileName, filename);
            // Resetting both trackers means a second Save without further edits writes nothing.
            isdirty = false;
            changedKeys.Clear();
        }

        private string writeValue(string currentLine, string keyName, bool quote, int newValue)
        {
            return writeValue(currentLine, keyName, quote, newValue.ToString());
        }

        private string writeValue(string currentLine, string keyName, bool quote, MemorySize newValue)
        {
            return writeValue(currentLine, keyName, quote, newValue.ToString());
        }

        private string writeValue(string currentLine, string keyName, bool quote, string newValue)
        {
            // The rebuilt line starts with the key, so any leading '#', the old spacing and the
            // old value are dropped, and a trailing comment from the old line is kept after two
            // tabs. Example: "#port = 5432  # restart" with Port 5433 becomes "port = '5433'"
            // followed by two tabs and "# restart".
            string line = keyName;
            line += " = ";
            // Only listen_addresses, port and custom_variable_classes are written with quotes. For
            // example, the value 5433 gives "port = '5433'".
            if (quote)
            {
                newValue = "'" + newValue + "'";
            }
            line += newValue;

            string comment = getTrailingComment(currentLine);
            if (comment != string.Empty)
            {
                line += "\t";
                line += "\t";
                line += comment;
            }
            return line;
        }

        private string writePlJavaClassPath()
        {
            return string.Empty;
        }

        #endregion
    }
}
