/*
 * Specializes rrDataTable for two kinds of child table on a form. rrDataTableLink handles a
 * one-row link table. It remembers the row's own key values after a select and reuses a single
 * lock code. On update it deletes the row when every non-shared control is cleared, rewrites it as
 * a delete plus an insert when a key value changed, or otherwise falls back to a plain update.
 * rrDataTableList drives a grid of rows with New, Undo and Remove buttons and a tab page. It saves
 * only after EnsureSavedToDB on the table at tableIndex.L0 succeeds, and it enables each button
 * from DAT through DATchanged.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using VelvoVex.SQL.Data;
using VelvoVex.Controls.DataGridCtrl;

namespace VelvoVex.Data
{
	#region  rrDataTableLink Class

	public class rrDataTableLink : rrDataTable
	{
		/// <summary>
		/// Name and value of one non-shared key column, as read after the last select.
		/// </summary>
		internal struct LinkPKValue
		{
			internal string Name;
			internal object Value;
		}

		private ArrayList LinkPKvalues;
		/// <summary>
		/// Empty until the first GetLockCode call; from then on every row gets this same code.
		/// </summary>
		private string LinkTable_LockCode = string.Empty;

		public rrDataTableLink(RRTableDetails TD, rrDataManager rrdatamgr, rrPrimaryKeyCollection rrPKcollection, rrDbFilterCollection rrDbFCollection, DataAccessType tableDAT)
			: base(TD, rrdatamgr, rrPKcollection, rrDbFCollection, tableDAT)
		{
		}
		public rrDataTableLink(RRTableDetails TD, rrDataManager rrdatamgr, rrPrimaryKeyCollection rrPKcollection, rrDbFilterCollection rrDbFCollection, DataAccessType tableDAT, rrDataGrid frm_DataGrid)
			: base(TD, rrdatamgr, rrPKcollection, rrDbFCollection, tableDAT, frm_DataGrid)
		{
		}

		/// <summary>
		/// Flags each column as belonging to a link table before the base class adds it.
		/// </summary>
		protected override void AddColumnToRRTable(clsRRColumn rrC)
		{
			rrC.Is_rrDataTableLink = true;
			base.AddColumnToRRTable(rrC);
		}

		public override bool SelectData()
		{
			bool result;

			result = base.SelectData();

			// Key values are taken from row 0 only; if the select returns no rows, LinkPKvalues
			// keeps its earlier contents.
			if (Rows.Count > 0)
			{ // just one row for link table
				Link_StorePKValues();
			}

			return result;
        }

		# region Link Lock/unlock override

		protected override string GetLockCode(DataRow row)
		{
			// if locked return LockingCode
			//else set lock + return LockingCode

			// Check if already locked

			if (LinkTable_LockCode == string.Empty)
			{
				// Only the first call takes a lock through the base class; later calls ignore
				// their row argument.
				LinkTable_LockCode = base.GetLockCode(row);
			}
			return LinkTable_LockCode;
		}

		# endregion
               

        /// <summary>
        /// Returns true only in Editing mode with bound controls, and only when every column whose
        /// control is not shared holds an empty value; DBNull also counts as empty because its
        /// ToString is empty.
        /// </summary>
        private bool Link_TestIfSetToNull()
		{
			// if previously existed (ie is in edit mode)
			// and now, all values are set to null, then return true
			// othewise return false

			if (DAT != DataAccessType.Editing) return false;
			if (!frmControlsBound) return false;

			foreach (clsRRColumn c in this.Columns)
			{
				if (!c.frmCtrl_shared)
				{
					if (c.frmCtrlValue().ToString() != string.Empty && c.frmCtrlValue() != DBNull.Value)
					{
						return false;
					}
				}		
			}

			return true;
		}

		private void Link_StorePKValues()
		{
			// as this is a single record table link
			LinkPKvalues = new ArrayList();
			foreach (clsRRColumn c in this.Columns)
			{
				// Shared key columns are skipped, so only this table's own keys are recorded for
				// Link_HasPKChanged.
				if (c.PK && !c.frmCtrl_shared)
				{
					LinkPKValue pk;
					pk.Name = c.DbName;
					pk.Value = Rows[0][c.DbName];
					LinkPKvalues.Add(pk);
				}
			}
		}

		private bool Link_HasPKChanged()
		{
			foreach (LinkPKValue pk in LinkPKvalues)
			{
				object newvalue = Rows[0][pk.Name];

				// The values are compared as strings, so an int 5 and a string "5" count as equal.
				if (pk.Value.ToString() != newvalue.ToString())
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Builds its WHERE clause from the shared key columns only, using each column's
		/// SqlValue(), so it removes every row that matches those values. The before- and
		/// after-record-changed events wrap the delete.
		/// </summary>
		private bool Link_DeleteRecord()
		{
			OnDbBeforeRecordChanged(new EventArgs());

			bool result;

			string sql;
			bool firstWhere = false;
			sql = "DELETE FROM " + this.DbTableName + " WHERE ";
			foreach (clsRRColumn c in this.Columns)
			{
				if (c.PK && c.frmCtrl_shared)
				{
					if (firstWhere)
					{
						sql = sql + "AND ";
					}
					sql = sql + c.DbName + " = " + c.SqlValue() + " ";
					firstWhere = true;
				}
			}

			// Runs on the data manager's transaction connection.
			result = rrDataMgr.SqlTrans.ExecuteNoReturn(sql);

			OnDbRecordChanged(new EventArgs());
						
			return result;
		}

		public override bool WriteUpdateToDb()
		{
			// Only row 0 is examined; if it is not Modified, there is nothing to write and the
			// method returns true.
			if (Rows[0].RowState == DataRowState.Modified)
			{
                if (Link_TestIfSetToNull())
				{
					return Link_DeleteRecord();
				}

                if (Link_HasPKChanged())
				{
					// must delete/insert row as pk changed.

					Link_DeleteRecord();

					// insert new record to database 
					DataRow newRow = NewRow();

					// Copies every column value, new key values included, into a fresh row before
					// the old row is deleted.
					foreach (DataColumn dc in Columns)
					{
						newRow[dc.ColumnName] = Rows[0][dc.ColumnName];
					}

					// removes the current pending row
					Rows[0].Delete();
					Rows.Add(newRow);

					// WriteNewToDb inserts the copied row, and its result is the result of the
					// whole update.
					return WriteNewToDb();

				}
				else		
				{
					// in this case this is just a simple update...
					return base.WriteUpdateToDb();
				}
			}

			return true;
		}

	}

#endregion 


	 #region rrDataTableList Class

	/// <summary>
	/// Each Set* method wires its control only once and returns false if one is already set; the
	/// button handlers act on the current DAT mode.
	/// </summary>
	public class rrDataTableList : rrDataTable
	{
		# region List Table Variables

		private Button btnListNew;
		private Button btnListUndo;
		private Button btnListRemove;
		private TabPage tabTablePage;
		#endregion

		#region Constructors

		public rrDataTableList(RRTableDetails TD, rrDataManager rrdm, rrPrimaryKeyCollection rrPKcollection, rrDbFilterCollection rrDbFCollection, DataAccessType tableDAT)
			: base(TD, rrdm, rrPKcollection, rrDbFCollection, tableDAT)
		{
		}
		public rrDataTableList(RRTableDetails TD, rrDataManager rrdm, rrPrimaryKeyCollection rrPKcollection, rrDbFilterCollection rrDbFCollection, DataAccessType tableDAT, rrDataGrid frm_DataGrid)
			: base(TD, rrdm, rrPKcollection, rrDbFCollection, tableDAT, frm_DataGrid)
		{
			// Grid row changes save pending edits; see frmDataGrid_RowChanged.
			frmDataGrid.RowChanged += new EventHandler(frmDataGrid_RowChanged);
		}
		#endregion

		#region SetDataGrid

		public override void SetDatagrid(rrDataGrid frm_DataGrid)
		{
			base.SetDatagrid(frm_DataGrid);

			frmDataGrid.RowChanged += new EventHandler(frmDataGrid_RowChanged);
		}

		#endregion

		#region List Tab Functions

        public bool SetListTabPage(TabPage tabpage)
		{
			if (tabTablePage != null) return false;

			tabTablePage = tabpage;
			// Leaving the tab page triggers the same save as a grid row change.
			tabTablePage.LostFocus += new EventHandler(tabTablePage_LostFocus);

			return true;
		}

		#endregion

        #region ListNewButton Functions

        public bool SetListButton_New(Button btnNew)
		{
			if (btnListNew != null) return false;

			btnListNew = btnNew;
			btnListNew.Click += new EventHandler(btnListNew_Click);

			DATchanged += new EventHandler(clsRRTable_DATchanged_btnListNew);
			// Called once directly so the button's enabled state matches the current DAT before
			// any change event fires.
			clsRRTable_DATchanged_btnListNew(this, new EventArgs());

			return true;
		}
        /// <summary>
        /// The order matters. The L0 table is saved first, then this table. Only if both succeed is
        /// the grid reset and the table switched to Add, with default values and a cleared dirty
        /// flag. If any step fails, the mode is left unchanged.
        /// </summary>
        private bool ListAddNewRecord()
		{
			if (DAT == DataAccessType.Locked) return false;
			if (DAT == DataAccessType.View) return false;

			if (!this.rrDataMgr.Table(tableIndex.L0).EnsureSavedToDB())
			{
				return false;
			}


			if (!this.SaveToDb())
			{
				return false;
			}

			ResetDatagrid();
			ClearTableBind();
			
			SetToDefaultValue();

			DAT = DataAccessType.Add;
			bAddDirtyFlag = false;

			return true;
		}
        private void btnListNew_Click(object sender, EventArgs e)
		{
			ListAddNewRecord();
		}
        private void clsRRTable_DATchanged_btnListNew(object sender, EventArgs e)
		{
			// Relies on the ordering of DataAccessType: any mode below Editing disables New.
			if (DAT < DataAccessType.Editing)
			{
				btnListNew.Enabled = false;
			}
			else
			{
				btnListNew.Enabled = true;
			}
		}

		#endregion

		#region ListUndoButton Functions

        public bool SetListButton_Undo(Button btnUndo)
		{
			if (btnListUndo != null) return false;

			btnListUndo = btnUndo;
			btnListUndo.Click += new EventHandler(btnListUndo_Click);
			DATchanged += new EventHandler(clsRRTable_DATchanged_btnListUndo);
			clsRRTable_DATchanged_btnListUndo(this, new EventArgs());

			return true;
		}
        /// <summary>
        /// In Editing, the rows are reverted and rebound. In Add, undo goes back to editing the
        /// existing rows if there are any; otherwise it resets the blank entry to its defaults.
        /// Other modes do nothing.
        /// </summary>
        private void btnListUndo_Click(object sender, EventArgs e)
		{
			switch (DAT)
			{
				case DataAccessType.Editing:
					foreach (DataRow row in this.Rows)
					{
						row.RejectChanges();// may not be needed as no DB changes are ever made until save
					}

                    ClearTableBind();
					BindTable();
					
					break;
				case DataAccessType.Add:

					if (Rows.Count > 0)
					{
						BindTable();
						DAT = DataAccessType.Editing;
					}
					else
					{
						SetToDefaultValue();
						bAddDirtyFlag = false;
					}

					break;
			}
		}
        private void clsRRTable_DATchanged_btnListUndo(object sender, EventArgs e)
		{
			if (DAT < DataAccessType.Editing)
			{
				btnListUndo.Enabled = false;
			}
			else
			{
				btnListUndo.Enabled = true;
			}
		}

		#endregion

		#region ListRemoveButton Functions

        public bool SetListButton_Remove(Button btnRemove)
		{
			if (btnListRemove != null) return false;

			btnListRemove = btnRemove;
			btnListRemove.Click += new EventHandler(btnListRemove_Click);

			DATchanged += new EventHandler(clsRRTable_DATchanged_btnListRemove);
			clsRRTable_DATchanged_btnListRemove(this, new EventArgs());

			return true;
		}
        /// <summary>
        /// Deletes the grid's current row by all of its key columns, using the grid index as the
        /// index into Rows. Only if the delete succeeds are its lock cleared and the row removed,
        /// and once no rows are left the table switches to Add.
        /// </summary>
        private void btnListRemove_Click(object sender, EventArgs e)
		{
			string sql;
			int i;
			bool add;

			// only allow during edit mode and there has to be at least one record....
			// and there has to be an existing datagrid setup
			if (DAT != DataAccessType.Editing) return;
			if (Rows.Count == 0) return;
			if (frmDataGrid == null) return;
			if (frmDataGrid.CurrentRowIndex < 0) return;

			i = frmDataGrid.CurrentRowIndex;
			add = false;
			sql = "DELETE FROM " + this.DbTableName + " WHERE ";
			foreach (clsRRColumn c in Columns)
			{
				if (c.PK)
				{
					if (add) sql += " AND ";
					sql += c.DbName + " = " + c.SqlValue(Rows[i][c.ColumnName]);
					add = true;
				}
			}

			if (rrDataMgr.SqlTrans.ExecuteNoReturn(sql))
			{
				ClearLocking(Rows[i]);
				Rows.RemoveAt(i);

				if (Rows.Count == 0)
				{
					DAT = DataAccessType.Add;
				}
			}
		}
        private void clsRRTable_DATchanged_btnListRemove(object sender, EventArgs e)
		{
			// Remove is enabled only in Editing, which is stricter than the rule for New and Undo.
			if (DAT == DataAccessType.Editing)
			{
				btnListRemove.Enabled = true;
			}
			else
			{
				btnListRemove.Enabled = false;
			}
		}

		#endregion

        # region  DataGrid RowChanged

        //*** event < DataGrid > 
        private void frmDataGrid_RowChanged(object sender, EventArgs e)
		{
			// In Editing, changes are saved only after the L0 table is saved. In Add, a dirty new
			// row is saved the same way, and the grid is reset if that save fails. A clean new row
			// with existing rows switches back to editing them.
			switch (base.DAT)
			{
				case DataAccessType.Editing:
					if (rrDataMgr.Table(tableIndex.L0).EnsureSavedToDB())
					{
						SaveToDb();
					}
					break;


				case DataAccessType.Add:

					if (bAddDirtyFlag)
					{
						if (rrDataMgr.Table(tableIndex.L0).EnsureSavedToDB())
						{
							if (!SaveToDb())
							{
								ResetDatagrid();
							}
						}
					}
					else
					{
						if (Rows.Count > 0)
						{
							BindTable();
							DAT = DataAccessType.Editing;
						}
					}
					break;
			}
		}

        #endregion

        # region  Tab Page Lost Focus

		private void tabTablePage_LostFocus(object sender, EventArgs e)
		{
			frmDataGrid_RowChanged(this, new EventArgs());
		}

        #endregion

       
    }

	#endregion



}
