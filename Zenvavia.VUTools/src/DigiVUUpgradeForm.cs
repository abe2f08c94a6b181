/*
 * Runs a firmware upgrade on the connected device as soon as the form is shown, reporting each
 * step as a line in the text box and progress in the bar. The constructor subscribes to the
 * device's Progress event, which drives the bar, and OnClosing unsubscribes. PerformUpgrade pauses
 * the listener and picks the upgrade file by device type. It then backs up, uploads, restores from
 * the uploaded file, waits for the reboot, deletes the file and reloads the device details.
 * Everything runs on the UI thread, so Application.DoEvents is called between steps to let the
 * window repaint.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VelvoVex;
using System.IO;

namespace Zenvavia.VUTools
{
    public partial class DigiVUUpgradeForm : Form
    {
        ValnenixDevice Device;
        VUDeviceListener listener;

        public static Version LatestDigiVUFirmware { get { return new Version(2, 9); } }
        public static Version LatestDigiVU2Firmware { get { return new Version(2, 10); } }
        public static Version LatestDigiFobProFirmware { get { return new Version(2, 8); } }

        public DigiVUUpgradeForm(ValnenixDevice valnenixDevice, VUDeviceListener vuListener)
        {
            Device = valnenixDevice;
            listener = vuListener;

            InitializeComponent();

            if (ClientSettings.AppIcon != null)
                this.Icon = ClientSettings.AppIcon;

            valnenixDevice.DigiDevice.Progress += new Valnenix.digiDevice.FileProgressEventHandler(DigiDevice_Progress);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Removing a new delegate for the same method and target detaches the handler
                // added in the constructor; any exception here is swallowed so the form still
                // closes.
                Device.DigiDevice.Progress -= new Valnenix.digiDevice.FileProgressEventHandler(DigiDevice_Progress);
            }
            catch
            {
            }

            base.OnClosing(e);
        }

        private void DigiDevice_Progress(object sender, Valnenix.digiDevice.FileProgressEventArgs e)
        {
            // Maximum is set before Value so that Value is checked against the new range, since
            // ProgressBar throws when Value falls outside Minimum to Maximum.
            progressBar1.Maximum = e.Maximum;
            progressBar1.Value = e.Value;

            Application.DoEvents();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Lets the form finish painting before PerformUpgrade blocks the UI thread.
            Application.DoEvents();

            PerformUpgrade();
        }

        private void PerformUpgrade()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                btnClose.Enabled = false;
                // The listener stays paused for the whole upgrade and is resumed in the finally
                // block, whether the upgrade succeeds or throws.
                listener.Pause();

                string upgradeFileName = string.Empty;
                // DeviceType returns Unknown when the device is not connected or has no identity;
                // that, like any unlisted type, leaves the name empty and raises the internal
                // error below.
                switch (Device.DeviceType)
                {
                    case Valnenix.digiDevice.DeviceTypes.digiVU:
                        upgradeFileName = Path.Combine(Application.StartupPath, "digiVU.tupf");
                        break;
                    case Valnenix.digiDevice.DeviceTypes.digiVU2:
                        upgradeFileName = Path.Combine(Application.StartupPath, "digiVU2.tupfd2");
                        break;
                    case Valnenix.digiDevice.DeviceTypes.digiFobPro:
                        upgradeFileName = Path.Combine(Application.StartupPath, "digiFobPro.tupf");
                        break;
                }

                if (upgradeFileName == string.Empty)
                    throw new Exception("Internal error");

                if (File.Exists(upgradeFileName) == false)
                    throw new Exception("Unable to find required upgrade file! Aborting...");                

                // Marquee animates without a value during the backup; Blocks is set again for the
                // upload so the Progress events show real values.
                progressBar1.Style = ProgressBarStyle.Marquee;

                ShowStatus("Backing up files...");

                progressBar1.Value = 0;
                Application.DoEvents();

                Device.DigiDevice.Backup();

                progressBar1.Style = ProgressBarStyle.Blocks;
                ShowStatus("Uploading files to device...");

                progressBar1.Value = 0;
                Application.DoEvents();

                // Upload the file and get the new file ID
                int fileId = Device.DigiDevice.UploadFile(upgradeFileName);

                Application.DoEvents();

                ShowStatus("Updating device...");
                progressBar1.Style = ProgressBarStyle.Marquee;
                Application.DoEvents();

                // Restore the unit
                Device.DigiDevice.Restore((byte)fileId);

                // The wait below allows up to 60 seconds for a device with the same serial number
                // to reconnect and throws otherwise, which sends control to the catch, so the file
                // is neither deleted nor are details reloaded.
                ShowStatus("Wait for restart...");

                Application.DoEvents();

                // Wait for device to re-catch
                Device.WaitForReboot(60);

                ShowStatus("Remove file from device after upgrade...");
                Application.DoEvents();

                // digiVU will not know how to remove this file if we try to do it again after upgrade. So to be safe lets just remove the upgrade file directly after upgrade...
                this.Device.DigiDevice.DeleteFile((byte)fileId);
                ShowStatus("Removed upgrade file from device memory...");
                
                Application.DoEvents();

                // Re-reads the identity, firmware version and directory list from the device
                // object, which WaitForReboot replaced with the reconnected instance.
                Device.ReloadDigiDeviceDetails();

                ShowStatus("Upgrade completed");

                progressBar1.Style = ProgressBarStyle.Blocks;
                progressBar1.Value = progressBar1.Maximum;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // The error is shown as two status lines and the bar drops back to an empty Blocks
                // style.
                ShowStatus("Error during upgrade:");
                ShowStatus(ex.Message);

                progressBar1.Style = ProgressBarStyle.Blocks;
                progressBar1.Value = 0;

                Console.WriteLine("Caught exception uploading new firmware:");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

                TM.Server.tmMessage.LogError(ex, "DIGIU_FIRMWAREUPD");
            }
            finally
            {
                btnClose.Enabled = true;
                this.Cursor = Cursors.Default;
                listener.Resume();
            }

            
        }

        /// <summary>
        /// Each status is appended as its own line, so the box keeps the full history of the run.
        /// </summary>
        void ShowStatus(string status)
        {
            Console.WriteLine(status);
            txtMessages.Text += status;
            txtMessages.Text += Environment.NewLine;
        }

        void ClearStatus()
        {
            txtMessages.Text = string.Empty;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            PerformUpgrade();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
