/*
 * Shows the stored analogue chart images as a paged list with one row control per record, and runs
 * batch actions (analyse, centre-field entry, audit) on the rows the user has marked. Scanning and
 * file import add new records, and the list then jumps to its last page. LoadAnalogueList reuses
 * or builds the form. Records flow from the AnalogueImageStore in imgStore, through
 * loadTachoControls into panList, and displayListStatus updates the pager. Each batch action loads
 * every marked record from the database, locks it, saves locally when its change applies, unlocks
 * it and updates the row's record. The editingCharts and needRefresh flags hold back refresh
 * requests, including those from a finished sync, until setEditingChartMode(false) ends the
 * current action.
 */
namespace TM.Tacho.Analogue
{
    using VelvoVex;
    using VelvoVex.Controls;
    using VelvoVex.Controls.MessageBox;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using TM.Objects.Tacho;
    using TM.Server;
    using TM.Settings;
    using TM.Synchroniser;
    using Zenvavia.VUTools;
    using TM.Tacho.Analogue.Properties;
    using TwainDotNet;

    /// <summary>
    /// The constructor is private, so the form can only be opened through LoadAnalogueList, which
    /// also reuses an existing instance under the same MDI parent.
    /// </summary>
    public class ChartListForm : Form
    {
        /// <summary>
        /// Set once in the constructor; its SqlCon is passed to every database call made from this
        /// form.
        /// </summary>
        private Linkage L;
        /// <summary>
        /// Its SyncFinished event is subscribed in the constructor and unsubscribed in OnClosing.
        /// </summary>
        private SynchroniserStatus syncState;
        /// <summary>
        /// Does nothing when CheckMembershipReadOnly returns true. With a parent, the first
        /// ChartListForm among its MDI children is focused and refreshed, and no second form is
        /// made. Otherwise a new form is built, made a maximised MDI child when a parent is given,
        /// and shown. loadChartList runs only after Show, so the page size that calcChartLimit
        /// derives from panList's height is taken at that point.
        /// </summary>
        public static void LoadAnalogueList(Linkage L, SynchroniserStatus syncstate, Form parent, VUDeviceListener vuDeviceListener)
        {
            if (!tmFunctions.CheckMembershipReadOnly())
            {
                ChartListForm form = null;
                if (parent != null)
                {
                    foreach (Form mdiChild in parent.MdiChildren)
                    {
                        if (mdiChild is ChartListForm)
                        {
                            form = (ChartListForm) mdiChild;
                            form.Select();
                            form.RefreshChartListRequest();
                            return;
                        }
                    }
                }
                if (form == null)
                {
                    form = new ChartListForm(L, syncstate, vuDeviceListener);
                }
                if (parent != null)
                {
                    form.MdiParent = parent;
                    form.WindowState = FormWindowState.Maximized;
                }
                form.Show();
                form.loadChartList();
            }
        }

        /// <summary>
        /// Loads the localised column titles and the 25 px row height before InitializeComponent
        /// runs. It then builds the status overlay, loads the scanner source from the database if
        /// it is not yet loaded, and subscribes to SyncFinished. No chart data is read here;
        /// LoadAnalogueList calls loadChartList after Show. With the Debug setting on, the Load
        /// File button and drag-and-drop onto panList are enabled.
        /// </summary>
        private ChartListForm(Linkage link, SynchroniserStatus syncState, VUDeviceListener vuDeviceListener)
        {
            // Row height in pixels for each TachoChartControl; calcChartLimit divides panList's
            // height by it to size a page.
            this.TachoControlHeight = 0x19;
            this.headerMark = Language.GetText("MK", "MK");
            this.headerAnalysed = Language.GetText("AN", "AN");
            this.headerCenter = Language.GetText("CP", "CP");
            this.headerAudited = Language.GetText("AU", "AU");
            this.headerSubmitted = Language.GetText("ST", "ST");
            this.headerScanTime = Language.GetText("word.scanned", "Scanned");
            this.headerGotBack = Language.GetText("GB", "GB");
            this.headerTachoDate = Language.GetText("btn.glob.chrt.dte", "Chart Date");
            this.headerDriver = Language.GetText("ul_driver", "Driver");
            this.headerVehicle = Language.GetText("mnu_vehicle", "Vehicle");
            this.headerDistance = Language.GetText("glob.distance", "Distance");
            this.headerStartPlace = Language.GetText("ta.ana.ftalist.sp", "Start Place");
            this.headerEndPlace = Language.GetText("ta.ana.ftalist.ep", "End Place");
            this.headerAnaylsisMethod = Language.GetText("ana.list.analysis", "Analysis");
            this.headerScannedUser = Language.GetText("ana.list.scanuser", "Scanned By");
            // Fixed height plus double-buffered, WM_PAINT-only painting for the form itself.
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            TwainLog.Log();
            TwainLog.Log("Load ChartListForm");
            this.L = link;
            this.syncState = syncState;
            this.vuDeviceListener = vuDeviceListener;
            this.InitializeComponent();
            if (ClientSettings.AppIcon != null)
            {
                base.Icon = ClientSettings.AppIcon;
            }
            if (tmSettings.Debug)
            {
                this.loadFileButton.Visible = true;
                this.panList.AllowDrop = true;
            }
            this.SetToolTips();
            this.InitialiseTachoStatus();
            // The scanner source must be loaded before displayScannerSource reads its name and
            // certified flag just below.
            if (!tmSettings.ScannerSource.IsLoaded)
            {
                tmSettings.ReloadScannerSource(this.L.SqlCon);
            }
            this.displayScannerSource();
            // The handler marshals to the UI thread with Invoke; OnClosing removes this
            // subscription.
            this.syncState.SyncFinished += new EventHandler(this.syncState_SyncFinished);
            this.frmTachoList_setLanguageText();
        }

        /// <summary>
        /// Applies the fields chosen in frmBatchEntry to every marked chart that is not audited.
        /// Each chart is read from the database and locked. It then gets only the fields whose Has
        /// flag is set, is saved locally, is unlocked, and has its list record refreshed from the
        /// image. A marked audited chart is skipped without advancing the progress bar. Exceptions
        /// are not caught here, but the finally block still restores the cursor, the overlay and
        /// edit mode.
        /// </summary>
        private void batchCentreFieldEntry()
        {
            try
            {
                // Edit mode makes RefreshChartListRequest defer reloads while records are being
                // changed. Clearing it in the finally block runs any refresh requested meanwhile.
                this.setEditingChartMode(true);
                int markedCount = this.imgStore.MarkedCount();
                if (markedCount == 0)
                {
                    rrMessageBox.Show(Language.GetText("ta.ana.tfrmlist.nocharts", "You have not selected any charts to update."));
                }
                else
                {
                    // Charts are changed only when BatchApplied is true once the entry form has
                    // been constructed. Otherwise the method falls straight to the finally block.
                    frmBatchEntry entry = new frmBatchEntry(this.L, markedCount);
                    if (entry.BatchApplied)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.tStatus.Description = Language.GetText("word.centrefield", "Updating centre field details...");
                        this.tStatus.Display();
                        this.tStatus.ResetProgress(markedCount);
                        this.tStatus.ShowProgress();
                        // dayOffset and position (1-based, shown in the status text) advance only
                        // when a chart was locked and updated. A chart
                        // held by someone else therefore uses no day.
                        int dayOffset = 0;
                        int position = 1;
                        // Walks the records imgStore currently holds, the same set that
                        // loadTachoControls turned into rows.
                        foreach (AnalogueImageRecord record in this.imgStore)
                        {
                            if (record.Marked && !record.IsAudited)
                            {
                                this.tStatus.Status = Language.GetText("glob.%of%", "% of %", position.ToString(), markedCount.ToString());
                                // A record that yields no image is skipped, but it still advances
                                // the progress bar.
                                AnalogueImage image = AnalogueImage.CreateFromDatabase(this.L.SqlCon, record.LkRecordId, this.imgStore);
                                if (image != null)
                                {
                                    // When the lock can't be taken, the chart is left unchanged
                                    // and its position and day are not used, but the image is
                                    // still disposed.
                                    if (image.GetLock())
                                    {
                                        if (entry.HasDriver)
                                        {
                                            image.LkMemberCode = new int?(entry.LkMemberCode);
                                            image.DriverLkSiteNo = new int?(tmFunctions.GetMemberLkSiteNo(entry.LkMemberCode, this.L.SqlCon));
                                            // Agency fields are replaced only for a contract
                                            // driver. A lookup result of 0 or less is stored as
                                            // null. Non-contract drivers keep whatever agency
                                            // values the image already had. agencySiteNo comes
                                            // from the same GetMemberLkSiteNo lookup as
                                            // DriverLkSiteNo.
                                            if (tmFunctions.GetMemberEmploymentType(entry.LkMemberCode, this.L.SqlCon) == EmploymentTypes.Contract)
                                            {
                                                int agencyId = tmFunctions.GetMemberAgency(entry.LkMemberCode, this.L.SqlCon);
                                                int agencySiteNo = tmFunctions.GetMemberLkSiteNo(entry.LkMemberCode, this.L.SqlCon);
                                                if (agencyId > 0)
                                                {
                                                    image.LkAgencyId = new int?(agencyId);
                                                }
                                                else
                                                {
                                                    image.LkAgencyId = null;
                                                }
                                                if (agencySiteNo > 0)
                                                {
                                                    image.AgencyLkSiteNo = new int?(agencySiteNo);
                                                }
                                                else
                                                {
                                                    image.AgencyLkSiteNo = null;
                                                }
                                            }
                                        }
                                        if (entry.HasVehicle)
                                        {
                                            image.VehicleCode = entry.VehicleCode;
                                        }
                                        if (entry.HasStartPlace)
                                        {
                                            image.StartPlace = entry.StartPlace;
                                        }
                                        if (entry.HasEndPlace)
                                        {
                                            image.EndPlace = entry.EndPlace;
                                        }
                                        if (entry.HasChartDate)
                                        {
                                            // With IncrementDate, consecutive updated charts get
                                            // day D, D+1, D+2 from the chosen date D. Without it,
                                            // every chart gets D.
                                            DateTime time = entry.ChartDate.Value;
                                            if (entry.IncrementDate)
                                            {
                                                time = time.AddDays(dayOffset);
                                            }
                                            image.StartDutyDate = new DateTime?(time);
                                            // The zone name is chosen by whether the chart's own
                                            // date falls in daylight saving for the local zone,
                                            // not by today's date. For example, a summer date gets
                                            // the daylight name even when entered in winter.
                                            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(time))
                                            {
                                                image.ChartTimeZone = TimeZone.CurrentTimeZone.DaylightName;
                                            }
                                            else
                                            {
                                                image.ChartTimeZone = TimeZone.CurrentTimeZone.StandardName;
                                            }
                                        }
                                        // Saved while the lock is still held. The row's record is
                                        // updated from the image after release, and the image is
                                        // disposed only after Update has read it.
                                        image.SaveToLocalDb();
                                        image.ReleaseLock();
                                        record.Update(image);
                                        dayOffset++;
                                        position++;
                                    }
                                    image.Dispose();
                                }
                                this.tStatus.IncrementProgress();
                            }
                        }
                        // Only marked rows are invalidated, since only they can have changed.
                        this.repaintMarkedCharts();
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.tStatus.HideProgress();
                this.tStatus.Hide();
                this.setEditingChartMode(false);
            }
        }

        /// <summary>
        /// Runs one AnalyseTachoChart, built on L.SqlCon, over each marked chart that is not yet
        /// analysed, and saves the result locally. Charts that are already analysed are still
        /// locked, released and have their records updated, with no other change. Unlike the
        /// centre-field loop, position advances for every marked chart, including those that
        /// couldn't be locked. Any exception stops the loop, is logged and shown, and the finally
        /// block restores the UI.
        /// </summary>
        private void btnAnalyse_Click(object sender, EventArgs e)
        {
            try
            {
                this.setEditingChartMode(true);
                this.Cursor = Cursors.WaitCursor;
                int markedCount = this.imgStore.MarkedCount();
                int position = 1;
                AnalyseTachoChart chart = new AnalyseTachoChart(this.L.SqlCon);
                if (markedCount > 0)
                {
                    this.tStatus.Description = Language.GetText("ta.ana.ftalist.aylse", "Analysing...");
                    this.tStatus.Display();
                    this.tStatus.ResetProgress(markedCount);
                    this.tStatus.ShowProgress();
                    foreach (AnalogueImageRecord record in this.imgStore)
                    {
                        if (record.Marked)
                        {
                            this.tStatus.Status = Language.GetText("glob.%of%", "% of %", position.ToString(), markedCount.ToString());
                            AnalogueImage image = AnalogueImage.CreateFromDatabase(this.L.SqlCon, record.LkRecordId, this.imgStore);
                            if (image != null)
                            {
                                if (image.GetLock())
                                {
                                    if (!image.IsAnalysed)
                                    {
                                        chart.Analyse(image);
                                        image.SaveToLocalDb();
                                    }
                                    image.ReleaseLock();
                                    record.Update(image);
                                }
                                image.Dispose();
                            }
                            this.tStatus.IncrementProgress();
                            position++;
                        }
                    }
                    // Keeps the completed progress bar on screen for 600 ms on the UI thread
                    // before the marked rows repaint.
                    Thread.Sleep(600);
                    this.repaintMarkedCharts();
                }
                else
                {
                    rrMessageBox.Show(Language.GetText("ta.ana.ftalist.nchrts.toa", "You have not selected any charts to analyse."));
                }
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "TachoList.Analyse");
                rrErrorBox.Show(Language.GetText("ta.ana.ftalist.error.analysing", "Error anaysing charts!"), tmSettings.ServiceProductName, exception, new int?(tmSettings.ClientID));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.tStatus.HideProgress();
                this.tStatus.Hide();
                this.setEditingChartMode(false);
            }
        }

        /// <summary>
        /// Audit is attempted only when WebServerInfo reports the server up. Otherwise its down
        /// message is shown and no chart is touched. Each marked chart is loaded, locked, passed to
        /// SetAudited, then released and its record updated. The summary message then compares
        /// auditedCount with markedCount: none, all, or a partial count.
        /// </summary>
        private void btnAudit_Click(object sender, EventArgs e)
        {
            try
            {
                this.setEditingChartMode(true);
                this.Cursor = Cursors.WaitCursor;
                int auditedCount = 0;
                int markedCount = this.imgStore.MarkedCount();
                int position = 1;
                if (markedCount > 0)
                {
                    string message;
                    DateTime time;
                    // time receives a value from CheckServerIsUp, which GetServerDownMessage then
                    // uses to build the down message.
                    if (!WebServerInfo.CheckServerIsUp(out time))
                    {
                        rrMessageBox.Show(WebServerInfo.GetServerDownMessage(time));
                    }
                    else
                    {
                        this.tStatus.Description = Language.GetText("word.auditing", "Auditing...");
                        this.tStatus.Display();
                        this.tStatus.ResetProgress(markedCount);
                        this.tStatus.ShowProgress();
                        foreach (AnalogueImageRecord record in this.imgStore)
                        {
                            if (record.Marked)
                            {
                                this.tStatus.Status = Language.GetText("glob.%of%", "% of %", position.ToString(), markedCount.ToString());
                                AnalogueImage image = AnalogueImage.CreateFromDatabase(this.L.SqlCon, record.LkRecordId, this.imgStore);
                                if (image != null)
                                {
                                    if (image.GetLock())
                                    {
                                        // Only a successful SetAudited is saved and counted in
                                        // auditedCount. A failed one is released without saving.
                                        if (image.SetAudited(out message))
                                        {
                                            image.SaveToLocalDb();
                                            auditedCount++;
                                        }
                                        image.ReleaseLock();
                                        record.Update(image);
                                    }
                                    image.Dispose();
                                }
                                this.tStatus.IncrementProgress();
                                position++;
                            }
                        }
                        // Same 600 ms pause as in btnAnalyse_Click, with the finished progress bar
                        // showing.
                        Thread.Sleep(600);
                        this.repaintMarkedCharts();
                        // For example, 3 audited of 5 marked
                        // gives the "% of %" message with 3 and 5.
                        if (auditedCount == 0)
                        {
                            message = Language.GetText("ta.ana.ftalist.nchrt.aud", "None of the charts you selected were successfully audited!");
                        }
                        else if (auditedCount == markedCount)
                        {
                            message = Language.GetText("ta.ana.ftalist.allchrt.aud", "All the charts you selected were successfully audited");
                        }
                        else
                        {
                            message = Language.GetText("ta.ana.ftalist.nchrt.aud.suc1", "You have successfully audited % of the % charts you selected", auditedCount.ToString(), markedCount.ToString());
                        }
                        rrMessageBox.Show(message);
                    }
                }
                else
                {
                    rrMessageBox.Show(Language.GetText("ta.ana.ftalist.nchrt.toaud", "You have not selected any charts to audit."));
                }
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "TachoList.Audit");
                rrErrorBox.Show(Language.GetText("ta.ana.ftalist.erraud", "Error auditing charts!"), tmSettings.ServiceProductName, exception, new int?(tmSettings.ClientID));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.tStatus.HideProgress();
                this.tStatus.Hide();
                this.setEditingChartMode(false);
            }
        }

        private void btnCentreField_Click(object sender, EventArgs e)
        {
            this.batchCentreFieldEntry();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Imports user-chosen image files as new charts, then jumps to the last page. loadedCount
        /// rises only after loadChartFromFile returns. A failing file therefore jumps to the catch
        /// block, keeps the files already saved, and skips the reload. If exactly one file loaded
        /// and ShowSingleScan is on, the last record is opened in ChartAnalyseForm; otherwise a
        /// count message is shown.
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                OpenFileDialog dialog = new OpenFileDialog();
                int loadedCount = 0;
                string text = Language.GetText("ta.ana.ftlist.chart.files", "chart image files");
                // The filter offers .tiff, .tif and .jpg, while loadChartFromFile passes the
                // format "tiff" for every file.
                text = text + " (*.tiff;*.tif;*.jpg)|*.tiff;*.tif;*.jpg";
                dialog.Filter = text;
                dialog.FilterIndex = 0;
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    foreach (string fileName in dialog.FileNames)
                    {
                        this.loadChartFromFile(fileName);
                        loadedCount++;
                    }
                    if (loadedCount > 0)
                    {
                        this.reloadChartListEnd();
                        if (tmSettings.ScannerSource.ShowSingleScan && (loadedCount == 1))
                        {
                            // Read after reloadChartListEnd has moved the store to the last page,
                            // so this is the last record on that page.
                            AnalogueImageRecord last = this.imgStore.GetLast();
                            if (last != null)
                            {
                                AnalogueImage image = AnalogueImage.CreateFromDatabase(this.L.SqlCon, last.LkRecordId, last.ImageStore);
                                ChartAnalyseForm.LoadForm(this.L, image, base.MdiParent);
                            }
                        }
                        else
                        {
                            rrMessageBox.Show(Language.GetText("ta.ana.ftlist.loaded", "Loaded % chart images from file!", new string[] { loadedCount.ToString() }));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "frmTachoList.LoadFile");
                rrErrorBox.Show(Language.GetText("ta.ana.ftlist.errload", "There was an error loading the file(s): %", new string[] { exception.Message }), Language.GetText("ta.ana.ftlist.loadfile", "Load File"), exception, new int?(tmSettings.ClientID));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Every child of panList is cast to TachoChartControl, so panList must hold nothing but
        /// row controls or this loop throws. Only the rows on the current page are changed.
        /// </summary>
        private void btnMarkAll_Click(object sender, EventArgs e)
        {
            foreach (TachoChartControl control in this.panList.Controls)
            {
                control.Marked = true;
            }
        }

        /// <summary>
        /// The page size is re-read from the text box on every navigation, so a size typed without
        /// pressing Enter is applied by any pager button.
        /// </summary>
        private void btnPageFirst_Click(object sender, EventArgs e)
        {
            this.reloadChartList(1, this.getPageLimit());
        }

        /// <summary>
        /// With zero pages the click does nothing, so page 0 is never requested here.
        /// </summary>
        private void btnPageLast_Click(object sender, EventArgs e)
        {
            if (this.imgStore.TotalPages > 0)
            {
                this.reloadChartList(this.imgStore.TotalPages, this.getPageLimit());
            }
        }

        /// <summary>
        /// The page number is not range-checked here. displayListStatus disables Next on the last
        /// page and Previous on the first, which keeps clicks within 1..TotalPages.
        /// </summary>
        private void btnPageNext_Click(object sender, EventArgs e)
        {
            this.reloadChartList(this.imgStore.PageCurrent + 1, this.getPageLimit());
        }

        private void btnPagePrev_Click(object sender, EventArgs e)
        {
            this.reloadChartList(this.imgStore.PageCurrent - 1, this.getPageLimit());
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.reloadChartList(this.imgStore.PageCurrent, this.getPageLimit());
        }

        /// <summary>
        /// Checks that a USB scanner is present and, if none is selected, shows the options dialog
        /// and checks again. It logs the chosen API and scanner, then hands off to the matching
        /// scan routine. The TwainDotNet path only starts scanning, and saving happens later in
        /// scanner_ScanningComplete. The ScanTachosImageMan path scans and saves in one call. Any
        /// other API value does nothing. The finally block writes the end log lines on every path,
        /// including the early returns.
        /// </summary>
        private void btnScanner_Click(object sender, EventArgs e)
        {
            try
            {
                TwainLog.Log();
                TwainLog.Log("Scan Charts start");
                if (!ScannerUtility.UsbScannerFound())
                {
                    TwainLog.Log("no usb scanners detected");
                    // The overlay is left up with its OK button enabled so the user can dismiss
                    // the message.
                    this.tStatus.Description = "No Scanners Detected, Please ensure your USB Scanner is connected & switched on";
                    this.tStatus.Display();
                    this.tStatus.EnableOkButton();
                    return;
                }
                if (!tmSettings.ScannerSource.IsScannerSelected)
                {
                    this.loadScanOptions();
                    // Checked again because the options dialog can close without a scanner being
                    // chosen; in that case the scan is abandoned.
                    if (!tmSettings.ScannerSource.IsScannerSelected)
                    {
                        TwainLog.Log("no scanner selected");
                        return;
                    }
                }
                string str = "API     : ";
                ScannerAPIOptions scannerAPI = tmSettings.ScannerSource.ScannerAPI;
                TwainLog.Log(str + scannerAPI.ToString());
                TwainLog.Log("Scanner : " + tmSettings.ScannerSource.ScannerName);
                scannerAPI = tmSettings.ScannerSource.ScannerAPI;
                switch (scannerAPI)
                {
                    case ScannerAPIOptions.TwainDotNet:
                        this.ScanTachosTwainDotNet();
                        return;

                    case ScannerAPIOptions.ImageMan:
                        this.ScanTachosImageMan();
                        return;
                }
            }
            finally
            {
                TwainLog.Log("Scan Charts end");
                TwainLog.Log();
            }
        }

        private void btnScanOptions_Click(object sender, EventArgs e)
        {
            this.loadScanOptions();
        }

        private void btnUnMarkAll_Click(object sender, EventArgs e)
        {
            foreach (TachoChartControl control in this.panList.Controls)
            {
                control.Marked = false;
            }
        }

        /// <summary>
        /// Enter applies the typed page size while keeping the current page number.
        /// </summary>
        private void chartsPerPageText_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))
            {
                this.reloadChartList(this.imgStore.PageCurrent, this.getPageLimit());
            }
        }

        /// <summary>
        /// Reloads only when an earlier request was deferred during an edit; otherwise it does
        /// nothing.
        /// </summary>
        public void CheckRefreshRequired()
        {
            if (this.needRefresh)
            {
                this.RefreshChartListRequest();
            }
        }

        private bool canRefreshChartList()
        {
            return !this.editingCharts;
        }

        /// <summary>
        /// Called from OnLoad. When Windows is not adjusting for daylight saving, it shows a
        /// warning and logs the standard zone name.
        /// </summary>
        private void CheckTimeZone()
        {
            if (!tmFunctions.IsTimeZoneDaylightSavingsOn())
            {
                rrMessageBox.Show(Language.GetText("chart.wintz.notdaylight", "Your current windows time zone is not currently set to adjust for daylight saving.") + "\r\n\r\n" + Language.GetText("chart.wintz.notdaylight.pleaseadjust", "Please adjust your date and time settings to ensure % can interpret chart times corectly.", new string[] { tmSettings.ServiceProductName }));
                tmMessage.LogInfo("Windows TimeZone is not set to adjust for daylight saving", "standard-timezone=" + TimeZone.CurrentTimeZone.StandardName, "", "TachoList.OnLoad()");
            }
        }

        /// <summary>
        /// Rows that fit in the panel at 25 px each. For example, the designer's 201 px panel gives
        /// 201 / 25 = 8. A panel 49 px or shorter gives 1 or 0, which falls back to
        /// DefaultPageLimit.
        /// </summary>
        private int calcChartLimit()
        {
            int num = this.panList.Height / this.TachoControlHeight;
            if (num <= 1)
            {
                num = AnalogueImageStore.DefaultPageLimit;
            }
            return num;
        }

        /// <summary>
        /// Example: page 3, PageLimit 8, TotalCharts 20 gives last = 24, first = 17, and last
        /// clamped to 20, so the label reads "Showing 17 - 20 of 20". With no charts both bounds
        /// stay 0. Writing PageLimit back into the text box replaces any rejected entry with the
        /// size actually in use.
        /// </summary>
        private void displayListStatus()
        {
            this.pageCountLabel.Text = Language.GetText("page%of%", "Page % of %", new string[] { this.imgStore.PageCurrent.ToString(), this.imgStore.TotalPages.ToString() });
            int firstShown = 0;
            int lastShown = 0;
            if (this.imgStore.TotalCharts > 0)
            {
                lastShown = this.imgStore.PageCurrent * this.imgStore.PageLimit;
                firstShown = (lastShown - this.imgStore.PageLimit) + 1;
                lastShown = Math.Min(this.imgStore.TotalCharts, lastShown);
            }
            this.chartCountLabel.Text = Language.GetText("showing%-%of%", "Showing % - % of %", new string[] { firstShown.ToString(), lastShown.ToString(), this.imgStore.TotalCharts.ToString() });
            this.chartsPerPageText.Text = this.imgStore.PageLimit.ToString();
            this.pageFirstButton.Enabled = this.imgStore.PageCurrent > 1;
            this.pagePreviousButton.Enabled = this.imgStore.PageCurrent > 1;
            this.pageNextButton.Enabled = this.imgStore.PageCurrent < this.imgStore.TotalPages;
            this.pageLastButton.Enabled = this.imgStore.PageCurrent < this.imgStore.TotalPages;
        }

        /// <summary>
        /// Shows the selected scanner's name with a green Certified or red Not Certified tag, or
        /// "Not set" with no tag.
        /// </summary>
        private void displayScannerSource()
        {
            if (tmSettings.ScannerSource.IsScannerSelected)
            {
                this.scannerLabel.Text = tmSettings.ScannerSource.ScannerName;
                if (tmSettings.ScannerSource.Certified)
                {
                    this.scanCertifiedLabel.Text = Language.GetText("ta.ana.ftalist.cert", "(Certified)") + " ";
                    this.scanCertifiedLabel.ForeColor = Color.Green;
                }
                else
                {
                    this.scanCertifiedLabel.Text = Language.GetText("ta.ana.ftalist.ncert", "(Not Certified)") + " ";
                    this.scanCertifiedLabel.ForeColor = Color.Red;
                }
            }
            else
            {
                this.scannerLabel.Text = Language.GetText("ta.ana.ftalist.nset", "Not set");
                this.scanCertifiedLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Draws the column titles by hand onto panListHeader. It fills the area grey inside a
        /// steel blue border, then for each column draws a left divider and its title, clipped to
        /// the column width less 3 px of padding. Widths from the left are six 25 px flag columns,
        /// then chart date 85, driver 200, vehicle 70, distance 70, start and end place 85 each,
        /// analysis 70 and scanned time 132. The scanned-by title then gets a 250 px layout box.
        /// The header box takes its width from panList, not from the header panel.
        /// </summary>
        private void DrawHeader(Graphics g)
        {
            Pen p = Pens.SteelBlue;
            Brush brush = Brushes.Black;
            RectangleF layoutRectangle = new RectangleF();
            int height = this.panListHeader.Height;
            int x = 0;
            int y = 0;
            int bottom = y + height;
            int headerWidth = this.panList.Width - 1;
            int textPadding = 3;
            int right = x + headerWidth;
            // Vertical centring example: if "TEST" measures 13 px in the form font and the header
            // is 24 px tall, textTop is (24 - 13) / 2 = 5.
            int textHeight = (int) g.MeasureString("TEST", this.Font).Height;
            int textTop = ((height - textHeight) / 2) + y;
            // The grey fill brush is created on each paint, while the pen and the text brush are
            // shared system objects.
            Brush brush2 = new SolidBrush(colourGrey);
            g.FillRectangle(brush2, x, y, headerWidth, height);
            g.DrawLine(p, x, y, x + headerWidth, y);
            g.DrawLine(p, x, bottom, x + headerWidth, bottom);
            g.DrawLine(p, x + headerWidth, y, x + headerWidth, bottom);
            g.DrawLine(p, x, y, x, bottom);
            x++;
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (25 - textPadding), (float) height);
            g.DrawString(this.headerMark, this.Font, brush, layoutRectangle);
            x += 0x19;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (25 - textPadding), (float) height);
            g.DrawString(this.headerAnalysed, this.Font, brush, layoutRectangle);
            x += 0x19;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (25 - textPadding), (float) height);
            g.DrawString(this.headerCenter, this.Font, brush, layoutRectangle);
            x += 0x19;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (25 - textPadding), (float) height);
            g.DrawString(this.headerAudited, this.Font, brush, layoutRectangle);
            x += 0x19;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (25 - textPadding), (float) height);
            g.DrawString(this.headerSubmitted, this.Font, brush, layoutRectangle);
            x += 0x19;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (25 - textPadding), (float) height);
            g.DrawString(this.headerGotBack, this.Font, brush, layoutRectangle);
            x += 0x19;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (0x55 - textPadding), (float) height);
            g.DrawString(this.headerTachoDate, this.Font, brush, layoutRectangle);
            x += 0x55;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (200 - textPadding), (float) height);
            g.DrawString(this.headerDriver, this.Font, brush, layoutRectangle);
            x += 200;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (70 - textPadding), (float) height);
            g.DrawString(this.headerVehicle, this.Font, brush, layoutRectangle);
            x += 70;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (70 - textPadding), (float) height);
            g.DrawString(this.headerDistance, this.Font, brush, layoutRectangle);
            x += 70;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (0x55 - textPadding), (float) height);
            g.DrawString(this.headerStartPlace, this.Font, brush, layoutRectangle);
            x += 0x55;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (0x55 - textPadding), (float) height);
            g.DrawString(this.headerEndPlace, this.Font, brush, layoutRectangle);
            x += 0x55;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, 70f, (float) height);
            g.DrawString(this.headerAnaylsisMethod, this.Font, brush, layoutRectangle);
            x += 70;
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, (float) (0x84 - textPadding), (float) height);
            g.DrawString(this.headerScanTime, this.Font, brush, layoutRectangle);
            x += 0x84;
            g.DrawLine(p, x, y, x, bottom);
            layoutRectangle = new RectangleF((float) (x + textPadding), (float) textTop, 250f, (float) height);
            g.DrawString(this.headerScannedUser, this.Font, brush, layoutRectangle);
            x += 70;
            // Paints a 20 by 25 px block in the form's back colour just right of the header box's
            // right edge.
            g.FillRectangle(new SolidBrush(this.BackColor), right + 1, y, 20, 0x19);
        }

        /// <summary>
        /// Returns reqw clamped to the room left between x and maxw, never below 0. For example,
        /// reqw 85, x 700, maxw 736 gives 36, and x 740 gives 0.
        /// </summary>
        private int getHeaderTextWidth(int reqw, int x, int maxw)
        {
            int num = maxw - x;
            num = (num < 0) ? 0 : num;
            return ((num > reqw) ? reqw : num);
        }

        /// <summary>
        /// Text that won't parse falls back to DefaultPageLimit, while a parsed value of 0 or less
        /// keeps the store's current PageLimit. For example, "abc" gives the default and "-5" keeps
        /// the current size. imgStore must already exist whenever the text parses to 0 or less.
        /// </summary>
        private int getPageLimit()
        {
            int num = 0;
            try
            {
                num = int.Parse(this.chartsPerPageText.Text);
            }
            catch
            {
                num = AnalogueImageStore.DefaultPageLimit;
            }
            if (num <= 0)
            {
                return this.imgStore.PageLimit;
            }
            return num;
        }

        /// <summary>
        /// Matches the literal English item text. Any other text, including an unrecognised saved
        /// flag, selects All.
        /// </summary>
        private AnalogueImageStoreFilter getChartFilter()
        {
            if (this.filterComboBox.Text == "My Scanned Charts")
            {
                return AnalogueImageStoreFilter.ScannedByUser;
            }
            return AnalogueImageStoreFilter.All;
        }

        /// <summary>
        /// Subscribed only while a scan batch is being saved. Each saved image advances the bar
        /// that was reset to the batch's TachoCount.
        /// </summary>
        private void Images_ImageSaved(object sender, EventArgs e)
        {
            this.tStatus.IncrementProgress();
        }

        /// <summary>
        /// Rebuilds the rows from the records the store now holds. It does not call RefreshStore or
        /// update the pager labels.
        /// </summary>
        private void imgStore_ImageRecordDeleted(object sender, EventArgs e)
        {
            this.loadTachoControls();
        }

        /// <summary>
        /// The overlay belongs to the form's own Controls, not panList, so the
        /// panList.Controls.Clear in loadTachoControls never removes it.
        /// </summary>
        private void InitialiseTachoStatus()
        {
            this.tStatus = new TachoStatusControl();
            this.tStatus.Name = "TachoStatus";
            this.tStatus.Visible = false;
            this.tStatus.Stop += new EventHandler(this.tStatus_Stop);
            base.Controls.Add(this.tStatus);
        }

        /// <summary>
        /// Resets the driver INI via resetTwainSettings, then creates and loads the scanner for the
        /// configured name. If the loaded source has the same name but a different driver version
        /// or TWAIN protocol, those values are written back to the scanner source. A different
        /// source name only logs a warning, and scanning continues with whatever source loaded.
        /// DoEvents lets each status text paint. The caller owns the returned scanner and disposes
        /// it with using.
        /// </summary>
        private ScannerImageMan InitialiseScannerImageMan()
        {
            this.tStatus.Status = Language.GetText("ta.ana.ftalist.sinit", "Initialising scanner...");
            Application.DoEvents();
            this.resetTwainSettings();
            ScannerImageMan man = new ScannerImageMan(this, this.L.SqlCon, tmSettings.ScannerSource.ScannerName);
            man.ScannerProgressEvent += new ScannerProgress(this.scan_ScannerProgressEvent);
            man.LoadScanner();
            if (tmSettings.ScannerSource.ScannerName == man.CurrentSourceName)
            {
                if ((tmSettings.ScannerSource.DriverVersion != man.CurrentSourceVersion) || (tmSettings.ScannerSource.TwainProtocol != man.CurrentTwainProtocol))
                {
                    tmSettings.ScannerSource.UpdateScannerSource(this.L.SqlCon, tmSettings.ScannerSource.ScannerName, tmSettings.ScannerSource.ShowSingleScan, tmSettings.ScannerSource.ThresholdOffset, man.CurrentSourceVersion, man.CurrentTwainProtocol);
                }
            }
            if (tmSettings.ScannerSource.ScannerName != man.CurrentSourceName)
            {
                tmMessage.LogWarning("Requested scanner is not selected!", "Selected scanner: " + tmSettings.ScannerSource.ScannerName + " but the TWAIN control has loaded scanner: " + man.CurrentSourceName, "InitialiseScanner", "ChartListForm.Scan.InitialiseScanner");
            }
            this.tStatus.Status = Language.GetText("tacho.driver.frmcrdreader.ready", "Ready");
            Application.DoEvents();
            return man;
        }

        /// <summary>
        /// Follows the same sequence as InitialiseScannerImageMan, but keeps the scanner in
        /// scanTwainDotNet and closes any previous one first. It also subscribes ScanningComplete,
        /// where the scanned images are saved.
        /// </summary>
        private void InitialiseScannerTwainDotNet()
        {
            this.tStatus.Status = Language.GetText("ta.ana.ftalist.sinit", "Initialising scanner...");
            Application.DoEvents();
            if (this.scanTwainDotNet != null)
            {
                this.scanTwainDotNet.Close();
            }
            this.resetTwainSettings();
            this.scanTwainDotNet = new ScannerTwainDotNet(this, this.L.SqlCon, tmSettings.ScannerSource.ScannerName);
            this.scanTwainDotNet.ScanningComplete += new EventHandler(this.scanner_ScanningComplete);
            this.scanTwainDotNet.ScannerProgressEvent += new ScannerProgress(this.scan_ScannerProgressEvent);
            this.scanTwainDotNet.LoadScanner();
            if (tmSettings.ScannerSource.ScannerName == this.scanTwainDotNet.CurrentSourceName)
            {
                if ((tmSettings.ScannerSource.DriverVersion != this.scanTwainDotNet.CurrentSourceVersion) || (tmSettings.ScannerSource.TwainProtocol != this.scanTwainDotNet.CurrentTwainProtocol))
                {
                    tmSettings.ScannerSource.UpdateScannerSource(this.L.SqlCon, tmSettings.ScannerSource.ScannerName, tmSettings.ScannerSource.ShowSingleScan, tmSettings.ScannerSource.ThresholdOffset, this.scanTwainDotNet.CurrentSourceVersion, this.scanTwainDotNet.CurrentTwainProtocol);
                }
            }
            if (tmSettings.ScannerSource.ScannerName != this.scanTwainDotNet.CurrentSourceName)
            {
                tmMessage.LogWarning("Requested scanner is not selected!", "Selected scanner: " + tmSettings.ScannerSource.ScannerName + " but the TWAIN control has loaded scanner: " + this.scanTwainDotNet.CurrentSourceName, "InitialiseScanner", "ChartListForm.Scan.InitialiseScanner");
            }
            this.tStatus.Status = Language.GetText("tacho.driver.frmcrdreader.ready", "Ready");
            Application.DoEvents();
        }

        /// <summary>
        /// Reads the file's bytes and passes them to AnalogueImage.CreateFromScanner as a "tiff"
        /// from data source File, then saves that image to the local database. The list is not
        /// reloaded here; callers do that once after the whole batch.
        /// </summary>
        private void loadChartFromFile(string filename)
        {
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, (int) stream.Length);
            stream.Close();
            AnalogueImage.CreateFromScanner(this.L.SqlCon, false, buffer, "tiff", ClientSettings.AppVersion.ToString(), TachoDataSources.File, "file").SaveToLocalDb();
        }

        /// <summary>
        /// The order matters: the store must exist before the rows are built from it and before
        /// displayListStatus reads its counts.
        /// </summary>
        private void loadChartList()
        {
            this.loadImageStore();
            this.loadTachoControls();
            this.displayListStatus();
        }

        /// <summary>
        /// Only the first call builds the store. The user's saved filter is put into the combo
        /// before the store is created, so getChartFilter reads it. Setting SelectedText can raise
        /// TextChanged, but filterComboBox_TextChanged ignores it while imgStore is still null, so
        /// no reload or flag save happens here. The store starts on page 1 with a page size from
        /// calcChartLimit.
        /// </summary>
        private void loadImageStore()
        {
            if (this.imgStore == null)
            {
                string flag = new VelvoVex.Flags(this.L).GetFlag(ClientSettings.UserName, "chart_list_filter");
                if (!string.IsNullOrEmpty(flag))
                {
                    this.filterComboBox.SelectedText = flag;
                }
                else
                {
                    this.filterComboBox.SelectedText = "All";
                }
                this.imgStore = new AnalogueImageStore(this.L.SqlCon, 1, this.calcChartLimit(), this.getChartFilter());
                this.imgStore.ImageRecordDeleted += new EventHandler(this.imgStore_ImageRecordDeleted);
            }
        }

        /// <summary>
        /// Shows the scanner options dialog and then refreshes the scanner labels. Errors are
        /// logged and shown, not rethrown, so callers such as btnScanner_Click carry on and
        /// re-check the selection.
        /// </summary>
        private void loadScanOptions()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ScanerOptionsForm.ShowScanerOptionsForm(this.L.SqlCon, this.vuDeviceListener);
                this.displayScannerSource();
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "TachoList.LoadScanOptions");
                rrErrorBox.Show(Language.GetText("ta.ana.ftalist.esso", "Error setting scanner options."), Language.GetText("ta.ana.ftalist.sot", "Scanner options"), exception, new int?(tmSettings.ClientID));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces every row with one TachoChartControl per record, stacked from y 0 at 25 px
        /// each, full panel width and anchored to stretch. Even indexes are white and odd ones
        /// azure; for example, the third record (index 2) sits at y 50 in white. Each row's
        /// VisibleChanged restacks the visible rows and updates the pager.
        /// </summary>
        private void loadTachoControls()
        {
            this.panList.Controls.Clear();
            int x = 0;
            int y = 0;
            int width = this.panList.Width;
            int tachoControlHeight = this.TachoControlHeight;
            int rowIndex = 0;
            foreach (AnalogueImageRecord record in this.imgStore)
            {
                TachoChartControl control = new TachoChartControl(this.L, record) {
                    Location = new Point(x, y),
                    Size = new System.Drawing.Size(width, tachoControlHeight),
                    Name = "TachoControl-" + record.LkRecordId.ToString()
                };
                if ((rowIndex % 2) == 0)
                {
                    control.BackColor = Color.White;
                }
                else
                {
                    control.BackColor = Color.Azure;
                }
                control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                control.VisibleChanged += new EventHandler(this.tc_VisibleChanged);
                this.panList.Controls.Add(control);
                y += tachoControlHeight;
                rowIndex++;
            }
        }

        /// <summary>
        /// Runs only with the Debug setting on. It loads each dropped path whose text ends in
        /// "tiff" (a case-sensitive match, so ".tif" and ".TIFF" are passed over), then jumps to
        /// the last page. The reload runs even when no path matched.
        /// </summary>
        private void panList_DragDrop(object sender, DragEventArgs e)
        {
            if (!tmSettings.Debug)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                {
                    Console.WriteLine();
                    Console.WriteLine("ITEM DROPPED");
                    string[] data = (string[]) e.Data.GetData(DataFormats.FileDrop);
                    foreach (string str in data)
                    {
                        Console.WriteLine(str);
                        if (str.EndsWith("tiff"))
                        {
                            this.loadChartFromFile(str);
                        }
                    }
                    this.reloadChartListEnd();
                    Console.WriteLine();
                }
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "frmTachoList.DropFile");
                rrErrorBox.Show(Language.GetText("ta.ana.ftlist.errload", "There was an error loading the file(s): %", new string[] { exception.Message }), Language.GetText("ta.ana.ftlist.loadfile", "Load File"), exception, new int?(tmSettings.ClientID));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Offers the drop only in debug mode and only when at least one path ends in "tiff";
        /// otherwise Effect is left unchanged.
        /// </summary>
        private void panList_DragEnter(object sender, DragEventArgs e)
        {
            if (tmSettings.Debug && e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                bool hasTiff = false;
                string[] data = (string[]) e.Data.GetData(DataFormats.FileDrop);
                foreach (string str in data)
                {
                    if (str.EndsWith("tiff"))
                    {
                        hasTiff = true;
                    }
                }
                if (hasTiff)
                {
                    e.Effect = DragDropEffects.All;
                }
            }
        }

        private void panList_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The header is redrawn in full on every paint of its panel.
        /// </summary>
        private void panListHeader_Paint(object sender, PaintEventArgs e)
        {
            this.DrawHeader(e.Graphics);
        }

        /// <summary>
        /// Re-queries the current page with the store's own PageLimit, so any unapplied text in the
        /// page-size box is ignored.
        /// </summary>
        private void reloadChartList()
        {
            this.reloadChartList(this.imgStore.PageCurrent, this.imgStore.PageLimit);
        }

        /// <summary>
        /// Holds the form's monitor during the re-query and rebuild. A limit below 1 keeps the
        /// current PageLimit. RefreshStore runs first because displayListStatus and
        /// loadTachoControls both read the refreshed store.
        /// </summary>
        private void reloadChartList(int page, int limit)
        {
            lock (this)
            {
                if (limit < 1)
                {
                    limit = this.imgStore.PageLimit;
                }
                this.imgStore.RefreshStore(page, limit, this.getChartFilter());
                this.displayListStatus();
                this.loadTachoControls();
            }
        }

        /// <summary>
        /// Requests page int.MaxValue. Every caller runs this right after adding charts and then
        /// reads imgStore.GetLast() when one chart was added.
        /// </summary>
        private void reloadChartListEnd()
        {
            this.reloadChartList(0x7fffffff, this.imgStore.PageLimit);
        }

        private void repaintMarkedCharts()
        {
            foreach (TachoChartControl control in this.panList.Controls)
            {
                if (control.Marked)
                {
                    control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Restacks only the visible rows from the current scroll offset. AutoScrollPosition.Y is
        /// zero or negative once scrolled, so rows above the view get negative y. For example,
        /// scrolled 50 px with three visible rows, they land at -50, -25 and 0. Hidden rows keep
        /// their old location.
        /// </summary>
        private void repositionTachoControls()
        {
            int x = 0;
            int y = this.panList.AutoScrollPosition.Y;
            foreach (Control control in this.panList.Controls)
            {
                if (control.Visible)
                {
                    control.Location = new Point(x, y);
                    y += control.Height;
                }
            }
        }

        /// <summary>
        /// While a batch action or scan has edit mode on, this only sets needRefresh.
        /// setEditingChartMode(false) or CheckRefreshRequired later acts on it. Exceptions are
        /// written to the console and the log, never shown to the user.
        /// </summary>
        public void RefreshChartListRequest()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (this.canRefreshChartList())
                {
                    this.reloadChartList();
                    this.needRefresh = false;
                }
                else
                {
                    this.needRefresh = true;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("EXCEPTION : ChartListForm.RefreshChartListRequest()");
                Console.WriteLine(exception.Message);
                tmMessage.LogError(exception, "ChartListForm.RefreshChartListRequest()");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// For scanner names starting with one particular prefix, overwrites that driver's INI file
        /// (when it exists) with a single empty line before each scanner load. Errors are written
        /// to the console only, so scanner setup continues.
        /// </summary>
        private void resetTwainSettings()
        {
            try
            {
                if (tmSettings.ScannerSource.ScannerName.StartsWith("Panasonic"))
                {
                    string path = @"C:\Windows\twain_32\Panass32\PANA_S1025.INI";
                    if (File.Exists(path))
                    {
                        StreamWriter writer = new StreamWriter(path, false);
                        writer.WriteLine("");
                        writer.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Error @ resetTwainSettings()");
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Scans and saves in one call. The VU device listener is paused from before scanner setup
        /// until the finally block. If Images is null, the method returns 0 early, but the finally
        /// block still runs. The overlay is hidden only when Scan returned true. The reload and the
        /// single-chart open run after the finally block, with edit mode already off, so their
        /// exceptions are not caught here.
        /// </summary>
        private int ScanTachosImageMan()
        {
            int savedCount = 0;
            // Stays false if an exception comes before or inside Scan, which leaves the overlay on
            // screen.
            bool scanned = false;
            try
            {
                this.setEditingChartMode(true);
                this.Cursor = Cursors.WaitCursor;
                this.tStatus.Description = Language.GetText("ta.ana.ftalist.scning", "Scanning...");
                this.tStatus.Display();
                this.vuDeviceListener.Pause();
                using (ScannerImageMan man = this.InitialiseScannerImageMan())
                {
                    this.tStatus.Status = "";
                    man.Clear();
                    scanned = man.Scan();
                    if (man.Images == null)
                    {
                        return 0;
                    }
                    // Subscribed before SaveImageCollection so each saved image ticks the progress
                    // bar, and removed before the collection is disposed.
                    man.Images.ImageSaved += new EventHandler(this.Images_ImageSaved);
                    if (man.ImageCount > 0)
                    {
                        this.tStatus.ShowProgress();
                        this.tStatus.ResetProgress(man.Images.TachoCount);
                        savedCount = man.Images.SaveImageCollection(this.L);
                        Thread.Sleep(600);
                        this.tStatus.HideProgress();
                        // Example: 1 saved gives "Complete - Scanned 1 chart" and 3 saved gives
                        // "Complete - Scanned 3 charts".
                        this.tStatus.Status = Language.GetText("ta.ana.ftalist.scn.comp", "Complete - Scanned %", new string[] { savedCount.ToString() });
                        this.tStatus.Status = this.tStatus.Status + " ";
                        if (savedCount == 1)
                        {
                            this.tStatus.Status = this.tStatus.Status + Language.GetText("word.chart", "chart");
                        }
                        else
                        {
                            this.tStatus.Status = this.tStatus.Status + Language.GetText("word.charts", "charts");
                        }
                    }
                    else
                    {
                        this.tStatus.EnableOkButton();
                    }
                    man.Images.ImageSaved -= new EventHandler(this.Images_ImageSaved);
                    man.Images.Dispose();
                    man.Close();
                }
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "TachoList.ScanTachos");
                rrErrorBox.Show(Language.GetText("ta.ana.frmtlist.scn.err", "Error scanning!"), tmSettings.ServiceProductName, exception, new int?(tmSettings.ClientID));
            }
            finally
            {
                if (scanned)
                {
                    this.tStatus.Hide();
                }
                this.setEditingChartMode(false);
                this.vuDeviceListener.Resume();
                this.Cursor = Cursors.Default;
            }
            if (savedCount > 0)
            {
                this.reloadChartListEnd();
                if (tmSettings.ScannerSource.ShowSingleScan && (savedCount == 1))
                {
                    AnalogueImageRecord last = this.imgStore.GetLast();
                    if (last != null)
                    {
                        AnalogueImage image = AnalogueImage.CreateFromDatabase(this.L.SqlCon, last.LkRecordId, last.ImageStore);
                        ChartAnalyseForm.LoadForm(this.L, image, base.ParentForm);
                    }
                }
            }
            return savedCount;
        }

        /// <summary>
        /// Only starts scanning and returns Scan's result; the images are saved later in
        /// scanner_ScanningComplete. If Scan returns false, the scanner is closed and the overlay
        /// is left with its OK button. The finally block turns edit mode off and resumes the
        /// listener as soon as this returns, so scanner_ScanningComplete sets both again for the
        /// save. Errors are logged to both logs, shown, and returned as false.
        /// </summary>
        private bool ScanTachosTwainDotNet()
        {
            try
            {
                this.setEditingChartMode(true);
                this.Cursor = Cursors.WaitCursor;
                this.tStatus.Description = Language.GetText("ta.ana.ftalist.scning", "Scanning...");
                this.tStatus.Display();
                this.vuDeviceListener.Pause();
                this.InitialiseScannerTwainDotNet();
                this.tStatus.Status = "";
                this.scanTwainDotNet.Clear();
                bool scanned = this.scanTwainDotNet.Scan();
                if (!scanned)
                {
                    this.tStatus.EnableOkButton();
                    Application.DoEvents();
                    this.scanTwainDotNet.Close();
                }
                return scanned;
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "TachoList.ScanTachos");
                TwainLog.Log("EXCEPTION");
                TwainLog.Log(exception.Message);
                rrErrorBox.Show(Language.GetText("ta.ana.frmtlist.scn.err", "Error scanning!"), tmSettings.ServiceProductName, exception, new int?(tmSettings.ClientID));
                return false;
            }
            finally
            {
                this.setEditingChartMode(false);
                this.vuDeviceListener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows each message from the scanner and calls DoEvents so the new text paints before
        /// scanning carries on.
        /// </summary>
        private void scan_ScannerProgressEvent(string message)
        {
            this.tStatus.Status = message;
            Application.DoEvents();
        }

        /// <summary>
        /// Saves the images in scanTwainDotNet and reports the count. It then disposes the images,
        /// closes and clears the scanner, jumps to the last page, and opens the single chart when
        /// ShowSingleScan applies. It re-enters edit mode and pauses the listener itself because
        /// ScanTachosTwainDotNet has already restored both. There is no catch: an exception leaves
        /// the handler after the finally block hides the overlay.
        /// </summary>
        private void scanner_ScanningComplete(object sender, EventArgs e)
        {
            int savedCount = 0;
            try
            {
                this.setEditingChartMode(true);
                this.Cursor = Cursors.WaitCursor;
                this.vuDeviceListener.Pause();
                this.scanTwainDotNet.Images.ImageSaved += new EventHandler(this.Images_ImageSaved);
                if (this.scanTwainDotNet.ImageCount > 0)
                {
                    this.tStatus.ShowProgress();
                    this.tStatus.ResetProgress(this.scanTwainDotNet.Images.TachoCount);
                    savedCount = this.scanTwainDotNet.Images.SaveImageCollection(this.L);
                    Thread.Sleep(600);
                    this.tStatus.HideProgress();
                    this.tStatus.Status = Language.GetText("ta.ana.ftalist.scn.comp", "Complete - Scanned %", new string[] { savedCount.ToString() });
                    this.tStatus.Status = this.tStatus.Status + " ";
                    if (savedCount == 1)
                    {
                        this.tStatus.Status = this.tStatus.Status + Language.GetText("word.chart", "chart");
                    }
                    else
                    {
                        this.tStatus.Status = this.tStatus.Status + Language.GetText("word.charts", "charts");
                    }
                }
                else
                {
                    this.tStatus.EnableOkButton();
                }
                this.scanTwainDotNet.Images.ImageSaved -= new EventHandler(this.Images_ImageSaved);
                this.scanTwainDotNet.Images.Dispose();
                this.scanTwainDotNet.Close();
                // Cleared so that Dispose and the next InitialiseScannerTwainDotNet skip closing a
                // scanner that is already closed.
                this.scanTwainDotNet = null;
                if (savedCount > 0)
                {
                    this.reloadChartListEnd();
                    if (tmSettings.ScannerSource.ShowSingleScan && (savedCount == 1))
                    {
                        AnalogueImageRecord last = this.imgStore.GetLast();
                        if (last != null)
                        {
                            AnalogueImage image = AnalogueImage.CreateFromDatabase(this.L.SqlCon, last.LkRecordId, last.ImageStore);
                            ChartAnalyseForm.LoadForm(this.L, image, base.ParentForm);
                        }
                    }
                }
            }
            finally
            {
                this.tStatus.Hide();
                this.setEditingChartMode(false);
                this.Cursor = Cursors.Default;
                this.vuDeviceListener.Resume();
            }
        }

        /// <summary>
        /// Turning edit mode off runs any deferred refresh, while turning it on never refreshes.
        /// editingCharts is cleared first, so the RefreshChartListRequest called here passes
        /// canRefreshChartList and reloads.
        /// </summary>
        private void setEditingChartMode(bool editing)
        {
            this.editingCharts = editing;
            if (!editing && this.needRefresh)
            {
                this.RefreshChartListRequest();
            }
        }

        private void SetToolTips()
        {
            this.scanButton.ToolTipText = Language.GetText("tt.sc", "Scan charts");
            this.scanOptionsButton.ToolTipText = Language.GetText("tt.sts", "Set the scanner");
            this.markButton.ToolTipText = Language.GetText("tt.matc", "Mark all the charts");
            this.unMarkButton.ToolTipText = Language.GetText("tt.uatc", "Unmark all the charts");
            this.refreshButton.ToolTipText = Language.GetText("tt.rtcl", "Refresh the chart list");
            this.analyseButton.ToolTipText = Language.GetText("tt.aatmc", "Automatically analyse the marked charts");
        }

        /// <summary>
        /// Fires for each row whose visibility changes, so the rows close up and the labels refresh
        /// each time.
        /// </summary>
        private void tc_VisibleChanged(object sender, EventArgs e)
        {
            this.repositionTachoControls();
            this.displayListStatus();
        }

        private void tStatus_Stop(object sender, EventArgs e)
        {
        }

        private void frmTachoList_Closing(object sender, CancelEventArgs e)
        {
        }

        private void frmTachoList_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the designer's English texts. lblInfo gets the double-click hint on one line
        /// and the abbreviation legend on the next, with ServiceProductName filling the legend's %.
        /// </summary>
        private void frmTachoList_setLanguageText()
        {
            this.Text = Language.GetText("ta.ana.ftalist.scnchrtlst", "Scanned Chart List");
            this.scanOptionsButton.Text = Language.GetText("ta.ana.ftalist.scn.opt", "Scan Options");
            this.scanButton.Text = Language.GetText("btn.glob.scan", "Scan");
            this.btnClose.Text = Language.GetText("btn.glob.close", "Close");
            this.markButton.Text = Language.GetText("btn.glob.mrkall", "Mark All");
            this.refreshButton.Text = Language.GetText("btn.glob.refresh", "Refresh");
            this.analyseButton.Text = Language.GetText("btn.glob.analyse", "Analyse");
            this.unMarkButton.Text = Language.GetText("btn.glob.unmrkall", "Unmark All");
            this.centreFieldButton.Text = Language.GetText("ta.ana.ftalist.cenfld", "Centre Field");
            this.auditButton.Text = Language.GetText("btn.glob.audit", "Audit");
            this.loadFileButton.Text = Language.GetText("btn.glob.lfile", "Load File");
            this.lblInfo.Text = Language.GetText("ta.ana.frmtlist.dctoacc", "Double click to open a chart");
            this.lblInfo.Text = this.lblInfo.Text + Environment.NewLine;
            this.lblInfo.Text = this.lblInfo.Text + Language.GetText("ta.ana.frmtlist.abbr", "MK = Marked, AN = Analysed, CP = Centre field populated, AU = Audited, ST = Send to %, GB = Got back", new string[] { tmSettings.ServiceProductName });
        }

        /// <summary>
        /// Invoke runs RefreshChartListRequest on the thread that owns the form and blocks until it
        /// finishes, so the controls are only touched from that thread, whichever thread raised
        /// SyncFinished.
        /// </summary>
        private void syncState_SyncFinished(object sender, EventArgs e)
        {
            base.Invoke(new RefreshChartListDelegate(this.RefreshChartListRequest));
        }

        /// <summary>
        /// Closes a TWAIN scanner that is still held, for example after a scan that never
        /// completed, before the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.scanTwainDotNet != null)
                {
                    this.scanTwainDotNet.Close();
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. panList is added first, which puts it at the front of the z-order, so
        /// its Fill docking takes the space left by the top-docked title, three toolstrips and
        /// header and the bottom-docked footer. The texts set here are replaced afterwards by
        /// frmTachoList_setLanguageText and SetToolTips. loadFileButton starts hidden and is shown
        /// only in debug mode. filterComboBox.TextChanged is wired here, before any store exists.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartListForm));
            this.panList = new Panel();
            this.btnClose = new Button();
            this.lblInfo = new Label();
            this.panFooter = new Panel();
            this.lblTitle = new Label();
            this.toolStrip1 = new ToolStrip();
            this.scanButton = new ToolStripButton();
            this.scanOptionsButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.scannerHeader = new ToolStripLabel();
            this.scannerLabel = new ToolStripTextBox();
            this.scanCertifiedLabel = new ToolStripLabel();
            this.toolStrip2 = new ToolStrip();
            this.markButton = new ToolStripButton();
            this.unMarkButton = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.analyseButton = new ToolStripButton();
            this.centreFieldButton = new ToolStripButton();
            this.auditButton = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.loadFileButton = new ToolStripButton();
            this.toolStrip3 = new ToolStrip();
            this.pageFirstButton = new ToolStripButton();
            this.pagePreviousButton = new ToolStripButton();
            this.pageCountLabel = new ToolStripLabel();
            this.pageNextButton = new ToolStripButton();
            this.pageLastButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.chartsPerPageText = new ToolStripTextBox();
            this.refreshButton = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.chartCountLabel = new ToolStripLabel();
            this.toolStripLabel1 = new ToolStripLabel();
            this.filterComboBox = new ToolStripComboBox();
            this.panListHeader = new Panel();
            this.panFooter.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            base.SuspendLayout();
            this.panList.AutoScroll = true;
            this.panList.BackColor = Color.Gray;
            this.panList.BorderStyle = BorderStyle.FixedSingle;
            this.panList.Dock = DockStyle.Fill;
            this.panList.Location = new System.Drawing.Point(0, 0x8b);
            this.panList.Name = "panList";
            this.panList.Size = new System.Drawing.Size(0x2e0, 0xc9);
            this.panList.TabIndex = 0;
            this.panList.DragDrop += new DragEventHandler(this.panList_DragDrop);
            this.panList.DragEnter += new DragEventHandler(this.panList_DragEnter);
            this.panList.Paint += new PaintEventHandler(this.panList_Paint);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.ForeColor = SystemColors.WindowText;
            this.btnClose.Location = new System.Drawing.Point(640, 0x10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0x58, 0x17);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.lblInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblInfo.Location = new System.Drawing.Point(8, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0x270, 0x20);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.Text = "MK = Marked, AN = Analysed, AU = Audited, ST = Send to Zenvavia, GB = Got back";
            this.panFooter.Controls.Add(this.lblInfo);
            this.panFooter.Controls.Add(this.btnClose);
            this.panFooter.Dock = DockStyle.Bottom;
            this.panFooter.Location = new System.Drawing.Point(0, 0x154);
            this.panFooter.Name = "panFooter";
            this.panFooter.Size = new System.Drawing.Size(0x2e0, 0x30);
            this.panFooter.TabIndex = 0x11;
            this.lblTitle.BackColor = Color.White;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0x2e0, 40);
            this.lblTitle.TabIndex = 0x14;
            this.lblTitle.Text = "Chart Scanner & Analyser";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.scanButton, this.scanOptionsButton, this.toolStripSeparator2, this.scannerHeader, this.scannerLabel, this.scanCertifiedLabel });
            this.toolStrip1.Location = new System.Drawing.Point(0, 40);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(0x2e0, 0x19);
            this.toolStrip1.TabIndex = 0x15;
            this.toolStrip1.Text = "toolStrip1";
            this.scanButton.Image = Resources.printer_add;
            this.scanButton.ImageTransparentColor = Color.Magenta;
            this.scanButton.Name = "scanButton";
            this.scanButton.Size = new System.Drawing.Size(0x59, 0x16);
            this.scanButton.Text = "Scan Charts";
            this.scanButton.Click += new EventHandler(this.btnScanner_Click);
            this.scanOptionsButton.Image = Resources.bullet_wrench;
            this.scanOptionsButton.ImageTransparentColor = Color.Magenta;
            this.scanOptionsButton.Name = "scanOptionsButton";
            this.scanOptionsButton.Size = new System.Drawing.Size(0x61, 0x16);
            this.scanOptionsButton.Text = "Scan Options";
            this.scanOptionsButton.Click += new EventHandler(this.btnScanOptions_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 0x19);
            this.scannerHeader.Name = "scannerHeader";
            this.scannerHeader.Size = new System.Drawing.Size(0x34, 0x16);
            this.scannerHeader.Text = "Scanner:";
            this.scannerLabel.AutoSize = false;
            this.scannerLabel.Name = "scannerLabel";
            this.scannerLabel.ReadOnly = true;
            this.scannerLabel.Size = new System.Drawing.Size(300, 0x19);
            this.scanCertifiedLabel.Name = "scanCertifiedLabel";
            this.scanCertifiedLabel.Size = new System.Drawing.Size(0x34, 0x16);
            this.scanCertifiedLabel.Text = "Certified";
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.markButton, this.unMarkButton, this.toolStripSeparator5, this.analyseButton, this.centreFieldButton, this.auditButton, this.toolStripSeparator4, this.loadFileButton });
            this.toolStrip2.Location = new System.Drawing.Point(0, 0x41);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(0x2e0, 0x19);
            this.toolStrip2.TabIndex = 0x16;
            this.toolStrip2.Text = "toolStrip2";
            this.markButton.Image = Resources.star_24;
            this.markButton.ImageTransparentColor = Color.Magenta;
            this.markButton.Name = "markButton";
            this.markButton.Size = new System.Drawing.Size(0x47, 0x16);
            this.markButton.Text = "Mark All";
            this.markButton.Click += new EventHandler(this.btnMarkAll_Click);
            this.unMarkButton.Image = Resources.star_off_48;
            this.unMarkButton.ImageTransparentColor = Color.Magenta;
            this.unMarkButton.Name = "unMarkButton";
            this.unMarkButton.Size = new System.Drawing.Size(0x56, 0x16);
            this.unMarkButton.Text = "Unmark All";
            this.unMarkButton.Click += new EventHandler(this.btnUnMarkAll_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 0x19);
            this.analyseButton.Image = Resources.zoom_24;
            this.analyseButton.ImageTransparentColor = Color.Magenta;
            this.analyseButton.Name = "analyseButton";
            this.analyseButton.Size = new System.Drawing.Size(0x44, 0x16);
            this.analyseButton.Text = "Analyse";
            this.analyseButton.Click += new EventHandler(this.btnAnalyse_Click);
            this.centreFieldButton.Image = Resources.pencil_add;
            this.centreFieldButton.ImageTransparentColor = Color.Magenta;
            this.centreFieldButton.Name = "centreFieldButton";
            this.centreFieldButton.Size = new System.Drawing.Size(90, 0x16);
            this.centreFieldButton.Text = "Centre Field";
            this.centreFieldButton.Click += new EventHandler(this.btnCentreField_Click);
            this.auditButton.Image = Resources.check_mark_24;
            this.auditButton.ImageTransparentColor = Color.Magenta;
            this.auditButton.Name = "auditButton";
            this.auditButton.Size = new System.Drawing.Size(0x38, 0x16);
            this.auditButton.Text = "Audit";
            this.auditButton.Click += new EventHandler(this.btnAudit_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 0x19);
            this.loadFileButton.Image = (Image) resources.GetObject("loadFileButton.Image");
            this.loadFileButton.ImageTransparentColor = Color.Magenta;
            this.loadFileButton.Name = "loadFileButton";
            this.loadFileButton.Size = new System.Drawing.Size(0x47, 0x16);
            this.loadFileButton.Text = "LoadFile";
            this.loadFileButton.Visible = false;
            this.loadFileButton.Click += new EventHandler(this.btnLoadFile_Click);
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.pageFirstButton, this.pagePreviousButton, this.pageCountLabel, this.pageNextButton, this.pageLastButton, this.toolStripSeparator1, this.toolStripLabel3, this.chartsPerPageText, this.refreshButton, this.toolStripSeparator3, this.chartCountLabel, this.toolStripLabel1, this.filterComboBox });
            this.toolStrip3.Location = new System.Drawing.Point(0, 90);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(0x2e0, 0x19);
            this.toolStrip3.TabIndex = 0x17;
            this.toolStrip3.Text = "toolStrip3";
            this.pageFirstButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pageFirstButton.Image = Resources.resultset_first;
            this.pageFirstButton.ImageTransparentColor = Color.Magenta;
            this.pageFirstButton.Name = "pageFirstButton";
            this.pageFirstButton.Size = new System.Drawing.Size(0x17, 0x16);
            this.pageFirstButton.Text = "toolStripButton3";
            this.pageFirstButton.ToolTipText = "First Page";
            this.pageFirstButton.Click += new EventHandler(this.btnPageFirst_Click);
            this.pagePreviousButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pagePreviousButton.Image = Resources.resultset_previous;
            this.pagePreviousButton.ImageTransparentColor = Color.Magenta;
            this.pagePreviousButton.Name = "pagePreviousButton";
            this.pagePreviousButton.Size = new System.Drawing.Size(0x17, 0x16);
            this.pagePreviousButton.Text = "toolStripButton4";
            this.pagePreviousButton.ToolTipText = "Previous Page";
            this.pagePreviousButton.Click += new EventHandler(this.btnPagePrev_Click);
            this.pageCountLabel.Name = "pageCountLabel";
            this.pageCountLabel.Size = new System.Drawing.Size(0x41, 0x16);
            this.pageCountLabel.Text = "Page 0 of 0";
            this.pageNextButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pageNextButton.Image = Resources.resultset_next;
            this.pageNextButton.ImageTransparentColor = Color.Magenta;
            this.pageNextButton.Name = "pageNextButton";
            this.pageNextButton.Size = new System.Drawing.Size(0x17, 0x16);
            this.pageNextButton.Text = "toolStripButton11";
            this.pageNextButton.ToolTipText = "Next Page";
            this.pageNextButton.Click += new EventHandler(this.btnPageNext_Click);
            this.pageLastButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pageLastButton.Image = Resources.resultset_last;
            this.pageLastButton.ImageTransparentColor = Color.Magenta;
            this.pageLastButton.Name = "pageLastButton";
            this.pageLastButton.Size = new System.Drawing.Size(0x17, 0x16);
            this.pageLastButton.Text = "toolStripButton12";
            this.pageLastButton.ToolTipText = "Last Page";
            this.pageLastButton.Click += new EventHandler(this.btnPageLast_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 0x19);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(0x48, 0x16);
            this.toolStripLabel3.Text = "Charts/Page";
            this.chartsPerPageText.Name = "chartsPerPageText";
            this.chartsPerPageText.Size = new System.Drawing.Size(100, 0x19);
            this.chartsPerPageText.KeyDown += new KeyEventHandler(this.chartsPerPageText_KeyDown);
            this.refreshButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.refreshButton.Image = Resources.arrow_rotate_clockwise;
            this.refreshButton.ImageTransparentColor = Color.Magenta;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(0x17, 0x16);
            this.refreshButton.Text = "toolStripButton13";
            this.refreshButton.ToolTipText = "Refresh";
            this.refreshButton.Click += new EventHandler(this.btnRefresh_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 0x19);
            this.chartCountLabel.Alignment = ToolStripItemAlignment.Right;
            this.chartCountLabel.Name = "chartCountLabel";
            this.chartCountLabel.Size = new System.Drawing.Size(0x66, 0x16);
            this.chartCountLabel.Text = "Showing 0 - 0 of 0";
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0x24, 0x16);
            this.toolStripLabel1.Text = "Filter:";
            this.filterComboBox.Items.AddRange(new string[] { "All", "My Scanned Charts" });
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.Size = new System.Drawing.Size(0x79, 0x19);
            this.filterComboBox.TextChanged += new EventHandler(this.filterComboBox_TextChanged);
            this.panListHeader.Dock = DockStyle.Top;
            this.panListHeader.Location = new System.Drawing.Point(0, 0x73);
            this.panListHeader.Name = "panListHeader";
            this.panListHeader.Size = new System.Drawing.Size(0x2e0, 0x18);
            this.panListHeader.TabIndex = 0x18;
            this.panListHeader.Paint += new PaintEventHandler(this.panListHeader_Paint);
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            base.ClientSize = new System.Drawing.Size(0x2e0, 0x184);
            base.Controls.Add(this.panList);
            base.Controls.Add(this.panListHeader);
            base.Controls.Add(this.toolStrip3);
            base.Controls.Add(this.toolStrip2);
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.panFooter);
            base.Controls.Add(this.lblTitle);
            base.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "ChartListForm";
            this.Text = "Scanned Chart List";
            base.Closing += new CancelEventHandler(this.frmTachoList_Closing);
            base.Resize += new EventHandler(this.frmTachoList_Resize);
            this.panFooter.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Removes the SyncFinished subscription added in the constructor, after the base class has
        /// raised Closing. A failure is logged and does not stop the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            try
            {
                this.syncState.SyncFinished -= new EventHandler(this.syncState_SyncFinished);
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "frmTachoList.OnCloseDisposeImageList");
            }
        }

        /// <summary>
        /// The time-zone warning appears once the form loads, before the user starts entering chart
        /// dates.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.CheckTimeZone();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        /// <summary>
        /// Ignored until loadImageStore has built the store. After that, each text change reloads
        /// the current page with the new filter and saves the text as the user's flag, which
        /// loadImageStore restores next time.
        /// </summary>
        private void filterComboBox_TextChanged(object sender, EventArgs e)
        {
            if (this.imgStore != null)
            {
                this.reloadChartList(this.imgStore.PageCurrent, this.getPageLimit());
                new VelvoVex.Flags(this.L).SaveFlag(ClientSettings.UserName, "chart_list_filter", this.filterComboBox.Text);
            }
        }

        /// <summary>
        /// Header fill colour used by DrawHeader.
        /// </summary>
        private static Color colourGrey = Color.FromArgb(0xdd, 0xdd, 0xdd);
        /// <summary>
        /// Status and progress overlay shared by the batch actions and the scan routines; built in
        /// InitialiseTachoStatus.
        /// </summary>
        private TachoStatusControl tStatus;
        private int TachoControlHeight;
        /// <summary>
        /// Localised column titles, set in the constructor and drawn by DrawHeader.
        /// </summary>
        public string headerMark;
        public string headerAnalysed;
        public string headerCenter;
        public string headerAudited;
        public string headerSubmitted;
        public string headerScanTime;
        public string headerGotBack;
        public string headerTachoDate;
        public string headerDriver;
        public string headerVehicle;
        public string headerDistance;
        public string headerStartPlace;
        public string headerEndPlace;
        public string headerAnaylsisMethod;
        public string headerScannedUser;
        /// <summary>
        /// Created on first use by loadImageStore and null before that. filterComboBox_TextChanged
        /// checks for null; most other members assume it exists.
        /// </summary>
        private AnalogueImageStore imgStore;
        private Zenvavia.VUTools.VUDeviceListener vuDeviceListener;
        /// <summary>
        /// Set by InitialiseScannerTwainDotNet and cleared at the end of scanner_ScanningComplete;
        /// Dispose closes it if it is still set.
        /// </summary>
        private ScannerTwainDotNet scanTwainDotNet;
        /// <summary>
        /// Set when a refresh arrives during edit mode; cleared by the next successful
        /// RefreshChartListRequest.
        /// </summary>
        private bool needRefresh;
        /// <summary>
        /// True while a batch action or scan is running; read through canRefreshChartList.
        /// </summary>
        private bool editingCharts;
        private Panel panList;
        private Button btnClose;
        private Label lblInfo;
        private Panel panFooter;
        private Label lblTitle;
        private ToolStrip toolStrip1;
        private ToolStripButton scanButton;
        private ToolStripButton scanOptionsButton;
        private ToolStripTextBox scannerLabel;
        private ToolStripLabel scannerHeader;
        private ToolStrip toolStrip2;
        private ToolStripButton markButton;
        private ToolStripButton unMarkButton;
        private ToolStripButton analyseButton;
        private ToolStripButton centreFieldButton;
        private ToolStripButton auditButton;
        private ToolStripButton loadFileButton;
        private ToolStrip toolStrip3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton pageFirstButton;
        private ToolStripButton pagePreviousButton;
        private ToolStripLabel pageCountLabel;
        private ToolStripButton pageNextButton;
        private ToolStripButton pageLastButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton refreshButton;
        private ToolStripTextBox chartsPerPageText;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel chartCountLabel;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator4;
        private Panel panListHeader;
        private ToolStripLabel scanCertifiedLabel;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox filterComboBox;
        private Container components;
        /// <summary>
        /// Signature used with Invoke in syncState_SyncFinished.
        /// </summary>
        private delegate void RefreshChartListDelegate();
    }
}
