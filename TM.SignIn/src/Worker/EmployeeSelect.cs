/*
 * Shows one employee as a clickable tile of three stacked labels: name, status and site.
 * SetEmployeeDetails fills the labels from an EmployeeSignIn and keeps that object. A click on the
 * tile or on any label then raises EmployeeSelected with that object. On every resize, SizeAll
 * lays the labels out again as percentages of the control height. ShadeBackground picks between
 * two DisplaySettings background colours, so neighbouring tiles can be told apart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex.Controls.TextCtrl;

namespace TM.SignIn.Worker
{
    public class EmployeeSelect : UserControl
    {
        #region Variables
        /// <summary>
        /// Null until SetEmployeeDetails runs. LkMemberCode throws NullReferenceException before
        /// then, and EmployeeSelected passes null as its third argument.
        /// </summary>
        EmployeeSignIn m_EmployeeSignIn;
        bool         m_ShadeBackground = false;

        Color     m_BorderColour = SystemColors.Control;  
        Color     m_Background  = SystemColors.Control;

        /// <summary>
        /// Percentages of the control height, not pixels: the name row takes 50 and the status and
        /// site rows take 25 each, so the three rows fill 100.
        /// </summary>
        private float     m_HeightName      = 50.0f;
        private float     m_HeightStatus    = 25.0f;

        VelvoVex.Controls.TextCtrl.rrLabelBase  lbstatus;
        VelvoVex.Controls.TextCtrl.rrLabelBase  lbSite;
        VelvoVex.Controls.TextCtrl.rrLabelBase    lbName;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private EmployeeSignInHandler         m_EmployeeSelected;
        #endregion Variables
        #region CONSTRUCTORS
        public EmployeeSelect()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Must follow InitializeComponent, which creates lbName. It replaces the designer's
            // DarkBlue with the shared text colour.
            lbName.ForeColor = DisplaySettings.TextColour;
        }
        #endregion CONSTRUCTORS		
        #region Sizes
        /// <summary>
        /// Matches the designer's default size of 225 by 80, at which SizeAll gives rows 40, 20 and
        /// 20 pixels high.
        /// </summary>
        public static Size  MinimumAutoSize
        {
            get
            {
                return new Size(225, 80);
            }
        }
        public static Size  MaximumAutoSize
        {
            get
            {
                return new Size(500, 190);
            }
        }
        #endregion Sizes
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion Dispose
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbstatus = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.lbSite = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.lbName = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.SuspendLayout();
            // 
            // lbstatus
            // 
            this.lbstatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbstatus.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lbstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lbstatus.FontAutoSize = true;
            this.lbstatus.FontAutoSizePercentage = 60F;
            this.lbstatus.Location = new System.Drawing.Point(0, 40);
            this.lbstatus.Name = "lbstatus";
            this.lbstatus.Size = new System.Drawing.Size(217, 20);
            this.lbstatus.TabIndex = 1;
            this.lbstatus.Text = "lbstatus";
            this.lbstatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbstatus.Click += new System.EventHandler(this.lbstatus_Click);
            // 
            // lbSite
            // 
            this.lbSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSite.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lbSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbSite.FontAutoSize = true;
            this.lbSite.FontAutoSizePercentage = 50F;
            this.lbSite.Location = new System.Drawing.Point(0, 60);
            this.lbSite.Name = "lbSite";
            this.lbSite.Size = new System.Drawing.Size(217, 20);
            this.lbSite.TabIndex = 2;
            this.lbSite.Text = "lbSite";
            this.lbSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbSite.Click += new System.EventHandler(this.lbSite_Click);
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbName.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.3332F, System.Drawing.FontStyle.Bold);
            this.lbName.FontAutoSize = true;
            this.lbName.FontAutoSizePercentage = 33.333F;
            this.lbName.ForeColor = System.Drawing.Color.DarkBlue;
            this.lbName.Location = new System.Drawing.Point(0, 0);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(217, 40);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "lbName";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbName.Click += new System.EventHandler(this.lbName_Click);
            // 
            // EmployeeSelect
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.lbSite);
            this.Controls.Add(this.lbstatus);
            this.Controls.Add(this.lbName);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "EmployeeSelect";
            this.Size = new System.Drawing.Size(225, 80);
            this.Click += new System.EventHandler(this.SignInControl_Click);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code		
        #region Colours
        public Boolean ShadeBackground
        {
            get
            {
                return m_ShadeBackground;
            }
            set
            {
                // The colour below is applied even when the value is unchanged, so setting the
                // same value again picks up a changed DisplaySettings colour.
                if(m_ShadeBackground != value)
                {
                    m_ShadeBackground = value;
                }
                if( value)
                {
                    base.BackColor = DisplaySettings.AlernateBackColor;
                }
                else
                {
                    base.BackColor = DisplaySettings.BackColor;
                }
            }
        }
        #endregion Colours
        /// <summary>
        /// Populates the control with details about the worker.
        /// </summary>		
        public void SetEmployeeDetails(EmployeeSignIn empSignIn)
        {
            // The object is stored before it is read, so a null argument leaves the field null and
            // then throws on the next line.
            m_EmployeeSignIn = empSignIn;
            // Name comes back as "Surname, Firstname"; status text and colour both come from the
            // sign-in's leave, duty and activity state.
            lbName.Text = empSignIn.Name;
            lbSite.Text = empSignIn.SiteName;
            lbstatus.Text = empSignIn.GetWorkerState();
            lbstatus.ForeColor = empSignIn.GetWorkerStateDisplayColour();
        }
        public string EmployeeName
        {
            get
            {
                // Reads the label, so before SetEmployeeDetails this returns the designer text
                // "lbName".
                return lbName.Text;
            }
        }
        public string Status
        {
            set
            {
                // Changes only the text. The status colour and the stored EmployeeSignIn stay as
                // they were.
                lbstatus.Text = value;
            }
        }
        private string GetActivityText(TgActivities e, Boolean state)
        {
            // A false state gives the same text pair as EndDuty. Otherwise each activity uses the
            // same text pair as EmployeeSignIn.GetWorkerState, and an unknown activity gives an
            // empty string.
            if (!state)
            {
                return VelvoVex.Language.GetText(1712783214, 1712783236);
            }
            switch (e)
            {
                case TgActivities.BeginDuty:
                case TgActivities.Work:
                    {
                        return VelvoVex.Language.GetText(1712783228, 1712783176);
                    }
                case TgActivities.EndDuty:
                    {
                        return VelvoVex.Language.GetText(1712783214, 1712783236);
                    }
                case TgActivities.Rest:
                    {
                        return VelvoVex.Language.GetText(1712783206, 1712783158);
                    }
                case TgActivities.Availability:
                    {
                        return VelvoVex.Language.GetText(1712783193, 1712783151);
                    }
                case TgActivities.Drive:
                    {
                        return VelvoVex.Language.GetText(1712783172, 1712783114);
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }
        public int LkMemberCode
        {
            get
            {
                return m_EmployeeSignIn.LkMemberCode;
            }
        }
        #region EMPLOYEE SELECTED
        /// <summary>
        /// Occurs when the user clicks this control
        /// </summary>
         public  event EmployeeSignInHandler EmployeeSelected
        {
            // An explicit backing delegate lets OnEmployeeSelected pass the stored EmployeeSignIn
            // as a third argument. Removing a handler that was never added leaves the list
            // unchanged.
            add
            {
                m_EmployeeSelected = (EmployeeSignInHandler)System.Delegate.Combine(m_EmployeeSelected, value);
            }
            remove
            {
                m_EmployeeSelected = (EmployeeSignInHandler)System.Delegate.Remove(m_EmployeeSelected, value);
            }
        }
        /// <summary>
        /// Raises the EmployeeSelected event
        /// </summary>
        protected virtual void OnEmployeeSelected()
        {
            // With no subscribers the delegate is null, so the click is dropped.
            if (m_EmployeeSelected != null)
            {
                m_EmployeeSelected(this, EventArgs.Empty, m_EmployeeSignIn);
            }
        }
        #endregion EMPLOYEE SELECTED		
        #region EVENT OVERIDES		
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Runs after the base handler, so the labels follow every height change, including the
            // one from the designer's initial Size.
            SizeAll();
        }
        private void SizeAll()
        {
            float f_h;

            f_h = this.Height;

            int i_h;
            int y, pad;

            // Each height is truncated to an int. For a height of 190: the name row is 95, the
            // status and site rows are 47 (47.5 truncated), and the site row starts at 95 + 47 =
            // 142.
            i_h = (int)((f_h / 100.0f) * m_HeightName);

            lbName.Height = i_h;

            i_h = (int)((f_h / 100.0f) * m_HeightStatus);

            lbstatus.Height = i_h;
            lbSite.Height = i_h;

            y = 0;
            // All three labels are moved 8 pixels in from the left edge; their widths are left as
            // they are.
            pad = 8;
            i_h = (int)((f_h / 100.0f) * m_HeightName);

            lbName.Location = new Point(pad, y);
            y += i_h;
            lbstatus.Location = new Point(pad, y);
            y += (int)((f_h / 100.0f) * m_HeightStatus);
            lbSite.Location = new Point(pad, y);
        }
        #endregion EVENT OVERIDES
        #region EVENTS
        private void SignInControl_Click(object sender, EventArgs e)
        {
            OnEmployeeSelected();
        }
        #endregion EVENTS

        /// <summary>
        /// In Windows Forms a click on a child label does not reach the parent's Click. Each label
        /// therefore has its own handler, and all lead to OnEmployeeSelected.
        /// </summary>
        private void lbName_Click(object sender, System.EventArgs e)
        {
            OnEmployeeSelected();
        }

        private void lbstatus_Click(object sender, System.EventArgs e)
        {
            OnEmployeeSelected();
        }

        private void lbSite_Click(object sender, System.EventArgs e)
        {
            OnEmployeeSelected();
        }
    }
}
