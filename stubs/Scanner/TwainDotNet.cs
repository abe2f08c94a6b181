// Stand-in for the TwainDotNet library (which no registry serves): the members part 024 calls, on
// one source, the folder feeder of FolderFeeder.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TwainDotNet.TwainNative;

namespace TwainDotNet
{
    public interface IWindowsMessageHook { }

    public enum Units { Inches, Centimeters, Pixels }

    public class AreaSettings
    {
        public Units Units;
        public float Top, Left, Bottom, Right;
        public AreaSettings(Units units, float top, float left, float bottom, float right)
        {
            Units = units; Top = top; Left = left; Bottom = bottom; Right = right;
        }
    }

    public class ResolutionSettings
    {
        public int Dpi;
        public static readonly ResolutionSettings TachographScan = new ResolutionSettings { Dpi = 300 };
    }

    public class ScanSettings
    {
        public bool ShowTwainUI;
        public bool UseDocumentFeeder;
        public bool UseDuplex;
        public ResolutionSettings Resolution;
        public AreaSettings Area;
        public int Brightness;
        public int Contrast;
        public int Threshold;
    }

    /// <summary>The open source's capabilities, kept as they are set; the feeder's state is read live.</summary>
    public class DataSource
    {
        private readonly Dictionary<Capabilities, object> values = new Dictionary<Capabilities, object>();

        public bool GetBoolCapability(Capabilities capability)
        {
            switch (capability)
            {
                case Capabilities.CAP_DEVICEONLINE: return FolderFeeder.Online;
                case Capabilities.CAP_FEEDERLOADED: return FolderFeeder.Loaded;
                // The feeder is reported as enabled whatever was set, where a real source reports
                // the negotiated value.
                case Capabilities.CAP_FEEDERENABLED: return true;
            }
            object value;
            return values.TryGetValue(capability, out value) && Convert.ToBoolean(value);
        }

        public void SetCapability(Capabilities capability, bool value) { values[capability] = value; }

        public void SetCapability(Capabilities capability, int value) { values[capability] = value; }

        public void NegotiateThreshold(ScanSettings settings) { values[Capabilities.CAP_THRESHOLD] = settings.Threshold; }
    }

    public class Twain
    {
        private DataSource dataSource;
        private readonly List<Image> images = new List<Image>();

        /// <summary>
        /// The hook is ignored; the real Twain uses it to receive the TWAIN messages of the window.
        /// </summary>
        public Twain(IWindowsMessageHook messageHook) { }

        public event EventHandler ScanningComplete;

        public string[] SourceNames
        {
            get { return new[] { FolderFeeder.SourceName }; }
        }

        public string DefaultSourceName
        {
            get { return FolderFeeder.SourceName; }
        }

        public Identity CurrentIdentity
        {
            get { return Identity.FolderSource; }
        }

        public string DriverVersion
        {
            get { return CurrentIdentity.Version.MajorNum + "." + CurrentIdentity.Version.MinorNum; }
        }

        public string TwainProtocol
        {
            get { return CurrentIdentity.ProtocolMajor + "." + CurrentIdentity.ProtocolMinor; }
        }

        public DataSource DataSource
        {
            get { return dataSource; }
        }

        public IList<Image> Images
        {
            get { return images; }
        }

        public void SelectSource(string sourceName)
        {
            if (sourceName != FolderFeeder.SourceName)
                throw new ArgumentException("No TWAIN source named " + sourceName);
        }

        /// <summary>The source selection dialog: the folder feeder is the one source.</summary>
        public void SelectSource()
        {
            SelectSource(FolderFeeder.SourceName);
        }

        public void OpenSession() { dataSource = new DataSource(); }

        public void CloseSession() { dataSource = null; }

        /// <summary>Scans every side in the feeder (one when no feeder is used), then raises ScanningComplete.</summary>
        public void StartScanning(ScanSettings settings)
        {
            images.Clear();
            Image image;
            // Resolution, Area, Brightness, Contrast and duplex settings are not applied; each
            // file's image is added as it is, where a real source scans with them.
            while ((image = FolderFeeder.Next()) != null)
            {
                images.Add(image);
                if (!settings.UseDocumentFeeder)
                    break;
            }
            if (ScanningComplete != null)
                ScanningComplete(this, EventArgs.Empty);
        }
    }
}

namespace TwainDotNet.WinFroms
{
    public class WinFormsWindowMessageHook : IWindowsMessageHook
    {
        public WinFormsWindowMessageHook(Form window) { }
    }
}

namespace TwainDotNet.TwainNative
{
    /// <summary>TWAIN capability codes.</summary>
    public enum Capabilities
    {
        CAP_FEEDERENABLED = 0x1002,
        CAP_FEEDERLOADED = 0x1003,
        CAP_AUTOFEED = 0x1007,
        CAP_INDICATORS = 0x100b,
        CAP_UICONTROLLABLE = 0x100e,
        CAP_DEVICEONLINE = 0x100f,
        CAP_PIXELTYPE = 0x0101,
        CAP_AUTOMATICBRIGHTNESS = 0x1100,
        CAP_THRESHOLD = 0x1123,
        CAP_BITDEPTHREDUCTION = 0x1124,
    }

    public class TwainVersion
    {
        public int MajorNum;
        public int MinorNum;
    }

    public class Identity
    {
        public string ProductName;
        public string Manufacturer;
        public string ProductFamily;
        public int ProtocolMajor;
        public int ProtocolMinor;
        public TwainVersion Version;

        internal static readonly Identity FolderSource = new Identity
        {
            ProductName = FolderFeeder.SourceName, Manufacturer = FolderFeeder.Manufacturer, ProductFamily = FolderFeeder.SourceName,
            ProtocolMajor = 2, ProtocolMinor = 1, Version = new TwainVersion { MajorNum = 1, MinorNum = 0 }
        };
    }
}
