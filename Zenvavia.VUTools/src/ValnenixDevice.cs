using VelvoVex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Management;
using Valnenix.digiDevice;
using Valnenix.Files;
using TM.Objects.Tacho;
using TM.Server;
using TM.Settings;

namespace Zenvavia.VUTools
{
    /// <summary>
    /// Wraps one digiDevice Device and caches its identity, firmware version and directory list.
    /// DeInit resets these cached values.
    /// </summary>
    public class ValnenixDevice
    {
        #region Device Management

        bool bUsbSerialConverterExists = false;
        bool bUsbSerialPortExists = false;
        bool bDeviceIsConnnected = false;

        /// <summary>
        /// True if the USB serial converter for the device exists
        /// </summary>
        public bool UsbSerialConverterExists
        {
            get { return bUsbSerialConverterExists; }
        }
        /// <summary>
        /// True if the USB serial port exists (and is working) for the device
        /// </summary>
        public bool UsbSerialPortExists
        {
            get { return bUsbSerialPortExists; }
        }

        /// <summary>
        /// True if the device is attached and all is working
        /// </summary>
        public bool DeviceConnnected
        {
            get { return bDeviceIsConnnected; }
        }

        string portName = string.Empty;
        /// <summary>
        /// The windows port name of the attached device
        /// </summary>
        public string PortName
        {
            get { return portName; }
        }

        string deviceTimeZone = string.Empty;
        /// <summary>
        /// Get the timezone currently set on the device
        /// </summary>
        public string DeviceTimeZone { get { return deviceTimeZone; } }

        /// <summary>
        /// True if the digiVU device has the ability to configure the automatic downloading of files
        /// </summary>
        public bool ConfigDownloadControl
        {
            get
            {
                // The option is detected by reflection on the configuration object, so firmware
                // whose configuration has no VUDownloadOptions property reports false. This throws
                // if no device is attached.
                PropertyInfo configProperty = device.DeviceConfiguration.GetType().GetProperty("VUDownloadOptions");
                if (configProperty != null)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Directory list of the device
        /// </summary>
        DirectoryListItems directoryList = null;

        /// <summary>
        /// Directory list from the attached device
        /// </summary>
        public DirectoryListItems DeviceDirectoryList  {get {return directoryList;}}
        
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        public ValnenixDevice(Device device)
        {
            InitDevice(device);
        }

        /// <summary>
        /// Get the number of files not yet archived on the device
        /// </summary>
        /// <returns></returns>
        public int GetNewFileCount()
        {
            // With no directory list, i.e. no device, the count is 0 rather than an error.
            if (directoryList == null)
                return 0;
            
            int intFileCount = 0;
            foreach (DirectoryListItem directory in directoryList)
            {
                if (directory.Status == Status.New)
                    intFileCount++;
            }

            return intFileCount;
        }

        /// <summary>
        /// Initialises the object as it would be after no devices are connected
        /// </summary>
        void DeInit()
        {
            DeInitUsbDriver();
            DeInitDevice();
           
        }

        /// <summary>
        /// Initialise all the usb details
        /// </summary>
        void DeInitUsbDriver()
        {
            bUsbSerialConverterExists = false;
            bUsbSerialPortExists = false;
        }

        /// <summary>
        /// Initialises all the device details
        /// </summary>
        void DeInitDevice()
        {
            try
            {
                VUDeviceListenerLogger.Log("ValnenixDevice.DeInitDevice()");

                bDeviceIsConnnected = false;
                portName = string.Empty;
                identity = null;
                deviceVersion = null;
                // After DeInit the time zone is null, not the empty string it starts with.
                deviceTimeZone = null;
                directoryList = null;                
            }
            catch (Exception ex)
            {
                VUDeviceListenerLogger.Log();
                VUDeviceListenerLogger.Log("ValnenixDevice.DeInitDevice() -> " + ex.Message);
            }
        }

        /// <summary>
        /// Determines if the usb to serial will allow detecting the port for the given VID and PID
        /// </summary>
        /// <param name="vid"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool ExistsUsbSerialPortForVidPid(string vid, string pid)
        {
            try
            {
                // Instantiate the object searcher 
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("Select * from Win32_SerialPort");

                // Loop each serial port we have (attached)
                foreach (ManagementObject queryObj in objSearcher.Get())
                {
                    // vid and pid are matched as separate substrings of PNPDeviceID, so their
                    // order does not matter. Entries without a Name are skipped, and any WMI error
                    // returns false.
                    if (queryObj["PNPDeviceID"] != null &&
                        queryObj["Name"] != null &&
                        queryObj["PNPDeviceID"].ToString().Contains(vid) &&
                        queryObj["PNPDeviceID"].ToString().Contains(pid))
                    {

                        VUDeviceListenerLogger.Log("PNP Device ID [" + queryObj["PNPDeviceID"].ToString() + "] --- Port Name [" + queryObj["Name"].ToString());
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                VUDeviceListenerLogger.Log(ex, "ExistsUsbSerialPortForVidPid()");
            }

            return false;
        }



        string[] GetUsbSerialPortForVidPid(string vid, string pid)
        {
            try
            {
                // Instantiate the object searcher
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("Select * from Win32_SerialPort");
                ManagementObjectCollection queryCollection = objSearcher.Get();

                List<string> comPortsFound = new List<string>();

                // Loop each serial port we have (attached)
                foreach (ManagementObject queryObj in queryCollection)
                {
                    if (queryObj["PNPDeviceID"] != null &&
                        queryObj["Name"] != null &&
                        queryObj["PNPDeviceID"].ToString().Contains(vid) &&
                        queryObj["PNPDeviceID"].ToString().Contains(pid))
                    {
                        VUDeviceListenerLogger.Log("PNP Device ID [" + queryObj["PNPDeviceID"].ToString() + "] --- Port Name [" + queryObj["Name"].ToString());
                        comPortsFound.Add(queryObj["Name"].ToString());
                    }
                }

                // The full WMI Name is kept, not just the port, and sorted as strings. This puts
                // "…(COM10)" before "…(COM9)".
                comPortsFound.Sort();
                return comPortsFound.ToArray();
            }
            catch (Exception ex)
            {
                VUDeviceListenerLogger.Log(ex, "GetUsbSerialPortForVidPid()");
            }

            // A WMI failure returns an empty array, the same result as finding no matching port.
            return new string[0];
        }

        /// <summary>
        /// Lists all pnp devices in management console
        /// </summary>
        public static void LogAllPNPDevices()
        {
            try
            {
                // Instantiate the object searcher
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("Select * from Win32_SerialPort");
                ManagementObjectCollection queryCollection = objSearcher.Get();

                VUDeviceListenerLogger.Log();
                VUDeviceListenerLogger.Log("--------------------------START OF CURRENT WIN32_SERIALPORT QUERY------------------------------------");
                VUDeviceListenerLogger.Log("Searching for attached pnp/usb serial port devices via Win32_SerialPort");

                // Loop each serial port we have (attached)
                foreach (ManagementObject queryObj in queryCollection)
                {
                    if (queryObj["PNPDeviceID"] != null &&
                        queryObj["Name"] != null)
                    {
                        VUDeviceListenerLogger.Log("PNP Device ID [" + queryObj["PNPDeviceID"].ToString() + "] --- Port Name [" + queryObj["Name"].ToString());
                    }
                }
                VUDeviceListenerLogger.Log("-------------------------------END OF CURRENT WIN32_SERIALPORT QUERY------------------------------------");
                VUDeviceListenerLogger.Log();
            }
            catch (Exception ex)
            {
                VUDeviceListenerLogger.Log(ex, "LogAllPNPDevices()");
            }
        }

        /// <summary>
        /// Example: "USB Serial Device (COM4)" becomes "COM4". A name without brackets is kept only
        /// if it contains "COM", e.g. "Port 1" gives an empty string. A null name throws inside the
        /// try and also gives an empty string.
        /// </summary>
        string SanitizePortName(string portName)
        {
            try
            {
                // "USB Serial Device(COM4)" ... for example

                // Remove prefix ... "(COM4)"
                if (portName.Contains("("))
                    portName = portName.Remove(0, portName.IndexOf("(") + 1);

                // Remove postfix ... "(COM4"
                if (portName.Contains(")"))
                    portName = portName.Remove(portName.IndexOf(")"));

                // Make sure it contains "COM"
                if (portName.Contains("COM"))
                    return portName;

                return string.Empty;
            }
            catch (Exception ex)
            {
                VUDeviceListenerLogger.Log(ex, "SanitizePortName");
                return string.Empty;
            }
        }

        public void ReloadDigiDeviceDetails()
        {
            // Re-reads the details from the current device object without changing the connected
            // flag. A device must already be attached.
            InitDevice();
        }

        /// <summary>
        /// Attaches the given digiVU device and reads its details
        /// </summary>
        /// <param name="newDevice"></param>
        void InitDevice(Device newDevice)
        {
            device = newDevice;
            // A null device leaves the connected flag false and all cached details empty.
            if (device != null)
            {
                InitDevice();
                bDeviceIsConnnected = true;
            }
        }

        void InitDevice()
        {
            identity = device.Identity;
            // Built from three parts (Major.Minor.Edition), e.g. 2.10.3.
            deviceVersion = new Version(device.FirmwareVersion.Major, device.FirmwareVersion.Minor, device.FirmwareVersion.Edition);
            directoryList = device.DirectoryList;
        }

        DeviceIdentity identity;

        /// <summary>
        /// Returns the identity (model/device type etc) of the device
        /// </summary>
        public Valnenix.digiDevice.DeviceIdentity Identity { get { return identity; } }

        void digiDevice_FileTransferProgress(object sender, DataEventArgs e)
        {
            VUDeviceListenerLogger.Log("FileProgress: " + e.Data);
        }

        void digiDevice_FileTransferComplete(object sender, DataEventArgs e)
        {
            VUDeviceListenerLogger.Log("FileProgressCompleted: " + e.Data);
        }


        public void UpdateDeviceConfig(VUDownloadOptions downloadOpts)
        {
            // Does nothing when no device is connected. There is no error or return value to
            // check.
            if (bDeviceIsConnnected == false)
                return;

            // Applies digiVU configuration options on the device
            device.VUDownloadOptions = downloadOpts;
        }

        /// <summary>
        /// Deletes all the files currently on the device
        /// </summary>
        /// <returns>True if succesful</returns>
        public bool DeleteAllFiles()
        {
            if (bDeviceIsConnnected == false)
                return false;

            // While any file still requires archiving, only files with Archive status are deleted
            // and the rest are kept. Otherwise the whole device is cleared.
            if (device.DirectoryList.RequiresArchiving > 0)
            {
                foreach (DirectoryListItem item in device.DirectoryList)
                {
                    if (item.Status == Status.Archive)
                    {
                        device.DeleteFile(item.FileID);
                    }
                }
            }
            else
            {
                device.DeleteAllFiles();
            }

            // Refresh directory list
            directoryList = device.DirectoryList;

            return true;
        }

        /// <summary>
        /// Deletes a file on the device by file id
        /// </summary>
        /// <param name="fileID">ID of file to remove</param>
        /// <returns>True if successful</returns>
        public bool DeleteFile(int fileID)
        {
            // The file ID is cast to byte for the device call, so only values from 0 to 255 reach
            // the device unchanged.
            if (bDeviceIsConnnected == false)
                return false;

            // Remove via interface
            device.DeleteFile((byte)fileID);

            // Refresh directory list
            directoryList = device.DirectoryList;

            // Finished
            return true;
        }

        public bool WaitForReboot(int waitTimeout)
        {
            VUDeviceListenerLogger.Log("ValnenixDevice.WaitForReboot()");

            // The flag is reset before subscribing so that a reconnection from an earlier wait
            // cannot end this one.
            bDeviceReconnected = false;
            DateTime dtWaitExpire = DateTime.Now.AddSeconds(waitTimeout);

            // Start listening for reconnection
            DeviceManager.Devices.DeviceConnected += new DeviceConnectionEventHandler(Devices_DeviceReconnected);
            serialNumberCopy = device.Identity.SerialNumber;

            try
            {
                do
                {
                    if (bDeviceReconnected == true)
                        return true;

                    // Saves the CPU doing nothing in this loop, let windows perform something before taking CPU back
                    Application.DoEvents();
                    // Polls every 100 ms. DoEvents keeps the UI responsive while waiting.
                    System.Threading.Thread.Sleep(100);
                }
                while (DateTime.Now <= dtWaitExpire);

                // A timeout is reported by throwing, never by returning false. The finally block
                // unsubscribes on both paths.
                throw new System.ApplicationException("ValnenixDevice.WaitForReboot() -> Device did not reconnect");
            }
            finally
            {
                // Stop listening for reconnection
                DeviceManager.Devices.DeviceConnected -= new DeviceConnectionEventHandler(Devices_DeviceReconnected);
            }
            
        }

        string serialNumberCopy = string.Empty;

        void Devices_DeviceReconnected(object sender, DeviceConnectionEventArgs e)
        {
            // Only a device with the same serial number counts. It replaces the stored device, so
            // DigiDevice then returns the new object.
            if (e.Device.Identity.SerialNumber == serialNumberCopy)
            {
                bDeviceReconnected = true;
                device = e.Device;
            }
        }

        bool bDeviceReconnected = false;

        Device device;

        /// <summary>
        /// Exposes the raw digiVU device object
        /// </summary>
        public Device DigiDevice { get { return device; } }

        Version deviceVersion;

        /// <summary>
        /// Returns the firmware version of the device
        /// </summary>
        public Version DeviceVersion { get { return deviceVersion; } }

        /// <summary>
        /// Returns the device type of the device
        /// </summary>
        public DeviceTypes DeviceType 
        {
            get
            {
                // Returns Unknown when no device is connected or the identity has not been read.
                if (this.DeviceConnnected && this.identity != null)
                    return this.identity.DeviceType;
                return DeviceTypes.Unknown;
            }
        }

        /// <summary>
        /// Marks a file for inclusion in the archive and locks from overwrite if gen2 device
        /// </summary>
        /// <param name="valnenixFile"></param>
        public void ArchiveFile(ValnenixFile valnenixFile)
        {
            // The status is set twice, to AlreadyExists and then to ArchiveAndLock, so
            // ArchiveAndLock is the status left on the device.
            Status oldStatus = Status.ArchiveAndLock;

            device.FileStatus(valnenixFile.DirectoryItem.FileID, Status.AlreadyExists);
            device.FileStatus(valnenixFile.DirectoryItem.FileID, oldStatus);
            valnenixFile.InZenvavia = true;
        }

        /// <summary>
        /// Removes the status to lock and exclude from archiving (gen2 devices)
        /// </summary>
        /// <param name="valnenixFile"></param>
        public void UnArchiveFile(ValnenixFile valnenixFile)
        {
            // This only changes the device status. InZenvavia, which ArchiveFile sets to true,
            // is left as it is.
            Status oldStatus = Status.Overwrite;

            device.FileStatus(valnenixFile.DirectoryItem.FileID, oldStatus);
        }

        /// <summary>
        /// Gets the firmware configuration value of a named property
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        internal T GetDeviceConfigProperty<T>(string name)
        {
            // A missing property gives default(T). A property of a different type throws
            // InvalidCastException.
            PropertyInfo propInfo = device.DeviceConfiguration.GetType().GetProperty(name);
            if (propInfo != null)
                return (T)propInfo.GetValue(device.DeviceConfiguration, null);
            else
                return default(T);
        }

        /// <summary>
        /// Sets the firmware configuration value of a named property
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        internal void SetConfigValue(string name, object value)
        {
            // A missing property is silently ignored. A value of the wrong type throws
            // ArgumentException from SetValue.
            PropertyInfo propInfo = device.DeviceConfiguration.GetType().GetProperty(name);
            if (propInfo != null)
            {
                propInfo.SetValue(device.DeviceConfiguration, value, null);
            }
        }
    }
}
