/*
 * Wraps a standard CheckBox in a data-bound control, with the check state acting as the control's
 * Value. A user click reaches chk_CheckedChanged, which routes the new state through the Value
 * setter so BeforeValueChanged can cancel it, and then snaps the box back to the stored value if
 * it was refused. Text and Label both map to the inner box's caption. Keyboard and mouse events of
 * the inner box are re-raised as this control's own events.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace VelvoVex.Controls.CheckBox
{
    /// <summary>
    /// Summary description for rrCheckBox.
    /// </summary>
    public class rrCheckBox : rrControl
    {
        /// <summary>
        /// The inner box is anchored on all four sides, so it stretches with this control;
        /// subclasses reposition it in their own InitializeComponent.
        /// </summary>
        protected System.Windows.Forms.CheckBox chk;
        private System.ComponentModel.IContainer components;

        public rrCheckBox()
        {
            InitializeComponent();
            
            // A check state has nothing to cut, copy or paste, so these actions are turned off.
            SetEnableCut(false);
            SetEnableCopy(false);
            SetEnablePaste(false);

            //set default value for checkbox 
            _value = false;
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
            this.chk = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chk
            // 
            this.chk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.chk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chk.Location = new System.Drawing.Point(0, 0);
            this.chk.Name = "chk";
            this.chk.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chk.Size = new System.Drawing.Size(100, 20);
            this.chk.TabIndex = 0;
            this.chk.Text = "CheckBox";
            this.chk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chk.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_KeyDown);
            this.chk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chk_KeyPress);
            this.chk.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chk_KeyUp);
            this.chk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chk_MouseUp);
            this.chk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chk_MouseDown);
            // 
            // rrCheckbox
            // 

            this.Controls.Add(this.chk);
            this.Name = "rrCheckBox";
            this.ResumeLayout(false);

        }

        [DefaultValue(false)]
        public override object Value
        {
            get
            {
                // The getter reports the live check state rather than the stored base value.
                return chk.Checked;
            }
            set
            {
                //only act when the new value differs from the stored value
                if (Convert.ToBoolean(value) != Convert.ToBoolean(base.Value))
                {
                    //create new CancelEventArgs
                    System.ComponentModel.CancelEventArgs be = new System.ComponentModel.CancelEventArgs();
                    //raise BeforeValueChange event
                    OnBeforeValueChanged(this, be, value);
                    //if cancel property of cancelEventArgs has been set then cancel changing
                    //OTHERWISE change the stored value and the check state
                    if (be.Cancel == false)
                    {
                        // Setting chk.Checked raises CheckedChanged, whose handler assigns Value
                        // again; by then base.Value already matches, so the setter's comparison
                        // stops the recursion.
                        base.Value = value;
                        chk.Checked = Convert.ToBoolean(value);
                    }
                    //ensure BeforeValueChanged cannot be called in a loop
                    BeforeValueChangeEventRun = false;
                }
            }
        }

        public override bool ValueIsTrue
        {
            get
            {
                return chk.Checked;
            }
        }
        public override bool ValueIsFalse
        {
            get
            {
                // Always the inverse of ValueIsTrue.
                if (chk.Checked == false)
                    return true;
                else
                    return false;
            }
        }

        public override string Text
        {
            get
            {
                return chk.Text;
            }
            set
            {
                chk.Text = value;
            }
        }
        public virtual string Label
        {
            get
            {
                return chk.Text;
            }
            set
            {
                chk.Text = value;
            }
        }

        [DefaultValue(ContentAlignment.MiddleRight)]
        public System.Drawing.ContentAlignment CheckAlign
        {
            get
            {
                return this.chk.CheckAlign;
            }
            set
            {
                this.chk.CheckAlign = value;
            }
        }
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public System.Drawing.ContentAlignment TextAlign
        {
            get
            {
                return this.chk.TextAlign;
            }
            set
            {
                this.chk.TextAlign = value;
            }
        }

        /// <value>
        /// 	<para>
        /// 	Gets or sets a value indicating  whether the user can change the
        /// 	value of the control.</para>
        /// </value>
        /// <remarks>
        /// To set this in your code use the <c>rrControl.ReadOnly</c>
        /// property.
        /// </remarks>
        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // The stored flag is set first; disabling the inner box is what stops the user
                // toggling it.
                base.ReadOnly = value;
                if (value)
                {
                    chk.Enabled = false;
                }
                else
                {
                    chk.Enabled = true;
                }

            }
        }

        public override void FormatControl(VelvoVex.SQL.Data.RRColumnDetails rrColDetails,
            VelvoVex.SQL.SqlConnection sqlCon)
        {
            // The caption comes from the column details before the base formatting runs.
            this.chk.Text = rrColDetails.Label;

            base.FormatControl(rrColDetails, sqlCon);
        }

        public override bool SetToDefaultValue(object DefaultValue, VelvoVex.SQL.SqlConnection sqlCon)
        {
            // Matching is exact and case-sensitive: "True" matches no case and falls to the
            // default, which unchecks. Each path returns true. Setting chk.Checked here goes
            // through CheckedChanged and the Value setter, so a BeforeValueChanged handler can
            // refuse it. A null argument throws at ToString.
            switch (DefaultValue.ToString())
            {
                case "true" :
                    chk.Checked = true;
                    return true;
                case "TRUE" :
                    chk.Checked = true;
                    return true;
                case "1" :
                    chk.Checked = true;
                    return true;
                case "T" :
                    chk.Checked = true;
                    return true;
                case "false" :
                    chk.Checked = false;
                    return true;
                case "FALSE" :
                    chk.Checked = false;
                    return true;
                case "0" :
                    chk.Checked = false;
                    return true;
                case "F" :
                    chk.Checked = false;
                    return true;
                default:
                    chk.Checked = false;
                    return true;
            }
        }

        public override void SetToolTip(string tip)
        {
            // A new ToolTip is created on each call and attached to the inner box, where the
            // pointer actually hovers.
            System.Windows.Forms.ToolTip tTip = new System.Windows.Forms.ToolTip();
            tTip.SetToolTip(chk, tip);
        }

        private void chk_CheckedChanged(object sender, System.EventArgs e)
        {
            // A click has already toggled the box; routing it through Value lets a
            // BeforeValueChanged handler cancel. If cancelled, base.Value keeps the old state and
            // the box is set back, which fires this handler once more with a value that now
            // matches and so changes nothing.
            Value = chk.Checked;
            if (chk.Checked != Convert.ToBoolean(base.Value))
                chk.Checked = Convert.ToBoolean(base.Value);
        }

        private void chk_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Re-raises the inner box's input as this control's own event, so handlers attached to
            // the control see it.
            OnKeyDown(e);
        }

        private void chk_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void chk_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void chk_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        private void chk_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            OnMouseDown(e);
        }

    }

}
