/*
 * Shows a borderless, top-most drop-down list under a lookup text box and returns the row the user
 * picks. It works in one of two modes: database mode builds a SELECT from the text typed so far
 * and reloads on each keystroke, and DataTable mode binds a fixed table and only moves the
 * highlight to a matching row. Keystrokes in the embedded text box and mouse activity over the
 * grid both go through ChangeCurrentRow, which tracks the highlighted row and remembers what the
 * user typed. Exit resolves the text into value, display code and display text, raises
 * ReturnedLookupValue and hides the form. Escape or losing activation goes through ExitOnly, which
 * raises ListEscaped instead.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.TextCtrl;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.LookupCtrl
{
	public class frmLookupList : System.Windows.Forms.Form
	{
		#region Protected Event Handler Methods
		public event rrLookupEventHandler ReturnedLookupValue;
		public event EventHandler ListEscaped;

		protected void OnReturnedLookupValue(EventArgs e, 
			string lValueCode,
			string lDisplayCode,
			string lDisplayText,
			bool NewValue)
		{
			if (ReturnedLookupValue != null) 
				ReturnedLookupValue(this, e ,
					lValueCode,
					lDisplayCode,
					lDisplayText, 
					NewValue);
		}

		protected void OnListEscaped(EventArgs e)
		{
			if (ListEscaped != null) 
				ListEscaped(this, e);
		}

		public event rrLookupCondtionHandler GetLookupConditionValues;

		/// <summary>
		/// With no subscriber the out list is set to null, because an out parameter must be
		/// assigned before returning.
		/// </summary>
		protected void OnGetLookupConditionValues(EventArgs e, 
			string tableinstance, string field,
			out ArrayList Values)
		{
			if (GetLookupConditionValues != null) 
				GetLookupConditionValues(this, e, 
					tableinstance, field, out Values);
			else Values= null;
		}

		#endregion

		#region Database Controls
		private SqlConnection sqlCon = null;
		/// <summary>
		/// When set, queries run on this connection instead of sqlCon.
		/// </summary>
		internal SqlConnection sqlTrans = null;							//only set by the lookupbox
		private System.ComponentModel.Container components = null;
		internal rrTextBox txtBox;

		#endregion
		private System.Windows.Forms.DataGrid dgrLookup;

		/// <summary>
		/// Indicates whether result list needs to be updated at the next opportunity
		/// </summary>
		private bool ResultListOutOfDate;

		/// <summary>
		/// Stores the maximum number of rows to be displayed at any one time, even when the
		/// maximum number of results is > the max number of rows to display.
		/// </summary>
		private int MaxResults = 10;

		/// <summary>
		/// Store the maximum number of rows that are available to be displayed without
		/// scrolling.
		/// </summary>
		private int MaxRowDisplay = 10;

		private int baseWidth = 0;

		/// <summary>
		/// Indicates whether 'Lookup from database' mode is on or off.
		/// Database mode and DataTable mode are mutually exclusive modes
		/// of operation.
		/// </summary>
		private bool _LookupDbOn = false;

		/// <summary>
		/// Indicates wether 'Lookup from datatable' mode is on or off.
		/// DataTable mode and Database mode are mutually exclusive modes
		/// of operation.
		/// </summary>
		private bool _LookupDtOn = false;
		
		bool _OrderAscending = true;

		bool _IsNumeric;
		
		private bool GoToMode = false;

		private bool _AllowNewValue = false;
		private bool _ValueIsNew = false;

		/// <summary>
		/// Stores the datatable used by the lookup.
		/// </summary>
		private DataTable LookupTable = null;

		#region SQL Construction
		private string SqlSELECT = null;
		private string SqlFromTable = null;
		private string SqlJOIN = null;
		private string SqlWHERE = null;
		#endregion
		
		/// <summary>
		/// Index into LookupTable.Rows of the highlighted row; -1 means no row is highlighted and
		/// the text box holds the user's own text.
		/// </summary>
		private int CurrentRow = -1;
		/// <summary>
		/// The text typed before the highlight moved onto a row, restored when ChangeCurrentRow
		/// goes back to -1.
		/// </summary>
		private string UserEnteredText = "";

		/// <summary>
		/// String used to store the SQL conditions pertaining to the lookup.
		/// </summary>
		private string ConditionSql = string.Empty;

		private string colValCode;
		private string colDisCode;
		private string colDisText;

		private rrLookupConditionCollection ConditionCollection;

		#region Lookup List Properties
		private bool OrderAscending
		{
			get {return _OrderAscending;}
			set {_OrderAscending=value;}
		}

		/// <summary>
		/// Setting either mode property sets the other to the opposite value, so exactly one of the
		/// two flags is true after any assignment.
		/// </summary>
		private bool LookupDbOn
		{
			get
			{
				return _LookupDbOn;
			}
			set
			{
				_LookupDbOn = value;
				if (value)
				{
					_LookupDtOn = false;
				}
				else
				{
					_LookupDtOn = true;
				}
			}
		}

		private bool LookupDtOn
		{
			get
			{
				return _LookupDtOn;
			}
			set
			{
				_LookupDtOn = value;
				if (value)
				{
					_LookupDbOn = false;
				}
				else
				{
					_LookupDbOn = true;
				}
			}
		}

		public bool AllowNewValue
		{
			get
			{
				return _AllowNewValue;
			}
			set
			{
				_AllowNewValue=value;
			}
		}

		public bool ValueIsNew
		{
			get
			{
				return _ValueIsNew;
			}
			set
			{
				_ValueIsNew=value;
			}
		}

		public bool IsNumeric
		{
			get{return _IsNumeric;}
			set{_IsNumeric = value;}
		}
		#endregion

		/// <summary>
		/// Set by both exit paths so Deactivate, which can fire after the form is hidden, does not
		/// escape a list that has already closed.
		/// </summary>
		private bool ClosingDone = false;
		private bool MouseOverSelect = false;

		/// <summary>
		/// Pixel height per row used for sizing the form, separate from the grid's
		/// PreferredRowHeight of 14 that decides whether scroll bars are needed.
		/// </summary>
		private int RowHeight = 17;
		private int RowBeforeMouseOver = -1;
		private Point InitialMousePoint = new Point(-1,-1);
		private Point LastMousePosition = new Point(-1,-1);
		
		private rrLookupBox LookupParent = null;
		private bool DialogKeyHit = false;

		/// <summary>
		/// Constructor for Database mode
		/// </summary>
		/// <param name="LDbD">LookupDatabaseDetails</param>
		/// <param name="LS">LookupSettings</param>
		public frmLookupList(LookupDatabaseDetails LDbD, LookupSettings LS, rrLookupConditionCollection ConditionColl, bool OrderAsc, SqlConnection transSQL, rrLookupBox parent)
		{
			InitializeComponent();

			// Conditions are read from the parent before the first load so the initial query is
			// already filtered; frmLookupList_Load rebuilds them again.
			LookupDbOn = true;
			LookupParent = parent;

			sqlCon = LDbD.sqlCon;
			sqlTrans = transSQL;

			SqlSELECT = LDbD.SqlSELECT;
			SqlFromTable = LDbD.SqlFromTable;
			SqlJOIN = LDbD.SqlJOIN;
			SqlWHERE = LDbD.SqlWHERE;

			colValCode = LDbD.ColValueCode;
			colDisCode = LDbD.ColDisplayCode;
			colDisText = LDbD.ColDisplayText;

			ConditionCollection = ConditionColl;
			OrderAscending = OrderAsc;

			SetupfrmLookupList(LS);

			ConditionSql = LookupParent.GetDatabaseConditions(SqlWHERE);
			LoadDatabaseList(LS.LookupText);
		}

		/// <summary>
		/// Constructor for DataTable mode
		/// </summary>
		/// <param name="LDtD">LookupDataTableDetails</param>
		/// <param name="LS">LookupSettings</param>
		public frmLookupList(LookupDataTableDetails LDtD, LookupSettings LS, rrLookupConditionCollection ConditionColl, rrLookupBox parent)
		{
			InitializeComponent();

			LookupDtOn = true;
			LookupParent = parent;

			colValCode = LDtD.ColValueCode;
			colDisCode = LDtD.ColDisplayCode;
			colDisText = LDtD.ColDisplayText;

			ConditionCollection = ConditionColl;

			LookupTable = LDtD.LookupTable;

			SetupfrmLookupList(LS);

			LoadDataTableList();
		}

		/// <summary>
		/// Common setup, regardless of database or datatable mode
		/// </summary>
		/// <param name="LS"></param>
		private void SetupfrmLookupList(LookupSettings LS)
		{
			MaxRowDisplay = LS.MaxRowDisplay;
			MaxResults = LS.MaxResults;

			Owner = LS.OwnerForm;
			
			txtBox.Text = LS.LookupText;
			txtBox.MaxLength = LS.MaxLength;

			baseWidth = LS.Width;

			// The text box takes the caller's width and height, and the form grows to the caller's
			// width if that is larger than its designer width.
			SetupTxtWidth(LS.txtBoxWidth, LS.Width, LS.Height);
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
			this.txtBox = new rrTextBox();
			this.dgrLookup = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgrLookup)).BeginInit();
			this.SuspendLayout();
			// 
			// txtBox
			// 
			this.txtBox.AutoSize = false;
			this.txtBox.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtBox.Location = new System.Drawing.Point(0, 0);
			this.txtBox.Name = "txtBox";
			this.txtBox.Size = new System.Drawing.Size(232, 20);
			this.txtBox.TabIndex = 7;
			this.txtBox.Text = "";
			this.txtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			this.txtBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyUp);
			// 
			// dgrLookup
			// 
			this.dgrLookup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dgrLookup.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgrLookup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgrLookup.CaptionVisible = false;
			this.dgrLookup.ColumnHeadersVisible = false;
			this.dgrLookup.DataMember = "";
			this.dgrLookup.FlatMode = true;
			this.dgrLookup.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgrLookup.Location = new System.Drawing.Point(0, 18);
			this.dgrLookup.Name = "dgrLookup";
			this.dgrLookup.ParentRowsVisible = false;
			this.dgrLookup.PreferredRowHeight = 14;
			this.dgrLookup.ReadOnly = true;
			this.dgrLookup.Size = new System.Drawing.Size(232, 23);
			this.dgrLookup.TabIndex = 8;
			this.dgrLookup.TabStop = false;
			this.dgrLookup.CurrentCellChanged += new System.EventHandler(this.dgrLookup_CurrentCellChanged);
			this.dgrLookup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgrLookup_MouseDown);
			this.dgrLookup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgrLookup_MouseMove);
			this.dgrLookup.MouseEnter += new System.EventHandler(this.dgrLookup_MouseEnter);
			this.dgrLookup.MouseLeave += new System.EventHandler(this.dgrLookup_MouseLeave);
			this.dgrLookup.Enter += new System.EventHandler(this.dgrLookup_Enter);
			this.dgrLookup.GotFocus += new System.EventHandler(this.dgrLookup_GotFocus);
			// 
			// frmLookupList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(232, 40);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtBox,
																		  this.dgrLookup});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(0, 15);
			this.Name = "frmLookupList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "frmListBox";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.WhiteSmoke;
			this.Load += new System.EventHandler(this.frmLookupList_Load);
			this.Deactivate += new System.EventHandler(this.frmListBox_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.dgrLookup)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Height is rows shown times RowHeight, plus 4, plus the text box height: 3 rows with a
		/// 20-pixel box give 51+4+20 = 75; no rows still reserve one row, 41; 25 rows with
		/// MaxRowDisplay 10 give 194. Width is the sum of column widths plus 4, raised to baseWidth
		/// when narrower, in which case the visible columns are stretched to fill it.
		/// </summary>
		private void ReCalculateSize()
		{
			int subHeight = 0;

			if (LookupTable.Rows.Count > 0)
			{
				int rows = LookupTable.Rows.Count;
				if (rows > MaxRowDisplay) rows = MaxRowDisplay;

				subHeight = rows * RowHeight;
			}

			if (subHeight == 0)
				subHeight = RowHeight;

			subHeight += 4;

			subHeight += this.txtBox.Height;

			this.Height = subHeight;

			int colCount = LookupTable.Columns.Count;
			int dgrColCount = dgrLookup.TableStyles[0].GridColumnStyles.Count;

			// Database mode rebuilds the style each time because the result table is refilled by
			// every query.
			if (LookupDbOn)
			{
				SetupTableStyle();
			}

			int totWidth = 0;
			int VisibleColumns = 0;
			if (dgrLookup.TableStyles.Contains(LookupTable.TableName))
			{
				foreach(DataGridColumnStyle child in 
					dgrLookup.TableStyles[LookupTable.TableName].GridColumnStyles)
				{
					totWidth += child.Width;

					// Columns hidden by SetupTableStyle have width 0, so they take no space and
					// are not counted as visible.
					if (child.Width > 0) VisibleColumns++;
				}
			}

			totWidth += 4;		//allow for the borders plus a little extra;

			if (totWidth < baseWidth) 
			{
				totWidth = baseWidth;

				if (VisibleColumns == 1) SetSingleColumnSize(totWidth-4);
				else SetMultipleColumnSize(totWidth-4);
			}

			this.Width = totWidth;
		}

		/// <summary>
		/// Builds one text column per table column with headers hidden and read-only cells. The
		/// value code column is hidden when it differs from the display code column, and in
		/// DataTable mode a display_descript column is hidden when display text and display code
		/// are the same column. An existing style for the same table name causes every style to be
		/// cleared before the new one is added.
		/// </summary>
		private void SetupTableStyle()
		{
			DataGridTableStyle TabStyle = new DataGridTableStyle();
			TabStyle.MappingName = LookupTable.TableName;

			TabStyle.ColumnHeadersVisible = false;
			TabStyle.RowHeadersVisible = false;
			TabStyle.ReadOnly = true;

			TabStyle.PreferredRowHeight = 14;

			if(LookupTable != null) 
			{
				TabStyle.GridColumnStyles.Clear();

				foreach (DataColumn child in LookupTable.Columns)
				{
					DataGridColumnStyle GridStyle = new DataGridTextBoxColumn();

					GridStyle.MappingName = child.ColumnName;
					GridStyle.NullText = string.Empty;
					GridStyle.Width = TabStyle.PreferredColumnWidth;

					if (child.ColumnName == colValCode && colValCode != colDisCode) GridStyle.Width = 0;
					if (child.ColumnName == "display_descript" && LookupDtOn &&
						colDisText == colDisCode) GridStyle.Width = 0;

					TabStyle.GridColumnStyles.Add(GridStyle);
				}
			}

			if(dgrLookup.TableStyles.Contains(LookupTable.TableName)) 
			{
				dgrLookup.TableStyles.Clear();
			}
			dgrLookup.TableStyles.Add(TabStyle);
		}

		private void SetSingleColumnSize(int setwidth)
		{
			if (dgrLookup.TableStyles.Contains(LookupTable.TableName))
			{
				foreach(DataGridColumnStyle child in 
					dgrLookup.TableStyles[LookupTable.TableName].GridColumnStyles)
				{
					if (child.Width > 0) child.Width = setwidth;
				}
			}
		}

		/// <summary>
		/// Splits setwidth between visible columns in proportion to the longest cell text in each.
		/// Example: setwidth 200 and longest lengths 5 and 15 give 20 characters, 10 pixels per
		/// character, widths 50 and 150. Pixels per character uses integer division, so 196 over 30
		/// characters gives 6 and the columns total only 180.
		/// </summary>
		private void SetMultipleColumnSize(int setwidth)
		{
			if (dgrLookup.TableStyles.Contains(LookupTable.TableName))
			{
				int cnt = 0;
				int TotChars = 0;

				ArrayList len = new ArrayList();

				foreach(DataGridColumnStyle child in 
					dgrLookup.TableStyles[LookupTable.TableName].GridColumnStyles)
				{
					if (child.Width > 0)
					{
						int maxDtLength = 0;

						foreach(DataRow rw in LookupTable.Rows)
						{
							int itmLength = rw[child.MappingName].ToString().Length;

							if (itmLength > maxDtLength) maxDtLength = itmLength;
						}

						len.Add(maxDtLength);
						TotChars += maxDtLength;

						cnt++;
					}
				}

				// Skips resizing when there are no rows or every cell is empty, which would
				// otherwise divide by zero.
				if (setwidth > 0 && TotChars > 0)
				{
					int denominator = setwidth / TotChars;
					int visibleColumn = 0;

					foreach(DataGridColumnStyle child in 
						dgrLookup.TableStyles[LookupTable.TableName].GridColumnStyles)
					{
						if (child.Width > 0)
						{
							int xcnt = Convert.ToInt32(len[visibleColumn]);
							child.Width = xcnt * denominator;

							visibleColumn++;
						}
					}
				}
			}
		}

		private void SetupTxtWidth(int TxtWidth, int Width, int Height) 
		{
			this.txtBox.Width = TxtWidth;

			if(Width > this.Width)this.Width = Width;

			if (txtBox.Height != Height)
			{
				// Example: a 20-pixel box asked to be 16 gives 4, so the form shrinks by 4 and the
				// grid moves up from y 18 to 14 to stay under the box.
				int subtrHeight = this.txtBox.Height - Height;

				txtBox.Height = Height;
				this.Height = this.Height - subtrHeight;
				this.dgrLookup.Location = new Point(0, dgrLookup.Location.Y - subtrHeight);
			}
		}

		/// <summary>
		/// Escape path: raises ListEscaped and returns no value; ExitEnd is the same close without
		/// the event and is used after a value has been returned.
		/// </summary>
		private void ExitOnly() 
		{
			OnListEscaped(new EventArgs());
			ClosingDone = true;

			// The table is disposed here, so the form is not meant to be shown again after either
			// exit.
			LookupTable.Dispose();

			this.Hide();

			if (Owner != null) Owner.Select();
		}

		private void ExitEnd() 
		{
			ClosingDone = true;

			LookupTable.Dispose();

			this.Hide();

			if (Owner != null) Owner.Select();
		}

		private void ReturnValues(string Value, string Code, string Text, bool IsNew)
		{
			Console.WriteLine("Return: " + Value + " | " + Code + " | " + Text + " | " + IsNew.ToString());

			OnReturnedLookupValue(new EventArgs(), Value, Code, Text, IsNew);
		}

		/// <summary>
		/// Resolves the text box into a returned value in order: empty text returns empties; a
		/// highlighted row whose display code equals the text is returned; with AllowNewValue an
		/// exact display-code match is returned, otherwise the text comes back as value and code
		/// flagged as new; without it the first row matching the text is returned, else empties.
		/// Every successful path ends with ExitEnd.
		/// </summary>
		private void Exit()
		{
			ClientSettings.Log.LogEvent ("rrDropDownBox List.Exit()");

			try
			{
				string txt = txtBox.Text;
				string value = string.Empty;
				string code = string.Empty;
				string display = string.Empty;
				
				if (txt == string.Empty) 
				{
					ReturnValues(string.Empty, string.Empty, string.Empty, false);
					ExitEnd();
					return;
				}

				if (CurrentRow >= 0)
				{
					DataRow dRow = LookupTable.Rows[CurrentRow];
					if (dRow[colDisCode].ToString() == txt)
					{
						value = GetValueCode(dRow);
						code = GetDisplayCode(dRow); 
						display = GetDisplayText(dRow);
						
						ReturnValues(value, code, display, false);
						ExitEnd();
						return;
					}
				}

				string SQL;
				DataRow[] rows;

				if (AllowNewValue) 
				{
					SQL = colDisCode + " = '" + VelvoVex.SQL.SqlFunc.Escape(txt) + "'";
					rows = LookupTable.Select(SQL);

					if (rows.Length > 0)
					{
						value = GetValueCode(rows[0]);
						code = GetDisplayCode(rows[0]); 
						display = GetDisplayText(rows[0]);

						ReturnValues(value, code, display, false);
						ExitEnd();
						return;
					}
					else
					{
						ReturnValues(txt, txt, string.Empty, true);
						ExitEnd();
					}
					return;
				}
			
				SQL = colDisCode;

				// A numeric lookup whose value and display code are the same column takes the
				// first row at or above the number; any other takes the first row whose display
				// code starts with the text, using DataTable.Select's trailing * wildcard.
				if (IsNumeric && colValCode == colDisCode) SQL += " >= " + VelvoVex.SQL.SqlFunc.Escape(txt);
				else SQL += " LIKE '" + VelvoVex.SQL.SqlFunc.Escape(txt) + "*'";

				rows = LookupTable.Select(SQL);

				if (rows.Length > 0)
				{
					value = GetValueCode(rows[0]);
					code = GetDisplayCode(rows[0]); 
					display = GetDisplayText(rows[0]);
						
					ReturnValues(value, code, display, false);
					ExitEnd();
					return;
				}
					
				ReturnValues(string.Empty, string.Empty, string.Empty, false);
				ExitEnd();
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message, "Lookup error on closing list");
			}
		}

		private string GetValueCode(DataRow row)
		{
			// Each getter returns an empty string when its column name is empty, so an unset
			// column never indexes the row.
			if (colValCode != string.Empty)
			{
				return row[colValCode].ToString();
			}
			return string.Empty;
		}

		private string GetDisplayCode(DataRow row)
		{
			if (colDisCode != string.Empty)
			{
				return row[colDisCode].ToString();
			}
			return string.Empty;
		}

		private string GetDisplayText(DataRow row)
		{
			if (colDisText != string.Empty)
			{
				return row[colDisText].ToString();
			}
			return string.Empty;
		}

		private void frmListBox_Deactivate(object sender, System.EventArgs e)
		{
			try
			{
				if(!ClosingDone) ExitOnly();
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message +
					"  :  " + Ex.StackTrace +
					"  :  " + Ex.Source,
					"rrLookup list error: Deactivate");
			}
		}

		//FOCUS EVENTS

		protected override bool ProcessTabKey(bool forward)
		{
			// In database mode the results start at the typed text, so with nothing highlighted
			// row 0 is the nearest match and is taken before exiting, unless free-typed new values
			// are allowed.
			if (LookupDbOn && CurrentRow == -1 && txtBox.Text != string.Empty && !AllowNewValue)
			{
				ChangeCurrentRow(0);
				SetToSelectedItem();
			}

			Exit();

			try
			{
				// Moves focus to the control after the lookup box in its parent; any failure
				// reports the Tab as unhandled.
				LookupParent.Parent.SelectNextControl(LookupParent, forward, true, true, false);
				return true;
			}
			catch 
			{
				return false;
			}
		}

		//SELECTION EVENTS
		private void ChangeCurrentRow(int newrow)
		{
			try
			{
				if (newrow == CurrentRow) return;

				Console.WriteLine("Set current row: " + newrow.ToString());

				if (CurrentRow > -1 && LookupTable.Rows.Count > CurrentRow) 
					dgrLookup.UnSelect (CurrentRow);

				if (CurrentRow == -1) UserEnteredText= txtBox.Text;

				CurrentRow = newrow;

				if (newrow > -1) 
				{
					try {
						dgrLookup.CurrentCell = new DataGridCell(newrow, 0);
						dgrLookup.Select (newrow);
					}
					catch 
					{
						CurrentRow = -1;
					}
				}

				if (newrow == -1) 
				{
					txtBox.Text = UserEnteredText;
					SelectTextEnd();
				}
								
				SelectTextEnd();
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,	"rrLookup list Error: ChangeCurrentRow");
			}
		}

		//SELECTION AND TEXTBOX EVENTS

		private void SetToSelectedItem()
		{
			// With no row highlighted the text box is cleared.
			if (CurrentRow > -1)
				txtBox.Text = LookupTable.Rows[CurrentRow][colDisCode].ToString();
			else txtBox.Text = string.Empty;

			SelectTextEnd();

			Console.WriteLine("Text set to: " + txtBox.Text);
		}

		/// <summary>
		/// Down moves -1 to 0, steps one row at a time, and wraps from the last row back to -1.
		/// </summary>
		private void LookupList_SelectNextItem()
		{
			try
			{
				Console.WriteLine("LookupList_SelectNextItem");

				if(LookupTable != null && LookupTable.Rows.Count >0) 
				{
					int rowCount = LookupTable.Rows.Count;

					// Recording the row here lets MouseLeave restore the keyboard choice rather
					// than one picked earlier by the mouse.
					this.RowBeforeMouseOver = this.CurrentRow;	//ensure the the MouseLeave method
																//will return the row properly
					GoToMode = true;

					if(CurrentRow == rowCount-1) ChangeCurrentRow(-1);
					else
					{
						int NewRow = CurrentRow+ 1;
						if(NewRow <= rowCount-1)ChangeCurrentRow(NewRow);
						else ChangeCurrentRow(-1);
					}

					SetToSelectedItem();
				}
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message, "rrLookup list Error: SelectNextItem");
			}
		}

		private void LookupList_SelectPreviousItem()
		{
			try
			{
				Console.WriteLine("LookupList_SelectPreviousItem");

				if(LookupTable != null)
				{
					int rowCount = LookupTable.Rows.Count;

					if (rowCount > 0)
					{
						this.RowBeforeMouseOver = this.CurrentRow;	//ensure the the MouseLeave method
																	//will return the row properly
						GoToMode = true;	//will bypass the MouseMove section that changes currentrow

						// Up from -1 wraps to the last row; up from row 0 goes to -1.
						if(CurrentRow == -1) ChangeCurrentRow(rowCount-1);
						else ChangeCurrentRow(CurrentRow - 1);
					}

					SetToSelectedItem();
				}
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message, "rrLookup list Error: SelectPreviousItem");
			}
		}

		/// <summary>
		/// Fills the text box with the first row's display code, used when Right is pressed at the
		/// end of the text.
		/// </summary>
		private void LookupList_SelectAuto()
		{
			try
			{
				Console.WriteLine("LookupList_SelectAuto");
				
				if(LookupTable != null && LookupTable.Rows.Count > 0)
				{
					txtBox.Text = LookupTable.Rows[0][colDisCode].ToString();
				
					SelectTextEnd();
				}
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message, "rrLookup list Error: SelectAuto");
			}
		}

		#region dgrLookup Event Methods

		private void dgrLookup_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Console.WriteLine("dgrLookup_MouseDown");

				// ChangeCurrentRow returns at once for the same row, so the click takes the row
				// MouseMove already highlighted under the pointer.
				ChangeCurrentRow(CurrentRow);
				SetToSelectedItem();

				Exit();
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,
					"rrLookup list error: CurrentCellChanged");
			}
		}

		private void dgrLookup_CurrentCellChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Entering the grid highlights the row under the pointer; the focus that follows runs
		/// GotFocus, which exits with that row.
		/// </summary>
		private void dgrLookup_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Point point = dgrLookup.PointToClient(Cursor.Position);
				DataGrid.HitTestInfo meh = dgrLookup.HitTest(point.X, point.Y);

				ChangeCurrentRow(meh.Row);
				SetToSelectedItem();	
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,
					"rrLookup list error: dgrLookup Enter");
			}
		}

		private void dgrLookup_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				Exit();
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,
					"rrLookup list error: dgrLookup GotFocus");
			}
		}

		#endregion

		//SHIFT, ENTER, UP, DOWN, RIGHT, ESCAPE - KEY DOWN

		private void txtBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ClientSettings.Log.LogEvent (LookupParent.Name + " - Key Down Event - begin");

			// Keys that can change the text only mark the list stale here; the reload waits for
			// KeyUp, when the text box already holds the new character.
			switch (e.KeyCode) 
			{
				case Keys.Escape:
					ExitOnly();
					break;

				case Keys.Return:
					if (LookupDbOn && CurrentRow == -1 && txtBox.Text != string.Empty && !AllowNewValue)
					{
						ChangeCurrentRow(0);
						SetToSelectedItem();
					}

					Exit();
					break;

				case Keys.Down:
					LookupList_SelectNextItem();

					break;
		
				case Keys.Up:
					LookupList_SelectPreviousItem();
					// Marked handled so the text box does not also act on Up.
					e.Handled = true;
					break;

				case Keys.Right:
					if(txtBox.SelectionStart == txtBox.Text.Length)
						LookupList_SelectAuto();
					break;

				case Keys.ShiftKey:
					break;
				case Keys.Capital:
					break;

				case Keys.End:
					break;
				case Keys.Home:
					break;
				case Keys.Left:
					break;

				default:
					ResultListOutOfDate = true;
					break;
			}

			ClientSettings.Log.LogEvent (LookupParent.Name + " - Key Down Event - end");
		}

		private void txtBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ClientSettings.Log.LogEvent (LookupParent.Name + " - Key Up Event - begin");

			// DialogKeyHit is set in ProcessDialogKey before the key reaches the text box; the
			// text after such a key becomes the new typed text.
			if (DialogKeyHit)
			{
				UserEnteredText = txtBox.Text;
				DialogKeyHit = false;
			}
			else
			{
				switch (e.KeyCode) 
				{
					case Keys.Back:

						UserEnteredText = txtBox.Text;
						break;

					case Keys.Delete:

						UserEnteredText = txtBox.Text;
						break;

					default:
						break;
				}
			}

			if (ResultListOutOfDate)
			{
				if (MouseOverSelect)
				{
					MouseOverSelect = false;
					UserEnteredText = txtBox.Text;
				}
				// Reloads against the current text: database mode requeries, DataTable mode only
				// moves the highlight.
				LoadResultList();
			}

			ClientSettings.Log.LogEvent (LookupParent.Name + " - Key Up Event - end");
		}

		private void SelectTextEnd()
		{
			try 
			{
				// Selects all of the text, not just its end, so the next keystroke replaces it.
				txtBox.Select(0, txtBox.Text.Length);

				txtBox.Focus();
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,
					"rrLookup List error : txtBox selectEnd");
			}
		}

		#region LoadResultList
		private void LoadResultList()
		{
			if (LookupDbOn)
				LoadDatabaseList(txtBox.Text);
			else FindNearestRow();

			ResultListOutOfDate = false;
		}
		#endregion

		/// <summary>
		/// Builds SELECT … FROM table JOIN, then the parent's conditions as they stand (this method
		/// adds no WHERE of its own when they are non-empty, only AND before the text test), then
		/// the text test, ORDER BY the display code and LIMIT MaxResults. Example with no
		/// conditions, ascending, text "ab": SELECT cols FROM t  WHERE code &gt;= 'ab'  ORDER BY
		/// code LIMIT 10.
		/// </summary>
		private bool LoadDatabaseList(string LookupText)
		{
			if(this.LookupTable == null) this.LookupTable = new DataTable();	
			else LookupTable.Clear();

			if(LookupTable.TableName == string.Empty) LookupTable.TableName = "results";

			string SqlStmt = this.SqlSELECT + " FROM " + this.SqlFromTable + " ";
			SqlStmt += this.SqlJOIN;

			SqlStmt += " " ;

			string SqlConditions = ConditionSql;
			if (SqlConditions == string.Empty)
			{
				if (LookupText != string.Empty)
				{
					SqlStmt += "WHERE ";
				}
			}
			else
			{
				SqlStmt += SqlConditions;
				if (LookupText != string.Empty)
				{
					SqlStmt += " AND ";
				}
			}

			if (LookupText != string.Empty)
			{
				// Ascending lists start at the typed text and carry on through later values;
				// descending lists only include rows whose display code starts with the text.
				if (OrderAscending) 
					SqlStmt += colDisCode + " >= '" + VelvoVex.SQL.SqlFunc.Escape(LookupText) + "' ";
				else
					SqlStmt +=	colDisCode + " " + VelvoVex.SQL.SqlConnection.LIKE + " '" +VelvoVex.SQL.SqlFunc.Escape(LookupText) + "%' ";
			}

			SqlStmt += " ORDER BY " + colDisCode + " ";

			if (!OrderAscending) SqlStmt += "DESC ";

			SqlStmt += "LIMIT " + MaxResults.ToString();

			if (sqlTrans != null)
			{
				LookupTable = sqlTrans.QueryAsDataTable(SqlStmt, LookupTable);
			}
			else
			{
				if (sqlCon == null)
				{
					VelvoVex.Controls.MessageBox.rrMessageBox.Show("Database Connection does not exist");
					return false;
				}
				try
				{
					LookupTable = sqlCon.QueryAsDataTable(SqlStmt, LookupTable);
				}
				catch
				{
				}
			}

			dgrLookup.MouseMove -= new MouseEventHandler(dgrLookup_MouseMove);
			// Mono's DataGrid takes in none of the rows a refill adds to the table it shows, so the
			// table is bound again.
			dgrLookup.DataSource = null;
			dgrLookup.DataSource = LookupTable;
			dgrLookup.MouseMove += new MouseEventHandler(dgrLookup_MouseMove);

			if(!dgrLookup.TableStyles.Contains(LookupTable.TableName)) SetupTableStyle();

			ReCalculateSize();

			
			// All rows fit, so both scroll bars are hidden; otherwise the form is widened 17
			// pixels for the vertical bar and only the horizontal bar is hidden.
			if(dgrLookup.Height > LookupTable.Rows.Count * dgrLookup.PreferredRowHeight)
				RemoveDataGridScrollBars(true, true);
			else 
			{
				this.Width = this.Width + 17;
				RemoveDataGridScrollBars(false, true);
			}

			FindCurrentRow();
			return true;
		}

		/// <summary>
		/// DataTable mode binds the caller's table once and never filters it; typing only moves the
		/// highlight.
		/// </summary>
		private void LoadDataTableList()
		{
			if(LookupTable.TableName == string.Empty) LookupTable.TableName = "results";
			dgrLookup.DataSource = LookupTable;

			if(!dgrLookup.TableStyles.Contains(LookupTable.TableName)) SetupTableStyle();

			ReCalculateSize();

			if(dgrLookup.Height > LookupTable.Rows.Count * dgrLookup.PreferredRowHeight)
				RemoveDataGridScrollBars(true, true);
			else 
			{
				this.Width = this.Width + 17;
				RemoveDataGridScrollBars(false, true);
			}

			FindCurrentRow();
		}

		/// <summary>
		/// Scroll bars are found among the grid's child controls by type name and shrunk to zero
		/// size.
		/// </summary>
		private void RemoveDataGridScrollBars(bool vertical, bool horizontal)
		{
			try
			{
				foreach(Control cntrl in dgrLookup.Controls)
				{
					if(horizontal && cntrl.GetType().Name == "HScrollBar")
					{
						cntrl.Height = 0;
						cntrl.Width = 0;
					}

					if(vertical && cntrl.GetType().Name == "VScrollBar")
					{
						cntrl.Height = 0;
						cntrl.Width = 0;
					}

				}
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message, "rrLookup list Error: RemoveDataGridScrollBars");
			}
		}

		private void dgrLookup_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point check = new Point(e.X,e.Y);

			// The first move after creation only records the position, and an event at an
			// unchanged position is ignored, so the highlight changes only when the pointer really
			// moves.
			if (LastMousePosition != InitialMousePoint  && LastMousePosition != check)
			{
				try
				{
					// Set by keyboard navigation to skip one hit test, so a pointer resting over
					// the grid does not override the row just chosen with the arrow keys.
					if (!GoToMode)
					{
						DataGrid.HitTestInfo meh = dgrLookup.HitTest(e.X, e.Y);

						if(meh.Row != CurrentRow)
						{
							ChangeCurrentRow(meh.Row);
						}
					}
					GoToMode = false;
				}
				catch (Exception Ex)
				{
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,
						"rrLookup list Error: MouseMove");
				}
			}

			LastMousePosition = check;
		}

		private void dgrLookup_MouseEnter(object sender, System.EventArgs e)
		{
			RowBeforeMouseOver = CurrentRow;
		}

		private void dgrLookup_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				if (MouseOverSelect)
				{
					if(CurrentRow != RowBeforeMouseOver)
					{
						ChangeCurrentRow(RowBeforeMouseOver);
						SetToSelectedItem();
					}
					MouseOverSelect = false;
				}
			}
			catch (Exception Ex)
			{
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Ex.Message,
					"rrLookup list Error: MouseLeave");
			}
		}

		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			DialogKeyHit = true;
			return base.ProcessDialogKey (keyData);
		}

		protected override bool ProcessDialogChar(char charCode)
		{
			return base.ProcessDialogChar (charCode);
		}

		private void frmLookupList_Load(object sender, System.EventArgs e)
		{
			// Conditions are rebuilt and the list requeried at load time when conditions exist, so
			// the shown list uses the conditions current when the form appears.
			if(LookupDbOn && ConditionCollection.Count > 0)
			{
				ConditionSql = LookupParent.GetDatabaseConditions(SqlWHERE);
				LoadDatabaseList(txtBox.Text);
			}

			SelectTextEnd();
		}

		#region GetTableRowBy____

		/// <summary>
		/// Prefers the row matching both the parent's current value and the shown text; failing
		/// that, it falls back to a display-code match.
		/// </summary>
		private void FindCurrentRow()
		{
			string Value = LookupParent.Value.ToString();
			string Disp = txtBox.Text;

			int row = 0;
			foreach (DataRow child in LookupTable.Rows)
			{
				if (child[colValCode].ToString() == Value &&
					child[colDisCode].ToString() == Disp)
				{
					ChangeCurrentRow(row);
					return;
				}

				row++;
			}

			FindNearestRow();
		}

		/// <summary>
		/// Compares display codes for exact equality, not by prefix; with no match the highlight
		/// goes to -1 and the typed text is restored.
		/// </summary>
		private void FindNearestRow()
		{
			string Disp = txtBox.Text;

			int count = 0;

			foreach (DataRow child in LookupTable.Rows)
			{
				if (child[colDisCode].ToString() == Disp)
				{
					ChangeCurrentRow(count);
					return;
				}
				count++;
			}

			ChangeCurrentRow(-1);
		}

		#endregion

	}
}
