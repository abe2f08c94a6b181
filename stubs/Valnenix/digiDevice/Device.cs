// Stand-in for the Valnenix digiDevice SDK (not served by any registry), compiled into part 015's
// assembly beside its delegates and enums: a plain digiVU device whose storage is a folder on this
// machine, with the members parts 013 and 019 call.
// The folder holds the device's stored files (tachograph downloads, firmware images) and, optionally,
// "device.txt" with "serial=<serial number>" and "firmware=<major.minor.edition>" lines. The environment
// variable VALNENIX_DEVICE names the folder of the device that is plugged in when the program listens
// for devices; DeviceManager.Devices.Connect(folder) plugs one in from code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valnenix.Files;
using Valnenix.System;

namespace Valnenix.digiDevice
{
    public class DeviceConnectionEventArgs : EventArgs
    {
        public readonly Device Device;
        public DeviceConnectionEventArgs(Device device) { Device = device; }
    }

    public class FileProgressEventArgs : EventArgs
    {
        public readonly int Maximum;
        public readonly int Value;
        public FileProgressEventArgs(int maximum, int value) { Maximum = maximum; Value = value; }
    }

    // Named by 015's delegates; the stand-in's device has no card reader, battery or network.
    public class CardReaderConnectionEventArgs : EventArgs { }
    public class BatteryLowEventArgs : EventArgs { }
    public class CardReadProgressEventArgs : EventArgs { }
    public class WiFiConnection { }
    public class LANConnection { }
    public class ServerConfiguration { }
    public class ProxyServer { }

    public static class DeviceManager
    {
        public static readonly DeviceManagerSettings Settings = new DeviceManagerSettings();
        public static readonly DeviceCollection Devices = new DeviceCollection();
    }

    public class DeviceManagerSettings
    {
        public int HIDDefaultRequestTimeout = 1;
        public int SerialPortDefaultRequestTimeout = 1;
    }

    public class DeviceCollection : List<Device>
    {
        DeviceConnectionEventHandler connected;

        /// <summary>A new listener hears at once of the devices already plugged in (and of VALNENIX_DEVICE's).</summary>
        public event DeviceConnectionEventHandler DeviceConnected
        {
            add
            {
                connected += value;
                string folder = Environment.GetEnvironmentVariable("VALNENIX_DEVICE");
                if (Count == 0 && !string.IsNullOrEmpty(folder) && Directory.Exists(folder)) Add(new Device(folder));
                foreach (Device d in ToArray()) value(this, new DeviceConnectionEventArgs(d));
            }
            remove { connected -= value; }
        }
        public event DeviceConnectionEventHandler DeviceDisconnected;

        public Device Connect(string folder)
        {
            Device device = new Device(folder);
            Add(device);
            if (connected != null) connected(this, new DeviceConnectionEventArgs(device));
            return device;
        }

        public void Disconnect(Device device)
        {
            Remove(device);
            if (DeviceDisconnected != null) DeviceDisconnected(this, new DeviceConnectionEventArgs(device));
        }
    }

    public class FirmwareVersion
    {
        public int Major, Minor, Edition;
    }

    public class DownloadControl
    {
        public Bit DriverCard, Special, Standard;
    }

    public class StandardDownloadProfile
    {
        public VUDownloadOptions.TREP02 Trep02 = VUDownloadOptions.TREP02.All;
        public byte[] TREPs = new byte[] { 3, 4, 5 };
    }

    /// <summary>The device's settings, read and set by property name.</summary>
    public class DeviceConfiguration
    {
        public VUDownloadOptions VUDownloadOptions { get; set; }
        public DownloadControl DownloadControl { get; set; }
        public StandardDownloadProfile StandardDownloadProfile { get; set; }
        public ExtendedOptions ExtendedOptions { get; set; }
    }

    /// <summary>The directory list; RequiresArchiving counts the files not yet archived.</summary>
    public class DirectoryListItems : List<DirectoryListItem>
    {
        public readonly int RequiresArchiving;
        internal DirectoryListItems(DirectoryListItemsRefresh refresh)
        {
            AddRange(refresh(out RequiresArchiving));
        }
    }

    public class DownloadLogItems
    {
        readonly DownloadLogItemsClear clear;
        internal DownloadLogItems(DownloadLogItemsClear clear) { this.clear = clear; }
        public void Clear() { clear(); }
    }

    public class Device
    {
        const int TotalBlocks = 256;
        readonly string folder;
        readonly Dictionary<string, Status> statuses = new Dictionary<string, Status>();
        string backupFirmware;

        public event FileProgressEventHandler Progress;

        public DeviceIdentity Identity { get; private set; }
        public FirmwareVersion FirmwareVersion { get; private set; }
        public VUDownloadOptions VUDownloadOptions { get; set; }
        public DeviceConfiguration DeviceConfiguration { get; set; }

        internal Device(string folder)
        {
            this.folder = folder;
            VUDownloadOptions = new VUDownloadOptions();
            DeviceConfiguration = new DeviceConfiguration { VUDownloadOptions = VUDownloadOptions,
                DownloadControl = new DownloadControl(), StandardDownloadProfile = new StandardDownloadProfile() };
            ReadSettings();
        }

        string SettingsFile { get { return Path.Combine(folder, "device.txt"); } }

        void ReadSettings()
        {
            Dictionary<string, string> s = new Dictionary<string, string> { { "serial", "5" + Path.GetFileName(folder.TrimEnd('/', '\\')) }, { "firmware", "1.0.0" } };
            if (File.Exists(SettingsFile))
                foreach (string line in File.ReadAllLines(SettingsFile))
                    if (line.Contains("=")) s[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            ByteArray identity = new ByteArray(30);
            identity.SetRange(0, 26, ByteArray.FromIA5String(s["serial"]));
            Identity = new DeviceIdentity(identity.ToBytes());
            string[] v = s["firmware"].Split('.');
            FirmwareVersion = new FirmwareVersion { Major = int.Parse(v[0]), Minor = int.Parse(v[1]), Edition = v.Length > 2 ? int.Parse(v[2]) : 0 };
        }

        string[] StoredFiles()
        {
            return Directory.GetFiles(folder).Where(f => Path.GetFileName(f) != "device.txt").OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        string StoredFile(int fileID)
        {
            string[] files = StoredFiles();
            if (fileID < 1 || fileID > files.Length) throw new ArgumentOutOfRangeException("fileID");
            return files[fileID - 1];
        }

        Status StatusOf(string file)
        {
            Status status;
            return statuses.TryGetValue(Path.GetFileName(file), out status) ? status : (Status)0;
        }

        /// <summary>
        /// One entry per stored file, numbered from 1 in name order. As on the device, the entry's
        /// name bytes are the file's device header from the registration (or card number) on.
        /// </summary>
        List<DirectoryListItem> ReadDirectory(out int requiresArchiving)
        {
            List<DirectoryListItem> list = new List<DirectoryListItem>();
            requiresArchiving = 0;
            string[] files = StoredFiles();
            for (int i = 0; i < files.Length; i++)
            {
                TachographFile file = new TachographFile(files[i]);
                byte[] header = file.GetDeviceFileHeader();
                Status status = StatusOf(files[i]);
                if ((status & Status.Archived) == 0) requiresArchiving++;
                list.Add(new DirectoryListItem(i + 1, (byte)(((int)status & 0xF0) | ((int)file.Type & 0x0F)), file.Length,
                    ByteArray.ToTimeReal(header, 0), ByteArray.Subbyte(header, 4, 56)));
            }
            return list;
        }

        public DirectoryListItems DirectoryList { get { return new DirectoryListItems(ReadDirectory); } }

        public DownloadLogItems DownloadLog { get { return new DownloadLogItems(() => File.Delete(Path.Combine(folder, "downloadlog"))); } }

        public byte[] DownloadFile(DirectoryListItem item) { return File.ReadAllBytes(StoredFile(item.FileID)); }

        public void DeleteFile(int fileID)
        {
            string file = StoredFile(fileID);
            statuses.Remove(Path.GetFileName(file));
            File.Delete(file);
        }

        public void DeleteAllFiles()
        {
            foreach (string file in StoredFiles()) File.Delete(file);
            statuses.Clear();
        }

        public void FileStatus(int fileID, Status status) { statuses[Path.GetFileName(StoredFile(fileID))] = status; }

        /// <summary>Free 64 KB blocks of the device's store.</summary>
        public int FreeBlocks() { return TotalBlocks - DirectoryList.Sum(i => i.Blocks); }

        /// <summary>Keeps the running firmware so that a failed upgrade can be undone.</summary>
        public void Backup() { backupFirmware = string.Format("{0}.{1}.{2}", FirmwareVersion.Major, FirmwareVersion.Minor, FirmwareVersion.Edition); }

        /// <summary>Copies a file to the device's store in 256-byte pages, reporting each; returns its file id.</summary>
        public int UploadFile(string filename)
        {
            byte[] data = File.ReadAllBytes(filename);
            if ((data.Length - 1) / 65536 + 1 > FreeBlocks()) throw new IOException("Device memory full");
            string target = Path.Combine(folder, Path.GetFileName(filename));
            int pages = (data.Length + 255) / 256;
            using (FileStream stream = File.Create(target))
                for (int page = 0; page < pages; page++)
                {
                    stream.Write(data, page * 256, Math.Min(256, data.Length - page * 256));
                    if (Progress != null) Progress(this, new FileProgressEventArgs(pages, page + 1));
                }
            return Array.IndexOf(StoredFiles(), target) + 1;
        }

        /// <summary>
        /// Installs a stored firmware image: its name's version ("…_2.10.3.tupf") becomes the running
        /// firmware, and the device reboots (disconnects and connects again).
        /// </summary>
        public void Restore(byte fileID)
        {
            string file = StoredFile(fileID);
            TachographFile image = new TachographFile(file);
            if (image.Type != Types.Firmware || !image.Firmware.IsChecksumCorrect())
                throw new InvalidOperationException("Not a firmware file");
            string name = Path.GetFileNameWithoutExtension(file);
            string version = name.Substring(name.LastIndexOf('_') + 1);
            List<string> lines = File.Exists(SettingsFile) ? File.ReadAllLines(SettingsFile).Where(l => !l.StartsWith("firmware=")).ToList() : new List<string>();
            lines.Add("firmware=" + (version.Split('.').Length >= 2 ? version : backupFirmware));
            File.WriteAllLines(SettingsFile, lines.ToArray());
            DeviceManager.Devices.Disconnect(this);
            DeviceManager.Devices.Connect(folder);
        }
    }
}
