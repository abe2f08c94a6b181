/*
 * Wraps one rrTxt child (txt), anchored to fill the control, and exposes most text-box properties
 * by forwarding them to it. Every edit, whether typed or set through Text or Value, surfaces as
 * txt.TextChanged, which asks OnBeforeValueChanged whether the proposed text may stand. Accepted
 * text is copied into base.Value and TextChanged is raised, while a cancelled change restores
 * txt.Text from base.Value. Keyboard, focus, mouse and read-only events from txt are re-raised on
 * this control so handlers attached to the wrapper see them. FormatControl shapes the box from
 * column details before handing them to the base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.TextCtrl
{
    /// <summary>
    /// This rrTextBox is obsolete; use System.Windows.Forms.TextBox instead
    /// </summary>
    [Obsolete("This rrTextBox is obsolete; use System.Windows.Forms.TextBox instead")]
    public class rrTextBox : rrControl
    {
        /// <summary>
        /// Protected so subclasses can reconfigure the inner box after this constructor has built
        /// it.
        /// </summary>
        protected rrTxt txt;
        private System.ComponentModel.IContainer components;
        #region Constructors
        public rrTextBox()
        {
            // Seeds the stored value directly; the Value override cannot be used yet because it
            // writes to txt, which InitializeComponent creates.
            this._value = string.Empty;
            InitializeComponent();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Interfacing with the textbox
        /// <summary>
        /// Same text as Value; assigning it raises txt.TextChanged and so passes through the same
        /// veto as typing.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return txt.Text;
            }
            set
            {
                txt.Text = value;
            }
        }

        /// <summary>
        /// Reports the inner box, which holds the keyboard focus, rather than the container.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return txt.Focused;
            }
        }

        [DefaultValue(true)]
        public override bool AutoSize
        {
            get
            {
                return txt.AutoSize;
            }
            set
            {
                txt.AutoSize = value;
            }
        }

        [DefaultValue(false)]
        public bool WordWrap
        {
            get
            {
                return txt.WordWrap;
            }
            set
            {
                txt.WordWrap = value;
            }
        }

        /// <summary>
        /// Sets / Gets the number of characters that can fit within the textbox.
        /// </summary>
        [DefaultValue(32767)]
        public int MaxLength
        {
            // FormatControl overwrites this with the column's DataLength.
            get
            {
                return txt.MaxLength;
            }
            set
            {
                txt.MaxLength = value;
            }
        }

        [DefaultValue(CharacterCasing.Normal)]
        public CharacterCasing CharacterCasing
        {
            get
            {
                return txt.CharacterCasing;
            }
            set
            {
                txt.CharacterCasing = value;
            }
        }

        /// <summary>
        /// Allows textbox to be a multiline textbox (allows new lines).
        /// </summary>
        [DefaultValue(false)]
        public bool Multiline
        {
            get
            {
                return txt.Multiline;
            }
            set
            {
                txt.Multiline = value;
            }
        }


        /// <summary>
        /// Property representing the built-in scroll bars on WinForms textboxes.
        /// </summary>
        [DefaultValue(ScrollBars.None)]
        public ScrollBars ScrollBars
        {
            get
            {
                return txt.ScrollBars;
            }
            set
            {
                txt.ScrollBars = value;
            }
        }


        [DefaultValue(false)]
        public bool AcceptsReturn
        {
            get
            {
                return txt.AcceptsReturn;
            }
            set
            {
                txt.AcceptsReturn = value;
            }
        }




        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return txt.TextAlign;
            }
            set
            {
                txt.TextAlign = value;
            }
        }

        /// <summary>
        /// Character shown in place of each typed character in the textbox,
        /// e.g, a password character.
        /// </summary>
        [DefaultValue('\0')]
        public char PasswordChar
        {
            get
            {
                return txt.PasswordChar;
            }
            set
            {
                txt.PasswordChar = value;
            }
        }


        /// <summary>
        /// Holds the default windows context menu (typically a right-click menu for copy, paste, etc.)
        /// </summary>
        public override ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            // Applied to both controls so a right-click on the inner box, which covers the
            // container, shows the same menu.
            set
            {
                base.ContextMenu = value;
                txt.ContextMenu = value;
            }
        }


        /// <summary>
        /// Colour of the textbox's text.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            // The container's colour and the inner box's colour are kept in step; the getter
            // reports the container's.
            set
            {
                base.ForeColor = value;
                txt.ForeColor = value;
            }
        }
        #endregion

        #region Windows Forms Code (Do not change, except through Designer!)
        /// <summary>
        /// Wires every relayed event of txt; rrTextCode adds a second KeyPress handler after this
        /// runs, so this relay is called first.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt = new VelvoVex.Controls.TextCtrl.rrTxt();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txt.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txt.Location = new System.Drawing.Point(0, 0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(150, 20);
            this.txt.TabIndex = 0;
            this.txt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);            
            this.txt.Enter += new System.EventHandler(this.txt_Enter);
            this.txt.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txt.ReadOnlyChanged += new System.EventHandler(this.txt_ReadOnlyChanged);
            this.txt.Leave += new System.EventHandler(this.txt_Leave);
            this.txt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txt_MouseUp);
            this.txt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txt_MouseDown);
            // 
            // rrTextBox
            // 
            this.Controls.Add(this.txt);
            this.Name = "rrTextBox";
            this.Size = new System.Drawing.Size(150, 20);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes the inner box's read-only change on through the base class's own notification.
        /// </summary>
        private void txt_ReadOnlyChanged(object sender, EventArgs e)
        {
            base.OnReadOnlyChanged(sender, e);
        }

        /// <summary>
        /// When TextChanged fires, txt.Text already holds the new text while base.Value still holds
        /// the last accepted one, so both are available to the before-change notification; Value
        /// itself already returns the new text here.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();

            OnBeforeValueChanged(this, ce, txt.Text);

            if (!ce.Cancel)
            {
                base.Value = txt.Text;
                // Raised only for accepted changes, after base.Value has been updated.
                OnTextChanged(e);
            }
            else
            {
                // Restoring the old text raises txt.TextChanged again when it differs, so the
                // handler re-enters and offers the old value to OnBeforeValueChanged.
                txt.Text = base.Value.ToString();
            }
            // Cleared after every pass, accepted or cancelled, including the nested pass a restore
            // causes.
            BeforeValueChangeEventRun = false;
        }
        
        [DefaultValue("")]
        public override object Value
        {
            get
            {
                // Reads the live text, not base.Value, so during a pending change it already shows
                // the proposed text.
                return txt.Text;
            }
            set
            {
                // Null becomes an empty string; the assignment then goes through txt_TextChanged
                // like any edit, so it can be vetoed.
                if (value != null)
                {
                    txt.Text = value.ToString();
                }
                else
                {
                    txt.Text = string.Empty;
                }
            }
        }

        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // Only acts on a real change. txt is set first, so its ReadOnlyChanged relay runs
                // while the getter still returns the old base value.
                if (base.ReadOnly != value)
                {
                    txt.ReadOnly = value;
                    base.ReadOnly = value;
                }
            }
        }
        
        #endregion

        public override void SetToolTip(string tip)
        {
            txt.SetToolTip(tip);
        }

        /// <summary>
        /// Formats the control correctly in the DataView columns (eg, if it's a MEMO column, it supports multiple lines, or
        /// if the value is limited in length), etc.
        /// </summary>
        /// <param name="rrColDetails">RRColumnDetails object containing all that we need to set the properties. (eg, if it's a MEMO column, it supports multiple lines, or
        /// if the value is limited in length).</param>
        /// <param name="sqlCon">A SQL Database Connection, incase we need to access certain information.</param>
        public override void FormatControl(RRColumnDetails rrColDetails, SqlConnection sqlCon)
        {
            txt.MaxLength = rrColDetails.DataLength;

            // Columns whose database type is exactly the lowercase string "text" become multi-line
            // boxes with a vertical scroll bar that accept Enter as a new line; any other type
            // keeps the single-line layout.
            if (rrColDetails.DbDataType == "text")
            {
                AcceptsReturn = true;
                Multiline = true;
                ScrollBars = ScrollBars.Vertical;
                Size = Size;
            }

            if (rrColDetails.Derived == true)
            {
                this.TabStop = false;
            }

            // Runs last, after this class has applied its own settings from the column.
            base.FormatControl(rrColDetails, sqlCon);
        }

        /// <summary>
        /// These relays re-raise the inner box's keyboard and focus events as this control's own,
        /// so handlers can be attached to the wrapper.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Uses the same event object, so a KeyPress handler on this control that sets e.Handled
        /// also stops the character reaching the inner box.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            base.OnEnter(e);
        }

        private void txt_Leave(object sender, EventArgs e)
        {
            base.OnLeave(e);
        }

        public override void SelectControl()
        {
            // Clears any selection and puts the caret after the last character before giving the
            // inner box focus.
            txt.SelectionLength = 0;
            txt.SelectionStart = txt.Text.Length;
            txt.Select();
        }

        private void txt_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        public override void SetContextMenu(ContextMenu menu)
        {
            txt.SetContextMenu(menu);
            base.SetContextMenu(menu);
        }

        private void txt_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        public override void SelectAll()
        {
            txt.SelectAll();
        }

        public void ScrollToCaret()
        {
            txt.ScrollToCaret();
        }

        /// <summary>
        /// Font scaling is done by the inner box, which is what actually shows the text.
        /// </summary>
        [DefaultValue(false)]
        public bool FontAutoSize
        {
            get
            {
                return txt.FontAutoSize;
            }
            set
            {
                txt.FontAutoSize = value;
            }
        }

        [DefaultValue(41.25F)]
        public float FontAutoSizePercentage
        {
            get
            {
                return txt.FontAutoSizePercentage;
            }
            set
            {
                txt.FontAutoSizePercentage = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid and left out of designer code; reads and writes go
        /// straight to the inner box's selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart
        {
            get
            {
                return txt.SelectionStart;
            }
            set
            {
                txt.SelectionStart = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength
        {
            get
            {
                return txt.SelectionLength;
            }
            set
            {
                txt.SelectionLength = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText
        {
            get
            {
                return txt.SelectedText;
            }
            set
            {
                txt.SelectedText = value;
            }
        }

        /// <summary>
        /// Kept on both the container and the inner box; the getter reports the container's value.
        /// </summary>
        public override bool ShowValidationWarning
        {
            get
            {
                return base.ShowValidationWarning;
            }
            set
            {
                base.ShowValidationWarning = value;
                txt.ShowValidationWarning = value;
            }
        }

        public void Select(int start, int length)
        {
            txt.Select(start, length);
        }


    }
}
