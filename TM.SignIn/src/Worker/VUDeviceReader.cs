/*
 * Lists the driver-card and vehicle-unit files waiting on a connected download device, one
 * VUFileControl per file, and imports them into the database through DigitalFileImport. The
 * constructor reads from whichever device the shared VUDeviceListener reports, fills pnlUploads,
 * and subscribes to the listener's removal events so the form closes when the device goes away. A
 * control's UploadFile event runs UploadFileEventHandler, which pauses the listener and dispatches
 * on the file's runtime type to one of two import overloads. Each overload imports the data, may
 * write an archive copy, deletes the local file or archives the item on the device, then drops the
 * control and refreshes the waiting count. The right-hand header button imports every remaining
 * file in one paused batch, and the header layout is recomputed from percentage fields on size and
 * full-screen changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using VelvoVex;
using TM.Server;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.TextCtrl;
using Zenvavia.VUTools;
using System.IO;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// Kiosk form listing driver-card and vehicle-unit files on a connected download device,
    /// letting each one (or all) be imported, archived and cleared. It closes itself when the
    /// device is removed.
    /// </summary>
    public class VUDeviceReader : FormSignInBase
    {
        /// <summary>
        /// Shared device listener passed in by the caller; it supplies the device objects, is
        /// paused around every import and raises the removal events that close the form.
        /// </summary>
        private VUDeviceListener vuListener = null;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Its SqlCon is handed to each DigitalFileImport the import overloads create.
        /// </summary>
        private VelvoVex.Linkage link = null;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlHeader;
        private VelvoVex.Controls.Button.rrButton btnMenu;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.Label lblFooter;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblBody;
        /// <summary>
        /// Holds one VUFileControl per waiting file; formatFooter reports its control count as the
        /// number waiting.
        /// </summary>
        private System.Windows.Forms.Panel pnlUploads;
        /// <summary>
        /// Despite its name, clicking this button imports every file still listed, through
        /// btnAboutValnenix_Click.
        /// </summary>
        private VelvoVex.Controls.Button.rrButton btnAboutValnenix;
        private System.Windows.Forms.Panel pnlBodyHeader;
        private System.Windows.Forms.Label lblVehicleReg;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.Label lblFound;
        private System.Windows.Forms.Label lblDownloadDate;
        private System.Windows.Forms.Label lblDriverName;
        private System.Windows.Forms.Label lblDriverSurname;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblVehicleKms;
        private System.Windows.Forms.Label lblVehicleVRN;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblHeader;
        /// <summary>
        /// Header and footer height as a percentage of client height; used only by
        /// formatHeaderAndFooter.
        /// </summary>
        private float headerHeightPercentage = 9.836f;
        /// <summary>
        /// Button height as a percentage of the header height, not of the form.
        /// </summary>
        private float headerbuttonHeightPercentage = 55.556f;
        /// <summary>
        /// Button width as a percentage of the client width.
        /// </summary>
        private float headerButtonWidthPercentage = 16.666f;

        /// <summary>
        /// The listener is dereferenced at once, so it must not be null, and the form shows itself
        /// at the end, so callers need not call Show.
        /// </summary>
        public VUDeviceReader(VelvoVex.Linkage link, FormLoadInfo forminfo, VUDeviceListener vuListener) {
            this.link = link;
            this.vuListener = vuListener;
            // Must run first, because every later step writes to controls that only exist after
            // this call.
            InitializeComponent();
            this.FormatForm(forminfo);
            // Sets the caption and button texts; the caption is replaced again near the end of the
            // constructor.
            SetupLanguage();
            formatDisplay();
            formatHeaderAndFooter();
            // If both device kinds report connected, only the VUTool files are listed; Valnenix is
            // read only when no VUTool is present.
            if (vuListener.VUTool.DeviceConnected) {
                PopulateFilesFromDigitalDevice();
            } else if (vuListener.Valnenix.DeviceConnnected) {
                PopulateFilesFromValnenixDevice();
            }
            // Removal handlers are attached after the list is built and detached again in
            // OnClosing, so the listener does not keep calling into a closed form.
            vuListener.VUToolRemoved += new EventHandler(VUToolRemovedEventHandler);
            vuListener.ValnenixToolRemoved += new EventHandler(ValnenixToolRemovedEventHandler);
            // Overwrites the caption SetupLanguage set, so the window title is the service product
            // name.
            this.Text = TM.Settings.tmSettings.ServiceProductName;
            this.Show();
        }

        private void ValnenixToolRemovedEventHandler(object sender, EventArgs e) {
            // BeginInvoke queues Close onto the form's UI thread, so this handler can be raised
            // from any thread without touching the form cross-thread.
            this.BeginInvoke(new VUToolListenerDelegte(() => {
                this.Close();
            }));
        }
        /// <summary>
        /// Works like the Valnenix handler; the queued Close runs OnClosing, which detaches both
        /// handlers.
        /// </summary>
        private void VUToolRemovedEventHandler(object sender, EventArgs e) {
            this.BeginInvoke(new VUToolListenerDelegte(() => {
                this.Close();
            }));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblFooter = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btnAboutValnenix = new VelvoVex.Controls.Button.rrButton();
            this.btnMenu = new VelvoVex.Controls.Button.rrButton();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlUploads = new System.Windows.Forms.Panel();
            this.pnlBodyHeader = new System.Windows.Forms.Panel();
            this.lblFormat = new System.Windows.Forms.Label();
            this.lblFound = new System.Windows.Forms.Label();
            this.lblDownloadDate = new System.Windows.Forms.Label();
            this.lblDriverName = new System.Windows.Forms.Label();
            this.lblDriverSurname = new System.Windows.Forms.Label();
            this.lblFileCount = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblVehicleKms = new System.Windows.Forms.Label();
            this.lblVehicleVRN = new System.Windows.Forms.Label();
            this.lblVehicleReg = new System.Windows.Forms.Label();
            this.lblBody = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.lblHeader = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.pnlBodyHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFooter.Controls.Add(this.lblFooter);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 323);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(909, 39);
            this.pnlFooter.TabIndex = 7;
            // 
            // lblFooter
            // 
            this.lblFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFooter.Location = new System.Drawing.Point(0, 0);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(909, 39);
            this.lblFooter.TabIndex = 4;
            this.lblFooter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.Controls.Add(this.btnAboutValnenix);
            this.pnlHeader.Controls.Add(this.btnMenu);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(909, 39);
            this.pnlHeader.TabIndex = 10;
            // 
            // btnAboutValnenix
            // 
            this.btnAboutValnenix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAboutValnenix.BackColor = System.Drawing.SystemColors.Control;
            this.btnAboutValnenix.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnAboutValnenix.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAboutValnenix.FlatAppearance.BorderSize = 0;
            this.btnAboutValnenix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAboutValnenix.Font = new System.Drawing.Font("Arial", 9.45F, System.Drawing.FontStyle.Bold);
            this.btnAboutValnenix.FontAutoSize = true;
            this.btnAboutValnenix.FontAutoSizePercentage = 45F;
            this.btnAboutValnenix.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnAboutValnenix.Location = new System.Drawing.Point(777, 9);
            this.btnAboutValnenix.Name = "btnAboutValnenix";
            this.btnAboutValnenix.Size = new System.Drawing.Size(120, 21);
            this.btnAboutValnenix.StGeorge = false;
            this.btnAboutValnenix.TabIndex = 7;
            this.btnAboutValnenix.Text = "close";
            this.btnAboutValnenix.UseDefaultScheme = false;
            this.btnAboutValnenix.UseVisualStyleBackColor = false;
            this.btnAboutValnenix.Click += new System.EventHandler(this.btnAboutValnenix_Click);
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.SystemColors.Control;
            this.btnMenu.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMenu.FlatAppearance.BorderSize = 0;
            this.btnMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMenu.Font = new System.Drawing.Font("Arial", 9.45F, System.Drawing.FontStyle.Bold);
            this.btnMenu.FontAutoSize = true;
            this.btnMenu.FontAutoSizePercentage = 45F;
            this.btnMenu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnMenu.Location = new System.Drawing.Point(10, 9);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(120, 21);
            this.btnMenu.StGeorge = false;
            this.btnMenu.TabIndex = 6;
            this.btnMenu.Text = "Menu";
            this.btnMenu.UseDefaultScheme = false;
            this.btnMenu.UseVisualStyleBackColor = false;
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBody.Controls.Add(this.pnlUploads);
            this.pnlBody.Controls.Add(this.pnlBodyHeader);
            this.pnlBody.Controls.Add(this.lblBody);
            this.pnlBody.Controls.Add(this.lblHeader);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 39);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(909, 284);
            this.pnlBody.TabIndex = 12;
            // 
            // pnlUploads
            // 
            this.pnlUploads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUploads.Location = new System.Drawing.Point(0, 128);
            this.pnlUploads.Name = "pnlUploads";
            this.pnlUploads.Size = new System.Drawing.Size(909, 156);
            this.pnlUploads.TabIndex = 5;
            // 
            // pnlBodyHeader
            // 
            this.pnlBodyHeader.Controls.Add(this.lblFormat);
            this.pnlBodyHeader.Controls.Add(this.lblFound);
            this.pnlBodyHeader.Controls.Add(this.lblDownloadDate);
            this.pnlBodyHeader.Controls.Add(this.lblDriverName);
            this.pnlBodyHeader.Controls.Add(this.lblDriverSurname);
            this.pnlBodyHeader.Controls.Add(this.lblFileCount);
            this.pnlBodyHeader.Controls.Add(this.lblFrom);
            this.pnlBodyHeader.Controls.Add(this.lblTo);
            this.pnlBodyHeader.Controls.Add(this.lblVehicleKms);
            this.pnlBodyHeader.Controls.Add(this.lblVehicleVRN);
            this.pnlBodyHeader.Controls.Add(this.lblVehicleReg);
            this.pnlBodyHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBodyHeader.Location = new System.Drawing.Point(0, 79);
            this.pnlBodyHeader.Name = "pnlBodyHeader";
            this.pnlBodyHeader.Size = new System.Drawing.Size(909, 49);
            this.pnlBodyHeader.TabIndex = 6;
            // 
            // lblFormat
            // 
            this.lblFormat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFormat.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblFormat.Location = new System.Drawing.Point(0, 14);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(60, 32);
            this.lblFormat.TabIndex = 28;
            this.lblFormat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFound
            // 
            this.lblFound.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFound.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblFound.Location = new System.Drawing.Point(408, 14);
            this.lblFound.Name = "lblFound";
            this.lblFound.Size = new System.Drawing.Size(60, 32);
            this.lblFound.TabIndex = 29;
            this.lblFound.Text = "From:";
            this.lblFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDownloadDate
            // 
            this.lblDownloadDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDownloadDate.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblDownloadDate.Location = new System.Drawing.Point(762, 14);
            this.lblDownloadDate.Name = "lblDownloadDate";
            this.lblDownloadDate.Size = new System.Drawing.Size(60, 32);
            this.lblDownloadDate.TabIndex = 27;
            this.lblDownloadDate.Text = "Date:";
            this.lblDownloadDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDriverName
            // 
            this.lblDriverName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDriverName.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblDriverName.Location = new System.Drawing.Point(703, 14);
            this.lblDriverName.Name = "lblDriverName";
            this.lblDriverName.Size = new System.Drawing.Size(60, 32);
            this.lblDriverName.TabIndex = 26;
            this.lblDriverName.Text = "First:";
            this.lblDriverName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDriverSurname
            // 
            this.lblDriverSurname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDriverSurname.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblDriverSurname.Location = new System.Drawing.Point(644, 14);
            this.lblDriverSurname.Name = "lblDriverSurname";
            this.lblDriverSurname.Size = new System.Drawing.Size(60, 32);
            this.lblDriverSurname.TabIndex = 25;
            this.lblDriverSurname.Text = "Last:";
            this.lblDriverSurname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFileCount
            // 
            this.lblFileCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFileCount.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblFileCount.Location = new System.Drawing.Point(585, 14);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(60, 32);
            this.lblFileCount.TabIndex = 24;
            this.lblFileCount.Text = "Last";
            this.lblFileCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFileCount.UseMnemonic = false;
            // 
            // lblFrom
            // 
            this.lblFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrom.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblFrom.Location = new System.Drawing.Point(526, 14);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(60, 32);
            this.lblFrom.TabIndex = 23;
            this.lblFrom.Text = "To:";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTo
            // 
            this.lblTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTo.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblTo.Location = new System.Drawing.Point(467, 14);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(60, 32);
            this.lblTo.TabIndex = 22;
            this.lblTo.Text = "KMs:";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVehicleKms
            // 
            this.lblVehicleKms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblVehicleKms.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblVehicleKms.Location = new System.Drawing.Point(258, 14);
            this.lblVehicleKms.Name = "lblVehicleKms";
            this.lblVehicleKms.Size = new System.Drawing.Size(151, 32);
            this.lblVehicleKms.TabIndex = 20;
            this.lblVehicleKms.Text = "VRN:";
            this.lblVehicleKms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVehicleVRN
            // 
            this.lblVehicleVRN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblVehicleVRN.Font = new System.Drawing.Font("Arial", 12.5F, System.Drawing.FontStyle.Bold);
            this.lblVehicleVRN.Location = new System.Drawing.Point(59, 14);
            this.lblVehicleVRN.Name = "lblVehicleVRN";
            this.lblVehicleVRN.Size = new System.Drawing.Size(200, 32);
            this.lblVehicleVRN.TabIndex = 19;
            this.lblVehicleVRN.Text = "Vehicle";
            this.lblVehicleVRN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVehicleReg
            // 
            this.lblVehicleReg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVehicleReg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblVehicleReg.Font = new System.Drawing.Font("Arial", 16F);
            this.lblVehicleReg.Location = new System.Drawing.Point(514, 14);
            this.lblVehicleReg.Name = "lblVehicleReg";
            this.lblVehicleReg.Size = new System.Drawing.Size(466, 32);
            this.lblVehicleReg.TabIndex = 30;
            this.lblVehicleReg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBody
            // 
            this.lblBody.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBody.Font = new System.Drawing.Font("Arial", 16F);
            this.lblBody.FontAutoSize = true;
            this.lblBody.FontAutoSizePercentage = 50F;
            this.lblBody.Location = new System.Drawing.Point(0, 47);
            this.lblBody.Name = "lblBody";
            this.lblBody.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblBody.Size = new System.Drawing.Size(909, 32);
            this.lblBody.TabIndex = 4;
            this.lblBody.Text = "Any Files Found In Valnenix Will Appear Below";
            this.lblBody.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeader
            // 
            this.lblHeader.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Font = new System.Drawing.Font("Arial", 18.8F);
            this.lblHeader.FontAutoSize = true;
            this.lblHeader.FontAutoSizePercentage = 40F;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblHeader.Size = new System.Drawing.Size(909, 47);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "Reading Device";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VUDeviceReader
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(909, 362);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlFooter);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "VUDeviceReader";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VUDeviceReader";
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlBodyHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Services
        /// <summary>
        /// Each path from the device's file list is wrapped in a VUDeviceFile so its type can be
        /// checked before a control is built for it.
        /// </summary>
        private void PopulateFilesFromDigitalDevice() {
            // Puts the device type into the header text, for example "Reading Device - " followed
            // by that type.
            PopulateDeviceType(vuListener.VUTool.DeviceType.ToString());
            VUFileControl vuuc;
            VUDeviceFile vuf;
            int fileCount = 0;
            foreach (string fileFull in vuListener.VUTool.GetFileList()) {
                vuuc = new VUFileControl();
                vuf = new VUDeviceFile(fileFull);
                // Files of any other type are ignored and get no control.
                if (vuf.FileType == VUDeviceFileType.DriverCardFile || vuf.FileType == VUDeviceFileType.VehicleDataFile) {
                    fileCount++;
                    vuuc.Dock = DockStyle.Top;
                    // Passes the file to the control, which keeps it; the control later hands it
                    // back through UploadFile and VUFile.
                    vuuc.SetTachoImage(vuf);
                    // Every control routes to the same handler; the import overloads unhook it
                    // again once the file has been processed.
                    vuuc.UploadFile += UploadFileEventHandler;
                    pnlUploads.Controls.Add(vuuc);
                }
            }
            // Runs once after the loop, so the header count reflects every control just added.
            formatFooter();
        }
        /// <summary>
        /// Reads the device's directory list rather than file paths, and filters twice: first on
        /// the directory item's type and status, then on the type the ValnenixFile wrapper reports.
        /// </summary>
        private void PopulateFilesFromValnenixDevice() {
            PopulateDeviceType(vuListener.Valnenix.DeviceType.ToString());
            VUFileControl vuuc;
            ValnenixFile vuf;
            int fileCount = 0;
            foreach (Valnenix.digiDevice.DirectoryListItem dli in vuListener.Valnenix.DeviceDirectoryList) {
                if (dli.Type == Valnenix.Files.Types.Driver_Card_File || dli.Type == Valnenix.Files.Types.Vehicle_Unit_File) {
                    // Only items with Incoming status are listed; items in any other state on the
                    // device are skipped.
                    if (dli.Status == Valnenix.Files.Status.Incoming) {
                        vuuc = new VUFileControl();
                        vuf = new ValnenixFile(dli);
                        // Only items whose wrapper maps to one of the two known file types get a
                        // control.
                        if (vuf.FileType == VUDeviceFileType.DriverCardFile || vuf.FileType == VUDeviceFileType.VehicleDataFile) {
                            fileCount++;
                            vuuc.Dock = DockStyle.Top;
                            vuuc.SetTachoImage(vuf);
                            vuuc.UploadFile += UploadFileEventHandler;
                            pnlUploads.Controls.Add(vuuc);
                        }
                    }
                }
            }
            formatFooter();
        }
        /// <summary>
        /// Handles a single control's request; its parameters match the control's UploadFile event.
        /// </summary>
        private void UploadFileEventHandler(VUDeviceBaseFile vuFile, VUFileControl vuFileControl) {
            try {
                // The listener stays paused for the whole import, and the finally block resumes it
                // even if the import throws.
                this.vuListener.Pause();
                executeUploadFileEventHandler(vuFile, vuFileControl);
            } finally {
                this.vuListener.Resume();
            }
        }
        /// <summary>
        /// Dispatches on the runtime type; a file of any other VUDeviceBaseFile subtype falls
        /// through both checks and nothing happens.
        /// </summary>
        private void executeUploadFileEventHandler(VUDeviceBaseFile vuFile, VUFileControl vuFileControl) {
            if (vuFile is VUDeviceFile) {
                // The cast picks the typed overload at compile time; without it this call would
                // resolve back to this same method.
                executeUploadFileEventHandler(((VUDeviceFile)vuFile), vuFileControl);
                return;
            }
            if (vuFile is ValnenixFile) {
                executeUploadFileEventHandler(((ValnenixFile)vuFile), vuFileControl);
                return;
            }
        }
        /// <summary>
        /// Reads the file from its local path, imports it, then archives and removes it according
        /// to settings. Any exception is logged and shown, and the control stays listed.
        /// </summary>
        private void executeUploadFileEventHandler(VUDeviceFile vuFile, VUFileControl vuFileControl) {
            try {
                string acrhivePath;
                FileStream fs;
                string file;
                byte[] fileData;
                DigitalFileImport import = new DigitalFileImport(link.SqlCon);
                // FileMode.Open throws if the file has gone, which lands in the catch below.
                fs = new FileStream(vuFile.FileName, FileMode.Open, FileAccess.Read);
                fileData = new byte[fs.Length];
                // The whole file is read into memory in one block, with its length cast to int.
                fs.Read(fileData, 0, (int)fs.Length);
                // Closed before the archive copy and delete below, since deleting a file this
                // handle still held open would fail.
                fs.Close();
                if (vuFile.FileType == VUDeviceFileType.VehicleDataFile) {
                    // A null result from the import stops here. The file then stays on the device
                    // and its control stays in the list, so it can be tried again.
                    if (import.ImportVehicleFile(fileData, TM.Objects.Tacho.TachoDataSources.Tacho_VU, vuListener.VUTool.DeviceType.ToString(), vuFile.FileName, null) == null) { return; }
                } else if (vuFile.FileType == VUDeviceFileType.DriverCardFile) {
                    // The date argument is null here, while the Valnenix overload passes the
                    // directory item's download date.
                    if (import.ImportDriverFile(fileData, TM.Objects.Tacho.TachoDataSources.Tacho_VU, vuListener.VUTool.DeviceType.ToString(), vuFile.FileName, null) == null) { return; }
                }

                int copyNumber;
                if (TM.Settings.tmSettings.VUDeviceArchiveUploadedFiles) {
                    // Creates the archive folder on first use, so the setting can name a folder
                    // that does not exist yet.
                    if (!System.IO.Directory.Exists(TM.Settings.tmSettings.VUDeviceArchiveDirectory)) {
                        System.IO.Directory.CreateDirectory(TM.Settings.tmSettings.VUDeviceArchiveDirectory);
                    }
                    // The archive name comes from the file object, not from its source path.
                    file = vuFile.ConstructFileName();
                    file = Path.Combine(TM.Settings.tmSettings.VUDeviceArchiveDirectory, file);
                    acrhivePath = file;
                    copyNumber = 0;
                    // The name is rebuilt from the base each time so suffixes do not pile up. For
                    // example, if card.ddd exists, try card-1.ddd, then card-2.ddd, until one is
                    // free.
                    while (File.Exists(acrhivePath)) {
                        copyNumber++;
                        acrhivePath = file;
                        acrhivePath = acrhivePath.Replace(".ddd", "-" + copyNumber.ToString() + ".ddd");
                    }
                    // File.Copy does not overwrite. The loop above ensures the target name is
                    // unused.
                    File.Copy(vuFile.FileName, acrhivePath);
                }
                // Runs only when the import above returned a result; a failed or null import
                // returns before reaching this.
                if (TM.Settings.tmSettings.VUDeviceRemoveUploadedFiles) {
                    // The source file is deleted only after the import succeeded and any archive
                    // copy was made.
                    File.Delete(vuFile.FileName);
                }
                // Removing the control and unhooking its event must come before formatFooter,
                // which counts the controls left in pnlUploads.
                pnlUploads.Controls.Remove(vuFileControl);
                vuFileControl.UploadFile -= UploadFileEventHandler;
                // Refreshes the text, switching to the nothing-waiting message once the last
                // control is gone.
                formatFooter();
            } catch (Exception ex) {
                // The control is not removed on error, so the user can try the file again.
                tmMessage.LogError(ex, "File Import");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("Unable to complete your request", "Import Card Upload Failure", ex, TM.Settings.tmSettings.ClientID);
            }
        }
        private void executeUploadFileEventHandler(ValnenixFile vuFile, VUFileControl vuFileControl) {
            try {
                string acrhivePath;
                string file;
                byte[] fileData;
                // Each call opens its own importer on the linkage's SQL connection.
                DigitalFileImport import = new DigitalFileImport(link.SqlCon);
                // The cast throws if the directory item has no download date. The catch below then
                // shows the error and nothing is imported.
                DateTime date = (DateTime)vuFile.DirectoryItem.DownloadDate;
                // Valnenix files are downloaded as bytes from the device rather than read from a
                // local path, which is why an empty file name is passed to the import.
                fileData = this.vuListener.Valnenix.DigiDevice.DownloadFile(vuFile.DirectoryItem);
                if (vuFile.FileType == VUDeviceFileType.VehicleDataFile) {
                    // An empty path and the device's download date are passed instead of a file
                    // name and null.
                    if (import.ImportVehicleFile(fileData, TM.Objects.Tacho.TachoDataSources.Tacho_VU, vuListener.Valnenix.DeviceType.ToString(), string.Empty, date) == null) { return; }
                } else if (vuFile.FileType == VUDeviceFileType.DriverCardFile) {
                    if (import.ImportDriverFile(fileData, TM.Objects.Tacho.TachoDataSources.Tacho_VU, vuListener.Valnenix.DeviceType.ToString(), string.Empty, date) == null) { return; }
                }

                int copyNumber;
                if (TM.Settings.tmSettings.VUDeviceArchiveUploadedFiles) {
                    if (!System.IO.Directory.Exists(TM.Settings.tmSettings.VUDeviceArchiveDirectory)) {
                        System.IO.Directory.CreateDirectory(TM.Settings.tmSettings.VUDeviceArchiveDirectory);
                    }
                    file = vuFile.ConstructFileName();
                    file = Path.Combine(TM.Settings.tmSettings.VUDeviceArchiveDirectory, file);
                    acrhivePath = file;
                    copyNumber = 0;
                    // Same suffix search as the local-file overload, so copies never overwrite
                    // earlier archives.
                    while (File.Exists(acrhivePath)) {
                        copyNumber++;
                        acrhivePath = file;
                        acrhivePath = acrhivePath.Replace(".ddd", "-" + copyNumber.ToString() + ".ddd");
                    }

                    // The archive copy is written from the downloaded bytes, because there is no
                    // local source file to copy.
                    FileStream fs = new System.IO.FileStream(acrhivePath, FileMode.Create);
                    // FileMode.Create would truncate an existing file, but the loop above has
                    // already chosen a name that is unused.
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(fileData);
                    bw.Close();
                    fs.Close();
                }

                // The file is archived on the device only after the import returned a result and
                // the optional archive copy was written.
                this.vuListener.Valnenix.ArchiveFile(vuFile);
                // Same closing order as the local-file overload: remove the control, unhook it,
                // then recount.
                pnlUploads.Controls.Remove(vuFileControl);
                vuFileControl.UploadFile -= UploadFileEventHandler;
                formatFooter();
            } catch (Exception ex) {
                // Errors leave the item unarchived on the device and its control in the list.
                tmMessage.LogError(ex, "File Import");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("Unable to complete your request", "Import Card Upload Failure", ex, TM.Settings.tmSettings.ClientID);
            }
        }

        #region Formatting
        /// <summary>
        /// Runs after FormatForm in the constructor, so the panels copy whatever BackColor the form
        /// has by then, and both buttons and both body labels take the display-settings colours.
        /// </summary>
        private void formatDisplay() {
            // general
            this.pnlHeader.BackColor = this.BackColor;
            this.pnlFooter.BackColor = this.BackColor;
            this.pnlBody.BackColor = this.BackColor;

            this.btnMenu.BackColor = DisplaySettings.ButtonColour;
            this.btnMenu.ForeColor = DisplaySettings.ButtonTextColour;
            this.btnAboutValnenix.BackColor = DisplaySettings.ButtonColour;
            this.btnAboutValnenix.ForeColor = DisplaySettings.ButtonTextColour;

            this.lblHeader.ForeColor = DisplaySettings.TextColour;
            this.lblBody.ForeColor = DisplaySettings.TextColour;
        }
        /// <summary>
        /// Closing runs OnClosing, which detaches the removal handlers.
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// Every size change re-lays out the header, footer and column labels.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            formatHeaderAndFooter();
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
        }
        /// <summary>
        /// Switching full-screen mode changes the client area, so the layout is recomputed here
        /// too.
        /// </summary>
        protected override void OnFullScreenModeChanged() {
            base.OnFullScreenModeChanged();
            this.formatHeaderAndFooter();
        }
        private void formatHeaderAndFooter() {
            // This returns early until the base form has loaded, which includes the call from the
            // constructor. OnSizeChanged and OnFullScreenModeChanged lay the header out again
            // later.
            if (!base.BaseFormLoaded) { return; }
            // Kept as float so the percentage arithmetic below keeps its fractions until each
            // final int cast, which truncates rather than rounds.
            float ClientWidth = this.ClientRectangle.Width;
            // Worked example with a client height of 362: 362 / 100 * 9.836 = 35.6, so header and
            // footer are 35 high. Buttons are 35 / 100 * 55.556 = 19.4, so 19 high. They are inset
            // by (35 - 19) / 2 = 8, and a 909 wide client gives buttons 909 / 100 * 16.666 = 151
            // wide.
            int HeaderHeight = (int)((float)((float)this.ClientRectangle.Height / 100) * headerHeightPercentage);
            this.pnlHeader.Height = HeaderHeight;
            this.pnlFooter.Height = HeaderHeight;
            int buttonHeight = (int)((float)HeaderHeight / 100 * headerbuttonHeightPercentage);
            int buttonWidth = (int)(ClientWidth / 100 * headerButtonWidthPercentage);
            // Integer division; an odd gap puts the extra pixel below the button.
            int buttonTopPos = (HeaderHeight - buttonHeight) / 2;
            this.btnMenu.Size = new Size(buttonWidth, buttonHeight);
            this.btnMenu.Location = new Point(buttonTopPos, buttonTopPos);
            this.btnAboutValnenix.Size = new Size(buttonWidth, buttonHeight);
            // The right button sits the same inset (buttonTopPos) from the right edge as the left
            // button does from the left.
            int btn2left = (int)ClientWidth - buttonWidth - buttonTopPos;
            this.btnAboutValnenix.Location = new Point(btn2left, buttonTopPos);

            // This uses the outer form Width, not ClientWidth. Below 980 the secondary column
            // labels are hidden and the short caption is used.
            if (this.Width < 980) {
                // In narrow mode lblTo gets the short caption and is the only secondary label left
                // visible.
                this.lblTo.Text = "Reg";
                this.lblFrom.Visible = false;
                this.lblDownloadDate.Visible = false;
                this.lblDriverName.Visible = false;
                this.lblDriverSurname.Visible = false;
                this.lblFileCount.Visible = false;
            } else {
                // In wide mode lblTo carries the long caption and the other column labels return.
                this.lblTo.Text = "Vehicle Registration";
                this.lblFrom.Visible = true;
                this.lblDownloadDate.Visible = true;
                this.lblDriverName.Visible = true;
                this.lblDriverSurname.Visible = true;
                this.lblFileCount.Visible = true;
            }
        }
        private void SetupLanguage() {
            // These texts replace the designer defaults for the caption and both header buttons.
            this.Text = VelvoVex.Language.GetText("VUDeviceReader", "Driver Cards and Vehicle Files");
            this.btnMenu.Text = VelvoVex.Language.GetText("General", "Menu");
            this.btnAboutValnenix.Text = VelvoVex.Language.GetText("General", "close");
        }

        #endregion

        #region Events
        /// <summary>
        /// Runs on every close path: the menu button, a device-removal event, or any other close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            base.OnClosing(e);
            // Unhooking is wrapped so that a failure here is only written to the console and does
            // not block the form from closing.
            try {
                // Removing a handler that is not attached leaves the event unchanged, so running
                // this twice does no harm.
                vuListener.VUToolRemoved -= VUToolRemovedEventHandler;
                vuListener.ValnenixToolRemoved -= ValnenixToolRemovedEventHandler;
            } catch (Exception ex) {
                Console.WriteLine("Failed to unregister: " + ex.Message);
            }
        }
        /// <summary>
        /// Imports every listed file, one after another, under a single pause of the listener.
        /// </summary>
        private void btnAboutValnenix_Click(object sender, EventArgs e) {
            try {
                // Paused before the list is read, and resumed in finally even if collecting the
                // controls throws.
                this.vuListener.Pause();

                // The upload handlers remove controls from pnlUploads, so the controls are first
                // copied into a separate list. Removing them while enumerating pnlUploads.Controls
                // directly would throw.
                List<VUFileControl> files = new List<VUFileControl>();
                // Only VUFileControl entries are collected; any other control in the panel is left
                // alone.
                foreach (Control c in pnlUploads.Controls) {
                    if (c is VUFileControl) {
                        files.Add((VUFileControl)c);
                    }
                }

                foreach (VUFileControl vuf in files) {
                    // This calls the inner handler directly, so the listener is paused once for
                    // the whole batch rather than once per file. Each file's errors are caught
                    // inside that handler, so one failing file does not stop the rest.
                    executeUploadFileEventHandler(vuf.VUFile, vuf);
                }
            } catch (Exception ex) {
                tmMessage.LogError(ex, "Upload Vehicle Unit Files");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("Unable to complete your request", "Upload All Files Failure", ex, TM.Settings.tmSettings.ClientID);
            } finally {
                // Resumes exactly once, matching the single Pause above.
                this.vuListener.Resume();
            }
        }

        #endregion

        #region Utility
        /// <summary>
        /// Called after each population and after each successful import. For example, three
        /// remaining controls give "3 Waiting To Archive".
        /// </summary>
        private void formatFooter() {
            if (pnlUploads.Controls.Count > 0) {
                // The count covers every control in pnlUploads, which here are only the file
                // controls added during population.
                lblBody.Text = string.Format("{0} Waiting To Archive", pnlUploads.Controls.Count);
            } else {
                lblBody.Text = "Nothing Waiting To Archive";
            }
        }
        /// <summary>
        /// Receives the device's DeviceType as text; for example, a type that prints as X yields
        /// "Reading Device - X".
        /// </summary>
        private void PopulateDeviceType(string deviceType) {
            // Resets the text first, so calling this again replaces the suffix instead of
            // appending a second one.
            this.lblHeader.Text = "Reading Device";
            
            // An empty device type leaves the plain "Reading Device" header.
            if (deviceType != string.Empty) {
                this.lblHeader.Text += " - " + deviceType;
            }
        }
        #endregion

        #endregion
    }
}
