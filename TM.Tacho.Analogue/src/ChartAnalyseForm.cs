/*
 * Hosts one analogue tachograph chart image at a time in an MDI child window. The user can link a
 * driver, vehicle, date, places and odometer readings to the scanned disc. From there they can run
 * the automatic analyser, spin the disc so its times line up, add events by pointing at the disc,
 * audit, delete, save, or step to the neighbouring chart. All state hangs off anImg:
 * attachAnalogueImage fills the controls, takes the lock and subscribes to the image's event list,
 * and detachAnalogueImage undoes that before another image is attached. Before analysing, auditing
 * or any close check, SaveDetailsToObject copies the control values back into the image, so the
 * image reflects what is on screen. Spin mode is signalled only by the visibility of the Apply
 * button. While it is on, Ok, audit, closing, navigation and adding activities are all held back.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls;
using TM.Objects;
using TM.Objects.Tacho;
using static TM.Server.ws;
using VelvoVex.Controls.LookupCtrl;
using DTI.ImageMan.Twain;

using TM.Settings;


namespace TM.Tacho.Analogue
{
    /// <summary>
    /// The chart analysis form.
    /// </summary>
    public partial class ChartAnalyseForm : Form
    {
        // Initialise the different pen styles that are used on the chart analysing form.
        private static System.Drawing.Pen penActWork;
        private static System.Drawing.Pen penActRest;
        private static System.Drawing.Pen penActDrive;
        private static System.Drawing.Pen penActAvailable;
        private VelvoVex.Linkage L; // the SQL connection information (username etc...).
        private TM.Objects.Tacho.AnalogueImage anImg;    // The analogue image being analysed.
        /// <summary>
        /// Set only by the Cancel button, so that canClose lets the form close without the save
        /// prompt after Undo has already discarded the changes.
        /// </summary>
        private bool cancelled = false;
        private bool frontPage = true; // true while the front page of the chart is displayed.
        /// <summary>
        /// Reloaded each time a chart is attached through navigation. ddbDriver_ValueChanged reads
        /// DriverSiteAsPlace from it, and its EventState becomes the default state of events added
        /// from the disc's context menu.
        /// </summary>
        private TM.Objects.Tacho.AnalyserSettings analyserSettings;
        private const int ChartZoomTo = 80; // the magnification level for the chart disc.
        private const int zoomScale = 10; // the zoom step used by the zoom buttons.
        private TM.Objects.Tacho.ActivityStates defaultActivityState = TM.Objects.Tacho.ActivityStates.MANUAL; // Store the default activity state for new events.
        /// <summary>
        /// Static constructor of <see cref="ChartAnalyseForm" />, used to initialise the different coloured pens for drawing the activities on the disc.
        /// </summary>
        static ChartAnalyseForm()
        {
            // Setup the different coloured pens to be used when drawing the activities.
            int width = 15;
            // These pens are static, so every instance of the form shares them. They are 15 units
            // wide, which makes the activity arcs drawn over the disc in PaintChartDisc wide bands
            // rather than thin lines.
            penActWork = new Pen(TM.Settings.tmColours.ActivityWork, width);
            penActRest = new Pen(TM.Settings.tmColours.ActivityRest, width);
            penActDrive = new Pen(TM.Settings.tmColours.ActivityDrive, width);
            penActAvailable = new Pen(TM.Settings.tmColours.ActivityAvailable, width);
        }
        /// <summary>
        /// Initialise a new instance of <see cref="ChartAnalyseForm" />.
        /// </summary>
        /// <param name="link"></param>
        /// <param name="ai"></param>
        public ChartAnalyseForm(VelvoVex.Linkage link, TM.Objects.Tacho.AnalogueImage ai)
        {
            this.L = link;
            this.InitializeComponent();
            if (VelvoVex.ClientSettings.AppIcon != null)
            {
                this.Icon = VelvoVex.ClientSettings.AppIcon;
            }
            this.setLanguageText();
            // InitialiseControls must run before attachAnalogueImage, because the driver, vehicle,
            // agency and site lookups need their queries set up before LoadAnalogueDetails assigns
            // their values.
            this.InitialiseControls();
            this.attachAnalogueImage(ai);
            this.numStartOdo.ValueChanged += new System.EventHandler(this.numStartOdo_ValueChanged);
            this.numEndOdo.ValueChanged += new System.EventHandler(this.numEndOdo_ValueChanged);
            this.tabAgency.Hide();
            this.tabComment.Hide();
        }
        /// <summary>
        /// Loads the class ChartAnalyseForm.
        /// This is done in a static methos as to allow the form to be unloaded using a singleton pattern.
        /// </summary>
        /// <param name="L"></param>
        /// <param name="ai"></param>
        public static void LoadForm(VelvoVex.Linkage L, TM.Objects.Tacho.AnalogueImage ai, Form parent)
        {
            // Entry point used instead of the constructor so that only one analyser window exists
            // under the MDI parent. The wait cursor is always restored in the finally block, and a
            // failure to open is logged and shown rather than thrown.
            try
            {
                parent.Cursor = Cursors.WaitCursor;
                // Only allow one instance of the analyser to be open at a time.
                foreach (Form childForm in parent.MdiChildren)
                {
                    if (childForm is Tacho.Analogue.ChartAnalyseForm)
                    {
                        Tacho.Analogue.ChartAnalyseForm caf = (Tacho.Analogue.ChartAnalyseForm)childForm;
                        caf.WindowState = FormWindowState.Maximized;
                        caf.Select();
                        // Closing an existing analyser runs its Closing handler, and that handler
                        // may ask to save, refuse while a spin is active, or fail to save. If the
                        // old window is still visible afterwards, the close was cancelled and no
                        // new window is opened.
                        caf.Close();
                        if (caf.Visible)
                        {
                            return;
                        }
                    }
                }
                // A new form is created only once no other analyser child remains open. It takes
                // the lock on the image during construction, inside attachAnalogueImage.
                ChartAnalyseForm f = new ChartAnalyseForm(L, ai);
                f.MdiParent = parent;
                f.WindowState = FormWindowState.Maximized;
                f.Show();
            }
            catch (Exception exc)
            {
                // The error is logged under the caller's context name and then shown to the user.
                // The exception is not rethrown, so the parent form carries on.
                Server.tmMessage.LogError(exc, "TachoList.OpenTachoAnalyser");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.prob", "A problem occured loading the chart analyser."),
                                                              VelvoVex.Language.GetText("btn.glob.tacho.analyser", "Tacho Analyser"), exc, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                parent.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Perform all processes required when an analogue image is attached to the form.
        /// </summary>
        /// <param name="ai"></param>
        private void attachAnalogueImage(TM.Objects.Tacho.AnalogueImage ai)
        {
            // The order matters here. The controls are filled first, then the lock is requested,
            // and only after that do the lock message, buttons and read-only state get set,
            // because all three depend on GotLock and the image's state flags.
            this.anImg = ai;
            // Load the image details into the controls on the form.
            this.LoadAnalogueDetails();
            // Attempt to get the "lock" for this analogue image.
            this.anImg.GetLock();
            // Initialise the button controls on the form.
            // Set the message that will be displayed if the image is locked.
            this.SetLockMessage();
            // Set the buttons to be enabled/disabled, active/inactive, visible/invisible.
            this.SetButtons();
            // Read-only state comes from the image itself, with one extra rule on top: a worker
            // user is also prevented from changing the driver.
            this.SetReadOnly();
            this.SetPrevNextButtons();
            this.setAgencyDisplay();
            // These handlers repaint the activity arcs and re-check the audit button whenever the
            // user edits the event list. detachAnalogueImage removes them again before the image
            // is disposed.
            anImg.Events.EventDeleted += new EventHandler(this.EventList_EventDeleted);
            anImg.Events.EventInserted += new EventHandler(this.EventList_EventInserted);
            anImg.Events.EventUpdated += new EventHandler(this.EventList_EventUpdated);
        }
        /// <summary>
        /// Perform all operations required when an analogue image is no longer attached to the form.
        /// </summary>
        private void detachAnalogueImage()
        {
            try
            {
                // Does nothing when no image is attached. Any exception thrown while unsubscribing
                // or disposing is swallowed, so navigation can still attach the next chart.
                if (this.anImg != null)
                {
                    // Remove the events from the analogue image.
                    this.anImg.Events.EventDeleted -= new EventHandler(this.EventList_EventDeleted);
                    this.anImg.Events.EventInserted -= new EventHandler(this.EventList_EventInserted);
                    this.anImg.Events.EventUpdated -= new EventHandler(this.EventList_EventUpdated);
                    // After this the form holds no image. Callers must attach a new one before any
                    // handler that reads anImg runs.
                    this.anImg.Dispose();
                    this.anImg = null;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Loads the detail from the currently attached analogue image onto the form.
        /// </summary>
        private void LoadAnalogueDetails()
        {
            // The odometer and distance boxes are reset to zero first, so that a value left over
            // from a previously attached chart does not remain when the new chart's values are
            // assigned through Text below.
            this.numStartOdo.Value = 0;
            this.numEndOdo.Value = 0;
            this.numDistance.Value = 0;
            // The driver is assigned before the vehicle. If the driver change handler runs here
            // and picks the driver's nominated vehicle because the vehicle box is empty, the
            // image's own vehicle code assigned on the next line still takes its place.
            ddbDriver.Value = anImg.LkMemberCode;
            ddbVehicle.Value = anImg.VehicleCode;
            txtStartPlace.Text = anImg.StartPlace;
            txtEndPlace.Text = anImg.EndPlace;
            // Setting the chart date can trigger rrChartDate_ValueChanged. That handler rebuilds
            // the driver and vehicle lookups for the new date and fills in the time zone text.
            rrChartDate.Value = anImg.StartDutyDate.ToString();
            // This is assigned after the date, so the time zone stored on the image is what ends
            // up shown, even if the date handler has just written the local machine's zone name.
            txtChartTimeZone.Text = anImg.ChartTimeZone;
            // The odometer and distance boxes are set through their Text, and a change there
            // drives CalculateActualDistance through ValueChanged. The stored ActualDistance is
            // then written last, so it is what the distance box finally shows.
            numStartOdo.Text = anImg.StartOdometer.ToString();
            numEndOdo.Text = anImg.EndOdometer.ToString();
            numDistance.Text = anImg.ActualDistance.ToString();
            txtComment.Text = anImg.Comment;
            chkShowComment.Checked = anImg.CommentOnLetter;
            ddbAgency.Value = anImg.LkAgencyId;
            ddbSite.Value = anImg.AgencyLkSiteNo;
            txtScanned.Text = anImg.Scanned.ToString();
            txtAnalysed.Text = anImg.Analysed.ToString();
            txtCenterField.Text = anImg.CentreField.ToString();
            txtAudited.Text = anImg.Audited.ToString();
            txtScanner.Text = anImg.ScannerName;
            numCentreX.Text = anImg.CentrePointX.ToString();
            numCentreY.Text = anImg.CentrePointY.ToString();
            numAngle.Text = anImg.DiskAngle.ToString();
            txtAnalysisMethod.Text = anImg.GetAnalysisMethod();

            // The four user references stored on the image are turned into full names through the
            // web service, one call each, using the current session.
            TM.Server.WebService4.TGAccess_S ac = new TM.Server.WebService4.TGAccess_S();
            txtScannedBy.Text = ac.GetUserFullName(TM.Server.ws.Main.SessionId, anImg.ScannedBy);
            txtAnalysedBy.Text = ac.GetUserFullName(TM.Server.ws.Main.SessionId, anImg.AnalysedBy);
            txtCenterFieldBy.Text = ac.GetUserFullName(TM.Server.ws.Main.SessionId, anImg.CentreFieldBy);
            txtAuditedBy.Text = ac.GetUserFullName(TM.Server.ws.Main.SessionId, anImg.AuditedBy);

            // Each child list control is handed the same image object. Edits made in those lists
            // therefore change anImg directly and raise the EventInserted, EventDeleted and
            // EventUpdated notifications subscribed in attachAnalogueImage.
            tcEventList.SetAnaloguImage(anImg);
            tcVehicleList.SetAnaloguImage(anImg);
            tcInfringeList.SetAnalogueImage(anImg);

            // Always starts on the front page with the stored centre point and rotation applied.
            this.displayImage();
        }
        /// <summary>
        /// Perform any initialisation required by the form controls, set up any required data objects.
        /// </summary>
        private void InitialiseControls()
        {
            // The disc's context menu is the Add Drive, Work, Rest and Availability menu.
            // picImage_MenuPopup relabels it, or hides its items, every time it opens.
            picImage.AddContextMenu(eventMenu);
            tcEventList.SetLinkage(this.L);
            tcVehicleList.SetLinkage(this.L);
            tcInfringeList.Initialise(this.L);
            
            // Setup the VelvoVex Date box on the form.
            rrChartDate.ShowNullable = false;
            // Turns the calendar button on even though the designer left it off.
            rrChartDate.ShowButton = true;
            // Setup the drivers dropdown list on the form.
            // Pass in the SQL information to connect to the Database.
            this.initialiseDriverList();
            // Setup the vehicles dropdown list on the form.
            // Pass in the SQL information to connect to the Database.
            this.initialiseVehicleList();
            // Load the analyser settings.
            this.loadAnalsyerSettings();

            // setup the agency dropdown list
            VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails ld = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();
            // Agencies are limited to the current company. The lookup stores lk_rec_id as its
            // value and shows the agency name.
            ld.ColValueCode = "lk_rec_id";
            ld.ColDisplayCode = "agency";
            ld.SqlSELECT = "SELECT lk_rec_id, agency";
            ld.SqlFromTable = "tg_agency";
            ld.SqlWHERE = "WHERE comp_code = '" + tmCompany.CompanyCode + "' ";
            ld.sqlCon = L.SqlCon;
            ddbAgency.SetupLookup(ld);

            // Setup the sites dropdown list
            ld = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();
            ld.ColValueCode = "lk_site_no";
            ld.ColDisplayCode = "name";
            ld.SqlSELECT = "SELECT lk_site_no, name";
            ld.SqlFromTable = "site";
            ld.SqlWHERE = "WHERE comp_code = '" + tmCompany.CompanyCode + "' ";
            // With limited site access, the sites list is cut down to the sites the session may
            // see, using the IN clause that the access rights build.
            if (tmSession.AccessRights.LimitedSiteAccess)
            {
                ld.SqlWHERE += " AND lk_site_no " + tmSession.AccessRights.GetSiteAccessInStatement();
            }
            ld.sqlCon = L.SqlCon;
            ddbSite.SetupLookup(ld);
        }
        /// <summary>
        /// Get the drivers list and the drivers depot details and store them in the
        /// driver lookup box on the form.
        /// </summary>
        private void initialiseDriverList()
        {            
            // The driver list only contains members who also have a wtd_worker row, because of the
            // inner join. The lookup value is lk_mem_code and the text shown is the member's name.
            VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails ld = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();
            ld.ColValueCode = "lk_mem_code";
            ld.ColDisplayCode = "name";
            ld.SqlFromTable = "member";
            ld.SqlSELECT = "SELECT member.lk_mem_code, member.name";
            ld.SqlJOIN = " INNER JOIN wtd_worker ";
            ld.SqlJOIN += "ON member.lk_mem_code = wtd_worker.lk_mem_code ";
            ld.SqlWHERE = "WHERE member.comp_code = '" + tmCompany.CompanyCode + "' ";
            // A driver must still be employed on the chart date, or on the current date when no
            // chart date is set. A null finish date counts as still employed.
            if (rrChartDate.ValueIsEmpty)
            {
                ld.SqlWHERE += " AND (member.finish_date >= CURRENT_DATE OR member.finish_date IS NULL) ";
            }
            else
            {
                DateTime dt = Convert.ToDateTime(rrChartDate.Value);
                ld.SqlWHERE += " AND (member.finish_date >= '" + CommonFunctions.DateToString(dt) + "' OR member.finish_date IS NULL) ";
            }
            // Site and department limits apply only when the session may not chart for any worker.
            // A user with ChartAnyWorker sees every current worker in the company.
            if (tmSession.AccessRights.ChartAnyWorker == false)
            {
                if (tmSession.AccessRights.LimitedSiteAccess)
                {
                    ld.SqlWHERE += "AND lk_site_no " + tmSession.AccessRights.GetSiteAccessInStatement();
                }
                if (tmSession.AccessRights.LimitedDepartmentAccess)
                {
                    // Department filtering joins each worker's department and keeps only those
                    // whose lft and rgt values fall inside the session's DepartmentAccessLeft to
                    // DepartmentAccessRight range.
                    ld.SqlJOIN += "INNER JOIN wtd_departments ON ";
                    ld.SqlJOIN += "wtd_worker.wtd_dept = wtd_departments.lk_id";
                    ld.SqlWHERE += " AND wtd_departments.lft >= " + tmSession.AccessRights.DepartmentAccessLeft.ToString();
                    ld.SqlWHERE += " AND wtd_departments.rgt <= " + tmSession.AccessRights.DepartmentAccessRight.ToString();
                }
            }
            ld.sqlCon = L.SqlCon;
            this.ddbDriver.SetupLookup(ld);
        }        
        /// <summary>
        /// Get the vehicles list and the vehicle depots and store them in the
        /// lookup box on the form.
        /// </summary>
        private void initialiseVehicleList()
        {
            VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails ld = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();
            ld.ColValueCode = "veh_code";
            ld.ColDisplayCode = "reg_no";
            ld.SqlSELECT = "SELECT veh_code, reg_no";
            ld.SqlFromTable = "tg_vehicle";            
            ld.SqlWHERE = "WHERE comp_code = '" + tmCompany.CompanyCode + "' ";
            // With no chart date, the list holds only vehicles with media code 'a' that have not
            // left. With a date, vehicles with code 'd' are also listed if their digital
            // conversion date is on or after the chart date.
            if (rrChartDate.ValueIsEmpty)
            {
                ld.SqlWHERE += "AND tacho_media = 'a' ";
                ld.SqlWHERE += " AND (tg_vehicle.date_left >= CURRENT_DATE OR tg_vehicle.date_left IS NULL) ";
            }
            else
            {
                DateTime dt = Convert.ToDateTime(rrChartDate.Value);
                ld.SqlWHERE += " AND (tg_vehicle.date_left >= '" + CommonFunctions.DateToString(dt) + "' OR tg_vehicle.date_left IS NULL) ";
                ld.SqlWHERE += " AND (tacho_media = 'a' OR (tacho_media = 'd' AND tacho_digital_convert_date >='" + CommonFunctions.DateToString(dt) + "')) ";
            }
            // The site limit applies only when the session may not chart for any vehicle. Unlike
            // the driver list, there is no department filter here.
            if (!tmSession.AccessRights.ChartAnyVehicle)
            {
                if (tmSession.AccessRights.LimitedSiteAccess)
                {
                    ld.SqlWHERE += " AND lk_site_no " + tmSession.AccessRights.GetSiteAccessInStatement();
                }
            }
            ld.sqlCon = L.SqlCon;
            this.ddbVehicle.SetupLookup(ld);
        }
        /// <summary>
        /// Save changes made on the form to the analogue image that is attached to the form.
        /// </summary>
        private void SaveDetailsToObject()
        {
            // The driver's site number is looked up again from the database on every save, so it
            // follows the currently selected driver. With no driver selected, the site is cleared
            // but LkMemberCode is left unchanged.
            if (!(this.ddbDriver.ValueIsEmpty))
            {
                this.anImg.LkMemberCode = TM.Server.tmConvert.ToInt32N(ddbDriver.Value);
                this.anImg.DriverLkSiteNo = tmFunctions.GetMemberLkSiteNo(this.anImg.LkMemberCode.Value, this.L.SqlCon);
            }
            else
            {
                this.anImg.DriverLkSiteNo = null;
            }
            
            // The vehicle code is always written from the dropdown's value, whether or not a
            // vehicle is selected.
            this.anImg.VehicleCode = ddbVehicle.Value.ToString();            
            this.anImg.StartDutyDate = Server.tmConvert.ToDateTimeN(this.rrChartDate.Value);
            this.anImg.StartPlace = txtStartPlace.Text;
            this.anImg.EndPlace = txtEndPlace.Text;
            this.anImg.ChartTimeZone = txtChartTimeZone.Text;
            this.anImg.Comment = this.txtComment.Text;
            this.anImg.CommentOnLetter = chkShowComment.Checked;
            // An odometer box showing zero is not written back, so a reading already stored on the
            // image stays as it is when the box reads 0.
            if (this.numStartOdo.Value.ToString() != "0")
            {
                this.anImg.StartOdometer = (int)this.numStartOdo.Value;
            }
            if (this.numEndOdo.Value.ToString() != "0")
            {
                this.anImg.EndOdometer = (int)this.numEndOdo.Value;
            }
            this.anImg.LkAgencyId = TM.Server.tmConvert.ToInt32N(this.ddbAgency.Value);
            this.anImg.AgencyLkSiteNo = TM.Server.tmConvert.ToInt32N(this.ddbSite.Value);
            // The infringement list pushes its own pending edits into the image here. This keeps
            // the dirty check in canClose and the save in btnOk_Click covering them too.
            this.tcInfringeList.SaveInfringementChanges();
            // A non-empty start place not already in the autocomplete list is added to it, so
            // later typing in this session can suggest it. Duplicates are skipped by the Contains
            // check.
            if (txtStartPlace.Text != string.Empty)
            {
                if (!txtStartPlace.AutoCompleteCustomSource.Contains(txtStartPlace.Text))
                {
                    txtStartPlace.AutoCompleteCustomSource.Add(txtStartPlace.Text);
                }
            }
        }
        #region Event handlers
        // Event handler for the Ok button, use this to save changes, commit transactions etc...
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Without the lock the form is only a viewer, so Ok simply closes it. canClose
                // also returns true when there is no lock, so nothing is saved.
                if (!anImg.GotLock)
                {
                    this.Close();
                    return;
                }
                // A spin in progress has not been applied to the image yet, so saving is refused
                // until Apply or Cancel ends the spin.
                if (this.SpinChartActive == true)
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("t.alog.ta.applyspin", "You must finish spinning the chart before you can continue!"));
                    return;
                }

                this.SaveDetailsToObject();
                // The lock is released and the window closed only when the local save reports
                // success. Otherwise the form stays open with the user's edits intact.
                if (anImg.SaveToLocalDb())
                {
                    this.anImg.ReleaseLock();
                    this.Close();
                }                           
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "TachoAnalyseForm.Ok");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("tcho.anlg.okerr", "A problem occurred attempting to save the chart"),
                    TM.Settings.tmSettings.ServiceProductName, exc, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        // Event Handler for the cancel button, clicking this should rollback, and close.
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Discard all changes from the current image.
            this.cancelled = true;
            // Undo discards the unsaved changes on the image before its lock is released. The
            // cancelled flag set just above lets the following Close skip the save prompt.
            this.anImg.Undo();
            this.anImg.ReleaseLock();
            this.Close();

        }
        /// <summary>
        /// Recalculate the distance.
        /// </summary>
        private void CalculateActualDistance()
        {
            // Distance is end minus start, floored at zero. For example, a start of 1000 and an
            // end of 1250 give 250, while an end of 900 against a start of 1000 gives 0 rather
            // than a negative distance.
            int actual = 0;
            try
            {
                // Calculate the distance.
                int start = (int)numStartOdo.Value;
                actual = ((int)numEndOdo.Value - start);
                if (actual < 0)
                {
                    actual = 0;
                }
            }
            catch (Exception) { }
            numDistance.Value = actual;
        }
        private void setEndPlace()
        {
            // Only an empty finish place is copied from the start place. Anything the user already
            // typed is kept.
            if (txtEndPlace.Text == string.Empty)
            {
                txtEndPlace.Text = txtStartPlace.Text;
            }
        }
        /// <summary>
        /// Load the chart image front into the picturebox.
        /// </summary>
        private void displayImage()
        {            
            // Resetting frontPage here keeps the rotation, axis display and page button text in
            // step with the image that is actually shown.
            frontPage = true;
            displayImage(anImg.ChartImageFront);
            SetPageButton();
        }       
        /// <summary>
        /// Load the image into the picture box.
        /// </summary>
        /// <param name="img"></param>
        private void displayImage(System.Drawing.Image img)
        {
            // The previous image and any rotation are cleared first. A null image therefore leaves
            // the picture box empty and skips the axis, rotation and refresh.
            picImage.Clear();
            picImage.Image = img;
            if (picImage.Image != null)
            {
                // Rotation is applied only when the image has a centre point, because both the
                // axis and the rotation pivot about that point. The front and back pages each have
                // their own stored spin angle.
                if (anImg.HasCentrePoint)
                {
                    System.Drawing.Point p = anImg.GetCentrePoint();
                    picImage.SetAxis(p.X, p.Y);
                    if (anImg.HasDiskAngle)
                    {
                        float degrees;
                        if (frontPage)
                        {
                            degrees = anImg.GetAngleToSpinImage();
                        }
                        else
                        {
                            degrees = anImg.GetAngleToSpinImageBack();
                        }
                        picImage.Rotate(degrees, p.X, p.Y, false);
                    }
                }
                // The centre axis is shown only on the front page, and only when a centre point
                // exists. The back page never shows it.
                if (this.frontPage && this.anImg.HasCentrePoint)
                {
                    this.picImage.ShowAxis = true;
                }
                else
                {
                    this.picImage.ShowAxis = false;
                }
                picImage.Refresh();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (picImage.Image != null)
            {
                // Zooming and centring wait until after the base load, when the form has been laid
                // out. Without an image neither step is done.
                picImage.Zoom(ChartZoomTo);
                picImage.CentreImage();
            }
        }
        /// <summary>
        /// Display the back page of the chart image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageBack_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The button toggles between the pages. Moving from front to back happens only
                // when the chart has a back image, while going back to the front is always
                // allowed.
                if (this.frontPage == true)
                {
                    if (this.anImg.GotBack)
                    {
                        this.frontPage = false;
                        this.displayImage(this.anImg.ChartImageBack);
                    }
                }
                else
                {
                    this.frontPage = true;
                    this.displayImage(this.anImg.ChartImageFront);
                }
                this.SetPageButton();
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "TachoAnalyseForm.PageBack");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("tcho.anlg.frmimgrotate.ndisppg", "Could not display the page"),
                    TM.Settings.tmSettings.ServiceProductName, exc, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Set the page button text to front or back depending on the current page being displayed.
        /// </summary>
        private void SetPageButton()
        {
            // The Flip button is shown only while the back page is displayed, because
            // btnFlip_Click acts only on the back page's rotation.
            btnPage.Enabled = anImg.GotBack;
            if (this.frontPage)
            {
                this.btnFlip.Visible = false;
                btnPage.Text = VelvoVex.Language.GetText("view-back", "View Back");
            }
            else
            {
                this.btnFlip.Visible = true;
                btnPage.Text = VelvoVex.Language.GetText("view-front", "View Front");
            }
        }
        /// <summary>
        /// Called when the analyse button is clicked, analyses the displayed chart image
        /// and loads the resulting events back onto the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnalyse_Click(object sender, System.EventArgs e)
        {
            // If the chart has already been analysed - confirm the analysation
            if (this.anImg.IsAnalysed)
            {
                // Re-analysing replaces the chart's existing analysis, so the user has to confirm
                // with Yes before anything is changed.
                if (VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("t.alog.ta.already.scanned", "This chart has already been analysed! Do you want to re-analyse this chart?"),
                    VelvoVex.Language.GetText("t.alog.alyser", "Tachograph Analyser"), VelvoVex.Controls.MessageBox.Buttons.YesNo) != VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
                {
                    return;
                }
            }
            // Otherwise continue setting cursor to wait and go for it!
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Save all details from the form to the analogue object.
                this.SaveDetailsToObject();
                // Form values are saved onto the image first, so the analyser works on the current
                // driver, date and other details. The controls are then reloaded from whatever the
                // analyser left on the image.
                AnalyseTachoChart ana = new AnalyseTachoChart(L.SqlCon);
                ana.Analyse(anImg);
                // Load the image details back into the GUI
                this.LoadAnalogueDetails();
                // No events after analysis means the analyser could not read the disc. The user is
                // told to change the analyser settings rather than shown an error.
                if (anImg.Events.Count == 0)
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(
                        VelvoVex.Language.GetText("anl.fail.msg","Unfortunately the Analyser could not read the events from this chart.") +
                        "\r\n\r\n" +
                        VelvoVex.Language.GetText("anl.fail.msg2","Try changing the Analyser settings at Tools > Chart Analyser Settings and running the analyser again - see the help for information on using the settings"),
                        VelvoVex.Language.GetText("anl.fail.msg.title", "Analyser"));
                }
            }
            catch (Exception ex)
            {
                TM.Server.tmMessage.LogError(ex, "Analyse Chart");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("t.alog.ta.nanlys.chrt", "Could not analyse the chart. Please try again. \r\n\r\nIf this problem persists contact support"), VelvoVex.Language.GetText("t.alog.ta.alys.chrt", "Analyse Chart"), 
                    ex, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                // Buttons are reset whether analysis succeeded or failed, because whether the
                // chart is analysed decides which of them can be used.
                this.SetButtons();
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Recalculate the distance when the start odometer is changed.
        /// </summary>
        private void numStartOdo_ValueChanged(object sender, EventArgs e)
        {
            CalculateActualDistance();
        }
        /// <summary>
        /// Recalculate the distance when the end odometer is changed.
        /// </summary>
        private void numEndOdo_ValueChanged(object sender, EventArgs e)
        {
            CalculateActualDistance();
        }
        /// <summary>
        /// When the value of the driver member code dropdown box changes set the driver
        /// depot text box to the depot name that corresponds to the driver.
        /// </summary>
        private void ddbDriver_ValueChanged(object sender, EventArgs e)
        {
            // Each driver change refreshes the depot text. When the settings ask for it, the depot
            // also fills whichever start or finish place is still empty, and existing places are
            // never overwritten.
            String driver = this.ddbDriver.Value.ToString();
            this.txtDriverDepot.Text = tmFunctions.GetMemberDepotName(driver, this.L);
            if (analyserSettings.DriverSiteAsPlace)
            {
                if (txtStartPlace.Text == string.Empty)
                {
                    txtStartPlace.Text = txtDriverDepot.Text;
                }
                if (txtEndPlace.Text == string.Empty)
                {
                    txtEndPlace.Text = txtDriverDepot.Text;
                }
            }
            // A nominated vehicle is proposed only while no vehicle has been chosen. It must also
            // pass the vehicle model's IsAnalogue check for the company, so that a digital vehicle
            // is never put on an analogue chart.
            if (ddbVehicle.ValueIsEmpty)
            {
                // Select the drivers nominated vehicle, only if that vehicle is an analogue vehicle.
                string nominatedVeh = tmFunctions.GetMemberPreferredVehCode(driver, this.L);
                if (!string.IsNullOrEmpty(nominatedVeh))
                {
                    if (Zenvavia.Model.Vehicle.IsAnalogue(TM.Settings.tmCompany.CompanyCode, nominatedVeh, this.L.SqlCon))
                    {
                        ddbVehicle.Value = nominatedVeh;
                    }
                }
            }
            // Agency and site visibility depends on the driver's employment type, so it is
            // re-evaluated on every driver change.
            setAgencyDisplay();
        }
        /// <summary>
        /// Check if the agency list needs to be viewable.
        /// </summary>
        private void setAgencyDisplay()
        {
            // The agency and site controls stay hidden unless a driver is selected and that
            // driver's employment type is AGNCY.
            bool showAgency = false;
            if (!ddbDriver.ValueIsEmpty)
            {
                int lkMemberCode = Convert.ToInt32(ddbDriver.Value);                
                EmploymentTypes emType = tmFunctions.GetMemberEmploymentType(lkMemberCode, L.SqlCon);
                if (emType == EmploymentTypes.AGNCY)
                {
                    showAgency = true;
                    // Agency and site are defaulted from the driver's records only when they are
                    // empty and the stored value is greater than zero. A value the user already
                    // picked is never replaced.
                    if (ddbAgency.ValueIsEmpty)
                    {
                        int agency = tmFunctions.GetMemberAgency(lkMemberCode, L.SqlCon);
                        if (agency > 0)
                        {
                            ddbAgency.Value = agency;
                        }
                    }
                    if (ddbSite.ValueIsEmpty)
                    {
                        int site = tmFunctions.GetMemberLkSiteNo(lkMemberCode, L.SqlCon);
                        if (site > 0)
                        {
                            ddbSite.Value = site;
                        }
                    }
                }
            }
            // The four controls are shown or hidden together, so a driver who is not from an
            // agency hides any agency and site already filled in. The values remain and are still
            // saved by SaveDetailsToObject.
            lblAgency.Visible = showAgency;
            ddbAgency.Visible = showAgency;
            lblSite.Visible = showAgency;
            ddbSite.Visible = showAgency;
        }
        /// <summary>
        /// Set the details on the form when the vehicle is selected.
        /// </summary>
        private void ddbVehicle_ValueChanged(object sender, EventArgs e)
        {
            // The vehicle's depot name is looked up again each time the selection changes.
            string vehCode = ddbVehicle.Value.ToString();
            txtVehicleDepot.Text = tmFunctions.GetVehicleDepotName(vehCode, L);
        }
        /// <summary>
        /// Zoom in on the chart image.
        /// </summary>
        private void btnZoomIn_Click(object sender, System.EventArgs e)
        {
            // Zoom in lowers the value passed to the picture box by zoomScale, for example from 80
            // to 70. Zoom out raises it by the same step.
            picImage.Zoom(picImage.CurrentZoom - zoomScale);
        }
        /// <summary>
        /// Zoom out of the chart image.
        /// </summary>
        private void btnZoomOut_Click(object sender, System.EventArgs e)
        {
            picImage.Zoom(picImage.CurrentZoom + zoomScale);
        }
        /// <summary>
        /// Event handler used to trap when the user enters the end place of their journey.
        /// </summary>
        private void txtEndPlace_Enter(object sender, System.EventArgs e)
        {
            // Entering the finish place pre-fills it from the start place when it is empty, then
            // selects the whole text so typing replaces it.
            setEndPlace();
            txtEndPlace.SelectAll();
        }
        /// <summary>
        /// Event handler used to trap when we delete the chart.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("t.alog.ta.delchart.q", "Are you sure you want to delete this chart?"),
                VelvoVex.Language.GetText("t.alog.ta.delchart", "Delete Tachograph Chart"), VelvoVex.Controls.MessageBox.Buttons.YesNo) != VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
            {
                return;
            }
            // Deletion is confirmed first and then refused for audited charts. A successful delete
            // closes the form, and canClose lets it close at once because IsDeleted is set.
            if (!anImg.IsAudited)
            {
                this.anImg.Delete();
                Close();
            }
            else
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("ta.alog.frmta.cdac", "Cannot delete an audited chart!"));
            }
        }
        /// <summary>
        /// Event handler used to trap when we spin the chart.
        /// </summary>
        private void btnSpinChart_Click(object sender, System.EventArgs e)
        {
            // Spinning is offered only for charts that are not audited and that are either
            // analysed or use the DIAL analysis method. The image is auto-fitted so the whole disc
            // is visible while spinning.
            if (!this.anImg.IsAudited)
            {
                if (anImg.IsAnalysed || (anImg.AnalysisMethod == AnalysisMethods.DIAL))
                {
                    picImage.AutoFit();
                    SetSpinButtons(true);
                    picImage.Invalidate();
                }
            }
        }
        /// <summary>
        /// Event handler used to trap when we audit the chart.
        /// </summary>
        private void btnAudit_Click(object sender, System.EventArgs e)
        {
            string message;
            DateTime outSetAt;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Check the Zenvavia Server is running and has been for a certain time.
                if (!Server.WebServerInfo.CheckServerIsUp(out outSetAt))
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(Server.WebServerInfo.GetServerDownMessage(outSetAt));
                    return;
                }
                // Ensure spining is finished before running audit.
                if (SpinChartActive == true)
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("t.alog.ta.finspin", "You must finish spinning the chart before you run the audit!"));
                    return;
                }
                // The details are saved onto the image before SetAudited, so the audit checks the
                // values shown on the form. The message returned by SetAudited explains a refusal.
                this.SaveDetailsToObject();
                if (this.anImg.SetAudited(out message))
                {
                    txtAudited.Text = this.anImg.Audited.ToString();
                    txtAuditedBy.Text = this.anImg.AuditedBy;
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("t.alog.ta.audit.by", "Audit completed by % %", TM.Settings.tmSession.UserFirstName, TM.Settings.tmSession.UserSurname));
                }
                else
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(new string [] { VelvoVex.Language.GetText("t.alog.ta.audit.usec", "Audit unsuccessful"), "", message });
                }
                // Once a chart is audited, SetButtons disables editing actions and SetReadOnly
                // refreshes which fields can be changed.
                this.SetButtons();
                this.SetReadOnly();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            
        }

        /// <summary>
        /// CreateNewDriver returns 0 when no driver was stored, so the driver box is only changed
        /// when a real member code comes back.
        /// </summary>
        private void btnDriverNew_Click(object sender, System.EventArgs e)
        {
            int member = CreateNewDriver();
            if (member > 0)
            {
                ddbDriver.Value = member;
            }
        }

        private void btnDriverSearch_Click(object sender, System.EventArgs e)
        {
            int member = SerachExistingDriver();
            if (member > 0)
            {
                ddbDriver.Value = member;
            }
        }

        private void btnVehicleNew_Click(object sender, System.EventArgs e)
        {
            string vehicle = CreateNewVehicle();
            // An empty string from the vehicle helpers means nothing was created or chosen, and
            // the current vehicle is left alone.
            if (vehicle != string.Empty)
            {
                ddbVehicle.Value = vehicle;
            }
        }

        private void btnVehicleSearch_Click(object sender, EventArgs e)
        {
            string vehicle = SerachExistingVehicle();
            if (vehicle != string.Empty)
            {
                ddbVehicle.Value = vehicle;
            }
        }        
        #endregion
        /// <summary>
        /// true while the chart is being spun (the spin buttons are shown).
        /// </summary>
        public bool SpinChartActive
        {
            // The Apply button's visibility is the only record of spin mode. SetSpinButtons is the
            // one place that turns it on or off.
            get
            {
                return btnSpinApply.Visible;
            }
        }
        /// <summary>
        /// Switch on/off the spin up and apply buttons, spinning the
        /// chart this sets up the events etc...
        /// </summary>
        /// <param name="active"></param>
        private void SetSpinButtons(bool active)
        {
            // Entering spin mode shows the spin controls and disables every action that would
            // save, navigate, analyse or edit events.
            btnSpinApply.Visible = active;
            btnSpinCancel.Visible = active;
            btnSpinUp.Visible = active;
            btnSpinDown.Visible = active;
            btnSpinCustom.Visible = active;
            btnOk.Enabled = !active;
            btnCancel.Enabled = !active;
            btnAudit.Enabled = !active;
            btnAnalyse.Enabled = !active;
            // Delete comes back after spinning only if the image still allows deletion.
            btnDelete.Enabled = !active && anImg.CanDelete;
            btnPage.Enabled = !active;
            btnPrevious.Enabled = !active;
            btnNext.Enabled = !active;
            mnuPrevChart.Enabled = !active;
            mnuNextChart.Enabled = !active;
            tcEventList.Enabled = !active;
            tcVehicleList.Enabled = !active;
            tcInfringeList.Enabled = !active;

            // While spinning, dragging the image is swapped for rotating it with the mouse. The
            // spin buttons change the same CurrentAngle that Apply later reads.
            picImage.AllowDragImage = !active;
            picImage.AllowMouseRotate = active;
        }
        /// <summary>
        /// Event handler for the spin up button on the analyse form.
        /// </summary>
        private void btnSpinUp_Click(object sender, EventArgs e)
        {
            if (anImg != null)
            {
                // Each click turns the disc one degree about the stored centre point. Spin Up
                // lowers the angle, for example from 30 to 29, and Spin Down raises it.
                float degrees = picImage.CurrentAngle;
                System.Drawing.Point CenterPoint = anImg.GetCentrePoint();
                degrees--;
                this.picImage.RotateRequest(degrees, CenterPoint, false);
            }
        }
        /// <summary>
        /// Event handler for the spin down button on the analyse form.
        /// </summary>
        private void btnSpinDown_Click(object sender, EventArgs e)
        {
            if (anImg != null)
            {
                float degrees = picImage.CurrentAngle;
                System.Drawing.Point CenterPoint = anImg.GetCentrePoint();
                degrees++;
                this.picImage.RotateRequest(degrees, CenterPoint, false);
            }
        }
        /// <summary>
        /// Event handler for the spin custom button on the analyse form.
        /// </summary>
        private void btnSpinCustom_Click(object sender, EventArgs e)
        {
            frmCustomSpin spin = new frmCustomSpin();
            int val = spin.SpinDegrees;
            // A SpinDegrees value of zero leaves the disc as it is. Any other value is added to
            // the current angle, for example 30 plus 15 gives 45.
            if (val != 0)
            {
                if (anImg != null)
                {
                    float degrees = picImage.CurrentAngle;
             		System.Drawing.Point CenterPoint = anImg.GetCentrePoint();
                    degrees = degrees + val;
                    this.picImage.RotateRequest(degrees, CenterPoint, false);
                }
            }
        }
        /// <summary>
        /// Event handler for the spin apply button on the analyse form.
        /// </summary>
        private void btnSpinApply_Click(object sender, EventArgs e)
        {
            try
            {
                float picRotation;
                // For charts analysed by rotation, the event times are shifted by four times the
                // change in degrees, which matches the 0.25 degrees per minute used elsewhere in
                // this form. For example, turning 2 degrees past the stored angle passes 8 to
                // AlterTimes.
                if (anImg.AnalysisMethod == AnalysisMethods.ROTATION)
                {
                    float spinChange = ((picImage.CurrentAngle - anImg.GetAngleToSpinImage()) * 4);
                    AnalyseTachoChart ana = new AnalyseTachoChart(L.SqlCon);
                    ana.AlterTimes((TM.Objects.Tacho.AnalogueImage)anImg, (int)spinChange);
                }
                // Minus 90 to be compatable with old ocline values at times
                picRotation = picImage.CurrentAngle - 90;
                // The stored disc angle is the displayed angle minus 90. For example, a displayed
                // angle of 95 is stored as 5.
                anImg.DiskAngle = (decimal)picRotation;
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "Analyse Chart - Apply Spin");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("t.alog.ta.altr.ev.tm", "Could not alter the event times"), this.Text, exc, TM.Settings.tmSettings.ClientID);
                // If shifting the events fails, Undo rolls back the image's unsaved changes so the
                // events and angle stay consistent with each other.
                this.anImg.Undo();
            }
            finally
            {
                // The event list is redrawn and spin mode is left whether Apply succeeded or
                // failed.
                this.tcEventList.ReDrawControls();
                this.SetSpinButtons(false);
                this.picImage.Invalidate();
            }
        }
        /// <summary>
        /// Event handler for the spin cancel button on the analyse form.
        /// </summary>
        private void btnSpinCancel_Click(object sender, EventArgs e)
        {
            System.Drawing.Point center;
            // Cancel puts the disc back at the angle from the stored disc angle, discarding any
            // turn the user made while spinning.
            float spinDegrees = anImg.GetAngleToSpinImage();
            center = anImg.GetCentrePoint();
            picImage.Rotate(spinDegrees, center.X, center.Y, false);
            this.SetSpinButtons(false);
            this.picImage.Invalidate();
        }
        /// <summary>
        /// If the analogue image is not locked, show a message in the middle of the screen
        /// to inform the user of this and to say who has the lock.
        /// </summary>
        private void SetLockMessage()
        {
            if (this.anImg.GotLock)
            {
                this.lblLockMessage.Visible = false;
            }
            else
            {
                // The lock message is a 400 by 60 label centred on the form. For example, a form
                // 1000 wide and 600 high places it at left 300, top 270.
                int width = 400;
                int height = 60;
                int left = (this.Width - width) / 2;
                int top = (this.Height - height) / 2;
                lblLockMessage.Text = anImg.LockMessage;
                lblLockMessage.Size = new Size(width, height);
                lblLockMessage.Location = new Point(left, top);
                lblLockMessage.Anchor = AnchorStyles.None;
                lblLockMessage.Visible = true;
            }
        }
        /// <summary>
        /// Sets the button enabled/visible/active etc on the form.
        /// </summary>
        private void SetButtons()
        {
            // Switch everything off, and then set individually below.
            btnAnalyse.Enabled = false;
            btnSpinChart.Enabled = false;
            btnAudit.Enabled = false;
            btnSubmit.Enabled = false;
            btnDelete.Enabled = false;
            btnReOrder.Enabled = false;
            // The child lists refresh their own buttons and display before the early returns
            // below, so they are updated even when this form's buttons stay off.
            this.tcEventList.SetButtons();
            this.tcEventList.SetDisplay();
            this.tcVehicleList.SetButtons();
            // Without the lock, and for charts already submitted or audited, every action button
            // set off above stays disabled.
            if (!this.anImg.GotLock)
            {
                return;
            }
            if (this.anImg.IsSubmittedFleetmaster || this.anImg.IsSubmittedZenvavia || this.anImg.IsAudited)
            {
                return;
            }

            btnAnalyse.Enabled = true;
            // Analyse and page reordering are allowed on any editable chart. Delete also needs the
            // image's CanDelete flag.
            btnDelete.Enabled = this.anImg.CanDelete;
            btnReOrder.Enabled = true;
            if (this.anImg.IsAnalysed)
            {
                btnSpinChart.Enabled = true;
                btnAudit.Enabled = true;
            }
            // DIAL charts can be spun before they are analysed, but auditing still waits for
            // analysis here. SetAuditButton applies the looser event-count rule instead.
            if (this.anImg.AnalysisMethod == AnalysisMethods.DIAL)
            {
                btnSpinChart.Enabled = true;
            }
        }
        /// <summary>
        /// Set the button status, if there are no events then the chart cannot be
        /// audited
        /// </summary>
        private void SetAuditButton()
        {
            // Runs after events are inserted or deleted. It applies the same lock, submitted and
            // audited rules as SetButtons, but re-decides only the Audit button.
            if ((!this.anImg.GotLock) || (this.anImg.IsSubmittedFleetmaster || this.anImg.IsSubmittedZenvavia || this.anImg.IsAudited))
            {
                btnAudit.Enabled = false;
            }
            else
            {
                if (this.anImg.IsAnalysed)
                {
                    btnAudit.Enabled = true;
                }
                else
                {
                    // A DIAL chart that has not been analysed can be audited once it has more than
                    // three events. For example, four events enable Audit and three do not.
                    if (this.anImg.AnalysisMethod == AnalysisMethods.DIAL && this.anImg.Events.Count > 3)
                    {
                        btnAudit.Enabled = true;
                    }
                    else
                    {
                        btnAudit.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// If the user entering the form has a read or readonly status, refrain from editing the imported
        /// chart.  Chart can only be edited by other op roles.
        /// </summary>
        private void SetReadOnly()
        {
            bool ro;
            // Every editable field follows the image's ReadOnly flag.
            ro = anImg.ReadOnly;
            ddbVehicle.ReadOnly = ro;
            rrChartDate.ReadOnly = ro;
            txtStartPlace.ReadOnly = ro; 
            txtEndPlace.ReadOnly = ro;
            numStartOdo.ReadOnly = ro;
            numEndOdo.ReadOnly = ro;
            ddbAgency.ReadOnly = ro;
            ddbSite.ReadOnly = ro;
            txtComment.ReadOnly = ro;
            chkShowComment.Enabled = !ro;
            btnVehicleSearch.Enabled = !ro;
            this.tcInfringeList.SetReadOnly(ro);
            // A worker user is always barred from changing the driver or creating new drivers and
            // vehicles, even on an editable chart. Vehicle search follows only the image's flag,
            // because it was set above.
            if (tmSession.AccessRights.IsWorker)
            {
                ro = true;
            }
            ddbDriver.ReadOnly = ro;
            btnVehicleNew.Enabled = !ro;
            btnDriverNew.Enabled = !ro;
            btnDriverSearch.Enabled = !ro;            
        }
        private int CreateNewDriver()
        {
            try
            {
                TM.Objects.rrDataObjectEmployee emp = new TM.Objects.rrDataObjectEmployee(L.SqlCon, null);
                // New drivers start with the mobile worker and EU regulations flags already
                // ticked.
                emp.DisplayNewAutoIncrement = false;
                emp.Worker.fMobileWorker.Value = true;
                emp.Worker.fUnderEuRegs.Value = true;
                TM.Admin.Forms.Worker.frmWorker addMemberForm = new TM.Admin.Forms.Worker.frmWorker(L.SqlCon, null, emp);
                addMemberForm.TopMost = true;
                addMemberForm.DisplaySutoGeneratedPin = false;
                addMemberForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                addMemberForm.ShowDialog();
                // A driver counts as created only if the record was written, left in the Update
                // state of a stored record and not rolled back. Closing the dialog any other way
                // returns 0.
                bool newDriverCreated = emp.WrittenToDb && emp.State == VelvoVex.Data.rrDataObjectState.Update && !emp.HasRolledBack;
                System.Console.WriteLine("Has created a new driver: " + newDriverCreated.ToString());
                if (newDriverCreated)
                {
                    return emp.fLkMemberCode.ToInt32();
                }
                return 0;
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "Analyse Chart - Create new driver");
                System.Console.WriteLine(exc.Message);
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("t.alog.ta.ndrv.creat", "Could not create a new driver, please try again."),
                    VelvoVex.Language.GetText("t.alog.ta.creat.drv", "Create new driver"), exc, TM.Settings.tmSettings.ClientID);
                return 0;
            }
            finally
            {
                VelvoVex.CommonFunctions.SetCursorToDefault();
            }
        }
        /// <summary>
        /// Search for an existing driver and return the member number.
        /// </summary>
        /// <returns></returns>
        private int SerachExistingDriver()
        {
            int driver = 0;
            try
            {
                // The worker selection dialog reports the chosen member through its out parameter,
                // and that value is 0 when nothing was picked.
                new TM.Admin.Forms.Worker.frmSelectWorker(this.L.SqlCon, true, out driver);
                return driver;
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "Analyse Chart - Search for driver");
                System.Console.WriteLine(exc.Message);
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("tacho.analog.frmbtchntry.noserch.drv", "Could not search for a driver, please try again."),
                    VelvoVex.Language.GetText("tacho.analog.frmbtchntry.noserch.drv.t", "Search for driver"), exc, TM.Settings.tmSettings.ClientID);
                return 0;
            }
            finally
            {
                VelvoVex.CommonFunctions.SetCursorToDefault();
            }
        }
        /// <summary>
        /// Run code to create a new vehicle.
        /// </summary>
        /// <returns></returns>
        private string CreateNewVehicle()
        {
            try
            {
                TM.Objects.rrDataObjectVehicle v = new TM.Objects.rrDataObjectVehicle(this.L.SqlCon, null);
                v.DisplayNewAutoIncrement = false;
                Form newVehicleForm = new TM.Admin.Forms.Vehicle.frmVehicle(this.L.SqlCon, null, v);
                newVehicleForm.TopMost = true;
                newVehicleForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                newVehicleForm.ShowDialog();
                bool newVehicleCreated = v.WrittenToDb && v.State == VelvoVex.Data.rrDataObjectState.Update && !v.HasRolledBack;
                System.Console.WriteLine("Has created a new vehicle: " + newVehicleCreated.ToString());
                if (newVehicleCreated)
                {
                    return v.fVehicleCode.ToString();
                }
                return "";
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "Analyse Chart - Create new vehicle");
                System.Console.WriteLine(exc.Message);
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("tacho.analog.frmbtchntry.ncreat.veh", "Could not create a new vehicle, please try again."),
                    VelvoVex.Language.GetText("tacho.analog.frmbtchntry.ncreat.v.t", "Create new vehicle"), exc, TM.Settings.tmSettings.ClientID);
                return string.Empty;
            }
            finally
            {
                VelvoVex.CommonFunctions.SetCursorToDefault();
            }
        }
        /// <summary>
        /// Serach for an existing vehicle and pass back the vehicle code.
        /// </summary>
        /// <returns></returns>
        private string SerachExistingVehicle()
        {
            string msg = VelvoVex.Language.GetText("ta.alog.ta.slctveh", "Select vehicle to associate with the tachograph chart.");
            // The vehicle search is filtered by the chart date, or by today when no chart date is
            // set, and always by media code "a".
            DateTime? date = DateTime.Today;
            if (rrChartDate.ValueIsEmpty == false)
            {                
                date = DateTime.Parse(rrChartDate.Value.ToString());
            }
            return (TM.Admin.Forms.Vehicle.clsVehicle.SerachExistingVehicle(this.L, msg, "a", date, true));
        }
        private void ddbDriver_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+N and Ctrl+S in the driver or vehicle box act as the matching New and Search
            // buttons. Other keys are left to the control.
            if (e.Control == true)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        btnDriverNew_Click(this, new EventArgs());
                        break;                                        
                    case Keys.S:
                        btnDriverSearch_Click(this, new EventArgs());
                        break;
                }
            }
        }

        private void ddbVehicle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        btnVehicleNew_Click(this, new EventArgs());
                        break;
                    case Keys.S:
                        btnVehicleSearch_Click(this, new EventArgs());
                        break;
                }
            }
        }

        private void setTimeZone()
        {
            // The zone name comes from the local machine's time zone and depends on whether
            // daylight saving is in force on the chart date. An empty date leaves the text
            // unchanged.
            if (!rrChartDate.ValueIsEmpty)
            {
                DateTime dt = Convert.ToDateTime(rrChartDate.Value);
                string tz;
                if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(dt))
                {
                    tz = TimeZone.CurrentTimeZone.DaylightName;
                }
                else
                {
                    tz = TimeZone.CurrentTimeZone.StandardName;
                }
                txtChartTimeZone.Text = tz;
            }
        }

        private void rrChartDate_ValueChanged(object sender, EventArgs e)
        {
            setTimeZone();
            // Both lookups are rebuilt because their queries filter drivers and vehicles by the
            // chart date.
            initialiseDriverList();
            initialiseVehicleList();
        }

        private void frmTachoAnalyse_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every close goes through canClose, including the Ok, Cancel and delete paths and the
            // window's own close box, so the save prompt and spin check cannot be skipped.
            if (canClose() == false)
            {
                // Cancel closing if we are waiting to save.
                e.Cancel = true;
                return;
            }
            // The lock is released only when the close goes ahead. OnClosed then disposes the
            // image.
            this.anImg.ReleaseLock();
        }
        /// <summary>
        /// true if the chart events should be displayed on the chart.
        /// </summary>
        private bool showEventsOnChart
        {
            get
            {
                bool showOnChart = true;
                // Arcs are not drawn while spinning, on the back page, or when there are no
                // events.
                if (this.SpinChartActive || (anImg != null && anImg.Events.Count == 0) || !this.frontPage)
                {
                    showOnChart = false;
                }
                return showOnChart;
            }
        }
        /// <summary>
        /// Paint pie segments on the chart image based on the events found in the chart.
        /// </summary>
        /// <param name="e"></param>
        private void PaintChartDisc(PaintEventArgs e)
        {
            if (!showEventsOnChart)
            {
                return;
            }
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Point center = picImage.ImageCentre;
            // The arc rectangle is inset by 43% of the centre coordinates on each side, keeping it
            // centred on the image. For example, a centre of (500, 400) gives offsets of 215 and
            // 172 and a 570 by 456 rectangle.
            int outerMarkOffset = (int)(center.X * 0.43);
            int innerMarkOffset = (int)(center.Y * 0.43);
            int width = (center.X - outerMarkOffset) * 2;
            int height = (center.Y - innerMarkOffset) * 2;
            // Arc angles run clockwise from the right-hand side, so 180 is the left of the disc.
            // The first event's time of day then moves the start round at 0.25 degrees per minute,
            // so 06:00 adds 90 degrees and the arcs begin at 270.
            float startAngle = 180;
            // measurements to start off the pie chart
            Rectangle rect = new Rectangle(outerMarkOffset, innerMarkOffset, width, height);
            float sweepAngle = 0;
            if (anImg != null)
            {
                if (anImg.Events.Count > 0)
                {
                    Pen pen;
                    // calculate start angle
                    TimeSpan firstEventTime = anImg.Events[0].EventTime.TimeOfDay;
                    startAngle += (float)firstEventTime.TotalMinutes * 0.25f;
                	// loop through the events and draw the pie slices on the chart
                    foreach (AnalogueEvent ae in anImg.Events.EventList)
                    {
                        switch (ae.Mode)
                        {
                            case AnalogueEventModes.AVAILABILITY:
                            case AnalogueEventModes.DRIVE:
                            case AnalogueEventModes.REST:
                            case AnalogueEventModes.WORK:
                                pen = this.getChartPen(ae.Mode);
                                // Each arc sweeps 0.25 degrees per minute of event length, so a
                                // two hour drive covers 30 degrees. Each arc starts where the
                                // previous one ended, so placement comes from cumulative lengths
                                // rather than from each event's own time.
                                sweepAngle = (float)ae.Length.TotalMinutes * 0.25f;
                                e.Graphics.DrawArc(pen, rect, startAngle, sweepAngle);
                                // Events in any other mode are skipped and do not move the start
                                // angle forward.
                                startAngle += sweepAngle;                                
                                break;                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// THe pens used to draw the charts.  The pens are global in the app and are created
        /// at the startup of the app.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private Pen getChartPen(AnalogueEventModes mode)
        {
            switch (mode)
            {
                case AnalogueEventModes.DRIVE:
                    return ChartAnalyseForm.penActDrive;
                case AnalogueEventModes.REST:
                    return ChartAnalyseForm.penActRest;
                case AnalogueEventModes.WORK:
                    return ChartAnalyseForm.penActWork;
                case AnalogueEventModes.AVAILABILITY:
                    return ChartAnalyseForm.penActAvailable;
                default:
                    // Gray is the fallback for any other mode. PaintChartDisc passes only the four
                    // activity modes, so it never gets this pen.
                    return System.Drawing.Pens.Gray;
            }

        }
        /// <summary>
        /// Draws the signs onto the image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picImage_PaintPicture(object sender, PaintEventArgs e)
        {
            // Runs every time the picture box paints. Invalidate calls elsewhere in the form are
            // what bring the arcs up to date.
            PaintChartDisc(e);
        }
        
        /// <summary>
        /// Event handler that re-draws the resulting pie-chart on the image.
        /// </summary>
        private void EventList_EventDeleted(object sender, System.EventArgs e)
        {
            // Inserting or deleting an event changes the event count, so both the arcs and the
            // DIAL audit rule are refreshed. An update changes neither the count nor the audit
            // rule, so EventList_EventUpdated only repaints.
            this.picImage.Invalidate();
            this.SetAuditButton();
        }
        /// <summary>
        /// Event handler that re-draws the resulting pie-chart on the image.
        /// </summary>
        private void EventList_EventInserted(object sender, System.EventArgs e)
        {
            this.picImage.Invalidate();
            this.SetAuditButton();
        }
        /// <summary>
        /// Event handler that re-draws the resulting pie-chart on the image.
        /// </summary>
        private void EventList_EventUpdated(object sender, System.EventArgs e)
        {
            this.picImage.Invalidate();
        }
        /// <summary>
        /// Export the image to a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveToFile_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The suggested name is tm-chart-, then the company code, then the driver's name with
            // spaces removed, then the duty date as yyyyMMdd, and finally .tiff. The driver and
            // date parts are left out when they are missing.
            string filename = "tm-chart-";
            filename += tmCompany.CompanyCode;
            if (anImg.DriverName != string.Empty)
            {
                filename += "-";
                filename += anImg.DriverName.Replace(" ", "");
            }
            if (anImg.StartDutyDate.HasValue)
            {
                filename += "-";
                filename += anImg.StartDutyDate.Value.ToString("yyyyMMdd");
            }
            filename += ".tiff";
            dlg.FileName = filename;
            dlg.DefaultExt = ".tiff";
            dlg.OverwritePrompt = true;
            dlg.AddExtension = true;
            dlg.Title = VelvoVex.Language.GetText("ta.alog.ta.save.chrt", "Save Tachograph Chart Image to file");
            
            DialogResult result = dlg.ShowDialog();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    FileStream writetl;
                    writetl = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write);
                    // The stored file bytes of the image are written unchanged to the chosen path.
                    // Cancelling the dialog writes nothing.
                    writetl.Write(anImg.FileData, 0, anImg.FileData.Length);
                    writetl.Close();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Some charts are incorrectly loaded back to front.
        /// This method reorders the images.
        /// </summary>
        private void btnReOrder_Click(object sender, EventArgs e)
        {
            if (VelvoVex.Controls.MessageBox.rrMessageBox.Show(
                VelvoVex.Language.GetText("ta.alog.ta.flip.q", "Are you sure you want to flip the pages of this chart image?"),
                VelvoVex.Language.GetText("ta.alog.ta.flip", "Flip chart image"), VelvoVex.Controls.MessageBox.Buttons.YesNo) != VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
            {
                return;
            }
            System.Drawing.Image img = null;
            System.IO.MemoryStream ms = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;                
                TM.Objects.Tacho.ImageProcessor ip = new TM.Objects.Tacho.ImageProcessor();
                // The stored file bytes are decoded into an image so the image processor can
                // reorder its frames.
                ms = new MemoryStream(anImg.FileData);
                img = System.Drawing.Image.FromStream(ms);
                ms = ip.ReorderImageFrames(img);
                // A null stream from the processor leaves the image unchanged. Otherwise the image
                // is replaced and redisplayed from its front page.
                if (ms != null)
                {
                    anImg.UpdateImage(ms);
                    this.displayImage();
                }
            }
            catch (Exception exc)
            {
                TM.Server.tmMessage.LogError(exc, "frmTachoAnalyse.btnReOrder_Click");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(VelvoVex.Language.GetText("ta.alog.ta.nreorder", "Could not reorder the chart pages"),
                    VelvoVex.Language.GetText("ta.alog.ta.flippages", "Flip chart pages"), exc, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Event handler used to rotate the angle of the chart disc on the GUI so that the upper and lower 
        /// charts are the correct way up.
        /// <para>This has to be available for those charts that have been analysed successfully, but have
        /// their images upside down.</para>
        /// </summary>
        private void btnFlip_Click(object sender, EventArgs e)
        {
            // Flip acts only on the back page, and only when a non-zero disc angle is stored.
            if (!frontPage)
            {
                if (anImg.DiskAngle.HasValue)
                {                    
                    if (anImg.DiskAngle.Value != 0)
                    {
                        // Work out the angle to rotate the disc by.
                        float degrees;
                        degrees = anImg.GetAngleToSpinImageBack();
                        // Get the center of the disc image.
                        System.Drawing.Point center = anImg.GetCentrePoint();
                        // When the disc already sits at the back page's stored angle, it is turned
                        // a further 180 degrees. Repeated clicks therefore alternate between the
                        // two orientations, for example 30 and 210.
                        if (degrees == picImage.CurrentAngle)
                        {
                            degrees += 180;
                        }
                        picImage.Rotate(degrees, center.X, center.Y, false);
                        picImage.Refresh();
                    }
                }
            }
        }

        private void setLanguageText()
        {
            // Each label and button gets translated text, using its English wording as the
            // fallback when no translation exists.
            this.rrGroupHeader4.Text = VelvoVex.Language.GetText("btn.glob.odometer", "Odometer");
            this.rrGroupHeader1.Text = VelvoVex.Language.GetText("btn.glob.place", "Place");
            this.grpOdometer.Text = VelvoVex.Language.GetText("btn.glob.header", "Header");
            this.grpPlace.Text = VelvoVex.Language.GetText("btn.glob.header", "Header");
            this.rrGroupHeader2.Text = VelvoVex.Language.GetText("btn.glob.driver", "Driver");
            this.rrGroupHeader3.Text = VelvoVex.Language.GetText("vehicle-speeding_glob_vehicle", "Vehicle");
            this.grhStart.Text = VelvoVex.Language.GetText("btn.glob.chart.date", "Chart Date");
            this.btnVehicleNew.Text = VelvoVex.Language.GetText("btn.glob.new", "New");
            this.btnVehicleSearch.Text = VelvoVex.Language.GetText("btn.glob.search", "Search");
            this.btnDriverSearch.Text = VelvoVex.Language.GetText("btn.glob.search", "Search");
            this.btnDriverNew.Text = VelvoVex.Language.GetText("btn.glob.new", "New");
            this.lblScanned.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.scanned", "Scanned:");
            this.lblChartDate.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.chrtdate", "Chart Date:");
            this.lblOdo.Text = VelvoVex.Language.GetText("glob.finish:", "Finish:");
            this.lblStartPlace.Text = VelvoVex.Language.GetText("glob.start:", "Start:");
            this.label6.Text = VelvoVex.Language.GetText("btn.glob.analysed", "Analysed:");
            this.label8.Text = VelvoVex.Language.GetText("tacho.frmanaloguechart.center.pop", "Centre Populated:");
            this.lblPlace.Text = VelvoVex.Language.GetText("glob.finish:", "Finish:");
            this.lblStartOdo.Text = VelvoVex.Language.GetText("glob.start:", "Start:");
            this.lblDistance.Text = VelvoVex.Language.GetText("glob.distance:", "Distance:");
            this.lblCentreX.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.centrx", "Centre X:");
            this.lblAnalysisMethod.Text = VelvoVex.Language.GetText("anltg.analysismethod", "Analysis Method:");
            this.chkShowComment.Text = VelvoVex.Language.GetText("com.showletter", "Show Comment on Infringement Letter");
            this.tabChart.Text = VelvoVex.Language.GetText("btn.glob.details", "Details");
            this.lblTimeZone.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.tz", "Time Zone:");
            this.tabVehicles.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.addvehs", "Additional Vehicles");
            this.label2.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.rcrd.veh.chnge", "Record of Vehicle changes:");
            this.tabInfo.Text = VelvoVex.Language.GetText("btn.glob.information", "Information");
            this.btnReOrder.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.flpchrt.pg", "Flip Chart Pages");
            this.btnSaveToFile.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.svtofile", "Save to file");
            this.lblScanner.Text = VelvoVex.Language.GetText("btn.glob.scanner", "Scanner:");
            this.lblAngle.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.angle", "Angle:");
            this.lblCentreY.Text = VelvoVex.Language.GetText("tac.anlg.frmtachoanalyse.ceny", "Centre Y:");
            this.lblAudited.Text = VelvoVex.Language.GetText("btn.glob.audited", "Audited:");
            this.btnAnalyse.Text = VelvoVex.Language.GetText("btn.glob.analyse", "Analyse");
            this.btnZoomOut.Text = VelvoVex.Language.GetText("tacho.frmanaloguechart.zoomout", "Zoom-");
            this.btnZoomIn.Text = VelvoVex.Language.GetText("tacho.frmanaloguechart.zoomin", "Zoom+");
            this.btnAudit.Text = VelvoVex.Language.GetText("btn.glob.audit", "Audit");
            this.btnDelete.Text = VelvoVex.Language.GetText("visitors-glob_delete_uc_sing", "Delete");
            this.btnSpinChart.Text = VelvoVex.Language.GetText("btn.spinchrt", "Spin Chart");
            this.btnSubmit.Text = VelvoVex.Language.GetText("btn.glob.submit", "Submit");
            this.btnSpinUp.Text = VelvoVex.Language.GetText("btn.spinup", "Spin Up");
            this.btnSpinDown.Text = VelvoVex.Language.GetText("btn.spindwn", "Spin Down");
            this.btnSpinApply.Text = VelvoVex.Language.GetText("btn.glob.apply", "Apply");
            this.btnSpinCancel.Text = VelvoVex.Language.GetText("btn.glob.cancel", "Cancel");
            this.tabEvents.Text = VelvoVex.Language.GetText("btn.glob.events", "Events");
            this.tabInfringe.Text = VelvoVex.Language.GetText("btn.glob.inf", "Infringements");
            this.btnFlip.Text = VelvoVex.Language.GetText("btn.glob.flip", "Flip");
            this.btnNext.Text = VelvoVex.Language.GetText("btn.next", "Next");
            // The arrow markers are added outside the translated text, so translations carry only
            // the words.
            this.btnNext.Text += " >>";
            this.btnPrevious.Text = "<< ";
            this.btnPrevious.Text += VelvoVex.Language.GetText("btn.previous", "Previous");
            this.Text = VelvoVex.Language.GetText("btn.glob.tacho.analyser", "Tacho Analyser");
            this.btnCancel.Text = VelvoVex.Language.GetText("btn.glob.cancel", "Cancel");
            this.btnOk.Text = VelvoVex.Language.GetText("btn.glob.ok", "Ok");
        }

        private void SetPrevNextButtons()
        {
            // The menu shortcuts Ctrl+N and Ctrl+P mirror the buttons, so they are enabled exactly
            // when the buttons are.
            btnPrevious.Enabled = anImg.StoreHasPrevious();
            btnNext.Enabled = anImg.StoreHasNext();
            mnuNextChart.Enabled = btnNext.Enabled;
            mnuPrevChart.Enabled = btnPrevious.Enabled;
        }

        private bool canClose()
        {
            try
            {
                // Deleted and cancelled charts close at once. Charts without the lock also close
                // at once, since nothing on them can be saved.
                if (anImg.IsDeleted || cancelled)
                {
                    return true;
                }
                if (!anImg.GotLock)
                {
                    return true;
                }
                if (this.SpinChartActive == true)
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("t.alog.ta.applyspin", 
                        "You must finish spinning the chart before you can continue!"));
                    return false;
                }
                // Form values are copied onto the image before the dirty checks, so edits made
                // only in the controls also count as changes.
                SaveDetailsToObject();
                // Changes on the image itself, its events, its vehicle changes or its
                // infringements all trigger the save prompt. With no changes, closing goes ahead
                // silently.
                if (anImg.IsDirty || anImg.Events.IsDirty || anImg.VehicleList.IsDirty || anImg.InfringeList.IsDirty)
                {
                    VelvoVex.Controls.MessageBox.rrDialogResult dlgRes = VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("ta.alog.ta.savechngeq", 
                        "Do you want to save the changes you have made?"),
                        VelvoVex.ClientSettings.AppName, VelvoVex.Controls.MessageBox.Buttons.YesNoCancel);
                    if (dlgRes == VelvoVex.Controls.MessageBox.rrDialogResult.Cancel)
                    {
                        return false;
                    }
                    // Yes lets the close go ahead only if the save succeeds. No discards the
                    // changes with Undo. Cancel keeps the form open.
                    if (dlgRes ==  VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
                    {
                        return anImg.SaveToLocalDb();
                    }
                    else
                    {
                        anImg.Undo();
                        return true;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // Any error while checking keeps the form open, after the error is logged.
                TM.Server.tmMessage.LogError(exc, "TachoAnalyseForm.canClose()");
                return false;
            }
        }
        
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving away follows the same rules as closing, so unsaved changes are saved or
                // discarded before another chart is loaded.
                if (!canClose())
                {
                    return;
                }
                AnalogueImage ai = anImg.GetPrevious();
                if (ai != null)
                {
                    // The old chart's lock is released before it is detached, because detaching
                    // disposes the image. The new chart then takes its own lock during attach.
                    anImg.ReleaseLock();
                    this.detachAnalogueImage();
                    this.attachAnalogueImage(ai);
                    // Settings are reloaded for each chart so the default event state and place
                    // behaviour match the current settings.
                    this.loadAnalsyerSettings();
                }
            }
            catch (Exception exc)
            {
                string msg = VelvoVex.Language.GetText("frmtachoanalyse.prev.err", "Error while trying move to the previous chart!") + "\r\n\r\n" + exc.Message;
                TM.Server.tmMessage.LogError(exc, "frmTachoAnalyse.btnPrevious_Click", TM.Settings.tmCompany.CompanyCode);
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(msg);
                // A failure while changing charts closes the whole form after telling the user.
                this.Close();
            }

        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (!canClose())
                {
                    return;
                }
                AnalogueImage ai = anImg.GetNext();
                if (ai != null)
                {
                    anImg.ReleaseLock();
                    this.detachAnalogueImage();
                    this.attachAnalogueImage(ai);
                    this.loadAnalsyerSettings();
                }
            }
            catch (Exception exc)
            {
                string msg = VelvoVex.Language.GetText("frmtachoanalyse.next.err", "Error while trying move to the next chart!") + "\r\n\r\n" + exc.Message;
                TM.Server.tmMessage.LogError(exc, "frmTachoAnalyse.btnNext_Click", TM.Settings.tmCompany.CompanyCode);
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(msg);
                this.Close();
            }
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            try
            {
                // The image is disposed once the window has closed, and the field is cleared so
                // nothing else uses it.
                if (this.anImg != null)
                {
                    anImg.Dispose();
                    anImg = null;
                }
            }
            catch
            {
            }
        }

        private void tcEventList_AutoAnalyseClick(object sender, EventArgs e)
        {
            // The event list's auto-analyse request runs the same path as the Analyse button,
            // including the re-analysis confirmation.
            this.btnAnalyse_Click(sender, e);
        }

        private void tcEventList_ManualAnalyseClick(object sender, EventArgs e)
        {
            // Switching to manual analysis changes the image, so the controls and buttons are
            // reloaded to match it.
            this.anImg.SetManualAnalysis();
            this.LoadAnalogueDetails();
            this.SetButtons();
        }

        private void picImage_DoubleClick(object sender, EventArgs e)
        {            
            // A double-click on the disc hands the pointed-at time of day, in minutes, to the
            // event list.
            int minutes = getMousePointTime();
            tcEventList.SetNewEventTime(minutes);
        }

        private int getMousePointTime()
        {
            try
            {
                double angle = 0;
                // Half-way down the axis of the chart image.
                Point center = picImage.ImageCentre;
                // left hand side of the half-way axis.
                Point axis = new Point(0, center.Y);
                // the point where the pointer has been double clicked.
                Point mousePos = picImage.PicturePointerLocation;
                // The angle is measured at the disc centre between the leftward horizontal and the
                // pointer, and lies between 0 and 180. Points below the centre are mirrored to 360
                // minus that angle, so the whole circle maps to 0 to 360 degrees.
                angle = calcAngle(center, axis, mousePos);
                if (mousePos.Y > center.Y)
                {
                    angle = 360 - angle;
                }
                // At 0.25 degrees per minute, straight above the centre (90 degrees) gives 360
                // minutes, or 06:00. Straight below (270 degrees) gives 1080 minutes, or 18:00.
                // This matches the arcs drawn in PaintChartDisc.
                double degree = 0.25;
                return (int)(angle / degree);
            }
            catch (Exception exc)
            {
                System.Console.WriteLine("ERROR @ frmTachoAnalyse.getMousePointTime()");
                System.Console.WriteLine(CommonFunctions.ExceptionToString(exc));
                return 0;
            }
        }

        /// <summary>
        /// Calculates the angle at the centre point between the axis point and the clicked point (law of cosines).
        /// </summary>
        /// <param name="cp">Center Point</param>
        /// <param name="ap">Axis Point</param>
        /// <param name="bp">Mouse Double Click Point</param>
        /// <returns></returns>
        private double calcAngle(Point cp, Point ap, Point bp)
        {
            double a, b, c;
            double AngleA;
            a = calcLength(ap, bp);
            b = calcLength(cp, ap);
            c = calcLength(cp, bp);
            // Uses the law of cosines, with a as the side opposite the centre. For example, with
            // centre (100, 100), axis point (0, 100) and pointer (100, 0), the sides are 141.4,
            // 100 and 100, so the result is 90 degrees.
            AngleA = Math.Acos((b * b + c * c - a * a) / (2 * b * c));
            return ConvertRadiansToDegrees(AngleA);
        }

        private double calcLength(Point a, Point b)
        {
            double Y;
            double X;
            // This is the straight-line distance between the points. The absolute differences are
            // squared, so (0, 0) to (3, 4) gives 5.
            if (a.Y > b.Y)
            {
                Y = a.Y - b.Y;
            }
            else
            {
                Y = b.Y - a.Y;
            }
            if (a.X > b.X)
            {
                X = a.X - b.X;
            }
            else
            {
                X = b.X - a.X;
            }
            return Math.Sqrt((Y * Y) + (X * X));
        }      

        public double ConvertRadiansToDegrees(double radians)
        {
            // Multiplies by 180 over pi, so pi radians gives 180 degrees.
            double degrees = (180 / Math.PI) * (radians);
            return (degrees);
        }

        private void mnuAddDrive_Click(object sender, EventArgs e)
        {
            this.menuAddNewEvent(AnalogueEventModes.DRIVE);
        }
        private void mnuAddWork_Click(object sender, EventArgs e)
        {
            this.menuAddNewEvent(AnalogueEventModes.WORK);
        }
        private void mnuAddRest_Click(object sender, EventArgs e)
        {
            this.menuAddNewEvent(AnalogueEventModes.REST);
        }
        private void mnuAddAvailability_Click(object sender, EventArgs e)
        {
            this.menuAddNewEvent(AnalogueEventModes.AVAILABILITY);
        }
        private void menuAddNewEvent(AnalogueEventModes eMode)
        {
            // Events can only be added where canAddActivity allows it. The same check controls
            // whether the menu items are shown at all.
            if (!this.canAddActivity())
            {
                return;
            }
            DateTime etime;
            ActivityStates state;
            int minutes = getMousePointTime();
            TimeSpan ts = new TimeSpan(0, minutes, 0);
            // Only the time of day matters, so the minutes are added to a fixed base date. For
            // example, 450 minutes gives 07:30.
            etime = new DateTime(1900, 1, 1);
            etime = etime.Add(ts);
            // New events take the state from the analyser settings, or MANUAL until settings have
            // been loaded.
            state = this.defaultActivityState;
            this.anImg.Events.InsertNewEvent(etime, eMode, state);
            // The event list reloads after the insert so the new event appears in order. The
            // insert notification also repaints the disc.
            this.tcEventList.ReloadEvents();
        }
        private void picImage_MenuPopup(object sender, EventArgs e)
        {
            if (this.canAddActivity())
            {
                int minutes = getMousePointTime();
                TimeSpan ts = new TimeSpan(0, minutes, 0);
                // The pointed-at time is formatted as two-digit hours and minutes. For example, 65
                // minutes shows as 01:05, and 1440 minutes shows as 00:00 because only the hours
                // within the day are used.
                string time = string.Empty;
                if (ts.Hours < 10)
                {
                    time += "0";
                }
                time += ts.Hours.ToString();
                time += ":";
                if (ts.Minutes < 10)
                {
                    time += "0";
                }
                time += ts.Minutes.ToString();

                mnuAddDrive.Text = VelvoVex.Language.GetText("mnu.addatdrive", "At % add Drive", time);
                mnuAddRest.Text = VelvoVex.Language.GetText("mnu.addatrest", "At % add Rest", time);
                mnuAddWork.Text = VelvoVex.Language.GetText("mnu.addatwork", "At % add Work", time);
                mnuAddAvailability.Text = VelvoVex.Language.GetText("mnu.addatavail", "At % add Availability", time);
                mnuAddDrive.Visible = true;
                mnuAddRest.Visible = true;
                mnuAddWork.Visible = true;
                mnuAddAvailability.Visible = true;
                mnuSeperator.Visible = true;
            }
            else
            {
                mnuAddDrive.Visible = false;
                mnuAddRest.Visible = false;
                mnuAddWork.Visible = false;
                mnuAddAvailability.Visible = false;
                mnuSeperator.Visible = false;
            }
        }
        private bool canAddActivity()
        {
            // Activities cannot be added while spinning, on read-only charts, or on the back page.
            // The checks run in that order, before the analysis state is considered.
            if (this.SpinChartActive)
            {
                return false;
            }
            if (this.anImg.ReadOnly)
            {
                return false;
            }
            if (!this.frontPage)
            {
                return false;
            }
            // Analysed charts, and DIAL charts even before analysis, accept new activities.
            // Anything else is refused.
            if (this.anImg.IsAnalysed)
            {
                return true;
            }
            if (this.anImg.AnalysisMethod == AnalysisMethods.DIAL)
            {
                return true;
            }
            return false;
        }

        private void tcEventList_ModeMisuseClick(object sender, EventArgs e)
        {
            // A change to an event's mode misuse setting makes the infringement list recalculate
            // its states.
            this.tcInfringeList.RefreshInfringementStates();
        }
        /// <summary>
        /// Load the analyser settings.
        /// </summary>
        private void loadAnalsyerSettings()
        {
            this.analyserSettings = TM.Objects.Tacho.AnalyserSettings.Load(L.SqlCon);
            // The form keeps a copy of the default event state for events it adds itself, and the
            // event list is given the same state for the events it creates.
            this.defaultActivityState = this.analyserSettings.EventState;
            this.tcEventList.SetDefaultEventState(this.analyserSettings.EventState);
        }
    }    
}
