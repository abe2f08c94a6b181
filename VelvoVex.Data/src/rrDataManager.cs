/*
 * Groups the rrDataTable objects behind one form and gives them one base connection and one
 * transaction connection. The constructors either open a transaction of their own, accept one
 * passed in by the caller, or run directly on the base connection. SaveToDb first pushes pending
 * form edits into each table and then saves the tables in order, stopping after the first failure.
 * FrmSave commits, clears row locks and may announce a new auto-number, while FrmClose rolls back
 * and clears locks. Reads and access-mode changes are passed on to every table, and Dispose closes
 * the transaction connection only if this manager opened it.
 */
using System;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
    public class rrDataManager : System.Collections.CollectionBase
    {
        private SqlConnection sqlCon;
        private SqlConnection sqlTrans;
        /// <summary>
        /// True only when setupTransSQL(true) created the transaction connection; Dispose closes
        /// the connection only in that case.
        /// </summary>
        private bool ownsTrans;
        public bool DataBaseWrittenTo;
        /// <summary>
        /// Set by Add when the first table added is in WriteDataAppend mode; FrmSave reads it to
        /// decide whether to announce a new auto-number.
        /// </summary>
        public bool StartedAsNew;
        private Form frm;
        private bool IsDisposed;
        public event System.EventHandler FormDataSaved;
        protected void OnFormDataSaved(System.EventArgs e)
        {
            if (FormDataSaved != null)
            {
                FormDataSaved(this, e);
            }
        }
        public SqlConnection SqlCon
        {
            get { return sqlCon; }
        }

        public SqlConnection SqlTrans
        {
            get { return sqlTrans; }
        }

        public Form dmForm
        {
            get { return frm; }
        }

        /// <summary>
        /// The connection, the form and the transaction are set up before the table is created,
        /// because the rrDataTable receives this manager and its columns read SqlCon from it.
        /// </summary>
        public rrDataManager(SqlConnection sqlCon, RRTableDetails TD, Form LinkFrm, DataAccessType tableDAT, rrPrimaryKeyCollection rrPKcollection, rrDbFilterCollection rrDbFCollection)
        {
            this.sqlCon = sqlCon;
            this.frm = LinkFrm;

            setupTransSQL();

            Add(new rrDataTable(TD,this, rrPKcollection, rrDbFCollection, tableDAT));
        }

        public rrDataManager(SqlConnection sqlCon, Form LinkFrm, bool UseTransaction)
        {
            this.sqlCon = sqlCon;
            this.frm = LinkFrm;

            setupTransSQL(UseTransaction);
        }

        public rrDataManager(SqlConnection sqlCon, Form LinkFrm)
        {
            this.sqlCon = sqlCon;
            this.frm = LinkFrm;

            setupTransSQL();
        }

        /// <summary>
        /// The caller's transaction connection is used and ownsTrans stays false, so Dispose leaves
        /// it open. Commit and rollback from FrmSave and FrmClose still act on it.
        /// </summary>
        public rrDataManager(SqlConnection sqlCon, RRTableDetails TD, Form linkFrm, DataAccessType tableDAT, rrPrimaryKeyCollection rrPKcollection, rrDbFilterCollection rrDbFCollection, SqlConnection sqlTrans)
        {
            this.sqlCon = sqlCon;
            this.frm = linkFrm;
            this.sqlTrans = sqlTrans;
            Add(new rrDataTable(TD,this,  rrPKcollection, rrDbFCollection, tableDAT));
        }

        public rrDataManager(SqlConnection sqlCon, Form LinkFrm, SqlConnection sqlTrans)
        {
            this.sqlCon = sqlCon;
            this.frm = LinkFrm;
            this.sqlTrans = sqlTrans;
        }

        private void setupTransSQL()
        {
            setupTransSQL(true);
        }

        /// <summary>
        /// When no transaction is used, sqlTrans is the base connection itself, so no transaction
        /// is begun here, and later Commit and Rollback calls go to the base connection.
        /// </summary>
        private void setupTransSQL(bool UseTransaction)
        {
            if (UseTransaction)
            {
                sqlTrans = new SqlConnection(SqlCon, "rrDataManager");
                sqlTrans.BeginTransaction();
                ownsTrans = true;
            }
            else
            {
                sqlTrans = sqlCon;
            }
        }
        public void Dispose()
        {

            // Repeated calls do nothing after the first one.
            if (!this.IsDisposed)
            {
                // Only the transaction connection this manager opened itself is closed.
                if (ownsTrans)
                {
                    sqlTrans.Close();
                }
                this.IsDisposed = true;
            }
        }

        public bool SaveToDb()
        {
            int writtenTables = 0;
            return this.SaveToDb(out writtenTables);
        }

        /// <summary>
        /// Stops saving after the first table that fails. Every table that was tried and is not
        /// ReadOnly is counted, even one that failed. For example, with three tables where the
        /// first is ReadOnly and saves, and the second is ReadWrite and fails, the count is 1, the
        /// third table is skipped, FormDataSaved still fires, and the method returns false.
        /// </summary>
        public bool SaveToDb(out int WritesUpdates)
        {
            int writtenTables = 0;

            bool ret = true;

            foreach (rrDataTable dtTab in this)
            {
                if (ret == true)
                {
                    if ((frm != null))
                    {
                        // Ends the pending edit on the form's binding so that values typed into
                        // controls reach the table before it is saved.
                        if ((frm.BindingContext.Contains(dtTab)))
                        {
                            frm.BindingContext[dtTab].EndCurrentEdit();
                        }
                    }

                    ret = dtTab.SaveToDb();
                    
                    if(dtTab.DAT != DataAccessType.ReadOnly) //if it's not read only, it must have been written to
                    {
                        writtenTables += 1;
                    }
                }

            }//end foreach
            if (writtenTables > 0)
            {
                OnFormDataSaved(new System.EventArgs());
            }

            WritesUpdates = writtenTables;
            return ret;
        }

        /// <summary>
        /// Passes straight to FrmSave(); the flag is not passed on.
        /// </summary>
        public bool FrmSave(bool SoftWarningOn)
        {
            return this.FrmSave();
        }

        /// <summary>
        /// Commits only after every save succeeded. On failure nothing is rolled back here, and the
        /// transaction stays open for FrmClose. The auto-number message uses table 0 and the
        /// friendly name of its first column.
        /// </summary>
        public virtual bool FrmSave()
        {
            int writtenTables = 0;
            bool ret = this.SaveToDb(out writtenTables);

            if (ret == true)
            {
                SqlTrans.Commit();
                ClearAllLocks();
                if ((writtenTables > 0 && StartedAsNew))
                {
                    if ((Table(0).SinglePkAutoNumber && Table(0).InsertedAutoIncrement != "0"))
                    {
                        VelvoVex.Controls.MessageBox.rrMessageBox.Show("New " + Table(0).FriendlyName + " " + Table(0).GetColumn(Table(0).Columns[0].ColumnName).FriendlyName + " is " + Table(0).InsertedAutoIncrement);
                    }
                }
            }

            return ret;
        }

        public bool FrmClose()
        {
            // The rollback happens before the locks are cleared.
            SqlTrans.Rollback();
            return this.ClearAllLocks();
        }

        /// <summary>
        /// Stops at the first table whose lock clearing fails and returns false; the tables after
        /// it are not cleared.
        /// </summary>
        public bool ClearAllLocks()
        {
            foreach (rrDataTable dt in this)
            {
                if (dt.ClearLockingAllRows() == false)
                {
                    return false;
                }
            }
            return true;
        }

        public void SetReadOnly(bool RO)
        {
            foreach (rrDataTable dt in this)
            {
                dt.SetReadOnly(RO);
            }
        }

        /// <summary>
        /// Only tables in ReadWrite mode are switched to ReadOnly; tables in the other modes keep
        /// their mode.
        /// </summary>
        public virtual void SetDAT_ReadOnly()
        {
            foreach (rrDataTable dt in this)
            {
                if (dt.DAT == DataAccessType.ReadWrite)
                {
                    dt.DAT = DataAccessType.ReadOnly;
                }
            }
        }

        public virtual void SetDAT(VelvoVex.SQL.Data.DataAccessType dat)
        {
            foreach (rrDataTable dt in this)
            {
                dt.DAT = dat;

            }
        }

        /// <summary>
        /// WriteDataAppend tables fetch nothing, and WriteDataAdd tables are only made read-only.
        /// All other tables select their data, and the loop stops selecting after the first one
        /// that returns false.
        /// </summary>
        public virtual bool SelectData()
        {
            bool sent = true;

            foreach (rrDataTable dtTab in this)
            {
                if (sent)
                {
                    if (dtTab.DAT == VelvoVex.SQL.Data.DataAccessType.WriteDataAppend)
                    {
                        //this uses the filter information set on the table, no other lines of code necessary.
                    }
                    else if (dtTab.DAT == DataAccessType.WriteDataAdd)
                    {
                        dtTab.SetReadOnly(true);
                    }
                    else
                    {
                        sent = dtTab.SelectData();
                    }
                }

            }
            return sent;
        }

        public virtual bool Reload()
        {
            bool sent = true;

            foreach (rrDataTable dtTab in this)
            {
                if (sent)
                {
                    if (dtTab.DAT == VelvoVex.SQL.Data.DataAccessType.WriteDataAppend)
                    {
                        //this uses the filter information set on the table, no other lines of code necessary.
                    }
                    else if (dtTab.DAT == DataAccessType.WriteDataAdd)
                    {
                        dtTab.SetReadOnly(true);
                    }
                    else
                    {
                        sent = dtTab.Reload();
                    }
                }

            }
            return sent;
        }

        public void Add(rrDataTable rrDTable)
        {
            // Only the first table added decides StartedAsNew; tables added later never change it.
            if ((List.Count == 0) && (rrDTable.DAT == VelvoVex.SQL.Data.DataAccessType.WriteDataAppend))
            {
                this.StartedAsNew = true;
            }

            List.Add(rrDTable);
        }

        public rrDataTable Table(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException from CollectionBase's
            // List.
            return (rrDataTable)List[index];
        }

        public rrDataTable GetTable(string TableName)
        {
            // This function can be use to retrieve data tables by name
            // rather then by numeric index.

            foreach (rrDataTable dtTheTable in this.List)
            {
                // Case-sensitive exact match; the first matching table is returned, or null when
                // none matches.
                if (dtTheTable.TableName == TableName)
                {
                    return dtTheTable;
                }
            }
            return null;
        }

        public void ClearDataBinding()
        {
            foreach (rrDataTable dt in this)
            {
                dt.ClearTableBind();
            }
        }
    }
}
