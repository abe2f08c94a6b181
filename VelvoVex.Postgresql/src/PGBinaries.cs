/*
 * Locates a versioned zip of PostgreSQL binaries under a given root and extracts it into a
 * destination folder. The constructor builds the archive path from the major, minor and build
 * parts of PGServerInformation.RequiredPostgreSQLVersion and throws if that file is absent, so
 * UnpackPgBinaries works on a path fixed at construction. Extraction walks the zip entries in
 * order. It rejects any entry whose resolved path leaves the destination, creates the needed
 * folders and streams each file out in 2 KB chunks.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace VelvoVex.Postgresql
{
    public class PGBinaries
    {       
        private string binaryPath = string.Empty;

        public PGBinaries(string pgRootDir)
        {
            binaryPath = pgRootDir;
            // For a required version 9.3.5 the name comes out as pgbin-9-3-5.zip, placed directly
            // inside pgRootDir.
            string filename="pgbin-";
            filename+=PGServerInformation.RequiredPostgreSQLVersion.Major.ToString();
            filename+= "-";
            filename+=PGServerInformation.RequiredPostgreSQLVersion.Minor.ToString();
            filename+= "-";
            filename+=PGServerInformation.RequiredPostgreSQLVersion.Build.ToString();           
            filename+=".zip";
            binaryPath = Path.Combine(binaryPath, filename);
            // Checking here means a missing archive surfaces when the object is built, before any
            // unpacking is attempted.
            if (!File.Exists(binaryPath))
                throw new Exception("PG Binary zip does not exist: \"" + binaryPath + "\"");            
        }

        public void UnpackPgBinaries(string destination)
        {
            PGLog.LogEvent("Upback PG Binaries");
            PGLog.LogEvent("binary path : " + binaryPath);
            PGLog.LogEvent("destination : " + destination);

            if (binaryPath.Length < 1)
            {
                Console.WriteLine("Usage UnzipFile NameOfFile");
                return;
            }


            if (!File.Exists(binaryPath))
            {
                Console.WriteLine("Cannot find file '{0}'", binaryPath);
                return;
            }


            using (ZipInputStream s = new ZipInputStream(System.IO.File.OpenRead(binaryPath)))
            {
                ZipEntry theEntry;

                while ((theEntry = s.GetNextEntry()) != null)
                {

                    // The entry name is split into folder and file name, and each is resolved to
                    // an absolute path, so segments such as .. are collapsed before the
                    // containment check below.
                    string dstdir = Path.GetFullPath(Path.Combine(destination, Path.GetDirectoryName(theEntry.Name)));
                    string dstfile = Path.GetFullPath(Path.Combine(dstdir, Path.GetFileName(theEntry.Name)));
                    // The root gets exactly one trailing separator and both candidates get one
                    // appended. A sibling such as C:\pg2 then does not pass as lying within C:\pg,
                    // while the destination folder itself still matches.
                    string dstroot = Path.GetFullPath(destination).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    if (!(dstdir + Path.DirectorySeparatorChar).StartsWith(dstroot, StringComparison.Ordinal)
                        || !(dstfile + Path.DirectorySeparatorChar).StartsWith(dstroot, StringComparison.Ordinal))
                        throw new Exception("PG Binary zip entry is outside the destination: \"" + theEntry.Name + "\"");


                    // Create directory
                    if (!Directory.Exists(dstdir))
                    {
                        Directory.CreateDirectory(dstdir);
                    }


                    // Directory entries only get their folder created above; only file entries
                    // have content written.
                    if (theEntry.IsFile)
                    {
                        Console.Write(".");
                        // Write file
                        using (FileStream streamWriter = File.Create(dstfile))
                        {
                            int size = 2048;

                            byte[] data = new byte[size];

                            while (true)
                            {
                                // Read returns bytes of the current entry only and 0 at its end,
                                // which ends the copy; size is reused as the count actually read.
                                size = s.Read(data, 0, data.Length);

                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            Console.WriteLine();
        }        
    }
}
