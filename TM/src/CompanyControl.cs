/*
 * Shows one company as a clickable tile. The constructor reads the company name and its membership
 * flags from the database once, then fills the labels with translated text. A click on the tile or
 * any of its labels raises CompanySelected, and the Remove button raises CompanyRemove; both hand
 * the company code to subscribers, which act on it. Hovering over any child control recolours the
 * whole tile, and a thin bottom line separates stacked tiles.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TM.Settings;

namespace TM
{
	/// <summary>
	/// Handlers receive the company code as a third argument, so a listener can tell which tile
	/// raised the event without casting the sender.
	/// </summary>
	public delegate void CompanySelectedHandler(object sender, EventArgs evt, string compCode);
	public class CompanyControl : System.Windows.Forms.UserControl
	{
		VelvoVex.Linkage L;
		string compCode;
		string compName;
		string serviceCode;
		DateTime lastSync;
		string memState;
		/// <summary>
		/// Stays DateTime.MinValue when demo_expiry is NULL or no company_flags row exists, and
		/// that date is then what a demo tile shows.
		/// </summary>
		DateTime expiryDate;
		
		private VelvoVex.Controls.Button.rrButton btnRemove;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblState;
		private System.ComponentModel.Container components = null;

		/// <summary>One company's tile in frmMultiCompany: its name and membership state.</summary>
		public CompanyControl(VelvoVex.Linkage L, string compCode)
		{
			this.L = L;
			this.compCode = compCode;
			// InitializeComponent must run first, because getCompanyInfo and RefreshText write
			// into the labels it creates.
			InitializeComponent();
			getCompanyInfo();
			RefreshText();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.btnRemove = new VelvoVex.Controls.Button.rrButton();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnRemove.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnRemove.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRemove.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnRemove.Location = new System.Drawing.Point(416, 64);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(88, 23);
			this.btnRemove.StGeorge = false;
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.btnRemove.MouseEnter += new System.EventHandler(this.CompanyControl_MouseEnter);
			this.btnRemove.MouseLeave += new System.EventHandler(this.CompanyControl_MouseLeave);
			// 
			// lblCompany
			// 
			this.lblCompany.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblCompany.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCompany.ForeColor = System.Drawing.Color.Black;
			this.lblCompany.Location = new System.Drawing.Point(8, 8);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(504, 40);
			this.lblCompany.TabIndex = 2;
			this.lblCompany.Text = "lblCompany";
			this.lblCompany.UseMnemonic = false;
			this.lblCompany.Click += new System.EventHandler(this.CompanyControl_Click);
			this.lblCompany.MouseEnter += new System.EventHandler(this.CompanyControl_MouseEnter);
			this.lblCompany.MouseLeave += new System.EventHandler(this.CompanyControl_MouseLeave);
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.ForeColor = System.Drawing.Color.DimGray;
			this.lblMessage.Location = new System.Drawing.Point(8, 72);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(408, 23);
			this.lblMessage.TabIndex = 3;
			this.lblMessage.Text = "Click to log in as this company.";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMessage.UseMnemonic = false;
			this.lblMessage.Click += new System.EventHandler(this.CompanyControl_Click);
			this.lblMessage.MouseEnter += new System.EventHandler(this.CompanyControl_MouseEnter);
			this.lblMessage.MouseLeave += new System.EventHandler(this.CompanyControl_MouseLeave);
			// 
			// lblState
			// 
			this.lblState.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblState.Location = new System.Drawing.Point(8, 48);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(408, 23);
			this.lblState.TabIndex = 4;
			this.lblState.Text = "lblState";
			this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblState.UseMnemonic = false;
			this.lblState.Click += new System.EventHandler(this.CompanyControl_Click);
			this.lblState.MouseEnter += new System.EventHandler(this.CompanyControl_MouseEnter);
			this.lblState.MouseLeave += new System.EventHandler(this.CompanyControl_MouseLeave);
			// 
			// CompanyControl
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.btnRemove);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CompanyControl";
			this.Size = new System.Drawing.Size(520, 96);
			this.Click += new System.EventHandler(this.CompanyControl_Click);
			this.MouseEnter += new System.EventHandler(this.CompanyControl_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.CompanyControl_MouseLeave);
			this.ResumeLayout(false);

		}
		#endregion
		
		
		private static string sqlQuote(string value)
		{
			// Doubles each single quote so the value stays inside the quoted SQL literal, e.g. a'b
			// becomes a''b.
			return value == null ? null : value.Replace("'", "''");
		}
		
		private void getCompanyInfo()
		{
			string sql = "SELECT name FROM company ";
			sql += "WHERE comp_code = '" + sqlQuote(compCode) + "'";
			VelvoVex.SQL.rrDbDataReader dr = L.SqlCon.Query(sql);
			
			// With no matching row, compName stays null and the title label shows nothing.
			if(dr.Read())
			{
				this.compName = dr.GetString(0);
			}
			
			sql = "SELECT membership_state, service_code, demo_expiry ";
			sql += "FROM company_flags ";
			sql += "WHERE comp_code = '" + sqlQuote(compCode) + "'";
			dr = L.SqlCon.Query(sql);
			if(dr.Read())
			{
				memState = dr.GetString(0);
				serviceCode = dr.GetString(1);
				if(!dr.IsDBNull(2))
					expiryDate = dr.GetDateTime(2);
			}
		}
		
		private void DisplayCompanyInfo()
		{
			lblCompany.Text = compName;
			lblState.Text = getStateText();
			// Only the plain demo state gets an expiry suffix; demo_reset_on_next_login does not,
			// even though its label also mentions demo.
			if(memState == "demo")
			{
				lblState.Text += " - ";
				lblState.Text += VelvoVex.Language.GetText("mulicomp.expires%", "Expires %", expiryDate.ToShortDateString());
			}
		}
		
		private string getStateText()
		{
		    switch(memState)
		    {
		        case "demo":
		            return VelvoVex.Language.GetText("state.demo", "Demo");
		        case "demo_reset_on_next_login":
		            return VelvoVex.Language.GetText("state.demoreset", "Demo reset on next login");
		        case "live":
		            return VelvoVex.Language.GetText("state.live", "Live");
		        case "live_foc":
		            return VelvoVex.Language.GetText("state.livefoc", "Live FOC");
		        case "cancelled":
		            return VelvoVex.Language.GetText("state.cancelled", "Cancelled");
		        default:
		            // Unrecognised states are shown as the raw database value.
		            return memState;
		    }
		}
		
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			OnCompanyRemove();
		}

		private void CompanyControl_Click(object sender, System.EventArgs e)
		{
			OnCompanySelected();
		}			
		
		
		public event CompanySelectedHandler CompanySelected;
		public event CompanySelectedHandler CompanyRemove;
		
		private void OnCompanySelected()
		{
			if(CompanySelected != null)
			{
				CompanySelected(this, new EventArgs(), compCode);
			}
		}
		
		private void OnCompanyRemove()
		{
			if(CompanyRemove != null)
			{
				CompanyRemove(this, new EventArgs(), compCode);
			}
		}
		
		
		private void CompanyControl_MouseEnter(object sender, System.EventArgs e)
		{
			setBackColour(Color.LightBlue);
		}
		
		private void CompanyControl_MouseLeave(object sender, System.EventArgs e)
		{
			setBackColour(Color.WhiteSmoke);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			Pen pn = new Pen(ControlPaint.Dark(this.BackColor), 1);
			// Height-1 is the last visible pixel row; a line at Height would fall outside the
			// control.
			int bottom = this.Height-1;
			int right  = this.Width;
			e.Graphics.DrawLine(pn, 0, bottom, right, bottom);
			pn.Dispose();
		}
		
		/// <summary>
		/// Each label carries its own BackColor, so all three are set to keep the tile one colour,
		/// while the Remove button keeps its own.
		/// </summary>
		private void setBackColour(System.Drawing.Color backcolour)
		{
			this.BackColor = backcolour;
			lblCompany.BackColor = backcolour;
			lblMessage.BackColor = backcolour;
			lblState.BackColor = backcolour;
		}
		
		private void setLanguageText()
		{
			this.btnRemove.Text = VelvoVex.Language.GetText("btn.remove", "Remove");
			this.lblMessage.Text = VelvoVex.Language.GetText("compctl.click", "Click to log in as this company.");
		}
		
		/// <summary>
		/// Rereads the translated strings and redraws the stored company data without querying the
		/// database again.
		/// </summary>
		public void RefreshText()
		{
			this.setLanguageText();
			this.DisplayCompanyInfo();
		}
	}
}
