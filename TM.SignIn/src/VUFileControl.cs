/*
 * Shows one VU device file as a row: SetTachoImage stores the file and picks an icon from its file
 * type, then OnPaint draws the file's friendly name, last-activity date and a green tick for each
 * content flag that is set, in fixed columns from left to right. Nothing is painted beyond the
 * base control until a file has been supplied. The columns for activities, events/faults, speed,
 * technical and VDO additional appear only when the control is wider than 980 pixels. The Upload
 * button raises UploadFile with the stored file and this control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zenvavia.VUTools;

namespace TM.SignIn
{
    public partial class VUFileControl : UserControl
    {
        VUDeviceBaseFile _vuFile;

        public VUFileControl()
        {
            InitializeComponent();

            // set button colour
            _button.BackColor = DisplaySettings.ButtonColour;
            _button.ForeColor = DisplaySettings.ButtonTextColour;
        }

        public void SetTachoImage(VUDeviceBaseFile vuFile)
        {
            // Stored before the image is chosen so the repaint requested below draws the text and
            // ticks for this file.
            _vuFile = vuFile;

            // Only Unknown, VU_RAM and VU_SRAM have cases; any other file type leaves the picture
            // box showing whatever image it had before.
            switch (vuFile.FileType)
            {
                case VUDeviceFileType.Unknown:
                    _pbTacho.Image = Digi.Resources.GetVUImage();
                    break;
                case VUDeviceFileType.VU_RAM:
                case VUDeviceFileType.VU_SRAM:
                    _pbTacho.Image = Digi.Resources.GetRamImage();
                    break;
            }

            Invalidate();
        }
        
        public VUDeviceBaseFile VUFile
            
        {
            get
            {
                return _vuFile;
            }
        }

        private void Clear()
        {
            _pbTacho.Image = null;
            Invalidate();
        }

        void VUFileControl_Load(object sender, EventArgs e)
        {
        }

        void VUFileControl_Click(object sender, EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            this.PaintCtrl(e.Graphics);
        }

        private void PaintCtrl(Graphics g)
        {
            // With no file there is no name, date or flags to draw.
            if (_vuFile == null)
            {
                return;
            }

            Rectangle rect = new Rectangle(0, 0, 25, 25);
            int xPos = 20;
            int yPos = 4;
            int xGap = 34;

            Brush bTrue = new SolidBrush(ForeColor);

            // xPos starts at 20 and moves past the 26-pixel picture box plus a 25-pixel gap, so
            // the name starts at x = 71 inside a 190 x 50 box that limits long names.
            xPos += _pbTacho.Width;

            xPos += 25;

            RectangleF bounds = new RectangleF(xPos, yPos, 190, 50);
            g.DrawString(_vuFile.FriendlyName, Font, bTrue, bounds);

            // Date column starts 200 pixels after the name, at x = 271 with the default sizes.
            xPos += 200;

            g.DrawString(_vuFile.LastActivity.ToShortDateString(), Font, bTrue, xPos, yPos);

            // First tick column at 271 + 157 = 428.
            xPos += 150;
            xPos += 7;


            if (_vuFile.DriverCard == true)
            {
                rect.Location = new Point(xPos, yPos);
                g.DrawImage(Digi.Resources.TickGreen, rect);
            }

            // The position advances by 25 + 34 = 59 whether or not a tick was drawn, so each flag
            // keeps its own column and rows line up: 428, 487, 546 and so on.
            xPos += rect.Width;
            xPos += xGap;

            if (_vuFile.Overview == true)
            {
                rect.Location = new Point(xPos, yPos);
                g.DrawImage(Digi.Resources.TickGreen, rect);
            }
            
            xPos += rect.Width;
            xPos += xGap;

            // On narrower controls only the driver card and overview columns are drawn.
            if (Width > 980)
            {

                // Activities is tested as a count, unlike the other flags, which are tested as
                // booleans.
                if (_vuFile.Activities > 0)
                {
                    rect.Location = new Point(xPos, yPos);
                    g.DrawImage(Digi.Resources.TickGreen, rect);
                }

                xPos += rect.Width;
                xPos += xGap;

                if (_vuFile.EventsFaults == true)
                {
                    rect.Location = new Point(xPos, yPos);
                    g.DrawImage(Digi.Resources.TickGreen, rect);
                }

                xPos += rect.Width;
                xPos += xGap;


                if (_vuFile.Speed == true)
                {
                    rect.Location = new Point(xPos, yPos);
                    g.DrawImage(Digi.Resources.TickGreen, rect);
                }

                xPos += rect.Width;
                xPos += xGap;


                if (_vuFile.Technical == true)
                {
                    rect.Location = new Point(xPos, yPos);
                    g.DrawImage(Digi.Resources.TickGreen, rect);
                }

                xPos += rect.Width;
                xPos += xGap;


                if (_vuFile.VDOAdditional == true)
                {
                    rect.Location = new Point(xPos, yPos);
                    g.DrawImage(Digi.Resources.TickGreen, rect);
                }
            }

            // The brush is created per paint after the early return, so every created brush is
            // disposed here.
            bTrue.Dispose();
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
        }

        public event DigiVUFileDelegate UploadFile;
        public event DigiVUFileDelegate SaveFile;
        public event DigiVUFileDelegate DeleteFile;

        /// <summary>
        /// Raises UploadFile only when a handler is attached, passing the current file, which is
        /// null if SetTachoImage was never called.
        /// </summary>
        private void OnUploadFile()
        {
            if (UploadFile != null)
            {
                UploadFile(_vuFile, this);
            }
        }

        private void OnSaveFile()
        {
            if (SaveFile != null)
            {
                SaveFile(_vuFile, this);
            }
        }

        private void OnDeleteFile()
        {
            if (DeleteFile != null)
            {
                DeleteFile(_vuFile, this);
            }
        }

        /// <summary>
        /// The Upload button reaches handlers only through OnUploadFile.
        /// </summary>
        private void _button_Click(object sender, EventArgs e)
        {
            OnUploadFile();
        }
    }
}
