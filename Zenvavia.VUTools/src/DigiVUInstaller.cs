using VelvoVex.SQL;
using VelvoVex.Tools;
using System;
using System.Diagnostics;
using System.IO;
using TM.Settings;
using TM.Server;
using Flags = VelvoVex.Flags;

namespace Zenvavia.VUTools
{
    /// <summary>
    /// Handles installing the digiVU device drivers
    /// </summary>
    public class DigiVUInstaller
    {
        /// <summary>
        /// The output fields hold only the most recent installer run. InitValues clears them before
        /// each start.
        /// </summary>
        VelvoVex.SQL.SqlConnection dbCon;
        string dirZenvavia;
        int StdOutputLines;
        string StdOutput = string.Empty;
        int ErrOutputLines;
        string ErrOutput = string.Empty;
        int returnCode;
        Flags fDatabaseSettings;

        public DigiVUInstaller(VelvoVex.SQL.SqlConnection sqlCon, string zenvaviaDir)
        {
            dbCon = sqlCon;
            dirZenvavia = zenvaviaDir;

            fDatabaseSettings = new Flags(dbCon);
        }

        /// <summary>
        /// Re-sets data variables
        /// </summary>
        void InitValues()
        {
            StdOutput = string.Empty;
            StdOutputLines = 0;
            ErrOutput = string.Empty;
            ErrOutputLines = 0;
        }

        /// <summary>
        /// Indicates whether or not the installer has already been run on this machine
        /// </summary>
        public bool HasInstallRun
        {
            get
            {
                // The flag is stored per client ID. RunInstaller sets it to true on both a normal
                // exit and an exception, so it does not mean the install succeeded.
                return fDatabaseSettings.GetFlagBool(tmSettings.ClientID.ToString(), "DIGIVU_INSTALL_HASRUN");
            }
        }

        /// <summary>
        /// Indicates whether or not the digiVU installer has successfully completed on this machine
        /// </summary>
        public bool HasInstalledOK
        {
            get
            {
                // Only exit code 512 counts as success. RunInstaller compares against the same
                // value, so the two checks must change together.
                if (fDatabaseSettings.GetFlagInt32(tmSettings.ClientID.ToString(), "DIGIVU_INSTALL_RETVAL") == 512)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The return code from the last installer run
        /// </summary>
        public int InstallerReturnCode
        {
            get
            {
                return returnCode;
            }
        }

        string strError = string.Empty;

        /// <summary>
        /// If there was an error then this will contains the last error message
        /// </summary>
        public string InstallerError
        {
            get
            {
                return strError;
            }
        }

        /// <summary>
        /// Runs the digiVU installer
        /// </summary>
        /// <returns>Returns true if succssfully run (doesn't indicate whether install worked or not)</returns>
        public bool RunInstaller()
        {
            try
            {
                string strMsg;
                Process prInstaller;

                // On x64 the path becomes <dir>\ZenvaviaVU\USBDrivers\InstallerEngine.exe. On
                // any other architecture the folder is ZenvaviaVUx32.
                string strInstallerAppPath = dirZenvavia;
                prInstaller = new Process();

                VUDeviceListenerLogger.Log("digiVU Installer (Start)");

                // Add operating system specific directory
                if (SystemInfo.GetProcessorArchitecture() == "x64")
                    strInstallerAppPath = Path.Combine(strInstallerAppPath, @"ZenvaviaVU");
                else
                    strInstallerAppPath = Path.Combine(strInstallerAppPath, @"ZenvaviaVUx32");

                // Add executable
                strInstallerAppPath = Path.Combine(strInstallerAppPath, @"USBDrivers\InstallerEngine.exe");

                VUDeviceListenerLogger.Log("Running Installer: " + strInstallerAppPath);

                prInstaller.StartInfo.FileName = strInstallerAppPath;
                prInstaller.StartInfo.Arguments = "/i /q";
                prInstaller.StartInfo.ErrorDialog = false;
                // UseShellExecute must be false for the stream redirection below. Process.Start
                // throws InvalidOperationException otherwise.
                prInstaller.StartInfo.UseShellExecute = false;

                prInstaller.StartInfo.RedirectStandardError = true;
                prInstaller.StartInfo.RedirectStandardOutput = true;
                prInstaller.StartInfo.RedirectStandardInput = true;
                prInstaller.OutputDataReceived += OnStdOutputDataReceived;
                prInstaller.ErrorDataReceived += OnErrOutputDataReceived;
                InitValues();

                VUDeviceListenerLogger.Log("digiVU Installer will now run");
                VUDeviceListenerLogger.Log();

                prInstaller.Start();
                prInstaller.BeginOutputReadLine();
                prInstaller.BeginErrorReadLine();

                // Both streams are read by the DataReceived handlers while the process runs, and
                // WaitForExit returns only once both have reached their end, so the log gets
                // the complete output in one block.
                prInstaller.WaitForExit();

                // Grab the installer engine's output and report back
                strMsg = "Installer Engine Output (Start)";
                strMsg += Environment.NewLine;
                strMsg += StdOutput;
                strMsg += Environment.NewLine;
                strMsg += Environment.NewLine;

                strMsg += "Installer Engine Error";
                strMsg += Environment.NewLine;
                strMsg += ErrOutput;

                VUDeviceListenerLogger.Log(strMsg);
                VUDeviceListenerLogger.Log();

                // Save the return code
                returnCode = prInstaller.ExitCode;

                VUDeviceListenerLogger.Log("digiVU Installer (Return=" + returnCode.ToString());

                // HASRUN and RETVAL are saved together here. The exception path saves HASRUN and
                // EXCEPTION but not RETVAL, so HasInstalledOK then reports the last stored return
                // value.
                fDatabaseSettings.SaveFlag(tmSettings.ClientID.ToString(), "DIGIVU_INSTALL_HASRUN", true.ToString());
                fDatabaseSettings.SaveFlag(tmSettings.ClientID.ToString(), "DIGIVU_INSTALL_RETVAL", returnCode.ToString());

                tmMessage.LogInfo("digiVU Installer Status: " + returnCode.ToString(), strMsg, "DIGIVU_INSTALLER", "DIGIVU_INSTALLER");

                return (returnCode == 512);
            }
            catch (Exception exInstaller)
            {
                // strError is only ever overwritten, never reset on success, so it holds the last
                // failure from any run of this instance.
                strError = exInstaller.Message;

                VUDeviceListenerLogger.Log("digiVU Installer FAILED");
                VUDeviceListenerLogger.Log(exInstaller.Message);
                VUDeviceListenerLogger.Log(exInstaller.StackTrace);

                fDatabaseSettings.SaveFlag(tmSettings.ClientID.ToString(), "DIGIVU_INSTALL_HASRUN", true.ToString());
                fDatabaseSettings.SaveFlag(tmSettings.ClientID.ToString(), "DIGIVU_INSTALL_EXCEPTION", exInstaller.Message);

                tmMessage.LogError(exInstaller, "DIGIVU_INSTALLER");
                return false;
            }
        }

        /// <summary>
        /// Each DataReceived event adds one line and one to the count. The end-of-stream event
        /// carries null Data, which adds an empty line.
        /// </summary>
        private void OnStdOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Outputs data received
            StdOutput += e.Data;
            StdOutput += Environment.NewLine;
            StdOutputLines++;

            VUDeviceListenerLogger.Log("Standard Output -> " + e.Data);
        }

        private void OnErrOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Outputs data received
            ErrOutput += e.Data;
            ErrOutput += Environment.NewLine;
            ErrOutputLines++;

            VUDeviceListenerLogger.Log("Error Output -> " + e.Data);
        }
    }
}
