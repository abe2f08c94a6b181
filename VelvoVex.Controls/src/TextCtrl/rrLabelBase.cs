/*
 * Label that can draw its own one-pixel border in a chosen colour and can scale its font to a
 * percentage of its height. Changing Border or BorderColour invalidates the control at once, and
 * changing either auto-size setting recomputes the font at once. The font is recomputed again
 * whenever the size changes, so the ratio holds as the control is resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace VelvoVex.Controls.TextCtrl
{
    public class rrLabelBase : Label
    {
        #region Settings (Private)
        bool border = false;

        Color border_colour = evsaNorettings.DefaultControlBorder;

        bool font_autosize = false;
        float font_autosize_percent = 41.25F;
        #endregion

        public rrLabelBase()
        {
            Text = "";
            TextAlign = ContentAlignment.MiddleLeft;
        }

        private void InitializeComponent()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            UseMnemonic = false;
        }

        #region Settings (Public)

        public Color BorderColour
        {
            get
            {
                return this.border_colour;
            }
            set
            {
                this.border_colour = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool Border
        {
            get
            {
                return this.border;
            }
            set
            {
                this.border = value;
                Invalidate();
                // Turning the custom border on removes the standard border so only one is drawn;
                // turning it off leaves BorderStyle as it was.
                if (border)
                {
                    BorderStyle = BorderStyle.None;
                }
            }
        }
        #endregion

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Border)
            {
                Pen pen = new Pen(BorderColour, 1);
                // DrawRectangle covers width + 1 by height + 1 pixels, so a 104 by 20 control
                // draws from 0,0 to 103,19 and stays inside the client area.
                int iHeight = Height - 1;
                int iWidth = Width - 1;
                e.Graphics.DrawRectangle(pen, 0, 0, iWidth, iHeight);
            }
        }

        [DefaultValue(false)]
        public bool FontAutoSize
        {
            get
            {
                return font_autosize;
            }
            set
            {
                font_autosize = value;

                SetAutoFontSize();
            }
        }

        [DefaultValue(41.25F)]
        public float FontAutoSizePercentage
        {
            get
            {
                return font_autosize_percent;
            }
            set
            {
                font_autosize_percent = value;
                SetAutoFontSize();
            }
        }

        void SetAutoFontSize()
        {
            if (FontAutoSize)
            {
                // Font size in points is height times percentage / 100: a 20-pixel-high label at
                // 41.25 gets 0.2 * 41.25 = 8.25.
                float fSize = ((float)Height / 100) * FontAutoSizePercentage;
                // A zero height or a non-positive percentage gives a size the Font constructor
                // rejects, so the current font is kept instead.
                if (fSize > 0)
                {
                    Font = new Font(Font.FontFamily, fSize, Font.Style);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            SetAutoFontSize();
        }
    }
}
