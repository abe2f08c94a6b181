/*
 * Fetches the list of clients from a web service, loads it into a DataTable and shows it in a
 * read-only grid, with a small DateTimePicker helper beside it. The frmClientList constructor runs
 * the steps in a fixed order: it builds the controls, applies the style, creates the table and its
 * view, sets the column styles, loads the rows, and only then binds the view to the grid. The
 * table, the view and the grid's table style are all keyed by the name "RoadNet Clients", and each
 * column name is repeated in CreateDataset, CreateDataGridTableStyle and LoadData. The Refresh
 * button reloads rows into the same table and binds the view to the grid again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.DataGridCtrl;

namespace TM.Admin.Forms
{
	/// <summary>
	/// Stateless helpers shared by the admin forms.
	/// </summary>
	public static class FormHelper
	{

        /// <summary>
        /// Sets the checkbox on the DateTimePicker depending if dt has a value
        /// </summary>
        /// <param name="dtPicker">DateTimePicker</param>
        /// <param name="dt">Nullable DateTime</param>
        public static void SetDate(DateTimePicker dtPicker, DateTime? dt)
        {
            // When dt has a value it is copied into the picker and Checked is left as it is; when
            // dt is null only the check box is cleared, so the picker keeps whatever Value it
            // already showed.
            if (dt.HasValue)
                dtPicker.Value = dt.Value;
            else
                dtPicker.Checked = false;
        }

    }

#region frmClientList
    public class frmClientList : System.Windows.Forms.Form
	{
		#region Private Fields

		/// <summary>
		/// Used only by GetMemberName, which passes it to the member-name cache lookup.
		/// </summary>
		private VelvoVex.SQL.SqlConnection sqlCon;

		/// <summary>
		/// Every column is added by name only, so each one holds strings and LoadData stores text
		/// for dates and counts alike.
		/// </summary>
		private System.Data.DataTable dt;

		/// <summary>
		/// Made once over dt; later reloads change dt in place and rebind this same view rather
		/// than making a new one.
		/// </summary>
		private VelvoVex.Controls.DataGridCtrl.rrDataView dv;

		#endregion

		#region Ctrl

		private System.Windows.Forms.Label lblCount;
		private VelvoVex.Controls.DataGridCtrl.rrDataGrid dgClientList;
		private System.Windows.Forms.Button button6;

		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Button Refresh;
		private System.ComponentModel.Container components = null;

		#endregion
		#region Contructor
		/// <summary>
		/// CreateDataset must run before LoadData and SetDataView, since both use dt and dv and
		/// those stay null until it runs.
		/// </summary>
		public frmClientList(  VelvoVex.SQL.SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
			
			Initialise();

			TM.Settings.tmStyle.SetFormStyle(this);

			CreateDataset();

			CreateDataGridTableStyle();

			LoadData();

			dgClientList.ReadOnly = true;
		
			dgClientList.SetDataView(dv);

			SetCultureInfo();

		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}
		#endregion
		#region Designer Code
		private void Initialise()
		{
			this.dgClientList = new VelvoVex.Controls.DataGridCtrl.rrDataGrid();
			this.button6 = new System.Windows.Forms.Button();
			this.lblCount = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.Refresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgClientList)).BeginInit();
			this.SuspendLayout();
			// 
			// dgClientList
			// 
			this.dgClientList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgClientList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgClientList.CaptionVisible = false;
			this.dgClientList.DataMember = "";
			this.dgClientList.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgClientList.Location = new System.Drawing.Point(8, 64);
			this.dgClientList.Name = "dgClientList";
			this.dgClientList.PreferredRowHeight = 17;
			this.dgClientList.RowHeadersVisible = false;
			this.dgClientList.Size = new System.Drawing.Size(544, 272);
			this.dgClientList.TabIndex = 0;
			// 
			// button6
			// 
			this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.button6.Location = new System.Drawing.Point(480, 344);
			this.button6.Name = "button6";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.TabIndex = 2;
			this.button6.Text = "Close";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// lblCount
			// 
			this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCount.Location = new System.Drawing.Point(8, 344);
			this.lblCount.Name = "lblCount";
			this.lblCount.TabIndex = 7;
			this.lblCount.Text = "0";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCaption
			// 
			this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblCaption.Location = new System.Drawing.Point(8, 8);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(544, 23);
			this.lblCaption.TabIndex = 8;
			this.lblCaption.Text = "A list of all current RoadNet clients";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Refresh
			// 
			this.Refresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Refresh.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Refresh.Location = new System.Drawing.Point(8, 32);
			this.Refresh.Name = "Refresh";
			this.Refresh.UseVisualStyleBackColor = true;
			this.Refresh.TabIndex = 9;
			this.Refresh.Text = "Refresh";
			this.Refresh.Click += new System.EventHandler(this.Refresh_Click);
			// 
			// frmClientList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(560, 374);
			this.Controls.Add(this.Refresh);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.lblCount);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.dgClientList);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmClientList";
			this.Text = "RoadNet Clients";
			((System.ComponentModel.ISupportInitialize)(this.dgClientList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// Datagrid table style
		/// </summary>
		private void CreateDataGridTableStyle()
		{
			System.Windows.Forms.DataGridTableStyle dgts;
			dgts = new System.Windows.Forms.DataGridTableStyle();
			// Must equal the DataTable name set in CreateDataset, or the grid ignores this style
			// and falls back to default columns.
			dgts.MappingName = "RoadNet Clients";
			dgts.RowHeadersVisible = false;

            // Each entry gives a DataTable column name, a width in pixels and a translated header
            // with a default text. A name that does not match a column added in CreateDataset
            // gives a column that stays empty.
            DataGridColumnSetup[] setup = {	
                new DataGridColumnSetup("Client",60,VelvoVex.Language.GetText("rnClientName_gr","Client Name")),
                new DataGridColumnSetup("CreatedDate",110,VelvoVex.Language.GetText("rnClientCreatedDate_gr","Created Date Time")),
                new DataGridColumnSetup("Server",90,VelvoVex.Language.GetText("rnClientServer_gr","Server Machine")),
                new DataGridColumnSetup("CompanyID",110,VelvoVex.Language.GetText("rnClientCompanyID_gr","Company ID")),
                new DataGridColumnSetup("Version",60,VelvoVex.Language.GetText("rnClientVersion_gr","Client Version")),
                new DataGridColumnSetup("LastSynch",110,VelvoVex.Language.GetText("rnClientLastOnline_gr","Last Synchronise Date Time")),
                new DataGridColumnSetup("chartCount",65,VelvoVex.Language.GetText("rnClientUnEditedCharts_gr","Uneditted Charts")),
                new DataGridColumnSetup("os",90,VelvoVex.Language.GetText("rnClientOS_gr","Client OS")),
                new DataGridColumnSetup("osVersion",70,VelvoVex.Language.GetText("rnClientOSVersion_gr","Client OS Version")),
                new DataGridColumnSetup("ipAddress",90,VelvoVex.Language.GetText("rnClientIPAddress_gr","IP Address")),
                new DataGridColumnSetup("PCName",90,VelvoVex.Language.GetText("rnClientPCName_gr","PC Name")),
                new DataGridColumnSetup("descript",70,VelvoVex.Language.GetText("rnClientDetails_gr","Client Details")),
                new DataGridColumnSetup("tally",90, VelvoVex.Language.GetText("txtTally","Tally"))
            };

			System.Windows.Forms.DataGridColumnStyle dgdt;

			// Columns appear in array order, so reordering the entries reorders the grid.
			foreach (DataGridColumnSetup dgs in setup)  
			{
				dgdt = new System.Windows.Forms.DataGridTextBoxColumn();
				dgdt.MappingName = dgs.MapName;
				dgdt.Width = dgs.Width;
				dgdt.HeaderText= dgs.Header;
				dgts.GridColumnStyles.Add(dgdt);
			}

			// Cleared first so this style is the only one mapped to the table.
			this.dgClientList.TableStyles.Clear();
			this.dgClientList.TableStyles.Add(dgts);
		}




		private void CreateDataset()
		{
			// This name is the key the table style matches on.
			this.dt = new DataTable("RoadNet Clients");

			//Create table columns
			this.dt.Columns.Add("Client");
			this.dt.Columns.Add("CreatedDate");
			this.dt.Columns.Add("Server");
			this.dt.Columns.Add("CompanyID");
			this.dt.Columns.Add("Version");
			this.dt.Columns.Add("LastSynch");
			this.dt.Columns.Add("chartCount");
			this.dt.Columns.Add("os");
			this.dt.Columns.Add("osVersion");
			this.dt.Columns.Add("ipAddress");
			this.dt.Columns.Add("PCName");
			this.dt.Columns.Add("descript");
			this.dt.Columns.Add("tally");
			
			// create master dv
			this.dv = new VelvoVex.Controls.DataGridCtrl.rrDataView(dt);

		}

		private void LoadData()
		{
			try
			{
				// Rows are cleared first so each Refresh replaces the list instead of adding to
				// it.
				dt.Clear();

				
				TM.Server.WebService4.TGAccess_S tg = new TM.Server.WebService4.TGAccess_S();
				TM.Server.WebService4.TGClient[] clients = null;
				
				// The request is made with the current server session id; it can throw on network
				// or session failure, which the catch below handles.
				clients = tg.SelectTGClientList(TM.Server.ws.Main.SessionId);

				
				System.Data.DataRow dr;

				// A null result leaves the table empty and does not update lblCount, so the label
				// keeps its earlier text (the designer's "0", or the last count).
				if (clients != null)
				{
					
					foreach (TM.Server.WebService4.TGClient client in clients)
					{
						dr = dt.NewRow();

						dr["Client"] = client.clientId;

						// Unlike the other dates, this one does not go through GetTime, so a date
						// that GetTime would blank out is shown as its plain text.
						dr["CreatedDate"] = client.created.ToString();

						// The client's last session with the server, shown as LastSynch is.
						dr["Server"] = this.GetTime(client.lastSession);
						// A member code of 0 becomes an empty cell; any other code is looked up by
						// name.
						dr["CompanyID"] = this.GetMemberName(client.memCode); 
						dr["Version"] = client.clientVersion;                      
						dr["LastSynch"] = this.GetTime(client.lastSync);                         
						dr["chartCount"] = client.unaditedChartCount; 
						dr["os"] = client.osName;                      
						dr["osVersion"] = client.osVersion;                  
						dr["ipAddress"] = client.ipAddress;                  
						dr["PCName"] = client.pcName;                    
						dr["descript"] = client.descript;                   
						dr["tally"] = client.tally;
						
						dt.Rows.Add(dr);
					}
					// Matches the rows added, because one row is added for each client in the
					// array.
					this.lblCount.Text = clients.Length.ToString();
				}
			}
			catch (Exception ex)
			{
				// Rows added before the failure stay in the table, so the grid can show a partial
				// list next to the error box.
				TM.Server.tmMessage.LogError(ex, "LoadData");
				VelvoVex.Controls.MessageBox.rrErrorBox.Show("Cannot display client list!" + System.Environment.NewLine + System.Environment.NewLine + ex.Message, "Refresh Client list error",ex,TM.Settings.tmSettings.ClientID);

			}
		
		}

		/// <summary>
		/// Returns an empty string for a date that wsData.IsNullDate flags, otherwise the date
		/// formatted with the current culture, so unset times show as blank cells.
		/// </summary>
		private String GetTime(DateTime dt)
		{
			if (TM.Server.wsData.IsNullDate(dt))
				return String.Empty;
			else
				return dt.ToString();
		}


        /// <summary>
        /// ID 0 returns an empty string without a lookup; any other ID is resolved through the
        /// settings cache using this form's connection.
        /// </summary>
        private string GetMemberName(int ID)
        {
            if (ID == 0)
                return string.Empty;

            return TM.Settings.tmCache.GetMemberNameServer(ID, sqlCon);
        }


		private void button6_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Refresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The finally block puts the default cursor back even if rebinding throws;
				// LoadData handles its own errors.
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				LoadData();
				// Mono's DataGrid takes in none of the rows a refill adds to the view it shows, so the
				// view is bound again.
				dgClientList.DataSource = null;
				dgClientList.SetDataView(dv);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		
		}

		private void SetCultureInfo()
		{
			// The window title is fixed text and is not passed through Language.GetText like the
			// caption and button.
			this.Text = "Client Viewer";
			// Replaces the designer caption: the default text's {0} is filled with the service
			// product name from settings.
			this.lblCaption.Text = VelvoVex.Language.GetText("rnClientList_frmClientViewer","A list of all current {0} clients"+"",TM.Settings.tmSettings.ServiceProductName);
			this.button6.Text = VelvoVex.Language.GetText("rnClientList_btnClose", "Close");
		}
	}
	#endregion

}
