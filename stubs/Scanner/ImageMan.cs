// Stand-in for the DTI.ImageMan TWAIN control (a commercial library no registry serves): the members
// part 024 calls, on one source, the folder feeder of FolderFeeder.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using TwainDotNet;

namespace DTI.ImageMan.Twain
{
    /// <summary>TWAIN data types (TWTY_*).</summary>
    public enum DataType { INT8 = 0, INT16 = 1, INT32 = 2, UINT8 = 3, UINT16 = 4, UINT32 = 5, BOOL = 6, FIX32 = 7, FRAME = 8, STR32 = 9 }

    /// <summary>TWAIN capability codes.</summary>
    public enum Capabilities
    {
        FEEDERLOADED = 0x1003,
        AUTOFEED = 0x1007,
        PAPERDETECTABLE = 0x100d,
        UIControllable = 0x100e,
        DEVICEONLINE = 0x100f,
        AutomaticBrightness = 0x1100,
        Threshold = 0x1123,
    }

    public enum PixelTypes { BlackWhite, Gray, RGB }
    public enum PaperSizes { None, A4, A5, USLetter }
    public enum Units { INCHES, CENTIMETERS, PIXELS }
    public enum UserInterfaces { None, Show, ShowModal }

    public class Enumeration
    {
        public int Current;
    }

    public class TwainVersion
    {
        public int MajorNum;
        public int MinorNum;
    }

    public class Identity
    {
        public string ProductName;
        public int ProtocolMajor;
        public int ProtocolMinor;
        public TwainVersion Version;
    }

    public class Sources : IEnumerable<Identity>
    {
        private readonly List<Identity> list = new List<Identity>();
        internal Sources(params Identity[] identities) { list.AddRange(identities); }
        public int Count { get { return list.Count; } }
        public IEnumerator<Identity> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class TwainError
    {
        public int ConditionCode;
    }

    public class TwainControl : IDisposable
    {
        private static readonly Identity folderSource = new Identity
        {
            ProductName = FolderFeeder.SourceName, ProtocolMajor = 2, ProtocolMinor = 1, Version = new TwainVersion { MajorNum = 1, MinorNum = 0 }
        };
        private readonly Dictionary<long, object> values = new Dictionary<long, object>();
        private int pagesScanned;

        public string AppName = "TM";
        public float Brightness;
        public float Contrast;
        /// <summary>
        /// Resolution, Brightness, Contrast and PixelType are not applied here; pages keep the
        /// file's own pixels and resolution.
        /// </summary>
        public int Resolution;
        public PixelTypes PixelType;
        public PaperSizes PaperSize;
        public Units ScaleUnit;
        public int MaxPages = 1;
        public bool UseADF;
        public bool UseDuplex;
        public UserInterfaces UserInterface;
        public bool ShowIndicators;
        public TwainError LastError = new TwainError();

        public TwainControl()
        {
            CurrentSource = folderSource;
        }

        public Sources Sources
        {
            get { return new Sources(folderSource); }
        }

        public Identity CurrentSource { get; set; }

        public bool GetCapability(Capabilities capability, out object value, out DataType type)
        {
            type = DataType.BOOL;
            switch (capability)
            {
                case Capabilities.DEVICEONLINE: value = FolderFeeder.Online ? 1 : 0; return true;
                case Capabilities.FEEDERLOADED: value = FolderFeeder.Loaded ? 1 : 0; return true;
            }
            object v = null;
            bool found = GetCapability((long)capability, ref v, ref type);
            value = v;
            return found;
        }

        public bool GetCapability(long capability, ref object value, ref DataType type)
        {
            if (!values.TryGetValue(capability, out value))
                return false;
            type = value is bool ? DataType.BOOL : DataType.INT32;
            if (value is bool)
                value = (bool)value ? 1 : 0;
            return true;
        }

        /// <summary>
        /// Any value is stored and true returned, where a real source can refuse a capability or
        /// value it does not support.
        /// </summary>
        public bool SetCapability(long capability, object value, DataType type)
        {
            values[capability] = value;
            return true;
        }

        /// <summary>
        /// The area is ignored: each image file comes back whole, where a TWAIN source scans only
        /// the area set.
        /// </summary>
        public void SetScanArea(double left, double top, double right, double bottom) { }

        /// <summary>The next side from the feeder; null when it is empty or MaxPages are scanned.</summary>
        public Image ScanPage()
        {
            if (pagesScanned >= MaxPages || (pagesScanned > 0 && !UseADF))
                return null;
            Image image = FolderFeeder.Next();
            if (image != null)
                pagesScanned++;
            return image;
        }

        public void CloseSource() { pagesScanned = 0; }

        public void Dispose() { }
    }
}
