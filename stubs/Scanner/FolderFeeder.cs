// Stand-in for a document scanner (TwainDotNet and DTI.ImageMan, which no registry serves): the
// scanner's feeder is a folder on this machine, named by the environment variable SCANNER_FOLDER.
// Each image file in it (bmp, gif, jpg, png, tif) is one scanned side, taken in name order; a side
// that is scanned leaves the feeder (it is moved to the folder's "scanned" subfolder).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TwainDotNet
{
    internal static class FolderFeeder
    {
        public const string SourceName = "Folder Scanner";
        public const string Manufacturer = "stand-in";
        private static readonly string[] extensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };

        public static string Folder
        {
            get { return Environment.GetEnvironmentVariable("SCANNER_FOLDER"); }
        }

        public static bool Online
        {
            get { return !string.IsNullOrEmpty(Folder) && Directory.Exists(Folder); }
        }

        private static string[] pages()
        {
            if (!Online)
                return new string[0];
            return Directory.GetFiles(Folder).Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        public static bool Loaded
        {
            get { return pages().Length > 0; }
        }

        /// <summary>Takes the next side from the feeder, or null when the feeder is empty.</summary>
        public static Image Next()
        {
            string file = pages().FirstOrDefault();
            if (file == null)
                return null;
            Image image;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(file)))
            using (Image read = Image.FromStream(ms))
            {
                Bitmap page = new Bitmap(read);
                if (read.HorizontalResolution > 0 && read.VerticalResolution > 0)
                    page.SetResolution(read.HorizontalResolution, read.VerticalResolution);
                image = page;
            }
            string done = Path.Combine(Folder, "scanned");
            Directory.CreateDirectory(done);
            string target = Path.Combine(done, Path.GetFileName(file));
            if (File.Exists(target))
                File.Delete(target);
            File.Move(file, target);
            return image;
        }
    }
}
