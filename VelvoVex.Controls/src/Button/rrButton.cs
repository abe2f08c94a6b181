/*
 * Paints a rectangular button on top of the base painting: a vertical gradient or a flag fill, a
 * one-pixel outline with clipped corners, shaded corner pixels, then text and an optional 16x16
 * icon. Slim insets every shape by one extra pixel through gap, which each coordinate in OnPaint
 * and Corners uses. With a flat style only the base painting remains.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace VelvoVex.Controls.Button
{
    /// <summary>
    /// Summary description for rrButton.
    /// </summary>
    [Obsolete("This rrButton is obsolete; use System.Windows.Forms.Button instead")]
    public class rrButton : rrButtonBase
    {
        /// <summary>
        /// gap is kept in step with slim by the Slim setter: 1 when slim, 0 otherwise.
        /// </summary>
        private bool slim = true;
        private int gap = 1;
        /// <summary>
        /// The pens are created once per instance and reused on every paint; enabled state selects
        /// which set is used.
        /// </summary>
        private System.Drawing.Pen pOutlineEnabled = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 60, 116), 1);
        private System.Drawing.Pen pOutlineDisabled = new System.Drawing.Pen(System.Drawing.Color.FromArgb(201, 199, 186), 1);
        private System.Drawing.Pen pShadingEnabled = new Pen(SystemColors.InactiveCaption, 1);
        private System.Drawing.Brush bBackGround = SystemBrushes.Control;

        public rrButton()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.SystemColors.Control;
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool Slim
        {
            get
            {
                return slim;
            }
            set
            {
                slim = value;
                if (value == true)
                    gap = 1;
                else
                    gap = 0;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // A flat button returns right after base painting, so no gradient, outline, corners,
            // text or icon are drawn here.
            if (FlatStyle == FlatStyle.Flat)
                return;

            // w and h are refreshed from the current size because Corners reads them after this
            // point.
            w = this.Width;
            h = this.Height;
            if (w > 0 & h > 0)
            {
                // With w 75, h 23 and gap 1, the fill rectangle is at (2,2) with size 72x20.
                Rectangle r = new Rectangle(1 + gap, 1 + gap, w - 2 - gap, h - 2 - gap);
                System.Drawing.Drawing2D.LinearGradientBrush brushGradient;
                Pen p;
                if (Enabled)
                {
                    p = pOutlineEnabled;
                    brushGradient = new System.Drawing.Drawing2D.LinearGradientBrush(r, buttoncolourtop, buttoncolourbottom, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                else
                {
                    p = pOutlineDisabled;
                    // Both gradient ends use the same colour, so a disabled button gets a solid
                    // fill.
                    brushGradient = new System.Drawing.Drawing2D.LinearGradientBrush(r, buttoncolour, buttoncolour, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                if (StGeorge == true)
                {
                    PaintStGeorgeFlag(r, e);
                }
                else
                {
                    e.Graphics.FillRectangle(brushGradient, r);
                }
                // Later drawing covers earlier drawing, so the fill must come first and the text
                // and icon last.
                DrawFocused(e);
                // Each edge stops two pixels short of its corners; with w 75 and gap 1 the top
                // edge runs from (3,1) to (71,1), and Corners closes the gaps with diagonals.
                e.Graphics.DrawLine(p, 2 + gap, gap, w - 3 - gap, gap);
                e.Graphics.DrawLine(p, 2 + gap, h - 1 - gap, w - 3 - gap, h - 1 - gap);
                e.Graphics.DrawLine(p, gap, 2 + gap, gap, h - 3 - gap);
                e.Graphics.DrawLine(p, w - 1 - gap, 2 + gap, w - 1 - gap, h - 3 - gap);
                Corners(e);
                DrawText(e);
                DrawIcon(e);
            }
        }

        private void Corners(System.Windows.Forms.PaintEventArgs e)
        {
            Pen p, ph;
            if (Enabled)
            {
                p = pOutlineEnabled;
                ph = pShadingEnabled;
            }
            else
            {
                p = pOutlineDisabled;
                ph = pOutlineDisabled;
            }
            // At each corner a diagonal in the shading pen sits one pixel in and one in the
            // outline pen two pixels in; with gap 1 the top-left pair is (2,1)-(1,2) and
            // (3,1)-(1,3). When disabled both use the disabled outline pen.
            e.Graphics.DrawLine(ph, 1 + gap, gap, gap, 1 + gap);
            e.Graphics.DrawLine(p, 2 + gap, gap, gap, 2 + gap);
            e.Graphics.DrawLine(ph, w - 2 - gap, gap, w - 1 - gap, 1 + gap);
            e.Graphics.DrawLine(p, w - 3 - gap, gap, w - 1 - gap, 2 + gap);
            e.Graphics.DrawLine(ph, gap, h - 2 - gap, 1 + gap, h - 1 - gap);
            e.Graphics.DrawLine(p, gap, h - 3 - gap, 2 + gap, h - 1 - gap);
            e.Graphics.DrawLine(ph, w - 2 - gap, h - 1 - gap, w - 1 - gap, h - 2 - gap);
            e.Graphics.DrawLine(p, w - 3 - gap, h - 1 - gap, w - 1 - gap, h - 3 - gap);

        }

        protected void DrawIcon(System.Windows.Forms.PaintEventArgs e)
        {
            if (Image != null)
            {
                w = this.Width;
                h = this.Height;
                // The icon is centred vertically by integer division; with h 23, y = 11 - 8 = 3,
                // and it always sits 4 pixels from the left.
                int y = (h / 2) - 8;
                Rectangle r = new Rectangle(4, y, 16, 16);
                e.Graphics.DrawImage(Image, r);
            }
        }

    }
}
