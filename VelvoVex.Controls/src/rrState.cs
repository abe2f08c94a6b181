/*
 * A three-way state picker made of a read-only description box and three pushable buttons for the
 * codes "L", "S" and "D". SetupState loads each code's display letter and description from the
 * "STATE" static list and labels the buttons with them. Button clicks, or a typed key matching a
 * display letter, assign Value. The Value setter calls SetState to update the text and pushed
 * buttons before storing the value. Read-only changes lock the buttons, recolour the control and
 * resync the display.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.Timer;
using VelvoVex.Controls.LookupCtrl;

namespace VelvoVex.Controls
{
	public class rrState : rrControl
	{
		private System.Windows.Forms.TextBox txtStateDesc;
		private System.ComponentModel.Container components = null;

		private rrButtonBaseControl		btnL;
		private rrButtonBaseControl		btnS;
		private rrButtonBaseControl		btnD;

		public rrState()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		

		public override object Value
		{
			get	{ return base.Value; }
			set {
				// BeforeValueChanged is raised here so that SetState runs only for accepted
				// changes. base.Value then finds the guard set and does not raise it again.
				if (base.Value != value)
				{
					CancelEventArgs e = new CancelEventArgs();
					OnBeforeValueChanged(this, e, value);
					if(!e.Cancel)
					{
						// SetState runs before the value is stored, so ValueChanged handlers
						// already see the updated description.
						SetState(value.ToString());
						base.Value=value;
					}
					BeforeValueChangeEventRun=false;

					EndCurrentEdit();
				}
			}
		}

		[DefaultValue(false)]
		public override bool ReadOnly
		{
			get { return base.ReadOnly; }
			set {
				if (base.ReadOnly != value) 
				{
					base.ReadOnly = value;
				}
			}
		}

		string L_Code = string.Empty;
		string L_Desc = string.Empty;
		string S_Code = string.Empty;
		string S_Desc = string.Empty;
		string D_Code = string.Empty;
		/// <summary>
		/// SetupState fills these fields. Until then the descriptions are blank, the buttons keep
		/// their designer letters, and no key press can match an empty code.
		/// </summary>
		string D_Desc = string.Empty;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtStateDesc = new System.Windows.Forms.TextBox();
			this.btnL = new VelvoVex.Controls.Button.rrButtonBaseControl();
			this.btnS = new VelvoVex.Controls.Button.rrButtonBaseControl();
			this.btnD = new VelvoVex.Controls.Button.rrButtonBaseControl();
			this.SuspendLayout();
			// 
			// txtStateDesc
			// 
			this.txtStateDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtStateDesc.BackColor = System.Drawing.SystemColors.Window;
			this.txtStateDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtStateDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtStateDesc.Location = new System.Drawing.Point(1, 4);
			this.txtStateDesc.Name = "txtStateDesc";
			this.txtStateDesc.ReadOnly = true;
			this.txtStateDesc.Size = new System.Drawing.Size(75, 13);
			this.txtStateDesc.TabIndex = 6;
			this.txtStateDesc.Text = "fgf";
			this.txtStateDesc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtStateDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStateDesc_KeyPress);
			// 
			// btnL
			// 
			this.btnL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnL.Location = new System.Drawing.Point(77, 1);
			this.btnL.Name = "btnL";
			this.btnL.Pushable = true;
			this.btnL.Pushed = false;
			this.btnL.ShowText = true;
			this.btnL.Size = new System.Drawing.Size(18, 18);
			this.btnL.TabIndex = 7;
			this.btnL.TabStop = false;
			this.btnL.Text = "l";
			this.btnL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStateDesc_KeyPress);
			this.btnL.Click += new System.EventHandler(this.btnL_Click);
			// 
			// btnS
			// 
			this.btnS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnS.Location = new System.Drawing.Point(95, 1);
			this.btnS.Name = "btnS";
			this.btnS.Pushable = true;
			this.btnS.Pushed = false;
			this.btnS.ShowText = true;
			this.btnS.Size = new System.Drawing.Size(18, 18);
			this.btnS.TabIndex = 8;
			this.btnS.TabStop = false;
			this.btnS.Text = "s";
			this.btnS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStateDesc_KeyPress);
			this.btnS.Click += new System.EventHandler(this.btnS_Click);
			// 
			// btnD
			// 
			this.btnD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnD.Location = new System.Drawing.Point(113, 1);
			this.btnD.Name = "btnD";
			this.btnD.Pushable = true;
			this.btnD.Pushed = false;
			this.btnD.ShowText = true;
			this.btnD.Size = new System.Drawing.Size(18, 18);
			this.btnD.TabIndex = 9;
			this.btnD.TabStop = false;
			this.btnD.Text = "d";
			this.btnD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStateDesc_KeyPress);
			this.btnD.Click += new System.EventHandler(this.btnD_Click);
			// 
			// rrState
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.btnD);
			this.Controls.Add(this.btnS);
			this.Controls.Add(this.btnL);
			this.Controls.Add(this.txtStateDesc);
			this.Name = "rrState";
			this.Size = new System.Drawing.Size(132, 20);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStateDesc_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnL_Click (object sender, EventArgs e) {
			Value = "L";
		}
		
		private void btnS_Click (object sender, EventArgs e) {
			Value = "S";
		}

		private void btnD_Click (object sender, EventArgs e) {
			Value = "D";
		}
		

		private void SetState(string StateCode)
		{
			// Only the uppercase codes match. Anything else, including the empty string set when a
			// column has no default, shows "Error" and releases all three buttons.
			switch (StateCode)
			{
				case "L":
					txtStateDesc.Text = L_Desc;
					// While read-only, the pushed states are left alone, and OnReadOnlyChanged
					// calls SetState again when editing is allowed.
					if(!ReadOnly) 
					{
						btnL.Pushed = true;
						btnS.Pushed = false;
						btnD.Pushed = false;
					}
					break;

				case "S":
					txtStateDesc.Text = S_Desc;
					if(!ReadOnly) 
					{
						btnL.Pushed = false;
						btnS.Pushed = true;
						btnD.Pushed = false;
					}
					break;

				case "D":
					txtStateDesc.Text = D_Desc;
					if(!ReadOnly) 
					{
						btnL.Pushed = false;
						btnS.Pushed = false;
						btnD.Pushed = true;
					}
					break;
						
				default:
					txtStateDesc.Text = "Error";
					if(!ReadOnly) 
					{
						btnL.Pushed = false;
						btnS.Pushed = false;
						btnD.Pushed = false;
					}
					break;
			}
		}

		public bool SetupState(rrDbConnection dbCon, string UserLanguage, string DefaultLanguage)
		{
			StaticLists list = new StaticLists(dbCon, UserLanguage, DefaultLanguage);

			DataTable dt = list.GetDataTable("STATE");
			string Cri;
			DataRow[] Rows;
	
			// At least one row is expected for each code, because an empty selection makes Rows[0]
			// throw.
			Cri="lookup_code = 'L'";
			Rows = dt.Select(Cri);
			L_Code= Rows[0]["display_code"].ToString();
			L_Desc= Rows[0]["display_descript"].ToString();

			Cri="lookup_code = 'S'";
			Rows = dt.Select(Cri);
			S_Code= Rows[0]["display_code"].ToString();
			S_Desc= Rows[0]["display_descript"].ToString();

			Cri="lookup_code = 'D'";
			Rows = dt.Select(Cri);
			D_Code= Rows[0]["display_code"].ToString();
			D_Desc= Rows[0]["display_descript"].ToString();

			SetButtonLabels();

			dt.Dispose();
			return true;
		}

		private void SetButtonLabels()
		{
			btnL.Text = L_Code;
			btnS.Text = S_Code;
			btnD.Text = D_Code;
		}

		public override void FormatControl (RRColumnDetails rrColDetails, SqlConnection sqlCon)
		{
			// The state list is loaded before base formatting, so the default value assigned there
			// finds the descriptions and button codes in place.
			SetupState(sqlCon.DbConnection, ClientSettings.UserLanguage, ClientSettings.DefaultLanguage);
			base.FormatControl (rrColDetails, sqlCon);
		}
		
		public override void SetToolTip (string tip)
		{
			// A new ToolTip is attached to all four child controls, and the inherited tooltip
			// field is not used.
			ToolTip tooltip = new ToolTip ();
			tooltip.SetToolTip(this.txtStateDesc, tip);
			tooltip.SetToolTip(this.btnD, tip);
			tooltip.SetToolTip(this.btnL, tip);
			tooltip.SetToolTip(this.btnS, tip);
		}

		private void txtStateDesc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!ReadOnly)
			{
				// The key is upper-cased and compared with the display codes as they were loaded.
				// Pressing 'l' gives "L", so a display code stored in lower case never matches.
				string key = e.KeyChar.ToString().ToUpper();
				if(key == L_Code)
				{
					Value="L";
				}
				else if(key == S_Code)
				{
					Value="S";
				}
				else if(key == D_Code)
				{
					Value="D";
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if(this.Width > 0 && this.Height > 0)
			{
				Pen p = new Pen(Color.FromArgb(127, 157, 185), 1);
				int height	= this.Height - 1;
				int width	= this.Width - 1;
				e.Graphics.DrawLine (p, 0, 0, width, 0); // top
				e.Graphics.DrawLine (p, 0, 0, 0, height); // left
				// The right and bottom lines start at 1, skipping the corner pixels already drawn
				// by the top and left lines.
				e.Graphics.DrawLine (p, width, 1, width, height); //right
				e.Graphics.DrawLine (p, 1, height, width, height); //bottom
			}
			base.OnPaint (e);
		}

		protected override void OnReadOnlyChanged (object sender, System.EventArgs e)
		{
			btnL.ReadOnly = ReadOnly;
			btnS.ReadOnly = ReadOnly;
			btnD.ReadOnly = ReadOnly;

			if(ReadOnly)
			{
				this.BackColor = SystemColors.Control;
				this.txtStateDesc.BackColor = SystemColors.Control;
			}
			else
			{
				this.BackColor = SystemColors.Window;
				this.txtStateDesc.BackColor = SystemColors.Window;
				// SetState is called again so the pushed buttons, which were left untouched while
				// read-only, match the current value.
				SetState(this.Value.ToString());
			}

			// The base raises ReadOnlyChanged only after the colours and buttons have been
			// updated.
			base.OnReadOnlyChanged (sender, e);
		}
	}

}
