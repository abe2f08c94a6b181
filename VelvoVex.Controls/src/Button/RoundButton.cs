/*
 * Draws a button as an ellipse: a diagonal gradient ring around a solid inner ellipse, with the
 * text centred horizontally and placed vertically from an estimate of how many lines it will wrap
 * to. Pressing and releasing the mouse flips a pressed flag that reverses the gradient and forces
 * a repaint. The light and dark gradient shades are derived from ButtonColour and must be
 * recalculated whenever it changes. The control copies its parent's BackColor so the corners
 * outside the ellipse blend in. It can also rescale its font to a percentage of its height on
 * every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelvoVex.Controls.Button
{
    /// <summary>
    /// This class represents a round typed button.
    /// You can draw any image and center text on it.
    /// It is based upon the standard windows button code and derives from that class.
    /// 
    /// The default font is quite small, try to increase its size to get a large round button.
    /// </summary>
    public class RoundButton : System.Windows.Forms.Button
    {
        private const bool debug = false;
        #region Private vars

        /// <summary>
        /// Set by OnMouseDown and cleared by OnMouseUp; OnPaint reads it only to choose which end
        /// of the gradient is light.
        /// </summary>
        bool MouseButtonDown;
        /// <summary>
        /// Derived from ButtonColour by ReCalculateButtonColours and used only as the two ends of
        /// the frame gradient.
        /// </summary>
        Color ButtonColourLight;
        Color ButtonColourDark;
        #endregion

        #region Default vaues for properties
        //default values    
        private Color _ButtonColour = Color.FromArgb(137, 179, 253);
        private Color _BackGroundColour = SystemColors.ControlLightLight;
        private Color _TextColour = SystemColors.WindowText;
        #endregion

        #region Constructor
        public RoundButton()
        {
            // Background erasing is skipped, so OnPaint must cover the whole client area, which it
            // does with its first FillRectangle.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Seeds the light and dark shades from the default colour so the first paint already
            // has a gradient.
            ReCalculateButtonColours();
        }
        #endregion

        #region Properties

        public Color ButtonColour
        {
            get
            {
                return _ButtonColour;
            }
            set
            {
                // Assigning the current colour is ignored, which avoids a needless recalculation
                // and repaint.
                if (_ButtonColour != value)
                {
                    _ButtonColour = value;
                    ReCalculateButtonColours();
                    Invalidate();
                }
            }
        }

        public Color TextColour
        {
            get
            {
                return _TextColour;
            }
            set
            {
                if (_TextColour != value)
                {
                    _TextColour = value;
                    Invalidate();
                }
            }
        }
        #endregion

        private void ReCalculateButtonColours()
        {
            ButtonColourLight = System.Windows.Forms.ControlPaint.LightLight(ButtonColour);
            ButtonColourDark = System.Windows.Forms.ControlPaint.Dark(ButtonColour);
        }

        #region events
        protected override void OnPaint(PaintEventArgs e)
        {
            Brush brushTextColour = new SolidBrush(TextColour);
            int offsetPixels = 3;
            //main colour at the center of the button
            Brush brushButtonColour = new SolidBrush(ButtonColour);
            //background colour around the button
            Brush brushBackgroundColour = new SolidBrush(this.BackColor);
            Point p1 = new Point(0, 0);
            Point p2 = new Point(Width, Height);
            //colour for button frame
            LinearGradientBrush brushButtonColourGradient;


            // The gradient runs from the top-left corner (p1) to the bottom-right (p2); the
            // pressed state swaps its ends to reverse the shading.
            if (MouseButtonDown == true)
            {
                //different colour when button is pressed
                brushButtonColourGradient = new LinearGradientBrush(p1, p2, ButtonColourDark, ButtonColourLight);
            }
            else
            {
                //button is not pressed
                brushButtonColourGradient = new LinearGradientBrush(p1, p2, ButtonColourLight, ButtonColourDark);
            }

            //Plot some nice shapes onto the canvas
            e.Graphics.FillRectangle(brushBackgroundColour, 0, 0, Width, Height);

            // Set before the ellipses so their curved edges are smoothed.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            //Fill a background ellipse
            e.Graphics.FillEllipse(brushButtonColourGradient, 0, 0, Width, Height);
            //Calculate sizes of the inner fill elipse.
            int iWidth = Width - (offsetPixels * 2);
            // The inner ellipse is inset by offsetPixels on every side, leaving a 3-pixel gradient
            // ring; a 60x40 button gets an inner ellipse at (3,3) sized 54x34.
            int iHeight = Height - (offsetPixels * 2);

            //Now Fill the inner ellipse
            e.Graphics.FillEllipse(brushButtonColour, offsetPixels, offsetPixels, iWidth, iHeight);

            //centre the text format
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            //calculate the centre
            int textY;
            // Estimates wrapped lines from the single-line text width: wider than the button means
            // two lines, wider than twice the button means four. For example, with Height 50,
            // Font.Height 15 and text measuring 120 px on an 80 px button, two lines are assumed,
            // so textY = (50 - 30) / 2 = 10. Text of one character or none always takes the
            // single-line path.
            if (this.Text.Length > 1)
            {
                int x = Convert.ToInt32(e.Graphics.MeasureString(this.Text, this.Font).Width);
                if (x > this.Width)
                {
                    if (x > (this.Width * 2))
                    {
                        textY = (Height - (Font.Height * 4)) / 2;
                    }
                    else
                    {
                        textY = (Height - (Font.Height * 2)) / 2;
                    }
                }
                else
                {
                    textY = (Height - Font.Height) / 2;
                }
            }
            else
            {
                textY = (Height - Font.Height) / 2;
            }

            // The rectangle spans the full width from textY downward, so DrawString wraps within
            // the button and the centred StringFormat places each line horizontally.
            RectangleF rect = new RectangleF(0, textY, this.Width, this.Height);
            //Finally draw the text to fit in the center of the round button

            e.Graphics.DrawString(this.Text, Font, brushTextColour, rect, sf);
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // In the designer the pressed look is not shown, but the base handler still runs.
            if (!DesignMode)
            {
                MouseButtonDown = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!DesignMode)
            {
                MouseButtonDown = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }



        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        }

        protected override void OnParentBackColorChanged(System.EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            // Parent is null once the control is removed from a container; otherwise BackColor,
            // which OnPaint uses for the area outside the ellipse, follows the parent.
            if (!(Parent == null))
                this.BackColor = this.Parent.BackColor;
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (!(Parent == null))
                this.BackColor = this.Parent.BackColor;
        }

        /// <summary>
        /// Read only by SetAutoFontSize, so turning it on has no effect until the next size change.
        /// </summary>
        bool font_autosize = false;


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
            }
        }

        float font_autosize_percent = 41.25f;

        [DefaultValue(41.25f)]
        public float FontAutoSizePercentage
        {
            get
            {
                return font_autosize_percent;
            }
            set
            {
                font_autosize_percent = value;
            }
        }

        private void SetAutoFontSize()
        {
            if (FontAutoSize)
            {
                // With Height 40 and the default 41.25 percent, the new size is 40 / 100 * 41.25 =
                // 16.5 points. A zero height or a non-positive percentage gives a size of 0 or
                // less, which the guard skips because a Font needs a positive size.
                float newSize = this.Height / 100f * FontAutoSizePercentage;
                if (newSize > 0)
                {
                    Font = new Font(Font.FontFamily, newSize, Font.Style);
                }
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // The base handler raises SizeChanged first, and the font is rescaled afterwards from
            // the new Height.
            SetAutoFontSize();
        }
        #endregion
    }
}
