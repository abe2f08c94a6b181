/*
 * Finds the first local drive whose folder or file layout matches one of the supported device
 * kinds, then lists the data files on it. CheckVUDeviceConnected walks the drives and asks
 * CheckVUDevice to test each one against four layout probes in a fixed order. It stores the
 * connection flag, the kind and the drive in three fields, which the read-only properties expose.
 * GetFileList reads those fields, so it returns an empty array until a check call has found a
 * device. Each check call overwrites the state, so a later call made after the device is gone
 * resets it.
 */
using System;
using System.IO;

namespace Zenvavia.VUTools
{
   public class VUDevice
   {
      private bool _deviceConnected;
      private VUDeviceType _deviceType;
      private DriveInfo _deviceDrive;

      /// <summary>
      /// Does no probing, so DeviceConnected stays false and DeviceDrive stays null until
      /// CheckVUDeviceConnected runs.
      /// </summary>
      public VUDevice()
      {
      }

      /// <summary>
      /// True = Connected Device
      /// </summary>
      public bool DeviceConnected
      {
         get { return _deviceConnected; }
      }

      /// <summary>
      /// This enum holdes the DeviceType
      /// </summary>
      public VUDeviceType DeviceType
      {
         get { return _deviceType; }
      }

      /// <summary>
      /// The Drive where the VU is connected at
      /// </summary>
      public DriveInfo DeviceDrive
      {
         get { return _deviceDrive; }
      }


      public bool CheckVUDeviceConnected()
      {
         // Only the first matching drive is kept: the loop returns at once, so a second device on
         // a later drive is ignored. Fixed and removable drives are probed, while A:, Z:, network,
         // rootless and CD-ROM drives are skipped.
         foreach (DriveInfo drive in DriveInfo.GetDrives())
         {
            if (drive.Name == @"A:\")
               continue;
            if (drive.Name == @"Z:\")
               continue;
            if (drive.DriveType == DriveType.Network)
               continue;
            if (drive.DriveType == DriveType.NoRootDirectory)
               continue;
            if (drive.DriveType == DriveType.CDRom)
               continue;

            // A drive that fits several layouts gets the first kind tested, so a drive with
            // RIM\BACKUP and VU folders and also a Readme.txt becomes DigiDown, not Optac.
            VUDeviceType type = CheckVUDevice(drive);
            if (type != VUDeviceType.None)
            {
               VUDeviceListenerLogger.Log("   VUDevice of Type=" + type.ToString() + " Found at " + drive.Name);
               _deviceConnected = true;
               _deviceDrive = drive;
               _deviceType = type;
               return true;
            }
         }
         // Reached only when no drive matched; clearing all three fields stops GetFileList from
         // using a drive found by an earlier call.
         VUDeviceListenerLogger.Log("   No supported Device Connected");
         _deviceConnected = false;
         _deviceType = VUDeviceType.None;
         _deviceDrive = null;
         return false;
      }

      private VUDeviceType CheckVUDevice(DriveInfo drive)
      {
         if (CheckDigijetDown(drive))
            return VUDeviceType.DigiDown;
         if (CheckOptacDevice(drive))
            return VUDeviceType.Optac;
         if (CheckVDOActKey(drive))
            return VUDeviceType.VDODownloadTerminalKey;
         if (CheckVDOADTKey(drive))
            return VUDeviceType.VDODownloadKey;
         return VUDeviceType.None;
      }

      private bool CheckDigijetDown(DriveInfo drive)
      {
         // A drive that is not ready, such as a reader slot without media, counts as no match
         // before any path is touched.
         if (drive.IsReady == false)
            return false;
         if (Directory.Exists(drive.RootDirectory + "//RIM//BACKUP") == false)
            return false;
         if (Directory.Exists(drive.RootDirectory + @"//VU")== false)
            return false;

         return true;
      }

      private bool CheckOptacDevice(DriveInfo drive)
      {
         if (drive.IsReady == false)
            return false;

         // A Readme.txt in the root is enough on its own, so any such drive that failed the
         // DigiDown test is taken as Optac.
         if (File.Exists(drive.RootDirectory + "Readme.txt") == false)
            return false;


         return true;
      }

      private bool CheckVDOActKey(DriveInfo drive)
      {
          if (drive.IsReady == false)
              return false;

          if (Directory.Exists(drive.RootDirectory + "KYT" + Path.DirectorySeparatorChar + "DLD") == false)
              return false;

          return true;
      }

      private bool CheckVDOADTKey(DriveInfo drive)
      {
          if (drive.IsReady == false)
              return false;

          // Needs both KEY\IN and KEY\OUT and no KEY\ERR, so a drive with IN, OUT and ERR is
          // rejected here and ends as None.
          if (Directory.Exists(drive.RootDirectory + "KEY" + Path.DirectorySeparatorChar + "IN") == false)
              return false;

          if (Directory.Exists(drive.RootDirectory + "KEY" + Path.DirectorySeparatorChar + "OUT") == false)
              return false;

          if (Directory.Exists(drive.RootDirectory + "KEY" + Path.DirectorySeparatorChar + "ERR") == true)
              return false;

          return true;
      }

      /// <summary>
      /// Gets the List of Files supported on this VU Device.
      /// </summary>
      /// <returns></returns>
      public string[] GetFileList()
      {
         // With no device found, the drive field is null, so this guard returns before any path is
         // built from it.
         if (_deviceConnected == false)
            return new string[] {};

         System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
         switch (DeviceType)
         {
            case VUDeviceType.DigiDown:

               // Takes all files in both folders, with no pattern filter and without searching
               // subfolders.
               items.AddRange(Directory.GetFiles(Path.Combine(_deviceDrive.Name, @"RIM\BACKUP")));
               items.AddRange(Directory.GetFiles(Path.Combine(_deviceDrive.Name, @"VU")));
               break;

            case VUDeviceType.Optac:

               // Takes only .v1b files, from the root and one level of subfolders, so a file at
               // X\Y\a.v1b is not listed.
               items.AddRange(Directory.GetFiles(_deviceDrive.Name, "*.v1b"));
               foreach(string subDirs in Directory.GetDirectories(_deviceDrive.Name))
               {
                  items.AddRange(Directory.GetFiles(subDirs, "*.v1b"));
               }

               break;
            case VUDeviceType.VDODownloadKey:
                // Lists only the KEY\IN folder that the probe required; OUT is not read.
                items.AddRange(Directory.GetFiles(Path.Combine(_deviceDrive.Name, "KEY" + Path.DirectorySeparatorChar + "IN")));
                break;
            case VUDeviceType.VDODownloadTerminalKey:
                items.AddRange(Directory.GetFiles(Path.Combine(_deviceDrive.Name, "KYT" + Path.DirectorySeparatorChar + "DLD")));
                break;
         }
         return items.ToArray();
      }
   }
}
