/*
 * Holds a data object's children, each either a whole rrDataObjectCollection or a single
 * rrDataObjectChild, in one list, and keeps a parallel ChildIndex of names and kinds. The save,
 * commit, rollback, undo, refresh, validate and read-only operations walk ChildIndex in insertion
 * order, use each entry's position to fetch the child from the base list, and cast it by the
 * recorded kind.
 */
using System;
using System.Collections;


using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.DataGridCtrl;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for rrDataObjectChildren.
	/// </summary>
	public class rrDataObjectChildren : CollectionBase
	{
		protected SqlConnection sqlTrans;
		protected rrDataObject parentObject;
		protected bool in_dbrollback=false;
		/// <summary>
		/// Ordered list of childs added by name
		/// </summary>
		protected ArrayList ChildIndex=new ArrayList();

		public rrDataObjectChildren(rrDataObject ParentDataObject)
		{
			sqlTrans=ParentDataObject.SqlTrans;
			parentObject=ParentDataObject;
		}
		public rrDataObject ParentObject
		{
			get{return parentObject;}
		}
		public void Add(rrDataObjectCollection rrdoCollection)
		{
			ChildInformation ci=new ChildInformation();
			ci.Name=rrdoCollection.Name;
			ci.TypeOfChild=ChildType.Collection;
			ChildIndex.Add(ci);
			base.List.Add(rrdoCollection);
		}
		public void Add(rrDataObjectChild rrdoChild)
		{
			ChildInformation ci=new ChildInformation();
			ci.Name=rrdoChild.Name;
			ci.TypeOfChild=ChildType.Object;
			ChildIndex.Add(ci);
			base.List.Add(rrdoChild);
		}
		public bool InDbRollBack
		{
			get {return in_dbrollback;}
		}
		public void DbRefresh()
		{
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					GetChildCollection(i).DbRollback();
				}
				else
				{
					GetChildObject(i).DbRollback();
				}
			}
		}
		public void DbRefreshDbAutoValues()
		{
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					GetChildCollection(i).DbRefreshDbAutoValues();
				}
				else
				{
					GetChildObject(i).DbRefreshDbAutoValues();
				}
			}
		}
		
		/// <summary>
		/// Stops at the first child that fails and returns false, so later children are not saved;
		/// with no children it returns true.
		/// </summary>
		public virtual bool DbSave()
		{
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					if(!GetChildCollection(i).DbSave()) return false;
				}
				else
				{
					if(!GetChildObject(i).DbSave()) return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same order and early stop as DbSave, but committing.
		/// </summary>
		public bool DbCommit()
		{
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					if(!GetChildCollection(i).DbCommit()) return false;
				}
				else
				{
					if(!GetChildObject(i).DbCommit()) return false;
				}
			}
			return true;
		}
		/// <summary>
		/// InDbRollBack reports true while this loop runs; the flag is cleared on both the failure
		/// and the success return.
		/// </summary>
		public bool DbRollback()
		{
			in_dbrollback=true;
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					if(!GetChildCollection(i).DbRollback())
					{
						in_dbrollback=false;
						return false;
					}
				}
				else
				{
					if(!GetChildObject(i).DbRollback())
					{
						in_dbrollback=false;
						return false;
					}
				}
			}
			in_dbrollback=false;
			return true;
		}
		internal void DbUndo()
		{
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					GetChildCollection(i).DbUndo();
				}
				else
				{
					GetChildObject(i).DbUndo();
				}
			}
		}
		/// <summary>
		/// Collections are always asked to validate, single children only when dirty; every child
		/// is checked even after a failure, and messages are joined with CRLF, so failures "A" and
		/// "B" give "A\r\nB".
		/// </summary>
		public virtual bool Validate(out string msg)
		{
			int i=-1;
			rrDataObjectChild rrdoc;
			msg="";
			bool retval=true;
			string tempString=string.Empty;
			
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
				{
					if(!GetChildCollection(i).Validate(out tempString))
					{
						retval=false;
						if (msg!="")msg=msg+"\r\n";
						msg=msg+tempString;
					}
				}
				else
				{
					rrdoc= GetChildObject(i);
					if(rrdoc.IsDirty)
					{
						if(!rrdoc.Validate(out tempString))
						{
							retval=false;
							if (msg!="")msg=msg+"\r\n";
							msg=msg+tempString;
						}
					}
				}
			}
			return retval;

		}

		/// <summary>
		/// Matches on the table of each collection's current object rather than on the collection's
		/// Name; single children and collections without a current object are skipped, and null
		/// comes back when nothing matches.
		/// </summary>
		public rrDataObjectCollection this [string dbTableName]
		{
			get
			{
				foreach ( object child in this)
				{
					rrDataObjectCollection rdoc=child as rrDataObjectCollection;
					if(rdoc!=null && rdoc.CurrentDataObject!=null && rdoc.CurrentDataObject.DbTableName==dbTableName) return rdoc;
				}
				return null;
			}
		}

		public void SetReadOnly(bool ro)
		{
			int i=-1;
			foreach(ChildInformation ci in ChildIndex)
			{
				i++;
				if(ci.TypeOfChild==ChildType.Collection)
					GetChildCollection(i).SetReadOnly(ro);
				else
					GetChildObject(i).SetReadOnly(ro);
				}

		}

		/// <summary>
		/// Returns the ChildInformation of the child with the given name
		/// </summary>
		/// <param name="ChildName"></param>
		/// <returns></returns>
		protected ChildInformation GetChildInfo(string ChildName)
		{
			foreach(ChildInformation ci in ChildIndex)
				if(ChildName==ci.Name) return ci;
			return null;
		}
		/// <summary>
		/// True when any entry carries the name, whether it was added as an object or a collection.
		/// </summary>
		public bool HasChild(string ChildName)
		{
			if(GetChildInfo(ChildName)!=null)
				return true;
			return false;
		}
		/// <summary>
		/// Returns the first entry with this name whose kind is Object, passing over a same-named
		/// collection; i advances only after the test, so it equals the entry's position.
		/// </summary>
		public rrDataObjectChild GetChildObject(string name)
		{
			int i=0;
			foreach(ChildInformation ci in ChildIndex)
			{
				if(ci.Name==name)
				{
					if(ci.TypeOfChild==ChildType.Object)
					{
						return GetChildObject(i);
					}
				}
				i++;
			}
			return null;
		}
		/// <summary>
		/// Unchecked cast; the position must belong to an entry recorded as Object.
		/// </summary>
		private rrDataObjectChild GetChildObject(int index)
		{
			return (rrDataObjectChild)base.List[index];
		}
		/// <summary>
		/// Mirror of GetChildObject(string) for entries recorded as collections.
		/// </summary>
		public rrDataObjectCollection GetChildCollection(string name)
		{
			int i=0;
			foreach(ChildInformation ci in ChildIndex)
			{
				if(ci.Name==name)
				{
					if(ci.TypeOfChild==ChildType.Collection)
					{
						return GetChildCollection(i);
					}
				}
				i++;
			}
			return null;
		}
		private rrDataObjectCollection GetChildCollection(int index)
		{
			return (rrDataObjectCollection)base.List[index];
		}

	}
}
