/*
 * Presents text by hosting one lbl child (lab) that fills the control, and forwards alignment,
 * text, border colour and font auto-sizing straight to it. The stored value lives in the inherited
 * Value. Assigning Value writes its string form into lab.Text, and Label reads and writes through
 * Value. Text goes only to lab, so it can differ from Value.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using VelvoVex.SQL;

namespace VelvoVex.Controls.TextCtrl
{
    /// <summary>
    /// This rrLabel is obsolete; use System.Windows.Forms.Label instead
    /// </summary>
    [Obsolete("This rrLabel is obsolete; use System.Windows.Forms.Label instead")]
    public class rrLabel : rrControl
    {
        #region Default Settings (PUBLIC)

        /// <summary>
        /// Forwarded to lab; the default matches what InitializeComponent assigns to lab, so the
        /// designer leaves it out of generated code.
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public System.Drawing.ContentAlignment TextAlign
        {
            get
            {
                return lab.TextAlign;
            }
            set
            {
                lab.TextAlign = value;
            }
        }

        /// <summary>
        /// Sets the Caption/Label Text (Unaffected by certain settings - Upper/Lower case.)
        /// </summary>
        public string Label
        {
            // Returns Value.ToString(), so after a non-null assignment Label and Value agree;
            // setting it goes through the Value setter and so also updates lab.Text.
            get
            {
                return Value.ToString();
            }
            set
            {
                Value = value;
            }
        }

        /// <summary>
        /// Sets the material that is on the control
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            // Reads and writes lab.Text only; base.Value is left untouched, so Value and Label
            // keep their earlier content after a Text assignment.
            get
            {
                return lab.Text;
            }
            set
            {
                lab.Text = value;
            }
        }

        public Color BorderColour
        {
            get
            {
                return lab.BorderColour;
            }
            set
            {
                lab.BorderColour = value;
            }
        }
        #endregion

        #region Default Settings (Windows Forms Designer generated code)
        private lbl lab;
        #endregion


        public rrLabel()
        {
            // Uses base.Value rather than Value because this class's setter writes to lab, which
            // is still null until InitializeComponent runs.
            base.Value = string.Empty;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lab = new VelvoVex.Controls.TextCtrl.lbl();
            this.SuspendLayout();
            // 
            // lab
            // 
            this.lab.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.lab.Location = new System.Drawing.Point(0, 0);
            this.lab.Name = "lab";
            this.lab.Size = new System.Drawing.Size(104, 20);
            this.lab.TabIndex = 0;
            this.lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lab.UseMnemonic = false;
            // 
            // rrLabel
            // 
            this.Controls.Add(this.lab);
            this.Name = "rrLabel";
            this.TabStop = false;
            this.Size = new System.Drawing.Size(104, 20);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Sets / gets the material that is on this control
        /// </summary>
        [DefaultValue("")]
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Object comparison by reference: a different string instance with the same
                // characters still passes and rewrites lab.Text.
                if (base.Value != value)
                {
                    // Null clears the shown text but is still stored as null in base.Value.
                    if (value == null)
                    {
                        lab.Text = string.Empty;
                    }
                    else
                    {
                        lab.Text = value.ToString();
                    }
                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Each call creates a new ToolTip and attaches the tip to lab rather than to this control,
        /// because lab covers its whole surface.
        /// </summary>
        public override void SetToolTip(string tip)
        {
            System.Windows.Forms.ToolTip t = new System.Windows.Forms.ToolTip();
            t.SetToolTip(lab, tip);
        }

        [DefaultValue(false)]
        public bool FontAutoSize
        {
            get
            {
                return lab.FontAutoSize;
            }
            set
            {
                lab.FontAutoSize = value;
            }
        }

        [DefaultValue(41.25f)]
        public float FontAutoSizePercentage
        {
            get
            {
                return lab.FontAutoSizePercentage;
            }
            set
            {
                lab.FontAutoSizePercentage = value;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
