/*
 * Shows a driver's recent tachograph infringements as a header plus a scrolling list of text
 * labels, inside a control with a one-pixel drawn border. SetInfringements rebuilds the shared
 * infringements list from the calculator's alarm list, keeping alarms in the 28 days up to the
 * last activity. It looks up each description through the SQL connection and stacks one label per
 * record in the scroll panel. Panel_Update then rewrites the header from the list's count, so the
 * header and the list are always refreshed together.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using TM.Settings;
using VelvoVex.SQL;
using telvavel.dh.dh;
using TM.Tacho.Driver;
namespace TM.Tacho.Digital
{
	/// <summary>
	/// Display and manage top right hand panel shortcut panel in Analysis UI
	/// </summary>
	public class TachoInfringements : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labInf;
		private System.Windows.Forms.Panel panInf;

		/// <summary>
		/// Rebuilt on every SetInfringements call; Panel_Update reads its Count to choose the
		/// header text.
		/// </summary>
		private ArrayList infringements = new System.Collections.ArrayList();

		/// <summary>
		/// Colour of the one-pixel frame drawn in OnPaint; DockPadding.All = 1 keeps the docked
		/// children off that frame.
		/// </summary>
		private Color			borderColour = Color.Black;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TachoInfringements()
		{
			// Required designer initialisation
			InitializeComponent();
			// The list is still empty here, so the header starts with the no-infringements text.
			Panel_Update();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labInf = new System.Windows.Forms.Label();
			this.panInf = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labInf
			// 
			this.labInf.Dock = System.Windows.Forms.DockStyle.Top;
			this.labInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labInf.Location = new System.Drawing.Point(1, 1);
			this.labInf.Name = "labInf";
			this.labInf.Size = new System.Drawing.Size(230, 20);
			this.labInf.TabIndex = 0;
			this.labInf.Text = "Driver infringements summary";
			this.labInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panInf
			// 
			this.panInf.AutoScroll = true;
			this.panInf.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panInf.Location = new System.Drawing.Point(1, 21);
			this.panInf.Name = "panInf";
			this.panInf.Size = new System.Drawing.Size(230, 218);
			this.panInf.TabIndex = 1;

			// 
			// TachoInfringements
			// 
			this.BackColor = Color.FromArgb(255, 192, 192);
			this.Controls.Add(this.panInf);
			this.Controls.Add(this.labInf);
			this.DockPadding.All = 1;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TachoInfringements";
			this.Size = new System.Drawing.Size(232, 240);
			this.ResumeLayout(false);

		}
		#endregion

		public Color BorderColour 
		{
			get { return this.borderColour;}
			set
			{
				this.borderColour = value;
				// Invalidate forces OnPaint to redraw the frame in the new colour.
				this.Invalidate();
			}
		}

		public void SetInfringements(DriverHoursCalculator dhc,SqlConnection sqlCon)
		{
			this.infringements = new System.Collections.ArrayList();
			// Labels from an earlier driver are removed before new ones are added, so calls never
			// accumulate.
			this.panInf.Controls.Clear();
			string l_string;
			// A null calculator or one with no activities shows the "Mode not Active" message
			// instead of a list.
			if(dhc != null && dhc.ActivityList.Count > 0)
			{
                System.DateTime lastActDate = dhc.LastActivity.Date;
                // The window is anchored to the last activity's date, not to today; for example, a
                // last activity on day 40 gives a cutoff of day 12.
                System.DateTime thisWeek = lastActDate.AddDays(-28);
				ArrayList alarmArray = new ArrayList(dhc.AlarmList.Values);
				// Reversal makes the loop run from the end of the alarm list, so the break below
				// assumes that end holds the newest alarms.
				alarmArray.Reverse();
				foreach(telvavel.dh.dh.Message current in alarmArray)
				{
					// Stops at the first alarm older than the cutoff instead of skipping it, so
					// any older alarms after it are never examined.
					if(current.t < thisWeek)
						break; // past the 28 day period

					InfringementRecord infringeRec = new InfringementRecord();
					infringeRec.id = (short) current.message;
					infringeRec.t = current.t;
					infringeRec.details = current.extraDetails;
					// One description lookup per kept alarm, each using the caller's SQL
					// connection.
					infringeRec.descript = tmCache.GetInfringeDesc(infringeRec.id,sqlCon);
					
					infringements.Add(infringeRec);

				}

				if(infringements.Count > 0)
				{
					//each label is placed below the previous one
					int screenHeight = 0;
					// Each label is 40 pixels high, so labels land at y = 0, 40, 80 and so on, and
					// the AutoScroll panel scrolls once they overflow.
					foreach( InfringementRecord irj in infringements)
					{
						//show time
						l_string = irj.t.ToLocalTime().ToString();

						l_string += Environment.NewLine;
						//infringement description
						l_string += irj.descript;
						l_string += Environment.NewLine;

						Label write = Add_TextLabel(l_string,screenHeight);

						screenHeight = screenHeight + write.Height;
					}

				}
				else
				{
					l_string = VelvoVex.Language.GetText("No Infringements","No infringements found for driver");
					this.Add_TextLabel(l_string);
				}
			}
			else
			{
				l_string = VelvoVex.Language.GetText("Driver infringements summary","Mode not Active for this Driver");
				this.Add_TextLabel(l_string);
			}

			// Show number of infringements recieved
			Panel_Update();
		}

        /// <summary>
        /// Message-only label sized to the panel's whole client area with centred text; used when
        /// there is nothing to list.
        /// </summary>
        private void Add_TextLabel(string text)
        {
            Label tLabel = new Label();
            tLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tLabel.Location = new System.Drawing.Point(0, 0);
            tLabel.Name = "label3";
            tLabel.Size = new System.Drawing.Size(panInf.ClientSize.Width, panInf.ClientSize.Height);
            tLabel.TabIndex = 0;
            tLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            tLabel.Text = text;
            this.panInf.Controls.Add(tLabel);
        }

        /// <summary>
        /// List-row label of fixed 40-pixel height and full panel width, returned so the caller can
        /// advance the next row's y position.
        /// </summary>
        private Label Add_TextLabel(string text,int ypos)
		{
			Label tLabel = new Label();
			tLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			tLabel.Location = new System.Drawing.Point(0, ypos);
			tLabel.Name = "label3";
			tLabel.Size = new System.Drawing.Size(panInf.ClientSize.Width, 40);
			tLabel.TabIndex = 0;
			tLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			tLabel.Text = text;
			this.panInf.Controls.Add(tLabel);

			return tLabel;
		}

		/// <summary>
		/// The bottom and right lines sit at height-1 and width-1 so they fall inside the control's
		/// visible area.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			int height  = this.Height;
			int width   = this.Width;
			System.Drawing.Pen BorderColourPen = new Pen(borderColour, 1);

			// top
			e.Graphics.DrawLine(BorderColourPen, 0, 0, width, 0);
			e.Graphics.DrawLine(BorderColourPen, 0, 0, 0,height);
			e.Graphics.DrawLine(BorderColourPen, 0, height - 1,width,height - 1);
			e.Graphics.DrawLine(BorderColourPen, width - 1, 0,width - 1,height);
		}

        #region Panel_Update

        /// <summary>Updates the infringements panel</summary>
        private void Panel_Update()
        {
            int tCount = infringements.Count;

            if (tCount == 0)
            {
                labInf.Text = VelvoVex.Language.GetText("No Infringements", "Driver infringements summary");
            }
            else
            {
                // The count is passed as the format argument that fills {0} in the localised text.
                labInf.Text = VelvoVex.Language.GetText("Number of Infringements for ({0})", "Number of driver infringements for {0}", tCount.ToString());
            }
        }

        #endregion Panel_Update
    }
}
