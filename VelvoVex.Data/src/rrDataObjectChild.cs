/*
 * A data object tied to a parent object, sharing the parent's connection and transaction and
 * loading its own record through filters built by the subclass. The record is loaded at
 * construction only when the parent's state is Update or later. A missing record is logged and
 * moves the object to Write state instead of throwing. For must-exist children, saving or
 * committing while the parent is in Update state calls Dirty() first.
 */
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
	public abstract class rrDataObjectChild : rrDataObject
	{
        private bool mustexist = false;
        public bool MustExist
        {
            get { return mustexist; }
        }

        protected abstract rrDbFilterCollection ConstructDbFilters();

		public rrDataObjectChild(string tablename, rrDataObject ParentDataObject)
            : this(tablename, ParentDataObject, false)
        {
		}

        public rrDataObjectChild(string tablename, rrDataObject ParentDataObject, bool ObjectMustExist)
            : base(tablename, ParentDataObject.SqlCon, ParentDataObject.SqlTrans, null, null, false, ParentDataObject)
        {
            mustexist = ObjectMustExist;

			// This relies on the enum's ordering: any parent state at or after Update triggers a
			// load.
			if (ParentDataObject.State >= rrDataObjectState.Update)
			{
				DbSelect();
			}
            InitializeChildObjects();
        }

        public override bool DbSave()
        {
            // A must-exist child whose record was not found (Write, set in DbSelect) is marked
            // dirty before the base save.
            if ((MustExist) && (State == rrDataObjectState.Write) && (ParentObject.State == rrDataObjectState.Update))
            {
                Dirty();
            }
            return base.DbSave();
        }

        public override bool DbCommit()
        {
            if ((MustExist) && (State == rrDataObjectState.Write) && (ParentObject.State == rrDataObjectState.Update))
            {
                Dirty();
            }
            return base.DbCommit();
        }

		public override void DbSelect()
		{
            // Filters are rebuilt from the subclass on every select, not cached.
            dbfilters = ConstructDbFilters();
            try
            {
                base.DbSelect();
            }
            catch (rrDataObject_RecordNotFoundException rrex)
            {
                ClientSettings.Log.LogEvent("Handled. RecordNotFoundException : " + rrex.Message);
                // The exception is swallowed here; Write state is what DbSave and DbCommit check.
                _state = rrDataObjectState.Write;
            }
        }
    }
}
