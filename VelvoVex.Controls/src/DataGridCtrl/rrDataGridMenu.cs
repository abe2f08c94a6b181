/*
 * Supplies the right-click menu of a data grid: open row, filter by or excluding the clicked
 * value, clear filter and sort, sort ascending or descending, cut, copy and paste through the
 * column's edit control, and hide or unhide columns. Filter and sort items act on an rrDataView
 * and are shown only once both a grid and a view are known, while the open items follow the grid's
 * ShowOpenRow. Each popup first records the grid's current column in currentColumn and
 * currentRRColumn, which the filter, sort and clipboard handlers then read, and SetMenuOverRow
 * switches the item set to match what was clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.DataGridCtrl
{
	public class rrDataGridMenu : ContextMenu
	{
        // For use with the Self Merging
        private const int defaultMergeOrder = 5;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;

        // local class variables
        private rrDataView dvResults;
        private rrDataGrid dgResults;
        /// <summary>
        /// Becomes true once both grid and view are present; it decides whether the filter and sort
        /// items are shown.
        /// </summary>
        private bool AllowFilterSort;

        private MenuItem mnuOpen;
        private MenuItem mnuSeperator01;
        private MenuItem mnuFilterBy;
        private MenuItem mnuFilterExcluding;
        private MenuItemTextBox mnuFilterFor;
        private MenuItem mnuRemoveFilterSort;
        private MenuItem mnuSeperator02;
        private MenuItem mnuSortAsc;
        private MenuItem mnuSortDsc;
        private MenuItem mnuSeperator03;
        private MenuItem mnuCut;
        private MenuItem mnuCopy;
        private MenuItem mnuPaste;
        private MenuItem mnuSeperator04;
        private MenuItem mnuHideColumn;
        private MenuItem mnuUnHideColumn;
        private MenuItem mnuSeperator05;
        private MenuItem mnuTest;
        /// <summary>
        /// Column of the current cell, recorded by GetCurrentColumn on each popup; currentRRColumn
        /// holds the same column when it is an rrDataGridColumn and is null otherwise.
        /// </summary>
        private DataGridColumnStyle currentColumn;
        private rrDataGridColumn currentRRColumn;

		public rrDataGridMenu()
            : this(null, null)
		{
		}

        public rrDataGridMenu(rrDataGrid dg)
            : this(dg, null)
        {
        }

        /// <summary>
        /// Last hit-test kind passed to SetMenuOverRow; it starts at Cell to match the visibility
        /// that InitializeMenu sets up.
        /// </summary>
        System.Windows.Forms.DataGrid.HitTestType HitTestType = System.Windows.Forms.DataGrid.HitTestType.Cell;
        public rrDataGridMenu(rrDataGrid dg, rrDataView dv)
		{
            dgResults = dg;
            dvResults = dv;
            // AllowFilterSort is decided before InitializeComponent, because InitializeComponent
            // calls InitializeMenu, which reads it to set the first visibility.
            if (dgResults != null && dvResults != null)
            {
                AllowFilterSort = true;
            }

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
        
        /// <summary>
        /// Lets the view be supplied after construction; visibility is recomputed only once both
        /// grid and view exist, and a null view leaves AllowFilterSort as it was.
        /// </summary>
        public void SetDataView(rrDataView dv)
        {
            dvResults = dv;
            if (dgResults != null && dvResults != null)
            {
                AllowFilterSort = true;
                InitializeMenu();
            }
        }

        private bool AllowOpenRow
        {
            get
            {
                if (dgResults != null && dgResults.ShowOpenRow)
                    return true;
                return false;
            }
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mnuOpen = new System.Windows.Forms.MenuItem();
            this.mnuSeperator01 = new System.Windows.Forms.MenuItem();
            this.mnuFilterBy = new System.Windows.Forms.MenuItem();
            this.mnuFilterExcluding = new System.Windows.Forms.MenuItem();
            this.mnuFilterFor = new MenuItemTextBox();
            this.mnuRemoveFilterSort = new System.Windows.Forms.MenuItem();
            this.mnuSeperator02 = new System.Windows.Forms.MenuItem();
            this.mnuSortAsc = new System.Windows.Forms.MenuItem();
            this.mnuSortDsc = new System.Windows.Forms.MenuItem();
            this.mnuSeperator03 = new System.Windows.Forms.MenuItem();
            this.mnuCut = new System.Windows.Forms.MenuItem();
            this.mnuCopy = new System.Windows.Forms.MenuItem();
            this.mnuPaste = new System.Windows.Forms.MenuItem();
            this.mnuSeperator04 = new System.Windows.Forms.MenuItem();
            this.mnuHideColumn = new System.Windows.Forms.MenuItem();
            this.mnuUnHideColumn = new System.Windows.Forms.MenuItem();
            this.mnuSeperator05 = new System.Windows.Forms.MenuItem();
            this.mnuTest = new System.Windows.Forms.MenuItem();

            //
            // Initialize the mnuOpen
            //
            this.mnuOpen.Index = 1;
            this.mnuOpen.Text = "Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.mnuOpen.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSeperator01
            //
            this.mnuSeperator01.Index = 4;
            this.mnuSeperator01.Text = "-";
            this.mnuSeperator01.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuFilterBy
            //
            this.mnuFilterBy.Index = 5;
            this.mnuFilterBy.Text = "Filter By Selection";
            this.mnuFilterBy.Click += new System.EventHandler(this.mnuFilterBy_Click);
            this.mnuFilterBy.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuFilterExcluding
            //
            this.mnuFilterExcluding.Index = 6;
            this.mnuFilterExcluding.Text = "Filter Excluding Selection";
            this.mnuFilterExcluding.Click += new System.EventHandler(this.mnuFilterExcluding_Click);
            this.mnuFilterExcluding.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuFilterFor
            //
            this.mnuFilterFor.Index = 7;
            this.mnuFilterFor.Text = "Filter For:";
            this.mnuFilterFor.Clicked += new MenuItemTextBoxHandler(this.mnuFilterFor_Clicked);
            this.mnuFilterFor.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuRemoveFilterSort
            //
            this.mnuRemoveFilterSort.Index = 8;
            this.mnuRemoveFilterSort.Text = "Remove Filter/Sort";
            this.mnuRemoveFilterSort.Click += new System.EventHandler(this.mnuRemoveFilterSort_Click);
            this.mnuRemoveFilterSort.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSeperator02
            //
            this.mnuSeperator02.Index = 9;
            this.mnuSeperator02.Text = "-";
            this.mnuSeperator02.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSortAsc
            //
            this.mnuSortAsc.Index = 10;
            this.mnuSortAsc.Text = "Sort Ascending";
            this.mnuSortAsc.Click += new System.EventHandler(this.mnuSortAsc_Click);
            this.mnuSortAsc.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSortDsc
            //
            this.mnuSortDsc.Index = 11;
            this.mnuSortDsc.Text = "Sort Descending";
            this.mnuSortDsc.Click += new System.EventHandler(this.mnuSortDsc_Click);
            this.mnuSortDsc.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSeperator03
            //
            this.mnuSeperator03.Index = 12;
            this.mnuSeperator03.Text = "-";
            this.mnuSeperator03.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuCut
            //
            this.mnuCut.Index = 13;
            this.mnuCut.Text = "Cut";
            this.mnuCut.Enabled = false;
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            this.mnuCut.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuCopy
            //
            this.mnuCopy.Index = 14;
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Enabled = false;
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            this.mnuCopy.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuPaste
            //
            this.mnuPaste.Index = 15;
            this.mnuPaste.Text = "Paste";
            this.mnuPaste.Enabled = false;
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            this.mnuPaste.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSeperator04
            //
            this.mnuSeperator04.Index = 16;
            this.mnuSeperator04.Text = "-";
            this.mnuSeperator04.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuHideColumn
            //
            this.mnuHideColumn.Index = 17;
            this.mnuHideColumn.Text = "Hide Column";
            this.mnuHideColumn.Click += new System.EventHandler(this.mnuHideColumn_Click);
            this.mnuHideColumn.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuUnHideColumn
            //
            this.mnuUnHideColumn.Index = 18;
            this.mnuUnHideColumn.Text = "UnHide Columns";
            this.mnuUnHideColumn.Click += new System.EventHandler(this.mnuUnHideColumn_Click);
            this.mnuUnHideColumn.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuSeperator05
            //
            this.mnuSeperator05.Index = 19;
            this.mnuSeperator05.Text = "-";
            this.mnuSeperator05.MergeOrder = defaultMergeOrder;
            //
            // Initialize the mnuTest
            //
            this.mnuTest.Index = 20;
            this.mnuTest.Text = "Test rrDataGridMenu";
            this.mnuTest.Enabled = false;
            this.mnuTest.MergeOrder = defaultMergeOrder;

            InitializeMenu();

            // Add all the MenuItems to the ContextMenu
            this.MenuItems.Add(this.mnuOpen);
            this.MenuItems.Add(this.mnuSeperator01);
            this.MenuItems.Add(this.mnuFilterBy);
            this.MenuItems.Add(this.mnuFilterExcluding);
            this.MenuItems.Add(this.mnuFilterFor);
            this.MenuItems.Add(this.mnuRemoveFilterSort);
            this.MenuItems.Add(this.mnuSeperator02);
            this.MenuItems.Add(this.mnuSortAsc);
            this.MenuItems.Add(this.mnuSortDsc);
            this.MenuItems.Add(this.mnuSeperator03);
            this.MenuItems.Add(this.mnuCut);
            this.MenuItems.Add(this.mnuCopy);
            this.MenuItems.Add(this.mnuPaste);
            this.MenuItems.Add(this.mnuSeperator04);
            this.MenuItems.Add(this.mnuHideColumn);
            this.MenuItems.Add(this.mnuUnHideColumn);
            this.MenuItems.Add(this.mnuSeperator05);
            this.MenuItems.Add(this.mnuTest);
		}
        #endregion
        
        /// <summary>
        /// Sets visibility from the two permissions. Filter For is always hidden, while cut, copy,
        /// paste and the column items are left to GetCurrentColumn and SetMenuOverRow.
        /// </summary>
        private void InitializeMenu()
        {
            this.mnuOpen.Visible = AllowOpenRow;
            this.mnuSeperator01.Visible = AllowOpenRow;

            this.mnuFilterBy.Visible = AllowFilterSort;
            this.mnuFilterExcluding.Visible = AllowFilterSort;
            this.mnuFilterFor.Visible = false;
            this.mnuRemoveFilterSort.Visible = AllowFilterSort;
            this.mnuSeperator02.Visible = AllowFilterSort;
            this.mnuSortAsc.Visible = AllowFilterSort;
            this.mnuSortDsc.Visible = AllowFilterSort;
            this.mnuSeperator03.Visible = AllowFilterSort;
        }


        private string GetCurrentColumnName()
        {
            if (this.currentColumn != null)
            {
                return this.currentColumn.MappingName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the current cell by its grid column number and returns null for a database null,
        /// so callers can tell a null from an empty string.
        /// </summary>
        private string GetCurrentCellValue()
        {
            int iCol = dgResults.CurrentCell.ColumnNumber;
            int iRow = dgResults.CurrentCell.RowNumber;
            object o = dvResults[iRow][iCol];
            if (o == System.DBNull.Value)
                return null;

            return o.ToString();
        }

        /// <summary>
        /// Reads the named column of the view row that the grid reports as current; a database null
        /// becomes null.
        /// </summary>
        private string GetCurrentCellValue(string name)
        {
            int iRow = dgResults.CurrentRow;
            object o = dvResults[iRow][name];
            if (o == System.DBNull.Value)
                return null;

            return o.ToString();
        }

        private void mnuFilterBy_Click(object sender, System.EventArgs e)
        {
            string filter = string.Empty;
            string col = string.Empty;
            string val = string.Empty;

            col = GetCurrentColumnName();
            if (col == string.Empty)
                return; // no columns therefore nothing to do!

            val = GetCurrentCellValue(col);
            // Null cells cannot be compared with =, so the column is wrapped in Isnull with a
            // replacement chosen by type. A date column named due gives Isnull(due, '1970-01-01')
            // = '1970-01-01', a numeric column uses '-1', and any other column uses the text Null
            // Column.
            if (val == null)
            {
                // filter for a null value
                if (currentRRColumn != null)
                {
                    // That means most likely we are using rrDataGridColumns, so test the type.
                    if (currentRRColumn.IsDateTimeColumn)
                        filter = "Isnull(" + col + ", '1970-01-01') = '1970-01-01'";
                    else if (currentRRColumn.IsNumericColumn)
                        filter = "Isnull(" + col + ", '-1') = '-1'";
                }

                if(filter == string.Empty)
                    filter = "Isnull(" + col + ", 'Null Column') = 'Null Column'";
            }
            else
            {
                val = SqlFunc.Escape(val);
                // For column city holding Paris this yields city = 'Paris', which AddFilter ANDs
                // onto any filter already on the view.
                filter = col + " = '" + val + "'";
            }

            dvResults.AddFilter(filter);
        }
        
        private void mnuFilterExcluding_Click(object sender, System.EventArgs e)
        {
            string filter = string.Empty;
            string col = string.Empty;
            string val = string.Empty;

            col = GetCurrentColumnName();
            if (col == string.Empty)
                return; // no columns therefore nothing to do!

            val = GetCurrentCellValue(col);
            // Works like Filter By but with <>: for a null cell the Isnull comparison keeps the
            // rows that are not null, and otherwise it keeps the rows whose value differs from the
            // selected one.
            if (val == null)
            {
                // filter for a null value
                if (currentRRColumn != null)
                {
                    // That means most likely we are using rrDataGridColumns, so test the type.
                    if (currentRRColumn.IsDateTimeColumn)
                        filter = "Isnull(" + col + ", '1970-01-01') <> '1970-01-01'";
                    else if (currentRRColumn.IsNumericColumn)
                        filter = "Isnull(" + col + ", '-1') <> '-1'";
                }

                if(filter == string.Empty)
                    filter = "Isnull(" + col + ", 'Null Column') <> 'Null Column'";
            }
            else
            {
                val = SqlFunc.Escape(val);
                filter = col + " <> '" + val + "'";
            }

            dvResults.AddFilter(filter);
        }

        private void mnuFilterFor_Clicked(System.Object sender, System.EventArgs e, string text)
        {
        }

        /// <summary>
        /// Clears both, and each raises its own cleared event on the view.
        /// </summary>
        private void mnuRemoveFilterSort_Click(object sender, System.EventArgs e)
        {
            dvResults.ClearFilter();
            dvResults.ClearSort();
        }

        private void mnuSortAsc_Click(object sender, System.EventArgs e)
        {
            string col = GetCurrentColumnName();
            // Uses the multi-column form, so the column becomes the last sort key after the
            // current ones.
            dvResults.AddSort(col, true);
        }

        private void mnuSortDsc_Click(object sender, System.EventArgs e)
        {
            string col = GetCurrentColumnName();
            dvResults.AddSort(col, false);
        }

        /// <summary>
        /// Acts only when the hit-test kind changes. Over a cell it restores the open, filter and
        /// sort items as the permissions allow, along with the clipboard and hide items. Over
        /// anything else it hides them and keeps Hide Column only for a column header. Remove
        /// Filter/Sort, UnHide Columns and the last separator are not touched in either branch, and
        /// clipboard visibility is set again by GetCurrentColumn on each popup.
        /// </summary>
        public void SetMenuOverRow(System.Windows.Forms.DataGrid.HitTestType hittesttype)
        {
            if (this.HitTestType != hittesttype)
            {
                this.HitTestType = hittesttype;
                if (this.HitTestType == System.Windows.Forms.DataGrid.HitTestType.Cell)
                {
                    this.mnuOpen.Visible = AllowOpenRow;
                    this.mnuSeperator01.Visible = AllowOpenRow;

                    if (AllowFilterSort)
                    {
                        this.mnuFilterBy.Visible = true;
                        this.mnuFilterExcluding.Visible = true;
                        this.mnuSeperator02.Visible = true;
                        this.mnuSortAsc.Visible = true;
                        this.mnuSortDsc.Visible = true;
                        this.mnuSeperator03.Visible = true;
                    }

                    this.mnuCut.Visible = true;
                    this.mnuCopy.Visible = true;
                    this.mnuPaste.Visible = true;
                    this.mnuSeperator04.Visible = true;

                    this.mnuHideColumn.Visible = true;
                    this.mnuTest.Visible = true;
                }
                else
                {
                    this.mnuOpen.Visible = false;
                    this.mnuSeperator01.Visible = false;
                    this.mnuFilterBy.Visible = false;
                    this.mnuFilterExcluding.Visible = false;
                    this.mnuSeperator02.Visible = false;
                    this.mnuSortAsc.Visible = false;
                    this.mnuSortDsc.Visible = false;
                    this.mnuSeperator03.Visible = false;

                    this.mnuCut.Visible = false;
                    this.mnuCopy.Visible = false;
                    this.mnuPaste.Visible = false;
                    this.mnuSeperator04.Visible = false;

                    this.mnuTest.Visible = false;

                    if (this.HitTestType == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
                        this.mnuHideColumn.Visible = true;
                    else
                        this.mnuHideColumn.Visible = false;
                }
            }
        } // public void SetMenuOverRow(System.Windows.Forms.DataGrid.HitTestType hittesttype)

        private void mnuOpen_Click(object sender, System.EventArgs e)
        {
            if (dgResults != null)
            {
                dgResults.PerformRowOpen();
            }
        }

        /// <summary>
        /// Looks up the current cell's column in the first table style only. Cut, copy and paste
        /// are shown only for an rrDataGridColumn whose edit control is set, each enabled as that
        /// control reports; otherwise they and their separator are hidden.
        /// </summary>
        private void GetCurrentColumn()
        {
            if (dgResults != null && dgResults.TableStyles.Count > 0)
            {
                int iColumn = dgResults.CurrentCell.ColumnNumber;
                DataGridColumnStyle column = dgResults.TableStyles[0].GridColumnStyles[iColumn];
                currentColumn = column;
                if (column is rrDataGridColumn)
                {
                    currentRRColumn = (rrDataGridColumn)column;
                }
                else
                {
                    currentRRColumn = null;
                }
            }
            else
            {
                currentColumn = null;
                currentRRColumn = null;
            }

            if (currentRRColumn != null && currentRRColumn.EditCtrlSet)
            {
                this.mnuCut.Visible = true;
                this.mnuCopy.Visible = true;
                this.mnuPaste.Visible = true;
                this.mnuSeperator04.Visible = true;

                this.mnuCut.Enabled = currentRRColumn.rrEditCtrl.EnableCut;
                this.mnuCopy.Enabled = currentRRColumn.rrEditCtrl.EnableCopy;
                this.mnuPaste.Enabled = currentRRColumn.rrEditCtrl.EnablePaste;
            }
            else
            {
                this.mnuCut.Visible = false;
                this.mnuCopy.Visible = false;
                this.mnuPaste.Visible = false;
                this.mnuSeperator04.Visible = false;
            }
        }

        private void mnuCopy_Click(object sender, System.EventArgs e)
        {
            // Clipboard actions are passed to the edit control of the column recorded at popup.
            if (currentRRColumn != null)
            {
                currentRRColumn.rrEditCtrl.Copy();
            }
        }

        private void mnuCut_Click(object sender, System.EventArgs e)
        {
            if (currentRRColumn != null)
            {
                currentRRColumn.rrEditCtrl.Cut();
            }
        }

        private void mnuPaste_Click(object sender, System.EventArgs e)
        {
            if (currentRRColumn != null)
            {
                currentRRColumn.rrEditCtrl.Paste();
            }
        }

        /// <summary>
        /// The current column must be recorded before the base raises Popup, so that visibility and
        /// handlers reflect the cell under the menu.
        /// </summary>
        protected override void OnPopup(System.EventArgs e)
        {
            GetCurrentColumn();
            base.OnPopup (e);
        }

        private void mnuHideColumn_Click(object sender, System.EventArgs e)
        {
            // Uses the grid's last right-click point rather than the current cell, so the column
            // hidden is the one where the menu was opened, on a cell or on its header.
            System.Windows.Forms.DataGrid.HitTestInfo info = dgResults.HitTest(dgResults.LastRightClickPoint);
            if (info.Type == System.Windows.Forms.DataGrid.HitTestType.Cell || info.Type == System.Windows.Forms.DataGrid.HitTestType.ColumnHeader)
            {
                dgResults.HideColumn(info.Column);
            }
        }

        private void mnuUnHideColumn_Click(object sender, System.EventArgs e)
        {
            dgResults.UnHideColumns();
        }
    } // public class rrDataGridMenu : ContextMenu
} // namespace VelvoVex.Controls.DataGridCtrl
