/*
 * Extends the WinForms DataGrid with its own tracked row, a cached row count and row-open events,
 * layered on the grid's own cell navigation. Moving the mouse with no button held makes the row
 * under the pointer the tracked row, and clicks and keys raise RowSelected to open a row and
 * RowChanged when the row moves. SelectNextRecord and SelectPreviousRecord step the tracked row,
 * with a -1 "no row" stop between the two ends, and only work once RedoDataSourceStats or
 * SetNewRowCount has cached a row count. Dragging a column header rebuilds the first table style
 * in the new order. A right-click moves to the clicked cell and shows the rrDataGridMenu, which
 * the column editors share.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Controls.DataGridCtrl
{
	/// <summary>
	/// Summary description for rrDataGrid.
	/// </summary>
    public class rrDataGrid : DataGrid 
	{
		/// <summary>
		/// Set once hovering has moved the tracked row; while it is true, RowBeforeMouseOver keeps
		/// the row held before hovering began instead of being overwritten on each move.
		/// </summary>
		private bool MouseOverSelect = false;
        private int RowBeforeMouseOver;
        /// <summary>
        /// Cached row count, not read live from DataSource; it stays as it is until
        /// RedoDataSourceStats or SetNewRowCount changes it.
        /// </summary>
        private int rowcount = 0;
        /// <summary>
        /// True once a row count has been taken; SelectNextRecord and SelectPreviousRecord do
        /// nothing until then.
        /// </summary>
        private bool DataSourceSet = false;
        private int _MouseRow = -1;
        /// <summary>
        /// Tracked row, kept apart from the base CurrentRowIndex; -1 means no row and is where
        /// stepping stops between the last and the first rows.
        /// </summary>
        private int _CurrentRow = -1;
        private bool _FindMode = false;
        /// <summary>
        /// Set by OnRowSelected so the next OnMouseMove leaves the tracked row alone; every mouse
        /// move clears it again.
        /// </summary>
        private bool GoToMode = false;
        private RowOpenClicks rowopenclick = RowOpenClicks.Double;
        private bool mouserowtracker = false;
        private bool openonreturnkey = false;
        protected rrDataView dvResults;
        protected internal rrDataGridMenu rrdgMenu;
        /// <summary>
        /// True while a button is held over the grid; hover tracking is paused meanwhile.
        /// </summary>
        private bool mousebuttondown = false;
        private bool _MovingColumn = false;
        private int MovingColumnNumber;
        ArrayList MenusToMerge = new ArrayList();
        /// <summary>
        /// Cell before the latest change, used by CheckCurrentColumnNotHidden to tell which way the
        /// user moved.
        /// </summary>
        int lastrow;
        int lastcolumn;
        /// <summary>
        /// Double-click window in milliseconds, read once at construction; CheckForDoubleClick uses
        /// it with dcsHeight and dcsWidth.
        /// </summary>
        int DoubleClickTime = SystemInformation.DoubleClickTime;
        DateTime LastClick = System.DateTime.Now;
        Point LastClickPoint = new Point(0, 0);
        /// <summary>
        /// Largest pixel distance in each direction between the two clicks of a double click.
        /// </summary>
        int dcsHeight = 3;
        int dcsWidth = 3;
        private Point lastrightclickpoint = new Point(0, 0);
        private const int DefaultWidth = 100;

		public rrDataGrid()
		{
            InitializeComponent();
            // Created after InitializeComponent; column editors later attach this same menu
            // through rrdgMenu.
            rrdgMenu = new rrDataGridMenu(this);
		}

        private void AddContextMenu(ContextMenu ctxMenu)
        {
            rrdgMenu.MergeMenu(ctxMenu);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CaptionVisible = false;
            this.PreferredRowHeight = 17;
            this.RowHeadersVisible = false;
            
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        private bool MoveToCell(int row, int col)
        {
            try
            {
                if (CurrentRowIndex != row)
                {
                    CurrentRowIndex = row;                    
                }

                return true;
            }
            catch
            { }

            return false;
        }
		/// <summary>
		/// Implement MouseOver Events 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e) 
		{
            
			// Hover tracking: with no button held and neither GoToMode nor FindMode on, reaching a
			// new row makes it the tracked row without scrolling the grid.
			try
			{
                if (!mousebuttondown && !GoToMode && !FindMode)
				{
                    DataGrid.HitTestInfo myHitTest;					
					myHitTest = this.HitTest(e.X, e.Y);

                    if (myHitTest.Row != MouseRow)
					{
                        if (!MouseOverSelect)
                        {
                            // Only the first hover step records the row from before hovering;
                            // later steps keep it.
                            RowBeforeMouseOver = CurrentRow;
                        }
                        ChangeCurrentRow(myHitTest.Row, false);

                        _MouseRow = myHitTest.Row;

						MouseOverSelect = true;
					}
				}

                // Cleared on every move, so GoToMode blocks tracking for exactly one move after a
                // row is opened.
                GoToMode = false;
			}
			catch (Exception exc)
			{
                rrMessageBox.Show(exc.Message, "datagrid search Error: MouseMove");
			}
			finally
			{
				// Runs in finally so base mouse-move handling still happens when tracking fails.
				base.OnMouseMove(e);
			}
		}

        /// <summary>
        /// This overload also scrolls the base grid to the new row.
        /// </summary>
        private void ChangeCurrentRow(int newrow)
        {
            ChangeCurrentRow(newrow, true);
        }

        /// <summary>
        /// Unselects the old row if it lies within RowCount; if it does not, it clears all
        /// selection when tracking is on and FindMode is off. It then stores the new row. For a row
        /// &gt;= 0 outside FindMode it can set CurrentRowIndex and, with MouseRowTracker on,
        /// highlight the row; if either throws, the tracked row falls back to -1. Passing -1 only
        /// clears the tracked row and leaves the base grid's current cell as it is.
        /// </summary>
        private void ChangeCurrentRow(int newrow, bool ScrollToView)
        {
            try
            {
                if (CurrentRow > -1 && RowCount > CurrentRow)
                {
                    try
                    {                        
                        // A failed unselect is ignored so the change still goes ahead.
                        UnSelect(CurrentRow);
                    }
                    catch
                    {}
                }
                else if (!FindMode && MouseRowTracker)
                {
                    ResetSelection();
                }


                SetCurrentRow = newrow;
                
                if (newrow > -1 && !FindMode)
                {
                    try
                    {
                        if (ScrollToView && CurrentRowIndex != newrow)
                        {
                            CurrentRowIndex = newrow;
                        }
                        
                        if (this.MouseRowTracker)
                        {
                            Select(newrow);
                        }
                    }
                    catch
                    {
                        SetCurrentRow = -1;
                    }
                }

            }
            catch (Exception ex)
            {
                rrMessageBox.Show(ex.Message, "datagrid search Error: ChangeCurrentRow");
            }
        }

        private int SetCurrentRow
        {
            set
            {          
                _CurrentRow = value;
            }
        }

        /// <summary>
        /// Steps forward with a no-row stop: with 3 rows the tracked row goes 0, 1, 2, -1, 0.
        /// FindMode is switched off first, and RowChanged is raised after each step.
        /// </summary>
        public void SelectNextRecord()
        {
            try
            {
                if (DataSourceSet)
                {
                    int rows = RowCount;
                    if (rows > 0)
                    {
                        FindMode = false;

                        if (CurrentRow == (rows - 1))
                        {
                            ChangeCurrentRow(-1);
                        }
                        else
                        {
                            int newrow = CurrentRow + 1;

                            // Fails when the tracked row lies past the cached count, for example
                            // row 4 after SetNewRowCount(2); the tracked row then resets to -1.
                            if (newrow <= (rows - 1))
                            {
                                ChangeCurrentRow(newrow);
                            }
                            else
                            {
                                ChangeCurrentRow(-1);
                                
                            }
                        }

                        OnRowChanged(new EventArgs());
                    }
                }
            }
            catch (Exception exc)
            {
                rrMessageBox.Show(exc.Message, "datagrid search Error: SelectNext Record");
            }

        }

        /// <summary>
        /// Steps backward the same way: with 3 rows the tracked row goes -1, 2, 1, 0, -1.
        /// </summary>
        public void SelectPreviousRecord()
        {
            try
            {
                if (DataSourceSet)
                {
                    int rows = RowCount;
                    if (rows > 0)
                    {
                        FindMode = false;

                        if (CurrentRow == -1)
                        {
                            ChangeCurrentRow((rows - 1));
                        }
                        else
                        {
                            ChangeCurrentRow(CurrentRow - 1);
                        }

                        OnRowChanged(new EventArgs());
                    }
                }
            }
            catch (Exception exc)
            {
                rrMessageBox.Show(exc.Message, "datagrid search Error: SelectPreviousItem");
            }
        }


        public int CurrentRow
        {
            get
            {
                return _CurrentRow;
            }
        }

        public int MouseRow
        {
            get
            {
                return _MouseRow;
            }
        }

        /// <summary>
        /// While true, ChangeCurrentRow records the row but neither scrolls to it nor highlights
        /// it, and hovering does nothing; next and previous stepping turn it off.
        /// </summary>
        [DefaultValue(false)]
        public bool FindMode
        {
            get
            {
                return _FindMode;
            }
            set
            {
                _FindMode = value;
            }
        }


        [DefaultValue(RowOpenClicks.Double)]
        public RowOpenClicks RowOpenClick
        {
            get
            {
                return rowopenclick;
            }
            set
            {                
                rowopenclick = value;
            }
        }

        /// <summary>
        /// The setter changes the parent's cursor only when the value actually changes, so a Parent
        /// must exist whenever it flips.
        /// </summary>
        private bool MovingColumn
        {
            get
            {
                return _MovingColumn;
            }
            set
            {
                if (_MovingColumn != value)
                {
                    _MovingColumn = value;
                    if (_MovingColumn)
                    {
                        this.Parent.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        this.Parent.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Read by rrDataGridColumn so an editor does not pull focus to the grid during a drag.
        /// </summary>
        public bool ColumnsMoving
        {
            get
            {
                return MovingColumn;
            }
        }

        /// <summary>
        /// A left press on a column header starts a column drag and remembers that column's index;
        /// OnMouseUp finishes the drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {

            mousebuttondown = true;


            if (e.Button == MouseButtons.Left)
            {
                Point Location = new Point(e.X, e.Y);
                DataGrid.HitTestInfo hittest = this.HitTest(Location);

                if (hittest.Type == HitTestType.ColumnHeader)
                {
                    this.MovingColumn = true;
                    this.MovingColumnNumber = hittest.Column;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool callbase = true;
            this.mousebuttondown = false;

            Point Location = new Point(e.X, e.Y);

            switch (e.Button)
            {
                case MouseButtons.Left:
                    // The time and place of the last left release feed CheckForDoubleClick and the
                    // hit test in OnDoubleClick.
                    LastClick = System.DateTime.Now;
                    LastClickPoint = Location;
                    DataGrid.HitTestInfo hittest = this.HitTest(Location);

                    if (MovingColumn)
                    {
                        int NewPosition;
                        // A release outside every grid area gives 1000, which MoveColum clamps to
                        // the last column index.
                        if (hittest.Type == HitTestType.None)
                            NewPosition = 1000;
                        else
                            NewPosition = hittest.Column;

                        // Once the move succeeds, the table style has been replaced, so the base
                        // handler is skipped.
                        if (MoveColum(MovingColumnNumber, NewPosition))
                            callbase = false;
                    }
                    else if (this.RowOpenClick == RowOpenClicks.Single)
                    {
                        // In single-click open mode, a left release on a cell opens the row.
                        if (hittest.Type == HitTestType.Cell)
                        {
                            OnRowSelected(new System.EventArgs());
                        }
                    }
                    break;

                case MouseButtons.Right:

                    this.lastrightclickpoint = Location;

                    // The current cell moves to the clicked cell first, so the menu acts on that
                    // row.
                    this.GoToCell(Location);
                    this.ShowContextMenu(Location);

                    break;
            }
            // Any release ends a drag, including right-button releases.
            this.MovingColumn = false;

            if (callbase)
                base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // A button released outside the grid never reaches OnMouseUp, so entering the grid
            // clears the flag and lets hover tracking resume.
            mousebuttondown = false;
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Picks how to count rows by the exact runtime type name of DataSource, so a subclass that
        /// is not listed falls to the default and counts as no source. Table types are counted
        /// through setinfoDataTable and view types through setinfoDataView, and each of these
        /// resets the tracked row to -1. A null DataSource returns false and leaves the old count
        /// and DataSourceSet unchanged.
        /// </summary>
        private bool GetDataSourceInfo()
        {
            if (this.DataSource != null)
            {
                string DataSourceType = this.DataSource.GetType().FullName;

                switch (DataSourceType)
                {
                    case "System.Data.DataTable":
                        return setinfoDataTable();

                    case "System.Data.DataView":
                        return setinfoDataView();

                    case "VelvoVex.Data.clsRRTable":
                        return setinfoDataTable();

                    case "VelvoVex.Data.Report.ReportTable":
                        return setinfoDataTable();

                    case "VelvoVex.Controls.DataGridCtrl.rrDataView":
                        return setinfoDataView();

                    case "VelvoVex.Controls.Forms.Search.rrSearchTable":
                        return setinfoDataTable();

                    case "VelvoVex.Diary.clsDiaryTable":
                        return setinfoDataTable();

                    default:
                        rowcount = 0;
                        ChangeCurrentRow(-1);
                        this.DataSourceSet = false;
                        return false ;                        
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The cast is inside the try, so a listed type that is not a DataTable returns false and
        /// keeps the previous count.
        /// </summary>
        private bool setinfoDataTable()
        {
            try
            {
                System.Data.DataTable dt = (System.Data.DataTable)this.DataSource;
                rowcount = dt.Rows.Count;
                ChangeCurrentRow(-1);
                this.DataSourceSet = true;
                return true;
            }
            catch
            {
            }

            return false;
        }

        private bool setinfoDataView()
        {
            try
            {
                System.Data.DataView dv = (System.Data.DataView)this.DataSource;
                // DataView.Count counts only the rows the view's filter lets through.
                rowcount = dv.Count;
                ChangeCurrentRow(-1);
                this.DataSourceSet = true;

                return true;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Call this after DataSource or its rows change; RowCount and next/previous stepping rely
        /// on the cached count.
        /// </summary>
        public bool RedoDataSourceStats()
        {
            return GetDataSourceInfo();
        }

        public void UnSelectRows()
        {
            this.ResetSelection();
        }

		/// <summary>
		/// Shift+Tab, Tab and the Apps key are consumed here and never reach the base grid.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            // Matches Shift+Tab through the text form of the combined Keys flags.
            if (keyData.ToString() == "Tab, Shift")
            {
                return true;
            }

			switch (keyData)
			{
				case Keys.Apps:
					return true;


                // Return is always consumed but opens the row only when OpenOnReturnKey is on; F4
                // always opens the row.
                case Keys.Return:
					if (this.OpenOnReturnKey)
					{
						OnRowSelected(new System.EventArgs());
					}
					return true;
				case Keys.F4:
					OnRowSelected(new System.EventArgs());
					return true;
                case Keys.Tab:
                    return true;
				default:
					return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		[DefaultValue(false)]
		public bool MouseRowTracker
		{
			get
			{
				return mouserowtracker;
			}
			set
			{
				mouserowtracker = value;
			}
		}

		[DefaultValue(false)]
		public bool OpenOnReturnKey
		{
			get
			{
				return openonreturnkey;
			}
			set
			{
				openonreturnkey = value;
			}
		}

        public event rrDataGridEventHandler RowSelected;
        public event System.EventHandler RowChanged;

        /// <summary>
        /// Raises RowSelected with the base grid's CurrentRowIndex, not the tracked row, and only
        /// when a handler is attached and a cell is current.
        /// </summary>
        protected virtual void OnRowSelected(EventArgs e)
        {
			if (RowSelected != null && CurrentRowIndex >= 0)
            {
                this.GoToMode = true;

				RowSelected(this, e, this.CurrentRowIndex);

                // Cleared after the handler, so hover tracking does not stay paused if this grid
                // never sees the button release.
                mousebuttondown = false;
            }
        }

        protected virtual void OnRowChanged(EventArgs e)
        {
            if (RowChanged != null)
			{
				RowChanged(this, e);
			}
        }

        /// <summary>
        /// The cached count, not the live row count of DataSource.
        /// </summary>
        public int RowCount
		{
            get
            {
                return rowcount;
            }
		}

        /// <summary>
        /// Replaces the cached count without looking at DataSource and enables next/previous
        /// stepping; the tracked row is left as it is.
        /// </summary>
        public void SetNewRowCount(int Rows)
        {
            this.rowcount = Rows;
            DataSourceSet = true;
            OnRowCountChanged(new System.EventArgs());
        }

        public event System.EventHandler RowCountChanged;

        protected void OnRowCountChanged(EventArgs e)
        {
            if (RowCountChanged != null)
            {
                RowCountChanged(this, e);
            }
        }

        public void GoToRow(int row)
        {
            ChangeCurrentRow(row);
        }

        /// <summary>
        /// RowChanged fires only when the new cell's row differs from the previous one. Moving away
        /// from a hidden column sets CurrentCell, which runs this handler again, so a run of hidden
        /// columns is crossed one step per nested call before lastrow and lastcolumn settle.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (base.CurrentCell.RowNumber != this.lastrow)
            {                
                this.OnRowChanged(new EventArgs());
            }

            this.CheckCurrentColumnNotHidden();

            lastrow = base.CurrentCell.RowNumber;
            lastcolumn = base.CurrentCell.ColumnNumber;
        }

        /// <summary>
        /// A zero-width column in the first table style counts as hidden, as Hide and FormatColumn
        /// leave it. A move to the right on the same or a later row steps one column right,
        /// wrapping to column 0 of the next row; any other move steps left, wrapping to the last
        /// column of the previous row. At either end of the grid it goes back to the previous cell.
        /// With 5 columns, moving from column 1 onto hidden column 2 gives column 3. Returns true
        /// when it moved the cell.
        /// </summary>
        private bool CheckCurrentColumnNotHidden()
        {
            if (this.TableStyles.Count > 0)
            {

                int row = this.CurrentCell.RowNumber;
                int col = this.CurrentCell.ColumnNumber;
                int tablewidth = this.TableStyles[0].GridColumnStyles.Count;

                if (this.TableStyles[0].GridColumnStyles[col].Width == 0)
                {

                    // Moving right or down

                    if (row >= lastrow && col > lastcolumn && lastcolumn >= 0)
                    {
                        if (tablewidth - 1 > col)
                        {
                            this.CurrentCell = new DataGridCell(row, col + 1);
                        }
                        else if (this.RowCount - 1 > row)
                        {
                            this.CurrentCell = new DataGridCell(row + 1, 0);
                        }
                        else
                        {
                            this.CurrentCell = new DataGridCell(lastrow, lastcolumn);
                        }
                    }
                    else if (col > 0)
                    {
                        this.CurrentCell = new DataGridCell(row, col - 1);
                    }
                    else if (row > 0)
                    {
                        this.CurrentCell = new DataGridCell(row - 1, tablewidth- 1);
                    }
                    else
                    {
                        this.CurrentCell = new DataGridCell(lastrow, lastcolumn);
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the current row the way a click or key would, under the same conditions as
        /// OnRowSelected.
        /// </summary>
        public void PerformRowOpen()
        {
            OnRowSelected(new System.EventArgs());
        }

        /// <summary>
        /// The grid, dvResults and the menu all get the same view; the cached row count is not
        /// refreshed here.
        /// </summary>
        public virtual void SetDataView(rrDataView dv)
        {
            this.DataSource = dv;
            dvResults = dv;

            this.rrdgMenu.SetDataView(dvResults);
        }

        /// <summary>
        /// Menus are kept in MenusToMerge as well as merged into the grid menu.
        /// </summary>
        public void AddToContextMenu(ContextMenu menu)
        {
            MenusToMerge.Add(menu);
            this.rrdgMenu.MergeMenu(menu);
        }

        /// <summary>
        /// The menu is told which kind of grid area was clicked before it is shown at that point.
        /// </summary>
        private void ShowContextMenu(Point Location)
        {
            DataGrid.HitTestInfo myHitInfo;
            myHitInfo = this.HitTest(Location);

            this.rrdgMenu.SetMenuOverRow(myHitInfo.Type);
            this.rrdgMenu.Show(this, Location);
        }

        /// <summary>
        /// Only a hit on a data cell moves the current cell; headers and empty space are ignored.
        /// </summary>
        public void GoToCell(Point Location)
        {
            DataGrid.HitTestInfo myHitInfo;
            myHitInfo = this.HitTest(Location);

            if (myHitInfo.Type == HitTestType.Cell)
            {

                    CurrentCell = new DataGridCell(myHitInfo.Row, myHitInfo.Column);

            }

        }

        /// <summary>
        /// Spots double clicks by timing on the column editor, because the editor, not the grid,
        /// gets those clicks. Two clicks within DoubleClickTime and at most 3 pixels apart each way
        /// count as one: clicks at (10,10) and then (12,13) differ by 2 and 3, so OnDoubleClick
        /// fires. Each call then becomes the new last click.
        /// </summary>
        private void CheckForDoubleClick(MouseEventArgs e)
        {
            DateTime Now = System.DateTime.Now;
            TimeSpan Elapsed = Now.Subtract(LastClick);

            Point myPoint = new Point(e.X, e.Y);

            if (Elapsed.TotalMilliseconds <= DoubleClickTime)
            {
                int x = LastClickPoint.Y - myPoint.Y;
                int y = LastClickPoint.X - myPoint.X;

                if (x < 0)
                    x = 0 - x;

                if (y < 0)
                    y = 0 - y;

                if (x <= dcsHeight && y <= dcsWidth)
                {
                    // Set before OnDoubleClick so its hit test uses this click's position.
                    LastClickPoint = myPoint;
                    OnDoubleClick(new System.EventArgs());
                }
            }
            LastClick = System.DateTime.Now;
            LastClickPoint = myPoint;
        }

        /// <summary>
        /// Opens the row only in double-click mode and only when the last recorded click was on a
        /// cell.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (this.RowOpenClick == RowOpenClicks.Double)
            {
                if (this.HitTest(LastClickPoint).Type == HitTestType.Cell)
                {
                    OnRowSelected(new System.EventArgs());
                }
            }

            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Gets an editor's mouse press in screen coordinates and converts it to this grid's client
        /// coordinates; only left presses are checked for double clicks.
        /// </summary>
        internal void rrColumnControlClicked(System.Windows.Forms.MouseEventArgs e)
        {
            Point myPoint = this.PointToClient(new Point(e.X, e.Y));
            MouseEventArgs mEArg = new MouseEventArgs(e.Button, e.Clicks, myPoint.X, myPoint.Y, e.Delta);
            if (e.Button == MouseButtons.Left)
            {
                this.CheckForDoubleClick(mEArg);
            }
        }

        public Point LastRightClickPoint
        {
            get
            {
                return this.lastrightclickpoint;
            }
        }

        /// <summary>
        /// Hides a column by its index in the first table style; styles that are not
        /// rrDataGridColumn stay as they are. Any failure is rethrown wrapped, and the cursor is
        /// restored either way.
        /// </summary>
        public void HideColumn(int column)
        {
            try
            {
                CommonFunctions.SetCursorToWait();

                if (this.TableStyles[0] == null)
                {
                    return;
                }

                if (this.TableStyles[0].GridColumnStyles[column] is rrDataGridColumn)
                {
                    ((rrDataGridColumn)this.TableStyles[0].GridColumnStyles[column]).Hide = true;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error Hiding rrDatagrid Columns", e);
            }
            finally
            {
                CommonFunctions.SetCursorToDefault();
            }
        }

        /// <summary>
        /// Restores every rrDataGridColumn in the first table style to the width and header it had
        /// before Hide.
        /// </summary>
        public void UnHideColumns()
        {
            try
            {
                CommonFunctions.SetCursorToWait();

                foreach (DataGridColumnStyle gridcolumnstyle in this.TableStyles[0].GridColumnStyles)
                {
                    if (gridcolumnstyle is rrDataGridColumn)
                    {
                        ((rrDataGridColumn)gridcolumnstyle).Hide = false;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error UnHiding rrDatagrid Columns", e);
            }
            finally
            {
                CommonFunctions.SetCursorToDefault();
            }
        }

        /// <summary>
        /// Rebuilds the first table style with the moved column inserted just before the style that
        /// sat at NewPosition. With columns 0 to 4, moving 3 to 1 gives 0,3,1,2,4, moving 1 to 3
        /// gives 0,2,1,3,4, and moving 1 to 1000 clamps to 4 and gives 0,2,3,1,4. Only MappingName
        /// and RowHeadersVisible are copied into the new style. Equal positions, a missing column
        /// or any exception are logged and return false.
        /// </summary>
        public bool MoveColum(int ColumnNumber, int NewPosition)
        {
            if (ColumnNumber == NewPosition)
            {
                ClientSettings.Log.LogEvent("Move Column Error:", "New position matches current position!");
                return false;
            }

            try
            {
                DataGridTableStyle OriginalTableStyle = this.TableStyles[0];

                if (ColumnNumber > OriginalTableStyle.GridColumnStyles.Count - 1)
                {
                    ClientSettings.Log.LogEvent("Move Column Error:", "Selected column does not exist");
                    return false;
                }             
                else if (NewPosition == ColumnNumber + 1)
                    // Won't move down a single column, won't work, so move down two columns
                    // If user requests to.
                    NewPosition = NewPosition + 1;

                if (NewPosition > OriginalTableStyle.GridColumnStyles.Count - 1)
                    NewPosition = OriginalTableStyle.GridColumnStyles.Count - 1;

                ClientSettings.Log.LogEvent("Move Column :", "Column " + ColumnNumber.ToString() + ", To " + NewPosition.ToString());

                DataGridTableStyle NewTableStyle = new DataGridTableStyle();
                NewTableStyle.MappingName = OriginalTableStyle.MappingName;
                NewTableStyle.RowHeadersVisible = OriginalTableStyle.RowHeadersVisible;

                int counter = 0;
                foreach (DataGridColumnStyle col in OriginalTableStyle.GridColumnStyles)
                {
                    if (counter != ColumnNumber)
                    {
                        if (counter == NewPosition)
                        {
                            NewTableStyle.GridColumnStyles.Add(OriginalTableStyle.GridColumnStyles[ColumnNumber]);
                        }
                        NewTableStyle.GridColumnStyles.Add(col);
                    }
                    counter = counter + 1;
                }
                // The old style is dropped and the rebuilt one added, so the grid shows the new
                // order.
                TableStyles.Clear();
                TableStyles.Add(NewTableStyle);
                return true;
            }
            catch (Exception e)
            {
                ClientSettings.Log.LogEvent("move Column ERROR!", e.Message);
                return false;
            }
        }

        /// <summary>
        /// True whenever a RowSelected handler is attached.
        /// </summary>
        public bool ShowOpenRow
        {
            get
            {
                if (this.RowSelected != null)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
