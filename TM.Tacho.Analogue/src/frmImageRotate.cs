/*
 * Shows a multi-page TIFF chart image in a picture box, lets the user rotate it about the image
 * centre by an entered angle, moves between its first and second pages, and overlays coloured arcs
 * for timed events when a chart image record is held. Loading goes through DisplayImage, which
 * resets the page index and count that SetPageButtons and SetPageNumberText read. The picture
 * box's PaintPicture event drives PaintChartDisc, which reads the shared ai field and the colour
 * fields through getChartPen. The combo boxes are filled from database lists over the connection
 * passed to the constructor, so InitializeComponent must run before setupComoboBox and the
 * language text routine.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;               

using TM.Objects;                           
using TM.Objects.Tacho;
using Link=VelvoVex.Linkage;                      
using TM.Settings;
using TM.Server;
using VelvoVex.Controls.MessageBox;

using DTI.ImageMan;

namespace TM.Tacho.Analogue
{	
	public class frmImageRotate : System.Windows.Forms.Form
	{
		private VelvoVex.Linkage L;
        /// <summary>
        /// Assigned only in GetAnalogueImage; the constructor and PaintChartDisc skip their work
        /// while it is null.
        /// </summary>
        private TM.Objects.Tacho.AnalogueImage ai = null;
        private System.Windows.Forms.NumericUpDown numAngle;
        private System.Windows.Forms.Button btnRotate;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.NumericUpDown numY;
        private TM.Settings.rrPictureBox picBox;
        private System.Windows.Forms.Button btnLoadFile;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Button btnPageForward;
        private System.Windows.Forms.Button btnPageBack;
        private System.Windows.Forms.ComboBox driverComboBox;
        private System.Windows.Forms.ComboBox vehicleComboBox;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Page count of the shown image and the zero-based index of the visible page; DisplayImage
        /// and the page buttons set them, and SetPageButtons and SetPageNumberText read them.
        /// </summary>
        private int imgPageCount = 0;
        private int imgPageIndex = 0;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button breakHashButton;
        private Button testInsetChartButton;

        /// <summary>
        /// Arc colours per event mode, picked by getChartPen; modes not listed there fall back to
        /// Color.Green.
        /// </summary>
        private Color colour_work = Color.FromArgb(35, 176, 62);
        private Color colour_rest = Color.FromArgb(232, 147, 121);
        private Color colour_driving = Color.FromArgb(235, 184, 83);
        private Color colour_available = Color.FromArgb(96, 148, 237);
        
        public bool showEvents = true;
    
		public frmImageRotate(VelvoVex.Linkage link)
		{
            L = link;
			InitializeComponent();
            // Replaces the designer captions with localised text, so it has to follow
            // InitializeComponent.
            frmImageRotate_setLanguageText();
            if (ai != null)
            {
                DisplayImage(ai.ChartImageFront);
                float angle = ai.GetAngleToSpinImage();
                int cx = ai.GetCentrePoint().X;
                int cy = ai.GetCentrePoint().Y;
            }
            // Needs the combo boxes created and L set, so it runs last.
            setupComoboBox();

        }

        /// <summary>
        /// Binds the driver and vehicle lists fetched for the current time, calling
        /// ConfigureComboBox on each box before its DataSource is set, and selects the first driver
        /// entry.
        /// </summary>
        private void setupComoboBox()
        {
            VelvoVex.RTComboBoxItem.ConfigureComboBox(this.driverComboBox);
            this.driverComboBox.DataSource = TMComboLists.ChartWorkerList(L.SqlCon, true, "", DateTime.Now);
            this.driverComboBox.SelectedIndex = 0;
            this.driverComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.driverComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

            VelvoVex.RTComboBoxItem.ConfigureComboBox(this.vehicleComboBox);
            this.vehicleComboBox.DataSource = TMComboLists.ChartVehicleList(L.SqlCon, true, "", DateTime.Now);
            // DropDownList lets the user pick only listed vehicles, with autocomplete matching
            // against those list items.
            this.vehicleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vehicleComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.vehicleComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

        }


	/// <summary> 
	/// Clean up any resources being used.
	/// </summary> 
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary> 
		private void InitializeComponent()
		{
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.btnRotate = new System.Windows.Forms.Button();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.btnLoadFile = new System.Windows.Forms.Button();
            this.lblPages = new System.Windows.Forms.Label();
            this.btnPageForward = new System.Windows.Forms.Button();
            this.btnPageBack = new System.Windows.Forms.Button();
            this.driverComboBox = new System.Windows.Forms.ComboBox();
            this.vehicleComboBox = new System.Windows.Forms.ComboBox();
            this.picBox = new TM.Settings.rrPictureBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.breakHashButton = new System.Windows.Forms.Button();
            this.testInsetChartButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            this.SuspendLayout();
            // 
            // numAngle
            // 
            this.numAngle.DecimalPlaces = 4;
            this.numAngle.Location = new System.Drawing.Point(16, 40);
            this.numAngle.Name = "numAngle";
            this.numAngle.Size = new System.Drawing.Size(72, 20);
            this.numAngle.TabIndex = 0;
            // 
            // btnRotate
            // 
            this.btnRotate.BackColor = System.Drawing.SystemColors.Control;
            this.btnRotate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRotate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnRotate.Location = new System.Drawing.Point(96, 40);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(75, 23);
            this.btnRotate.TabIndex = 1;
            this.btnRotate.Text = "Rotate";
            this.btnRotate.UseVisualStyleBackColor = false;
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // numX
            // 
            this.numX.Location = new System.Drawing.Point(184, 40);
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(72, 20);
            this.numX.TabIndex = 2;
            // 
            // numY
            // 
            this.numY.Location = new System.Drawing.Point(264, 40);
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(72, 20);
            this.numY.TabIndex = 3;
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.BackColor = System.Drawing.SystemColors.Control;
            this.btnLoadFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnLoadFile.Location = new System.Drawing.Point(16, 8);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new System.Drawing.Size(75, 23);
            this.btnLoadFile.TabIndex = 6;
            this.btnLoadFile.Text = "Load Image";
            this.btnLoadFile.UseVisualStyleBackColor = false;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // lblPages
            // 
            this.lblPages.Location = new System.Drawing.Point(120, 8);
            this.lblPages.Name = "lblPages";
            this.lblPages.Size = new System.Drawing.Size(80, 24);
            this.lblPages.TabIndex = 15;
            this.lblPages.Text = "Page 0 of 0";
            this.lblPages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPageForward
            // 
            this.btnPageForward.BackColor = System.Drawing.SystemColors.Control;
            this.btnPageForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageForward.Enabled = false;
            this.btnPageForward.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnPageForward.Location = new System.Drawing.Point(208, 8);
            this.btnPageForward.Name = "btnPageForward";
            this.btnPageForward.Size = new System.Drawing.Size(24, 23);
            this.btnPageForward.TabIndex = 16;
            this.btnPageForward.Text = ">";
            this.btnPageForward.UseVisualStyleBackColor = false;
            this.btnPageForward.Click += new System.EventHandler(this.btnPageForward_Click);
            // 
            // btnPageBack
            // 
            this.btnPageBack.BackColor = System.Drawing.SystemColors.Control;
            this.btnPageBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageBack.Enabled = false;
            this.btnPageBack.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnPageBack.Location = new System.Drawing.Point(96, 8);
            this.btnPageBack.Name = "btnPageBack";
            this.btnPageBack.Size = new System.Drawing.Size(24, 23);
            this.btnPageBack.TabIndex = 14;
            this.btnPageBack.Text = "<";
            this.btnPageBack.UseVisualStyleBackColor = false;
            this.btnPageBack.Click += new System.EventHandler(this.btnPageBack_Click);
            // 
            // driverComboBox
            // 
            this.driverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driverComboBox.FormattingEnabled = true;
            this.driverComboBox.Location = new System.Drawing.Point(380, 8);
            this.driverComboBox.Name = "driverComboBox";
            this.driverComboBox.Size = new System.Drawing.Size(219, 21);
            this.driverComboBox.TabIndex = 17;
            // 
            // vehicleComboBox
            // 
            this.vehicleComboBox.FormattingEnabled = true;
            this.vehicleComboBox.Location = new System.Drawing.Point(380, 35);
            this.vehicleComboBox.Name = "vehicleComboBox";
            this.vehicleComboBox.Size = new System.Drawing.Size(219, 21);
            this.vehicleComboBox.TabIndex = 18;
            // 
            // picBox
            // 
            this.picBox.AllowDragImage = true;
            this.picBox.AllowMouseRotate = false;
            this.picBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picBox.AutoScroll = true;
            this.picBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBox.Image = null;
            this.picBox.Location = new System.Drawing.Point(16, 93);
            this.picBox.Name = "picBox";
            this.picBox.ShowAxis = true;
            this.picBox.Size = new System.Drawing.Size(405, 374);
            this.picBox.TabIndex = 5;
            this.picBox.PaintPicture += new System.Windows.Forms.PaintEventHandler(this.picBox_PaintPicture);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Checked = false;
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker1.Location = new System.Drawing.Point(457, 62);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowCheckBox = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 19;
            // 
            // breakHashButton
            // 
            this.breakHashButton.BackColor = System.Drawing.SystemColors.Control;
            this.breakHashButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.breakHashButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.breakHashButton.Location = new System.Drawing.Point(467, 112);
            this.breakHashButton.Name = "breakHashButton";
            this.breakHashButton.Size = new System.Drawing.Size(174, 23);
            this.breakHashButton.TabIndex = 20;
            this.breakHashButton.Text = "Break Mono Hash";
            this.breakHashButton.UseVisualStyleBackColor = false;
            this.breakHashButton.Click += new System.EventHandler(this.breakHashButton_Click);
            // 
            // testInsetChartButton
            // 
            this.testInsetChartButton.BackColor = System.Drawing.SystemColors.Control;
            this.testInsetChartButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.testInsetChartButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.testInsetChartButton.Location = new System.Drawing.Point(467, 169);
            this.testInsetChartButton.Name = "testInsetChartButton";
            this.testInsetChartButton.Size = new System.Drawing.Size(174, 23);
            this.testInsetChartButton.TabIndex = 21;
            this.testInsetChartButton.Text = "Test Insert Chart";
            this.testInsetChartButton.UseVisualStyleBackColor = false;
            this.testInsetChartButton.Click += new System.EventHandler(this.testInsetChartButton_Click);
            // 
            // frmImageRotate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 502);
            this.Controls.Add(this.testInsetChartButton);
            this.Controls.Add(this.breakHashButton);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.vehicleComboBox);
            this.Controls.Add(this.driverComboBox);
            this.Controls.Add(this.lblPages);
            this.Controls.Add(this.btnPageForward);
            this.Controls.Add(this.btnPageBack);
            this.Controls.Add(this.btnLoadFile);
            this.Controls.Add(this.picBox);
            this.Controls.Add(this.numY);
            this.Controls.Add(this.numX);
            this.Controls.Add(this.btnRotate);
            this.Controls.Add(this.numAngle);
            this.Name = "frmImageRotate";
            this.Text = "frmImageRotate";
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Takes the record id from the first column of the first returned row and loads the full
        /// chart image for it into ai; if no row comes back, ai keeps its old value. The reader is
        /// closed in either case.
        /// </summary>
        private void GetAnalogueImage()
        {
            string sql = "SELECT lk_rec_id at_chart_img.lk_mem_code, "
                         +" FROM at_chart_img LEFT OUTER JOIN "
                         +" member ON at_chart_img.lk_mem_code = member.lk_mem_code LEFT OUTER JOIN "
                         +" tg_vehicle ON at_chart_img.veh_code = tg_vehicle.veh_code "
                         +" LIMIT 1";
            VelvoVex.SQL.rrDbDataReader rd = L.SqlCon.Query(sql);
            if(rd.Read())
            {
                Int64 recId = rd.GetInt64(0);
                ai = AnalogueImage.CreateFromDatabase(L.SqlCon, recId);
            }
            rd.Close();
        }

        private void btnRotate_Click(object sender, System.EventArgs e)
        {
            

            try
            {
                this.Cursor = Cursors.WaitCursor;
                float angle = 0;
                // The angle box allows four decimal places, so a value such as 12.5 reaches Rotate
                // unchanged apart from the float cast.
                angle = (float)numAngle.Value;
                if (picBox.Image != null)
                {
                    // The pivot is the image centre reported by the picture box; with no image
                    // loaded the click does nothing.
                    int cx = picBox.ImageCentre.X;
                    int cy = picBox.ImageCentre.Y;
                    picBox.Rotate(angle, cx, cy, false);
                    picBox.Refresh();
                }

            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box, and finally restores the cursor either
                // way.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Returns a new bitmap large enough for the whole rotated image: the four corners are
        /// rotated to find the output size, then the source is drawn centred and turned about the
        /// new bitmap's centre.
        /// </summary>
        public Bitmap RotateImage(Image image, float angle)
        {
            int frames = image.GetFrameCount(FrameDimension.Page);
            if (image == null)
                throw new ArgumentNullException("image");

            float oldWidth = (float)image.Width;
            float oldHeight = (float)image.Height;
            // Brings the angle into 0 to 360; for example -90 % 360 is -90 in C#, so it becomes
            // 270.
            angle = angle % 360;
            if (angle < 0) angle += 360;

            // Corners in order left-top (left at 0,0), right-top, right-bottom, left-bottom before
            // rotation.
            PointF[] destPoints = new PointF[4];
            destPoints[1].X = oldWidth; //Right Top
            destPoints[2].X = (int)oldWidth; destPoints[2].Y = (int)oldHeight; //Right Bottom
            destPoints[3].Y = (int)oldHeight; //Left Bottom

            Matrix mat = new Matrix();
            mat.Rotate(angle);
            mat.TransformPoints(destPoints);

            // compute the destination rectangle
            double xmin = Double.MinValue, ymin = Double.MinValue,
                xmax = Double.MaxValue, ymax = Double.MaxValue;

            // xmin ends up holding the largest corner X and xmax the smallest (likewise for Y), so
            // the differences below give the bounding size. For 100x50 at 90 degrees the corners
            // become (0,0), (0,100), (-50,100), (-50,0), giving 50 wide and 100 high.
            foreach (PointF p in destPoints)
            {
                xmin = Math.Max(xmin, p.X);
                xmax = Math.Min(xmax, p.X);
                ymin = Math.Max(ymin, p.Y);
                ymax = Math.Min(ymax, p.Y);
            }
            double width = Math.Ceiling(xmin - xmax);
            double heigth = Math.Ceiling(ymin - ymax);

            // Create the new bitmap object with the source image's pixel format and resolution.
            Bitmap destBitmap = new Bitmap((int)width, (int)heigth, image.PixelFormat);
            // Copies the source DPI so the rotated bitmap keeps the same physical scale.
            destBitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            // Draw the new picture using the graphics object, by rotating it.
            using (Graphics g = Graphics.FromImage(destBitmap))
            {
                // pfStart places the unrotated image centred in the new bitmap; for the 100x50
                // example it is (-25, 25), and rotating 90 degrees about the centre (25, 50) turns
                // it to fill the 50x100 bitmap.
                PointF pfCentre = new PointF((float)(width / 2.0), (float)(heigth / 2.0));
                PointF pfStart = new PointF((float)((width - oldWidth) / 2.0), (float)((heigth - oldHeight) / 2.0));
                // rotate at new point
                mat.Reset();
                mat.RotateAt(angle, pfCentre);
                g.Transform = mat;

                g.DrawImage(image, pfStart);

                    
            }

            return destBitmap;
        }

        /// <summary>
        /// Rotates inside a bitmap the same size as the source, so corners turned outside the
        /// original bounds are cut off, and the resolution is set to 400 DPI instead of copied from
        /// the source.
        /// </summary>
        public Bitmap RotateImageTest(Image image, float angle)
        {
            int frames = image.GetFrameCount(FrameDimension.Page);
            
            if (image == null)
                throw new ArgumentNullException("image");

            int oldWidth = image.Width;
            int oldHeight = image.Height;
            angle = angle % 360;
            if (angle < 0) angle += 360;

            // Create the new bitmap object. 
            Bitmap destBitmap = new Bitmap(oldWidth, oldHeight, image.PixelFormat);
            destBitmap.SetResolution(400, 400);
            using (Graphics g = Graphics.FromImage(destBitmap))
            {
                // Integer division before the cast: a 101-pixel width gives a centre X of 50, not
                // 50.5.
                PointF pfCentre = new PointF((float)(oldWidth / 2), (float)(oldHeight / 2));
                PointF pfStart = new PointF(0, 0);
                // rotate at new point
                Matrix mat = new Matrix();
                mat.Reset();
                mat.RotateAt(angle, pfCentre);
                g.Transform = mat;

                g.DrawImage(image, pfStart);

            }

            return destBitmap;
        }

        private void PaintChartDisc(System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            Point pCentre = this.picBox.ImageCentre;
            
            // Both inset values come from centre X, and the size is twice the distance left to the
            // centre, so the ellipse stays centred on the image centre; for a centre of (500, 400)
            // the rectangle is (215, 215, 570, 370).
            int w = (int)(pCentre.X * 0.43);
            int h = (int)(pCentre.X * 0.43);
            int x = (pCentre.X - w)*2;
            int y = (pCentre.Y - h)*2;

            // GDI+ measures arc angles clockwise from the positive X axis, so 180 is the left of
            // the ellipse; at 360/1440 each minute spans 0.25 degrees.
            float arcStart = 180f;
            Rectangle outerRect = new Rectangle(w, h, x, y);
            float arcLength = 0;
            float degPerMin = (360f/1440f); // 1440 is number of minutes in the day

            if (ai != null && ai.Events.Count > 0)
            {

                Pen cPen;
                TimeSpan startTs = ai.Events[0].EventTime.TimeOfDay;
                // Shifts the start by the first event's time of day; an event at 06:00 is 360
                // minutes, so drawing begins at 180 + 90 = 270 degrees.
                arcStart = arcStart + (float)startTs.TotalMinutes * degPerMin;
                foreach(AnalogueEvent ev in ai.Events.EventList)
                {
                    // Marker events are skipped without moving arcStart, so the arcs on either
                    // side join end to end.
                    if(ev.Mode == AnalogueEventModes.AsMarker_End
                        || ev.Mode == AnalogueEventModes.AsMarker_Start) continue; 
                    cPen = getChartPen(ev.Mode);
                    // Sweep is the event's duration at the same rate, e.g. 2 hours is 30 degrees,
                    // and the next arc starts where this one ends.
                    arcLength = (float) ev.Length.TotalMinutes * degPerMin;
                    e.Graphics.DrawArc(cPen, outerRect, arcStart, arcLength);
                    arcStart = arcStart + arcLength;
                }
            }
        }

        /// <summary>
        /// Each call creates a new 15-pixel-wide pen in the colour for the given mode.
        /// </summary>
        private Pen getChartPen(AnalogueEventModes mode)
        {
            int w = 15;
            switch(mode)
            {

                case AnalogueEventModes.Driving:  return (new Pen(colour_driving, w));    
                case AnalogueEventModes.Rest: return (new Pen(colour_rest, w));
                case AnalogueEventModes.Work: return (new Pen(colour_work, w));
                case AnalogueEventModes.Available: return (new Pen(colour_available, w));
                default: return (new Pen(Color.Green, w));
            }
           
        }

        /// <summary>
        /// Raised while the picture box paints, so the event arcs are drawn again on every repaint.
        /// </summary>
        private void picBox_PaintPicture(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            PaintChartDisc(e);
        }

        private void btnLoadFile_Click(object sender, System.EventArgs e)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            string flstr = VelvoVex.Language.GetText("tcho.anlg.frmimgrotate.cf", "chart image files");
            // Limits the dialog to .tif and .tiff files, with the localised description in front
            // of the pattern.
            flstr+=" (*.tiff;*.tif)|*.tiff;*.tif";
            ofd.Filter = flstr;
            ofd.FilterIndex = 0;
            ofd.Multiselect = false;

            if(ofd.ShowDialog() != DialogResult.OK) return;
            // The file is read fully into memory and closed before the image is built from a
            // MemoryStream; that stream stays open because a GDI+ image reads from its source
            // stream, including when changing frames.
            FileStream fs = new FileStream(ofd.FileName, FileMode.Open, System.IO.FileAccess.Read);
            byte[] buff  = new byte[fs.Length];
            fs.Read(buff, 0, (int)fs.Length);
            fs.Close();
            MemoryStream ms = new MemoryStream(buff);
            Image img = Image.FromStream(ms);
            DisplayImage(img);
        
        }

        /// <summary>
        /// Disposes the previous image before replacing it, then resets to page 0 and counts pages
        /// so the buttons and label match the new image; with a null image the old counters stay as
        /// they were.
        /// </summary>
        private void DisplayImage(Image img)
        {
            //clear old image
            if(picBox.Image != null)
            {
                picBox.Image.Dispose();
                picBox.Image = null;
            }
            picBox.Image = img;
            if(picBox.Image != null)
            {
                imgPageIndex = 0;
                picBox.Image.SelectActiveFrame(FrameDimension.Page, imgPageIndex);
                imgPageCount = picBox.Image.GetFrameCount(FrameDimension.Page);

                SetPageButtons();
                SetPageNumberText();
            }
        }

        private void btnPageBack_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if(picBox.Image != null)
                {
                    // Goes back to the first page, index 0.
                    imgPageIndex = 0;
                    picBox.SelectActiveFrame(FrameDimension.Page, imgPageIndex);
                    picBox.Refresh();
                    SetPageButtons();
                    SetPageNumberText();
                }
            }
            catch(Exception ex)
            {
                // The error is logged and shown with a localised message, and the cursor is
                // restored in finally.
                tmMessage.LogError(ex, "TachoAnalyseForm.PageBack");
                rrErrorBox.Show(VelvoVex.Language.GetText("tcho.anlg.frmimgrotate.ndisppg", "Could not display the page"), tmSettings.ServiceProductName, ex, tmSettings.ClientID);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad (e);
            // Centres an image already shown once the form has loaded; with none loaded nothing
            // happens.
            if(picBox.Image != null)
            {
                picBox.CentreImage();
            }


        }

        private void btnPageForward_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Moves to the second page, index 1, only when the image has more than one page.
                if(this.picBox.Image != null && imgPageCount > 1)
                {
                    imgPageIndex = 1;
                    picBox.SelectActiveFrame(FrameDimension.Page, imgPageIndex);
                    picBox.Refresh();
                    SetPageButtons();
                    SetPageNumberText();
                }
                
            }
            catch(Exception ex)
            {
                tmMessage.LogError(ex, "TachoAnalyseForm.PageBack");
                rrErrorBox.Show(VelvoVex.Language.GetText("tcho.anlg.frmimgrotate.ndisppg", "Could not display the page"), tmSettings.ServiceProductName, ex, tmSettings.ClientID);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void SetPageNumberText()
        {
            // The label shows a one-based page number, so index 0 of a 3-page image fills the
            // placeholders with 1 and 3.
            int tmp = imgPageIndex + 1;
            this.lblPages.Text = VelvoVex.Language.GetText("glob.page%of%", "Page % of %", tmp.ToString(), imgPageCount.ToString()); 

        }

        private void SetPageButtons()
        { 

           // With fewer than two pages both buttons are disabled; otherwise page 0 enables only
           // forward and any later page enables only back, matching the handlers' moves between
           // indexes 0 and 1.
           if(imgPageCount < 2)
           {
               btnPageBack.Enabled = false;
               btnPageForward.Enabled = false;
               return;
           }
           if(imgPageIndex < 1)
           {
               btnPageBack.Enabled = false;
               btnPageForward.Enabled = true;
           }
           else
           {
               btnPageBack.Enabled = true;
               btnPageForward.Enabled = false;
           }

        }

        private void frmImageRotate_setLanguageText()
        {
            // Starts the label at 0 of 0 until an image is loaded.
            this.lblPages.Text = VelvoVex.Language.GetText("glob.page%of%", "Page % of %", "0", "0");
            this.btnLoadFile.Text = VelvoVex.Language.GetText("tcho.anlg.frmimgrotate.ldimg", "Load Image");
            this.btnRotate.Text = VelvoVex.Language.GetText("tcho.anlg.frmimgrotate.rot", "Rotate");
        }

        private void breakHashButton_Click(object sender, EventArgs e)
        {
            // Calls the server-side hash invalidation directly, with no confirmation and no
            // exception handling in this handler.
            TM.Server.ws.Main.InvalidateHashCode();
        }

        private void testInsetChartButton_Click(object sender, EventArgs e)
        {
        }
	}
}
