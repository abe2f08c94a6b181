/*
 * Wraps one database table row as a set of fields that can be read, inserted, updated, deleted and
 * rolled back inside a transaction. The constructor loads table and field setup, opens or joins a
 * transaction, decides the state (Read, Update or Write) and, for existing rows, selects the row
 * and takes an edit lock. DbSave sends INSERT or UPDATE statements for the current state, and
 * DbCommit saves, commits the children, then commits and releases the lock. DbRollback undoes this
 * object, its children and, when rows were written, its parent. Child objects share the parent's
 * transaction connection and lock object, and parents are always saved before their children.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
    /// <summary>
    /// A top-level object owns the lock object and runs InitializeChildObjects. A child object is
    /// built with the constructor that takes a parent and shares the parent's SqlTrans and dbLock.
    /// </summary>
    public class rrDataObject
    {
        /// <summary>Holds the reference to the primary connection</summary>
        protected SqlConnection sqlCon;

        /// <summary>Holds the reference to the transaction connection</summary>
        protected SqlConnection sqlTrans;

        /// <summary>
        /// Created in the constructor after the state is set, then filled by SetupFields and
        /// SetupCustomFields.
        /// </summary>
        protected rrDataObjectFieldCollection fields;

        /// <summary>
        /// Filters used to select the row; only filters whose TableName equals dbTableName go into
        /// the WHERE clause.
        /// </summary>
        protected rrDbFilterCollection dbfilters;

        /// <summary>
        /// Created in the constructor before the fields, so Validate, DbUndo, DbRollback and
        /// SetReadOnly can always reach it.
        /// </summary>
        protected rrDataObjectChildren children;

        /// <summary>
        /// Null for a top-level object. When set, saves, written flags, rollbacks and unhandled
        /// info messages travel up to it.
        /// </summary>
        protected rrDataObject parentObject;

        /// <summary>
        /// Written only through the state property, so every change raises StateChanged.
        /// </summary>
        protected rrDataObjectState _state;

        /// <summary>
        /// Row built by GetDataRow; DbDelete and DbRollback mark it deleted when the record goes
        /// away.
        /// </summary>
        protected DataRow datarow;

        protected clsDbSetup dbSetup;

        /// <summary>
        /// One lock object is shared by a parent and all its children; only the lock owner closes
        /// it.
        /// </summary>
        protected rrDataLock dbLock;

        /// <summary>
        /// lockCode and lockMessage are filled by SetLock in DbSelect, and lockCode is passed back
        /// to ClearLock on commit or rollback.
        /// </summary>
        private string lockCode = string.Empty;
        private string lockMessage = string.Empty;
        /// <summary>
        /// True only after SetLock succeeds, and reset to false on commit and on rollback.
        /// </summary>
        private bool gotLock;

        /// <summary>
        /// False while the constructor runs and true once it has finished.
        /// </summary>
        protected bool Loaded = false;

        private string lastinfomessage = string.Empty;
        private string lastinfotitle = string.Empty;

        # region Write to Db Flags

        /// <summary>
        /// Set by Dirty and cleared by Clean or DbRollback; DbWrite and DbUpdate send nothing while
        /// it is false.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Once set, DbRollback rolls back the transaction even when this object does not own it.
        /// </summary>
        private bool writtenToDb = false;

        public rrDataObjectChildren Children
        {
            get { return children; }
        }
        private bool allowDelete;

        /// <summary>
        /// True while DbRollback runs; a child reads its parent's flag so it does not start the
        /// parent's rollback a second time.
        /// </summary>
        private bool inDbRollback = false;
        /// <summary>
        /// Set at the end of DbRollback; later calls to DbRollback return true at once.
        /// </summary>
        private bool hasRolledBack = false;

        /// <summary>
        /// Set as a side effect of CreateInsertSql when a field is auto-increment, and read by
        /// DbWrite and DbCommit afterwards.
        /// </summary>
        private bool autoIncrementInserted = false;
        private rrDataObjectField autoIncrementField;

        private bool displayNewAutoIncrement = true;

        /// <summary>
        /// ownsTransaction means this object began the transaction and commits or rolls it back
        /// itself; ownsTransactionConnection means it also created the connection and closes it.
        /// </summary>
        private bool ownsTransaction = false;
        private bool ownsTransactionConnection = false;

        private bool isLockOwner = false;

        # endregion

        #region Object Data

        // Object properties
        public rrDataObjectFieldCollection Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Assigning the same value again raises no StateChanged event.
        /// </summary>
        protected rrDataObjectState state
        {
            get{return _state;}
            set
            {
                if(value!=_state)
                {
                    _state = value; OnStateChanged();
                }
            }
        }

        public clsDbSetup DbSetup
        {
            get{return dbSetup; }
        }

        protected string dbTableName;
        protected string objName;
        private string objDescription;
        private string objFriendlyName;
        private string objLabel;
        private bool objLocksOn;

        public rrDataObjectState State
        {
            get{return state;}
        }

        public rrDbFilterCollection dbFilters
        {
            get{return dbfilters;}
        }

        public bool WrittenToDb
        {
            get{return writtenToDb;}
        }
        /// <summary>
        /// Marks this object and every ancestor as written, so a rollback anywhere up the chain
        /// rolls back the shared transaction.
        /// </summary>
        internal void SetWrittenToDb()
        {
            writtenToDb = true;
            if(parentObject!=null)
            {
                parentObject.SetWrittenToDb();
            }
        }

        public bool AllowDelete
        {
            get { return allowDelete; }
        }

        public bool DisplayNewAutoIncrement
        {
            get { return displayNewAutoIncrement; }
            set { displayNewAutoIncrement = value; }
        }

        public bool InDbRollBack
        {
            get{return inDbRollback; }
        }

        public bool OwnsTransaction
        {
            get { return ownsTransaction; }
        }

        public bool IsLockOwner
        {
            get { return isLockOwner; }
        }

        public bool HasRolledBack
        {
            get { return hasRolledBack; }
        }

        public string DbTableName
        {
            get{return dbTableName;}
        }

        public string FriendlyName
        {
            get{return objFriendlyName;}
        }

        public string Description
        {
            get{return objDescription;}
        }

        public string Name
        {
            get{return objName;}
        }

        #endregion

        #region Events

        public event rrDataObjectMessageHandler InfoMessage;
        public event CancelEventHandler BeforeValidate;
        public event EventHandler RollBack;
        public event EventHandler Deleted;
        public event EventHandler DbUpdated;
        public event EventHandler DbWritten;
        public event EventHandler DbChanged;
        public event EventHandler StateChanged;
        public event EventHandler BeforeDbCommit;
        public event EventHandler BeforeDbRollback;
        public event EventHandler AfterDbCommit;
        public event EventHandler AfterDbRollback;
        public event EventHandler Finished;

        /// <summary>
        /// The handler reports through Displayed whether it showed the message. If no handler did,
        /// the message goes to the parent's SendInfoMessage, which logs it and passes it on again,
        /// so a message climbs until some level shows it or the top is reached.
        /// </summary>
        protected virtual void OnInfoMessage(string Message, string Title)
        {
            bool ack = false;
            if (InfoMessage != null)
            {
                InfoMessage(this, new EventArgs(), Message, Title, out ack);
            }
            if (!ack)
            {
                if (ParentObject != null)
                {
                    ParentObject.SendInfoMessage(Message, Title);
                }
            }

            // The last message and title are stored whether or not anyone displayed them.
            lastinfomessage = Message;
            lastinfotitle = Title;
        }

        public string LastInfoMessage
        {
            get { return lastinfomessage; }
        }
        public string LastInfoTitle
        {
            get { return lastinfotitle; }
        }

        protected virtual void OnBeforeValidate(CancelEventArgs e)
        {
            if (BeforeValidate != null)
            {
                BeforeValidate(this, e);
            }
        }

        protected virtual void OnRollBack()
        {
            if (RollBack != null)
            {
                RollBack(this, new EventArgs());
            }
        }

        protected virtual void OnDeleted()
        {
            if (Deleted != null)
            {
                Deleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Both DbUpdated and DbWritten are followed by DbChanged, so one subscriber can follow
        /// every change written.
        /// </summary>
        protected virtual void OnDbUpdated()
        {
            if (DbUpdated != null)
            {
                DbUpdated(this, new EventArgs());
            }
            OnDbChanged();
        }

        protected virtual void OnDbWritten()
        {
            if (DbWritten != null)
            {
                DbWritten(this, new EventArgs());
            }
            OnDbChanged();
        }

        protected virtual void OnDbChanged()
        {
            if (DbChanged != null)
            {
                DbChanged(this, new EventArgs());
            }
        }

        protected virtual void OnStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, new EventArgs());
            }
        }

        protected virtual void OnBeforeDbCommit()
        {
            if (BeforeDbCommit != null)
            {
                BeforeDbCommit(this, new EventArgs());
            }
        }

        protected virtual void OnBeforeDbRollback()
        {
            if (BeforeDbRollback != null)
            {
                BeforeDbRollback(this, new EventArgs());
            }
        }

        protected virtual void OnAfterDbCommit()
        {
            if (AfterDbCommit != null)
            {
                AfterDbCommit(this, new EventArgs());
            }
        }

        protected virtual void OnAfterDbRollback()
        {
            if (AfterDbRollback != null)
            {
                AfterDbRollback(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised only from DbRollback in the shown code.
        /// </summary>
        protected virtual void Finish()
        {
            if (Finished != null)
            {
                Finished(this, new EventArgs());
            }
        }

        #endregion

        #region Constructors

        public rrDataObject(string tablename, SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly) :
            this(tablename, sqlCon, null, dbfilters, null, ReadOnly, null)
        {
        }

        public rrDataObject(string tablename, SqlConnection sqlCon) :
            this(tablename, sqlCon, null, null, null, false, null)
        {
        }

        public rrDataObject(string tablename, SqlConnection sqlCon, SqlConnection sqlTrans) :
            this(tablename, sqlCon, sqlTrans, null, null, false, null)
        {
        }

        public rrDataObject(string tablename, SqlConnection sqlCon, SqlConnection sqlTrans, DataRow dbRow, bool ReadOnly) :
            this(tablename, sqlCon, sqlTrans, null, dbRow, ReadOnly, null)
        {
        }

        public rrDataObject(string tablename, SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly) :
            this(tablename, sqlCon, sqlTrans, dbfilters, null, ReadOnly, null)
        {
        }

        public rrDataObject(string tablename, rrDataObject ParentDataObject, DataRow dbRow, bool ReadOnly) :
            this(tablename, ParentDataObject.SqlCon, ParentDataObject.SqlTrans, null, dbRow, ReadOnly, ParentDataObject)
        {
        }


        /// <summary>
        /// Every public constructor ends here. The order matters: table setup must run before
        /// fields are read, because SetupFields queries by dbTableName, and the state must be known
        /// before any select, because DbSelect takes a lock only in Update state.
        /// </summary>
        protected rrDataObject(string tablename, SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection rrdbfcoll, DataRow dbRow, bool ReadOnly,
                              rrDataObject ParentDataObject)
        {
            objName = tablename;
            this.sqlCon = sqlCon;
            this.sqlTrans = sqlTrans;
            parentObject = ParentDataObject;
            // clsDbSetup is built before SetupObject, which reads the table details from it.
            dbSetup = new clsDbSetup(SqlCon, objName);
            // SetupObject is virtual and runs during the base constructor, so an override runs
            // before the derived class's constructor body.
            SetupObject();

            children = new rrDataObjectChildren(this);

            dbfilters = rrdbfcoll;

            // Without a given transaction connection, a new one is made from SqlCon and this
            // object takes ownership of closing it.
            if (this.sqlTrans == null)
            {
                this.sqlTrans = new SqlConnection(SqlCon, "rrDataObject - " + tablename);
                ownsTransactionConnection = true;
            }
            // A transaction already live on a shared connection is joined; otherwise one is begun
            // here and this object is then responsible for committing or rolling it back.
            if (!this.sqlTrans.TransactionLive)
            {
                this.sqlTrans.BeginTransaction();
                ownsTransaction = true;
            }

            if (parentObject == null)
            {
                dbLock = new rrDataLock(SqlCon, SqlTrans);
                isLockOwner = true;
            }
            else
            {
                // Children reuse the parent's lock object; a child of a read-only parent is forced
                // read-only as well.
                dbLock = parentObject.dbLock;
                if (parentObject.State == rrDataObjectState.Read)
                {
                    ReadOnly = true;
                }
            }

            // Read when asked for read-only, Update when a row or filters identify an existing
            // record, otherwise Write for a new record. For example, filters with ReadOnly false
            // give Update.
            if (ReadOnly)
            {
                state = rrDataObjectState.Read;
            }
            else if ((dbFilters != null) || (dbRow != null))
            {
                state = rrDataObjectState.Update;
            }
            else
            {
                state = rrDataObjectState.Write;
            }


            fields = new rrDataObjectFieldCollection(this);
            SetupFields();

            SetupCustomFields();

            // A new record (Write) is never selected. Otherwise the filters are checked first, so
            // a missing filter throws before any query runs.
            if (state != rrDataObjectState.Write)
            {
                CheckDbFilters();
                if (dbFilters != null)
                {
                    DbSelect();
                }
                else if (dbRow != null)
                {
                    DbSelect(dbRow);
                }
            }

            // Clears the dirty flag left by loading values, so only later edits count as changes.
            Clean();

            // Only top-level objects build their children; the hook is empty here and meant for
            // overrides.
            if (parentObject == null)
            {
                InitializeChildObjects();
            }

            Loaded = true;
        }

        #endregion

        #region Object Properties

        public SqlConnection SqlCon
        {
            get{return sqlCon;}
        }

        public SqlConnection SqlTrans
        {
                get{return sqlTrans;}
        }

        public rrDataObject ParentObject
        {
            get{return parentObject;}
        }

        /// <summary>
        /// True when there is no parent, that is, for a top-level object.
        /// </summary>
        public bool IsParentObject
        {
            get
            {
                if(parentObject == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsChildObject
        {
            get
            {
                if(parentObject == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
        }

        # endregion

        #region Clean, Dirty

        /// <summary>
        /// Logs only on the first change from clean to dirty; later calls just keep the flag set.
        /// </summary>
        public void Dirty()
        {
            if (!IsDirty)
            {
                ClientSettings.Log.LogEvent("Dirty Data Object: ", FriendlyName);
            }
            isDirty = true;
        }

        /// <summary>
        /// Does nothing when the object is already clean; otherwise each field is cleaned before
        /// the flag is reset.
        /// </summary>
        internal void Clean()
        {
            if (isDirty)
            {
                foreach (rrDataObjectField field in Fields)
                {
                    field.Clean();
                }
                isDirty = false;
                ClientSettings.Log.LogEvent("Clean Data Object: ", FriendlyName);
            }
        }

        #endregion

        /// <summary>
        /// Throws unless at least one filter names this object's table. With no filter collection
        /// at all it returns without checking.
        /// </summary>
        protected virtual void CheckDbFilters()
        {
            if (dbFilters != null)
            {
                foreach (rrDbFilter filter in dbFilters)
                {
                    if (filter.TableName == DbTableName)
                    {
                        return;
                    }
                }
                throw new Exception("rrDataObject: CheckDbFilters(): No Filter Set for this DataObject.");
            }
        }

        #region Database Actions

        /// <summary>
        /// CreateSelectSql limits the query to 10 rows, which is still enough to tell one match
        /// from several. Two or more rows throw a general exception, none throws the
        /// record-not-found exception, and exactly one row is loaded through DbSelect(DataRow).
        /// </summary>
        public virtual void DbSelect()
        {
            string sql = CreateSelectSql();
            DataTable resultDatatable = SqlTrans.QueryAsDataTable(sql);
            if (resultDatatable.Rows.Count > 1)
            {
                throw new Exception("rrDataObject: " + Name + ": DbSelect(): More than 1 record returned.");
            }
            else if (resultDatatable.Rows.Count == 0)
            {
                throw new rrDataObject_RecordNotFoundException("rrDataObject: " + Name + ": DbSelect(): No record returned.");
            }
            else
            {
                DbSelect(resultDatatable.Rows[0]);
            }
            // Reached only when exactly one row was loaded, because the other branches throw.
            resultDatatable.Dispose();
        }

        /// <summary>
        /// Matches reader columns to fields by name; columns with no matching field are skipped.
        /// </summary>
        private void DbSetFieldValues(SQL.rrDbDataReader dbReader)
        {
            rrDataObjectField field; string colname;
            for (int i = 0; i < dbReader.FieldCount; i++)
            {
                colname = dbReader.GetName(i);
                field = Fields[colname];
                if(field != null)
                {
                    field.dbRead(i, dbReader);
                }
            }
        }

		/// <summary>
		/// Same name matching as the reader overload, but over the columns of the row's table.
		/// </summary>
		private void DbSetFieldValues(DataRow dbRow)
		{
            rrDataObjectField field; string colname;
			foreach (DataColumn column in dbRow.Table.Columns)
			{
                colname = column.ColumnName;
                field = Fields[colname];
                if(field != null)
                {
                    field.dbRead(dbRow[column]);
                }
			}
		}

        /// <summary>
        /// Loads the row, marks the object clean, then records the primary key values so the lock
        /// and later UPDATE and DELETE statements identify this record.
        /// </summary>
        public virtual void DbSelect(DataRow dbRow)
        {
            DbSetFieldValues(dbRow);

            Clean();

            // Retrieve primary key values to identify record
            Fields.UpdatePrimaryKeyValues();

            // Lock record
            if (State == rrDataObjectState.Update)
            {
                // The lock is keyed by GetUniqueHashCode, so the primary key values must be set
                // before this call.
                gotLock = dbLock.SetLock(GetUniqueHashCode(), dbTableName, LockTypes.Editing, out lockCode, out lockMessage);
                // When another user holds the lock, the object drops to Read, fields become
                // read-only again, and the lock message is shown under the title "Locking Failed".
                if (!GotLock)
                {
                    state = rrDataObjectState.Read;
                    Fields.ResetReadOnly();
                    OnInfoMessage(lockMessage, "Locking Failed");
                }
            }

            // Set state to update
            if (State == rrDataObjectState.Write)
            {
                state = rrDataObjectState.Update;
                Fields.ResetReadOnly();
            }
        }

        /// <summary>
        /// Throws when no filters are set, so the later Count check always passes. Filters for
        /// other tables are skipped; for two matching filters f1 and f2 the result ends in "WHERE
        /// (f1) AND (f2)  LIMIT 10".
        /// </summary>
        private string CreateSelectSql()
        {
            if (dbFilters == null || dbFilters.Count < 1)
            {
                throw new Exception("rrDataObject: CreateSelectSql(): dbFilters not set.");
            }
            bool first;
            string sql = "SELECT * ";

            sql += " FROM " + dbTableName + " ";

            if (dbFilters.Count > 0)
            {
                sql += "WHERE ";
                first = true;
                foreach (rrDbFilter filter in dbFilters)
                {
                    if (filter.TableName == dbTableName)
                    {
                        if (!first)
                        {
                            sql += "AND ";
                        }
                        sql += "(" + filter.ToSql() + ") ";
                        first = false;
                    }
                }
            }

            sql += " LIMIT 10";
            return sql;
        }

        /// <summary>
        /// Reloads all field values by primary key; does nothing for a new (Write) record.
        /// </summary>
        public virtual void DbRefresh()
        {
            if (State != rrDataObjectState.Write)
            {
                string sql = CreateRefreshSql();
                SQL.rrDbDataReader dbReader = SqlTrans.Query(sql);

                if (dbReader.Read())
                {
                    DbSetFieldValues(dbReader);
                }

				// Runs even when no row came back, so the object is marked clean either way.
				Clean();

                // A second row means the primary key did not identify a single record, and an
                // exception is thrown.
                if (dbReader.Read())
                {
                    throw new Exception("rrDataObject: DbRefresh(): More than 1 record returned.");
                }
                dbReader.Close();
            }
        }

        /// <summary>
        /// Lists every field by DbName and filters on every primary key, e.g. keys a and b give
        /// "WHERE (a = &lt;a's SqlValue&gt;) AND (b = &lt;b's SqlValue&gt;)".
        /// </summary>
        private string CreateRefreshSql()
        {
            if (Fields.PrimaryKeys == null)
            {
                throw new Exception("rrDataObject: CreateRefreshSql(): Parent Keys not set.");
            }

            bool notFirst;

			string sql = "SELECT ";

            notFirst = false;
			foreach (rrDataObjectField field in Fields)
			{
                if (notFirst)
                {
                    sql += ", ";
                }
                sql += field.DbName;
                notFirst = true;
			}

			sql += " FROM " + dbTableName + " ";

            if (Fields.PrimaryKeys.Count > 0)
            {
                sql += "WHERE ";
                notFirst = false;
                foreach (rrDataObjectPrimaryKey key in Fields.PrimaryKeys)
                {
                    if (notFirst)
                    {
                        sql += "AND ";
                    }
                    sql += "(" + key.Field + " = " + key.SqlValue + ") ";
                    notFirst = true;
                }
            }

            sql += " LIMIT 10";
            return sql;
        }

        /// <summary>
        /// Reloads only values the database computes, without calling Clean, so edits made by the
        /// user stay dirty.
        /// </summary>
        public virtual void DbRefreshDbAutoValues()
        {
            if (State != rrDataObjectState.Write)
            {
                string sql = CreateRefreshDbAutoValuesSql();

                SQL.rrDbDataReader dbReader = SqlTrans.Query(sql);

                if (dbReader.Read())
                {
                    DbSetFieldValues(dbReader);
                }

                if (dbReader.Read())
                {
                    throw new Exception("rrDataObject: DbRefreshDbAutoValues(): More than 1 record returned.");
                }
                dbReader.Close();
            }
        }

        private string CreateRefreshDbAutoValuesSql()
        {
            if (Fields.PrimaryKeys == null)
            {
                throw new Exception("rrDataObject: CreateRefreshDbAutoValuesSql(): Parent Keys not set.");
            }

            bool notFirst;
			string sql = "SELECT ";

            notFirst = false;
            // Only derived fields that are not editable and not dirty are selected, so no edited
            // value is overwritten.
            foreach (rrDataObjectField field in Fields)
            {
                if (field.Derived
                    && !field.DerivedEditable
                    && !field.IsDirty)
                {
                    if (notFirst)
                    {
                        sql += ", ";
                    }
                    sql += field.DbName;
                    notFirst = true;
                }
            }

			sql += " FROM " + dbTableName + " ";

			if (Fields.PrimaryKeys.Count > 0)
			{
				sql += "WHERE ";
                notFirst = false;
                foreach (rrDataObjectPrimaryKey key in Fields.PrimaryKeys)
                {
                    if (notFirst)
                    {
                        sql += "AND ";
                    }
                    sql += "(" + key.Field + " = " + key.SqlValue + ") ";
                    notFirst = true;
                }
			}


            sql += " LIMIT 10";
            return sql;
		}

        // Save Operations

        public virtual bool DbSave()
        {
            // Writes the object's key hash to the console before saving.
            string myMessage = "rrDataObject.DbSave: ";
            int i=this.GetUniqueHashCode();
            Console.WriteLine(myMessage + i.ToString());

            try
            {
                // Saves the whole parent chain first, since DbSave on the parent in turn saves its
                // own parent; a failure anywhere above stops this save.
                if (ParentObject != null)
                {
                    bool parentSaved = ParentObject.DbSave();
                    if (!parentSaved)
                    {
                        return false;
                    }
                }
                // Read and Deleted objects have nothing to save and count as success; Update and
                // Write dispatch to DbUpdate and DbWrite.
                switch (State)
                {
                    case rrDataObjectState.Read :
                        return true;

                    case rrDataObjectState.Deleted :
                        return true;

                    case rrDataObjectState.Update :
                        return DbUpdate();

                    case rrDataObjectState.Write :
                        return DbWrite();

                    default :
                        return false;
                }
            }
            catch(Exception ex)
            {
                SendInfoMessage(CommonFunctions.ExceptionToString(ex), "DbSave: Exception");
                DbRollback();
                return false;
            }
        }

        /// <summary>
        /// A new record is marked dirty first, because DbWrite does nothing when clean; this forces
        /// an insert even when no field was edited, so a child can reference the parent row.
        /// </summary>
        public virtual bool DbEnsureSaved()
        {
            ClientSettings.Log.LogEvent("DbEnsureSaved", Name);

            if(State == rrDataObjectState.Write)
            {
                Dirty();
                return DbSave();
            }
            return true;
        }

        /// <summary>
        /// Order: BeforeDbCommit, save, commit children, commit and close only what this object
        /// owns, release the lock, show any new auto-increment value, AfterDbCommit, then close the
        /// lock object if this object owns it.
        /// </summary>
        public virtual bool DbCommit()
        {
            ClientSettings.Log.LogEvent("Commit Data Object: ", FriendlyName);

            try
            {
                OnBeforeDbCommit();
                if (DbSave())
                {
                    bool ok;
                    // The transaction is committed only when every child commits; if a child fails
                    // this returns false without a rollback here.
                    ok = Children.DbCommit();
                    if (ok)
                    {
                        if (ownsTransaction)
                        {
                            SqlTrans.Commit();
                        }
                        if (ownsTransactionConnection)
                        {
                            SqlTrans.Close();
                        }
                        dbLock.ClearLock(dbTableName, LockCode);
                        gotLock = false;
                        // The new key message is shown only from the top-level object, and only
                        // when an auto-increment column was left out of the insert.
                        if (DisplayNewAutoIncrement && IsParentObject)
                        {
                            if (autoIncrementInserted)
                            {
                                SendInfoMessage("New " + FriendlyName + " " + autoIncrementField.FriendlyName + " is " + autoIncrementField.Value.ToString(), "New");
                            }
                        }
                        OnAfterDbCommit();

                        if (IsLockOwner)
                        {
                            dbLock.Close();
                        }
                    }
                    return ok;
                }
                // A save that returns false does not trigger a rollback; only an exception does.
                return false;
            }
            catch(Exception ex)
            {
                SendInfoMessage(CommonFunctions.ExceptionToString(ex), "DbCommit: Exception");
                DbRollback();
                return false;
            }
        }

        /// <summary>
        /// Inserts a new record. Returns false outside Write state, and true without any statement
        /// when nothing is dirty.
        /// </summary>
        protected virtual bool DbWrite()
        {
            if (State != rrDataObjectState.Write)
            {
                return false;
            }
            if (IsDirty)
            {
                // A child needs its parent's row to exist first, so the parent is inserted if it
                // is still new.
                if (!IsParentObject)
                {
                    bool parentSaved = ParentObject.DbEnsureSaved();
                    if (!parentSaved)
                    {
                        return false;
                    }
                }
                if (!Validate())
                {
                    return false;
                }
                // Checks for an existing row with the same key before inserting; it is skipped
                // when a key is auto-increment.
                if (!ValidatePrimaryKey())
                {
                    return false;
                }
                // CreateInsertSql also sets autoIncrementInserted and autoIncrementField, which
                // are read just below, so it must run before them.
                string sql = CreateInsertSql();
                if (SqlTrans.ExecuteNoReturn(sql))
                {
                    SetWrittenToDb();
                    Fields.UpdatePrimaryKeyValues();
                    if (autoIncrementInserted)
                    {
                        // The database chose the auto-increment value, so it is read back after
                        // the insert and stored in the field.
                        string autoValue = SqlTrans.GetLastAutoIncrement(this.dbTableName, autoIncrementField.DbName);
                        autoIncrementField.Value = autoValue;
                    }
                    // From here on the record exists, so later saves go through DbUpdate.
                    state = rrDataObjectState.Update;

                    // Function-controlled and derived-editable values are applied only after the
                    // row exists; if either fails the save returns false, the object stays in
                    // Update state and the transaction keeps the insert.
                    if (!DbSetFunctionControlledFields())
                    {
                        return false;
                    }
                    if (!DbSetDerivedEditableFields())
                    {
                        return false;
                    }
                    Fields.ResetReadOnly();

                    Clean();
                    OnDbWritten();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Derived, auto-increment and function-controlled fields are left out. For fields code
        /// (auto-increment), name and total (derived), the result is "INSERT INTO t(name) Values
        /// (&lt;name's SqlValue&gt;)" and code becomes the auto-increment field.
        /// </summary>
        private string CreateInsertSql()
        {
            string sql = string.Empty;
            string fields = string.Empty;
            string values = string.Empty;
            bool notFirst = false;

            sql = "INSERT INTO " + dbTableName + "(";

            foreach (rrDataObjectField field in Fields)
            {
                if ((!field.Derived) && (!field.AutoIncrement) && (!field.FunctionControlledValue))
                {
                    if (notFirst)
                    {
                        fields += ", ";
                        values += ", ";
                    }

                    fields += field.DbName;
                    values += field.SqlValue();

                    notFirst = true;
                }
                else if (field.AutoIncrement)
                {
                    this.autoIncrementInserted = true;
                    this.autoIncrementField = field;
                }
            }
            sql += fields + ") Values (" + values + ")";

            return sql;
        }

        /// <summary>
        /// Updates an existing record. Returns false outside Update state and true without any
        /// statement when nothing is dirty.
        /// </summary>
        protected virtual bool DbUpdate()
        {
            bool ok = false;

            if (State != rrDataObjectState.Update)
            {
                return false;
            }

            if (IsDirty)
            {
                if (!Validate())
                {
                    return false;
                }
                string sql = CreateUpdateSql();
                // An empty string means no dirty field needs writing, for example when only
                // derived fields changed; that still counts as success.
                if (sql != string.Empty)
                {
                    ok = SqlTrans.ExecuteNoReturn(sql);
                }
                else
                {
                    ok = true;
                }

                if (ok)
                {
                    SetWrittenToDb();
                    if (!DbSetFunctionControlledFields())
                    {
                        return false;
                    }
                    if (!DbSetDerivedEditableFields())
                    {
                        return false;
                    }
                    Fields.UpdatePrimaryKeyValues();
                    Clean();
                    OnDbUpdated();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only dirty fields that are neither function-controlled nor derived are set. With name
        /// dirty and key code, this gives "UPDATE t SET name = &lt;value&gt; WHERE code = &lt;key
        /// value&gt;"; with no such field it returns an empty string.
        /// </summary>
        private string CreateUpdateSql()
        {
            string sql;
            bool notFirst = false;
            int updatedFields = 0;

            sql = "UPDATE " + dbTableName + " SET ";

            foreach (rrDataObjectField field in Fields)
            {
                if (field.IsDirty && !field.FunctionControlledValue && !field.Derived)
                {
                    if (notFirst)
                    {
                        sql += ", ";
                    }
                    sql += field.DbName + " = " + field.SqlValue();
                    notFirst = true;
                    updatedFields++;
                }
            }

            notFirst = false;
            sql += " WHERE ";

            foreach (rrDataObjectPrimaryKey key in Fields.PrimaryKeys)
            {
                if (notFirst)
                {
                    sql += " AND ";
                }
                sql += key.Field + " = " + key.SqlValue;
                notFirst = true;
            }

            if (updatedFields > 0)
            {
                return sql;
            }
            return string.Empty;
        }

        /// <summary>
        /// Stops at the first field whose OnSetFunctionControlledValue returns false.
        /// </summary>
        private bool DbSetFunctionControlledFields()
        {
            foreach (rrDataObjectField field in Fields)
            {
                if (!field.OnSetFunctionControlledValue())
                {
                    return false;
                }
            }
            return true;
        }

        private bool DbSetDerivedEditableFields()
        {
            foreach (rrDataObjectField field in Fields)
            {
                if (!field.OnSetDerivedEditableValue())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only an existing record (Update state) can be deleted. When the table setup does not
        /// allow deletes this returns true without deleting anything.
        /// </summary>
        protected virtual bool DbDelete()
        {
            if (State != rrDataObjectState.Update)
            {
                return false;
            }

            if (AllowDelete)
            {
                string sql = CreateDeleteSql();
                if (SqlTrans.ExecuteNoReturn(sql))
                {
                    SetWrittenToDb();
                    Clean();
                    if (datarow != null)
                    {
                        datarow.Delete();
                    }
                    // Deleted state makes later DbSave calls succeed without touching the
                    // database.
                    state = rrDataObjectState.Deleted;
                    OnDeleted();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Filters on every primary key, joined with AND, e.g. "DELETE FROM t WHERE a = &lt;a's
        /// value&gt; AND b = &lt;b's value&gt;".
        /// </summary>
        private string CreateDeleteSql()
        {
            string sql = string.Empty;
            bool notFirst = false;

            sql = "DELETE FROM " + dbTableName + " WHERE ";

            notFirst = false;
            foreach (rrDataObjectPrimaryKey key in Fields.PrimaryKeys)
            {
                if (notFirst)
                {
                    sql += " AND ";
                }
                sql += key.Field + " = " + key.SqlValue;
                notFirst = true;
            }

            return sql;
        }

        /// <summary>
        /// Runs once per object; a second call returns true at once because hasRolledBack stays
        /// set.
        /// </summary>
        public virtual bool DbRollback()
        {
            if (hasRolledBack)
            {
                return true;
            }

            ClientSettings.Log.LogEvent("Rollback Data Object: ", FriendlyName);

            // Set before the children roll back, so a child that was written sees its parent
            // already rolling back and does not call it again.
            inDbRollback = true;
            OnBeforeDbRollback();

            Children.DbRollback();

            // If this object owns the transaction or has written rows, the database is rolled
            // back. Otherwise there is nothing in the database to undo: a new record is just
            // marked Deleted, and an existing one gets its field values restored by DbUndo.
            if (ownsTransaction || WrittenToDb)
            {
                SqlTrans.Rollback();

                if (ownsTransactionConnection)
                {
                    SqlTrans.Close();
                }
            }
            else
            {
                if (State == rrDataObjectState.Write)
                {
                    if (datarow != null)
                    {
                        datarow.Delete();
                    }
                    state = rrDataObjectState.Deleted;
                }
                else
                {
                    DbUndo();
                }
            }
            // The lock is released and the dirty flag dropped in every case.
            dbLock.ClearLock(dbTableName, LockCode);
            gotLock = false;
            isDirty = false;

            // A child that wrote rows shares the parent's transaction, so the parent is rolled
            // back too unless it started this rollback.
            if (IsChildObject && WrittenToDb)
            {
                if (!ParentObject.InDbRollBack)
                {
                    ParentObject.DbRollback();
                }
            }

            Finish();

            if (IsLockOwner)
            {
                dbLock.Close();
            }
            inDbRollback = false;
            hasRolledBack = true;

            // AfterDbRollback is raised last, after the flags are set, so handlers see
            // HasRolledBack as true.
            OnAfterDbRollback();

            return true;
        }

        /// <summary>
        /// Restores every field and each child through their own DbUndo, then marks the object
        /// clean.
        /// </summary>
        internal virtual void DbUndo()
        {
            foreach (rrDataObjectField field in Fields)
            {
                field.DbUndo();
            }
            Children.DbUndo();

            Clean();
        }

        #endregion

        #region Load Object from Db setup

        /// <summary>
        /// Fills the table name, labels and delete permission from the table setup; the constructor
        /// calls it before the fields are set up, since they need dbTableName.
        /// </summary>
        public virtual void SetupObject()
        {
            RRTableDetails details = dbSetup.GetRRTableSetup();
            dbTableName = details.DbName;
            objDescription = details.Description;
            objFriendlyName = details.FriendlyName;
            objLabel = details.Label;
            objLocksOn = details.LocksOn;
            allowDelete = details.AllowDelete;
        }

        #endregion

        #region Load Fields from Db setup

        /// <summary>
        /// Adds one field per name found in sys_field for this table, but only when no fields exist
        /// yet, so a subclass that adds fields first replaces this step. Names are collected into a
        /// list and the reader is closed before any field is added.
        /// </summary>
        public virtual void SetupFields()
        {
            if (Fields.Count <= 0)
            {
                string sql;
                SQL.rrDbDataReader dbReader;
                ArrayList values = new ArrayList();

                sql = "SELECT fieldname FROM sys_field WHERE tablename = '" + dbTableName + "'";
                dbReader = SqlCon.Query(sql);
                while (dbReader.Read())
                {
                    values.Add(dbReader.GetString(0));
                }
                dbReader.Close();

                foreach (string value in values)
                {
                    Fields.Add(value);
                }
            }
        }

        #endregion

        #region Load Custom Fields

        /// <summary>
        /// Hook for subclasses, called right after SetupFields during construction.
        /// </summary>
        public virtual void SetupCustomFields()
        {
        }

        #endregion

        public DataRow DataRow
        {
            get { return datarow; }
        }

        /// <summary>
        /// Builds the row from the current field values only on the first call and caches it; later
        /// calls return the same row, ignore dt and do not copy newer field values.
        /// </summary>
        public virtual DataRow GetDataRow(DataTable dt)
        {
            if (datarow == null)
            {
                datarow = dt.NewRow();

                foreach (rrDataObjectField field in Fields)
                {
                    datarow[field.DbName] = field.Value;
                }
            }
            return datarow;
        }

        #region GetHashCode
        /// <summary>
        /// Concatenates the key values as text in key order and hashes the result, e.g. keys with
        /// values "AB" and 7 hash the string "AB7"; DbSelect uses this as the lock key.
        /// </summary>
        public int GetUniqueHashCode()
        {
            string idtosqlcode = string.Empty;
            foreach (rrDataObjectPrimaryKey key in Fields.PrimaryKeys)
            {
                idtosqlcode += Fields[key.Field].Value.ToString();
            }
            return idtosqlcode.GetHashCode();
        }
        #endregion

        #region Non-Standard Setup
        /// <summary>
        /// Builds a field from the column setup for FieldName and adds it to Fields.
        /// </summary>
        public rrDataObjectField InitialiseField(string FieldName)
        {
            RRColumnDetails details = DbSetup.GetRRColumnSetup(FieldName);
            return InitialiseField(details);
        }

        public rrDataObjectField InitialiseField(RRColumnDetails FieldDetails)
        {
            rrDataObjectField field;
            field = new rrDataObjectField(FieldDetails, this);
            Fields.Add(field);
            return field;
        }
        #endregion

        /// <summary>
        /// Returns a one-item list with the field's value as text. Any exception, such as a field
        /// with a null value, is caught and null is returned.
        /// </summary>
        public ArrayList GetLookupConditionValues(string field)
        {
            try
            {
                ArrayList values = new ArrayList();
                values.Add(Fields[field].Value.ToString());
                return values;
            }
            catch
            {
            }
            return null;
        }

        protected virtual void InitializeChildObjects()
        {
        }

        #region Check Db
        // Check Database Values

        public virtual bool Validate()
        {
            string msg = string.Empty;
            bool ok = Validate(out msg);

            if (!ok)
            {
                if (msg != string.Empty)
                {
                    msg = "Validation: \r\n\r\n" + msg;
                    SendInfoMessage(msg, Language.GetText("validation_error", "Validation Error"));
                }
            }
            return ok;
        }

        /// <summary>
        /// Fields and children are both validated even when the fields fail, so all messages come
        /// back together, separated by a line break.
        /// </summary>
        public virtual bool Validate(out string msg)
        {
            msg = string.Empty;

            CancelEventArgs ce = new CancelEventArgs(false);
            OnBeforeValidate(ce);
            if(ce.Cancel)
            {
               return false;
            }

            bool ok = true;
            string message = string.Empty;

            if (!Fields.Validate(out message))
            {
                ok = false;
            }
            msg += message;

            if (!Children.Validate(out message))
            {
                ok = false;
                if (msg != string.Empty)
                {
                    msg += "\r\n";
                }
                msg += message;
            }
            return ok;
        }

        /// <summary>
        /// Raises RollBack on this object and on each ancestor in turn; it does no database work.
        /// </summary>
        public void RollBackForm()
        {
            OnRollBack();
            if (ParentObject != null)
            {
                ParentObject.RollBackForm();
            }
        }

        public void SendInfoMessage(string Message)
        {
            SendInfoMessage(Message, string.Empty);
        }

        /// <summary>
        /// Every message is logged first and then offered to handlers, climbing to parents when
        /// none shows it.
        /// </summary>
        public void SendInfoMessage(string Message, string Title)
        {
            ClientSettings.Log.LogEvent("Info Message: " + Message, Title);
            OnInfoMessage(Message, Title);
        }

		/// <summary>
		/// Counts rows that already hold this key. It returns true at once when any key field is
		/// auto-increment, and false outside Write state. For two key values A1 and 7, the message
		/// lists "A1, 7".
		/// </summary>
		public bool ValidatePrimaryKey()
		{
			string sql = string.Empty;
            string existsindentifier = string.Empty;
            bool notFirst = false;
            bool ok = false;

			if (State != rrDataObjectState.Write)
			{
				return false;
			}

			sql = "SELECT " + SqlTrans.CountSyntax("*") + " as amnt FROM " + dbTableName + " WHERE";

            rrDataObjectField field;

            foreach (rrDataObjectPrimaryKey key in Fields.PrimaryKeys)
            {
                field = Fields[key.Field];

                if(field.AutoIncrement)
                {
                    return true;
                }

                if (notFirst)
                {
                    sql += " AND ";
                    existsindentifier += ", ";
                }
                sql += " " + field.DbName + " = " + field.SqlValue();
                existsindentifier += field.Value.ToString();
                notFirst = true;
            }

            rrDbDataReader dbReader = SqlTrans.Query(sql);
            if (dbReader.Read())
            {
                long amount = dbReader.GetInt64(0);
                // A count above zero reports a duplicate and returns false; only a count of zero
                // returns true.
                if (amount > 0)
                {
                    SendInfoMessage("A " + FriendlyName + " already exists with the values " + existsindentifier + ".", "Primary Key Check");
                }
                else if (amount == 0)
                {
                    ok = true;
                }
                else
                {
                    SendInfoMessage("Unexpected probelm checking primary key values");
                }
            }
            else
            {
                SendInfoMessage("Unexpected Db Error while checking primary key values");
            }
            dbReader.Close();
            return ok;
        }
        #endregion

        protected ContextMenu cMenu = null;

        /// <summary>
        /// Built on first use through IntializeMenu, which subclasses override to add items.
        /// </summary>
        public ContextMenu Menu
        {
            get
            {
  				if (cMenu == null)
				{
					IntializeMenu();
				}
				return cMenu;
            }
        }

        protected virtual void IntializeMenu()
        {
            cMenu = new ContextMenu();
        }

        /// <summary>
        /// On any query error it shows the details, rolls the whole object back and returns null,
        /// so callers must check for null before reading.
        /// </summary>
        protected SQL.rrDbDataReader TransactionQuery(string sql)
        {
            try
            {
                return SqlTrans.Query(sql);
            }
            catch (SQL.rrSQLException rrex)
            {
                string msg;
                msg = rrex.Method + "\r\n\r\n" + rrex.SQL + "\r\n\r\n" + rrex.Message + "\r\n\r\n" + rrex.StackTrace + "\r\n\r\n" + rrex.Source;
                SendInfoMessage(msg, "Error @ rrDataObject: rrSQLException");
                DbRollback();
                return null;
            }
            catch (Exception ex)
            {
                string msg;
                msg = ex.Message + "\r\n\r\n" + ex.StackTrace + "\r\n\r\n" + ex.Source;
                SendInfoMessage(msg, "Error @ rrDataObject : Exception");
                DbRollback();
                return null;
            }
        }

        public bool GotLock
        {
            get
            {
                return gotLock;
            }
        }

        public string LockCode
        {
            get{return lockCode;}
        }

        public string LockMessage
        {
            get {return lockMessage;}
        }

        /// <summary>
        /// Applies the read-only setting to every field and passes it on to the children.
        /// </summary>
        public void SetReadOnly(bool ro)
        {
            Fields.SetReadOnly(ro);
            Children.SetReadOnly(ro);
        }
    }
}
