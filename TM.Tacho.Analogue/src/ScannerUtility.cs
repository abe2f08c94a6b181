/*
 * Detects connected USB scanners by asking WMI for Plug and Play devices whose Service is
 * "usbscan" and logging each match through TwainLog. UsbScannerFound turns the list from
 * GetUsbScannerList into a yes/no answer. When the USBCheck setting is off, it skips the query and
 * reports true. Query failures are logged rather than thrown, so callers get whatever names were
 * collected before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using TwainDotNet;
using TM.Settings;

namespace TM.Tacho.Analogue
{
    public class ScannerUtility
    {
        public static Boolean UsbScannerFound()
        {
            // With the check disabled, callers are told a scanner exists, so they proceed without
            // any device query.
            if (tmSettings.ScannerSource.USBCheck == false)
            {
                TwainLog.Log("USB Scanner Check is switched OFF");
                return true;
            }

            String[] scanners = GetUsbScannerList();

            return scanners.Length > 0;
        }

        public static String[] GetUsbScannerList()
        {
            List<String> scanners = new List<string>();

            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT DeviceID, Caption, Availability, Description, Manufacturer, Name, Status, Service, SystemName FROM Win32_PNPEntity");

                ManagementObjectCollection moc = mos.Get();

                TwainLog.Log("List USB Scanners connected");
                foreach (ManagementObject mo in moc)
                {
                    // Service can be absent on many devices, so it is null-checked before the
                    // string comparison.
                    if (mo["Service"] != null && mo["Service"].ToString() == "usbscan")
                    {
                        scanners.Add(mo["Name"].ToString());

                        TwainLog.Log
                        (
                            mo["Caption"].ToString() + " | " +
                            (mo["Availability"] == null ? " " : mo["Availability"].ToString()) + " | " + 
                            mo["Description"].ToString() + " | " +
                            (mo["Manufacturer"] == null ? "" : mo["Manufacturer"].ToString()) + " | " +
                            mo["Name"].ToString() + " | " +
                            (mo["Service"] == null ? "" : mo["Service"].ToString()) + " | " +
                            mo["Status"].ToString() + " | "                            
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                TwainLog.Log("EXCEPTION");
                TwainLog.Log(ex.Message);
                TwainLog.Log(ex.StackTrace);
                TwainLog.Log();
            }

            // The result is empty when no device matches or the query fails before the first
            // match.
            return scanners.ToArray();
        }
    }
}
