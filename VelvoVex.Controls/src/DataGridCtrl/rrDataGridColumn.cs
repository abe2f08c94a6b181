/*
 * A text-box grid column that can host its own rrControl editor, which is moved into the grid and
 * laid over a cell while that cell is edited. Edit loads the cell value into the editor and shows
 * it. Commit hides the editor and writes the value back only for report grids, while Abort puts
 * back the value the editor held before the edit. Mouse presses on the editor go to the owning
 * rrDataGrid for double-click detection, and Paint applies the column's conditional formats. Hide
 * and FormatColumn hide a column by giving it width 0, which rrDataGrid skips during navigation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.Format;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridColumn : DataGridTextBoxColumn
    {
        private bool hide = false;
        /// <summary>
        /// Width and header saved by Hide and restored when Hide is cleared.
        /// </summary>
        int PrevWidth;
        string PrevHeader = string.Empty;
        string rrtablename = string.Empty;
        string rrcolumnname = string.Empty;

        rrDataGrid rrGrid;
        rrControl rrCtrl;
        VelvoVex.SQL.Data.RRColumnDetails rrColDetails;
        /// <summary>
        /// The editor's value from before the current edit, put back by Abort.
        /// </summary>
        private object originalValue;
        /// <summary>
        /// True from Edit until commit, abort or loss of focus; Commit writes nothing while it is
        /// false.
        /// </summary>
        private bool editing;
        private bool specialBinding;
        private bool inreportgrid = false;

        private Format.ConditionalFormatCollection conditionalformats = new Format.ConditionalFormatCollection();

        [DefaultValue(false)]
        public bool Hide
        {
            get
            {
                return hide;
            }
            set
            {
                // Acts only on a real change, so setting Hide twice does not overwrite the saved
                // width with 0.
                if (hide != value)
                {
                    if (value == true)
                    {
                        PrevWidth = this.Width;
                        PrevHeader = this.HeaderText;
                        this.Width = 0;
                        this.HeaderText = string.Empty;
                    }
                    else
                    {
                        this.Width = PrevWidth;
                        this.HeaderText = PrevHeader;
                    }
                    hide = value;
                }
            }
        }

        /// <summary>
        /// Only columns with this set write edited values back to the data in Commit.
        /// </summary>
        public bool InReportGrid
        {
            get
            {
                return inreportgrid;
            }
            set
            {
                inreportgrid = value;
            }
        }

        public rrControl rrEditCtrl
        {
            get
            {
                return rrCtrl;
            }
        }

        public bool EditCtrlSet
        {
            get
            {
                if (rrCtrl != null)
                {
                    return true;
                }
                return false;
            }
        }

        public bool SpecialBinding
        {
            get
            {
                return specialBinding;
            }
            set
            {
                specialBinding = value;
            }
        }

        public string rrTableName
        {
            get
            {
                return rrtablename;
            }
            set
            {
                this.rrtablename = value;
            }
        }

        public string rrColumnName
        {
            get
            {
                return rrcolumnname;
            }
            set
            {
                this.rrcolumnname = value;
            }
        }

        /// <summary>
        /// Edit, UpdateUI and Paint all read cells through this, so an override changes what the
        /// editor and the conditional formats see.
        /// </summary>
        public virtual object GetValue(CurrencyManager cm, int row)
        {
            return base.GetColumnValueAtRow(cm, row);
        }

        public rrDataGridColumn(rrDataGrid grid, RRColumnDetails rrcol)
            : this(grid, rrcol, null, null)
        {
        }

        /// <summary>
        /// With an editor, the control starts read-only and hidden, is formatted from the column
        /// details and connection, and uses the grid's context menu; SetDataGridInColumn adds it to
        /// the grid later.
        /// </summary>
        public rrDataGridColumn(rrDataGrid grid, RRColumnDetails rrcol, SQL.SqlConnection sqlCon, rrControl rrcontrol)
        {
            rrGrid = grid;
            rrColDetails = rrcol;
            rrCtrl = rrcontrol;

            if (rrCtrl != null)
            {
                rrCtrl.ReadOnly = true;
                rrCtrl.FormatControl(rrcol, sqlCon);

                rrCtrl.Visible = false;
                // Presses on the editor go to the grid for double-click detection.
                rrCtrl.MouseDown += new MouseEventHandler(rrCtrl_MouseDown);
                rrCtrl.SetContextMenu(grid.rrdgMenu);
            }

            TextBox.WordWrap = true;
        }

        public ConditionalFormatCollection ConditionalFormats
        {
            get
            {
                return conditionalformats;
            }
        }

        #region abstract methods

        /// <summary>
        /// Puts back the value from before the edit, hides the editor and redraws the column.
        /// </summary>
        protected override void Abort(int row)
        {
            RollBack();
            HideCtrl();
            rrEndEdit();
        }

        /// <summary>
        /// The editor is hidden first, even when nothing gets written. For report grids the
        /// editor's value is written to rows below cm.Count. If writing fails, an error is shown
        /// and false returned, and editing stays open.
        /// </summary>
        protected override bool Commit(CurrencyManager cm, int row)
        {
            HideCtrl();

            if (!editing)
                return true;

            try
            {
                int rowcount = cm.Count;

                if (this.InReportGrid && row < rowcount)
                {
                    object val = rrCtrl.Value;

                    // A value equal to NullText is stored as DBNull instead of as that text.
                    if (this.NullText.Equals(val))
                    {
                        val = System.Convert.DBNull;
                    }

                    this.SetColumnValueAtRow(cm, row, val);
                }
            }
            catch (Exception exc)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(new string[] { exc.Message, "", exc.StackTrace, "", exc.Source}, "Error @ rrDataGirdColumn: " + this.MappingName);
                return false;
            }

            rrEndEdit();
            return true;
        }

        /// <summary>
        /// Loss of focus ends editing without writing or restoring, so a later Commit writes
        /// nothing.
        /// </summary>
        protected override void ConcedeFocus()
        {
            editing = false;
            HideCtrl();
        }

        protected override void Edit(CurrencyManager cm, int row, Rectangle rect, bool readOnly, string text, bool visible)
        {
            if (rrCtrl == null)
                return;

            // Taken before the editor is loaded with this cell, so Abort restores whatever the
            // editor showed before this edit began.
            originalValue = rrCtrl.Value;

            rrCtrl.RightToLeft = this.DataGridTableStyle.DataGrid.RightToLeft;
            rrCtrl.Visible = visible;
            // The editor is one pixel larger on each side than the cell.
            rrCtrl.Bounds = new Rectangle(rect.X - 1, rect.Y - 1, rect.Width + 2, rect.Height + 2);

            // With SpecialBinding the editor keeps its own value instead of loading the cell.
            if (!SpecialBinding)
            {
                rrCtrl.Value = GetValue(cm, row);
            }

            rrCtrl.BringToFront();
            rrCtrl.Focus();
            editing = true;
        }

        protected override int GetPreferredHeight(System.Drawing.Graphics g, object o)
        {
            return 0;
        }

        protected override System.Drawing.Size GetPreferredSize(System.Drawing.Graphics g, object o)
        {
            return new System.Drawing.Size(0, 0);
        }

        /// <summary>
        /// Moves the editor out of any other parent and into this grid's controls so it can sit
        /// over cells; a null grid only detaches it.
        /// </summary>
        protected override void SetDataGridInColumn(DataGrid dg)
        {
            base.SetDataGridInColumn(dg);

            if (rrCtrl == null)
                return;

            if (rrCtrl.Parent != dg && rrCtrl.Parent != null)
            {
                rrCtrl.Parent.Controls.Remove(rrCtrl);
            }

            if (dg != null)
            {
                dg.Controls.Add(rrCtrl);
            }
        }

        /// <summary>
        /// Keeps the editor's value in step with the current cell without showing the editor.
        /// </summary>
        protected override void UpdateUI(CurrencyManager cm, int row, string text)
        {
            if (rrCtrl == null)
                return;

            rrCtrl.Value = GetValue(cm, row);
        }

        #endregion

        #region methods

        public void rrEndEdit()
        {
            editing = false;
            this.Invalidate();
        }

        /// <summary>
        /// If the editor has focus, focus goes back to the grid, except during a column drag.
        /// </summary>
        private void HideCtrl()
        {
            if (rrCtrl == null)
                return;

            if (rrCtrl.Focused && !rrGrid.ColumnsMoving)
                this.DataGridTableStyle.DataGrid.Focus();

            rrCtrl.Visible = false;
        }

        private void RollBack()
        {
            if (rrCtrl == null)
                return;

            rrCtrl.Value = originalValue;
        }

        #endregion

        #region Events

        private void rrCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (rrCtrl == null)
                return;

            // Converted to screen coordinates, which rrDataGrid.rrColumnControlClicked turns into
            // grid coordinates.
            Point myPoint = rrCtrl.PointToScreen(new Point(e.X, e.Y));
            MouseEventArgs mEArg = new MouseEventArgs(e.Button, e.Clicks, myPoint.X, myPoint.Y, e.Delta);
            // The editor's own context menu is removed on every press.
            rrCtrl.ContextMenu = null;

            rrGrid.rrColumnControlClicked(mEArg);
        }
        #endregion

        #region Column Functions

        public bool IsDateTimeColumn
        {
            get
            {
                if (rrColDetails.AppDataType.FullName == "System.DateTime")
                    return true;

                return false;
            }
         }

        public bool IsNumericColumn
        {
            get
            {
                return rrColDetails.IsNumeric;
            }
        }

        #endregion

        #region conditional formatting

        /// <summary>
        /// This function has been overridden in order 
        /// to give a support for conditional formatting
        /// </summary>
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            // get the value at the specified cell
            object objValue = GetValue(source, rowNum);

            // check each condition specified in this column
            foreach (ConditionalFormat cf in ConditionalFormats)
            {
                // Every matching format is applied in order, so the last match sets both colours;
                // when none match, the grid's brushes are used.
                if (cf.ApplyFormat(objValue))
                {
                    foreBrush = new System.Drawing.SolidBrush(cf.ForeColour);
                    backBrush = new System.Drawing.SolidBrush(cf.BackColour);
                }
            }
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }

        #endregion

        #region Adding External Formatting

        /// <summary>
        /// Sets header, mapping and width from the column details. A column marked AlwaysHidden or
        /// with access level "H" gets width 0 and no header, which navigation treats as hidden,
        /// while Hide stays false.
        /// </summary>
        public void FormatColumn(VelvoVex.SQL.Data.RRColumnDetails rrColumnDetails)
        {
            this.HeaderText = rrColumnDetails.Label;
            this.NullText = string.Empty;

            this.MappingName = rrColumnDetails.ColumnName;

            if (rrColumnDetails.AlwaysHidden == false && rrColumnDetails.UserAccessLevel != "H")
            {
                this.Width = rrColumnDetails.ColumnWidth;
            }
            else
            {
                this.HeaderText = string.Empty;
                this.Width = 0;
            }

            // Dates are centred and plain numbers right-aligned; numbers that are keys, foreign
            // keys or lookups keep the default alignment.
            if (rrColumnDetails.AppDataType.FullName == "System.DateTime")
            {
                this.Alignment = HorizontalAlignment.Center;
            }
            else if (rrColumnDetails.IsNumeric &&
                     !rrColumnDetails.PK &&
                     !rrColumnDetails.FK &&
                     !rrColumnDetails.IsLookup)
            {
                this.Alignment = HorizontalAlignment.Right;
            }
        }
        #endregion
    }
}
