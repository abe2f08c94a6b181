/*
 * Provides a modal search dialog that lets the user pick a row from a table and returns that row's
 * primary-key values as a filter collection. The constructor loads table setup, fills the field
 * chooser from columns flagged searchable in sys_field, and builds the result columns, adding
 * hidden primary-key columns. It then blocks in ShowDialog. Typing, changing the field or toggling
 * Show All re-runs a ">=" query ordered by the chosen field. Ok, Enter or a double-clicked row
 * turns the selected row into dbFilters and sets ContinueOk, which the constructor copies to its
 * out parameters once the dialog closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex.Data;
using VelvoVex.Data.CtrlSetup;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.Controls;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.GroupBox;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.Forms.Search
{
	/// <summary>
	/// Summary description for rrSearch.
	/// </summary>
	
	public class rrSearch : System.Windows.Forms.Form
	{
		private SqlConnection sqlCon;
		private Form mainForm;
		private RRTableDetails TableInfo;
		private DataView dvResults;
		/// <summary>
		/// Holds the current results; its columns also decide the SELECT list in CreateSql.
		/// </summary>
		private rrSearchTable dtResults = new rrSearchTable("Results");
		/// <summary>
		/// Primary-key column names, loaded once; each becomes one filter when a row is chosen.
		/// </summary>
		private System.Collections.ArrayList PKlist;
		/// <summary>
		/// True only after a row was accepted; reported back through the SearchOk out parameter.
		/// </summary>
		private bool ContinueOk;
		private rrDbFilterCollection dbFilters;
		private bool DataGridStyleSet = false;
		private RRColumnDetails rrColSearchBy;
		/// <summary>
		/// Row cap when Show All is unchecked; a value of zero or less falls back to the 1000-row
		/// cap.
		/// </summary>
		private int _MaxResults = 15;
		/// <summary>
		/// Extra condition appended with AND to the WHERE clause when not empty.
		/// </summary>
		private string sqlFilter = string.Empty;
		/// <summary>
		/// Text placed between FROM and WHERE, for example a JOIN clause.
		/// </summary>
		private string sqlJoin = string.Empty;
		private clsDbSetup dbSetup;

		#region EDITABLE CODE CONTROL VARIABLES
		/// <summary>
		/// rrDataGrid control.
		/// </summary>
		private rrDataGrid dgrResults;
		/// <summary>
		/// Button
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Button
		/// </summary>
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// rrDropDownBox control.
		/// </summary>
		private rrDropDownBox rrddbField;
		/// <summary>
		/// Label
		/// </summary>
		private System.Windows.Forms.Label lblField;
		/// <summary>
		/// rrTextBox control.
		/// </summary>
		private rrTextBox txtValue;
		/// <summary>
		/// Label
		/// </summary>
		private System.Windows.Forms.Label lblValue;
		/// <summary>
		/// rrGroupHeader control.
		/// </summary>
		private rrGroupHeader grhSearchHeader;
		/// <summary>
		/// CheckBox
		/// </summary>
		private System.Windows.Forms.CheckBox chkShowAll;
		#endregion

		private System.ComponentModel.Container components = null;

		public int MaxResults
		{
			get{return _MaxResults;}
		}

		#region CONSTUCTORS
		public rrSearch(SqlConnection sqlCon,
			Form mainForm,
			string TableName,
			string DefaultSearchColunm,
			string DefaultSearchValue,
			System.Collections.ArrayList ResultColumnNames,
			out bool SearchOk,
			out rrDbFilterCollection rrSearchRes)
			:this(sqlCon,mainForm,TableName,DefaultSearchColunm,DefaultSearchValue,ResultColumnNames, string.Empty, string.Empty, out SearchOk,out rrSearchRes)
		{}

		public rrSearch(SqlConnection sqlCon,
			Form mainForm,
			string TableName,
			string DefaultSearchColunm,
			string DefaultSearchValue,
			System.Collections.ArrayList ResultColumnNames,
			string description,
			string sqlFilter,
			out bool SearchOk,
			out rrDbFilterCollection rrSearchRes)
			:this(sqlCon,mainForm,TableName,DefaultSearchColunm,DefaultSearchValue,ResultColumnNames, description, sqlFilter, string.Empty, out SearchOk,out rrSearchRes)
		{}

		public rrSearch(SqlConnection sqlCon,
			Form mainForm,
			string TableName,
			string DefaultSearchColunm,
			string DefaultSearchValue,
			System.Collections.ArrayList ResultColumnNames,
			string description,
			string sqlFilter,
			string sqlJoin,
			out bool SearchOk,
			out rrDbFilterCollection rrSearchRes)
		{
			this.sqlCon = sqlCon;
			this.mainForm = mainForm;
			
			this.dbFilters = new rrDbFilterCollection(sqlCon);
			this.dbSetup = new clsDbSetup(sqlCon, TableName);

			SetCursor(Cursors.WaitCursor);

			InitializeComponent();
			// Must run after InitializeComponent, which sets its own BackColor.
			this.BackColor = evsaNorettings.DefaultBackGround;
			this.sqlJoin = sqlJoin;

			this.sqlFilter = sqlFilter;
			// Must come first, because the later steps read TableInfo.Name or FriendlyName.
			this.GetTableInfo(TableName);
			this.GetSearchableColumns();
			this.setLangaugeText();
			this.SetupResultsTable(ResultColumnNames);
			// Runs before the default value is set, because the field chooser's ValueChanged
			// handler clears txtValue.
			this.SetSearchField(DefaultSearchColunm);
			this.txtValue.Text = DefaultSearchValue;
			this.TopMost = true;

			// Blocks until the dialog closes, so both out parameters reflect the user's final
			// choice.
			this.ShowDialog();
			rrSearchRes = dbFilters;
			SearchOk = ContinueOk;			
		}
		#endregion

		#region DISPOSE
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
		#endregion

		#region EDITABLE CODE

		private void InitializeComponent()
		{
			this.dgrResults = new rrDataGrid();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.rrddbField = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblField = new System.Windows.Forms.Label();
			this.txtValue = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblValue = new System.Windows.Forms.Label();
			this.grhSearchHeader = new VelvoVex.Controls.GroupBox.rrGroupHeader();
			this.chkShowAll = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dgrResults)).BeginInit();
			this.SuspendLayout();
			// 
			// dgrResults
			// 
			this.dgrResults.AllowSorting = false;
			this.dgrResults.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.dgrResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgrResults.CaptionVisible = false;
			this.dgrResults.DataMember = "";
			this.dgrResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgrResults.Location = new System.Drawing.Point(0, 72);
			this.dgrResults.MouseRowTracker = true;
			this.dgrResults.Name = "dgrResults";
			this.dgrResults.PreferredRowHeight = 40;
			this.dgrResults.ReadOnly = true;
			this.dgrResults.RowHeadersVisible = false;
			this.dgrResults.RowOpenClick = VelvoVex.Controls.DataGridCtrl.RowOpenClicks.Double;
			this.dgrResults.Size = new System.Drawing.Size(520, 256);
			this.dgrResults.TabIndex = 6;
			this.dgrResults.TabStop = false;
			this.dgrResults.GotFocus += new System.EventHandler(this.dgrResults_GotFocus);
			this.dgrResults.RowSelected += new VelvoVex.Controls.DataGridCtrl.rrDataGridEventHandler(this.dgrResults_RowSelected);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnCancel.Location = new System.Drawing.Point(8, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnOk.Location = new System.Drawing.Point(416, 336);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(88, 23);
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// rrddbField
			// 
			this.rrddbField.BackColor = System.Drawing.Color.Red;
			this.rrddbField.Location = new System.Drawing.Point(112, 24);
			this.rrddbField.Name = "rrddbField";
			this.rrddbField.ShowValidationWarning = false;
			this.rrddbField.Size = new System.Drawing.Size(232, 20);
			this.rrddbField.TabIndex = 2;
			this.rrddbField.ValidationMessage = "";
			this.rrddbField.ValueChanged += new System.EventHandler(this.rrLupField_Value_Changed);
			// 
			// lblField
			// 
			this.lblField.Location = new System.Drawing.Point(8, 24);
			this.lblField.Name = "lblField";
			this.lblField.TabIndex = 1;
			this.lblField.Text = "Search Field";
			this.lblField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtValue
			// 
			this.txtValue.BackColor = System.Drawing.Color.Red;
			this.txtValue.Location = new System.Drawing.Point(112, 48);
			this.txtValue.Name = "txtValue";
			this.txtValue.ShowValidationWarning = false;
			this.txtValue.Size = new System.Drawing.Size(232, 20);
			this.txtValue.TabIndex = 5;
			this.txtValue.ValidationMessage = "";
			this.txtValue.WordWrap = true;
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(8, 48);
			this.lblValue.Name = "lblValue";
			this.lblValue.TabIndex = 4;
			this.lblValue.Text = "Value";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grhSearchHeader
			// 
			this.grhSearchHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grhSearchHeader.HeaderText = "search header";
			this.grhSearchHeader.Location = new System.Drawing.Point(8, 8);
			this.grhSearchHeader.Name = "grhSearchHeader";
			this.grhSearchHeader.Size = new System.Drawing.Size(504, 16);
			this.grhSearchHeader.TabIndex = 0;
			this.grhSearchHeader.TabStop = false;
			this.grhSearchHeader.TextColour = System.Drawing.Color.Red;
			// 
			// chkShowAll
			// 
			this.chkShowAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkShowAll.Location = new System.Drawing.Point(384, 24);
			this.chkShowAll.Name = "chkShowAll";
			this.chkShowAll.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkShowAll.Size = new System.Drawing.Size(120, 24);
			this.chkShowAll.TabIndex = 9;
			this.chkShowAll.Text = "Show All";
			this.chkShowAll.CheckedChanged += new System.EventHandler(this.chkShowAll_CheckedChanged);
			// 
			// rrSearch
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 366);
			this.Controls.Add(this.dgrResults);
			this.Controls.Add(this.chkShowAll);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.grhSearchHeader);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblField);
			this.Controls.Add(this.rrddbField);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 280);
			this.Name = "rrSearch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Search :";
			this.Load += new System.EventHandler(this.rrSearch_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgrResults)).EndInit();
			this.ResumeLayout(false);

		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// With no row selected and exactly one result, selects it so that pressing Enter
			// accepts a single match.
			if(dgrResults.CurrentRow < 0 && dgrResults.RowCount == 1)
			{
				dgrResults.GoToRow(0);
			}

			if(this.PopulateFilterCollection(dgrResults.CurrentRow))
			{
				ContinueOk = true;
				SetCursor(Cursors.WaitCursor);
				this.Close();
			}
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			ContinueOk = false;
			this.Close();
		}

		private bool GetTableInfo(string TableName)
		{
			this.TableInfo = dbSetup.GetRRTableSetup();
			grhSearchHeader.HeaderText = dbSetup.GetFieldGroupName(grhSearchHeader.HeaderText);
			grhSearchHeader.TextColour = System.Drawing.SystemColors.ActiveCaption;
			return true;
		}

		private bool GetSearchableColumns() 
		{
			string sql;

			DataTable dt = new DataTable();
			rrDbDataReader sqlReader;
			System.Collections.ArrayList selcols = new System.Collections.ArrayList();

			// Setup datatable columns.
			dt.Columns.Add("FieldName");
			// FieldName is the stored value and FieldLabel is the text shown in the chooser.
			dt.Columns.Add("FieldLabel");

			sql = "SELECT fieldname "
				+ "FROM sys_field "
				+ "where (tablename = '" + SqlFunc.Escape(TableInfo.Name) + "') "
				+ "AND (searchable = " + SqlConnection.DbTrue +") "
				+ "ORDER BY fieldname";

			sqlReader = sqlCon.Query(sql);
			
			while(sqlReader.Read())
			{
				// Names are collected first and the reader is closed before the per-column setup
				// lookups below.
				selcols.Add(sqlReader.GetString(0));
			}

			sqlReader.Close();
			
			foreach(object colname in selcols)
			{
				// If not hidden from all access levels, add it to the list.
				if(dbSetup.GetRRColumnSetup(colname.ToString()).UserAccessLevel != "H")
				{
					DataRow dr = dt.NewRow();

					dr["FieldName"] = colname.ToString();
					dr["FieldLabel"] = dbSetup.GetRRColumnSetup(colname.ToString()).Label;
					dt.Rows.Add(dr);
				}
			}

			VelvoVex.Controls.LookupCtrl.LookupDataTableDetails ldtd = new VelvoVex.Controls.LookupCtrl.LookupDataTableDetails();
			ldtd.ColDisplayCode = "FieldLabel";
			ldtd.ColValueCode = "FieldName";
			ldtd.LookupTable = dt;
			ldtd.StaticLookup = true;

			rrddbField.SetupLookup(ldtd);
			return true;
		}

		private void SetSearchField(string Field)
		{
			rrddbField.Value = Field;
			
			// A default column that is not among the searchable options shows no label, so it is
			// cleared and the user must pick one.
			if(rrddbField.DisplayCode == string.Empty)
			{
				rrddbField.Value = string.Empty;
			}
		}

		private bool SetupResultsTable(System.Collections.ArrayList ResultColumns)
		{
			VelvoVex.SQL.Data.clsDbSetup sql = new VelvoVex.SQL.Data.clsDbSetup(sqlCon, this.TableInfo.Name);

			// Adds the caller's display columns in the order given.
			foreach(string col in ResultColumns)
			{
				clsRRColumn rrCol = new clsRRColumn(sql.GetRRColumnSetup(col), dtResults, sqlCon);
				dtResults.AddColumnToRRTable(rrCol);
			}

			if(PKlist == null)
			{
				PKlist = this.GetPrimaryKeylist(TableInfo.Name);
			}

			// Primary-key columns that are not already shown are added hidden, so
			// PopulateFilterCollection can still read them by name.
			foreach(object col in PKlist)
			{
				if(! dtResults.Columns.Contains(col.ToString()))
				{
					RRColumnDetails rrCD = sql.GetRRColumnSetup(col.ToString());
					rrCD.AlwaysHidden = true;
					clsRRColumn nCol = new clsRRColumn(rrCD, dtResults, sqlCon);
					dtResults.Columns.Add(nCol);
				}
			}

			return true;
		}

		private System.Collections.ArrayList GetPrimaryKeylist(string tablename)
		{
			System.Collections.ArrayList pkfields = new System.Collections.ArrayList();
			rrDbDataReader rrRecord;

			string sql = "SELECT " +
				"fieldname " +
				"FROM sys_field " +
				"WHERE (tablename = '" + SqlFunc.Escape(tablename) + "') " +
				"AND (type = 'PK')";

			rrRecord = sqlCon.Query(sql);
			
			while(rrRecord.Read())
			{
				pkfields.Add(rrRecord.GetString(0));
			}
			rrRecord.Close();
            
			return pkfields;
		}

		private bool PopulateReults()
		{
			SetCursor(Cursors.WaitCursor);
			
			// Emptied first, so an empty search field or a swallowed error leaves no stale rows on
			// show.
			this.dtResults.Clear();

			try
			{
				if(rrddbField.Value.ToString() != string.Empty)
				{
					string sql = CreateSql();
					// Load data into results table.

					dtResults = (rrSearchTable)sqlCon.QueryAsDataTable(sql, dtResults);

					// Column styles are built once, from the first table filled.
					if(DataGridStyleSet == false)
					{
						DataGridStyleSet = clsDataGrid.SetupColumnStyles(this.dgrResults, dtResults);
						dgrResults.ReadOnly = true;
					}

					if(dvResults == null)
					{
						dvResults = new DataView(dtResults);
					}

					// Mono's DataGrid takes in none of the rows a refill adds to the view it shows,
					// so the view is bound again.
					dgrResults.DataSource = null;
					dgrResults.DataSource = dvResults;
					dgrResults.SetNewRowCount(dvResults.Count);
				}
				
				dgrResults.RedoDataSourceStats();
			}
			catch(Exception ex)
			{
				System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("invalid input syntax for type");
				// Typed input a column type rejects, such as letters in a numeric field, is
				// ignored and leaves the grid empty instead of raising an error.
				if(regEx.IsMatch(ex.Message))
				{
					// do nothing.
				}
				else
				{
					throw new Exception("ERROR: rrSearch PopulateResults(): " + ex.Message, ex);
				}
			}
			finally
			{
				SetCursor(Cursors.Default);
			}

			return true;
		}

		/// <summary>
		/// Example: DbName "notes", columns code and subject, field code, text "AB", Show All off
		/// gives SELECT notes.code, notes.subject FROM notes WHERE notes.code &gt;= 'AB' ORDER BY
		/// notes.code LIMIT 15, with the join text placed before WHERE.
		/// </summary>
		private string CreateSql()
		{
			string sql;
			bool notFirst = false;

            // SELECT clause.
			sql = "SELECT ";
			foreach(DataColumn dc in dtResults.Columns)
			{
				if(notFirst){sql += ", ";}
				sql += TableInfo.DbName; sql += ".";
				sql += dc.ColumnName;
				notFirst = true;
			}

			// FROM TABLE
			sql = sql + " FROM " + TableInfo.DbName + " ";
            
			sql = sql + sqlJoin + " ";

			// WHERE clause.
			sql = sql + "WHERE " + TableInfo.DbName + "." + rrddbField.Value + " >= '"; 
			
			// An empty value on a numeric column compares against '0' instead of an empty string.
			if(rrColSearchBy.IsNumeric && txtValue.Text == string.Empty)
			{
				sql += "0' ";
			}
			else
			{
				sql = sql + SqlFunc.Escape(txtValue.Text) + "' ";
			}
			
			if (sqlFilter != string.Empty)
			{
                sql = sql + "AND " + sqlFilter + " ";
			}
			
			// ORDER BY
			sql = sql + "ORDER BY " + TableInfo.DbName + "." + rrddbField.Value + " ";

			// Row restriction.
			if((MaxResults > 0) && (chkShowAll.Checked == false))
			{
				sql = sql + "LIMIT " + MaxResults.ToString();
			}
			else
			{
				sql += "LIMIT 1000";
			}
			
			return sql;
		}

		private void txtValue_TextChanged(object sender, System.EventArgs e)
		{
			PopulateReults();
		}

		private void rrLupField_Value_Changed(object sender, System.EventArgs e)
		{
			// Keeps rrColSearchBy in step with the chosen field, because CreateSql uses it to
			// decide the numeric case.
			if(rrddbField.Value.ToString() != string.Empty)
			{
                rrColSearchBy = dbSetup.GetRRColumnSetup(rrddbField.Value.ToString());
			}

			// Clearing the text also drives a new query if the text changes.
			txtValue.Text = string.Empty;
		}

		private void txtValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys key = e.KeyCode;

			switch(key)
			{
				// Up and Down move through the grid while focus stays in the value box, so typing
				// can go on.
				case Keys.Up:
					dgrResults.SelectPreviousRecord();
					e.Handled = true;
					break;
				case Keys.Down:
					dgrResults.SelectNextRecord();
					e.Handled = true;
					break;
			}
		}

		private void dgrResults_GotFocus(object sender, System.EventArgs e)
		{
			// Sends focus back to the value box, so the grid is only moved with the keyboard from
			// there or clicked.
			txtValue.Select();
		}

		private void dgrResults_RowSelected(object sender, System.EventArgs e, int Row)
		{
			if(PopulateFilterCollection(Row))
			{
				ContinueOk = true;
				SetCursor(Cursors.WaitCursor);
				this.Close();
			}
		}
		
		/// <summary>
		/// Row is an index into dvResults. For each primary-key column, adds that row's value as a
		/// filter on the table. Returns false for a negative row or when no filter was added.
		/// </summary>
		private bool PopulateFilterCollection(int Row)
		{
			if(Row < 0)
			{
				return false;
			}

            foreach(object col in PKlist)
			{
				string filterObj = dvResults[Row][col.ToString()].ToString();
				
				dbFilters.Add(col.ToString(), filterObj, TableInfo.DbName);
			}

			if(dbFilters.Count < 1){return false;}
			return true;
		}

		private void rrSearch_Load(object sender, System.EventArgs e)
		{
			// Focuses the field chooser when no valid default column was set, and otherwise the
			// value box.
			if(rrddbField.Value.ToString() == string.Empty)
			{
				rrddbField.Select();
			}
			else
			{
				txtValue.Select();
			}

			// Runs the first query once the dialog is shown.
			PopulateReults();
			SetCursor(Cursors.Default);
		}

		private void chkShowAll_CheckedChanged(object sender, System.EventArgs e)
		{
			PopulateReults();
		}

		private void setLangaugeText()
		{
			// Title & ctrls.
			this.Text = Language.GetText("search_title", "Search : %", TableInfo.FriendlyName);
			btnCancel.Text = Language.GetText("btn_cancel", "Cancel");
			btnOk.Text = Language.GetText("btn_ok", "Ok");
			chkShowAll.Text = Language.GetText("chk_showall", "Show All");
			lblField.Text = Language.GetText("src_field", "Search Field");
			lblValue.Text = Language.GetText("src_value", "Value");
		}
		#endregion
        /// <summary>
        /// Applies the cursor to this dialog and, when one was given, to the main form as well.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            this.Cursor = cursor;

            if (mainForm != null)
            {
                mainForm.Cursor = cursor;
            }
        }
	}

	/// <summary>
	/// Summary description for rrSearchTable.
	/// </summary>
	public class rrSearchTable : System.Data.DataTable
	{
		public rrSearchTable() : base()
		{}
		
		public rrSearchTable(string tablename) : base(tablename)
		{}

		public void AddColumnToRRTable(clsRRColumn rrColumn)
		{
			base.Columns.Add(rrColumn);
		}
	}
}
