/*
 * Saves a record only while a linked control meets a chosen condition, using the base table's
 * insert and update paths. When the condition fails, an update deletes the record and an insert is
 * skipped as a success. A change of the control's value marks the table dirty so that the next
 * save tests the condition again.
 */
using System;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls;
namespace VelvoVex.Data{
 public class rrDataTableConditionalLink : rrDataTable{
  LinkConditions LinkCondition;
  VelvoVex.Controls.rrControl Condtn_rrCtrl;
  
  #region initialise
   public rrDataTableConditionalLink(RRTableDetails TD,rrDataManager rrdatamgr, rrPrimaryKeyCollection rrPKcollection,rrDbFilterCollection rrDbFCollection,DataAccessType tableDAT,VelvoVex.Controls.rrControl ConditionCtrl,LinkConditions lnk_condition):base(TD,rrdatamgr,rrPKcollection,rrDbFCollection,tableDAT){
    LinkCondition = lnk_condition;
    Condtn_rrCtrl = ConditionCtrl;
    // The control stays subscribed for the table's lifetime, so each of its value changes sets the
    // dirty flag.
    Condtn_rrCtrl.ValueChanged += new EventHandler(Condtn_rrCtrl_ValueChanged);
   }
  #endregion
  
  #region private methods & events
   /// <summary>
   /// The WHERE clause joins one equality per key column using each column's current value. After a
   /// successful delete, the controls are unbound, the first row is removed, and the table returns
   /// to Insert mode with default values, which also clears the dirty flag.
   /// </summary>
   private bool DeleteRecord(){
    OnDbBeforeRecordChanged(new EventArgs());
    string qry;
    qry = "DELETE FROM " + this.DbTableName + " WHERE ";
    bool notFirst = false;
    foreach(clsRRColumn rrC in this.Columns){
     if(rrC.PK){
      if(notFirst){
       qry += "AND ";
      }
      qry += rrC.DbName + " = " + rrC.SqlValue() + " ";
      notFirst = true;
     }
    }
    bool success = rrDataMgr.SqlTrans.ExecuteNoReturn(qry);
    if(success){
     ClearTableBind();
     Rows[0].Delete();
     this.DAT = DataAccessType.Insert;
     SetToDefaultValue();
    }
    OnDbRecordChanged(new EventArgs());
    return success;
   }
  #endregion
   
  #region output methods
   public override bool WriteUpdateToDb(){
    if(ConditionMet() == true){
     return base.WriteUpdateToDb();
    }else{
     return DeleteRecord();
    }
   }

   /// <summary>
   /// When the condition holds, the dirty flag is forced on before the base insert runs; otherwise
   /// it is cleared and success is reported without writing.
   /// </summary>
   public override bool WriteNewToDb(){
    if(ConditionMet() == true){
     bAddDirtyFlag = true;
     return base.WriteNewToDb();
    }
    bAddDirtyFlag = false;
    return true;
   }

   private bool ConditionMet(){
    switch(LinkCondition){
     case LinkConditions.IsTrue:
      if(Condtn_rrCtrl.ValueIsTrue){
       return true;
      }else{
       return false;
      }
     case LinkConditions.IsFalse:
      if(Condtn_rrCtrl.ValueIsFalse){
       return true;
      }else{
       return false;
      }
     case LinkConditions.IsNotEmpty:
      if(!Condtn_rrCtrl.ValueIsEmpty){
       return true;
      }else{
       return false;
      }
     default:
      // Any other condition counts as unmet, so an update of such a table deletes the record.
      return false;
    }        	  
   }
  #endregion
  #region events
   private void Condtn_rrCtrl_ValueChanged(object sender, System.EventArgs e){
    // set flag for inserts.
    bAddDirtyFlag = true;
   }
  #endregion
 }// conditional link
}
