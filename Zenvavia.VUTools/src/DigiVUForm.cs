/*
 * Shows a download device reached through a VUDeviceListener, lists its driver and activity files
 * in new and archived tabs, imports them into the database, and reads and writes the device's
 * download options. The listener's detected and removed events post ShowDeviceDetails or
 * ClearDeviceDetails to the UI thread, and these fill or empty the whole screen. ShowDeviceDetails
 * calls LoadDeviceHistory, then UpdateOptions, then LoadUploadsList. Device operations pause the
 * listener and resume it in a finally block. The file lists, the panel rows and each file's
 * FormControl are kept in step, and the cached deviceConfiguration is shared by UpdateOptions,
 * SaveOptions and the reflection helpers, while the optionsChanged flag decides whether saving
 * does anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using TM.Objects.Tacho;
using Valnenix.digiDevice;
using Valnenix.System;
using Valnenix.Files;
using DateRange = Valnenix.digiDevice.VUDownloadOptions.DateRange;

namespace Zenvavia.VUTools
{
    /// <summary>
    /// The form creates and closes its own SqlConnection but is handed the listener by its caller,
    /// so it only attaches to, pauses, resumes and restarts that listener and never disposes it.
    /// </summary>
    public class DigiVUForm : Form
    {
        /// <summary>
        /// TREP02 holds either one of these four reserved values or a plain day count. The day
        /// count comes from trepDaysUpDown, whose range of 1 to 250 keeps it below the first
        /// reserved value of 252. TrepNone (0) means TREP02 is not downloaded at all.
        /// </summary>
        private const VUDownloadOptions.TREP02 TrepNone = 0;
        /// <summary>
        /// Each reserved value is tied to one radio button in both UpdateOptions and SaveOptions:
        /// 252 to trepDateRangeRadio, 253 to trepAlternativeRadio, 254 to trepDefaultRadio and 255
        /// to trepAllRadio. Changing a value here changes both what is shown and what is written to
        /// the device.
        /// </summary>
        private const VUDownloadOptions.TREP02 TrepDateRange = (VUDownloadOptions.TREP02)252;
        private const VUDownloadOptions.TREP02 TrepAlternative = (VUDownloadOptions.TREP02)253;
        private const VUDownloadOptions.TREP02 TrepDefault = (VUDownloadOptions.TREP02)254;
        private const VUDownloadOptions.TREP02 TrepAll = (VUDownloadOptions.TREP02)255;

        /// <summary>
        /// Built in the constructor from the linkage's connection string and closed in
        /// OnFormClosing; DigitalFileImport, the device log and the listener status form all use
        /// this same connection.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Shared with the caller. The form pauses it around each device call, resumes it in
        /// finally blocks, and starts it again on closing if it is not running.
        /// </summary>
        private VUDeviceListener listener;
        /// <summary>
        /// Files whose directory status is Primary, matching the rows in newFilesPanel.
        /// LoadUploadsList replaces it with a new list, ClearDeviceDetails empties it, and
        /// UploadFiles and CountMarkedFiles walk it.
        /// </summary>
        private List<ValnenixFile> primaryFiles = new List<ValnenixFile>();
        /// <summary>
        /// Files with any other status, matching the rows first placed in archivedFilesPanel by
        /// LoadUploadsList. Files moved by MoveToArchived keep their place in primaryFiles and are
        /// not added here.
        /// </summary>
        private List<ValnenixFile> archivedFiles = new List<ValnenixFile>();
        /// <summary>
        /// Set by LoadDeviceHistory for a connected device and set to null by ClearDeviceDetails;
        /// it also stays null when building the log throws, which is why SaveOptions checks it
        /// before each use.
        /// </summary>
        private ValnenixDigiDeviceLog deviceLog;
        /// <summary>
        /// The configuration object that GetConfigValue and SetConfigValue read and write by
        /// reflection; SaveOptions edits it and then assigns the whole object back to the device.
        /// </summary>
        private DeviceConfiguration deviceConfiguration;
        /// <summary>
        /// True once an option control changes after the last load or successful save;
        /// SaveOptionsButtonClick writes nothing while it is false.
        /// </summary>
        private bool optionsChanged;
        private IContainer components;
        private Label titleLabel;
        private Panel bottomPanel;
        private Button closeButton;
        private Panel devicePanel;
        private Panel tabsPanel;
        private Panel statusPanel;
        private Label statusLabel;
        private Label deviceTypeLabel;
        private TabControl tabControl;
        private TabPage newFilesTab;
        private TabPage archivedFilesTab;
        private TabPage optionsTab;
        private Label infoLabel;
        private Label serialNumberLabel;
        private TextBox serialNumberTextBox;
        private TextBox deviceTypeTextBox;
        private GroupBox deviceGroupBox;
        private Label versionLabel;
        private TextBox versionTextBox;
        private GroupBox standardOptionsGroupBox;
        private GroupBox driverCardGroupBox;
        private CheckBox driverCardCheckBox;
        private CheckBox trep05CheckBox;
        private CheckBox trep04CheckBox;
        private CheckBox trep03CheckBox;
        private CheckBox trep02CheckBox;
        private CheckBox trep01CheckBox;
        private Button clearLogButton;
        private RadioButton trepAllRadio;
        private RadioButton trepDaysRadio;
        private Label daysLabel;
        private NumericUpDown trepDaysUpDown;
        private CheckBox specialCheckBox;
        private Button saveOptionsButton;
        private Button defaultOptionsButton;
        private Panel newFilesPanel;
        private Panel newFilesHeaderPanel;
        private Label lastSeenLabel;
        private TextBox lastSeenTextBox;
        private GroupBox specialGroupBox;
        private Button uploadMarkedButton;
        private Panel archivedFilesPanel;
        private Panel archivedFilesHeaderPanel;
        private Label newColumn4Label;
        private Label newColumn3Label;
        private Label newColumn2Label;
        private Button uploadAllButton;
        private Label newColumn5Label;
        private Label newColumn11Label;
        private Label newColumn10Label;
        private Label newColumn9Label;
        private Label newColumn8Label;
        private Label newColumn7Label;
        private Label newColumn6Label;
        private Label newColumn12Label;
        private Label newColumn1Label;
        private Label archivedColumn12Label;
        private Label archivedColumn1Label;
        private Label archivedColumn5Label;
        private Label archivedColumn11Label;
        private Label archivedColumn10Label;
        private Label archivedColumn9Label;
        private Label archivedColumn8Label;
        private Label archivedColumn7Label;
        private Label archivedColumn6Label;
        private Label archivedColumn4Label;
        private Label archivedColumn3Label;
        private Label archivedColumn2Label;
        private Button listenerStatusButton;
        private Label digiConnectWarningLabel;
        private Button formatButton;
        private TabPage deviceInfoTab;
        private GroupBox deviceInfoGroupBox;
        private Label freeBlocksLabel;
        private TextBox freeBlocksTextBox;
        private Label buildDateLabel;
        private TextBox buildDateTextBox;
        private Button upgradeButton;
        private LinkLabel upgradeLinkLabel;
        private Label warningLabel;
        private RadioButton trepAlternativeRadio;
        private RadioButton trepDefaultRadio;
        private Label specialInfoLabel;
        private Label timeZoneLabel;
        private TextBox timeZoneTextBox;
        private RadioButton trepDateRangeRadio;
        private CheckBox standardCheckBox;
        private Label toLabel;
        private Label fromLabel;
        private DateTimePicker endDatePicker;
        private DateTimePicker startDatePicker;

        /// <summary>
        /// The constructor is private; forms are created through LoadDigiForm so that at most one
        /// of them exists per MDI parent.
        /// </summary>
        private DigiVUForm(Linkage linkage, VUDeviceListener listener)
        {
            // InitializeComponent must run first, because every later step reads or writes the
            // controls it creates.
            this.InitializeComponent();
            if (ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }
            // The form owns this connection for its whole life; OnFormClosing closes it.
            this.connection = new SqlConnection(linkage.SqlCon, "Zenvavia.VUTools.DigiVUForm");
            this.listener = listener;
            // The listener handlers are attached before RefreshDevice, so the screen is updated
            // both for a device that is already connected and for one that arrives later.
            this.listener.CheckDigiConnectConflict();
            this.listener.ValnenixToolDetected += new DigiDeviceConnectionHandler(this.OnToolDetected);
            this.listener.ValnenixToolRemoved += new EventHandler(this.OnToolRemoved);
            // RefreshDevice runs UpdateOptions when a device is connected, which already fills the
            // option controls and clears optionsChanged before the constructor goes on.
            this.RefreshDevice();
            // deviceConfiguration is cached here for GetConfigValue and SetConfigValue.
            // UpdateOptions fetches it again whenever device details are shown.
            if ((this.GetDevice() != null) && this.GetDevice().DeviceConnnected)
            {
                this.deviceConfiguration = this.GetDevice().DigiDevice.DeviceConfiguration;
            }
            // The date pickers have no change handler, so setting them here leaves optionsChanged
            // and the save button as RefreshDevice left them.
            this.startDatePicker.Value = DateTime.Today;
            this.endDatePicker.Value = DateTime.Today;
        }

        /// <summary>
        /// Reads the listener's current device on every call, so the methods below call it again
        /// each time rather than holding a reference that could go stale after a detect or remove
        /// event.
        /// </summary>
        private ValnenixDevice GetDevice()
        {
            return this.listener.Valnenix;
        }

        /// <summary>
        /// Nothing is opened when CheckMembershipReadOnly returns true. If a DigiVUForm is already
        /// an MDI child of the parent, it is brought forward and refreshed and no new form is made.
        /// </summary>
        public static void LoadDigiForm(Linkage L, VUDeviceListener listener, Form parent)
        {
            if (!TM.Settings.tmFunctions.CheckMembershipReadOnly())
            {
                DigiVUForm form = null;
                if (parent != null)
                {
                    // Only the first DigiVUForm among the children is used. The early return also
                    // means the listener passed to this call is not given to that form; it keeps
                    // the listener it was created with.
                    foreach (Form child in parent.MdiChildren)
                    {
                        if (child is DigiVUForm)
                        {
                            form = (DigiVUForm)child;
                            form.Select();
                            form.RefreshDevice();
                            return;
                        }
                    }
                }
                // form is always null at this point, because the only assignment before it is
                // followed by a return.
                if (form == null)
                {
                    form = new DigiVUForm(L, listener);
                }
                if (parent != null)
                {
                    // Without a parent the form opens as a normal top-level window, neither
                    // maximized nor attached to an MDI container.
                    form.MdiParent = parent;
                    form.WindowState = FormWindowState.Maximized;
                }
                form.Show();
            }
        }

        /// <summary>
        /// Listener events can arrive off the UI thread, so the screen update is posted to the
        /// form's thread with BeginInvoke.
        /// </summary>
        private void OnToolRemoved(object sender, EventArgs e)
        {
            this.BeginInvoke(new VUToolListenerDelegte(this.ClearDeviceDetails));
        }

        /// <summary>
        /// The device passed in is not used here; ShowDeviceDetails reads the current device from
        /// the listener again.
        /// </summary>
        private void OnToolDetected(object sender, EventArgs e, ValnenixDevice device)
        {
            this.BeginInvoke(new VUToolListenerDelegte(this.ShowDeviceDetails));
        }

        /// <summary>
        /// The listed types get display names; any other type shows its enum name.
        /// </summary>
        private string GetDeviceTypeName(DeviceTypes deviceType)
        {
            switch (deviceType)
            {
                case DeviceTypes.CardReader:
                    return "Read terminal";

                case DeviceTypes.Fob:
                    return "Tacho Fob";

                case DeviceTypes.Debug:
                    return "Debug Device";
            }
            return deviceType.ToString();
        }

        private void RefreshDevice()
        {
            // The same connected test is used by the constructor and LoadDeviceHistory: a null
            // device or one not reporting a connection leads to the cleared screen.
            if ((this.listener.Valnenix != null) && this.listener.Valnenix.DeviceConnnected)
            {
                this.ShowDeviceDetails();
            }
            else
            {
                this.ClearDeviceDetails();
            }
            // The DigiConnect warning is checked on every refresh, whether or not a device is
            // connected, so it reflects the moment of the last refresh only.
            this.digiConnectWarningLabel.Visible = TM.Settings.tmFunctions.IsDigiConnectRunning();
        }

        /// <summary>
        /// Any failure while reading the device clears the whole screen, so a device that is only
        /// partly read is never shown as connected.
        /// </summary>
        private void ShowDeviceDetails()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ShowStatus("Checking device...");
                this.HideWarning();
                // DoEvents lets the status text appear before the slow device reads that follow.
                Application.DoEvents();
                // LoadDeviceHistory runs before the identity boxes are filled and catches its own
                // errors, so a failure there leaves deviceLog null but does not stop the rest of
                // this method.
                this.LoadDeviceHistory();
                this.deviceTypeTextBox.Text = this.GetDeviceTypeName(this.GetDevice().DeviceType);
                this.serialNumberTextBox.Text = this.GetDevice().Identity.SerialNumber;
                // The version is shown as text here and also compared below against the upgrade
                // form's latest firmware constants to decide whether to offer an upgrade.
                this.versionTextBox.Text = this.GetDevice().DeviceVersion.ToString();
                // Only card readers, DigiVU2 units and fobs are compared with a firmware constant;
                // any other type skips the switch and the upgrade controls stay as they were.
                switch (this.GetDevice().DeviceType)
                {
                    case DeviceTypes.CardReader:
                        // The upgrade controls are only turned on here. They are turned off again
                        // in ClearDeviceDetails, so a device that is already current keeps them
                        // off after a reconnect.
                        if (this.GetDevice().DeviceVersion < DigiVUUpgradeForm.LatestDigiVUFirmware)
                        {
                            this.upgradeButton.Enabled = true;
                            this.upgradeLinkLabel.Visible = true;
                        }
                        break;

                    case DeviceTypes.DigiVU2:
                        if (this.GetDevice().DeviceVersion < DigiVUUpgradeForm.LatestDigiVU2Firmware)
                        {
                            this.upgradeButton.Enabled = true;
                            this.upgradeLinkLabel.Visible = true;
                        }
                        break;

                    case DeviceTypes.Fob:
                        if (this.GetDevice().DeviceVersion < DigiVUUpgradeForm.LatestDigiFobProFirmware)
                        {
                            this.upgradeButton.Enabled = true;
                            this.upgradeLinkLabel.Visible = true;
                        }
                        break;
                }
                // BuildDate is converted to a DateTime and shown as a short date in the current
                // culture's format.
                this.buildDateTextBox.Text = this.GetDevice().Identity.BuildDate.Date.ToDateTime().ToShortDateString();
                // FreeBlocks asks the device, so this is a live count; DeleteFile and
                // FormatButtonClick read it again after they change the device's files.
                this.freeBlocksTextBox.Text = this.GetDevice().DigiDevice.FreeBlocks().ToString();
                // UpdateOptions runs before the file list is built; it fills the option controls
                // and clears optionsChanged, so the save button starts disabled.
                this.UpdateOptions();
                this.LoadUploadsList();
                // The device panel and tabs are only shown after every read above has succeeded;
                // an exception jumps past these lines to the catch, which hides them again.
                this.devicePanel.Visible = true;
                this.tabsPanel.Enabled = true;
                this.HideStatus();
            }
            catch (Exception exception)
            {
                // The error is written both to the listener's own log and to the server log before
                // the screen is cleared.
                VUDeviceListenerLogger.Log(exception, "Error setting device details");
                TM.Server.tmMessage.LogError(exception, "Error setting device details");
                this.ClearDeviceDetails();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The event handlers are detached from every file row before the lists are cleared, so
        /// removed rows stop calling back into this form.
        /// </summary>
        private void ClearDeviceDetails()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.HideWarning();
                this.ShowStatus("No device connected");
                // With the log gone, SaveOptions skips its log updates until ShowDeviceDetails
                // builds a new one.
                this.deviceLog = null;
                this.deviceTypeTextBox.Text = string.Empty;
                this.serialNumberTextBox.Text = string.Empty;
                this.versionTextBox.Text = string.Empty;
                this.lastSeenTextBox.Text = string.Empty;
                this.buildDateTextBox.Text = string.Empty;
                this.freeBlocksTextBox.Text = string.Empty;
                this.upgradeButton.Enabled = false;
                this.upgradeLinkLabel.Visible = false;
                // Index 0 is newFilesTab, the first page added to tabControl, so the next device
                // always opens on the new files list.
                this.tabControl.SelectTab(0);
                this.devicePanel.Visible = false;
                // The status panel is left showing the no-device text, unlike ShowDeviceDetails,
                // which hides it on success.
                this.statusPanel.Visible = true;
                this.tabsPanel.Enabled = false;
                foreach (ValnenixFile file in this.primaryFiles)
                {
                    if (file.FormControl != null)
                    {
                        file.FormControl.UploadFile -= new DigiVUFileDelegate(this.OnUploadFile);
                        file.FormControl.SaveFile -= new DigiVUFileDelegate(this.OnSaveFile);
                        file.FormControl.DeleteFile -= new DigiVUFileDelegate(this.OnDeleteFile);
                    }
                }
                foreach (ValnenixFile archivedFile in this.archivedFiles)
                {
                    if (archivedFile.FormControl != null)
                    {
                        archivedFile.FormControl.UploadFile -= new DigiVUFileDelegate(this.OnUploadFile);
                        archivedFile.FormControl.SaveFile -= new DigiVUFileDelegate(this.OnSaveFile);
                        archivedFile.FormControl.DeleteFile -= new DigiVUFileDelegate(this.OnDeleteFile);
                    }
                }
                // Clearing the lists alone would leave the rows on screen, so both panels'
                // controls are cleared too and the lists and rows stay in agreement.
                this.primaryFiles.Clear();
                this.archivedFiles.Clear();
                this.newFilesPanel.Controls.Clear();
                this.archivedFilesPanel.Controls.Clear();
            }
            catch (Exception exception)
            {
                TM.Server.tmMessage.LogError(exception, "Error setting device details");
                // On failure this method calls itself again. A failure that happens every time
                // would recurse without end.
                this.ClearDeviceDetails();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes each directory entry's name, type, length, status and TREPs to the console, then
        /// the entry count; a null directory gives one message and no count.
        /// </summary>
        private void LogDirectoryList(object sender, EventArgs e)
        {
            Console.WriteLine("Loading device file list...");
            DirectoryListItems deviceDirectoryList = this.listener.Valnenix.DeviceDirectoryList;
            if (deviceDirectoryList == null)
            {
                Console.WriteLine("   No device directory found");
                Console.WriteLine();
            }
            else
            {
                int count = 0;
                foreach (DirectoryListItem item in deviceDirectoryList)
                {
                    Console.WriteLine("   File Name: " + item.Name + ", " + item.Type.ToString() + ", " + item.Length.ToString() + ", " + item.Status.ToString() + ", " + item.TREPs);
                    count++;
                }
                Console.WriteLine("   Total files: " + count.ToString());
                Console.WriteLine();
            }
        }

        private void UpdateOptions()
        {
            Console.WriteLine("DigiVUForm.UpdateOptions() event fired..");
            // Defaults are applied first so that every control has a known state, even where the
            // device values below only set some of the radios. For example, TrepNone leaves the
            // radio buttons as they were.
            this.SetDefaultOptions();
            // Setting the controls above raises their CheckedChanged handlers, which mark the
            // options as changed. The flag is cleared again at the end, so only the user's own
            // edits enable saving.
            this.ClearOptionsChanged();
            if (this.listener.Valnenix.DigiDevice != null)
            {
                // The configuration is fetched again here, so the cache matches the values about
                // to be shown even if the constructor cached an earlier object.
                this.deviceConfiguration = this.GetDevice().DigiDevice.DeviceConfiguration;
                // When the device reports a DownloadControl block, the options are kept in the
                // device configuration and read by property name. Otherwise they come from the
                // older VUDownloadOptions.Custom fields and the extended options.
                DownloadControl control = this.listener.Valnenix.GetDeviceConfigProperty<DownloadControl>("DownloadControl");
                if (control != null)
                {
                    StandardDownloadProfile profile = this.listener.Valnenix.GetDeviceConfigProperty<StandardDownloadProfile>("StandardDownloadProfile");
                    // Bit values are cast to bool. trep01CheckBox is ticked on both paths and in
                    // SetDefaultOptions, and the designer disables it, so it cannot be unticked.
                    this.standardCheckBox.Checked = (bool)control.Standard;
                    this.trep01CheckBox.Checked = true;
                    // Any value other than TrepNone ticks TREP02, whether it is one of the
                    // reserved modes or a day count.
                    this.trep02CheckBox.Checked = profile.Trep02 != TrepNone;
                    switch (profile.Trep02)
                    {
                        case TrepNone:
                            this.trepAllRadio.Checked = false;
                            this.trepDefaultRadio.Checked = false;
                            this.trepDaysRadio.Checked = false;
                            break;

                        case TrepDefault:
                            this.trepDefaultRadio.Checked = true;
                            break;

                        case TrepAlternative:
                            this.trepAlternativeRadio.Checked = true;
                            break;

                        case TrepDateRange:
                            this.trepDateRangeRadio.Checked = true;
                            break;

                        case TrepAll:
                            this.trepAllRadio.Checked = true;
                            break;

                        // Any value that is not one of the reserved constants is a day count.
                        // trepDaysUpDown only accepts 1 to 250, so a stored value outside that
                        // range makes the assignment throw and ShowDeviceDetails falls back to
                        // clearing the screen.
                        default:
                            this.trepDaysRadio.Checked = true;
                            this.trepDaysUpDown.Value = (int)profile.Trep02;
                            break;
                    }
                    // Only membership counts here. The list can hold zero padding after the used
                    // entries, and neither the padding nor the order changes the result.
                    this.trep03CheckBox.Checked = Array.IndexOf<byte>(profile.TREPs, 3) >= 0;
                    this.trep04CheckBox.Checked = Array.IndexOf<byte>(profile.TREPs, 4) >= 0;
                    this.trep05CheckBox.Checked = Array.IndexOf<byte>(profile.TREPs, 5) >= 0;
                    // On this path the driver card and special settings come from DownloadControl,
                    // not from ExtendedOptions as on the other path.
                    this.driverCardCheckBox.Checked = (bool)control.DriverCard;
                    this.specialCheckBox.Checked = (bool)control.Special;
                    // GetConfigValue reads the deviceConfiguration fetched just above; if the
                    // configuration type has no DownloadDateRange property it returns null and the
                    // pickers keep today's date from SetDefaultOptions.
                    DateRange range = this.GetConfigValue<DateRange>("DownloadDateRange");
                    if (range != null)
                    {
                        TimeReal start = range.Start;
                        TimeReal end = range.End;
                        // MinValue and MaxValue mean no date has been set, so today is shown
                        // instead. Otherwise the date pickers would reject the value or show an
                        // extreme date.
                        if ((start == TimeReal.MinValue) || (start == TimeReal.MaxValue))
                        {
                            start = (TimeReal)DateTime.Now.Date;
                        }
                        if ((end == TimeReal.MinValue) || (end == TimeReal.MaxValue))
                        {
                            end = (TimeReal)DateTime.Now.Date;
                        }
                        // The casts turn the TimeReal values into DateTime for the pickers; the
                        // pickers stay disabled unless trepDateRangeRadio is checked.
                        this.startDatePicker.Value = (DateTime)start;
                        this.endDatePicker.Value = (DateTime)end;
                    }
                }
                else
                {
                    // Custom holds the older option fields. standardCheckBox is ticked
                    // unconditionally on this path, since nothing here records a standard setting.
                    VUDownloadOptions.Options custom = this.listener.Valnenix.DigiDevice.VUDownloadOptions.Custom;
                    this.standardCheckBox.Checked = true;
                    this.trep01CheckBox.Checked = true;
                    this.trep02CheckBox.Checked = custom.TREP02 != TrepNone;
                    switch (custom.TREP02)
                    {
                        case TrepNone:
                            this.trepAllRadio.Checked = false;
                            this.trepDefaultRadio.Checked = false;
                            this.trepDaysRadio.Checked = false;
                            break;

                        case TrepDefault:
                            this.trepDefaultRadio.Checked = true;
                            break;

                        case TrepDateRange:
                            this.trepDateRangeRadio.Checked = true;
                            break;

                        case TrepAlternative:
                            this.trepAlternativeRadio.Checked = true;
                            break;

                        case TrepAll:
                            this.trepAllRadio.Checked = true;
                            break;

                        default:
                            this.trepDaysRadio.Checked = true;
                            this.trepDaysUpDown.Value = (int)custom.TREP02;
                            break;
                    }
                    // TREP03 to TREP05 are separate Bit fields on this path, not members of a TREP
                    // list as in the profile.
                    this.trep03CheckBox.Checked = (bool)custom.TREP03;
                    this.trep04CheckBox.Checked = (bool)custom.TREP04;
                    this.trep05CheckBox.Checked = (bool)custom.TREP05;
                    // ExtendedOptions is read through the device's configuration property by name,
                    // and only its two low bits are used for the check boxes.
                    ExtendedOptions options = this.listener.Valnenix.GetDeviceConfigProperty<ExtendedOptions>("ExtendedOptions");
                    // Bit 0 of the extended options holds the driver card setting and bit 1 the
                    // special setting; SaveOptions writes the same two bits, so the two methods
                    // must agree on this layout.
                    this.driverCardCheckBox.Checked = (((int)options) & 1) == 1;
                    this.specialCheckBox.Checked = (((int)options) & 2) == 2;
                    // The range comes from VUDownloadOptions.DownloadDateRange here, not from the
                    // configuration's DownloadDateRange used by the other path.
                    DateTime start = (DateTime)this.listener.Valnenix.DigiDevice.VUDownloadOptions.DownloadDateRange.Start;
                    DateTime end = (DateTime)this.listener.Valnenix.DigiDevice.VUDownloadOptions.DownloadDateRange.End;
                    // The same unset-date rule applies on this path, comparing after conversion to
                    // DateTime. Here the current time, not midnight, is put in its place.
                    if ((start == ((DateTime)TimeReal.MinValue)) || (start == ((DateTime)TimeReal.MaxValue)))
                    {
                        start = DateTime.Now;
                    }
                    if ((end == ((DateTime)TimeReal.MinValue)) || (end == ((DateTime)TimeReal.MaxValue)))
                    {
                        end = DateTime.Now;
                    }
                    this.startDatePicker.Value = start;
                    this.endDatePicker.Value = end;
                }
                // The time zone text is set after either path; its box is read-only and has no
                // change handler, so it does not affect optionsChanged.
                this.timeZoneTextBox.Text = this.GetDevice().DeviceTimeZone;
                // This repeats the earlier clear because the controls were changed in between;
                // removing either call leaves the save button enabled without any edit by the
                // user.
                this.ClearOptionsChanged();
            }
        }

        /// <summary>
        /// Only vehicle-unit driver and activity entries are listed. Primary entries go under new
        /// files and all other statuses under archived files. A failure on one entry is logged and
        /// skipped, so the rest are still listed.
        /// </summary>
        private void LoadUploadsList()
        {
            Console.WriteLine("Loading device file list...");
            // New list objects are made rather than the old ones cleared, and both panels are
            // emptied so that the rows built below are the only ones shown.
            this.primaryFiles = new List<ValnenixFile>();
            this.archivedFiles = new List<ValnenixFile>();
            this.newFilesPanel.Controls.Clear();
            this.archivedFilesPanel.Controls.Clear();
            // The try is inside the loop, so one bad entry is logged and skipped; an error from
            // reading the directory itself leaves the loop and reaches the caller's catch.
            foreach (DirectoryListItem item in this.GetDevice().DeviceDirectoryList)
            {
                try
                {
                    // Entries of any other type are passed over without a row, a list entry or a
                    // log message.
                    if ((item.Type == Types.VUFileDriver) || (item.Type == Types.VUFileActivity))
                    {
                        ValnenixFile file = new ValnenixFile(item);
                        VUFileControl control = new VUFileControl
                        {
                            Dock = DockStyle.Top
                        };
                        // SetTachoImage fills the row from the file before the row's events are
                        // wired to this form's handlers.
                        control.SetTachoImage(file);
                        control.UploadFile += new DigiVUFileDelegate(this.OnUploadFile);
                        control.SaveFile += new DigiVUFileDelegate(this.OnSaveFile);
                        control.DeleteFile += new DigiVUFileDelegate(this.OnDeleteFile);
                        // Status decides the tab: Primary goes to the new files panel and
                        // primaryFiles, any other status to the archived panel and archivedFiles.
                        if (item.Status == Status.Primary)
                        {
                            this.newFilesPanel.Controls.Add(control);
                            this.primaryFiles.Add(file);
                        }
                        else
                        {
                            this.archivedFilesPanel.Controls.Add(control);
                            this.archivedFiles.Add(file);
                        }
                        // The control is linked back to the file so that MoveToArchived,
                        // DeleteFile and ClearDeviceDetails can find its row.
                        file.FormControl = control;
                    }
                }
                catch (Exception exception)
                {
                    VUDeviceListenerLogger.Log("Error adding ContentView for file: " + item.Name);
                    VUDeviceListenerLogger.Log(exception, "DigiVUForm.LoadUploadsList()");
                    TM.Server.tmMessage.LogWarning("Valnenix System Error", "An unhandled exception was caught while trying to load list of uploaded files " + item.Name, exception.GetType().Name, "DigiVUForm.LoadUploadsList()");
                }
            }
        }

        /// <summary>
        /// Rows raise their events with the base file type; only ValnenixFile instances reach
        /// DeleteFile, and any other type is ignored without a message.
        /// </summary>
        private void OnDeleteFile(VUDeviceBaseFile deviceFile)
        {
            if (deviceFile is ValnenixFile)
            {
                ValnenixFile file = (ValnenixFile)deviceFile;
                this.DeleteFile(file);
            }
        }

        /// <summary>
        /// As with delete, only a ValnenixFile is passed on, here to SaveFile, which asks for a
        /// folder and writes the downloaded bytes.
        /// </summary>
        private void OnSaveFile(VUDeviceBaseFile deviceFile)
        {
            if (deviceFile is ValnenixFile)
            {
                ValnenixFile file = (ValnenixFile)deviceFile;
                this.SaveFile(file);
            }
        }

        /// <summary>
        /// The listener is paused for the device transfer and resumed in finally on every path,
        /// including when the sender is not a ValnenixFile.
        /// </summary>
        private void OnUploadFile(VUDeviceBaseFile deviceFile)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (deviceFile is ValnenixFile)
                {
                    ValnenixFile file = (ValnenixFile)deviceFile;
                    this.listener.Pause();
                    // ShowStatus repaints at once, so the message is visible during the blocking
                    // download and import that follow.
                    this.ShowStatus("Uploading file...");
                    // ImportFile returns false both when the file is already in the database and
                    // when the import throws, because it logs and swallows the exception. Either
                    // way the message says the file was already imported.
                    if (this.ImportFile(file.DirectoryItem))
                    {
                        // A file is archived on the device only after a successful import, so a
                        // failed import leaves it in the new files list.
                        this.ArchiveFile(file);
                        // ArchiveFile changes the file's state on the device before MoveToArchived
                        // moves its row; if ArchiveFile throws, the row stays in the new list and
                        // the catch shows the error.
                        this.MoveToArchived(file);
                    }
                    else
                    {
                        VelvoVex.Controls.MessageBox.rrMessageBox.Show("File already imported to database");
                    }
                }
            }
            catch (Exception exception)
            {
                TM.Server.tmMessage.LogError(exception, "Error Uploading device dowlnoad");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("Error Uploading device dowlnoad", "Zenvavia System Error", exception, new int?(TM.Settings.tmSettings.ClientID));
            }
            finally
            {
                this.HideStatus();
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handlers are detached so that a closed form gets no more device events. The listener is
        /// restarted if it is not running, so device detection goes on after this screen is gone.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                if (this.listener != null)
                {
                    this.listener.ValnenixToolDetected -= new DigiDeviceConnectionHandler(this.OnToolDetected);
                    this.listener.ValnenixToolRemoved -= new EventHandler(this.OnToolRemoved);
                    if (!this.listener.IsRunning)
                    {
                        this.listener.Start();
                    }
                }
                // The connection is closed here so the database link does not outlive the form.
                this.connection.Close();
            }
            catch (Exception exception)
            {
                Console.WriteLine("Zenvavia.VUTools.DigiVUForm.OnFormClosing() error: ");
                Console.WriteLine("Could not start VU Device Listener on DigiVUForm closing!");
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Console.WriteLine();
            }
            // base.OnFormClosing runs after the try, so the Closing event is still raised when
            // detaching or restarting the listener throws.
            base.OnFormClosing(e);
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the download log kept on the device itself; the listener is paused for the call
        /// and resumed in finally even on failure.
        /// </summary>
        private void ClearLogButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.listener.Pause();
                this.GetDevice().DigiDevice.DownloadLog.Clear();
                MessageBox.Show("Device log cleared");
            }
            catch (Exception exception)
            {
                TM.Server.tmMessage.LogError(exception, "DigiVUForm.ClearDownloadLog()");
                MessageBox.Show(exception.Message, "Zenvavia System Error");
            }
            finally
            {
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        private void SaveOptionsButtonClick(object sender, EventArgs e)
        {
            // Nothing is written when no option has changed since the last load or save; the flag
            // is kept by MarkOptionsChanged and ClearOptionsChanged.
            if (this.optionsChanged)
            {
                // The dates are only checked when date-range mode is selected. An equal start and
                // end passes, so a range of a single day can be saved.
                if (this.trepDateRangeRadio.Checked && (this.endDatePicker.Value < this.startDatePicker.Value))
                {
                    MessageBox.Show("Please specify a valid date range where the start date is before the end date.");
                }
                else
                {
                    this.SaveOptions();
                }
            }
        }

        private void SaveOptions()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.listener.Pause();
                // This must use the same branch test as UpdateOptions so the options are written
                // back to the same storage they were read from.
                DownloadControl control = this.listener.Valnenix.GetDeviceConfigProperty<DownloadControl>("DownloadControl");
                if (control != null)
                {
                    StandardDownloadProfile profile = null;
                    // The three Bit values are made by casting the check box states; this path
                    // keeps them in DownloadControl, the other in ExtendedOptions.
                    control.Standard = (Bit)this.standardCheckBox.Checked;
                    control.DriverCard = (Bit)this.driverCardCheckBox.Checked;
                    control.Special = (Bit)this.specialCheckBox.Checked;
                    // profile is fetched from the device, then written into the cached
                    // configuration by SetConfigValue below.
                    profile = this.GetDevice().GetDeviceConfigProperty<StandardDownloadProfile>("StandardDownloadProfile");
                    // The range is taken from deviceConfiguration, and the pickers are always
                    // written into it, even when the date range radio is not selected.
                    DateRange range = this.GetConfigValue<DateRange>("DownloadDateRange");
                    range.Start = (TimeReal)this.startDatePicker.Value;
                    range.End = (TimeReal)this.endDatePicker.Value;
                    // The radios share standardOptionsGroupBox, so at most one is checked; if none
                    // is, the final else stores the day count.
                    if (this.trep02CheckBox.Checked)
                    {
                        if (this.trepDefaultRadio.Checked)
                        {
                            profile.Trep02 = TrepDefault;
                        }
                        else if (this.trepAlternativeRadio.Checked)
                        {
                            profile.Trep02 = TrepAlternative;
                        }
                        else if (this.trepDateRangeRadio.Checked)
                        {
                            profile.Trep02 = TrepDateRange;
                        }
                        else if (this.trepAllRadio.Checked)
                        {
                            profile.Trep02 = TrepAll;
                        }
                        else
                        {
                            // This is the day-count case. The up-down value (1 to 250) is stored
                            // directly as the TREP02 value, for example 90 days is stored as 90.
                            profile.Trep02 = (VUDownloadOptions.TREP02)(int)this.trepDaysUpDown.Value;
                        }
                    }
                    else
                    {
                        profile.Trep02 = TrepNone;
                    }
                    // The TREP list has four slots. Ticked TREPs fill it from the front and the
                    // unused slots stay 0, so ticking 3 and 5 gives {3, 5, 0, 0}. UpdateOptions
                    // only searches the list for 3, 4 and 5, so the zeros never read back as a
                    // ticked box.
                    int index = 0;
                    byte[] treps = new byte[4];
                    if (this.trep03CheckBox.Checked)
                    {
                        treps[index++] = 3;
                    }
                    if (this.trep04CheckBox.Checked)
                    {
                        treps[index++] = 4;
                    }
                    if (this.trep05CheckBox.Checked)
                    {
                        treps[index++] = 5;
                    }
                    profile.TREPs = treps;
                    // The edited blocks are written back into the cached deviceConfiguration by
                    // property name, and then the whole configuration is assigned to the device in
                    // one step.
                    this.SetConfigValue("DownloadControl", control);
                    this.SetConfigValue("DownloadDateRange", range);
                    this.SetConfigValue("StandardDownloadProfile", profile);
                    // Assigning the cached configuration is what sends the edits to the device.
                    // Any property that SetConfigValue could not find stays as it was.
                    this.GetDevice().DigiDevice.DeviceConfiguration = this.deviceConfiguration;
                    // The log receives the configuration as read back from the device after the
                    // assignment above, with null download options on this path.
                    if (this.deviceLog != null)
                    {
                        this.deviceLog.UpdateOptions(this.GetDevice().DigiDevice.DeviceConfiguration, null);
                    }
                }
                else
                {
                    VUDownloadOptions vUDownloadOptions = null;
                    // The custom fields are edited on the object returned by VUDownloadOptions and
                    // then sent to the device with UpdateDeviceConfig.
                    vUDownloadOptions = this.listener.Valnenix.DigiDevice.VUDownloadOptions;
                    vUDownloadOptions.Custom.TREP03 = (Bit)this.trep03CheckBox.Checked;
                    vUDownloadOptions.Custom.TREP04 = (Bit)this.trep04CheckBox.Checked;
                    // TREP05 follows trep05CheckBox, as TREP03 and TREP04 do.
                    vUDownloadOptions.Custom.TREP05 = (Bit)this.trep05CheckBox.Checked;
                    if (this.trep02CheckBox.Checked)
                    {
                        if (this.trepDefaultRadio.Checked)
                        {
                            vUDownloadOptions.Custom.TREP02 = TrepDefault;
                        }
                        else if (this.trepAlternativeRadio.Checked)
                        {
                            vUDownloadOptions.Custom.TREP02 = TrepAlternative;
                        }
                        else if (this.trepDateRangeRadio.Checked)
                        {
                            vUDownloadOptions.Custom.TREP02 = TrepDateRange;
                        }
                        else if (this.trepAllRadio.Checked)
                        {
                            vUDownloadOptions.Custom.TREP02 = TrepAll;
                        }
                        else
                        {
                            vUDownloadOptions.Custom.TREP02 = (VUDownloadOptions.TREP02)(int)this.trepDaysUpDown.Value;
                        }
                    }
                    else
                    {
                        vUDownloadOptions.Custom.TREP02 = TrepNone;
                    }
                    // On this path the device date range is only written when TREP02 is the
                    // date-range value, so switching away from it leaves the stored range
                    // untouched.
                    if (vUDownloadOptions.Custom.TREP02 == TrepDateRange)
                    {
                        this.listener.Valnenix.DigiDevice.VUDownloadOptions.DownloadDateRange.Start = (TimeReal)this.startDatePicker.Value;
                        this.listener.Valnenix.DigiDevice.VUDownloadOptions.DownloadDateRange.End = (TimeReal)this.endDatePicker.Value;
                    }
                    // Only the two low bits are changed below; any other bits in the value are
                    // kept as read from the device.
                    ExtendedOptions options = this.GetDevice().GetDeviceConfigProperty<ExtendedOptions>("ExtendedOptions");
                    if (this.driverCardCheckBox.Checked)
                    {
                        options |= ExtendedOptions.DriverCard;
                    }
                    else
                    {
                        // Masking with 254 (binary 11111110) clears only bit 0, the driver card
                        // flag read back as options & 1; for example 3 & 254 = 2 keeps the special
                        // flag.
                        options = (ExtendedOptions)(((int)options) & 254);
                    }
                    if (this.specialCheckBox.Checked)
                    {
                        options |= ExtendedOptions.VDOSpecial;
                    }
                    else
                    {
                        // Masking with 253 (binary 11111101) clears only bit 1, the special flag
                        // read back as options & 2; for example 3 & 253 = 1 keeps the driver card
                        // flag.
                        options = (ExtendedOptions)(((int)options) & 253);
                    }
                    // The custom download options are sent to the device before the extended
                    // options are put into the cached configuration. The configuration is then
                    // assigned last, as in the other branch.
                    this.GetDevice().UpdateDeviceConfig(vUDownloadOptions);
                    this.SetConfigValue("ExtendedOptions", options);
                    this.GetDevice().DigiDevice.DeviceConfiguration = this.deviceConfiguration;
                    if (this.deviceLog != null)
                    {
                        this.deviceLog.UpdateOptions(this.GetDevice().DigiDevice.DeviceConfiguration, vUDownloadOptions);
                    }
                }
                // The device log exists only if LoadDeviceHistory succeeded, so every use of it
                // here is guarded against null.
                if (this.deviceLog != null)
                {
                    // Save writes the log after either branch has updated it, and only when
                    // LoadDeviceHistory built one.
                    this.deviceLog.Save();
                }
                // The flag is cleared only after a successful write; after a failure the catch
                // runs instead, so the save button stays enabled for another attempt.
                this.ClearOptionsChanged();
                MessageBox.Show("Download options saved to device");
            }
            catch (Exception exception)
            {
                // The error goes to the server log and its message is shown, while the finally
                // block still resumes the listener.
                TM.Server.tmMessage.LogError(exception, "Error saving Download Control");
                MessageBox.Show(exception.Message, "Zenvavia System Error");
            }
            finally
            {
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The configuration is read and written through reflection, so a property name this type
        /// does not have gives default(T), which is null for the reference types used here, and is
        /// not an error. The deviceConfiguration field must be set before this is called.
        /// </summary>
        private T GetConfigValue<T>(string propertyName)
        {
            // GetProperty with a name alone finds public properties; a name matching more than one
            // would throw AmbiguousMatchException, and a value of another type makes the cast to T
            // throw InvalidCastException.
            PropertyInfo property = this.deviceConfiguration.GetType().GetProperty(propertyName);
            if (property != null)
            {
                return (T)property.GetValue(this.deviceConfiguration, null);
            }
            return default(T);
        }

        /// <summary>
        /// A property name the configuration type does not have is ignored without any error.
        /// </summary>
        private void SetConfigValue(string propertyName, object value)
        {
            // A value whose type does not fit the property makes SetValue throw ArgumentException,
            // which the SaveOptions catch reports as a save failure.
            PropertyInfo property = this.deviceConfiguration.GetType().GetProperty(propertyName);
            if (property != null)
            {
                property.SetValue(this.deviceConfiguration, value, null);
            }
        }

        /// <summary>
        /// These two methods keep optionsChanged and the save button's Enabled state in step;
        /// nothing else in the form sets that button's Enabled property.
        /// </summary>
        private void MarkOptionsChanged()
        {
            this.optionsChanged = true;
            this.saveOptionsButton.Enabled = true;
        }

        private void ClearOptionsChanged()
        {
            this.optionsChanged = false;
            this.saveOptionsButton.Enabled = false;
        }

        private void Trep01CheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        /// <summary>
        /// Ticking or unticking TREP02 enables or disables all five mode radios; the day up-down
        /// and the date pickers follow their own radio handlers instead.
        /// </summary>
        private void Trep02CheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
            this.trepDefaultRadio.Enabled = this.trep02CheckBox.Checked;
            this.trepAlternativeRadio.Enabled = this.trep02CheckBox.Checked;
            this.trepDateRangeRadio.Enabled = this.trep02CheckBox.Checked;
            this.trepDaysRadio.Enabled = this.trep02CheckBox.Checked;
            this.trepAllRadio.Enabled = this.trep02CheckBox.Checked;
        }

        /// <summary>
        /// The day count can only be edited while its radio is checked, and its own ValueChanged
        /// handler marks the options as changed.
        /// </summary>
        private void TrepDaysCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
            this.trepDaysUpDown.Enabled = this.trepDaysRadio.Checked;
        }

        private void TrepDefaultCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        /// <summary>
        /// The pickers are enabled only in date-range mode, matching SaveOptionsButtonClick, which
        /// checks the dates only in that mode.
        /// </summary>
        private void TrepDateRangeCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
            this.startDatePicker.Enabled = this.trepDateRangeRadio.Checked;
            this.endDatePicker.Enabled = this.trepDateRangeRadio.Checked;
        }

        /// <summary>
        /// Unticking standard disables TREP02 to TREP05 and all five radios, but leaves
        /// trepDaysUpDown and the date pickers as they are; ticking it enables every radio whatever
        /// trep02CheckBox shows.
        /// </summary>
        private void StandardCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
            this.trep02CheckBox.Enabled = this.standardCheckBox.Checked;
            this.trep03CheckBox.Enabled = this.standardCheckBox.Checked;
            this.trep04CheckBox.Enabled = this.standardCheckBox.Checked;
            this.trep05CheckBox.Enabled = this.standardCheckBox.Checked;
            this.trepDefaultRadio.Enabled = this.standardCheckBox.Checked;
            this.trepAlternativeRadio.Enabled = this.standardCheckBox.Checked;
            this.trepDateRangeRadio.Enabled = this.standardCheckBox.Checked;
            this.trepDaysRadio.Enabled = this.standardCheckBox.Checked;
            this.trepAllRadio.Enabled = this.standardCheckBox.Checked;
        }

        private void TrepDaysValueChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        private void TrepAllCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        private void Trep03CheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        private void Trep04CheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        private void Trep05CheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        private void DriverCardCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        private void SpecialCheckedChanged(object sender, EventArgs e)
        {
            this.MarkOptionsChanged();
        }

        /// <summary>
        /// Resetting only changes the controls; the handlers they raise enable the save button, and
        /// nothing reaches the device until Save is pressed.
        /// </summary>
        private void DefaultOptionsButtonClick(object sender, EventArgs e)
        {
            this.SetDefaultOptions();
        }

        /// <summary>
        /// Defaults are standard on, TREP02 in default mode, TREP03 to TREP05 and driver card on,
        /// special off, 90 days, and today for both dates. Each change raises its control's
        /// handler, so the options are marked as changed.
        /// </summary>
        private void SetDefaultOptions()
        {
            this.standardCheckBox.Checked = true;
            this.trep01CheckBox.Checked = true;
            this.trep02CheckBox.Checked = true;
            this.trepDefaultRadio.Checked = true;
            this.trep03CheckBox.Checked = true;
            this.trep04CheckBox.Checked = true;
            this.trep05CheckBox.Checked = true;
            this.driverCardCheckBox.Checked = true;
            this.specialCheckBox.Checked = false;
            // NumericUpDown.Value is a decimal, hence 90M; 90 lies inside the 1 to 250 range set
            // in InitializeComponent, so it never throws.
            this.trepDaysUpDown.Value = 90M;
            this.startDatePicker.Value = DateTime.Today;
            this.endDatePicker.Value = DateTime.Today;
        }

        private void UploadMarkedButtonClick(object sender, EventArgs e)
        {
            // true limits the upload to marked files; the upload all button passes false.
            this.UploadFiles(true);
        }

        /// <summary>
        /// Only primary files are counted, because marking applies to the new files list.
        /// </summary>
        private int CountMarkedFiles()
        {
            int count = 0;
            foreach (ValnenixFile file in this.primaryFiles)
            {
                if (file.Marked)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Only activity and driver entries are imported; any other type returns false. An import
        /// that returns null also gives false.
        /// </summary>
        private bool ImportFile(DirectoryListItem item)
        {
            // The import object uses the form's connection, so imports go to the same database as
            // the device log.
            DigitalFileImport import = new DigitalFileImport(this.connection);
            try
            {
                // The file is downloaded from the device before its type is tested;
                // LoadUploadsList only builds rows for the two types tested below.
                byte[] fileContent = this.GetDevice().DigiDevice.DownloadFile(item);
                // The directory entry's download date is handed to the import as its date
                // argument.
                DateTime date = (DateTime)item.DownloadDate.Date;
                // The type is tested first, so the import call only runs for a matching type and
                // each file is imported at most once per call.
                if ((item.Type == Types.VUFileActivity) && (import.ImportVehicleFile(fileContent, TM.Objects.Tacho.TachoDataSources.Download, this.GetDevice().DeviceType.ToString(), string.Empty, new DateTime?(date)) != null))
                {
                    return true;
                }
                if ((item.Type == Types.VUFileDriver) && (import.ImportDriverFile(fileContent, TM.Objects.Tacho.TachoDataSources.Download, this.GetDevice().DeviceType.ToString(), string.Empty, new DateTime?(date)) != null))
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                // Any exception in the download or import is written to the console and the server
                // log, and the method falls through to return false.
                Console.WriteLine("Failed uploading digital file\r\n\t" + exception.Message);
                TM.Server.tmMessage.LogError(exception, "Error Uploading device dowlnoad");
            }
            return false;
        }

        private void PauseListenerClick(object sender, EventArgs e)
        {
            this.listener.Pause();
        }

        private void ResumeListenerClick(object sender, EventArgs e)
        {
            this.listener.Resume();
        }

        private void UploadAllButtonClick(object sender, EventArgs e)
        {
            this.UploadFiles(false);
        }

        /// <summary>
        /// markedOnly limits the upload to files whose Marked flag is set. Files already marked as
        /// in the database are skipped without being downloaded.
        /// </summary>
        private void UploadFiles(bool markedOnly)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.listener.Pause();
                this.ShowStatus("Uploading Files...");
                int uploaded = 0;
                int driverCards = 0;
                int vehicleUnits = 0;
                int specials = 0;
                // MoveToArchived does not change primaryFiles, so iterating over it while files
                // are moved does not alter the list being walked.
                foreach (ValnenixFile file in this.primaryFiles)
                {
                    if (!markedOnly || file.Marked)
                    {
                        if (!file.InZenvavia && this.ImportFile(file.DirectoryItem))
                        {
                            this.ArchiveFile(file);
                            uploaded++;
                            // The counts go by FileType: a file of a type not listed here still
                            // adds to uploaded but to none of the three counts passed to the log.
                            switch (file.FileType)
                            {
                                case VUDeviceFileType.DriverCard:
                                    driverCards++;
                                    break;

                                case VUDeviceFileType.VehicleUnit:
                                    vehicleUnits++;
                                    break;

                                case VUDeviceFileType.VDOSpecial:
                                    specials++;
                                    break;
                            }
                            // The row moves only after the device archive succeeds, so each moved
                            // row matches a file already archived on the device.
                            this.MoveToArchived(file);
                        }
                    }
                }
                // The device log counts are only updated when at least one file was imported.
                if (uploaded > 0)
                {
                    this.deviceLog.UpdateUploadCounts(driverCards, vehicleUnits, specials);
                    // The total reports only files imported in this run; files skipped for
                    // InZenvavia or a failed import are not counted.
                    MessageBox.Show("Uploaded " + uploaded.ToString() + " file(s) from device");
                }
                else
                {
                    MessageBox.Show("No files were uploaded");
                }
            }
            catch (Exception exception)
            {
                Console.Write("Zenvavia.VUTools.DigiVUForm .UploadIllegalFilesClick() ");
                Console.Write(exception.Message);
                Console.Write(exception.StackTrace);
                TM.Server.tmMessage.LogError(exception, "Error Tango.VUTools.DigiVUForm.UploadMarkFiles()");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(exception.Message, "Zenvavia System Error", exception, new int?(TM.Settings.tmSettings.ClientID));
            }
            finally
            {
                this.HideStatus();
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        private void ArchiveFile(ValnenixFile file)
        {
            // DoEvents after the device call lets the screen repaint between files while
            // UploadFiles works through a long list.
            this.GetDevice().ArchiveFile(file);
            Application.DoEvents();
        }

        /// <summary>
        /// The row is moved only if it is still in the new files panel, so calling this twice for
        /// one file adds a single archived row. The new row is stored in file.FormControl.
        /// </summary>
        private void MoveToArchived(ValnenixFile file)
        {
            if ((file.FormControl != null) && this.newFilesPanel.Controls.Contains(file.FormControl))
            {
                // The old row's handlers are removed before it leaves the panel so it no longer
                // calls back; the new row gets the same three handlers.
                file.FormControl.UploadFile -= new DigiVUFileDelegate(this.OnUploadFile);
                file.FormControl.SaveFile -= new DigiVUFileDelegate(this.OnSaveFile);
                file.FormControl.DeleteFile -= new DigiVUFileDelegate(this.OnDeleteFile);
                this.newFilesPanel.Controls.Remove(file.FormControl);
                VUFileControl control = new VUFileControl
                {
                    Dock = DockStyle.Top
                };
                // The new archived row is built from the same file object as the old row, then
                // added to the archived panel.
                control.SetTachoImage(file);
                control.UploadFile += new DigiVUFileDelegate(this.OnUploadFile);
                control.SaveFile += new DigiVUFileDelegate(this.OnSaveFile);
                control.DeleteFile += new DigiVUFileDelegate(this.OnDeleteFile);
                this.archivedFilesPanel.Controls.Add(control);
                file.FormControl = control;
            }
        }

        /// <summary>
        /// DoEvents repaints straight away, because the calls that follow block the UI thread.
        /// </summary>
        private void ShowStatus(string message)
        {
            this.statusLabel.Text = message;
            this.statusPanel.Visible = true;
            Application.DoEvents();
        }

        private void HideStatus()
        {
            this.statusPanel.Visible = false;
            // DoEvents repaints at once so the panel disappears before any message box the caller
            // shows next.
            Application.DoEvents();
        }

        private void TitleLabelClick(object sender, EventArgs e)
        {
        }

        private void ListenerStatusButtonClick(object sender, EventArgs e)
        {
            // Opens the listener status screen with this form's listener and connection.
            VUDeviceListenerStatusForm.LoadVUListenerStatus(this.listener, this.connection);
        }

        /// <summary>
        /// A device log is only built when a device is connected. The previous last-seen time is
        /// shown before it is replaced with now and saved, so the box shows the visit before this
        /// one.
        /// </summary>
        private void LoadDeviceHistory()
        {
            try
            {
                if ((this.GetDevice() != null) && this.GetDevice().DeviceConnnected)
                {
                    VUDownloadOptions downloadOptions = null;
                    // Only card readers and fobs supply VUDownloadOptions to the log; other device
                    // types pass null.
                    if ((this.GetDevice().DeviceType == DeviceTypes.CardReader) || (this.GetDevice().DeviceType == DeviceTypes.Fob))
                    {
                        // The download options are read from the device before the log is built,
                        // because the log takes them in its constructor.
                        downloadOptions = this.GetDevice().DigiDevice.VUDownloadOptions;
                    }
                    // The log is built from the device's identity, version, time zone and
                    // configuration, plus the options chosen above.
                    this.deviceLog = new TM.Objects.Tacho.ValnenixDigiDeviceLog(this.connection, this.GetDevice().Identity, this.GetDevice().DeviceVersion, this.GetDevice().DeviceTimeZone, this.GetDevice().DigiDevice.DeviceConfiguration, downloadOptions);
                    // MinValue means the device has no earlier record, so the last-seen box is
                    // left empty.
                    if (this.deviceLog.LastSeen > DateTime.MinValue)
                    {
                        this.lastSeenTextBox.Text = this.deviceLog.LastSeen.ToString();
                    }
                    this.deviceLog.UpdateLastSeen();
                    this.deviceLog.Save();
                    // The serial check runs after the save, so the visit is recorded even when the
                    // warning is shown; HideWarning clears the warning at the start of the next
                    // ShowDeviceDetails or ClearDeviceDetails.
                    if (!this.deviceLog.IsSerialNumberValid())
                    {
                        this.ShowWarning("Invalid Serial Number");
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine();
                Console.WriteLine("DigiVUForm.LoadDeviceHistory() - Error Occured");
                Console.WriteLine("    Could not load log history!");
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Console.WriteLine();
                TM.Server.tmMessage.LogError(exception, "Error setting up Valnenix Digital Device");
            }
        }

        /// <summary>
        /// Formatting asks for confirmation first. On success the file lists and the free block
        /// count are reloaded from the device.
        /// </summary>
        private void FormatButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The question states that files not yet uploaded are also lost; any answer but
                // Yes skips the format, though finally still hides the status and resumes the
                // listener.
                if (MessageBox.Show("This will delete all files on the device, including files that have not been uploaded. Are you sure you want to continue?", "Format Tool...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.listener.Pause();
                    this.ShowStatus("Formatting...");
                    // DeleteAllFiles reports success as a bool; on success the file lists are
                    // rebuilt from the device's new directory rather than edited row by row.
                    if (this.GetDevice().DeleteAllFiles())
                    {
                        MessageBox.Show("Device files have been formated,");
                        this.LoadUploadsList();
                        this.freeBlocksTextBox.Text = this.GetDevice().DigiDevice.FreeBlocks().ToString();
                    }
                    else
                    {
                        MessageBox.Show("Device format FAILED!");
                    }
                }
            }
            catch (Exception exception)
            {
                TM.Server.tmMessage.LogError(exception, "DigiVUForm.ClearDownloadLog()");
                MessageBox.Show(exception.Message, "Zenvavia System Error");
            }
            finally
            {
                this.HideStatus();
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The row is removed from whichever panel holds it. The file stays in primaryFiles or
        /// archivedFiles until the next reload.
        /// </summary>
        private void DeleteFile(ValnenixFile file)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (MessageBox.Show("This will permanently delete the file from the device, are you sure you want to delete the file?", "Delete File...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.listener.Pause();
                    this.ShowStatus("Deleting...");
                    // The delete on the device is keyed by the directory item's FileID; only when
                    // it reports success is the row removed from the screen.
                    if (this.GetDevice().DeleteFile(file.DirectoryItem.FileID))
                    {
                        // Both panels are checked because this method handles rows from either
                        // tab, and a row sits in only one panel at a time.
                        if (this.newFilesPanel.Controls.Contains(file.FormControl))
                        {
                            this.newFilesPanel.Controls.Remove(file.FormControl);
                        }
                        if (this.archivedFilesPanel.Controls.Contains(file.FormControl))
                        {
                            this.archivedFilesPanel.Controls.Remove(file.FormControl);
                        }
                        this.freeBlocksTextBox.Text = this.GetDevice().DigiDevice.FreeBlocks().ToString();
                    }
                    else
                    {
                        MessageBox.Show("File deletion FAILED!");
                    }
                }
            }
            catch (Exception exception)
            {
                TM.Server.tmMessage.LogError(exception, "DigiVUForm.DeleteDeviceFile()");
                MessageBox.Show(exception.Message, "Zenvavia System Error");
            }
            finally
            {
                this.HideStatus();
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The file name is built from the file kind, the last activity date and the friendly name.
        /// For example, a driver card whose last activity is 5 March 2024 gives
        /// "DC-20240305-&lt;name&gt;.DDD". FileMode.Create overwrites any file that already has
        /// that name.
        /// </summary>
        private void SaveFile(ValnenixFile file)
        {
            try
            {
                string fileName;
                this.Cursor = Cursors.WaitCursor;
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                // Any result other than Cancel goes ahead with the save.
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    this.listener.Pause();
                    this.ShowStatus("Saving file...");
                    // The file is downloaded only after a folder has been chosen; a cancelled
                    // dialog skips the download, while finally still hides the status and resumes
                    // the listener.
                    byte[] buffer = this.GetDevice().DigiDevice.DownloadFile(file.DirectoryItem);
                    fileName = string.Empty;
                    // DriverCard is tested before VDOAdditional, so a file with both set gets the
                    // DC prefix; a file with neither gets TACHO.
                    if (file.DriverCard)
                    {
                        fileName = "DC";
                    }
                    else if (file.VDOAdditional)
                    {
                        fileName = "VDO";
                    }
                    else
                    {
                        fileName = "TACHO";
                    }
                    fileName = fileName + "-" + file.LastActivity.ToString("yyyyMMdd");
                    fileName = fileName + "-" + file.FriendlyName;
                    fileName = fileName + ".DDD";
                    // Path.Combine joins the chosen folder with the built name; FriendlyName is
                    // used unchanged, so the whole name depends on what the file reports.
                    fileName = Path.Combine(dialog.SelectedPath, fileName);
                    FileStream output = new FileStream(fileName, FileMode.Create);
                    BinaryWriter writer = new BinaryWriter(output);
                    // The bytes are written one at a time; the output is exactly the downloaded
                    // buffer with nothing added.
                    foreach (byte value in buffer)
                    {
                        writer.Write(value);
                    }
                    // Closing the BinaryWriter also closes the FileStream under it, so the later
                    // output.Close() has no further effect.
                    writer.Close();
                    output.Close();
                }
            }
            catch (Exception exception)
            {
                TM.Server.tmMessage.LogError(exception, "DigiVUForm.DownloadDeviceFile()");
                MessageBox.Show(exception.Message, "Zenvavia System Error");
            }
            finally
            {
                this.HideStatus();
                this.listener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The form is shown modally, so the version check below runs only after the upgrade form
        /// has closed.
        /// </summary>
        private void UpgradeButtonClick(object sender, EventArgs e)
        {
            // The upgrade form gets the current device and the shared listener and opens centred
            // and on top of other windows.
            DigiVUUpgradeForm form = new DigiVUUpgradeForm(this.GetDevice(), this.listener)
            {
                StartPosition = FormStartPosition.CenterScreen,
                TopMost = true
            };
            form.ShowDialog();
            // GetDevice is read again after the dialog, since the listener may report another
            // device or none by then; the controls are turned off only when the version equals
            // LatestDigiVUFirmware.
            if ((this.GetDevice() != null) && (this.GetDevice().DeviceVersion == DigiVUUpgradeForm.LatestDigiVUFirmware))
            {
                this.upgradeButton.Enabled = false;
                this.upgradeLinkLabel.Visible = false;
                this.versionTextBox.Text = this.GetDevice().DeviceVersion.ToString();
            }
        }

        private void UpgradeLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A click on the link reuses the button handler with an empty EventArgs, so both start
            // the same upgrade flow.
            this.UpgradeButtonClick(sender, new EventArgs());
        }

        /// <summary>
        /// The warning label sits above the device panel and stays visible until HideWarning runs.
        /// </summary>
        private void ShowWarning(string message)
        {
            this.warningLabel.Text = message;
            this.warningLabel.Visible = true;
        }

        private void HideWarning()
        {
            this.warningLabel.Visible = false;
        }

        /// <summary>
        /// Only the designer container is disposed here; the connection is closed in OnFormClosing
        /// and the listener belongs to the caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: from the top it docks the title, info text, DigiConnect warning,
        /// status panel, device warning, device panel and the tabs filling the rest, with the close
        /// button panel at the bottom. trepDaysUpDown is limited to 1 to 250 with 90 at the start,
        /// trep01CheckBox starts ticked and disabled, the up-down and date pickers start disabled,
        /// and trepAlternativeRadio is the only radio without its own CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.bottomPanel = new Panel();
            this.closeButton = new Button();
            this.devicePanel = new Panel();
            this.deviceGroupBox = new GroupBox();
            this.upgradeLinkLabel = new LinkLabel();
            this.lastSeenLabel = new Label();
            this.lastSeenTextBox = new TextBox();
            this.versionLabel = new Label();
            this.versionTextBox = new TextBox();
            this.deviceTypeLabel = new Label();
            this.serialNumberLabel = new Label();
            this.deviceTypeTextBox = new TextBox();
            this.serialNumberTextBox = new TextBox();
            this.tabsPanel = new Panel();
            this.tabControl = new TabControl();
            this.newFilesTab = new TabPage();
            this.newFilesPanel = new Panel();
            this.newFilesHeaderPanel = new Panel();
            this.newColumn12Label = new Label();
            this.newColumn1Label = new Label();
            this.newColumn5Label = new Label();
            this.newColumn11Label = new Label();
            this.newColumn10Label = new Label();
            this.newColumn9Label = new Label();
            this.newColumn8Label = new Label();
            this.newColumn7Label = new Label();
            this.newColumn6Label = new Label();
            this.newColumn4Label = new Label();
            this.newColumn3Label = new Label();
            this.newColumn2Label = new Label();
            this.uploadAllButton = new Button();
            this.uploadMarkedButton = new Button();
            this.archivedFilesTab = new TabPage();
            this.archivedFilesPanel = new Panel();
            this.archivedFilesHeaderPanel = new Panel();
            this.formatButton = new Button();
            this.archivedColumn12Label = new Label();
            this.archivedColumn1Label = new Label();
            this.archivedColumn5Label = new Label();
            this.archivedColumn11Label = new Label();
            this.archivedColumn10Label = new Label();
            this.archivedColumn9Label = new Label();
            this.archivedColumn8Label = new Label();
            this.archivedColumn7Label = new Label();
            this.archivedColumn6Label = new Label();
            this.archivedColumn4Label = new Label();
            this.archivedColumn3Label = new Label();
            this.archivedColumn2Label = new Label();
            this.optionsTab = new TabPage();
            this.defaultOptionsButton = new Button();
            this.specialGroupBox = new GroupBox();
            this.specialInfoLabel = new Label();
            this.specialCheckBox = new CheckBox();
            this.saveOptionsButton = new Button();
            this.standardOptionsGroupBox = new GroupBox();
            this.toLabel = new Label();
            this.fromLabel = new Label();
            this.endDatePicker = new DateTimePicker();
            this.startDatePicker = new DateTimePicker();
            this.trepDateRangeRadio = new RadioButton();
            this.standardCheckBox = new CheckBox();
            this.trepAlternativeRadio = new RadioButton();
            this.daysLabel = new Label();
            this.trepDaysUpDown = new NumericUpDown();
            this.clearLogButton = new Button();
            this.trepAllRadio = new RadioButton();
            this.trepDaysRadio = new RadioButton();
            this.trepDefaultRadio = new RadioButton();
            this.trep05CheckBox = new CheckBox();
            this.trep04CheckBox = new CheckBox();
            this.trep03CheckBox = new CheckBox();
            this.trep02CheckBox = new CheckBox();
            this.trep01CheckBox = new CheckBox();
            this.driverCardGroupBox = new GroupBox();
            this.driverCardCheckBox = new CheckBox();
            this.deviceInfoTab = new TabPage();
            this.upgradeButton = new Button();
            this.deviceInfoGroupBox = new GroupBox();
            this.timeZoneLabel = new Label();
            this.timeZoneTextBox = new TextBox();
            this.freeBlocksLabel = new Label();
            this.freeBlocksTextBox = new TextBox();
            this.buildDateLabel = new Label();
            this.buildDateTextBox = new TextBox();
            this.statusPanel = new Panel();
            this.statusLabel = new Label();
            this.infoLabel = new Label();
            this.listenerStatusButton = new Button();
            this.digiConnectWarningLabel = new Label();
            this.warningLabel = new Label();
            this.bottomPanel.SuspendLayout();
            this.devicePanel.SuspendLayout();
            this.deviceGroupBox.SuspendLayout();
            this.tabsPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.newFilesTab.SuspendLayout();
            this.newFilesHeaderPanel.SuspendLayout();
            this.archivedFilesTab.SuspendLayout();
            this.archivedFilesHeaderPanel.SuspendLayout();
            this.optionsTab.SuspendLayout();
            this.specialGroupBox.SuspendLayout();
            this.standardOptionsGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.trepDaysUpDown)).BeginInit();
            this.driverCardGroupBox.SuspendLayout();
            this.deviceInfoTab.SuspendLayout();
            this.deviceInfoGroupBox.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = Color.White;
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 12.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(1016, 40);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "";
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.titleLabel.Click += new EventHandler(this.TitleLabelClick);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.closeButton);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 695);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new Size(1016, 47);
            this.bottomPanel.TabIndex = 3;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.Location = new Point(929, 12);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.CloseButtonClick);
            // 
            // devicePanel
            // 
            this.devicePanel.Controls.Add(this.deviceGroupBox);
            this.devicePanel.Dock = DockStyle.Top;
            this.devicePanel.Location = new Point(0, 238);
            this.devicePanel.Name = "devicePanel";
            this.devicePanel.Size = new Size(1016, 91);
            this.devicePanel.TabIndex = 5;
            this.devicePanel.Visible = false;
            // 
            // deviceGroupBox
            // 
            this.deviceGroupBox.Controls.Add(this.upgradeLinkLabel);
            this.deviceGroupBox.Controls.Add(this.lastSeenLabel);
            this.deviceGroupBox.Controls.Add(this.lastSeenTextBox);
            this.deviceGroupBox.Controls.Add(this.versionLabel);
            this.deviceGroupBox.Controls.Add(this.versionTextBox);
            this.deviceGroupBox.Controls.Add(this.deviceTypeLabel);
            this.deviceGroupBox.Controls.Add(this.serialNumberLabel);
            this.deviceGroupBox.Controls.Add(this.deviceTypeTextBox);
            this.deviceGroupBox.Controls.Add(this.serialNumberTextBox);
            this.deviceGroupBox.Location = new Point(12, 6);
            this.deviceGroupBox.Name = "deviceGroupBox";
            this.deviceGroupBox.Size = new Size(567, 78);
            this.deviceGroupBox.TabIndex = 7;
            this.deviceGroupBox.TabStop = false;
            this.deviceGroupBox.Text = "";
            // 
            // upgradeLinkLabel
            // 
            this.upgradeLinkLabel.AutoSize = true;
            this.upgradeLinkLabel.Location = new Point(483, 23);
            this.upgradeLinkLabel.Name = "upgradeLinkLabel";
            this.upgradeLinkLabel.Size = new Size(55, 13);
            this.upgradeLinkLabel.TabIndex = 11;
            this.upgradeLinkLabel.TabStop = true;
            this.upgradeLinkLabel.Text = "";
            this.upgradeLinkLabel.Visible = false;
            this.upgradeLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.UpgradeLinkClicked);
            // 
            // lastSeenLabel
            // 
            this.lastSeenLabel.AutoSize = true;
            this.lastSeenLabel.Location = new Point(290, 50);
            this.lastSeenLabel.Name = "lastSeenLabel";
            this.lastSeenLabel.Size = new Size(91, 13);
            this.lastSeenLabel.TabIndex = 10;
            this.lastSeenLabel.Text = "";
            // 
            // lastSeenTextBox
            // 
            this.lastSeenTextBox.Location = new Point(399, 47);
            this.lastSeenTextBox.Name = "lastSeenTextBox";
            this.lastSeenTextBox.ReadOnly = true;
            this.lastSeenTextBox.Size = new Size(148, 21);
            this.lastSeenTextBox.TabIndex = 9;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new Point(290, 23);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(54, 13);
            this.versionLabel.TabIndex = 8;
            this.versionLabel.Text = "";
            // 
            // versionTextBox
            // 
            this.versionTextBox.Location = new Point(399, 20);
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.ReadOnly = true;
            this.versionTextBox.Size = new Size(148, 21);
            this.versionTextBox.TabIndex = 7;
            // 
            // deviceTypeLabel
            // 
            this.deviceTypeLabel.AutoSize = true;
            this.deviceTypeLabel.Location = new Point(6, 23);
            this.deviceTypeLabel.Name = "deviceTypeLabel";
            this.deviceTypeLabel.Size = new Size(77, 13);
            this.deviceTypeLabel.TabIndex = 3;
            this.deviceTypeLabel.Text = "";
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.Location = new Point(6, 50);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new Size(94, 13);
            this.serialNumberLabel.TabIndex = 6;
            this.serialNumberLabel.Text = "";
            // 
            // deviceTypeTextBox
            // 
            this.deviceTypeTextBox.Location = new Point(115, 20);
            this.deviceTypeTextBox.Name = "deviceTypeTextBox";
            this.deviceTypeTextBox.ReadOnly = true;
            this.deviceTypeTextBox.Size = new Size(148, 21);
            this.deviceTypeTextBox.TabIndex = 4;
            // 
            // serialNumberTextBox
            // 
            this.serialNumberTextBox.Location = new Point(115, 47);
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.ReadOnly = true;
            this.serialNumberTextBox.Size = new Size(148, 21);
            this.serialNumberTextBox.TabIndex = 5;
            // 
            // tabsPanel
            // 
            this.tabsPanel.Controls.Add(this.tabControl);
            this.tabsPanel.Dock = DockStyle.Fill;
            this.tabsPanel.Enabled = false;
            this.tabsPanel.Location = new Point(0, 329);
            this.tabsPanel.Name = "tabsPanel";
            this.tabsPanel.Size = new Size(1016, 366);
            this.tabsPanel.TabIndex = 6;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.newFilesTab);
            this.tabControl.Controls.Add(this.archivedFilesTab);
            this.tabControl.Controls.Add(this.optionsTab);
            this.tabControl.Controls.Add(this.deviceInfoTab);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(1016, 366);
            this.tabControl.TabIndex = 5;
            // 
            // newFilesTab
            // 
            this.newFilesTab.Controls.Add(this.newFilesPanel);
            this.newFilesTab.Controls.Add(this.newFilesHeaderPanel);
            this.newFilesTab.Location = new Point(4, 22);
            this.newFilesTab.Name = "newFilesTab";
            this.newFilesTab.Padding = new Padding(3);
            this.newFilesTab.Size = new Size(1008, 340);
            this.newFilesTab.TabIndex = 0;
            this.newFilesTab.Text = "";
            this.newFilesTab.UseVisualStyleBackColor = true;
            // 
            // newFilesPanel
            // 
            this.newFilesPanel.AutoScroll = true;
            this.newFilesPanel.BackColor = SystemColors.ControlDark;
            this.newFilesPanel.BorderStyle = BorderStyle.FixedSingle;
            this.newFilesPanel.Dock = DockStyle.Fill;
            this.newFilesPanel.Location = new Point(3, 69);
            this.newFilesPanel.Name = "newFilesPanel";
            this.newFilesPanel.Size = new Size(1002, 268);
            this.newFilesPanel.TabIndex = 1;
            // 
            // newFilesHeaderPanel
            // 
            this.newFilesHeaderPanel.Controls.Add(this.newColumn12Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn1Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn5Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn11Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn10Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn9Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn8Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn7Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn6Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn4Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn3Label);
            this.newFilesHeaderPanel.Controls.Add(this.newColumn2Label);
            this.newFilesHeaderPanel.Controls.Add(this.uploadAllButton);
            this.newFilesHeaderPanel.Controls.Add(this.uploadMarkedButton);
            this.newFilesHeaderPanel.Dock = DockStyle.Top;
            this.newFilesHeaderPanel.Location = new Point(3, 3);
            this.newFilesHeaderPanel.Name = "newFilesHeaderPanel";
            this.newFilesHeaderPanel.Size = new Size(1002, 66);
            this.newFilesHeaderPanel.TabIndex = 0;
            // 
            // newColumn12Label
            // 
            this.newColumn12Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.newColumn12Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn12Label.Location = new Point(670, 45);
            this.newColumn12Label.Name = "newColumn12Label";
            this.newColumn12Label.Size = new Size(332, 20);
            this.newColumn12Label.TabIndex = 18;
            this.newColumn12Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn1Label
            // 
            this.newColumn1Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn1Label.Location = new Point(0, 45);
            this.newColumn1Label.Name = "newColumn1Label";
            this.newColumn1Label.Size = new Size(52, 20);
            this.newColumn1Label.TabIndex = 17;
            this.newColumn1Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn5Label
            // 
            this.newColumn5Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn5Label.Location = new Point(390, 45);
            this.newColumn5Label.Name = "newColumn5Label";
            this.newColumn5Label.Size = new Size(41, 20);
            this.newColumn5Label.TabIndex = 17;
            this.newColumn5Label.Text = "";
            this.newColumn5Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn11Label
            // 
            this.newColumn11Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn11Label.Location = new Point(630, 45);
            this.newColumn11Label.Name = "newColumn11Label";
            this.newColumn11Label.Size = new Size(41, 20);
            this.newColumn11Label.TabIndex = 16;
            this.newColumn11Label.Text = "";
            this.newColumn11Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn10Label
            // 
            this.newColumn10Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn10Label.Location = new Point(590, 45);
            this.newColumn10Label.Name = "newColumn10Label";
            this.newColumn10Label.Size = new Size(41, 20);
            this.newColumn10Label.TabIndex = 15;
            this.newColumn10Label.Text = "";
            this.newColumn10Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn9Label
            // 
            this.newColumn9Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn9Label.Location = new Point(550, 45);
            this.newColumn9Label.Name = "newColumn9Label";
            this.newColumn9Label.Size = new Size(41, 20);
            this.newColumn9Label.TabIndex = 14;
            this.newColumn9Label.Text = "";
            this.newColumn9Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn8Label
            // 
            this.newColumn8Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn8Label.Location = new Point(510, 45);
            this.newColumn8Label.Name = "newColumn8Label";
            this.newColumn8Label.Size = new Size(41, 20);
            this.newColumn8Label.TabIndex = 13;
            this.newColumn8Label.Text = "";
            this.newColumn8Label.TextAlign = ContentAlignment.MiddleCenter;
            this.newColumn8Label.UseMnemonic = false;
            // 
            // newColumn7Label
            // 
            this.newColumn7Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn7Label.Location = new Point(470, 45);
            this.newColumn7Label.Name = "newColumn7Label";
            this.newColumn7Label.Size = new Size(41, 20);
            this.newColumn7Label.TabIndex = 12;
            this.newColumn7Label.Text = "";
            this.newColumn7Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn6Label
            // 
            this.newColumn6Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn6Label.Location = new Point(430, 45);
            this.newColumn6Label.Name = "newColumn6Label";
            this.newColumn6Label.Size = new Size(41, 20);
            this.newColumn6Label.TabIndex = 11;
            this.newColumn6Label.Text = "";
            this.newColumn6Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn4Label
            // 
            this.newColumn4Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn4Label.Location = new Point(350, 45);
            this.newColumn4Label.Name = "newColumn4Label";
            this.newColumn4Label.Size = new Size(41, 20);
            this.newColumn4Label.TabIndex = 10;
            this.newColumn4Label.Text = "";
            this.newColumn4Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // newColumn3Label
            // 
            this.newColumn3Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn3Label.Location = new Point(200, 45);
            this.newColumn3Label.Name = "newColumn3Label";
            this.newColumn3Label.Size = new Size(151, 20);
            this.newColumn3Label.TabIndex = 9;
            this.newColumn3Label.Text = "";
            this.newColumn3Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // newColumn2Label
            // 
            this.newColumn2Label.BorderStyle = BorderStyle.FixedSingle;
            this.newColumn2Label.Location = new Point(51, 45);
            this.newColumn2Label.Name = "newColumn2Label";
            this.newColumn2Label.Size = new Size(150, 20);
            this.newColumn2Label.TabIndex = 8;
            this.newColumn2Label.Text = "";
            this.newColumn2Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // uploadAllButton
            // 
            this.uploadAllButton.Location = new Point(5, 9);
            this.uploadAllButton.Name = "uploadAllButton";
            this.uploadAllButton.Size = new Size(111, 23);
            this.uploadAllButton.TabIndex = 7;
            this.uploadAllButton.Text = "";
            this.uploadAllButton.UseVisualStyleBackColor = true;
            this.uploadAllButton.Click += new EventHandler(this.UploadAllButtonClick);
            // 
            // uploadMarkedButton
            // 
            this.uploadMarkedButton.Location = new Point(122, 9);
            this.uploadMarkedButton.Name = "uploadMarkedButton";
            this.uploadMarkedButton.Size = new Size(111, 23);
            this.uploadMarkedButton.TabIndex = 6;
            this.uploadMarkedButton.Text = "";
            this.uploadMarkedButton.UseVisualStyleBackColor = true;
            this.uploadMarkedButton.Click += new EventHandler(this.UploadMarkedButtonClick);
            // 
            // archivedFilesTab
            // 
            this.archivedFilesTab.Controls.Add(this.archivedFilesPanel);
            this.archivedFilesTab.Controls.Add(this.archivedFilesHeaderPanel);
            this.archivedFilesTab.Location = new Point(4, 22);
            this.archivedFilesTab.Name = "archivedFilesTab";
            this.archivedFilesTab.Padding = new Padding(3);
            this.archivedFilesTab.Size = new Size(1008, 340);
            this.archivedFilesTab.TabIndex = 1;
            this.archivedFilesTab.Text = "";
            this.archivedFilesTab.UseVisualStyleBackColor = true;
            // 
            // archivedFilesPanel
            // 
            this.archivedFilesPanel.AutoScroll = true;
            this.archivedFilesPanel.BackColor = SystemColors.ControlDark;
            this.archivedFilesPanel.BorderStyle = BorderStyle.FixedSingle;
            this.archivedFilesPanel.Dock = DockStyle.Fill;
            this.archivedFilesPanel.Location = new Point(3, 69);
            this.archivedFilesPanel.Name = "archivedFilesPanel";
            this.archivedFilesPanel.Size = new Size(1002, 268);
            this.archivedFilesPanel.TabIndex = 3;
            // 
            // archivedFilesHeaderPanel
            // 
            this.archivedFilesHeaderPanel.Controls.Add(this.formatButton);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn12Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn1Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn5Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn11Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn10Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn9Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn8Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn7Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn6Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn4Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn3Label);
            this.archivedFilesHeaderPanel.Controls.Add(this.archivedColumn2Label);
            this.archivedFilesHeaderPanel.Dock = DockStyle.Top;
            this.archivedFilesHeaderPanel.Location = new Point(3, 3);
            this.archivedFilesHeaderPanel.Name = "archivedFilesHeaderPanel";
            this.archivedFilesHeaderPanel.Size = new Size(1002, 66);
            this.archivedFilesHeaderPanel.TabIndex = 2;
            // 
            // formatButton
            // 
            this.formatButton.Location = new Point(5, 9);
            this.formatButton.Name = "formatButton";
            this.formatButton.Size = new Size(111, 23);
            this.formatButton.TabIndex = 31;
            this.formatButton.Text = "Format Tool...";
            this.formatButton.UseVisualStyleBackColor = true;
            this.formatButton.Click += new EventHandler(this.FormatButtonClick);
            // 
            // archivedColumn12Label
            // 
            this.archivedColumn12Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.archivedColumn12Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn12Label.Location = new Point(670, 45);
            this.archivedColumn12Label.Name = "archivedColumn12Label";
            this.archivedColumn12Label.Size = new Size(332, 20);
            this.archivedColumn12Label.TabIndex = 30;
            this.archivedColumn12Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn1Label
            // 
            this.archivedColumn1Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn1Label.Location = new Point(0, 45);
            this.archivedColumn1Label.Name = "archivedColumn1Label";
            this.archivedColumn1Label.Size = new Size(52, 20);
            this.archivedColumn1Label.TabIndex = 28;
            this.archivedColumn1Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn5Label
            // 
            this.archivedColumn5Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn5Label.Location = new Point(390, 45);
            this.archivedColumn5Label.Name = "archivedColumn5Label";
            this.archivedColumn5Label.Size = new Size(41, 20);
            this.archivedColumn5Label.TabIndex = 29;
            this.archivedColumn5Label.Text = "";
            this.archivedColumn5Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn11Label
            // 
            this.archivedColumn11Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn11Label.Location = new Point(630, 45);
            this.archivedColumn11Label.Name = "archivedColumn11Label";
            this.archivedColumn11Label.Size = new Size(41, 20);
            this.archivedColumn11Label.TabIndex = 27;
            this.archivedColumn11Label.Text = "";
            this.archivedColumn11Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn10Label
            // 
            this.archivedColumn10Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn10Label.Location = new Point(590, 45);
            this.archivedColumn10Label.Name = "archivedColumn10Label";
            this.archivedColumn10Label.Size = new Size(41, 20);
            this.archivedColumn10Label.TabIndex = 26;
            this.archivedColumn10Label.Text = "";
            this.archivedColumn10Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn9Label
            // 
            this.archivedColumn9Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn9Label.Location = new Point(550, 45);
            this.archivedColumn9Label.Name = "archivedColumn9Label";
            this.archivedColumn9Label.Size = new Size(41, 20);
            this.archivedColumn9Label.TabIndex = 25;
            this.archivedColumn9Label.Text = "";
            this.archivedColumn9Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn8Label
            // 
            this.archivedColumn8Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn8Label.Location = new Point(510, 45);
            this.archivedColumn8Label.Name = "archivedColumn8Label";
            this.archivedColumn8Label.Size = new Size(41, 20);
            this.archivedColumn8Label.TabIndex = 24;
            this.archivedColumn8Label.Text = "";
            this.archivedColumn8Label.TextAlign = ContentAlignment.MiddleCenter;
            this.archivedColumn8Label.UseMnemonic = false;
            // 
            // archivedColumn7Label
            // 
            this.archivedColumn7Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn7Label.Location = new Point(470, 45);
            this.archivedColumn7Label.Name = "archivedColumn7Label";
            this.archivedColumn7Label.Size = new Size(41, 20);
            this.archivedColumn7Label.TabIndex = 23;
            this.archivedColumn7Label.Text = "";
            this.archivedColumn7Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn6Label
            // 
            this.archivedColumn6Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn6Label.Location = new Point(430, 45);
            this.archivedColumn6Label.Name = "archivedColumn6Label";
            this.archivedColumn6Label.Size = new Size(41, 20);
            this.archivedColumn6Label.TabIndex = 22;
            this.archivedColumn6Label.Text = "";
            this.archivedColumn6Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn4Label
            // 
            this.archivedColumn4Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn4Label.Location = new Point(350, 45);
            this.archivedColumn4Label.Name = "archivedColumn4Label";
            this.archivedColumn4Label.Size = new Size(41, 20);
            this.archivedColumn4Label.TabIndex = 21;
            this.archivedColumn4Label.Text = "";
            this.archivedColumn4Label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // archivedColumn3Label
            // 
            this.archivedColumn3Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn3Label.Location = new Point(200, 45);
            this.archivedColumn3Label.Name = "archivedColumn3Label";
            this.archivedColumn3Label.Size = new Size(151, 20);
            this.archivedColumn3Label.TabIndex = 20;
            this.archivedColumn3Label.Text = "";
            this.archivedColumn3Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // archivedColumn2Label
            // 
            this.archivedColumn2Label.BorderStyle = BorderStyle.FixedSingle;
            this.archivedColumn2Label.Location = new Point(51, 45);
            this.archivedColumn2Label.Name = "archivedColumn2Label";
            this.archivedColumn2Label.Size = new Size(150, 20);
            this.archivedColumn2Label.TabIndex = 19;
            this.archivedColumn2Label.Text = "";
            this.archivedColumn2Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // optionsTab
            // 
            this.optionsTab.Controls.Add(this.defaultOptionsButton);
            this.optionsTab.Controls.Add(this.specialGroupBox);
            this.optionsTab.Controls.Add(this.saveOptionsButton);
            this.optionsTab.Controls.Add(this.standardOptionsGroupBox);
            this.optionsTab.Controls.Add(this.driverCardGroupBox);
            this.optionsTab.Location = new Point(4, 22);
            this.optionsTab.Name = "optionsTab";
            this.optionsTab.Padding = new Padding(3);
            this.optionsTab.Size = new Size(1008, 340);
            this.optionsTab.TabIndex = 2;
            this.optionsTab.Text = "";
            this.optionsTab.UseVisualStyleBackColor = true;
            // 
            // defaultOptionsButton
            // 
            this.defaultOptionsButton.Location = new Point(8, 311);
            this.defaultOptionsButton.Name = "defaultOptionsButton";
            this.defaultOptionsButton.Size = new Size(117, 23);
            this.defaultOptionsButton.TabIndex = 14;
            this.defaultOptionsButton.Text = "";
            this.defaultOptionsButton.UseVisualStyleBackColor = true;
            this.defaultOptionsButton.Click += new EventHandler(this.DefaultOptionsButtonClick);
            // 
            // specialGroupBox
            // 
            this.specialGroupBox.Controls.Add(this.specialInfoLabel);
            this.specialGroupBox.Controls.Add(this.specialCheckBox);
            this.specialGroupBox.Location = new Point(505, 62);
            this.specialGroupBox.Name = "specialGroupBox";
            this.specialGroupBox.Size = new Size(491, 78);
            this.specialGroupBox.TabIndex = 2;
            this.specialGroupBox.TabStop = false;
            // 
            // specialInfoLabel
            // 
            this.specialInfoLabel.Location = new Point(19, 40);
            this.specialInfoLabel.Name = "specialInfoLabel";
            this.specialInfoLabel.Size = new Size(466, 53);
            this.specialInfoLabel.TabIndex = 13;
            this.specialInfoLabel.Text = "";
            // 
            // specialCheckBox
            // 
            this.specialCheckBox.AutoSize = true;
            this.specialCheckBox.Location = new Point(6, 20);
            this.specialCheckBox.Name = "specialCheckBox";
            this.specialCheckBox.Size = new Size(98, 17);
            this.specialCheckBox.TabIndex = 12;
            this.specialCheckBox.Text = "";
            this.specialCheckBox.UseVisualStyleBackColor = true;
            this.specialCheckBox.CheckedChanged += new EventHandler(this.SpecialCheckedChanged);
            // 
            // saveOptionsButton
            // 
            this.saveOptionsButton.Location = new Point(131, 311);
            this.saveOptionsButton.Name = "saveOptionsButton";
            this.saveOptionsButton.Size = new Size(117, 23);
            this.saveOptionsButton.TabIndex = 13;
            this.saveOptionsButton.Text = "";
            this.saveOptionsButton.UseVisualStyleBackColor = true;
            this.saveOptionsButton.Click += new EventHandler(this.SaveOptionsButtonClick);
            // 
            // standardOptionsGroupBox
            // 
            this.standardOptionsGroupBox.Controls.Add(this.toLabel);
            this.standardOptionsGroupBox.Controls.Add(this.fromLabel);
            this.standardOptionsGroupBox.Controls.Add(this.endDatePicker);
            this.standardOptionsGroupBox.Controls.Add(this.startDatePicker);
            this.standardOptionsGroupBox.Controls.Add(this.trepDateRangeRadio);
            this.standardOptionsGroupBox.Controls.Add(this.standardCheckBox);
            this.standardOptionsGroupBox.Controls.Add(this.trepAlternativeRadio);
            this.standardOptionsGroupBox.Controls.Add(this.daysLabel);
            this.standardOptionsGroupBox.Controls.Add(this.trepDaysUpDown);
            this.standardOptionsGroupBox.Controls.Add(this.clearLogButton);
            this.standardOptionsGroupBox.Controls.Add(this.trepAllRadio);
            this.standardOptionsGroupBox.Controls.Add(this.trepDaysRadio);
            this.standardOptionsGroupBox.Controls.Add(this.trepDefaultRadio);
            this.standardOptionsGroupBox.Controls.Add(this.trep05CheckBox);
            this.standardOptionsGroupBox.Controls.Add(this.trep04CheckBox);
            this.standardOptionsGroupBox.Controls.Add(this.trep03CheckBox);
            this.standardOptionsGroupBox.Controls.Add(this.trep02CheckBox);
            this.standardOptionsGroupBox.Controls.Add(this.trep01CheckBox);
            this.standardOptionsGroupBox.Location = new Point(6, 6);
            this.standardOptionsGroupBox.Name = "standardOptionsGroupBox";
            this.standardOptionsGroupBox.Size = new Size(493, 290);
            this.standardOptionsGroupBox.TabIndex = 1;
            this.standardOptionsGroupBox.TabStop = false;
            this.standardOptionsGroupBox.Text = "";
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new Point(301, 138);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new Size(25, 13);
            this.toLabel.TabIndex = 20;
            this.toLabel.Text = "";
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Location = new Point(158, 138);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new Size(41, 13);
            this.fromLabel.TabIndex = 19;
            this.fromLabel.Text = "";
            // 
            // endDatePicker
            // 
            this.endDatePicker.Enabled = false;
            this.endDatePicker.Format = DateTimePickerFormat.Short;
            this.endDatePicker.Location = new Point(327, 134);
            this.endDatePicker.Name = "endDatePicker";
            this.endDatePicker.Size = new Size(95, 21);
            this.endDatePicker.TabIndex = 18;
            // 
            // startDatePicker
            // 
            this.startDatePicker.Enabled = false;
            this.startDatePicker.Format = DateTimePickerFormat.Short;
            this.startDatePicker.Location = new Point(202, 134);
            this.startDatePicker.Name = "startDatePicker";
            this.startDatePicker.Size = new Size(95, 21);
            this.startDatePicker.TabIndex = 17;
            // 
            // trepDateRangeRadio
            // 
            this.trepDateRangeRadio.AutoSize = true;
            this.trepDateRangeRadio.Location = new Point(66, 135);
            this.trepDateRangeRadio.Name = "trepDateRangeRadio";
            this.trepDateRangeRadio.Size = new Size(61, 17);
            this.trepDateRangeRadio.TabIndex = 16;
            this.trepDateRangeRadio.Text = "";
            this.trepDateRangeRadio.UseVisualStyleBackColor = true;
            this.trepDateRangeRadio.CheckedChanged += new EventHandler(this.TrepDateRangeCheckedChanged);
            // 
            // standardCheckBox
            // 
            this.standardCheckBox.AutoSize = true;
            this.standardCheckBox.Checked = true;
            this.standardCheckBox.CheckState = CheckState.Checked;
            this.standardCheckBox.Location = new Point(6, 20);
            this.standardCheckBox.Name = "standardCheckBox";
            this.standardCheckBox.Size = new Size(92, 17);
            this.standardCheckBox.TabIndex = 15;
            this.standardCheckBox.Text = "";
            this.standardCheckBox.UseVisualStyleBackColor = true;
            this.standardCheckBox.CheckedChanged += new EventHandler(this.StandardCheckedChanged);
            // 
            // trepAlternativeRadio
            // 
            this.trepAlternativeRadio.AutoSize = true;
            this.trepAlternativeRadio.Location = new Point(66, 112);
            this.trepAlternativeRadio.Name = "trepAlternativeRadio";
            this.trepAlternativeRadio.Size = new Size(257, 17);
            this.trepAlternativeRadio.TabIndex = 12;
            this.trepAlternativeRadio.Text = "";
            this.trepAlternativeRadio.UseVisualStyleBackColor = true;
            // 
            // daysLabel
            // 
            this.daysLabel.AutoSize = true;
            this.daysLabel.Location = new Point(283, 158);
            this.daysLabel.Name = "daysLabel";
            this.daysLabel.Size = new Size(36, 13);
            this.daysLabel.TabIndex = 11;
            this.daysLabel.Text = "";
            // 
            // trepDaysUpDown
            // 
            this.trepDaysUpDown.Enabled = false;
            this.trepDaysUpDown.Location = new Point(202, 158);
            this.trepDaysUpDown.Maximum = new decimal(new int[] { 250, 0, 0, 0 });
            this.trepDaysUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.trepDaysUpDown.Name = "trepDaysUpDown";
            this.trepDaysUpDown.Size = new Size(75, 21);
            this.trepDaysUpDown.TabIndex = 10;
            this.trepDaysUpDown.Value = new decimal(new int[] { 90, 0, 0, 0 });
            this.trepDaysUpDown.ValueChanged += new EventHandler(this.TrepDaysValueChanged);
            // 
            // clearLogButton
            // 
            this.clearLogButton.Location = new Point(358, 62);
            this.clearLogButton.Name = "clearLogButton";
            this.clearLogButton.Size = new Size(117, 23);
            this.clearLogButton.TabIndex = 9;
            this.clearLogButton.Text = "";
            this.clearLogButton.UseVisualStyleBackColor = true;
            this.clearLogButton.Click += new EventHandler(this.ClearLogButtonClick);
            // 
            // trepAllRadio
            // 
            this.trepAllRadio.AutoSize = true;
            this.trepAllRadio.Location = new Point(66, 181);
            this.trepAllRadio.Name = "trepAllRadio";
            this.trepAllRadio.Size = new Size(93, 17);
            this.trepAllRadio.TabIndex = 8;
            this.trepAllRadio.Text = "";
            this.trepAllRadio.UseVisualStyleBackColor = true;
            this.trepAllRadio.CheckedChanged += new EventHandler(this.TrepAllCheckedChanged);
            // 
            // trepDaysRadio
            // 
            this.trepDaysRadio.AutoSize = true;
            this.trepDaysRadio.Location = new Point(66, 158);
            this.trepDaysRadio.Name = "trepDaysRadio";
            this.trepDaysRadio.Size = new Size(48, 17);
            this.trepDaysRadio.TabIndex = 7;
            this.trepDaysRadio.Text = "";
            this.trepDaysRadio.UseVisualStyleBackColor = true;
            this.trepDaysRadio.CheckedChanged += new EventHandler(this.TrepDaysCheckedChanged);
            // 
            // trepDefaultRadio
            // 
            this.trepDefaultRadio.AutoSize = true;
            this.trepDefaultRadio.Checked = true;
            this.trepDefaultRadio.Location = new Point(66, 89);
            this.trepDefaultRadio.Name = "trepDefaultRadio";
            this.trepDefaultRadio.Size = new Size(221, 17);
            this.trepDefaultRadio.TabIndex = 6;
            this.trepDefaultRadio.TabStop = true;
            this.trepDefaultRadio.Text = "";
            this.trepDefaultRadio.UseVisualStyleBackColor = true;
            this.trepDefaultRadio.CheckedChanged += new EventHandler(this.TrepDefaultCheckedChanged);
            // 
            // trep05CheckBox
            // 
            this.trep05CheckBox.AutoSize = true;
            this.trep05CheckBox.Location = new Point(36, 260);
            this.trep05CheckBox.Name = "trep05CheckBox";
            this.trep05CheckBox.Size = new Size(109, 17);
            this.trep05CheckBox.TabIndex = 4;
            this.trep05CheckBox.Text = "";
            this.trep05CheckBox.UseVisualStyleBackColor = true;
            this.trep05CheckBox.CheckedChanged += new EventHandler(this.Trep05CheckedChanged);
            // 
            // trep04CheckBox
            // 
            this.trep04CheckBox.AutoSize = true;
            this.trep04CheckBox.Location = new Point(36, 237);
            this.trep04CheckBox.Name = "trep04CheckBox";
            this.trep04CheckBox.Size = new Size(113, 17);
            this.trep04CheckBox.TabIndex = 3;
            this.trep04CheckBox.Text = "";
            this.trep04CheckBox.UseVisualStyleBackColor = true;
            this.trep04CheckBox.CheckedChanged += new EventHandler(this.Trep04CheckedChanged);
            // 
            // trep03CheckBox
            // 
            this.trep03CheckBox.AutoSize = true;
            this.trep03CheckBox.Location = new Point(36, 214);
            this.trep03CheckBox.Name = "trep03CheckBox";
            this.trep03CheckBox.Size = new Size(125, 17);
            this.trep03CheckBox.TabIndex = 2;
            this.trep03CheckBox.Text = "";
            this.trep03CheckBox.UseVisualStyleBackColor = true;
            this.trep03CheckBox.CheckedChanged += new EventHandler(this.Trep03CheckedChanged);
            // 
            // trep02CheckBox
            // 
            this.trep02CheckBox.AutoSize = true;
            this.trep02CheckBox.Location = new Point(36, 66);
            this.trep02CheckBox.Name = "trep02CheckBox";
            this.trep02CheckBox.Size = new Size(77, 17);
            this.trep02CheckBox.TabIndex = 1;
            this.trep02CheckBox.Text = "";
            this.trep02CheckBox.UseVisualStyleBackColor = true;
            this.trep02CheckBox.CheckedChanged += new EventHandler(this.Trep02CheckedChanged);
            // 
            // trep01CheckBox
            // 
            this.trep01CheckBox.AutoSize = true;
            this.trep01CheckBox.Checked = true;
            this.trep01CheckBox.CheckState = CheckState.Checked;
            this.trep01CheckBox.Enabled = false;
            this.trep01CheckBox.Location = new Point(36, 43);
            this.trep01CheckBox.Name = "trep01CheckBox";
            this.trep01CheckBox.Size = new Size(80, 17);
            this.trep01CheckBox.TabIndex = 0;
            this.trep01CheckBox.Text = "";
            this.trep01CheckBox.UseVisualStyleBackColor = true;
            this.trep01CheckBox.CheckedChanged += new EventHandler(this.Trep01CheckedChanged);
            // 
            // driverCardGroupBox
            // 
            this.driverCardGroupBox.Controls.Add(this.driverCardCheckBox);
            this.driverCardGroupBox.Location = new Point(505, 6);
            this.driverCardGroupBox.Name = "driverCardGroupBox";
            this.driverCardGroupBox.Size = new Size(491, 50);
            this.driverCardGroupBox.TabIndex = 0;
            this.driverCardGroupBox.TabStop = false;
            // 
            // driverCardCheckBox
            // 
            this.driverCardCheckBox.AutoSize = true;
            this.driverCardCheckBox.Location = new Point(6, 20);
            this.driverCardCheckBox.Name = "driverCardCheckBox";
            this.driverCardCheckBox.Size = new Size(94, 17);
            this.driverCardCheckBox.TabIndex = 5;
            this.driverCardCheckBox.Text = "";
            this.driverCardCheckBox.UseVisualStyleBackColor = true;
            this.driverCardCheckBox.CheckedChanged += new EventHandler(this.DriverCardCheckedChanged);
            // 
            // deviceInfoTab
            // 
            this.deviceInfoTab.Controls.Add(this.upgradeButton);
            this.deviceInfoTab.Controls.Add(this.deviceInfoGroupBox);
            this.deviceInfoTab.Location = new Point(4, 22);
            this.deviceInfoTab.Name = "deviceInfoTab";
            this.deviceInfoTab.Padding = new Padding(3);
            this.deviceInfoTab.Size = new Size(1008, 340);
            this.deviceInfoTab.TabIndex = 3;
            this.deviceInfoTab.Text = "";
            this.deviceInfoTab.UseVisualStyleBackColor = true;
            // 
            // upgradeButton
            // 
            this.upgradeButton.Enabled = false;
            this.upgradeButton.Location = new Point(367, 29);
            this.upgradeButton.Name = "upgradeButton";
            this.upgradeButton.Size = new Size(141, 23);
            this.upgradeButton.TabIndex = 17;
            this.upgradeButton.Text = "";
            this.upgradeButton.UseVisualStyleBackColor = true;
            this.upgradeButton.Click += new EventHandler(this.UpgradeButtonClick);
            // 
            // deviceInfoGroupBox
            // 
            this.deviceInfoGroupBox.Controls.Add(this.timeZoneLabel);
            this.deviceInfoGroupBox.Controls.Add(this.timeZoneTextBox);
            this.deviceInfoGroupBox.Controls.Add(this.freeBlocksLabel);
            this.deviceInfoGroupBox.Controls.Add(this.freeBlocksTextBox);
            this.deviceInfoGroupBox.Controls.Add(this.buildDateLabel);
            this.deviceInfoGroupBox.Controls.Add(this.buildDateTextBox);
            this.deviceInfoGroupBox.Location = new Point(6, 6);
            this.deviceInfoGroupBox.Name = "deviceInfoGroupBox";
            this.deviceInfoGroupBox.Size = new Size(339, 112);
            this.deviceInfoGroupBox.TabIndex = 16;
            this.deviceInfoGroupBox.TabStop = false;
            this.deviceInfoGroupBox.Text = "";
            // 
            // timeZoneLabel
            // 
            this.timeZoneLabel.AutoSize = true;
            this.timeZoneLabel.Location = new Point(6, 77);
            this.timeZoneLabel.Name = "timeZoneLabel";
            this.timeZoneLabel.Size = new Size(67, 13);
            this.timeZoneLabel.TabIndex = 14;
            this.timeZoneLabel.Text = "";
            // 
            // timeZoneTextBox
            // 
            this.timeZoneTextBox.Location = new Point(109, 74);
            this.timeZoneTextBox.Name = "timeZoneTextBox";
            this.timeZoneTextBox.ReadOnly = true;
            this.timeZoneTextBox.Size = new Size(218, 21);
            this.timeZoneTextBox.TabIndex = 10;
            // 
            // freeBlocksLabel
            // 
            this.freeBlocksLabel.AutoSize = true;
            this.freeBlocksLabel.Location = new Point(6, 50);
            this.freeBlocksLabel.Name = "freeBlocksLabel";
            this.freeBlocksLabel.Size = new Size(78, 13);
            this.freeBlocksLabel.TabIndex = 13;
            this.freeBlocksLabel.Text = "";
            // 
            // freeBlocksTextBox
            // 
            this.freeBlocksTextBox.Location = new Point(109, 47);
            this.freeBlocksTextBox.Name = "freeBlocksTextBox";
            this.freeBlocksTextBox.ReadOnly = true;
            this.freeBlocksTextBox.Size = new Size(218, 21);
            this.freeBlocksTextBox.TabIndex = 12;
            // 
            // buildDateLabel
            // 
            this.buildDateLabel.AutoSize = true;
            this.buildDateLabel.Location = new Point(6, 23);
            this.buildDateLabel.Name = "buildDateLabel";
            this.buildDateLabel.Size = new Size(71, 13);
            this.buildDateLabel.TabIndex = 11;
            this.buildDateLabel.Text = "";
            // 
            // buildDateTextBox
            // 
            this.buildDateTextBox.Location = new Point(109, 20);
            this.buildDateTextBox.Name = "buildDateTextBox";
            this.buildDateTextBox.ReadOnly = true;
            this.buildDateTextBox.Size = new Size(218, 21);
            this.buildDateTextBox.TabIndex = 10;
            // 
            // statusPanel
            // 
            this.statusPanel.BackColor = SystemColors.Info;
            this.statusPanel.Controls.Add(this.statusLabel);
            this.statusPanel.Dock = DockStyle.Top;
            this.statusPanel.Location = new Point(0, 139);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new Size(1016, 40);
            this.statusPanel.TabIndex = 7;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new Point(12, 14);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(160, 13);
            this.statusLabel.TabIndex = 3;
            this.statusLabel.Text = "No device connected";
            // 
            // infoLabel
            // 
            this.infoLabel.Dock = DockStyle.Top;
            this.infoLabel.Location = new Point(0, 40);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new Size(1016, 40);
            this.infoLabel.TabIndex = 8;
            this.infoLabel.Text = "";
            this.infoLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.infoLabel.UseMnemonic = false;
            // 
            // listenerStatusButton
            // 
            this.listenerStatusButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.listenerStatusButton.Location = new Point(893, 49);
            this.listenerStatusButton.Name = "listenerStatusButton";
            this.listenerStatusButton.Size = new Size(111, 23);
            this.listenerStatusButton.TabIndex = 10;
            this.listenerStatusButton.Text = "";
            this.listenerStatusButton.UseVisualStyleBackColor = true;
            this.listenerStatusButton.Click += new EventHandler(this.ListenerStatusButtonClick);
            // 
            // digiConnectWarningLabel
            // 
            this.digiConnectWarningLabel.BackColor = Color.FromArgb(255, 192, 192);
            this.digiConnectWarningLabel.Dock = DockStyle.Top;
            this.digiConnectWarningLabel.Location = new Point(0, 80);
            this.digiConnectWarningLabel.Name = "digiConnectWarningLabel";
            this.digiConnectWarningLabel.Padding = new Padding(10);
            this.digiConnectWarningLabel.Size = new Size(1016, 59);
            this.digiConnectWarningLabel.TabIndex = 11;
            this.digiConnectWarningLabel.Text = "";
            this.digiConnectWarningLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.digiConnectWarningLabel.UseMnemonic = false;
            this.digiConnectWarningLabel.Visible = false;
            // 
            // warningLabel
            // 
            this.warningLabel.BackColor = Color.FromArgb(255, 192, 192);
            this.warningLabel.Dock = DockStyle.Top;
            this.warningLabel.Location = new Point(0, 179);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Padding = new Padding(10);
            this.warningLabel.Size = new Size(1016, 59);
            this.warningLabel.TabIndex = 13;
            this.warningLabel.Text = "";
            this.warningLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.warningLabel.UseMnemonic = false;
            this.warningLabel.Visible = false;
            // 
            // DigiVUForm
            // 
            this.AutoScaleDimensions = new SizeF(7f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1016, 742);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.devicePanel);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.listenerStatusButton);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.digiConnectWarningLabel);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.titleLabel);
            this.Font = new Font(SystemFonts.DefaultFont.FontFamily, 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Zenvavia.VUTools.DigiVUForm";
            this.Text = "Read terminal";
            this.bottomPanel.ResumeLayout(false);
            this.devicePanel.ResumeLayout(false);
            this.deviceGroupBox.ResumeLayout(false);
            this.deviceGroupBox.PerformLayout();
            this.tabsPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.newFilesTab.ResumeLayout(false);
            this.newFilesHeaderPanel.ResumeLayout(false);
            this.archivedFilesTab.ResumeLayout(false);
            this.archivedFilesHeaderPanel.ResumeLayout(false);
            this.optionsTab.ResumeLayout(false);
            this.specialGroupBox.ResumeLayout(false);
            this.specialGroupBox.PerformLayout();
            this.standardOptionsGroupBox.ResumeLayout(false);
            this.standardOptionsGroupBox.PerformLayout();
            ((ISupportInitialize)(this.trepDaysUpDown)).EndInit();
            this.driverCardGroupBox.ResumeLayout(false);
            this.driverCardGroupBox.PerformLayout();
            this.deviceInfoTab.ResumeLayout(false);
            this.deviceInfoGroupBox.ResumeLayout(false);
            this.deviceInfoGroupBox.PerformLayout();
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
