/*
 * Steps through a data table shown in a grid and finds the next cell whose text contains the
 * entered value, ignoring case. Each FindNext call searches from CurrentLocation, selects the
 * matching cell in the grid, moves CurrentLocation one column past it and adds one to the count.
 * Reaching the end of the table, or changing the search text, resets the location to the first
 * cell and the count to zero. Closing only hides the form and raises EndFindMode, so one instance
 * can be shown again. The Find Next button, Enter, Ctrl+F and F3 all run FindNext.
 */
#region Using Directives
		using System;
        using System.Data;
        using System.Drawing;
        using System.ComponentModel;
        using System.Windows.Forms;
		using System.Text.RegularExpressions;
		using VelvoVex.Controls.DataGridCtrl;
		using VelvoVex.Controls.MessageBox;
		
	#endregion

namespace VelvoVex.Controls.Find
{	
	/// <summary>
	/// Column comes before Row here, but DataGridCell and the grid indexer take row first, so the
	/// order is swapped at each use.
	/// </summary>
	public struct TablePoint
	{
		public int Column;
		public int Row;

		public TablePoint(int column, int row)
		{
			this.Column = column;
			this.Row = row;
		}
	}

    public class rrFind : System.Windows.Forms.Form
    {
		#region "Designer Defined Constants/Variables/Components/Etc..."

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.TextBox txtFind;
 
        private System.ComponentModel.Container components = null;

		#endregion
		
		private rrDataGrid InDataGrid;
        private System.Windows.Forms.Label lblFoundLabel;
        private System.Windows.Forms.Label lblFound;
		
		private int _MatchesFound;
		/// <summary>
		/// Every assignment also writes the value to lblFound, so the shown count always matches
		/// the field.
		/// </summary>
		private int MatchesFound
		{
			get{return this._MatchesFound;}
			set
			{
				this._MatchesFound = value;
				this.lblFound.Text = this._MatchesFound.ToString();
			}
		}
		
		private System.Data.DataTable InDataTable;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuShortcuts;
        /// <summary>
        /// The hidden menu exists only to carry the Ctrl+F and F3 shortcuts, which both run
        /// FindNext.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuCtrlF;
        private System.Windows.Forms.MenuItem mnuF3;
		/// <summary>
		/// Holds the cell where the next search begins, and is shared by FindNext and Find.
		/// </summary>
		public TablePoint CurrentLocation = new TablePoint(0, 0);
		
		/// <summary>
		/// Find takes its row and column counts from the table and then uses the same indexes on
		/// the grid, so both must list the same rows and columns in the same order.
		/// </summary>
		public rrFind(System.Data.DataTable datatable, rrDataGrid datagrid)
		{
			InitializeComponent();
			
			this.InDataGrid = datagrid;
			this.InDataTable = datatable;
			
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
			base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblFind = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.lblFoundLabel = new System.Windows.Forms.Label();
            this.lblFound = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuShortcuts = new System.Windows.Forms.MenuItem();
            this.mnuCtrlF = new System.Windows.Forms.MenuItem();
            this.mnuF3 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(288, 35);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFind.Location = new System.Drawing.Point(184, 35);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(88, 23);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "Find Next";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblFind
            // 
            this.lblFind.Location = new System.Drawing.Point(16, 16);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(48, 23);
            this.lblFind.TabIndex = 0;
            this.lblFind.Text = "Find";
            this.lblFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Location = new System.Drawing.Point(72, 16);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(304, 20);
            this.txtFind.TabIndex = 1;
            this.txtFind.Text = "";
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // lblFoundLabel
            // 
            this.lblFoundLabel.Location = new System.Drawing.Point(16, 56);
            this.lblFoundLabel.Name = "lblFoundLabel";
            this.lblFoundLabel.Size = new System.Drawing.Size(72, 23);
            this.lblFoundLabel.TabIndex = 4;
            this.lblFoundLabel.Text = "Found so far:";
            this.lblFoundLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFound
            // 
            this.lblFound.Location = new System.Drawing.Point(88, 56);
            this.lblFound.Name = "lblFound";
            this.lblFound.Size = new System.Drawing.Size(72, 23);
            this.lblFound.TabIndex = 5;
            this.lblFound.Text = "0";
            this.lblFound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuShortcuts});
            // 
            // mnuShortcuts
            // 
            this.mnuShortcuts.Index = 0;
            this.mnuShortcuts.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCtrlF,
            this.mnuF3});
            this.mnuShortcuts.Text = "Shortcuts";
            this.mnuShortcuts.Visible = false;
            // 
            // mnuCtrlF
            // 
            this.mnuCtrlF.Index = 0;
            this.mnuCtrlF.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            this.mnuCtrlF.Text = "Ctrl F";
            this.mnuCtrlF.Click += new System.EventHandler(this.mnuCtrlF_Click);
            // 
            // mnuF3
            // 
            this.mnuF3.Index = 1;
            this.mnuF3.Shortcut = System.Windows.Forms.Shortcut.F3;
            this.mnuF3.Text = "F3";
            this.mnuF3.Click += new System.EventHandler(this.mnuCtrlF_Click);
            // 
            // rrFind
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 73);
            this.Controls.Add(this.lblFound);
            this.Controls.Add(this.lblFoundLabel);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new System.Drawing.Size(600, 120);
            this.Menu = this.mainMenu1;
            this.MinimumSize = new System.Drawing.Size(400, 110);
            this.Name = "rrFind";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "rrFind";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.rrFind_Closing);
            this.Load += new System.EventHandler(this.rrFind_Load);
            this.ResumeLayout(false);

        }
        
		private void rrFind_Load(object sender, System.EventArgs e)
		{
			this.txtFind.Select();
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Same order as rrFind_Closing: subscribers are told before the form hides.
			OnEndFindMode(new System.EventArgs());
			this.Hide();
		}
		
		/// <summary>
		/// Scans row by row from Start, left to right, to the end of the table, with no
		/// wrap-around.
		/// </summary>
		private bool Find(string text, TablePoint Start, out TablePoint FoundAt)
		{
			// The search text is matched as plain text, ignoring case, so "a.c" does not match "ABC".
			Regex re = new Regex(Regex.Escape(text), RegexOptions.IgnoreCase);
			// On failure the out value is (0,0), which FindNext overwrites CurrentLocation with.
			FoundAt = new TablePoint(0,0);
			for (int curr_row = Start.Row; curr_row < this.InDataTable.Rows.Count; curr_row++)
			{
				for (int curr_col = Start.Column; curr_col < this.InDataTable.Columns.Count; curr_col++)
				{
					// Only columns present in the first table style are searched, because reading
					// a hidden column through the grid indexer throws.
					if (this.InDataGrid.TableStyles[0].GridColumnStyles.Contains(this.InDataTable.Columns[curr_col].ColumnName))	//If its a hidden column an Exception is thrown
					{
						string CurrentStringValue = this.InDataGrid[curr_row, curr_col].ToString();
						if (re.IsMatch(CurrentStringValue))
						{
							FoundAt = new TablePoint(curr_col, curr_row);
							return true;
						}
					}
				}

				// After the starting row, every later row is scanned from column 0.
				Start.Column = 0;	//Ok obviously this only affects the first iteration - but otherwise we break that statement
			}
			return false;
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			this.FindNext();
		}
		
		public void FindNext()
		{	
			if (this.txtFind.Text != String.Empty)
			{
				// The struct is passed by value as Start, so the Start.Column reset inside Find
				// does not alter CurrentLocation. Example: a match at column 2, row 5 makes the
				// next search start at column 3, row 5. If 3 equals the column count, row 5 is
				// skipped and row 6 starts at column 0.
				if (this.Find(this.txtFind.Text, this.CurrentLocation, out this.CurrentLocation))
				{
					if (this.InDataGrid != null)
					{
						// Any earlier row selection is cleared first, so only the row with the
						// match stays highlighted.
						this.InDataGrid.UnSelectRows();
						this.InDataGrid.CurrentCell = new DataGridCell(this.CurrentLocation.Row, this.CurrentLocation.Column);
						this.InDataGrid.GoToRow(this.CurrentLocation.Row);
						this.InDataGrid.Select(this.CurrentLocation.Row);
						// The next search resumes one column past the match so the same cell is
						// not found again. A match in the last column moves the next search on to
						// the following row.
						this.CurrentLocation.Column += 1;	//Ok we've found it - for the next one pass them the next field along
					}
						
					this.MatchesFound += 1;	
				}
				else
				{
					rrMessageBox.Show("Find has reached the end of the table.", "Find");
					// Reaching the end restarts the next search at the first cell.
					this.CurrentLocation = new TablePoint(0,0);
					this.MatchesFound = 0;
				}	
			}
			else  //No Search Value to Find!
			{
				rrMessageBox.Show("Please enter a value to search for.", "Validation Check");
				this.txtFind.Select();
			}

			// Returns focus to the dialog after a message box or a grid selection, but only while
			// it is shown.
			if( this.Visible )
				this.Select();

		}
		
		private void txtFind_TextChanged(object sender, System.EventArgs e)
		{
			// New search text restarts from the first cell and clears the count.
			this.CurrentLocation = new TablePoint(0,0);
			this.MatchesFound = 0;
		}

		#region Find Mode Event

		/// <summary>
		/// Raised both by the Close button and when the window is closed.
		/// </summary>
		public event System.EventHandler EndFindMode;

		protected void OnEndFindMode(System.EventArgs e)
		{
			if (EndFindMode != null) //If there are subscribers
			{
				EndFindMode(this,e);
			}
		}

		#endregion

		private void rrFind_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled and the form hidden, so the same instance and its position can
			// be shown again.
			e.Cancel = true;
			OnEndFindMode(new System.EventArgs());
			Hide();
		}

		private void mnuCtrlF_Click(object sender, System.EventArgs e)
		{
			FindNext();
		}
		
    }
	
}
