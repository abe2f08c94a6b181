/*
 * Loads the rows of one database table for a parent data object, wraps each row in a concrete
 * rrDataObject built by the subclass, and mirrors those objects in a DataTable shown through a
 * rrDataView. A grid attached with SetFormDataGrid displays that view; moving between rows saves
 * the previously current object and rebinds the grid columns to the newly selected one, while
 * control bindings attach form controls to the current object's fields. Save, commit, rollback,
 * undo, validate and refresh fan out to every object, and a deletion that leaves no live object
 * appends a blank one.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.DataGridCtrl;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for rrDataObjectCollection.
	/// </summary>
	public abstract class rrDataObjectCollection :CollectionBase 
	{

		protected SqlConnection sqlCon;
		protected SqlConnection sqlTrans;
		/// <summary>
		/// dtObjects gets its columns from the fields of the first object added, after which this
		/// stays true.
		/// </summary>
		private bool bDataTableSetup=false;
		private  RRTableDetails tabledetails;
		/// <summary>
		/// Objects added outside Write state minus deletions; DbSelect resets it and
		/// rrdObject_Deleted acts when it reaches zero.
		/// </summary>
		private int countlive=0;
		private bool musthaveone=false;
		private bool noselect=false;
		/// <summary>
		/// True only inside DbRollback, so grid and view events do not save and switch the current
		/// object midway.
		/// </summary>
		private bool RollBackInProgress=false;
		private clsDbSetup dbsetup;
		protected DataTable dtObjects;
		protected rrDataView dvObjects;
		protected rrDataObject parentObject;
		protected rrDataGrid frmdatagrid;
		private rrDataObject currentdataobject;
		private rrControlBindingCollection controlbindingslist;
		private bool DataGridRowChangeInProgress=false;
		protected ContextMenu cMenu; 
		protected MenuItem mnuNew;

		protected string dbTableName=string.Empty;
		private bool allowaddnew=true;
		private int CurrentIndex=-1;
		/// <summary>
		/// Text appended verbatim after the FROM clause by CreateSelectSql.
		/// </summary>
		protected abstract string CreateSelectSql_where();
		public abstract rrDataObject NewDataObject();
		public abstract rrDataObject NewDataObject(DataRow dbRow);

		
		/// <summary>
		/// Return an collection of rrDataObjs from the specified dbTable  
		/// </summary>
		/// <param name="tablename"></param>
		/// <param name="ParentDataObject"></param>
		public rrDataObjectCollection(string tablename,rrDataObject ParentDataObject):this(tablename,ParentDataObject,false,false,false)
		{
		}
		public rrDataObjectCollection(string tablename,rrDataObject ParentDataObject, bool MustHaveOneObject):this(tablename,ParentDataObject,MustHaveOneObject,false,false)
		{
		}
		/// <summary>
		/// NewDataObject and Add run here before a subclass constructor body has run, so overrides
		/// must not rely on fields the subclass sets in its own constructor.
		/// </summary>
		private rrDataObjectCollection(string tablename,rrDataObject ParentDataObject, bool MustHaveOneObject, bool OnlyOneLiveObject,bool NoSelectAllowed)
		{

			dbTableName=tablename;
			sqlCon=ParentDataObject.SqlCon;
			sqlTrans=ParentDataObject.SqlTrans;
			parentObject=ParentDataObject;
			musthaveone=MustHaveOneObject;
			noselect=NoSelectAllowed;
			dtObjects=new DataTable(tablename);
			dvObjects=new rrDataView(dtObjects);
			dvObjects.AllowNew=false;
			dbsetup=new clsDbSetup(sqlCon,dbTableName);
			#region Setup control binding collection
			controlbindingslist=new rrControlBindingCollection();
			controlbindingslist.ControlBindingAdded+=new rrControlBindingHandler(controlbindingslist_ControlBindingAdded);
			#endregion
			// Must come before DbSelect, which reads DefaultOrder from these table details when
			// building the query.
			tabledetails=dbsetup.GetRRTableSetup();
			#region Select
			if(!NoSelect)
			{
				// A parent in Write state gets one blank object without reading; otherwise rows
				// are loaded and a blank object is added if none came back. With the base Add and
				// AllowAddNew still at its default of true, position 0 then exists.
				if(parentObject.State!=rrDataObjectState.Write)
				{
					DbSelect();
					if(List.Count<=0) Add(NewDataObject());
				}
				else
				{
					Add(NewDataObject());
				}
				SetCurrentObject(Get(0));
			}
			#endregion
			#region ContextMenu
			IntializeMenu();
			#endregion
		}
		public bool AllowAddNew
		{
			get {return allowaddnew;}
			set {allowaddnew=value;}
		}
		public string Name
		{
			get{return dbTableName;}
		}
		public rrDataObject ParentObject
		{
			get{return parentObject;}
		}
		public clsDbSetup DbSetup
		{
			get{return dbsetup;}
		}
		public bool MustHaveOne
		{
			get{return musthaveone;}
		}
		public int CountLive
		{
			get{return countlive;}
		}
		public bool NoSelect
		{
			get{return noselect;}
		}
		public rrTableLayoutCollection Layout
		{
			get{return tabledetails.Layout;}
		}
		public string DefaultOrder
		{
			get{return tabledetails.DefaultOrder;}
		}
		private void SetupDataTable(rrDataObject rrdObject)
		{
			foreach(rrDataObjectField rrdoField in rrdObject.Fields)
			{
				dtObjects.Columns.Add(rrdoField.DbName,rrdoField.DataType);
			}
		}
		public event EventHandler DbChanged;
		protected void OnDbChanged()
		{
			if(DbChanged!=null)
				DbChanged(this,new EventArgs());
		}

		public virtual void Add(rrDataObject rrdObject)
		{
			// When adding is not allowed the object is silently dropped, except during DbSelect,
			// which allows adding while it loads.
			if(!AllowAddNew) return;

			if(!bDataTableSetup)
			{
				SetupDataTable(rrdObject);
				bDataTableSetup=true;
			}
			rrdObject.Deleted+=new EventHandler(rrdObject_Deleted);
			rrdObject.DbChanged+=new EventHandler(rrdObject_DbChanged);
			// Only objects outside Write state count as live, which decides when rrdObject_Deleted
			// appends a replacement.
			if(rrdObject.State!=rrDataObjectState.Write) countlive++;
			base.List.Add(rrdObject);
			dtObjects.Rows.Add(rrdObject.GetDataRow(dtObjects));
			// The constructor picks no current object when NoSelect is set, so the first object
			// added afterwards becomes current.
			if(NoSelect && CurrentDataObject==null)
			{
				SetCurrentObject(rrdObject);
			}
		}	
		/// <summary>
		/// Select current collection from db
		/// </summary>
		public void DbSelect()
		{
			// Clear runs OnClear, which commits every held object before the list empties; the
			// DataTable rows are dropped separately because Clear touches only the object list.
			Clear();
			dtObjects.Rows.Clear();
			countlive=0;
			string sqlexec=CreateSelectSql();
			
			DataTable dt=sqlTrans.QueryAsDataTable(sqlexec);
			// The previous AllowAddNew is restored in finally, so an exception from NewDataObject
			// or Add does not leave adding switched on.
			bool prevAllowAddNew=allowaddnew;
			allowaddnew=true;
			try
			{
				foreach(DataRow dr in dt.Rows)
				{
					rrDataObject rrdoObject=NewDataObject(dr);
					Add(rrdoObject);
				}
			}
			finally
			{
				allowaddnew=prevAllowAddNew;
			}
			dt.Dispose();
			
		}
		private string CreateSelectSql()
		{
			// For table Orders, WHERE text "WHERE ParentId=5" and DefaultOrder Date, this yields
			// "SELECT *  FROM Orders  WHERE ParentId=5 ORDER BY Date".
			string sqlexec="SELECT * ";						
			sqlexec+=" FROM "+ dbTableName+" ";
			sqlexec+=" "+CreateSelectSql_where();
			if(DefaultOrder!=string.Empty)sqlexec+=" ORDER BY "+DefaultOrder;
			return sqlexec;
		}
		/// <summary>
		/// Refresh current collection from db
		/// </summary>
		public void DbRefresh()
		{
			foreach(rrDataObject r in this)
			{
				r.DbRefresh();
			}
		}
		public void DbRefreshDbAutoValues()
		{
			foreach(rrDataObject r in this)
			{
				r.DbRefreshDbAutoValues();
			}
		}

		/// <summary>
		/// With MustHaveOne and the parent in Update state, an object still in Write state is
		/// marked dirty while nothing is yet stored or dirty, so at least one gets written. Saving
		/// stops at the first failure, and if no object ends in a state after Read in the enum's
		/// order, the user is told and false is returned.
		/// </summary>
		public virtual bool DbSave()
		{
			bool HasOneObectLive=false;
			//Save current
			foreach(rrDataObject r in this)
			{
				if(MustHaveOne)
				{
					if((!HasOneSavedOrDirty())&&(r.State==rrDataObjectState.Write)&&(ParentObject.State==rrDataObjectState.Update))
					{
						r.Dirty();
					}
				}
				if(!r.DbSave()) return false;
				if(r.State>rrDataObjectState.Read) HasOneObectLive=true;
			}
			if(MustHaveOne && !HasOneObectLive && ParentObject.State==rrDataObjectState.Update)
			{
				ParentObject.SendInfoMessage("You must enter a "+dbTableName, "Save Error");
				return false;
			}
			return true;
		}
		//Save everything	
		public bool DbCommit()
		{
			// Mirrors DbSave, calling DbCommit on each object, with the same forced-dirty step,
			// early stop and must-have-one message.
			bool HasOneObectLive=false;
			//Save current
			foreach(rrDataObject r in this)
			{
				if(MustHaveOne)
				{
					if((!HasOneSavedOrDirty())&&(r.State==rrDataObjectState.Write)&&(ParentObject.State==rrDataObjectState.Update))
					{
						r.Dirty();
					}
				}
				if(!r.DbCommit()) return false;
				if(r.State>rrDataObjectState.Read) HasOneObectLive=true;
			}
			if(MustHaveOne && !HasOneObectLive && ParentObject.State==rrDataObjectState.Update)
			{
				ParentObject.SendInfoMessage("You must enter a "+dbTableName, "Save Error");
				return false;
			}
			return true;
		}
		public bool DbRollback()
		{
			RollBackInProgress=true;
			foreach (rrDataObject rrdo in this)
			{
				if(!rrdo.DbRollback())
				{
					RollBackInProgress=false;
					return false;
				}
			}
			RollBackInProgress=false;
			return true;
		}
		internal void DbUndo()
		{
			foreach (rrDataObject rrdo in this)
			{
				if(rrdo.IsDirty)
					rrdo.DbUndo();
			}
		}
		public virtual bool Validate(out string msg)
		{
			msg="";
			bool retval=true;
			string tempString=string.Empty;
					
			// Only dirty objects are checked, all of them even after a failure, and their messages
			// are joined with CRLF.
			foreach(rrDataObject rrdo in this)
			{
				if(rrdo.IsDirty)
				{
					if(rrdo.Validate(out tempString))
					{
					}
					else
					{
						retval=false;
						if (msg!="")msg=msg+"\r\n";
						msg=msg+tempString;
					}
				}
			}
			return retval;

		}

		protected override void OnClear()
		{
			// Runs from Clear before the list is emptied; a failed commit does not stop the clear.
			foreach( rrDataObject rrdo in List)
			{
				rrdo.DbCommit();	
			}
			base.OnClear ();
		}

		public rrControlBindingCollection ControlBindingsList
		{
			get{return controlbindingslist;}
		}
		public rrDataGrid frmDataGrid
		{
			get{return frmdatagrid;}
		}
		public rrDataObject CurrentDataObject
		{
			get{return currentdataobject;}
		}
		protected virtual void SetCurrentObject(rrDataObject rrdObject)
		{
			currentdataobject=rrdObject;
		}
		public void SetFormDataGrid(rrDataGrid datagrid)
		{
			frmdatagrid=datagrid;
			// Order matters: BindGrid reads the style built next as TableStyles[0], and cMenu must
			// already exist from the constructor.
			frmdatagrid.SetDataView(dvObjects);
			SetupFrmDataGridStyle();
			frmdatagrid.AddToContextMenu(cMenu);
			frmDataGrid.RowChanged+=new EventHandler(frmDataGrid_RowChanged);
			dvObjects.ListChanged+=new System.ComponentModel.ListChangedEventHandler(dvObjects_ListChanged);
			frmDataGrid.RowSelected+=new rrDataGridEventHandler(frmDataGrid_RowSelected);

			BindGrid(CurrentDataObject);
		}
		private rrDataObject Get(int index)
		{
			return (rrDataObject)base.List[index];
		}
		private void BindGrid(rrDataObject rrdObject)
		{
			if(rrdObject==null)return;
			rrDataObjectField rrdoField;
			// Each column is matched to the field named by its MappingName; any failure in the
			// cast or in SetFormControl is swallowed, leaving that column unbound.
			foreach(DataGridColumnStyle dgStcolumn in frmDataGrid.TableStyles[0].GridColumnStyles)
			{
				rrdoField=rrdObject.Fields[dgStcolumn.MappingName];
				try
				{
					rrdoField.SetFormControl((rrDataGridColumn)dgStcolumn);
				}
				catch
				{
				}
			}
		}
		private void UnBindGrid(rrDataObject rrdObject)
		{
			foreach(rrDataObjectField rrdoField in rrdObject.Fields)
			{
				rrdoField.UnBindGrid();
			}	
		}
		private void SetupFrmDataGridStyle()
		{
			if(frmdatagrid==null)return;
			bool UsesLayout=false;
			try
			{
				DataGridTableStyle GridTableStyle = new DataGridTableStyle();
				GridTableStyle.MappingName=dbTableName;
				GridTableStyle.RowHeadersVisible=false;
					
				#region TableStyle layout
				// A throwaway object, never added to the collection, supplies the field
				// definitions.
				rrDataObject rrdo=NewDataObject();
				DataGridColumnStyle StyleColumn;
				// Layout columns come first, in layout order; a width of zero or less sets no
				// width but blanks the header.
				foreach(rrTableLayout tlayout in Layout)
				{
					UsesLayout=true;
					StyleColumn = rrdo.Fields[tlayout.FieldName].GetDatagridColumnStyle(frmdatagrid);
					if(tlayout.Width>0)
					{
						StyleColumn.Width=tlayout.Width;
					}
					else
					{
						StyleColumn.HeaderText="";
					}
					GridTableStyle.GridColumnStyles.Add(StyleColumn);
				}
				// Remaining non-slave fields are added too so BindGrid can reach them; with a
				// layout they get width 0 and no header, hiding them, and without one every
				// non-slave field shows in field order.
				foreach(rrDataObjectField rrdoField in rrdo.Fields)
				{
					if(!rrdoField.IsSlave)
					{
						if(!UsesLayout || !GridTableStyle.GridColumnStyles.Contains(rrdoField.DbName))
						{
							StyleColumn = rrdoField.GetDatagridColumnStyle(frmDataGrid);
							if(UsesLayout)
							{
								StyleColumn.Width=0;
								StyleColumn.HeaderText="";
							}
							GridTableStyle.GridColumnStyles.Add(StyleColumn);
						}
					}
				}
				#endregion
				// Clear removes every style, not only the default or this table's one, before the
				// new style is added.
				if(frmdatagrid.TableStyles.Contains("")||
					frmdatagrid.TableStyles.Contains(dbTableName))
				{
					frmdatagrid.TableStyles.Clear();
				}
				frmdatagrid.TableStyles.Add(GridTableStyle);

			}
			catch (Exception ex)
			{
				throw new Exception(frmdatagrid.Name+
					" : Error setting Datagrid column style : "+
					ex.Message,ex) ;
			}
		}
		private void frmDataGrid_RowChanged(object sender, EventArgs e)
		{
			Console.WriteLine("DataGridRow Changed: frmDataGrid_RowChanged to:"+frmDataGrid.CurrentRowIndex.ToString());
			SaveAndSetDataGridRow();
		}
		private void dvObjects_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			SaveAndSetDataGridRow();
		}
		/// <summary>
		/// Maps the grid's current row through the view to its object; when that differs from the
		/// current one, the old object is saved, with the result not checked, and unbound, then the
		/// new one is bound and its menu merged into the grid. currentdataobject is set directly
		/// here, so SetCurrentObject overrides are not called.
		/// </summary>
		private void SaveAndSetDataGridRow()
		{
			// Nested calls return at once, so grid or view events raised by the save or rebind do
			// not start a second switch.
			if(DataGridRowChangeInProgress)return;
			if(RollBackInProgress)return;
			DataGridRowChangeInProgress=true;
			
			int NewRow=frmDataGrid.CurrentRowIndex;
			rrDataObject rrdObject=FindObject(dvObjects[NewRow].Row);
			if(currentdataobject!=null && currentdataobject.Equals(rrdObject))
			{
				DataGridRowChangeInProgress=false;
				return;
			}
			if(currentdataobject!=null)
			{
				currentdataobject.DbSave();
				UnBindGrid(currentdataobject);
			}
			currentdataobject=rrdObject;
			CurrentIndex=NewRow;
			Console.WriteLine("Set Current Row:"+NewRow.ToString());
			if(currentdataobject!=null)
			{
				BindGrid(currentdataobject);
			}
			if(currentdataobject!=null)
			{
				frmDataGrid.AddToContextMenu(currentdataobject.Menu);
			}
			DataGridRowChangeInProgress=false;	
		}
		private rrDataObject FindObject(DataRow r)
		{
			foreach(rrDataObject rrdo in this)
			{
				// DataRow does not override Equals, so a match needs GetDataRow to return the very
				// row instance held by dtObjects.
				if(rrdo.GetDataRow(dtObjects).Equals(r))return rrdo;
			}
			return null;

		}
		/// <summary>
		/// A new binding is attached to the current object's field at once; with no current object
		/// it is only stored. An unknown field throws, after the binding is already in the list.
		/// </summary>
		private void controlbindingslist_ControlBindingAdded(object sender, System.EventArgs e, rrControlBinding rrCB)
		{
			if(currentdataobject!=null)
			{
				rrDataObjectField rrdoField=currentdataobject.Fields[rrCB.Field];
				if(rrdoField!=null)
				{
					rrdoField.SetFormControl(rrCB);
				}
				else
				{
					throw new NullReferenceException("Field: "+rrCB.Field+" does not exist in this object: "+this.dbTableName +". ");
				}
			}
		}

		#region Menus

		/// <summary>
		/// MergeItems lets New combine with matching items when merged into another menu; its Click
		/// goes through Add, so it does nothing when AllowAddNew is false.
		/// </summary>
		protected virtual void IntializeMenu()
		{
			cMenu=new ContextMenu();
			mnuNew = new MenuItem();
			mnuNew.Index=2;
			mnuNew.Text = "New";
			mnuNew.Enabled = true;
			mnuNew.MergeType = MenuMerge.MergeItems;
			mnuNew.Click += new System.EventHandler(mnuNew_Click);
			cMenu.MenuItems.Add(mnuNew);
		}
		protected void mnuNew_Click(object sender, System.EventArgs e)
		{

			Add(NewDataObject());
		}
		#endregion

		#region frmdatagrid_stuff
		/// <summary>
		/// Needs the parent saved first; columns are unbound while the form is open and rebound
		/// afterwards, unless the transaction has ended, in which case the parent form is rolled
		/// back and the grid stays unbound.
		/// </summary>
		private void frmDataGrid_RowSelected(object sender, System.EventArgs e, int Row)
		{
			if(currentdataobject==null)return;
			if(!ParentObject.DbEnsureSaved())return;
			UnBindGrid(currentdataobject);	//May as well unbind them
			OpenInForm(currentdataobject);
			if(!sqlCon.TransactionLive)
			{
				ParentObject.RollBackForm();
				return;
			}
			
			BindGrid(currentdataobject);
		}
		/// <summary>
		/// Empty by default, so without an override a row selection only unbinds and rebinds the
		/// grid.
		/// </summary>
		protected virtual void OpenInForm(rrDataObject rrdObject)
		{
		}
		#endregion
		public void SetReadOnly(bool ro)
		{
			foreach(rrDataObject rrdo in this)
			{
				rrdo.SetReadOnly(ro);
			}
		}
		private void rrdObject_Deleted(object sender, EventArgs e)
		{
			// With one live object, a deletion takes the count from 1 to 0 and a blank object is
			// appended and made current. It goes straight into the base list rather than through
			// Add, so AllowAddNew, the event hooks, the live count and a DataTable row are not
			// applied to it.
			countlive--;
			if(CountLive<=0)
			{
				base.List.Add(NewDataObject());
				SetCurrentObject(Get(Count-1));
			}
		}
		private void rrdObject_DbChanged(object sender, EventArgs e)
		{
			OnDbChanged();
		}
		/// <summary>
		/// True as soon as any object is in a state after Read or has unsaved changes; an empty
		/// collection gives false.
		/// </summary>
		protected bool HasOneSavedOrDirty()
		{
			foreach(rrDataObject r in this)
			{
				if(r.State>rrDataObjectState.Read) return true;
				if(r.IsDirty)return true;
			}
			return false;
		}
	}
}
