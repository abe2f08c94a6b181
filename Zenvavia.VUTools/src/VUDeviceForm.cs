/*
 * A Windows Forms MDI child that lists the files found on a connected device and imports them into
 * a database through a SQL connection. A listener raises detected and removed events from another
 * thread. The form queues them onto its own thread, where they either build one row control per
 * readable file or clear the view. Row controls raise upload, save and delete events back into the
 * form. An upload or batch save reads the file's bytes and imports them by file type. It then
 * optionally copies the file to an archive folder, takes the row off the panel, and deletes the
 * file or marks it as imported, depending on the stored settings. The VUFiles list and
 * pnContainer's controls are kept in step by CreateFileList and the removal handler, and each
 * operation on device files pauses the listener until its finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TM.Objects;
using TM.Objects.Tacho;
using TM.Tacho;
using TM.Server;
using TM.Settings;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;


namespace Zenvavia.VUTools
{
    /// <summary>
    /// The constructor is private, so instances only come from LoadDigiForm, which enforces one
    /// form per MDI parent.
    /// </summary>
    public class VUDeviceForm : Form
    {
        /// <summary>
        /// Created in the constructor. It is used for every import, for saving settings and for the
        /// status dialog, and it is closed in OnFormClosing.
        /// </summary>
        SqlConnection SqlCon;
        /// <summary>
        /// Supplied by the caller and shared with it. The form subscribes to its events and pauses
        /// and resumes it, but never disposes it.
        /// </summary>
        VUDeviceListener VUListener;
        /// <summary>
        /// Holds one entry per file that parsed in CreateFileList, and each entry's FormControl
        /// points at its row in pnContainer. Batch saves iterate this list rather than the panel's
        /// controls.
        /// </summary>
        List<VUDeviceFile> VUFiles = new List<VUDeviceFile>();
        /// <summary>
        /// Set only while the removal handler retries itself, which limits the retry to one extra
        /// call.
        /// </summary>
        bool retryingRemoval = false;
        // ***************************************************************
        // Form Functions
        // ***************************************************************
        private VUDeviceForm(Linkage L, VUDeviceListener listener)
        {
            // Must run first, because every following step reads or writes designer controls.
            InitializeComponent();

            if (ClientSettings.AppIcon != null)
                Icon = ClientSettings.AppIcon;

            // Imports and settings saves go through this wrapper over the Linkage's connection, so
            // they use the same database as the caller.
            SqlCon = new VelvoVex.SQL.SqlConnection(L.SqlCon, "VUDevice_DevForm");
            VUListener = listener;

            // The matching unsubscriptions in OnFormClosing create new delegate instances. They
            // still remove these handlers, because delegate equality compares target and method.
            VUListener.VUToolDetected += new EventHandler(VUTool_VUToolDetected);
            VUListener.VUToolRemoved += new EventHandler(VUTool_VUToolRemoved);
            
            // Settings are loaded before the device state is applied. SwitchForm covers a device
            // that was already connected before the form opened, when no detected event would
            // arrive.
            EstablishForm();
            SwitchForm();
        }
        
        //****************************************************************
        // VUTool Listening Functions
        //****************************************************************
        void VUTool_VUToolRemoved(object sender, EventArgs e)
        {
            // The listener raises this event outside the UI thread. BeginInvoke queues the handler
            // onto the form's thread instead of touching controls directly, and it does not block
            // the listener while the handler runs.
            this.BeginInvoke(new VUToolListenerDelegte(VUTool_VUDeviceRemoved));
        }

        void VUTool_VUToolDetected(object sender, EventArgs e)
        {
            // This is marshalled to the UI thread for the same reason as the removal event, so the
            // controls are only ever updated from the form's own thread.
            this.BeginInvoke(new VUToolListenerDelegte(VUTool_VUDeviceDetected));
        }

        /// <summary>
        /// Reads the listener's VUTool on every call rather than caching it, so each step sees the
        /// listener's current device object.
        /// </summary>
        VUDevice CurrentDevice()
        {
            return VUListener.VUTool;
        }

        // ****************************************************************
        // Programm Start
        // ****************************************************************
        public static void LoadDigiForm(Linkage L, VUDeviceListener listener, Form parent)
        {
            // The form is not opened at all for read-only memberships.
            if (!tmFunctions.CheckMembershipReadOnly())
            {
                VUDeviceForm VUform = null;

                // With a null parent there is no reuse check, and each call opens a new top-level
                // form.
                if (parent != null)
                {
                    // Only one instance is allowed per MDI parent. An open one is brought forward
                    // and refreshed instead of a second form being created.
                    foreach (Form C in parent.MdiChildren)
                    {
                        if (C is VUDeviceForm)
                        {
                            VUform = (VUDeviceForm)C;
                            // An already open form is activated and then refreshed from the
                            // current device state, which rebuilds its file list if a device is
                            // connected.
                            VUform.Select();
                            VUform.SwitchForm();

                            return;
                        }
                    }
                }

                if (VUform == null)
                {
                    VUform = new VUDeviceForm(L, listener);
                }

                if (parent != null)
                {
                    // MdiParent is set before Show so the form opens inside the parent window,
                    // maximized.
                    VUform.MdiParent = parent;
                    VUform.WindowState = FormWindowState.Maximized;
                }

                VUform.Show();
            }
        }

        /// <summary>
        /// Returns the enum member's name. This text is shown in tbType, and the same ToString
        /// result is passed to the importer as the device type.
        /// </summary>
        private string VUType(VUDeviceType T)
        {
            return T.ToString();
        }

        private void SwitchForm()
        {
            // Called from the constructor and from LoadDigiForm, so the view can be brought in
            // line with the device without waiting for a listener event.
            if (VUListener.VUTool.DeviceConnected)
                VUTool_VUDeviceDetected();
            else
                VUTool_VUDeviceRemoved();
        }

        /// <summary>
        /// Runs on the UI thread. An exception outside the inner drive block, for example from
        /// CreateFileList, sends the form into the removed state, so a partly built list is
        /// cleared.
        /// </summary>
        private void VUTool_VUDeviceDetected()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // The banner is hidden by RemoveProgress only on success. On the failure path the
                // removal handler replaces the banner text and leaves it visible.
                Progress("VUDEVICE");

                tbType.Text = VUType(this.CurrentDevice().DeviceType);
                
                try
                {
                    // The bar is cleared before reading the drive. If the size query throws, no
                    // figures from a previously connected device stay on screen.
                    pbBar.Maximum = 0;
                    pbBar.Value = 0;

                    lbSpaceUsed.Text = string.Empty;
                    tbSpaceFree.Text = string.Empty;

                    // Sizes are converted to whole megabytes so they fit the int range of
                    // ProgressBar.Maximum and Value. For example, a 2,000,000,000 byte drive with
                    // 500,000,000 bytes free gives Total 1907, Free 476 and a bar value of 1431.
                    // Any failure here is swallowed, so the file list still loads when the drive
                    // cannot be queried.
                    int Total = (int)(this.CurrentDevice().DeviceDrive.TotalSize / (1024 * 1024));
                    int Free = (int)(this.CurrentDevice().DeviceDrive.AvailableFreeSpace / (1024 * 1024));

                    pbBar.Maximum = Total;
                    pbBar.Value = (Total - Free);
                    // This is the used percentage of the bar. With Total 1907 and Value 1431 it is
                    // (100 / 1907) * 1431 = 75.04, truncated to 75. When Maximum is 0 the float
                    // division gives Infinity or NaN, the int cast yields an undefined value, and
                    // no exception is raised.
                    lbSpaceUsed.Text = ((int)((100.0f / pbBar.Maximum) * pbBar.Value)).ToString();
                    tbSpaceFree.Text = Free.ToString();
                }
                catch { }

                // Replaces both VUFiles and the rows in pnContainer with fresh ones read from the
                // device.
                CreateFileList();

                // The content panel is shown and the tabs are enabled only after the list has been
                // built. The removal handler reverses both.
                pnContent.Visible = true;
                pnProcess.Enabled = true;

                RemoveProgress();
            }
            catch (Exception Exp)
            {
                // The exception goes to both the listener's log and the application message log
                // before the view is reset.
                VUDeviceListenerLogger.Log(Exp, "VUTool_VUDeviceDetected");
                tmMessage.LogError(Exp, "VUTool_VUDeviceDetected");
                VUTool_VUDeviceRemoved();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the form into its waiting state. Device fields are cleared, the first tab is
        /// selected, content is hidden and the tabs are disabled. The progress banner stays visible
        /// with the not-detected text, because RemoveProgress is not called.
        /// </summary>
        private void VUTool_VUDeviceRemoved()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                Progress("VUDEVICE NOT DETECTED");

                tbType.Text = string.Empty;
                tbSpaceFree.Text = string.Empty;
                // Returning to the first tab means the next detected device is shown on the Files
                // tab.
                tcControl.SelectTab(0);
                
                pnContent.Visible = false;
                pnProgress.Visible = true;

                pnProcess.Enabled = false;

                // Handlers are detached before the list and the controls are dropped. The controls
                // are cleared from the panel but are not disposed.
                foreach (VUDeviceFile C in VUFiles)
                {
                    if (C.FormControl != null)
                    {
                        C.FormControl.UploadFile -= new DigiVUFileDelegate(FormControl_UploadFile);
                        C.FormControl.SaveFile -= new DigiVUFileDelegate(FormControl_SaveFile);
                        C.FormControl.DeleteFile -= new DigiVUFileDelegate(FormControl_DeleteFile);
                    }
                }

                VUFiles.Clear();
                pnContainer.Controls.Clear();
            }
            catch (Exception Exp)
            {
                tmMessage.LogError(Exp, "DigiTool_DigiToolRemoved");
                // This handler calls itself once when an exception occurs. A failure during
                // that second attempt is only logged.
                if (!retryingRemoval)
                {
                    retryingRemoval = true;
                    try
                    {
                        VUTool_VUDeviceRemoved();
                    }
                    finally
                    {
                        retryingRemoval = false;
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region Form
        /// <summary>
        /// Copies the three stored settings into the Settings tab. Setting Checked can raise
        /// CheckedChanged, which enables the save button, so the button is disabled last.
        /// </summary>
        void EstablishForm()
        {
            Console.WriteLine("VUDeviceForm::EstablishForm");
            
            chkDelete.Checked = tmSettings.VUDeviceRemoveUploadedFiles;
            chkArchive.Checked = tmSettings.VUDeviceArchiveUploadedFiles;
            tbArchiveDirectory.Text = tmSettings.VUDeviceArchiveDirectory;

            btSaveStettings.Enabled = false;
        }

        /// <summary>
        /// For each path the device reports, the file is parsed, a row control is wired to the
        /// three handlers and added to pnContainer, and then the parsed file is recorded in
        /// VUFiles.
        /// </summary>
        void CreateFileList()
        {
            Console.WriteLine("VUDeviceForm::CreateFileList");
            
            // A new list replaces the old one without detaching handlers from the old row
            // controls. The panel is cleared to match.
            VUFiles = new List<VUDeviceFile>();
            
            pnContainer.Controls.Clear();

            foreach (string C in this.CurrentDevice().GetFileList())
            {
                VUDeviceFile V = null;

                try
                {
                    V = new VUDeviceFile(C);

                    // A constructor never returns null, so unreadable files are handled through
                    // the DigitalTachoException catch below. They are logged and skipped, and the
                    // remaining files still load.
                    if (V == null)
                        continue;

                    VUFileControl VUControl = new VUFileControl();
                    // Top docking stacks the rows vertically, and pnContainer's AutoScroll lets a
                    // long list scroll.
                    VUControl.Dock = DockStyle.Top;
                    VUControl.SetTachoImage(V);
                    VUControl.UploadFile += new DigiVUFileDelegate(FormControl_UploadFile);
                    VUControl.SaveFile += new DigiVUFileDelegate(FormControl_SaveFile);
                    VUControl.DeleteFile += new DigiVUFileDelegate(FormControl_DeleteFile);
                    
                    pnContainer.Controls.Add(VUControl);
                    VUFiles.Add(V);

                    // This back link is what RemoveFile and the removal handler use to find and
                    // detach the row.
                    V.FormControl = VUControl;
                }
                catch (DigitalTachoException DExp)
                {
                    // Only DigitalTachoException is caught per file. Any other exception leaves
                    // the loop and reaches the detected handler, which clears the view.
                    VUDeviceListenerLogger.Log("VUDeviceForm::CreateFileList :: Fehler beim Einlesen der Datei : " + C);
                    VUDeviceListenerLogger.Log(DExp, "TachoException");

                    tmMessage.LogWarning("VU FILE FEHLER", "Fehlerhafte VU Datei : " + C, DExp.GetType().Name, "TachoException");
                }
            }
        }

        /// <summary>
        /// Row controls pass the base file type. Delete and save act only on VUDeviceFile instances
        /// and ignore anything else.
        /// </summary>
        void FormControl_DeleteFile(VUDeviceBaseFile VUFile)
        {
            if (VUFile is VUDeviceFile)
                this.DigiTool_DeleteFile((VUDeviceFile)VUFile);
        }

        void FormControl_SaveFile(VUDeviceBaseFile VUFile)
        {
            if (VUFile is VUDeviceFile)
                this.DigiTool_SaveFile((VUDeviceFile)VUFile);
        }

        /// <summary>
        /// Unlike the delete and save adapters, this one has no type check. It casts straight to
        /// VUDeviceFile, and with no catch block any exception goes back to the control that raised
        /// the event after the finally block runs.
        /// </summary>
        void FormControl_UploadFile(VUDeviceBaseFile VUFile)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The listener is paused while files on the device are read, copied or deleted,
                // and it is resumed in the finally block. Any early return or exception inside the
                // try must still reach that Resume.
                VUListener.Pause();

                Progress("Searching Files");

                // The order matters here. The file is imported first, its row control is taken off
                // the panel, and only then is the file deleted or marked. A failed import leaves
                // the file and its row untouched.
                if (this.UploadAndRemove((VUDeviceFile)VUFile))
                {
                    if (RemoveFile((VUDeviceBaseFile)VUFile))
                    {
                        if (tmSettings.VUDeviceRemoveUploadedFiles)
                            DeleteUploadedFile((VUDeviceFile)VUFile);
                        else
                        {
                            CreateFile((VUDeviceFile)VUFile);
                            // This builds a detached control with its handlers attached, but it is
                            // never added to pnContainer. So after a successful upload the row
                            // stays removed from view whether or not the file was deleted.
                            CreateFile((VUDeviceBaseFile)VUFile);
                        }
                    }
                }
            }
            finally
            {
                // Cleanup order is banner, then listener, then cursor, and it runs on both success
                // and failure.
                RemoveProgress();
                VUListener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Detaches from the listener before the form goes away, so the shared listener no longer
        /// calls into a closed form.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                if (VUListener != null)
                {
                    VUListener.VUToolDetected -= new EventHandler(VUTool_VUToolDetected);
                    VUListener.VUToolRemoved -= new EventHandler(VUTool_VUToolRemoved);

                    // The listener is restarted on close if it was not running, so device
                    // detection continues after the form is gone.
                    if (!VUListener.IsRunning)
                        VUListener.Start();
                }

                // Errors while closing are only written to the console, so the form always
                // finishes closing.
                SqlCon.Close();
            }
            catch (Exception Exp)
            {
                Console.WriteLine("VDOBooster::OnFormClosing");
                Console.WriteLine("Programm wird trotz SQL-Fehler beendet");
                Console.WriteLine(Exp.Message);
                Console.WriteLine(Exp.StackTrace);
                Console.WriteLine();
            }

            // Sits outside the try, so the base class raises FormClosing for its subscribers even
            // when the cleanup above threw.
            base.OnFormClosing(e);
        }

        void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void btDetail_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes true, so only files with Marked set are processed. The save button passes false
        /// and processes every listed file.
        /// </summary>
        void btUpgrade_Click(object sender, EventArgs e)
        {
            DigiTool_SaveFiles(true);
        }

        /// <summary>
        /// Counts the entries in VUFiles whose Marked flag is set. For example, 3 marked files out
        /// of 5 give 3.
        /// </summary>
        int NumberFilesSelected()
        {
            int Result = 0;
            foreach (VUDeviceFile F in VUFiles)
            {
                if (F.Marked)
                    Result++;
            }

            return Result;
        }

        /// <summary>
        /// returns true if file was uploaded successfully
        /// </summary>
        bool UploadAndRemove(VUDeviceFile VUFile)
        {
            System.IO.FileStream S = null;
            bool Result = false;
            byte[] Data;
            
            // A new importer is created on each call, bound to the form's SQL connection.
            DigitalFileImport importer = new DigitalFileImport(this.SqlCon);

            try
            {
                // The whole file is loaded into memory in one read. The int cast limits this to
                // files under 2 GB. If an exception occurs before Close, the stream is left open.
                S = new System.IO.FileStream(VUFile.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Data = new Byte[S.Length];
                S.Read(Data, 0, (int)S.Length);
                S.Close();

                // The file type picks the import method. Both branches pass the MemoryCard source,
                // the device type name and the file path, with null as the last argument.
                if (VUFile.FileType == VUDeviceFileType.VehicleUnit)
                {
                    // A non-null result from the importer counts as success. Only then is the file
                    // archived and flagged InZenvavia. Files of any other type, such as
                    // VDOSpecial, are read but never imported, and the method returns false for
                    // them.
                    if (importer.ImportVehicleFile(Data, TachoDataSources.MemoryCard, this.CurrentDevice().DeviceType.ToString(), VUFile.FileName, null) != null)
                    {
                        // Archiving runs before the success flag is set. If it throws, the catch
                        // below returns false and the file is not flagged as imported.
                        ArchiveUploadedFile(VUFile);

                        VUFile.InZenvavia = true;
                        Result = true;
                    }
                }
                else if (VUFile.FileType == VUDeviceFileType.DriverCard)
                {
                    // Mirrors the vehicle branch, using the driver import method.
                    if (importer.ImportDriverFile(Data, TachoDataSources.MemoryCard, this.CurrentDevice().DeviceType.ToString(), VUFile.FileName, null) != null)
                    {
                        ArchiveUploadedFile(VUFile);

                        VUFile.InZenvavia = true;
                        Result = true;
                    }
                }
            }
            catch (Exception Exp)
            {
                // A failure is written to the console and the message log. The false result makes
                // callers leave both the file and its row as they were.
                System.Console.WriteLine("VUDevice_DevForm :: SaveRemove Error : " + Exp.Message);
                tmMessage.LogError(Exp, "VUDevice_DevForm :: SaveRemove");
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Reads the stored setting values, not the Settings tab checkboxes, so changes that were
        /// ticked but not saved do not take effect here.
        /// </summary>
        void ArchiveUploadedFile(VUDeviceFile Digi)
        {
            if (tmSettings.VUDeviceArchiveUploadedFiles == true)
            {
                //create directory if it doesn't exist
                if (!System.IO.Directory.Exists(tmSettings.VUDeviceArchiveDirectory))
                    System.IO.Directory.CreateDirectory(tmSettings.VUDeviceArchiveDirectory);

                //create filename for current digi-file
                string NewFile = Digi.ConstructFileName();
                NewFile = System.IO.Path.Combine(tmSettings.VUDeviceArchiveDirectory, NewFile);
                
                //check wether file already exists
                //in archive and create a unique filename
                string SearchFile = NewFile;
                int Number = 0;
                // This finds the first free name by inserting a counter before the ".v1b" that
                // ConstructFileName ends with. For example, name.v1b becomes name_1.v1b, then
                // name_2.v1b.
                while (System.IO.File.Exists(SearchFile))
                {
                    Number++;
                    // SearchFile is rebuilt from NewFile on each pass, so suffixes do not stack.
                    // The second pass gives name_2.v1b, not name_1_2.v1b.
                    SearchFile = NewFile;
                    SearchFile = SearchFile.Replace(".v1b", "_" + Number.ToString() + ".v1b");
                }
                
                // The copy happens before the caller removes or deletes the device file, so an
                // archived copy exists before the original can go. If the copy throws,
                // UploadAndRemove catches the exception and returns false even though the database
                // import already succeeded.
                System.IO.File.Copy(Digi.FileName, SearchFile);
            }
        }

        /// <summary>
        /// Wired in InitializeComponent to btRead's click, and Resume below to btView's. Both
        /// buttons are created with Visible set to false.
        /// </summary>
        void Pause(object sender, EventArgs e)
        {
            VUListener.Pause();
        }

        void Resume(object sender, EventArgs e)
        {
            VUListener.Resume();
        }

        /// <summary>
        /// saves all files
        /// </summary>
        void btSave_Click(object sender, EventArgs e)
        {
            DigiTool_SaveFiles(false);
        }

        /// <summary>
        /// Runs the same import, remove, then delete-or-mark sequence as a single upload, for each
        /// file that qualifies. It then reports the total in a message box.
        /// </summary>
        private void DigiTool_SaveFiles(bool OnlySelected)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                VUListener.Pause();

                Progress("Saving Files");

                int NumberSaved = 0;

                int numberDriver = 0;
                int numberVehicle = 0;
                int numberVDO = 0;

                // RemoveFile changes pnContainer's controls, not VUFiles, so removing rows does
                // not disturb this enumeration.
                foreach (VUDeviceFile F in VUFiles)
                {
                    // When OnlySelected is false, every listed file is processed. When it is true,
                    // only files with Marked set are processed. Files already flagged
                    // InZenvavia are skipped in both cases, so repeated clicks do not import
                    // the same file twice.
                    if ((!OnlySelected) || ((OnlySelected)
                        && F.Marked))
                    {
                        if (!F.InZenvavia)
                        {
                            if (UploadAndRemove(F))
                            {
                                // A false result here, because the row is no longer in the panel,
                                // skips deleting and marking, but the file still counts as saved
                                // below.
                                if (RemoveFile((VUDeviceBaseFile)F))
                                {
                                    if (tmSettings.VUDeviceRemoveUploadedFiles)
                                        DeleteUploadedFile(F);
                                    else
                                    {
                                        CreateFile(F);
                                        CreateFile((VUDeviceBaseFile)F);
                                    }
                                }

                                // The counter is only increased after a successful import, whether
                                // or not removing the row succeeded. The per-type counters are
                                // filled but are not shown in the message.
                                NumberSaved++;

                                switch (F.FileType)
                                {
                                    case VUDeviceFileType.DriverCard: numberDriver++; break;
                                    case VUDeviceFileType.VehicleUnit: numberVehicle++; break;
                                    case VUDeviceFileType.VDOSpecial: numberVDO++; break;
                                }
                            }
                        }
                    }
                }

                // Only the total is reported. A count of zero shows the message that no files were
                // updated.
                if (NumberSaved > 0)
                    MessageBox.Show(
                        "Es wurde(n) " + NumberSaved.ToString() + 
                        " Datei(en) erfolgreich aktualisiert. Chips bitte vorsichtig entfernen."
                    );
                else
                    MessageBox.Show(
                        "Es wurden keine Dateien aktualisert."
                    );
            }
            catch (Exception Exp)
            {
                // Any exception ends the whole loop. Files processed before it keep their imported
                // state, and the error is also shown in a dialog with the client ID.
                System.Console.Write("DigiTool_SaveFiles");
                System.Console.Write(Exp.Message);
                System.Console.Write(Exp.StackTrace);

                tmMessage.LogError(Exp, "DigiTool_SaveFiles");

                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    Exp.Message,
                    "Error",
                    Exp, tmSettings.ClientID);
            }
            finally
            {
                // Runs after the message box is closed, so the banner and paused listener stay in
                // place while the message is shown.
                RemoveProgress();
                VUListener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Marks the file as handled both on disk, through its attributes, and in memory, through
        /// the flag that batch saves check before importing.
        /// </summary>
        void CreateFile(VUDeviceFile Digi)
        {
            // Setting the attribute to Archive alone replaces all other attributes on the file,
            // for example ReadOnly or Hidden.
            System.IO.File.SetAttributes(Digi.FileName, System.IO.FileAttributes.Archive);
            // With this flag set, later batch saves skip the file even though it stays on the
            // device.
            Digi.InZenvavia = true;
            // DoEvents lets the UI repaint during long loops, but it also lets queued clicks and
            // BeginInvoke device events run in the middle of an operation.
            Application.DoEvents();
        }

        /// <summary>
        /// This returns true only if the row was still shown, which is the caller's cue to go on
        /// deleting or marking the file. Handlers are detached so the removed control no longer
        /// triggers actions.
        /// </summary>
        bool RemoveFile(VUDeviceBaseFile Digi)
        {
            if (Digi.FormControl != null)
            {
                if (pnContainer.Controls.Contains(Digi.FormControl))
                {
                    Digi.FormControl.UploadFile -= new DigiVUFileDelegate(FormControl_UploadFile);
                    Digi.FormControl.SaveFile -= new DigiVUFileDelegate(FormControl_SaveFile);
                    Digi.FormControl.DeleteFile -= new DigiVUFileDelegate(FormControl_DeleteFile);

                    // Takes the row control out of the panel without disposing it.
                    pnContainer.Controls.Remove(Digi.FormControl);
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// This overload takes the base type. The call sites cast explicitly to reach it, because
        /// otherwise overload resolution would pick the VUDeviceFile version.
        /// </summary>
        void CreateFile(VUDeviceBaseFile Digi)
        {
            VUFileControl VUControl = new VUFileControl();
            VUControl.Dock = DockStyle.Top;
            VUControl.SetTachoImage(Digi);
            VUControl.UploadFile += new DigiVUFileDelegate(FormControl_UploadFile);
            VUControl.SaveFile += new DigiVUFileDelegate(FormControl_SaveFile);
            VUControl.DeleteFile += new DigiVUFileDelegate(FormControl_DeleteFile);
        }

        void DeleteUploadedFile(VUDeviceFile Digi)
        {
            // The file is deleted only when the delete setting is on and the file has been
            // imported. This guard also covers callers that did not check the setting themselves.
            if ((tmSettings.VUDeviceRemoveUploadedFiles) && (Digi.InZenvavia))
                System.IO.File.Delete(Digi.FileName);
        }

        /// <summary>
        /// Sets the banner text and shows the banner. DoEvents lets it paint before the following
        /// work blocks the UI thread.
        /// </summary>
        void Progress(string Text)
        {
            lbContent.Text = Text;
            pnProgress.Visible = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Also pumps messages, so the hidden banner is repainted right away.
        /// </summary>
        void RemoveProgress()
        {
            pnProgress.Visible = false;
            Application.DoEvents();
        }

        void lbHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// opens Dialog to check the DigiTool Status
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            // Opens the status dialog with the same listener and SQL connection that the form
            // uses.
            VUDeviceListenerStatusForm.LoadVUListenerStatus(this.VUListener, this.SqlCon);
        }
        #endregion

        #region FileList
        private void DigiTool_DeleteFile(VUDeviceFile File)
        {
            try
            {
                // The wait cursor is already set while the confirmation box is shown.
                this.Cursor = Cursors.WaitCursor;

                // The file is deleted directly on the device and cannot be undone, which is why
                // confirmation is required first.
                if (MessageBox.Show("Sie sind dabei diese Datei zu löschen.", "Achtung", 
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

                // The listener is paused only after the user confirms.
                VUListener.Pause();

                Progress("Searching Files");

                System.IO.File.Delete(File.FileName);

                // The entry stays in VUFiles. Only its row is taken off the panel, without
                // detaching its handlers.
                if (File.FormControl != null)
                    if (pnContainer.Controls.Contains(File.FormControl))
                        pnContainer.Controls.Remove(File.FormControl);
            }
            catch (Exception Exception)
            {
                tmMessage.LogError(Exception, "DigiTool_DeleteFile");
                // Errors are logged and also shown to the user, and the finally block still
                // resumes the listener.
                System.Windows.Forms.MessageBox.Show(Exception.Message, "Error");
            }
            finally
            {
                RemoveProgress();
                VUListener.Resume();
                this.Cursor = Cursors.Default;
            }
        }

        private void DigiTool_SaveFile(VUDeviceFile File)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Returns only on Cancel. Any other result goes on to copy into the selected path.
                FolderBrowserDialog F = new FolderBrowserDialog();

                if (F.ShowDialog() == DialogResult.Cancel)
                    return;

                VUListener.Pause();

                Progress("Searching Files");

                // Uses the same naming scheme as archiving, so a saved copy has the name an
                // archived copy would have before any numeric suffix.
                string NewFile = File.ConstructFileName();
                NewFile = System.IO.Path.Combine(F.SelectedPath, NewFile);

                // Copy fails if the target name already exists in the chosen folder. Unlike
                // archiving, no unique suffix is added here, and the error is shown to the user.
                System.IO.File.Copy(File.FileName, NewFile);
            }
            catch (Exception Exception)
            {
                tmMessage.LogError(Exception, "DigiTool_SaveFile");
                System.Windows.Forms.MessageBox.Show(Exception.Message, "Error");
            }
            finally
            {
                RemoveProgress();
                VUListener.Resume();
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Settings
        void btOpenDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The new-folder button lets the user create the archive folder from inside the
                // dialog.
                FolderBrowserDialog fdb = new FolderBrowserDialog();
                fdb.ShowNewFolderButton = true;
                fdb.Description = "Ordner für archivierte Dateien auswählen";

                if (fdb.ShowDialog() == DialogResult.OK)
                {
                    // The save button is only enabled when the folder actually changed.
                    if (tbArchiveDirectory.Text != fdb.SelectedPath)
                    {
                        // The text box is read-only, so this picker and the default button are the
                        // only ways the directory changes.
                        tbArchiveDirectory.Text = fdb.SelectedPath;
                        btSaveStettings.Enabled = true;
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        void btDefault_Click(object sender, EventArgs e)
        {
            // Checked raises CheckedChanged only when the value actually changes. If both boxes
            // are already checked, this click leaves the save button as it was.
            chkArchive.Checked = true;
            chkDelete.Checked = true;
            // This changes the checkboxes, which enables saving through their CheckedChanged
            // handlers. The directory alone does not enable it.
            tbArchiveDirectory.Text = tmSettings.GetDefaultVUDeviceArchiveDirectory();
        }

        /// <summary>
        /// Saves what the Settings tab shows, not what is currently stored. The upload logic reads
        /// tmSettings, so it applies the new values only after this save.
        /// </summary>
        void btSaveStettings_Click(object sender, EventArgs e)
        {
            // Settings are stored through the form's SQL connection, and the save button is
            // disabled until the next change.
            tmSettings.SetVUDevice(this.SqlCon,
                chkDelete.Checked, chkArchive.Checked, tbArchiveDirectory.Text);

            btSaveStettings.Enabled = false;
        }

        /// <summary>
        /// Any toggle enables saving, even one that sets the box back to its stored value.
        /// </summary>
        void chkArchive_CheckedChanged(object sender, EventArgs e)
        {
            btSaveStettings.Enabled = true;
        }

        void chkDelete_CheckedChanged(object sender, EventArgs e)
        {
            btSaveStettings.Enabled = true;
        }
        #endregion

        #region Designer Functions
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent and stays null here, so only
            // base.Dispose runs. The child controls are disposed by the base class through the
            // form's control collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbHeader = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btDetail = new System.Windows.Forms.Button();
            this.pnContent = new System.Windows.Forms.Panel();
            this.btView = new System.Windows.Forms.Button();
            this.btRead = new System.Windows.Forms.Button();
            this.gbInlineClampOn = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbType = new System.Windows.Forms.TextBox();
            this.pnProcess = new System.Windows.Forms.Panel();
            this.tcControl = new System.Windows.Forms.TabControl();
            this.tpFiles = new System.Windows.Forms.TabPage();
            this.pnContainer = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbCardSize = new System.Windows.Forms.Label();
            this.lbMax15 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.btUpgrade = new System.Windows.Forms.Button();
            this.tpHardware = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbSpaceUsed = new System.Windows.Forms.Label();
            this.pbBar = new System.Windows.Forms.ProgressBar();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSpaceFree = new System.Windows.Forms.TextBox();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btSaveStettings = new System.Windows.Forms.Button();
            this.btDefault = new System.Windows.Forms.Button();
            this.btOpenDirectory = new System.Windows.Forms.Button();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.chkArchive = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbArchiveDirectory = new System.Windows.Forms.TextBox();
            this.pnProgress = new System.Windows.Forms.Panel();
            this.lbContent = new System.Windows.Forms.Label();
            this.lbHeaderContent = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.pnContent.SuspendLayout();
            this.gbInlineClampOn.SuspendLayout();
            this.pnProcess.SuspendLayout();
            this.tcControl.SuspendLayout();
            this.tpFiles.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tpHardware.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbHeader
            // 
            this.lbHeader.BackColor = System.Drawing.Color.White;
            this.lbHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHeader.Location = new System.Drawing.Point(0, 0);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(836, 40);
            this.lbHeader.TabIndex = 0;
            this.lbHeader.Text = " Profitool";
            this.lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbHeader.Click += new System.EventHandler(this.lbHeader_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(749, 12);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "Schließen";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 609);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(836, 47);
            this.panel1.TabIndex = 3;
            // 
            // btDetail
            // 
            this.btDetail.Location = new System.Drawing.Point(311, 26);
            this.btDetail.Name = "btDetail";
            this.btDetail.Size = new System.Drawing.Size(111, 23);
            this.btDetail.TabIndex = 1;
            this.btDetail.Text = "Details";
            this.btDetail.UseVisualStyleBackColor = true;
            this.btDetail.Visible = false;
            // 
            // pnContent
            // 
            this.pnContent.Controls.Add(this.btView);
            this.pnContent.Controls.Add(this.btRead);
            this.pnContent.Controls.Add(this.gbInlineClampOn);
            this.pnContent.Controls.Add(this.btDetail);
            this.pnContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnContent.Location = new System.Drawing.Point(0, 120);
            this.pnContent.Name = "pnContent";
            this.pnContent.Size = new System.Drawing.Size(836, 68);
            this.pnContent.TabIndex = 5;
            this.pnContent.Visible = false;
            // 
            // btView
            // 
            this.btView.Location = new System.Drawing.Point(545, 26);
            this.btView.Name = "btView";
            this.btView.Size = new System.Drawing.Size(111, 23);
            this.btView.TabIndex = 9;
            this.btView.Text = "Anzeige";
            this.btView.UseVisualStyleBackColor = true;
            this.btView.Visible = false;
            this.btView.Click += new System.EventHandler(this.Resume);
            // 
            // btRead
            // 
            this.btRead.Location = new System.Drawing.Point(428, 26);
            this.btRead.Name = "btRead";
            this.btRead.Size = new System.Drawing.Size(111, 23);
            this.btRead.TabIndex = 8;
            this.btRead.Text = "Auslesen";
            this.btRead.UseVisualStyleBackColor = true;
            this.btRead.Visible = false;
            this.btRead.Click += new System.EventHandler(this.Pause);
            // 
            // gbInlineClampOn
            // 
            this.gbInlineClampOn.Controls.Add(this.label3);
            this.gbInlineClampOn.Controls.Add(this.tbType);
            this.gbInlineClampOn.Location = new System.Drawing.Point(12, 6);
            this.gbInlineClampOn.Name = "gbInlineClampOn";
            this.gbInlineClampOn.Size = new System.Drawing.Size(275, 52);
            this.gbInlineClampOn.TabIndex = 7;
            this.gbInlineClampOn.TabStop = false;
            this.gbInlineClampOn.Text = "Daten";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Gerätetyp :";
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(115, 20);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new System.Drawing.Size(148, 21);
            this.tbType.TabIndex = 4;
            // 
            // pnProcess
            // 
            this.pnProcess.Controls.Add(this.tcControl);
            this.pnProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnProcess.Enabled = false;
            this.pnProcess.Location = new System.Drawing.Point(0, 188);
            this.pnProcess.Name = "pnProcess";
            this.pnProcess.Size = new System.Drawing.Size(836, 421);
            this.pnProcess.TabIndex = 6;
            // 
            // tcControl
            // 
            this.tcControl.Controls.Add(this.tpFiles);
            this.tcControl.Controls.Add(this.tpHardware);
            this.tcControl.Controls.Add(this.tpSettings);
            this.tcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcControl.Location = new System.Drawing.Point(0, 0);
            this.tcControl.Name = "tcControl";
            this.tcControl.SelectedIndex = 0;
            this.tcControl.Size = new System.Drawing.Size(836, 421);
            this.tcControl.TabIndex = 5;
            // 
            // tpFiles
            // 
            this.tpFiles.Controls.Add(this.pnContainer);
            this.tpFiles.Controls.Add(this.panel2);
            this.tpFiles.Location = new System.Drawing.Point(4, 22);
            this.tpFiles.Name = "tpFiles";
            this.tpFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tpFiles.Size = new System.Drawing.Size(828, 395);
            this.tpFiles.TabIndex = 0;
            this.tpFiles.Text = "Dateien";
            this.tpFiles.UseVisualStyleBackColor = true;
            // 
            // pnContainer
            // 
            this.pnContainer.AutoScroll = true;
            this.pnContainer.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnContainer.Location = new System.Drawing.Point(3, 69);
            this.pnContainer.Name = "pnContainer";
            this.pnContainer.Size = new System.Drawing.Size(822, 323);
            this.pnContainer.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbCardSize);
            this.panel2.Controls.Add(this.lbMax15);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.btSave);
            this.panel2.Controls.Add(this.btUpgrade);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(822, 66);
            this.panel2.TabIndex = 0;
            // 
            // lbCardSize
            // 
            this.lbCardSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCardSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCardSize.Location = new System.Drawing.Point(670, 45);
            this.lbCardSize.Name = "lbCardSize";
            this.lbCardSize.Size = new System.Drawing.Size(152, 20);
            this.lbCardSize.TabIndex = 18;
            this.lbCardSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMax15
            // 
            this.lbMax15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMax15.Location = new System.Drawing.Point(0, 45);
            this.lbMax15.Name = "lbMax15";
            this.lbMax15.Size = new System.Drawing.Size(52, 20);
            this.lbMax15.TabIndex = 17;
            this.lbMax15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label19.Location = new System.Drawing.Point(390, 45);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 20);
            this.label19.TabIndex = 17;
            this.label19.Text = "VUDO";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label20.Location = new System.Drawing.Point(630, 45);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 20);
            this.label20.TabIndex = 16;
            this.label20.Text = "9";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.Location = new System.Drawing.Point(590, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 20);
            this.label16.TabIndex = 15;
            this.label16.Text = "8";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.Location = new System.Drawing.Point(550, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 20);
            this.label15.TabIndex = 14;
            this.label15.Text = "7";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Location = new System.Drawing.Point(510, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 20);
            this.label14.TabIndex = 13;
            this.label14.Text = "6";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label14.UseMnemonic = false;
            // 
            // label13
            // 
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label13.Location = new System.Drawing.Point(470, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 20);
            this.label13.TabIndex = 12;
            this.label13.Text = "5";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.Location = new System.Drawing.Point(430, 45);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 20);
            this.label12.TabIndex = 11;
            this.label12.Text = "Vehicle";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.Location = new System.Drawing.Point(350, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 20);
            this.label10.TabIndex = 10;
            this.label10.Text = "4";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Location = new System.Drawing.Point(200, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(151, 20);
            this.label9.TabIndex = 9;
            this.label9.Text = "Not Forced Replacement";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Location = new System.Drawing.Point(51, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 20);
            this.label7.TabIndex = 8;
            this.label7.Text = "Forced Replacement";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(5, 9);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(111, 23);
            this.btSave.TabIndex = 7;
            this.btSave.Text = "save";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btUpgrade
            // 
            this.btUpgrade.Location = new System.Drawing.Point(122, 9);
            this.btUpgrade.Name = "btUpgrade";
            this.btUpgrade.Size = new System.Drawing.Size(111, 23);
            this.btUpgrade.TabIndex = 6;
            this.btUpgrade.Text = "upgrade selected";
            this.btUpgrade.UseVisualStyleBackColor = true;
            this.btUpgrade.Click += new System.EventHandler(this.btUpgrade_Click);
            // 
            // tpHardware
            // 
            this.tpHardware.Controls.Add(this.groupBox1);
            this.tpHardware.Location = new System.Drawing.Point(4, 22);
            this.tpHardware.Name = "tpHardware";
            this.tpHardware.Padding = new System.Windows.Forms.Padding(3);
            this.tpHardware.Size = new System.Drawing.Size(828, 395);
            this.tpHardware.TabIndex = 3;
            this.tpHardware.Text = "Gerät";
            this.tpHardware.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbSpaceUsed);
            this.groupBox1.Controls.Add(this.pbBar);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.tbSpaceFree);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(569, 114);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Speicherplatz";
            // 
            // lbSpaceUsed
            // 
            this.lbSpaceUsed.AutoSize = true;
            this.lbSpaceUsed.Location = new System.Drawing.Point(106, 43);
            this.lbSpaceUsed.Name = "lbSpaceUsed";
            this.lbSpaceUsed.Size = new System.Drawing.Size(58, 13);
            this.lbSpaceUsed.TabIndex = 16;
            this.lbSpaceUsed.Text = "label13";
            // 
            // pbBar
            // 
            this.pbBar.Location = new System.Drawing.Point(109, 17);
            this.pbBar.Name = "pbBar";
            this.pbBar.Size = new System.Drawing.Size(440, 23);
            this.pbBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbBar.TabIndex = 15;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Verbraucht :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Frei in MB :";
            // 
            // tbSpaceFree
            // 
            this.tbSpaceFree.Location = new System.Drawing.Point(109, 74);
            this.tbSpaceFree.Name = "tbSpaceFree";
            this.tbSpaceFree.ReadOnly = true;
            this.tbSpaceFree.Size = new System.Drawing.Size(102, 21);
            this.tbSpaceFree.TabIndex = 12;
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.groupBox3);
            this.tpSettings.Location = new System.Drawing.Point(4, 22);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSettings.Size = new System.Drawing.Size(828, 395);
            this.tpSettings.TabIndex = 4;
            this.tpSettings.Text = "Einstellungen";
            this.tpSettings.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btSaveStettings);
            this.groupBox3.Controls.Add(this.btDefault);
            this.groupBox3.Controls.Add(this.btOpenDirectory);
            this.groupBox3.Controls.Add(this.chkArchive);
            this.groupBox3.Controls.Add(this.chkDelete);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.tbArchiveDirectory);
            this.groupBox3.Location = new System.Drawing.Point(8, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(812, 180);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Einstellungen";
            // 
            // btSaveStettings
            // 
            this.btSaveStettings.Enabled = false;
            this.btSaveStettings.Location = new System.Drawing.Point(127, 112);
            this.btSaveStettings.Name = "btSaveStettings";
            this.btSaveStettings.Size = new System.Drawing.Size(115, 23);
            this.btSaveStettings.TabIndex = 19;
            this.btSaveStettings.Text = "speichern";
            this.btSaveStettings.UseVisualStyleBackColor = true;
            this.btSaveStettings.Click += new System.EventHandler(this.btSaveStettings_Click);
            // 
            // btDefault
            // 
            this.btDefault.Location = new System.Drawing.Point(6, 112);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(115, 23);
            this.btDefault.TabIndex = 18;
            this.btDefault.Text = "Defaultwerte";
            this.btDefault.UseVisualStyleBackColor = true;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // btOpenDirectory
            // 
            this.btOpenDirectory.Location = new System.Drawing.Point(553, 75);
            this.btOpenDirectory.Name = "btOpenDirectory";
            this.btOpenDirectory.Size = new System.Drawing.Size(35, 23);
            this.btOpenDirectory.TabIndex = 17;
            this.btOpenDirectory.Text = "...";
            this.btOpenDirectory.UseVisualStyleBackColor = true;
            this.btOpenDirectory.Click += new System.EventHandler(this.btOpenDirectory_Click);
            // 
            // chkDelete
            // 
            this.chkDelete.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDelete.Location = new System.Drawing.Point(6, 31);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Size = new System.Drawing.Size(257, 17);
            this.chkDelete.TabIndex = 15;
            this.chkDelete.Text = "Alle neuen Dateien vom VUDevice löschen.";
            this.chkDelete.UseVisualStyleBackColor = true;
            this.chkDelete.CheckedChanged += new System.EventHandler(this.chkDelete_CheckedChanged);
            // 
            // chkArchive
            // 
            this.chkArchive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkArchive.Location = new System.Drawing.Point(6, 54);
            this.chkArchive.Name = "chkArchive";
            this.chkArchive.Size = new System.Drawing.Size(257, 17);
            this.chkArchive.TabIndex = 16;
            this.chkArchive.Text = "Alle neuen Dateien vom VUDevice archivieren.";
            this.chkArchive.UseVisualStyleBackColor = true;
            this.chkArchive.CheckedChanged += new System.EventHandler(this.chkArchive_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(107, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "Archiv Verzeichnis :";
            // 
            // tbArchiveDirectory
            // 
            this.tbArchiveDirectory.Location = new System.Drawing.Point(119, 77);
            this.tbArchiveDirectory.Name = "tbArchiveDirectory";
            this.tbArchiveDirectory.ReadOnly = true;
            this.tbArchiveDirectory.Size = new System.Drawing.Size(428, 21);
            this.tbArchiveDirectory.TabIndex = 12;
            // 
            // pnProgress
            // 
            this.pnProgress.BackColor = System.Drawing.SystemColors.Info;
            this.pnProgress.Controls.Add(this.lbContent);
            this.pnProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnProgress.Location = new System.Drawing.Point(0, 80);
            this.pnProgress.Name = "pnProgress";
            this.pnProgress.Size = new System.Drawing.Size(836, 40);
            this.pnProgress.TabIndex = 7;
            // 
            // lbContent
            // 
            this.lbContent.AutoSize = true;
            this.lbContent.Location = new System.Drawing.Point(12, 14);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new System.Drawing.Size(143, 13);
            this.lbContent.TabIndex = 3;
            this.lbContent.Text = "lbContent";
            // 
            // lbHeaderContent
            // 
            this.lbHeaderContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbHeaderContent.Location = new System.Drawing.Point(0, 40);
            this.lbHeaderContent.Name = "lbHeaderContent";
            this.lbHeaderContent.Size = new System.Drawing.Size(836, 40);
            this.lbHeaderContent.TabIndex = 8;
            this.lbHeaderContent.Text = "Bitte schließen Digitool an...";
            this.lbHeaderContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbHeaderContent.UseMnemonic = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(713, 49);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(111, 23);
            this.button2.TabIndex = 10;
            this.button2.Text = "Detail";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // VUDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 656);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.pnProcess);
            this.Controls.Add(this.pnContent);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnProgress);
            this.Controls.Add(this.lbHeaderContent);
            this.Controls.Add(this.lbHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "VUDevice_DevForm";
            this.Text = "Voodoo / Untotomeister";
            this.panel1.ResumeLayout(false);
            this.pnContent.ResumeLayout(false);
            this.gbInlineClampOn.ResumeLayout(false);
            this.gbInlineClampOn.PerformLayout();
            this.pnProcess.ResumeLayout(false);
            this.tcControl.ResumeLayout(false);
            this.tpFiles.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tpHardware.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpSettings.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnProgress.ResumeLayout(false);
            this.pnProgress.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label lbHeader;
        private Button btClose;
        private IContainer components;
        private Label lbHeaderContent;
        private Panel panel1;
        private Button btDetail;
        private Panel pnContent;
        private GroupBox gbInlineClampOn;
        private Label label3;
        private TextBox tbType;
        /// <summary>
        /// Shown by Progress and hidden by RemoveProgress. It stays visible in the removed state to
        /// show the not-detected text.
        /// </summary>
        private Panel pnProgress;
        private Label lbContent;
        /// <summary>
        /// Disabled until a device is detected, which disables all three tabs, the Settings tab
        /// included.
        /// </summary>
        private Panel pnProcess;
        private TabControl tcControl;
        private TabPage tpFiles;
        /// <summary>
        /// Holds one VUFileControl per listed file. It is cleared by CreateFileList and the removal
        /// handler, and rows are removed one by one by RemoveFile and the delete handler.
        /// </summary>
        private Panel pnContainer;
        private Panel panel2;
        private Label lbCardSize;
        private Label lbMax15;
        private Label label19;
        private Label label20;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label10;
        private Label label9;
        private Label label7;
        private Button btSave;
        private Button btUpgrade;
        private TabPage tpHardware;
        private GroupBox groupBox1;
        /// <summary>
        /// Shows the used share as a bare number. It is emptied at the start of each detection and
        /// filled only if the drive size query succeeds.
        /// </summary>
        private Label lbSpaceUsed;
        /// <summary>
        /// Maximum and Value are in whole megabytes, set by the detected handler.
        /// </summary>
        private ProgressBar pbBar;
        private Label label11;
        private Label label8;
        private TextBox tbSpaceFree;
        private TabPage tpSettings;
        private GroupBox groupBox3;
        /// <summary>
        /// Enabled by checkbox toggles and by choosing a new directory. It is disabled again by
        /// EstablishForm and after each save.
        /// </summary>
        private Button btSaveStettings;
        private Button btDefault;
        private Button btOpenDirectory;
        private CheckBox chkDelete;
        private CheckBox chkArchive;
        private Label label17;
        /// <summary>
        /// Read-only in the designer, so it reflects only the stored value, the picker's choice or
        /// the default directory.
        /// </summary>
        private TextBox tbArchiveDirectory;
        private Button btView;
        private Button btRead;
        private Button button2;
        #endregion
    }
}
