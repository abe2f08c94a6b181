using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex;
using VelvoVex.Controls;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.DataGridCtrl;
using TM.Server;
using VelvoVex.Data;

namespace TM.Admin.Forms
{
	/// <summary>
	/// Summary description for frmUploadLog.
	/// </summary>
	public class frmUploadLog : System.Windows.Forms.Form
	{
		// ----------------- local structures and variables -----------------------
		// Database linkage and error handling structure
		private VelvoVex.Linkage link;
		// Components of the form:
		private System.Data.DataTable dtHistory;
		private rrDataView dvHistory;
		private System.Windows.Forms.Button btnFirst;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnLast;
		private System.Windows.Forms.Label lPage;
		private VelvoVex.Controls.DataGridCtrl.rrDataGrid gridHistory;
		private System.Windows.Forms.Button btnClose;
		private VelvoVex.Controls.Button.rrButtonToolBar buttonToolBarExport; 

		private int iRecPerPage = 60;
		private int iCurPage = 1;
		private int iTotalPages = 1;

		private System.ComponentModel.Container components = null;

		public frmUploadLog(
			VelvoVex.Linkage link)
		{
			
			// Linkage
			this.link = link;

			// Required by Win Form Designer
			InitializeComponent();


			//
			// Setup Form PROPERTIES
			// 
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}

			// Create blank TABLE and VIEW
			dtHistory = new System.Data.DataTable("tHistory");
			// The grid is bound to this view only after the column styles are set and the first
			// page has been loaded.
			dvHistory = new rrDataView(dtHistory);
			// The log is only read: the view offers no new row (Mono's DataGrid would try to edit
			// one when the empty grid takes the focus).
			dvHistory.AllowNew = false;

			// --------------------------
			// Setup Bundle Grid Control
			// --------------------------
			// Grid columns 
			SetGridColumnStyles();
			// Pagination data
			SetupPagingData();
			// Load first page
			GetDataFromSQLToTable(1);
			// Title, page and button links
			gridHistory.ReadOnly=true;
			this.gridHistory.SetDataView(dvHistory);
			// Show Text
			ShowText();		
		}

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
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gridHistory = new VelvoVex.Controls.DataGridCtrl.rrDataGrid();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnFirst = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnLast = new System.Windows.Forms.Button();
			this.lPage = new System.Windows.Forms.Label();
			this.buttonToolBarExport = new VelvoVex.Controls.Button.rrButtonToolBar();
			((System.ComponentModel.ISupportInitialize)(this.gridHistory)).BeginInit();
			this.SuspendLayout();
			// 
			// gridHistory
			// 
			this.gridHistory.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.gridHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gridHistory.CaptionVisible = false;
			this.gridHistory.DataMember = "";
			this.gridHistory.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridHistory.Location = new System.Drawing.Point(8, 32);
			this.gridHistory.Name = "gridHistory";
			this.gridHistory.PreferredRowHeight = 17;
			this.gridHistory.RowHeadersVisible = false;
			this.gridHistory.Size = new System.Drawing.Size(544, 304);
			this.gridHistory.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnClose.Location = new System.Drawing.Point(480, 344);
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnFirst.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFirst.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnFirst.Location = new System.Drawing.Point(8, 344);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(24, 23);
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.TabIndex = 3;
			this.btnFirst.Text = "|<";
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPrevious.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnPrevious.Location = new System.Drawing.Point(40, 344);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(24, 23);
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.TabIndex = 4;
			this.btnPrevious.Text = "<";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNext.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnNext.Location = new System.Drawing.Point(72, 344);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(24, 23);
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.TabIndex = 5;
			this.btnNext.Text = ">";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnLast
			// 
			this.btnLast.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnLast.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLast.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnLast.Location = new System.Drawing.Point(104, 344);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(24, 23);
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.TabIndex = 6;
			this.btnLast.Text = ">|";
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// lPage
			// 
			this.lPage.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lPage.Location = new System.Drawing.Point(136, 344);
			this.lPage.Name = "lPage";
			this.lPage.TabIndex = 7;
			this.lPage.Text = "Page: 1 of 1";
			this.lPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonToolBarExport
			// 
			this.buttonToolBarExport.BackColor = System.Drawing.SystemColors.Control;
			this.buttonToolBarExport.ButtonColour = System.Drawing.SystemColors.Control;
			this.buttonToolBarExport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonToolBarExport.ForeColor = System.Drawing.SystemColors.WindowText;
			this.buttonToolBarExport.Location = new System.Drawing.Point(8, 4);
			this.buttonToolBarExport.Name = "buttonToolBarExport";
			this.buttonToolBarExport.Pushable = false;
			this.buttonToolBarExport.Pushed = false;
			this.buttonToolBarExport.ShowText = true;
			this.buttonToolBarExport.Size = new System.Drawing.Size(80, 20);
			this.buttonToolBarExport.UseVisualStyleBackColor = true;
			this.buttonToolBarExport.TabIndex = 8;
			this.buttonToolBarExport.Text = "Export";
			this.buttonToolBarExport.Click += new System.EventHandler(this.buttonToolBarExport_Click);
			// 
			// frmUploadLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(560, 374);
			this.Controls.Add(this.buttonToolBarExport);
			this.Controls.Add(this.lPage);
			this.Controls.Add(this.btnLast);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnFirst);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.gridHistory);
			this.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmUploadLog";
			this.Text = "Data Upload Log";
			((System.ComponentModel.ISupportInitialize)(this.gridHistory)).EndInit();
            this.ResumeLayout(false);
        }
		
		#endregion
		

		/// <summary>
		/// Counts all upload log rows and turns the count into a page total. The count is rounded
		/// up, so 121 rows at 60 per page gives (121 + 59) / 60 = 3 pages.
		/// </summary>
		private void SetupPagingData()
		{
			// This local shadows the iTotalPages field, and the field is written only once at the
			// end of the method.
			int iTotalPages = 1;
			int iPaginationCount = 0;
			string sqlString = "";

			// To get the total number of records
			sqlString = "SELECT COUNT(recId) " +
				"FROM " + TM.Settings.tmCompany.CompanyCode + "_tUploadLog ";

			VelvoVex.SQL.rrDbDataReader cmdRec = link.SqlCon.Query(sqlString);
			// If no row comes back, the count stays 0 and the page total is clamped to 1 below.
			if (cmdRec.Read())
			{
				iPaginationCount = cmdRec.GetInt32(0);  // Get total number of records
			}
			cmdRec.Close();

			// Now we can figure out the total
			iTotalPages = (iPaginationCount + iRecPerPage - 1) / iRecPerPage;
			// With an empty log the formula gives 0. Clamping to 1 keeps the label at "Page 1 of
			// 1" and lets SetupButtons disable every navigation button.
			if (iTotalPages < 1)
			{
				iTotalPages = 1;
			}
			this.iTotalPages = iTotalPages;

		}

		/// <summary>
		/// Loads one page into dtHistory. iPage is 1-based, so page 3 at 60 per page starts at
		/// offset (3 - 1) * 60 = 120.
		/// </summary>
		private void GetDataFromSQLToTable(int iPage)
		{
			// Pagination:
			// Figure out which record we have to start getting from by
			// calculating current selected page and how many records there are
			// per page.
			int iRecordIndex = (iPage - 1) * iRecPerPage;

			// -------------------------
			// (Select * FROM) Sub Query 
			// -------------------------
			string sqlString = "SELECT ";
			// The alias updateTimeStr must match the grid column mapping set in
			// SetGridColumnStyles, or the time column shows nothing.
			sqlString += "uploadDate, uploadUser, updateTime AS updateTimeStr, ";
			sqlString += "calName, idlName, tableName, recordid1, recordid2, recordid3, recordid4, ";
			sqlString += "action ";
			sqlString += "FROM " + TM.Settings.tmCompany.CompanyCode + "_tUploadLog ";  

			// --------------
			// Pagination
			// -------------- 
			sqlString += " ORDER BY updateTime desc ";
			// LIMIT/OFFSET only gives consistent pages because the ORDER BY above sorts newest
			// first.
			sqlString += " LIMIT " + iRecPerPage.ToString() + " OFFSET " + iRecordIndex.ToString();

			// Clearing first stops rows from the previous page staying in the table alongside the
			// new page.
			dtHistory.Clear();
			dtHistory = link.SqlCon.QueryAsDataTable(sqlString,dtHistory);

			// update the current page label
			lPage.Text = "Page: " + iPage.ToString() + " of " + iTotalPages.ToString();
			// The current page is recorded before SetupButtons, because SetupButtons reads it to
			// enable or disable navigation.
			this.iCurPage = iPage;
			SetupButtons();
		}
		

		/// Events
		/// 
		private void btnFirst_Click(object sender, System.EventArgs e)		
		{
			// Only go to first page if not already on first page
			if (iCurPage>1)
			{
				GetDataFromSQLToTable(1);
			}
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// Only go to page if not already on first page
			if (iCurPage>1)
			{
				GetDataFromSQLToTable(iCurPage-1);
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Only go to page if not already on last page
			if (iCurPage<iTotalPages)
			{
				GetDataFromSQLToTable(iCurPage+1);
			}
		}
		
		private void btnLast_Click(object sender, System.EventArgs e)
		{
			// Only go to last page if not already on last page
			if (iCurPage<iTotalPages)
			{
				GetDataFromSQLToTable(iTotalPages);
			}
		}

		/// <summary>
		/// Enables navigation from the current page and the total. When there is only one page,
		/// both checks match and all four buttons are disabled.
		/// </summary>
		private void SetupButtons()
		{
			// setup the buttons not able to be pressed and TAB STOP
			if (iCurPage==1)
			{
				btnFirst.Enabled = false;
				btnPrevious.Enabled = false;
			}
			else 
			{
				btnFirst.Enabled = true;
				btnPrevious.Enabled = true;
			}
			if (iCurPage==iTotalPages)
			{
				btnNext.Enabled = false;
				btnLast.Enabled = false;
			}
			else 
			{
				btnNext.Enabled = true;
				btnLast.Enabled = true;
			}
		}
		

		private void SetGridColumnStyles()
		{

			//add and name the table
			DataGridTableStyle ts = new DataGridTableStyle();
			// This must equal the table name "tHistory" given in the constructor, or the grid
			// ignores this style and shows default columns.
			ts.MappingName = "tHistory";
			ts.RowHeadersVisible = false;

			string stDate  = Language.GetText("detailGridDate","Date");
			string stUser  = Language.GetText("detailGridUseri","User");
			string stTime  = Language.GetText("detailGridTimeStamp","Time Stamp");
			string stCar   = Language.GetText("detailGridCarReg","Car Reg");
			string stIdl   = Language.GetText("detailGridIdlName","Idl Name");
			string stTable = Language.GetText("detailGridTableName","Table Name");
			string stRec1  = Language.GetText("tableRefKey1Name","Reference Key 1 Name");
			string stRec2  = Language.GetText("tableRefKey1Value","Reference key 1 value");
			string stRec3  = Language.GetText("tableRefKey2Name","Reference Key 2 Name");
			string stRec4  = Language.GetText("tableRefKey2Value","Reference Key 2 Name");
			string stAct   = Language.GetText("tableAction","Action");
				
			// populate datagrid table style information
			DataGridColumnSetup[] cols = new DataGridColumnSetup[] 
				{
					new DataGridColumnSetup("uploadDate",75,stDate),
					new DataGridColumnSetup("uploadUser",160,stUser),
					new DataGridColumnSetup("updateTimeStr",110,stTime),
					new DataGridColumnSetup("calName",70,stCar),
					new DataGridColumnSetup("idlName",50,stIdl),
					new DataGridColumnSetup("tableName",80,stTable),
					new DataGridColumnSetup("recordid1",140,stRec1),
					new DataGridColumnSetup("recordid2",140,stRec2),
					new DataGridColumnSetup("recordid3",70,stRec3),
					new DataGridColumnSetup("recordid4",50,stRec4),
					new DataGridColumnSetup("action",60,stAct)

				};

			// Create grid columns and add column style to table style
			DataGridTextBoxColumn col;
			// Columns appear in the order of the cols array.
			foreach (DataGridColumnSetup c in cols)
			{
				col = new DataGridTextBoxColumn();
				col.MappingName = c.MapName;
				col.Width = c.Width;
				col.HeaderText = c.Header;
				ts.GridColumnStyles.Add(col);
			}

			// Add the tablestyle to the datagrid
			this.gridHistory.TableStyles.Clear();
			this.gridHistory.TableStyles.Add(ts);
		}
		
		/// <summary>
		/// Handles the Click event of the button close.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Exports the current page of the log to a file chosen by the user.
		/// </summary>
		private void ExportHistory()
		{
				//setup the filename from the current date and time
			string FileName = VelvoVex.CommonFunctions.DateTimeToString(DateTime.Now);
				//Removes the error found in the file name by removing the - : and spaces that
				//are created in the DateTimeToString function
			FileName = FileName.Replace("-","");
			// Windows file names cannot contain ':', so the separators from the date string are
			// stripped.
			FileName = FileName.Replace(":","");
			FileName = FileName.Replace(" ","");

			//Create the filename saved default to date
			string filename = @"Upload_Log_" + FileName + @".csv";

			// Get file name to save
			SaveFileDialog objSaveFile = new SaveFileDialog();
			objSaveFile.FileName = (filename); //Screens the file title
						
			if(objSaveFile.ShowDialog() == DialogResult.OK)
			{
				link.SetCursorWait();
				VelvoVex.ExportDataTable Export = new VelvoVex.ExportDataTable();
				// Only the rows held in dtHistory are written, which is the page currently shown
				// and not the whole log.
				Export.DataTableToFile(dtHistory, objSaveFile.FileName);
				link.SetCursorDefault();
			}

		}

		/// <summary>
		/// Handles the Click event of the buttonToolBarExport control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void buttonToolBarExport_Click(object sender, System.EventArgs e)
		{
			ExportHistory();
		}

		/// <summary>
		/// Used to show the language text
		/// </summary>
		private void ShowText()
		{
			this.Text = VelvoVex.Language.GetText("title","Data Upload Log");
			btnClose.Text =				 VelvoVex.Language.GetText("Close","&Close");
			buttonToolBarExport.Text =	 VelvoVex.Language.GetText("cmdExport","Export");
		}
	}
}
