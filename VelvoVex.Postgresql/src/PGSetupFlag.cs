/*
 * Marks a given base directory with an empty pgSetup.flag file; the flag is set exactly when that
 * file exists, as FlagExists checks. CreateFlag and RemoveFlag test for the file first, so a
 * second call to either does nothing.
 */
using System.IO;
using System.IO.Compression;
using System.ServiceProcess;
using System.Xml.Serialization;
using System.Windows.Forms;
using VelvoVex.Tools;
using System.Net.NetworkInformation;

namespace VelvoVex.Postgresql
{
    public class PGSetupFlag
    {
        const string flagFilename = "pgSetup.flag";

        public static string FlagFilename(string pgBaseDirectory)
        {
            return Path.Combine(pgBaseDirectory, flagFilename);
        }

        public static void CreateFlag(string pgBaseDirectory)
        {
            string filename = FlagFilename(pgBaseDirectory);

            if (!File.Exists(filename))
            {
                // File.Create returns an open stream, and closing it at once releases the handle
                // and leaves a zero-length file. It throws if the directory does not exist.
                FileStream createFile = File.Create(filename);
                createFile.Close();
            }
        }

        public static void RemoveFlag(string pgBaseDirectory)
        {
            string filename = FlagFilename(pgBaseDirectory);

            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }
        public static bool FlagExists(string pgBaseDirectory)
        {
            return File.Exists(FlagFilename(pgBaseDirectory));
        }
    }

}
