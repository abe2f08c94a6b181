/*
 * Wraps a borderless TextBox inside a user control that paints its own background and one-pixel
 * border. Text, selection, formatting and clipboard members pass through to the inner box, and its
 * keyboard, mouse, focus and text events are raised again as this control's own. ReadOnly, Enabled
 * and ShowValidationWarning decide the background and border colours that OnPaint takes from
 * evsaNorettings. The left and right border lines can be switched off one by one. When
 * FontAutoSize is on, the inner font is recomputed from the control's height each time the size or
 * the percentage changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace VelvoVex.Controls.TextCtrl
{
	public class rrTxt : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Inner box placed at (3, 3) and anchored on all sides; OnPaint keeps its height at the
		/// control's height minus 7, which gives 13 for the default height of 20.
		/// </summary>
		protected System.Windows.Forms.TextBox txt;
		/// <summary>
		/// Protected so derived controls can leave out a side line, e.g. when placing two boxes
		/// edge to edge.
		/// </summary>
		protected bool paintrightborder = true;
		protected bool paintleftborder = true;
        private bool font_autosize = false;
        private bool show_validation_warning = false;
        private bool showBorder = true;
        /// <summary>
        /// A single tooltip owned by this control; SetToolTip clears it before each new tip.
        /// </summary>
        private System.Windows.Forms.ToolTip tooltip = new ToolTip();
        /// <summary>
        /// Font size as a percentage of control height; the default gives 8.25 points at a height
        /// of 20.
        /// </summary>
        private float font_autosize_percent = 41.25F;

		public rrTxt()
		{
			// With both styles set, the background fill and border in OnPaint are drawn in one
			// buffered pass instead of separate erase and paint steps.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();
        }
       
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.txt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.Location = new System.Drawing.Point(3, 3);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(94, 13);
            this.txt.TabIndex = 0;
            this.txt.Text = "";
            this.txt.ReadOnlyChanged += new System.EventHandler(this.txt_ReadOnlyChanged);
            this.txt.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt.Click += new System.EventHandler(this.txt_Click);
            this.txt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txt_MouseDown);
            this.txt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txt_MouseUp);
            this.txt.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txt_MouseMove);
            this.txt.MouseLeave += new System.EventHandler(this.txt_MouseLeave);
            this.txt.MouseHover += new System.EventHandler(this.txt_MouseHover);
            this.txt.MouseEnter += new System.EventHandler(this.txt_MouseEnter);
            this.txt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txt.GotFocus += new System.EventHandler(this.txt_GotFocus);
            this.txt.LostFocus += new System.EventHandler(this.txt_LostFocus);
            // 
            // rrTxt
            // 
            this.Controls.Add(this.txt);
            this.Name = "rrTxt";
            this.Size = new System.Drawing.Size(100, 20);
            this.ResumeLayout(false);

        } 
        #endregion

        #region Events
        public event System.EventHandler ReadOnlyChanged;
        /// <summary>
        /// The sender passed on is the inner TextBox, not this control, because txt_ReadOnlyChanged
        /// forwards its own sender.
        /// </summary>
        protected void OnReadOnlyChanged(object sender, System.EventArgs e)
        {
            if (this.ReadOnlyChanged != null)
            {
                this.ReadOnlyChanged(sender, e);
            }
        }
        #endregion

		#region Public Properties

		[DefaultValue(true)]
		public bool PaintRightBorder
		{
			get { return this.paintrightborder; }
			set { this.paintrightborder = value; }
		}

		[DefaultValue(true)]
		public bool PaintLeftBorder
		{
			get { return this.paintleftborder; }
			set { this.paintleftborder = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public override string Text
		{
			get{return this.txt.Text;}
			set
			{
				// Assigning the text that is already shown leaves the inner box untouched, so no
				// TextChanged is forwarded for it.
				if(value!=this.txt.Text)
					this.txt.Text = value;
			}
		}

		public override bool Focused
		{
			// Focus sits in the inner box, so the control reports that box's focus state instead
			// of its own.
			get {return this.txt.Focused;}
		}

		public override System.Windows.Forms.ContextMenu ContextMenu
		{
			get	{return base.ContextMenu;}
			set
			{
				base.ContextMenu = value;
				this.txt.ContextMenu = value;
			}
		}

		#region TextBox redirects
		[DefaultValue(32767)]
		public int MaxLength
		{
			get{return this.txt.MaxLength;}
			set{this.txt.MaxLength = value;}
		}

		[DefaultValue(true)]
		public override bool AutoSize
		{
			get{return this.txt.AutoSize;}
			set{this.txt.AutoSize = value;}
		}

		[DefaultValue(System.Windows.Forms.CharacterCasing.Normal)]
		public System.Windows.Forms.CharacterCasing CharacterCasing
		{
			get{return this.txt.CharacterCasing;}
			set{this.txt.CharacterCasing = value;}
		}

		[DefaultValue(false)]
		public bool Multiline
		{
			get
			{
			    return this.txt.Multiline;
			}
			set
			{
				// Switching to multiline grows the inner box by 2 pixels and switching back
				// shrinks it by 2; the guard keeps a repeated assignment from changing the height
				// twice.
				if( txt.Multiline != value )
				{
					txt.Multiline = value;
					if (value)
					{
						txt.Height = txt.Height + 2;
					}
					else
					{
						txt.Height = txt.Height - 2;
					}
				}
			}
		}

		[DefaultValue(System.Windows.Forms.ScrollBars.None)]
		public System.Windows.Forms.ScrollBars ScrollBars
		{
			get{return this.txt.ScrollBars;}
			set{this.txt.ScrollBars = value;}
		}

		[DefaultValue(false)]
		public bool AcceptsReturn
		{
			get{return this.txt.AcceptsReturn;}
			set{this.txt.AcceptsReturn = value;}
		}

		[DefaultValue(false)]
		public bool AcceptsTab
		{
			get{return this.txt.AcceptsTab;}
			set{this.txt.AcceptsTab = value;}
		}

		[DefaultValue(System.Windows.Forms.HorizontalAlignment.Left)]
		public System.Windows.Forms.HorizontalAlignment TextAlign
		{
			get{return this.txt.TextAlign;}
			set{this.txt.TextAlign = value;}
		}

		[DefaultValue(true)]
		public bool WordWrap
		{
			get{return this.txt.WordWrap;}
			set{this.txt.WordWrap = value;}
		}

		[DefaultValue('\0')]
		public char PasswordChar
		{
			get{return this.txt.PasswordChar;}
			set{this.txt.PasswordChar = value;}
		}

		/// <summary>
		/// The designer writes ReadOnly out only when it is true, in line with its DefaultValue of
		/// false.
		/// </summary>
		private bool ShouldSerializeReadOnly()
		{
			return ReadOnly;
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
            get { return this.txt.ReadOnly; }
            set
            {
                if (this.txt.ReadOnly != value)
                {
                    this.txt.ReadOnly = value;
                    // set background colour
                    if (this.txt.ReadOnly)
                    {
                        // The inner box gets the same read-only colour that OnPaint fills around
                        // it, so box and margin match; Invalidate then repaints that margin.
                        this.txt.BackColor = evsaNorettings.DefaultReadOnlyBackground;
                    }
                    else
                    {
                        this.txt.BackColor = System.Drawing.SystemColors.Window;
                    }
                    this.Invalidate();
                }
            }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionStart
		{
			get{return this.txt.SelectionStart;}
			set{this.txt.SelectionStart = value;}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionLength
		{
			get{return this.txt.SelectionLength;}
			set{this.txt.SelectionLength = value;}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedText
		{
			get{return this.txt.SelectedText;}
			set{this.txt.SelectedText = value;}
		}

		
		#endregion

		public override Color ForeColor
		{
			get {return base.ForeColor;}
			set
			{
				base.ForeColor = value;
				txt.ForeColor = value;
			}
		}
        
        [DefaultValue(true)]
        public bool ShowBorder
        {
            get { return showBorder; }
            set
            {
                if (showBorder != value)
                {
                    showBorder = value;
                    this.Invalidate();
                }
            }
        }

		#endregion
		
		#region Method Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
            base.OnPaint (e);
            if ((this.Width > 0) && (this.Height > 0))
            {
                // Runs on every paint, so an inner height changed elsewhere is put back to the
                // control's height minus 7.
                if (txt.Height != this.Height - 7)
                {
                    txt.Height = this.Height - 7;
                }
                // set background
                if (this.Enabled && !this.ReadOnly)
                {
                    // Disabled controls get the read-only background as well, not only read-only
                    // ones.
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Window, this.ClientRectangle);
                }
                else
                {
                    e.Graphics.FillRectangle(evsaNorettings.DefaultReadOnlyBackgroundBrush, this.ClientRectangle);
                }
                // draw the border
                if (this.ShowBorder)
                {
                    Pen border;
                    if (this.ShowValidationWarning)
                    {
                        border = new System.Drawing.Pen(evsaNorettings.WarningControlBorder, 1);
                    }
                    else
                    {
                        border = new System.Drawing.Pen(evsaNorettings.DefaultControlBorder, 1);
                    }

                    // With Width 100 and Height 20, lines run to x 99 and y 19, the last pixels
                    // inside the client area.
                    int bottom = this.Height - 1;
                    int right = this.Width - 1;
                    // paint the top border
                    e.Graphics.DrawLine(border, 0, 0, right, 0);
                    // paint the left border
                    if (this.PaintLeftBorder)
                    {
                        e.Graphics.DrawLine(border, 0, 0, 0, bottom);
                    }
                    // paint the right border
                    if (this.PaintRightBorder)
                    {
                        // The right line starts at y 1 and the bottom line at x 1, one pixel past
                        // where the top and left lines already cover the corners.
                        e.Graphics.DrawLine(border, right, 1, right, bottom);
                    }
                    // paint the bottom border
                    e.Graphics.DrawLine(border, 1, bottom, right, bottom);
                }
            }
        }
        
        #region Text Box Events Redirects
        private void txt_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void txt_TextChanged(object sender, System.EventArgs e)
        {
            this.OnTextChanged(e);
        }

        private void txt_ReadOnlyChanged(object sender, System.EventArgs e)
        {
            this.OnReadOnlyChanged(sender, e);
        }

        private void txt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
        }

        private void txt_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }

        private void txt_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void txt_MouseEnter(object sender, System.EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void txt_MouseHover(object sender, System.EventArgs e)
        {
            this.OnMouseHover(e);
        }

        private void txt_MouseLeave(object sender, System.EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void txt_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void txt_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }
        #endregion

		public void Copy()
		{
			this.txt.Copy();
		}

		public void Cut()
		{
			this.txt.Cut();
		}

		public void Paste()
		{
			this.txt.Paste();
		}

		public void SelectAll()
		{
			this.txt.SelectAll();
		}

		protected override void OnResize(System.EventArgs e)
		{
			// Invalidates the whole surface so the border is redrawn at the new size, since its
			// lines depend on Width and Height.
			this.Invalidate(false);
			base.OnResize(e);
		}
		
		#endregion // method overrides
		
		#region rrText specific public methods

		public void SetToolTip(string tip)
		{
			// Clearing first removes any earlier tip; setting it on both the inner box and this
			// control shows it over the text and over the painted margin.
			tooltip.RemoveAll();
			tooltip.SetToolTip(this.txt, tip);
			tooltip.SetToolTip(this, tip);
		}

		public void ScrollToCaret()
		{
			this.txt.ScrollToCaret();
		}

		public virtual void SetContextMenu(System.Windows.Forms.ContextMenu menu)
		{
			// The ContextMenu property setter already copies the menu to the inner box, so the
			// second assignment sets the same value again.
			this.ContextMenu = menu;
			this.txt.ContextMenu = menu;
		}

		/// <summary>Selects a range of text in the text box.</summary>
		/// <param name="start">The position of the first character in the current 
		/// text selection within the text box.</param>
		/// <param name="length">The number of characters to select.</param>
		public void Select(int start, int length)
		{
			this.txt.Select(start, length);
		}

		private void txt_GotFocus(object sender, EventArgs e)
		{
			this.OnGotFocus(e);
		}

		private void txt_LostFocus(object sender, EventArgs e)
		{
			this.OnLostFocus(e);
		}

		#endregion 

        [DefaultValue(false)]
        public bool FontAutoSize
        {
            get { return font_autosize; }
            set
            {
                font_autosize = value;
                SetAutoFontSize();
            }
        }
        
        [DefaultValue(41.25F)]
        public float FontAutoSizePercentage
        {
            get { return font_autosize_percent; }
            set
            {
                font_autosize_percent = value;
                SetAutoFontSize();
            }
        }

        private void SetAutoFontSize()
        {
            if (FontAutoSize)
            {
                // Height 20 at 41.25 percent gives 8.25 points; a height of zero gives no size and
                // the current font is kept, and turning FontAutoSize off also keeps the last
                // computed font.
                float newsize = this.Height   * (this.FontAutoSizePercentage / 100);
                if (newsize > 0)
                {
                    txt.Font = new Font(txt.Font.FontFamily, newsize, txt.Font.Style);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The font is recomputed after base handling, so it always follows the new height.
            this.SetAutoFontSize();
        }
        
        public bool ShowValidationWarning
        {
            get { return show_validation_warning; }
            set
            {
                // Repaints only when the value actually changes, swapping the border between the
                // warning and default colours.
                if (show_validation_warning != value)
                {
                    show_validation_warning = value;
                    this.Invalidate();
                }
            }
        }
    }
}
