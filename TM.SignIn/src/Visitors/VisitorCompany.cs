/*
 * Shows one company name beside a square Select button, and raises EventSelectCompany with the
 * stored LK_CompsId when the button is clicked. With AutoSize on, a size change first snaps Height
 * to a width-based value clamped to 90–130. That height change re-enters OnSizeChanged, which then
 * lays out the panel and button through UpdateScreen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace TM.SignIn.Visitors
{
	public class VisitorCompany : System.Windows.Forms.UserControl
	{
		private bool shade;
		private VelvoVex.Controls.TextCtrl.rrLabelBase lCompany;
		private VelvoVex.Controls.Button.rrButton bSelect;
		private System.Windows.Forms.Panel pCompany;
		private System.ComponentModel.Container components = null;
		private System.Drawing.Color backColour = System.Drawing.SystemColors.Control;
		private System.Drawing.Color buttonColour = System.Drawing.SystemColors.Control;
		private string company = string.Empty;
		private long lk_compsId;
		public event VisitorSelectCompanyEvent EventSelectCompany;
		/// <summary>
		/// Percentages used by UpdateScreen: text panel width and button gap are taken from the
		/// control width, and the button side from width or height, whichever is smaller.
		/// </summary>
		private float autoSizeWidthFactor = 80.0f;
		private float autoSizeButtonWidthFactor = 13.333f;
		private float autoSizeButtonHeightFactor = 83.333f;
		private float autoSizeButtonSpace = 2.6667f;
		public VisitorCompany()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the translated text replaces the designer's
			// "Select".
			TranslateScreen();
			bSelect.BackColor = DisplaySettings.ButtonColour;
			bSelect.ButtonColour = DisplaySettings.ButtonColour;
			bSelect.ForeColor = DisplaySettings.ButtonTextColour;
			lCompany.ForeColor = DisplaySettings.TextColour;
		}
		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region "Contructor" 
		private void InitializeComponent()
		{
			this.bSelect = new VelvoVex.Controls.Button.rrButton();
			this.pCompany = new System.Windows.Forms.Panel();
			this.lCompany = new VelvoVex.Controls.TextCtrl.rrLabelBase();
			this.pCompany.SuspendLayout();
			this.SuspendLayout();
			// 
			// bSelect
			// 
			this.bSelect.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.bSelect.BackColor = System.Drawing.SystemColors.Control;
			this.bSelect.ButtonColour = System.Drawing.SystemColors.Control;
			this.bSelect.FlatAppearance.BorderSize = 0;
			this.bSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bSelect.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
			this.bSelect.FontAutoSize = true;
			this.bSelect.FontAutoSizePercentage = 15f;
			this.bSelect.Location = new System.Drawing.Point(504, 8);
			this.bSelect.Name = "bSelect";
			this.bSelect.Size = new System.Drawing.Size(80, 80);
			this.bSelect.TabIndex = 2;
			this.bSelect.Text = "Select";
			this.bSelect.UseDefaultScheme = false;
			this.bSelect.UseVisualStyleBackColor = false;
			this.bSelect.Click += new System.EventHandler(this.bSelect_Click);
			// 
			// pCompany
			// 
			this.pCompany.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pCompany.Controls.Add(this.lCompany);
			this.pCompany.Location = new System.Drawing.Point(0, 0);
			this.pCompany.Name = "pCompany";
			this.pCompany.Size = new System.Drawing.Size(448, 100);
			this.pCompany.TabIndex = 6;
			// 
			// lCompany
			// 
			this.lCompany.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lCompany.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.lCompany.Font = new System.Drawing.Font("Arial", 17.28f, System.Drawing.FontStyle.Bold);
			this.lCompany.FontAutoSize = true;
			this.lCompany.FontAutoSizePercentage = 18f;
			this.lCompany.ForeColor = System.Drawing.Color.DarkBlue;
			this.lCompany.Location = new System.Drawing.Point(8, 0);
			this.lCompany.Name = "lCompany";
			this.lCompany.Size = new System.Drawing.Size(448, 96);
			this.lCompany.TabIndex = 0;
			this.lCompany.Text = "lCompany";
			this.lCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VisitorCompany
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.pCompany);
			this.Controls.Add(this.bSelect);
			this.Name = "VisitorCompany";
			this.Size = new System.Drawing.Size(600, 96);
			this.pCompany.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion  
		#region "Properties" 
		public bool ShadeBackground
		{
			get { return shade; }
			set
			{
				if (shade != value)
				{
					shade = value;
				}
				// The background is set on every assignment, even an unchanged one, so setting the
				// same value again picks up the current DisplaySettings colours.
				if (value)
				{
					this.BackColor = DisplaySettings.AlernateBackColor;
				}
				else
				{
					this.BackColor = DisplaySettings.BackColor;
				}
			}
		}
		public System.String Company
		{
			get { return company; }
			set
			{
				this.company = value;
				this.lCompany.Text = company;
			}
		}
		public System.Int64 LK_CompsId
		{
			get { return lk_compsId; }
			set { lk_compsId = value; }
		}
		#endregion  Properties
		private void bSelect_Click(System.Object e, System.EventArgs s)
		{
			this.OnEventSelectCompany();
		}
		protected virtual void OnEventSelectCompany()
		{
			if (EventSelectCompany != null)
			{
				// With no subscribers the click does nothing; the id is passed as a third argument
				// alongside empty EventArgs.
				EventSelectCompany(this, new System.EventArgs(), this.LK_CompsId);
			}
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			if (this.AutoSize)
			{
				int tempsize = AutoSizeCalculateHeight(this.Width);
				if (this.Height != tempsize)
				{
					this.Height = tempsize;
					// Setting Height raises OnSizeChanged again; on that pass the height already
					// matches, so UpdateScreen runs once there.
					return;
				}
			}
			UpdateScreen();
		}
		private const int autoSizeMinimumHeight = 90;
		private const int autoSizeMaximumHeight = 130;
		private const int autoSizeHeightPercentage = 20;
		public static int AutoSizeCalculateHeight(int width)
		{
			int height;
			// The width is divided first with integer truncation: 650 gives 6*20=120, 300 gives 60
			// (raised to 90), and 1000 gives 200 (cut to 130).
			height = (width / 100) * autoSizeHeightPercentage;
			if (height < autoSizeMinimumHeight)
			{
				height = autoSizeMinimumHeight;
			}
			if (height > autoSizeMaximumHeight)
			{
				height = autoSizeMaximumHeight;
			}
			return height;
		}
		private void UpdateScreen()
		{
			float ow = this.Width;
			int button_size;
			int new_x;
			int new_y;
			float oh = this.Height;
			int textwidth;
			textwidth = (int) ((ow / 100) * autoSizeWidthFactor);
			this.pCompany.Size = new Size(textwidth, this.Height);
			this.lCompany.Height = this.Height;
			new_x = 0;
			new_y = 0;
			button_size = 0;
			int space = (int) ((ow / 100) * autoSizeButtonSpace);
			int button1 = (int) ((ow / 100) * autoSizeButtonWidthFactor);
			int button2 = (int) ((oh / 100) * autoSizeButtonHeightFactor);
			// For 600x96: button1=(int)79.998=79 and button2=(int)79.9997=79, so the side is 79;
			// the gap is 16, giving location (505, 8).
			if (button1 < button2)
			{
				button_size = button1;
			}
			else
			{
				button_size = button2;
			}
			this.bSelect.Size = new Size(button_size, button_size);
			new_y = (this.Height - button_size) / 2;
			new_x = this.Width - space - button_size;
			this.bSelect.Location = new Point(new_x, new_y);
		}
		#region Language
		private void TranslateScreen()
		{
			bSelect.Text = VelvoVex.Language.GetText("Visitors", "Select");
		}

		private void ChangeColours()
		{
			bSelect.BackColor = DisplaySettings.ButtonColour;
			bSelect.BackColor = DisplaySettings.ButtonColour;
		}
		#endregion
	}
}
