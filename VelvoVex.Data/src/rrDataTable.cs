using System;
using System.Collections;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
namespace VelvoVex.Data {
 public class rrDataTable : DataTable{
  #region environment properties
  /// <summary>
  /// Used as the target of every SELECT, INSERT, UPDATE and DELETE, while TableName holds TD.Name
  /// and is what lock codes and the auto-increment lookup receive.
  /// </summary>
  public string _dbName;			// name of table in database
  public string FriendlyName;		// name to use in any label controls and error messages
  public rrDataManager rrDataMgr;	// data manager to controll table behaviors
  /// <summary>
  /// Starts false and turns true as soon as any added column has UserAccessLevel "W"; nothing here
  /// sets it back, and SaveToDb skips all writes while it is false.
  /// </summary>
  public bool HasWritePermission;	// for checking user access under this.isWritable column
  
  // lock variables
  public bool LocksOn;				// lock controle on for current table
  /// <summary>
  /// Set only after every row lock succeeds in SetLockingAllRows and cleared only after every lock
  /// is released in ClearLockingAllRows; ClearLocking does nothing while it is false.
  /// </summary>
  public bool GotLock; 				// flag to check if this instance has attained lock yet
  #endregion

  #region environment events
  public event EventHandler DbRecordWritten;
  public event EventHandler DbBeforeRecordWrite;			// Before data saved.
  public event EventHandler DbRecordUpdated;
  public event EventHandler DbBeforeRecordUpdate;			// Before data saved.
  public event EventHandler DbRecordChanged;
  public event EventHandler DbBeforeRecordChanged;			// Before any write action.
  public event EventHandler DbBeforeRecordValidate;			// Before validation is called.
  /// <summary>
  /// A handler can set its out flag to true to stop a save before any SQL runs.
  /// </summary>
  public event rrTableCancelSaveEvent DbRollbackSave;		// Event fired before writes to database
  public event EventHandler DATchanged;
  public event EventHandler DbRecordSelected;				// fires after the sqlQuery
  protected void OnDbRecordWritten(EventArgs e){
   if(DbRecordWritten!=null){
    DbRecordWritten(this,e);
   }
   // After the handlers run, the grid's row count is refreshed so it shows any newly inserted
   // rows.
   if(frmDataGrid!=null){
    frmDataGrid.SetNewRowCount(this.Rows.Count);
   }
  }
  protected void OnDbRecordUpdated(EventArgs e){
   if(DbRecordUpdated!=null){
    DbRecordUpdated(this,e);
   }
  }
  protected void OnDbBeforeRecordWrite(EventArgs e){
   if(DbBeforeRecordWrite!=null){
    DbBeforeRecordWrite(this,e);
   } 
  }
  protected void OnDbBeforeRecordUpdate(EventArgs e){
   if(DbBeforeRecordUpdate!=null){
    DbBeforeRecordUpdate(this,e);
   } 
  }
  protected void OnDbBeforeRecordChanged(EventArgs e){
   if(DbBeforeRecordChanged!=null){
    DbBeforeRecordChanged(this,e);
   } 
  }
  protected void OnDbBeforeRecordValidate(EventArgs e){
   if(DbBeforeRecordValidate!=null){
    DbBeforeRecordValidate(this,e);
   } 
  }
  protected void OnDbRecordChanged(EventArgs e){
   if(DbRecordChanged!=null){
    DbRecordChanged(this,e);
   }
  }
  protected void OnDbRecordSelected(EventArgs e){
   if(DbRecordSelected!=null){
    DbRecordSelected(this,e);
   }
  }
  protected void OnDbRollbackSave(EventArgs e,out bool Cancel){
   // With no subscribers the save goes ahead. With several, each writes the same variable, so the
   // value left by the last handler decides.
   Cancel=false;
   if(DbRollbackSave!=null){
    DbRollbackSave(this,e,out Cancel);
   }
  }
  protected void OnDATchanged(EventArgs e){
   if(DATchanged!=null){
    DATchanged(this,e);
   } 
  }
  #endregion

  #region environment properties
  public string DbTableName{
   get{
    return _dbName;
   }
  }
  /// <summary>
  /// True by default, so an empty select is reported as an error unless a caller turns this off.
  /// </summary>
  private bool _SelectRequireResult = true;
  /// <summary>
  /// Determines weather or not the SelectData method should generate an error if the select
  /// does not select any rows; default = true.
  /// when set to true SelectData will return false.
  /// when set to false SelectData will return true and DAT will be set to Insert
  /// unless it is Select.
  /// </summary>
  public bool SelectRequireResult{
   get{
    return _SelectRequireResult;
   }
   set{
    _SelectRequireResult = value;
   }
  }
  /// <summary>
  /// Appended verbatim after "ORDER BY" in CreateSelectString; the empty default means no ORDER BY
  /// clause.
  /// </summary>
  string _OrderSelectBy = string.Empty;
  public string OrderSelectBy{
   get{
    return _OrderSelectBy;
   }
   set{
    _OrderSelectBy = value;
   }
  }
  /// <summary>
  /// Stays "0" until an insert that involves an auto-increment column, then holds the value read
  /// back from the database for the last such row.
  /// </summary>
  string _InsertedAutoIncrement = "0"; // keep track of auto increment valus after insert
  public string InsertedAutoIncrement{
   get{
    return _InsertedAutoIncrement;
   }
  }
  /// <summary>
  /// Filled through the out parameter of each SetLock call in SetLockingAllRows.
  /// </summary>
  public string rrLockMessage = string.Empty;	// used to deliver lock messages to user
  VelvoVex.SQL.Data.DataAccessType _DAT;
  public VelvoVex.SQL.Data.DataAccessType DAT{
   get{
    return _DAT;
   }
   set{
    // check if there is a change in DAT
    if(_DAT != value){
     _DAT = value;
     // Each column gets the new mode, and key columns re-evaluate their read-only state, since
     // keys are entered on insert but fixed on update. When the constructor sets the mode, no
     // columns exist yet, so this loop does nothing.
     foreach(clsRRColumn rrC in this.Columns){
      rrC.DAT = _DAT;
      if(rrC.PK){
       rrC.CheckPKReadOnly();
      }
     }
     // Entering Insert clears the dirty flag, so SaveToDb writes no new row until a control edit
     // sets the flag again.
     if(value == VelvoVex.SQL.Data.DataAccessType.Insert){
      this.bAddDirtyFlag = false;
     }
     OnDATchanged(new EventArgs());
    }
   }
  }
  #endregion

  #region local fields/Properties
  /// <summary>
  /// Raised while SelectData or ReloadAutoDbValues fill the table from a query, and lowered on each
  /// exit path that returns normally.
  /// </summary>
  protected bool bTablePopulating = false;
  /// <summary>
  /// Stops BindTable from binding the controls twice; ClearTableBind resets it so the controls can
  /// be bound again.
  /// </summary>
  protected bool frmControlsBound = false;
  /// <summary>
  /// Set by SetupPrimaryKeys when the key has exactly one column and that column is auto-increment.
  /// </summary>
  public bool SinglePkAutoNumber =false;
  public clsLockControl cLockControl;
  public rrDbFilterCollection rrDbFilterColl;
  /// <summary>
  /// Both are set by CreateWriteString when it meets an auto-increment column, and WriteNewToDb
  /// uses them to read the generated value back into the row.
  /// </summary>
  protected bool AutoIncrementInserted = false;
  /// <summary>
  /// Lets ResetDatagrid apply the grid column styles only once.
  /// </summary>
  protected bool DataGridColumnStylesSet = false;
  protected clsRRColumn AutoIncrementCol;
  protected rrDataGrid frmDataGrid;

  public rrDataView dvResults;
  /// <summary>
  /// Used to look if any non-PK fields have been changed since loading.
  /// If this value is false data writes wil be avoided.
  /// </summary>
  public bool bAddDirtyFlag = false;
  #endregion

  #region initialise
  /// <summary>
  /// Used to create a rrDataTbale. All data structure information comes from the RRTableDetails
  /// object.
  /// </summary>
  /// <param name="TD">VelvoVex.SQL.Data.RRTableDetails</param>
  /// <param name="rrdatamgr">rrDataManager</param>
  /// <param name="rrPKcollection">rrPrimaryKeyCollection</param>
  /// <param name="rrDbFCollection">rrDbFilterCollection</param>
  /// <param name="tableDAT">VelvoVex.SQL.Data.DataAccessType</param>
  public rrDataTable(RRTableDetails TD,rrDataManager rrdatamgr, rrPrimaryKeyCollection rrPKcollection,rrDbFilterCollection rrDbFCollection,DataAccessType tableDAT){
   // The data manager is stored first because SetupTable uses its connection for the lock control.
   // The view exists before any column, and key columns are created last.
   this.rrDataMgr = rrdatamgr;
   this.rrDbFilterColl = rrDbFCollection;
   this.DAT = tableDAT;
   dvResults = new rrDataView(this);
   SetupTable(TD);
   SetupPrimaryKeys(rrPKcollection);
  }
  /// <summary>
  /// Runs the main constructor first, so the grid is still null during setup, and every column's
  /// binding choice is made later in BindTable.
  /// </summary>
  public rrDataTable(RRTableDetails TD,rrDataManager rrdatamgr, rrPrimaryKeyCollection rrPKcollection,rrDbFilterCollection rrDbFCollection,DataAccessType tableDAT,rrDataGrid frm_DataGrid) : this(TD,rrdatamgr,rrPKcollection,rrDbFCollection,tableDAT){
   this.frmDataGrid = frm_DataGrid;
  }

  public virtual void SetDatagrid(rrDataGrid frm_DataGrid){
   this.frmDataGrid = frm_DataGrid;
  }
  /// <summary>
  /// Each key entry is created as a column and then gathered, in collection order, into the table's
  /// PrimaryKey array. A null or empty collection leaves the table without a key, so lock codes
  /// become empty and updates get no key conditions.
  /// </summary>
  protected void SetupPrimaryKeys(rrPrimaryKeyCollection rrPKcollection){
   if(rrPKcollection != null && rrPKcollection.Count >0){
    int i = 0;
    DataColumn[] PKcols = new DataColumn[rrPKcollection.Count];
    foreach(object obj in rrPKcollection){
     rrPrimaryKey rrPK = (rrPrimaryKey)obj;
     CreateRRColumn(rrPK.PK_details,rrPK.PK_ctrl,rrPK.PK_label,rrPK.PK_ctrl_Shared,rrPK.PK_details.AlwaysHidden);
     PKcols[i] = this.Columns[rrPK.PK_details.DbName];
     i++;
    }
    this.PrimaryKey = PKcols;
    // In the constructor no columns exist before the keys, so Columns[0] is the single key column
    // here. For example, one auto-increment Id key gives i = 1 and SinglePkAutoNumber = true,
    // while two keys give i = 2 and leave it false.
    if (i == 1 
     && GetColumn(this.Columns[0].ColumnName).AutoIncrement){
     this.SinglePkAutoNumber = true;
    }
   }
  }
  private void SetupTable(RRTableDetails TD){
			
   _dbName = TD.DbName;
   this.TableName = TD.Name;
   this.FriendlyName = TD.FriendlyName;
   this.LocksOn = TD.LocksOn;

   #region Locking Setup
   // Setup lock objects if required.
   if(LocksOn){
    // The lock control exists only when locks are on; the lock methods rely on LocksOn or GotLock
    // before touching it.
    this.cLockControl = new clsLockControl(rrDataMgr.SqlCon);
   }
   #endregion
  }
  /// <summary>
  /// This method is used to bind all rrColumns to their associated evsaNor.
  /// The rrColumn points its Column Value to the Control Text and vice-a-vis.
  /// </summary>
  public void BindTable(){
   // Columns shown in the grid bind to the dvResults view, so the grid and the controls share the
   // same current row; all other columns bind to the table itself.
   if(this.frmControlsBound == false){
    foreach(clsRRColumn rrC in this.Columns){
     if(frmDataGrid != null && rrC.DataGridColumn != null){
      rrC.SetBindControl(dvResults);
     }else{
      rrC.SetBindControl(this);
     }
    }
    this.frmControlsBound = true;
   }
  }
  #endregion

  #region RRColumn Methods
  /// <summary>
  /// Add rrColumn with no Control or Label pointer.
  /// Used when some fields are filled with derived values automatically.
  /// </summary>
  /// <param name="rrCD">RRColumnDetails</param>
  public void CreateRRColumn(RRColumnDetails rrCD){
   // Each overload checks the details, builds the column with whatever control, label or header it
   // is given and adds it. Columns with incomplete details are skipped after a message.
   if(TestColumnSettings(rrCD)){
    clsRRColumn rrC = new clsRRColumn(rrCD,this);
    AddColumnToRRTable(rrC);
   }
  }
  public void CreateRRColumn(RRColumnDetails rrCD,bool AlwaysHidden){
   if(TestColumnSettings(rrCD)){
    // AlwaysHidden is written onto the caller's own details object before the column is built, so
    // that object keeps the value afterwards.
    rrCD.AlwaysHidden = AlwaysHidden;
    clsRRColumn rrC = new clsRRColumn(rrCD,this);
    AddColumnToRRTable(rrC);
   }
  }
  public void CreateRRColumn(RRColumnDetails rrCD,VelvoVex.Controls.rrControl Control){
   if(TestColumnSettings(rrCD)){
    clsRRColumn rrC = new clsRRColumn(rrCD,this,Control);
    AddColumnToRRTable(rrC);
   }
  }
  public void CreateRRColumn(RRColumnDetails rrCD, rrControl Control, bool Control_shared, bool AlwaysHidden){
   if(TestColumnSettings(rrCD)){
    rrCD.AlwaysHidden = AlwaysHidden;
    clsRRColumn rrC = new clsRRColumn(rrCD,this,Control,Control_shared);
    AddColumnToRRTable(rrC);
   }
  }
  public void CreateRRColumn(RRColumnDetails rrCD, rrControl Control, Label ctrlLabel){
   if(TestColumnSettings(rrCD)){
    clsRRColumn rrC = new clsRRColumn(rrCD,this,Control,ctrlLabel);
    AddColumnToRRTable(rrC);
   }
  }
  public void CreateRRColumn(RRColumnDetails rrCD, rrControl Control, Label ctrlLabel, bool Control_Shared, bool AlwaysHidden){
   if(TestColumnSettings(rrCD)){
    rrCD.AlwaysHidden = AlwaysHidden;
    clsRRColumn rrC = new clsRRColumn(rrCD,this,Control,ctrlLabel,Control_Shared);
    AddColumnToRRTable(rrC);
   }		
  }
  public void CreateRRColumn(RRColumnDetails rrCD, rrControl Control, rrGroupHeader ctrlHeader){
   if(TestColumnSettings(rrCD)){
    clsRRColumn rrC = new clsRRColumn(rrCD,this,Control,ctrlHeader);
    AddColumnToRRTable(rrC);
   }
  }
  public void CreateRRColumn(RRColumnDetails rrCD, rrControl Control, rrGroupHeader ctrlHeader, bool Control_Shared, bool AlwaysHidden){
   if(TestColumnSettings(rrCD)){
    rrCD.AlwaysHidden = AlwaysHidden;
    clsRRColumn rrC = new clsRRColumn(rrCD,this,Control,ctrlHeader,Control_Shared);
    AddColumnToRRTable(rrC);
   }
  }
  /// <summary>
  /// Checks the passed columndetails for
  /// app data type
  /// friendly label
  /// report an error if they are not found
  /// </summary>
  /// <param name="rrCD"></param>
  /// <returns>false if errors found</returns>
  private bool TestColumnSettings(RRColumnDetails rrCD){
   // A missing application data type or an empty friendly name counts as incomplete. The user is
   // told, and false makes the caller skip the column while the table keeps loading.
   if(rrCD.AppDataType != null && rrCD.FriendlyName != string.Empty){
    return true;
   }else{
    rrMessageBox.Show("Settings for column '" + this.FriendlyName + "."  + rrCD.DbName + "' could not be found. The table will continue to load without this field, but the error could cause further problems.","Data Setup Error");
    return false;
   }
  }
  protected virtual void AddColumnToRRTable(clsRRColumn rrC){
   // Every column shares the manager's transaction, so its own SQL runs inside the same unit of
   // work as the table's writes.
   rrC.TransSQL = rrDataMgr.SqlTrans;
   //Update the writable flag
   if(!HasWritePermission && rrC.UserAccessLevel == "W"){
    HasWritePermission = true;
   }
   this.Columns.Add(rrC);
   // These subscriptions connect each column to rrC_ResetDependantField and to the dirty flag used
   // by SaveToDb.
   rrC.ResetDependantField += new rrColumnDependancyHandler(rrC_ResetDependantField);
   rrC.WriteColumnValueChanged += new EventHandler(rrC_WriteColumnValueChanged);
  }

  public void AddRow(){
   DataRow newRow;
   newRow = this.NewRow();
  }
  public clsRRColumn GetColumn(string col){
   return (clsRRColumn)this.Columns[col];
  }
  /// <summary>
  /// Builds one row from the controls: auto-increment columns and columns without a control keep
  /// their defaults. If Rows.Add throws, for example on a key constraint, the message is shown and
  /// false is returned.
  /// </summary>
  public bool NewRowWrite(){
   DataRow newRow;

   newRow = this.NewRow();
   try{
    foreach(clsRRColumn rrC in this.Columns){
     if(!rrC.AutoIncrement && rrC.HasFrmControl){
      newRow[rrC.ColumnName] = rrC.frmCtrlValue();
     }
    }
    this.Rows.Add(newRow);
    return true;
   }catch(Exception e){
    System.Windows.Forms.MessageBox.Show(e.Message);
    return false;
   }
  }
  #endregion
   
  #region SELECT / INSERT / UPDATE / DELETE

   /// <summary>
   /// Makes sure filters exist, runs the SELECT into this table, raises DbRecordSelected, and
   /// refreshes the grid. Then it either handles an empty result or binds the controls and locks
   /// the rows. Any failure is rethrown with the method name prefixed and the original exception
   /// kept as the inner one.
   /// </summary>
   public virtual bool SelectData(){
    string qry;
    try{
     bTablePopulating = true;

     // Filters are generated when the collection is missing or empty, so CreateSelectString always
     // has a collection to read.
     if(rrDbFilterColl == null || rrDbFilterColl.Count ==0){
      AutoGenerateDbFilters();
     }

     qry = CreateSelectString();
     rrDataMgr.SqlTrans.QueryAsDataTable(qry,this);
     OnDbRecordSelected(new EventArgs());
     ResetDatagrid();

     // With no rows and SelectRequireResult false, an Update table switches to Insert so the next
     // save creates the record, while a Select table stays read-only. Binding and locking are
     // skipped in both cases.
     if(this.Rows.Count < 1){
      if(this._SelectRequireResult){
       rrMessageBox.Show("No data was returned from rr (db)","Selection Error");
       bTablePopulating = false;
       return false;
      }else{
       if(this.DAT != DataAccessType.Select){
        this.DAT = DataAccessType.Insert;
       }
       bTablePopulating = false;
       return true;
      }
     }
     
     this.BindTable();

     SetLockingAllRows();
     bTablePopulating = false;
     return true;
    }catch(Exception e){
     throw new Exception("Error on RRtable.SelectData : " + e.Message,e);
    }
   }
   /// <summary>
   /// Reads rrDbFilterColl.Count, so the collection must exist; SelectData guarantees this before
   /// calling. For columns Id and Name, one filter and OrderSelectBy "Name", the result is "SELECT
   /// Id, Name FROM tbl WHERE (filter) ORDER BY Name".
   /// </summary>
   private string CreateSelectString(){
    string qry = "SELECT ";
    bool bFirst = false;
    // Column fields
    foreach(clsRRColumn col in Columns){
     if(bFirst){
      qry += ", " + col.ColumnName;
     }else{
      qry += col.ColumnName;
      bFirst = true;
     }
    }
    qry+= " FROM " + this.DbTableName + " ";
    // Where clause
    if(rrDbFilterColl.Count>0){
     qry+="WHERE ";
     bFirst = false;
     foreach(rrDbFilter rrDbF in rrDbFilterColl){
      if(bFirst){
       qry+= "AND (" + rrDbF.ToSql() + ") ";
      }else{
       qry+="(" + rrDbF.ToSql() + ") ";
       bFirst = true;
      }
     }
    }
    // Order By clause
    if(this.OrderSelectBy != string.Empty){
     qry += "ORDER BY " + this.OrderSelectBy;
    }
    return qry;
   }

   /// <summary>
   /// Validates every control first, makes sure an Added row exists, asks rollback handlers whether
   /// to cancel, then inserts each Added row separately, and raises the changed and written events
   /// only when every row gets through.
   /// </summary>
   public virtual bool WriteNewToDb(){
    OnDbBeforeRecordValidate(new EventArgs());
    foreach(clsRRColumn rrC in Columns){
     if(rrC.rrFrmCtrl != null){
      // The first control that fails validation ends the save before any event that follows or any
      // SQL.
      if(rrC.validate(Convert.ToString(rrC.frmCtrlValue()))==false){
       return false;
      }
     }
    }

    bool Cancel;
    // When controls are not bound and no Added row exists yet, one is built from the control
    // values; when bound, only rows already in Added state are written.
    if(!frmControlsBound){
     if(this.Select(null,null,DataViewRowState.Added).Length ==0){
      if(!this.NewRowWrite()){
       return false;
      }
     }
    }

    OnDbRollbackSave(new EventArgs(),out Cancel);
    if(Cancel){
     return false;
    }
    OnDbBeforeRecordChanged(new EventArgs());
    OnDbBeforeRecordWrite(new EventArgs());
    string qry;
    int rowsProcessed = 0;
    // rowsProcessed counts successful inserts and is passed to CancelWrite. For example, if the
    // third Added row fails, the grid is moved to index 2.
    foreach(DataRow row in Rows){
     if(row.RowState == DataRowState.Added){
      if(BeforeRowInsert(row) == false){
       CancelWrite(rowsProcessed);
       return false;
      }
      qry = CreateWriteString(row);
      try{
       // A statement that reports false is neither counted nor treated as an error, and its row
       // stays Added.
       if(rrDataMgr.SqlTrans.ExecuteNoReturn(qry)){
        rrDataMgr.DataBaseWrittenTo = true;
        if(AutoIncrementInserted){
         // The generated key is read back and stored in the row before AcceptChanges, so the row
         // keeps the database's value.
         _InsertedAutoIncrement = rrDataMgr.SqlTrans.GetLastAutoIncrement(this.TableName,AutoIncrementCol.ColumnName);
         row[AutoIncrementCol.ColumnName] = _InsertedAutoIncrement;
        }
        BindTable();
        // After the first successful insert, the table moves to Update mode, so a later SaveToDb
        // updates rather than inserts.
        DAT = DataAccessType.Update;
        // Makes the row Unchanged so a later WriteUpdateToDb does not send it again.
        row.AcceptChanges();
        // A false result from the after-insert hook stops the save, although this row is already
        // written and accepted.
        if(AfterRowInsert(row) == false){
         return false;
        }
        rowsProcessed++;
       }
      }catch(Exception e){
       rrMessageBox.Show(e.Message,e.Source);
       CancelWrite(rowsProcessed);
       return false;
      }
     }
    }
    OnDbRecordChanged(new EventArgs());
    OnDbRecordWritten(new EventArgs());
    return true;
   }
   /// <summary>
   /// Rebinds the controls and, when a grid exists, moves it to the given row position.
   /// </summary>
   protected void CancelWrite(int RowIndex){

    this.BindTable();
    if(frmDataGrid != null){
     frmDataGrid.CurrentRowIndex = RowIndex;
    }
   }
   /// <summary>
   /// Auto-increment and derived columns are left out of both the name list and the value list in
   /// the same column order, so names and values line up. For columns Id (auto), Name and Qty the
   /// text is "INSERT INTO tbl(Name, Qty) VALUES (" plus the two SqlValue results plus ")".
   /// </summary>
   protected virtual string CreateWriteString(DataRow r){
    bool notFirst = false;
    string qry = "INSERT INTO " + DbTableName + "(";
    // Insert all db Field names ie tablename.fieldname
    foreach(clsRRColumn rrC in this.Columns){
     if(rrC.AutoIncrement == false && rrC.Derived==false){
      if(notFirst){
       qry += ", " + rrC.ColumnName;
      }else{
       qry += rrC.ColumnName;
       notFirst = true;
      }
     }else if(rrC.AutoIncrement){
      AutoIncrementInserted = true;
      AutoIncrementCol = rrC;
     }
    }
    qry += ") VALUES (";
    notFirst = false;
    foreach(clsRRColumn rrC in this.Columns){
     if(rrC.AutoIncrement == false && rrC.Derived == false){
      if(notFirst){
       qry += ", " + rrC.SqlValue(r[rrC.ColumnName]);
      }else{
       qry += rrC.SqlValue(r[rrC.ColumnName]);
       notFirst = true;
      }
     }
    }
    qry += ")";
    return qry;
   }

   /// <summary>
   /// For each Modified row the controls are validated again, rollback handlers may cancel, the
   /// hook runs, and one UPDATE is executed. Any failure or exception returns false, while rows
   /// handled earlier stay written and accepted.
   /// </summary>
   public virtual bool WriteUpdateToDb(){
    string qry;
    foreach(DataRow row in Rows){
     if(row.RowState == DataRowState.Modified){
      try{
       OnDbBeforeRecordValidate(new EventArgs());
       foreach(clsRRColumn rrC in Columns){
        if(rrC.rrFrmCtrl != null){
         if(rrC.validate(Convert.ToString(rrC.frmCtrlValue()))==false){
          return false;
         }
        }
       }
       bool Cancel;
       OnDbRollbackSave(new EventArgs(),out Cancel);
       if(Cancel){
        return false;
       }
       OnDbBeforeRecordChanged(new EventArgs());
       OnDbBeforeRecordUpdate(new EventArgs());

       if(BeforeRowUpdate(row) == false){
        return false;
       }
       qry = CreateUpdateString(row);

       // The row is accepted only when the statement reports success; otherwise it stays modified
       // and the save reports failure.
       if(rrDataMgr.SqlTrans.ExecuteNoReturn(qry)){
        rrDataMgr.DataBaseWrittenTo = true;
       }else{
        return false;
       }
       // Accepting the row after a successful statement makes it Unchanged, so a repeated save
       // skips it.
       row.AcceptChanges();
       if(AfterRowUpdate(row) == false){
        return false;
       }
       OnDbRecordChanged(new EventArgs());
       OnDbRecordUpdated(new EventArgs());
      }catch(Exception e){
       rrMessageBox.Show(e.Message);
       return false;
      }
     }
    }
    return true;
   }
   /// <summary>
   /// SET lists every column that is not a key, auto-increment or derived; WHERE joins one equality
   /// per key column with AND. For key Id and column Name this gives "Update tbl SET Name =
   /// &lt;value&gt; WHERE (Id = &lt;value&gt;) ".
   /// </summary>
   private string CreateUpdateString(DataRow row){
    bool notFirst = false;
    string qry = "Update " + DbTableName + " SET ";
    foreach(clsRRColumn rrC in Columns){
     if(rrC.PK == false && rrC.AutoIncrement == false && rrC.Derived == false){
      if(notFirst){
       qry += ", " + CreateUpdateStringSet(rrC,row);
      }else{
       qry += CreateUpdateStringSet(rrC,row);
       notFirst = true;
      }
     }
    }
    // WHERE clause
    qry += "WHERE ";
    clsRRColumn rrPKcol;
    notFirst = false;
    foreach(DataColumn PKcol in this.PrimaryKey){
     rrPKcol = (clsRRColumn)Columns[PKcol.ColumnName];
     if(notFirst){
      qry += " AND (" + rrPKcol.ColumnName + " = " + rrPKcol.SqlValue(row[rrPKcol.ColumnName]) + ") ";
     }else{
      qry += "(" + rrPKcol.ColumnName + " = " + rrPKcol.SqlValue(row[rrPKcol.ColumnName]) + ") ";
      notFirst = true;
     }
    }
    return qry;
   }
   private string CreateUpdateStringSet(clsRRColumn rrC,DataRow row){
    return rrC.ColumnName + " = " + rrC.SqlValue(row[rrC.ColumnName]) + " "; 
   }
   /// <summary>
   /// Empties the table, then fills any empty filter value from the control of the column with the
   /// filter's field name, so the new select follows what the user entered. A filter whose column
   /// lookup fails is rethrown with the field name.
   /// </summary>
   public bool Reload(){
    this.Clear();
    if(rrDbFilterColl != null){
     foreach(rrDbFilter rrDbF in rrDbFilterColl){
      if(rrDbF.Value == string.Empty){
       try{
        clsRRColumn rrC = GetColumn(rrDbF.FieldName);
        rrDbF.Value = rrC.frmCtrlValue().ToString();
       }catch(Exception e){
        throw new Exception("rrDataTable" + this.TableName + " Can not find dbFilter Control for " + rrDbF.FieldName + " : " + e.Message,e);
       }
      }
     }
    }
    return SelectData();
   }
   /// <summary>
   /// Applies column styles only once, points the grid at dvResults and updates its row count;
   /// returns false when no grid is attached.
   /// </summary>
   public bool ResetDatagrid(){
    if(frmDataGrid!= null){
     if(DataGridColumnStylesSet == false){
      DataGridColumnStylesSet = VelvoVex.Data.CtrlSetup.clsDataGrid.SetupColumnStyles(frmDataGrid,this);
     }
     frmDataGrid.SetDataView(dvResults);
     frmDataGrid.SetNewRowCount(this.Rows.Count);
     return true;
    }
    return false;
   }

   /// <summary>
   /// Saves first and then reruns the select without binding or locking, so values produced by the
   /// database appear in the rows. The query runs after the save whatever its result, and the
   /// method returns true.
   /// </summary>
   public bool ReloadAutoDbValues(){
    this.SaveToDb();
    bTablePopulating = true;
    string qry = CreateSelectString();
    rrDataMgr.SqlTrans.QueryAsDataTable(qry,this);
    bTablePopulating = false;
    return true;
   }
   #endregion

  #region lock handling
   public bool SetLockingAllRows(){
    // Locks are taken only once per load, in Update mode with locking on. A table with no rows
    // passes the loop untouched and still ends with GotLock true.
    if(DAT == DataAccessType.Update && LocksOn == true && GotLock == false){
     string LockCode;
     bool bSuccess = true;
     foreach(DataRow row in this.Rows){
      // After a failed lock the next pass stops. For example, if the second of three rows cannot
      // be locked, the manager is made read-only and false comes back before the third row is
      // tried.
      if(bSuccess == false){
       return false;
      }
      LockCode = GetLockCode(row);
      bSuccess = this.cLockControl.SetLock(TableName,LockCode,LockTypes.Editing,out rrLockMessage);
      if(bSuccess == false){
       rrDataMgr.SetDAT_ReadOnly();
       rrDataMgr.SetReadOnly(true);
      }else{
       // Each successful lock switches the manager out of read-only mode.
       rrDataMgr.SetReadOnly(false);
      }
     }
     if(bSuccess){
      GotLock = bSuccess;
     }else{
      return false;
     }
    }
    return true;
   }

   public void ClearLocking(DataRow row){
    if(GotLock){
     // default. unique PK
     string LockCode = GetLockCode(row);
     cLockControl.ClearLock(this.TableName,LockCode);
    }
   }
   /// <summary>
   /// Releases the lock of every row; if a release fails, GotLock stays true so a later call can
   /// try again.
   /// </summary>
   public bool ClearLockingAllRows(){
    bool bSuccess = true;
    if(GotLock){
     // default. unique PK
     foreach(DataRow row in this.Rows){
      if(bSuccess==false){
       return false;
      }
      string LockCode = GetLockCode(row);
      bSuccess = cLockControl.ClearLock(this.TableName,LockCode);
     }
     if(bSuccess){
      GotLock = false;
     }else{
      return false;
     }
    }
    return true;
   }
   private string GetLockCode(){
    // default. unique PK
    return GetLockCode(this.Rows[0]);
   }
   /// <summary>
   /// A single key uses its value as text. A composite key concatenates the key values and uses the
   /// string's hash, so keys 12 and 7 become the hash of "127". With no key, the code is empty, and
   /// the result is escaped for SQL in every case.
   /// </summary>
   protected virtual string GetLockCode(DataRow row){
    // default. unique PK
    string LockCode = string.Empty;
    if(this.PrimaryKey.Length > 1){
     string PkVals = string.Empty;
     int hashCode;
     foreach(DataColumn pkcol in PrimaryKey){
      PkVals += row[pkcol.ColumnName].ToString();
     }
     hashCode = PkVals.GetHashCode();
     LockCode = hashCode.ToString();
    }else if(this.PrimaryKey.Length == 1){
     LockCode = row[PrimaryKey[0].ColumnName].ToString();
    }
    return SqlFunc.Escape(LockCode);
   }
   /// <summary>
   /// Builds the lock code from filter values instead of row values: with a composite key, the hash
   /// of all filter values joined; otherwise the value of the only filter, or empty when there is
   /// no single filter.
   /// </summary>
   public string GetFilterCode(){
    // get a lock code for this table incorporating the rrFilter code.
    // Filter code is used to create a standard lock code on lock tables
    // TableName+PrimaryKey+FilterKey
    if(rrDbFilterColl != null && rrDbFilterColl.Count >=0){
     string LockCode = string.Empty;
     if(this.PrimaryKey.Length > 1){
      string PkVals = string.Empty;
      foreach(rrDbFilter rrDbF in rrDbFilterColl){
       PkVals += rrDbF.Value.ToString();
      }
      LockCode = PkVals.GetHashCode().ToString();
     }else if(rrDbFilterColl.Count == 1){
      LockCode = rrDbFilterColl.Item(0).Value.ToString();
     }
     return SqlFunc.Escape(LockCode);
    }
    return string.Empty;
   }
  #endregion

  #region populated table management
   public void SetReadOnly(bool RO){
    foreach(object rrC in this.Columns){
     ((clsRRColumn)rrC).SetControlReadOnly(RO);
    }

   }
   public void SetToDefaultValue(){
    foreach(object rrC in this.Columns){
     ((clsRRColumn)rrC).SetToDefaultValue();
    }
   }
   /// <summary>
   /// Unbinds every column only when bound, and resets the flag so BindTable binds again
   /// afterwards.
   /// </summary>
   public void ClearTableBind(){
    if(this.frmControlsBound){
     foreach(object rrC in this.Columns){
      ((clsRRColumn)rrC).ClearBindControl();
     }
     this.frmControlsBound = false;
    }
   }
  #endregion

  #region rrTable / rrControl Interface
   public bool EnsureSavedToDB(){
    // This method should be called when the table may not be saved
    // to the database for some reason like a parent field being changed but data not yet synced to DB.
    if(this.DAT == DataAccessType.Insert){
     if(this.WriteNewToDb()){
      BindTable();
      this.DAT = DataAccessType.Update;
      foreach(rrDbFilter rrDbF in this.rrDbFilterColl){
       rrDbF.Value = this.Rows[0][rrDbF.FieldName].ToString();
      }
      return true;
     }else{
      return false;
     }
    }else if(this.DAT == DataAccessType.None){
     return false;
    }
    return true;
   }
   public bool SaveToDb(bool SoftWarningOn){
    return this.SaveToDb();
   }
   /// <summary>
   /// Save any changes to table back to Database
   /// </summary>
   public virtual bool SaveToDb(){
    // Insert writes only with write permission and a dirty flag. Update writes only with
    // permission. Select and None succeed without writing, and any other mode returns false.
    if(this.DAT == DataAccessType.Insert){
     if(HasWritePermission && bAddDirtyFlag){
      return this.WriteNewToDb();
     }else{
      return true;
     }
    }else if(this.DAT == DataAccessType.Select){
     return true;
    }else if(this.DAT == DataAccessType.Update){
     if(HasWritePermission){
      return this.WriteUpdateToDb();
     }else{
      return true;
     }
    }else if(this.DAT == DataAccessType.None){
     return true;
    }
    return false;
   }
   public virtual bool ValidateControlValues(){
    // Stops at the first column whose control value fails validation.
    foreach(clsRRColumn rrC in this.Columns){
     if(rrC.rrFrmCtrl != null){
      if(rrC.validate(rrC.frmCtrlValue().ToString())==false){
       return false;
      }
     }
    }
    return true;
   }
   public ArrayList UpdateLookupCondition(Object sender,EventArgs e,string tableinstance,string field){
    // Returns a one-element list holding the field's control value; any failure, such as an
    // unknown field, yields null instead.
    try{
     clsRRColumn rrC = (clsRRColumn)this.Columns[field];
     ArrayList ar = new ArrayList();
     ar.Add(rrC.frmCtrlValue().ToString());
     return ar;
    }catch{
     return null;
    }
   }
   // conditions field update values is set from.
   public void SetupLookupConditionOnChange(string ConditionField,string LookupField){
    // Records LookupField as dependent on ConditionField; when that column raises
    // ResetDependantField, rrC_ResetDependantField blanks the dependent control.
    clsRRColumn rrC = (clsRRColumn)this.Columns[ConditionField];
    rrC.DependantFields.Add(LookupField);
   }
   private void rrC_ResetDependantField(object sender,EventArgs e,string dependantField){
    // Empties the control of the dependent column named by the event.
    clsRRColumn rrC = (clsRRColumn)this.Columns[dependantField];
    rrC.SetFrmCtrlValue(string.Empty);
   }
   #endregion

  #region rrTable generated events
   private void rrC_WriteColumnValueChanged(object sender, EventArgs e){
    // set flag for inserts.
    bAddDirtyFlag = true;
   }
  #endregion
   
  #region row override methods.
  /// <summary>
  /// Each hook returns true by default. In WriteNewToDb a false from BeforeRowInsert calls
  /// CancelWrite before the row is sent, while a false from an after hook stops the save after the
  /// row is already written.
  /// </summary>
  protected virtual bool BeforeRowInsert(DataRow row){
   return true;
  }
  protected virtual bool AfterRowInsert(DataRow row){
   return true;
  }
  protected virtual bool BeforeRowUpdate(DataRow row){
   return true;
  }
  protected virtual bool AfterRowUpdate(DataRow row){
   return true;
  }
  #endregion

  #region rr Filter Handling
  /// <summary>
  /// To be overridden by detailed table objects in application level.
  /// allows rrTable to create its own filter definitions at runtime if and when required.
  /// eg derived filter values.
  /// </summary>
  public virtual void AutoGenerateDbFilters(){
   // The base version only guarantees an empty collection exists, creating one on the manager's
   // connection or clearing the old one; overrides add their own filters after this.
   if(this.rrDbFilterColl == null){
    this.rrDbFilterColl = new rrDbFilterCollection(rrDataMgr.SqlCon);
   }else{
    this.rrDbFilterColl.Clear();
   }
  }
  #endregion

  #region datagrid
  /// <summary>
  /// Calling SetupEditableDatagrid() will set the datasource of the datagrid
  /// with the current settings.
  /// This will not work for forms with many datagrids that require different styles.
  /// </summary>
  public void SetupEditableDatagrid(){
   if(frmDataGrid != null){
    // Styles are applied here every time, not just once. New grid rows are allowed only when the
    // table can insert or update.
    VelvoVex.Data.CtrlSetup.clsDataGrid.SetupColumnStyles(frmDataGrid,this);
    DataGridColumnStylesSet = true;
    frmDataGrid.DataSource = dvResults;
    if(DAT == DataAccessType.Insert || DAT == DataAccessType.Update){
     dvResults.AllowNew = true;
    }
   }
  }
  #endregion

 }// End of Table
}
