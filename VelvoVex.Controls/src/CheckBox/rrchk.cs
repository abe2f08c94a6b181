/*
 * Turns the check box into a label-less square centred in a 104x20 control, then paints its own
 * white or grey background with a one-pixel border after the base painting.
 */
using System.Drawing;
using System.ComponentModel;

namespace VelvoVex.Controls.CheckBox
{
    /// <summary>
    /// Summary description for rrchk.
    /// </summary>
    public class rrchk : rrCheckBox
    {
        private System.ComponentModel.IContainer components;

        public rrchk()
        {
            InitializeComponent();            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // chk
            // 
            this.chk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None))));
            this.chk.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chk.Location = new System.Drawing.Point(48, 0);
            this.chk.Name = "chk";
            this.chk.Size = new System.Drawing.Size(16, 20);
            this.chk.Text = "";
            this.chk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rrchk
            // 
            this.Label = "";
            this.Name = "rrchk";
            this.Size = new System.Drawing.Size(104, 20);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Width > 0 & this.Height > 0)
            {
                // White means the user can toggle the box; grey covers both disabled and
                // read-only.
                if (this.Enabled && !ReadOnly)
                {
                    //the control is enabled and NOT readonly. paint the control white.
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Window, this.ClientRectangle);
                }
                else
                {
                    //the control is disabled or readonly. paint the control grey.
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Control, this.ClientRectangle);
                }

                Pen pen = new Pen(Color.FromArgb(127, 157, 185), 1);
                // For a 104x20 control, ymax is 103 and xmax is 19, so the four lines trace the
                // outermost pixel ring.
                int xmax = this.Height - 1;
                int ymax = this.Width - 1;
                e.Graphics.DrawLine(pen, 0, 0, ymax, 0);
                e.Graphics.DrawLine(pen, 0, 0, 0, xmax);
                e.Graphics.DrawLine(pen, ymax, 1, ymax, xmax);
                e.Graphics.DrawLine(pen, 1, xmax, ymax, xmax);
            }
        }
    }
}
