/*
 * A window that shows the current company's rows from rt.sync_log, newest first, 30 rows per page.
 * The constructor builds the grid style, counts the rows to set MaxPages, then loads page 1.
 * LoadData queries one page with LIMIT and OFFSET into dt, updates the page label and CurrentPage,
 * and calls toggleButtons so the navigation buttons match the new position. Export writes the rows
 * held in dt to a CSV file the user chooses.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.SQL;
using System.Data;
using System.Data.SqlClient;
using System;
using TM.Settings;

namespace TM.Synchroniser.Log
{
    /// <summary>
    /// Shows the synchronisation log page by page.
    /// </summary>
    public class frmViewLog : Form
    {
		private Linkage link; 
		private DataTable dt;
		private rrDataView dv;
		private Button btFirstPage;
		private Button btPreviousPage;
		private Button btNextPage;
		private Button btLastPage;
		private Label lbPages;
		private rrDataGrid dgLog;
		private Button btClose;
		private Button btExport; 

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Rows per page; SetupPaginations and LoadData both use it, so the page count and the
		/// offsets agree.
		/// </summary>
		private int PageSize = 30;
		private int CurrentPage = 1;
		/// <summary>
		/// Set from the row count by SetupPaginations and not recalculated when later pages are
		/// loaded.
		/// </summary>
		private int MaxPages = 1;
	
		public frmViewLog(Linkage link)
		{ 
			this.link = link;
			InitializeComponent();
			if(VelvoVex.ClientSettings.AppIcon != null)
				this.Icon = VelvoVex.ClientSettings.AppIcon;

			// The table name must equal the MappingName set in SetupGrid, or the grid does not
			// apply the column styles.
			dt = new DataTable("Sync Log");

			dv = new rrDataView(dt);

			SetupGrid();
			// Pagination must be set up before LoadData, which shows MaxPages and compares
			// CurrentPage with it.
			SetupPaginations();
			LoadData(1);

			dgLog.ReadOnly = true;
			dgLog.SetDataView(dv);

			// Runs last so the translated texts replace those set by InitializeComponent.
			ChangeLanguage(); 
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgLog = new VelvoVex.Controls.DataGridCtrl.rrDataGrid();
			this.btClose = new System.Windows.Forms.Button();
			this.btFirstPage = new System.Windows.Forms.Button();
			this.btPreviousPage = new System.Windows.Forms.Button();
			this.btNextPage = new System.Windows.Forms.Button();
			this.btLastPage = new System.Windows.Forms.Button();
			this.lbPages = new System.Windows.Forms.Label();
			this.btExport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgLog)).BeginInit();
			this.SuspendLayout();
			// 
			// dgLog
			// 
			this.dgLog.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.dgLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgLog.CaptionVisible = false;
			this.dgLog.DataMember = "";
			this.dgLog.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgLog.Location = new System.Drawing.Point(8, 32);
			this.dgLog.Name = "dgLog";
			this.dgLog.PreferredRowHeight = 17;
			this.dgLog.RowHeadersVisible = false;
			this.dgLog.Size = new System.Drawing.Size(544, 304);
			this.dgLog.TabIndex = 0;
			// 
			// btClose
			// 
			this.btClose.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btClose.Location = new System.Drawing.Point(480, 344);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(75, 23);
			this.btClose.TabIndex = 2;
			this.btClose.Text = "Close";
			this.btClose.UseVisualStyleBackColor = true;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btFirstPage
			// 
			this.btFirstPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btFirstPage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btFirstPage.Location = new System.Drawing.Point(8, 344);
			this.btFirstPage.Name = "btFirstPage";
			this.btFirstPage.Size = new System.Drawing.Size(24, 23);
			this.btFirstPage.TabIndex = 3;
			this.btFirstPage.Text = "|<";
			this.btFirstPage.UseVisualStyleBackColor = true;
			this.btFirstPage.Click += new System.EventHandler(this.btFirstPage_Click);
			// 
			// btPreviousPage
			// 
			this.btPreviousPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btPreviousPage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btPreviousPage.Location = new System.Drawing.Point(40, 344);
			this.btPreviousPage.Name = "btPreviousPage";
			this.btPreviousPage.Size = new System.Drawing.Size(24, 23);
			this.btPreviousPage.TabIndex = 4;
			this.btPreviousPage.Text = "<";
			this.btPreviousPage.UseVisualStyleBackColor = true;
			this.btPreviousPage.Click += new System.EventHandler(this.btPreviousPage_Click);
			// 
			// btNextPage
			// 
			this.btNextPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btNextPage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btNextPage.Location = new System.Drawing.Point(72, 344);
			this.btNextPage.Name = "btNextPage";
			this.btNextPage.Size = new System.Drawing.Size(24, 23);
			this.btNextPage.TabIndex = 5;
			this.btNextPage.Text = ">";
			this.btNextPage.UseVisualStyleBackColor = true;
			this.btNextPage.Click += new System.EventHandler(this.btNextPage_Click);
			// 
			// btLastPage
			// 
			this.btLastPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btLastPage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btLastPage.Location = new System.Drawing.Point(104, 344);
			this.btLastPage.Name = "btLastPage";
			this.btLastPage.Size = new System.Drawing.Size(24, 23);
			this.btLastPage.TabIndex = 6;
			this.btLastPage.Text = ">|";
			this.btLastPage.UseVisualStyleBackColor = true;
			this.btLastPage.Click += new System.EventHandler(this.btLastPage_Click);
			// 
			// lbPages
			// 
			this.lbPages.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.lbPages.Location = new System.Drawing.Point(136, 344);
			this.lbPages.Name = "lbPages";
			this.lbPages.Size = new System.Drawing.Size(100, 23);
			this.lbPages.TabIndex = 7;
			this.lbPages.Text = "Page 1 of 1";
			this.lbPages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btExport
			// 
			this.btExport.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btExport.Location = new System.Drawing.Point(8, 4);
			this.btExport.Name = "btExport";
			this.btExport.Size = new System.Drawing.Size(80, 20);
			this.btExport.TabIndex = 8;
			this.btExport.Text = "Export Data";
			this.btExport.UseVisualStyleBackColor = true;
			this.btExport.Click += new System.EventHandler(this.btExport_Click);
			// 
			// frmViewLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(560, 374);
			this.Controls.Add(this.btExport);
			this.Controls.Add(this.lbPages);
			this.Controls.Add(this.btLastPage);
			this.Controls.Add(this.btNextPage);
			this.Controls.Add(this.btPreviousPage);
			this.Controls.Add(this.btFirstPage);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.dgLog);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmViewLog";
			this.Text = "frmViewLog";
			((System.ComponentModel.ISupportInitialize)(this.dgLog)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void SetupGrid()
		{
			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "Sync Log";
			ts.RowHeadersVisible = false;
		
			// Each MapName must match a column alias returned by the query in LoadData.
			DataGridColumnSetup[] headers = new DataGridColumnSetup[10];

			headers[0] = new DataGridColumnSetup("time", 60, VelvoVex.Language.GetText("564", "Time"));
			headers[1] = new DataGridColumnSetup("order", 50, VelvoVex.Language.GetText("385", "Order"));
			headers[2] = new DataGridColumnSetup("category", 140, VelvoVex.Language.GetText("386", "Category"));
			headers[3] = new DataGridColumnSetup("subcategory", 140, VelvoVex.Language.GetText("650", "Sub Category"));
			headers[4] = new DataGridColumnSetup("request", 80, VelvoVex.Language.GetText("652", "Request"));
			headers[5] = new DataGridColumnSetup("transferred", 70, VelvoVex.Language.GetText("651", "Transferred"));
			headers[6] = new DataGridColumnSetup("transferelapsed", 100, VelvoVex.Language.GetText("653", "Transfer Elapsed"));
			headers[7] = new DataGridColumnSetup("database", 70, VelvoVex.Language.GetText("403", "Database"));
			headers[8] = new DataGridColumnSetup("sqlcall", 80, VelvoVex.Language.GetText("654", "SQL Call"));
			headers[9] = new DataGridColumnSetup("comment", 200, VelvoVex.Language.GetText("703", "Comment"));
			
			
			// Set grid style
			foreach (DataGridColumnSetup x in headers)
			{
				DataGridTextBoxColumn c = new DataGridTextBoxColumn();
				c.MappingName = x.MapName;
				c.Width = x.Width;
				c.HeaderText = x.Header;
				ts.GridColumnStyles.Add(c);
			}

			dgLog.TableStyles.Clear();
			dgLog.TableStyles.Add(ts);  
		}
		 
		private void SetupPaginations()
		{
			int NumberRecords = 0 ;
			int ModPages = 0; 

			String SQ = "SELECT COUNT(*) AS NumRecords FROM rt.sync_log ";
			SQ = SQ + "WHERE company='" + TM.Settings.tmCompany.CompanyCode + "'";

			rrDbDataReader rs = link.SqlCon.Query(SQ);

			if (rs.Read()) NumberRecords = rs.GetInt32(0);
			rs.Close(); 

			// Integer division plus one gives the page count, e.g. 45 rows: 45 / 30 = 1, then 2
			// pages; no rows still gives 1 page.
			ModPages = NumberRecords / PageSize ; 
			ModPages++;   // We Don't count 0, i.e. 30, 60, 90 then the remain

			MaxPages = ModPages  ; 
		}
 
		private void LoadData(int Page)
		{
			int Limit;
			 
			// Converts the 1-based page into a row offset, e.g. page 3 skips (3 - 1) * 30 = 60
			// rows.
			Limit = (Page - 1) * PageSize ;
			 

			// LEFT(time,17) keeps the first 17 characters of the time. transferelapsed is 0 when
			// request or transferred is 0, and otherwise their difference times getTransferRate.
			// Backticks quote column names that are SQL keywords.
			String SQ = "SELECT " +
				"LEFT(time,17) AS time, " +
				"`order` AS `order`," +
                "category," +
                "subcategory, " +
                "request AS request, " +
                "transferred AS transferred, " +
                "(CASE WHEN (request=0 OR transferred=0) THEN 0 "+
                "       ELSE (request-transferred)*getTransferRate(request-transferred, 'seconds')  "+
                "  END)  AS transferelapsed,"+
                "`database` AS `database`, " +
                "sqlcall AS sqlcall, " +
                "comment AS comment " +
                "FROM rt.sync_log ";

			SQ = SQ + "WHERE company='" + TM.Settings.tmCompany.CompanyCode + "' ";

			// Sorting by time descending puts the newest entries on page 1.
			SQ = SQ + "ORDER BY time DESC " ;

			SQ = SQ + "LIMIT " + PageSize.ToString() + " OFFSET " + Limit.ToString();
		 
			dt.Clear();
			dt = link.SqlCon.QueryAsDataTable(SQ, dt);
		 
			lbPages.Text = VelvoVex.Language.GetText("527","Page {0} of {1}", Page.ToString(), MaxPages.ToString());
			this.CurrentPage = Page;

			toggleButtons();
			 
		 }
		private void btFirstPage_Click(object sender, System.EventArgs e)
		{
			// Each navigation handler checks the bounds before loading, so clicks past the first
			// or last page do nothing.
			if (this.CurrentPage > 1) 
				LoadData(1);
		}

		private void btPreviousPage_Click(object sender, System.EventArgs e)
		{
			if (this.CurrentPage > 1) 
				LoadData(this.CurrentPage - 1);
		}

		private void btNextPage_Click(object sender, System.EventArgs e)
		{
			if (this.CurrentPage < this.MaxPages) 
				LoadData(this.CurrentPage + 1);
		}

		private void btLastPage_Click(object sender, System.EventArgs e)
		{
			if (this.CurrentPage < this.MaxPages) 
				LoadData(this.MaxPages) ;
		}

		/// <summary>
		/// With a single page both conditions hold and all four buttons are disabled.
		/// </summary>
		private void toggleButtons()
		{
			if (this.CurrentPage == 1) 
			{
				btFirstPage.Enabled = false;
				btPreviousPage.Enabled = false;
			} 
			else 
			{
				btFirstPage.Enabled = true;
				btPreviousPage.Enabled = true;
			}

			if (this.CurrentPage == this.MaxPages) 
			{
				btNextPage.Enabled = false;
				btLastPage.Enabled = false;
			} 
			else 
			{
				btNextPage.Enabled = true;
				btLastPage.Enabled = true;
			}
		}
		private void btClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void Export()
		{
			// Removes slashes, colons and spaces from the current time so it can be part of the
			// suggested file name.
			String ds = VelvoVex.CommonFunctions.DateTimeToString(DateTime.Now);
				ds=ds.Replace("/", String.Empty);
				ds=ds.Replace(":", String.Empty);
				ds=ds.Replace(" ", String.Empty);
			
			String FileName = "TTWorkerDayLog_" + ds + ".csv" ;

			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.FileName = FileName;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{ 
				link.SetCursorWait(); 
				ExportDataTable export = new ExportDataTable();
				// Only dt is exported, and it holds just the page on screen, not the whole log.
				export.DataTableToFile(dt, saveFileDialog1.FileName);
				link.SetCursorDefault();
			}

		}
		private void btExport_Click(object sender, System.EventArgs e)
		{
			Export();
		}
		private void ChangeLanguage()
		{
			this.Text = VelvoVex.Language.GetText("576", "Sync Errors");
			btExport.Text = VelvoVex.Language.GetText("0","Export Data") ;
			btClose.Text = VelvoVex.Language.GetText("304","Close") ;
		}
    }
}
