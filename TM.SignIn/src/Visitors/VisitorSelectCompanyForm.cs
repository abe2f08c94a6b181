/*
 * Shows the companies that share the current company code as a paged list of selectable items, and
 * its constructor blocks in ShowDialog until the form closes, then returns the chosen id through
 * its out parameter. The id stays at its default of 0 unless an item was picked. The constructor
 * loads the rows, CalculatePages derives items per page and page count from the list panel height
 * and rebuilds the page buttons, and DisplayPage fills the list panel for the current page.
 * Resizing or a full screen change recomputes item height and pages, then ResizeControls rescales
 * panels and buttons as percentages of the client area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using VelvoVex;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.TextCtrl;
using TM.Settings;
using Linkage = VelvoVex.Linkage;


namespace TM.SignIn.Visitors
{
	// **************************************************************************
	// SELECT COMPANY FORM
	// **************************************************************************
	public class VisitorSelectCompanyForm : FormSignInBase
	{
		// member data
		private System.ComponentModel.Container components = null;	
		/// <summary>
		/// Connection used by GetCompanies and handed on to the forms opened by the Another Company
		/// button.
		/// </summary>
		private Linkage linkage;

		// controls
		private rrButton btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private rrLabelBase lblTitle;

		private rrLabelBase lblCompaniesNotFound;

		private DataTable companiesTable;
		private rrButton btnAnotherCompany;
		/// <summary>
		/// Set only by Company_Selected, so cancelling leaves it at 0, and that is what the
		/// constructor passes back.
		/// </summary>
		private long selectedCompanyId;

		// dynamic screen control
		private int itemHeight;
		/// <summary>
		/// currentPage is 1-based and is clamped to pageCount by CalculatePages when the page count
		/// shrinks.
		/// </summary>
		private int currentPage = 1;
		private int pageCount = 1;
		/// <summary>
		/// itemsPerPage stays 0 until CalculatePages first runs, and with 0 DisplayPage adds no
		/// items.
		/// </summary>
		private int itemsPerPage;
		/// <summary>
		/// Set by CalculatePages when the page count or items per page change, and read by
		/// RefreshLayout to choose a full rebuild over a reposition.
		/// </summary>
		private bool layoutChanged;

		// default screen positiions in percentages
		private float panelTopHeightPercent = 15.301f; // top control panel height %
		private float panelBottomHeightPercent = 9.836f;  // bottom control panel height %

		private float buttonHeightPercent = 55.556f; // cancel, confirm buttons height %
		private float buttonWidthPercent = 16.667f; // cancel, confirm buttons width %
		private float buttonSpacingPercent = 06.000f; // cancel, confirm buttons spacing width %

		private float titleLocationPercent = 57.143f; // title location %
		private float titleHeightPercent = 42.857f; // title height %

		public VisitorSelectCompanyForm(Linkage link, FormLoadInfo forminfo, out long LkCompsId)
		{
			InitializeComponent(); // init
			FormatForm(forminfo);

			linkage = link;
			// The first item height comes from the form width, while later resizes use the list
			// panel width in RefreshLayout.
			itemHeight = VisitorCompany.AutoSizeCalculateHeight(Width);

			// get companies
			companiesTable = GetCompanies();

			// Must follow GetCompanies, since CompanyCount reads companiesTable. It must also
			// precede DisplayCurrentPage so that itemsPerPage is non-zero.
			CalculatePages(); // fix layout

			DisplayCurrentPage(); // create company list
			
			// Set Background colours.
			this.panel1.BackColor = base.BackColor;
			this.panel2.BackColor = base.BackColor;
			this.panel3.BackColor = base.BackColor;

			this.btnCancel.BackColor = DisplaySettings.ButtonColour;
			this.btnCancel.ForeColor = DisplaySettings.ButtonTextColour;

			this.btnAnotherCompany.BackColor = DisplaySettings.ButtonColour;
			this.btnAnotherCompany.ForeColor = DisplaySettings.ButtonTextColour;

			this.lblTitle.ForeColor = DisplaySettings.TextColour;

			Text = tmSettings.ServiceProductName;

			// display form
			ShowDialog();
			// Runs only after the modal dialog has closed, so it sees the id set by a click.
			LkCompsId = selectedCompanyId;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent() // fix form for minimum resoultion
		{
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            btnAnotherCompany = new rrButton();
            lblTitle = new rrLabelBase();
            btnCancel = new rrButton();
            panel3 = new System.Windows.Forms.Panel();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Control;
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 254);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(710, 38);
            panel1.TabIndex = 7;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.SystemColors.Control;
            panel2.Controls.Add(btnAnotherCompany);
            panel2.Controls.Add(lblTitle);
            panel2.Controls.Add(btnCancel);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(710, 60);
            panel2.TabIndex = 8;
            // 
            // btnAnotherCompany
            // 
            btnAnotherCompany.BackColor = System.Drawing.SystemColors.Control;
            btnAnotherCompany.ButtonColour = System.Drawing.SystemColors.Control;
            btnAnotherCompany.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAnotherCompany.FlatAppearance.BorderSize = 0;
            btnAnotherCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAnotherCompany.Font = new System.Drawing.Font("Tahoma", 8.4F, System.Drawing.FontStyle.Bold);
            btnAnotherCompany.FontAutoSize = true;
            btnAnotherCompany.FontAutoSizePercentage = 40F;
            btnAnotherCompany.ForeColor = System.Drawing.SystemColors.WindowText;
            btnAnotherCompany.Location = new System.Drawing.Point(136, 9);
            btnAnotherCompany.Name = "btnAnotherCompany";
            btnAnotherCompany.Size = new System.Drawing.Size(120, 21);
            btnAnotherCompany.StGeorge = false;
            btnAnotherCompany.TabIndex = 12;
            btnAnotherCompany.Text = "Another Company";
            btnAnotherCompany.UseDefaultScheme = false;
            btnAnotherCompany.UseVisualStyleBackColor = false;
            btnAnotherCompany.Click += new System.EventHandler(btnAnotherCompany_Click);
            // 
            // lblTitle
            // 
            lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblTitle.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            lblTitle.Font = new System.Drawing.Font("Tahoma", 11.45825F);
            lblTitle.FontAutoSize = true;
            lblTitle.FontAutoSizePercentage = 45.833F;
            lblTitle.Location = new System.Drawing.Point(29, 34);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(662, 25);
            lblTitle.TabIndex = 11;
            lblTitle.Text = "lblTitle";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.SystemColors.Control;
            btnCancel.ButtonColour = System.Drawing.SystemColors.Control;
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Tahoma", 8.4F, System.Drawing.FontStyle.Bold);
            btnCancel.FontAutoSize = true;
            btnCancel.FontAutoSizePercentage = 40F;
            btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            btnCancel.Location = new System.Drawing.Point(10, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(120, 21);
            btnCancel.StGeorge = false;
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.UseDefaultScheme = false;
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.SystemColors.Control;
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 60);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(710, 194);
            panel3.TabIndex = 9;
            // 
            // VisitorSelectCompanyForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            ClientSize = new System.Drawing.Size(710, 292);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Name = "VisitorSelectCompanyForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "VisitorSelectCompanyForm";
            panel2.ResumeLayout(false);
            ResumeLayout(false);
		}

		// fix data resources
		private int CompanyCount()
		{
			// Lets paging treat a missing table as an empty list, which gives one page and the
			// placeholder message.
			if (companiesTable != null)
				return companiesTable.Rows.Count;
			else
				return 0;
		}
		private void DisplayCurrentPage() // create list
		{
			DisplayPage(currentPage);
		}
		private void DisplayPage(int page) // create list
		{
			rrLabelBase label;
			int index;
			bool shade;

			shade = true;
			index = 0;
			int count = 0;

			panel3.Controls.Clear();
			// Rows are sliced by page. For example, page 2 with 4 per page starts at row 4 and
			// shows at most rows 4 to 7.
			index = (page - 1) * itemsPerPage;
			while (index < CompanyCount() && count < itemsPerPage)
			{
				DataRow dr = companiesTable.Rows[index];
				long companyId = Convert.ToInt64(dr["LK_CompsId"]);
				string companyName = dr["CompanyName"].ToString();

				// The row index becomes the item's name suffix and tab index, and shading
				// alternates starting shaded on every page.
				AddCompanyItem(index, companyId, companyName, shade);

				if (shade)
					shade = false;
				else
					shade = true;

				index++;
				count++;
			}
			if (CompanyCount() > 0)
			{
				lblTitle.Text = Language.GetText("SIGNVISCOMPFRM001",
					"Please Select Your Company or Charity");
			}
			else
			{
				// With no rows, a placeholder label replaces the list and is kept in
				// lblCompaniesNotFound so ResizeControls can size its height.
				lblTitle.Text = Language.GetText("SIGNVISCOMPFRM002",
					"Please Wait While Your Company Details Are Strored Locally");
				label = new rrLabelBase();
				int labelWidth = panel3.Width - 40;
				int labelHeight = (int)(panel2.Height / 100f * titleHeightPercent);

				label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right))));
				label.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				label.ForeColor = DisplaySettings.TextColour;
				label.Location = new System.Drawing.Point(20, 32);
				label.Name = "lblTitle";
				label.Size = new System.Drawing.Size(labelWidth, labelHeight);
				label.TabIndex = 11;
				label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				label.Text = Language.GetText("SIGNVISCOMPFRM002",
					"Please Wait While Your Company Details Are Strored Locally");
				label.FontAutoSize = true;
				label.FontAutoSizePercentage = 45.833F;

				lblCompaniesNotFound = label;
				panel3.Controls.Add(label);
			}
		}

		private DataTable GetCompanies()
		{
			string companyCode = tmCompany.CompanyCode;
			string sql = "";
			sql += "SELECT SharedComps.LK_CompsId,";
			sql += " Comps.CompanyName";
			sql += " FROM ((SharedComps";
			sql += " INNER JOIN Comps ON SharedComps.LK_CompsId = Comps.LK_CompsId)";
			sql += " LEFT JOIN UserLics ON SharedComps.LK_CompsId = UserLics.LK_CompsId)";
			// Single quotes in the code are doubled before it is placed in the literal, and a null
			// code leaves the literal empty. The selected columns are the two that DisplayPage
			// reads, sorted by name.
			sql = sql + " WHERE (Comps.CompanyCode = '" + (companyCode == null ? null : companyCode.Replace("'", "''")) + "')";
			sql += " ORDER BY Comps.CompanyName";
			sql += ";";
			return linkage.SqlCon.QueryAsDataTable(sql);
		}
		private void AddCompanyItem(int index, long companyId, string companyName, bool shade)
		{
			VisitorCompany item = new VisitorCompany();
			int width = panel3.Width;
			int height = itemHeight;
			// Items stack in the order they are added, so this relies on DisplayPage clearing the
			// list panel first.
			int top = panel3.Controls.Count * height;

			item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right))));
			item.Location = new System.Drawing.Point(0, top);
			item.Size = new System.Drawing.Size(width, height);
			item.Name = "VisCompFormItem1_" + index.ToString();
			item.TabIndex = index;
			item.LK_CompsId = companyId;
			item.Company = companyName;
			// A click on the item reports its id back through Company_Selected.
			item.EventSelectCompany += new VisitorSelectCompanyEvent(Company_Selected);
			item.ShadeBackground = shade;

			panel3.Controls.Add(item);
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void Company_Selected(object sender, EventArgs e, long companyId)
		{	
			selectedCompanyId = companyId;
			Close();
		}

		private void CalculatePages() // calculate dynamic controls
		{
			// Whole items that fit in the list panel, with at least 1. For example, a height of
			// 194 with items 40 high gives 4.
			int perPage = panel3.Height / itemHeight;
			if (perPage < 1)
				perPage = 1;
			int pages;
			// Integer division rounded up, with at least one page. For example, 10 companies at 4
			// per page gives 2, then 8 < 10 makes it 3, and 0 companies gives 1.
			pages = CompanyCount() / perPage;
			if (pages == 0)
				pages++;
			else if (pages * perPage < CompanyCount())
				pages++;
			if (pageCount != pages)
			{
				pageCount = pages;
				layoutChanged = true;

				// <start: V1.0.8692.30483: fix issue with page number after OnSizeChanged as resets to 1>
				if (currentPage > pageCount)
					currentPage = pageCount;
				// <end: V1.0.8692.30483: fix issue with page number after OnSizeChanged as resets to 1>
			}
			if (itemsPerPage != perPage)
			{
				itemsPerPage = perPage;
				layoutChanged = true;
			}
			// Page buttons are rebuilt on every call, even when nothing changed, so the disabled
			// button follows currentPage.
			CreatePageButtons();
		}
		private void RepositionItems()
		{
			// Keeps the existing items and only restacks them top to bottom by their current
			// heights.
			int yt = 0;
			foreach (Control c in panel3.Controls)
			{
				c.Location = new System.Drawing.Point(0, yt);
				yt += c.Height;
			}
		}
		private void CreatePageButtons()
		{
			panel1.Controls.Clear();
			// A single page shows no buttons, which leaves the bottom panel empty.
			if (pageCount < 2) return;
			rrButton button;
			int i = 1;
			int Y, X;
			int h = (int)(panel1.Height / 100f * buttonHeightPercent);
			int w = (int)(panel1.Width / 100f * buttonSpacingPercent);

			// Y centres the buttons vertically and is also reused as the left margin and the gap
			// between buttons.
			Y = (panel1.Height - h) / 2;
			X = Y;
			while (i <= pageCount)
			{
				button = new rrButton();
				button.UseDefaultScheme = false;

				button.BackColor = DisplaySettings.ButtonColour;
				button.ForeColor = DisplaySettings.TextColour;

				button.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
				button.Location = new System.Drawing.Point(X, Y);
				button.Name = "VisSCF_Page" + i.ToString();
				button.Size = new System.Drawing.Size(w, h);
				button.TabIndex = i;
				button.Text = i.ToString();
				button.Tag = i;

				button.Click += new EventHandler(PageButton_Click);

				button.FontAutoSize = true;
				button.FontAutoSizePercentage = 45F;

				// The current page's button is disabled to mark it.
				if (i == currentPage)
					button.Enabled = false;
				
				panel1.Controls.Add(button);

				X = X + w + Y;
				i++;
			}
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			RefreshLayout();
			ResizeControls();
		}
		protected override void OnFullScreenModeChanged()
		{
			base.OnFullScreenModeChanged();
			RefreshLayout();
			ResizeControls();
		}
		private void RefreshLayout()
		{
			// Layout work is skipped until the base form reports it has loaded.
			if (!BaseFormLoaded) return;

			itemHeight = VisitorCompany.AutoSizeCalculateHeight(panel3.Width);
			CalculatePages();

			if (layoutChanged)
				DisplayCurrentPage();
			else
				RepositionItems();
		}
		private void PageButton_Click(Object sender, EventArgs e)
		{
			try
			{
				rrButton b = (rrButton)sender;
				// The Tag holds the page number given in CreatePageButtons.
				int i = Convert.ToInt32(b.Tag);
				currentPage = i;
				DisplayCurrentPage();
				// Re-enables every page button and then disables only the clicked one, without
				// rebuilding them.
				foreach (Control c in panel1.Controls)
					c.Enabled = true;
				b.Enabled = false;
			}
			catch
			{
			}
		}

		// resize and format controls
		private void ResizeControls()
		{
			if (!BaseFormLoaded) return;

			float fWidth = this.ClientRectangle.Width;
			float fHeight = this.ClientRectangle.Height;

			int Y;
			int h;
			int w;
			int hPanelTop = (int)(fHeight / 100f * panelTopHeightPercent);
			int hPanelBottom = (int)(fHeight / 100f * panelBottomHeightPercent);
			
			// panel2 is the top panel holding the title and the Cancel and Another Company
			// buttons, and panel1 is the bottom panel holding the page buttons.
			panel2.Height = hPanelTop;
			
			panel1.Height = hPanelBottom;

			// set title
			int hTitle;
			// With a 44 pixel top panel, the title is (int)18.86 = 18 high and sits at y
			// (int)25.14 = 25.
			hTitle = (int)(hPanelTop / 100f * titleHeightPercent);
			lblTitle.Height = hTitle;

			int yTitle;
			yTitle = (int)(hPanelTop / 100f * titleLocationPercent);
			lblTitle.Location = new Point(lblTitle.Location.X, yTitle);
			if (lblCompaniesNotFound != null)
				lblCompaniesNotFound.Height = hTitle;

			// format 'Cancel' and 'Another Company'
			int f, wFromEdge;
			// The Cancel and Another Company buttons take their height from the bottom panel
			// height. For example, a 28 pixel panel gives h = 15 and Y = (28 - 15) / 2 = 6.
			h = (int)(hPanelBottom / 100f * buttonHeightPercent);
			w = (int)(fWidth / 100f * buttonWidthPercent);
			wFromEdge = (int)(panel1.Width / 100f * buttonSpacingPercent);

			Y = (hPanelBottom - h) / 2;
			btnCancel.Size = new System.Drawing.Size(w, h);
			btnAnotherCompany.Size = new System.Drawing.Size(w, h);

			btnCancel.Location = new System.Drawing.Point(Y, Y);
			btnAnotherCompany.Location = new System.Drawing.Point(Y * 2 + w, Y);

			// format page number buttons
			f = Y;
			// Only the page buttons are in panel1, and they are laid out again here with the same
			// sizing as CreatePageButtons.
			foreach (Control c in panel1.Controls)
			{
				c.Size = new System.Drawing.Size(wFromEdge, h);
				c.Location = new System.Drawing.Point(f, Y);
				f = f + wFromEdge + Y;
			}
		}
	
		private void ApplyLanguage() // fix language
		{
			// default language
			Text = Language.GetText("SIGNVISCOMPFRM001",
				"Please Select Your Company or Charity");
			btnCancel.Text = Language.GetText("CANCEL", "Cancel");
			btnAnotherCompany.Text = Language.GetText("SIGNVISCOMPFRM003",
				"Another Company");
		}
		private void btnAnotherCompany_Click(object sender, EventArgs e)
		{
			long lkCompsId;
			// Another Company opens the entry form and passes on a positive id to the name form.
			// This form then closes without setting selectedCompanyId.
			new VisitorEnterCompanyForm(linkage, GetFormInfo, out lkCompsId);
			if (lkCompsId > 0)
			{
				new VisitorEnterNameForm(linkage, GetFormInfo, lkCompsId);
			}
			Close();
		}
	}
}
