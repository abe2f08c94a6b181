/*
 * Maps one row of wtd_departments to an editable data object and keeps the department tree as
 * nested sets through its lft and rgt columns. SetupFields builds the fields with company
 * defaults, filters the parent lookup by company code and locks the parent field unless the state
 * is Write. Validate joins the base result with the parent and deletion checks. DbWrite works out
 * the new lft and rgt and shifts the other rows by 2 before the base write stores the row.
 * DbCommit flags edits of rows that are not deleted as updated. Every query runs on SqlTrans.
 */
using System;
using System.Data;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace TM.Objects.Department
{
	/// <summary>
	/// Department row, with lft and rgt holding the department tree as nested sets.
	/// </summary>
	public class rrDataObjectDepartment : rrDataObject
	{
		#region Declaration
		/// <summary>
		/// Passed to every base constructor and used in the parent lookup condition; the SQL in
		/// this class writes the table name out itself.
		/// </summary>
		const string tbName		= "wtd_departments";

		private rrDataObjectField f_lk_id;
		private rrDataObjectField f_id;
		private rrDataObjectField f_online_code;
		private rrDataObjectField f_comp_letter;
		private rrDataObjectField f_dept;
		private rrDataObjectField f_lk_parent;
		private rrDataObjectField f_lft;
		private rrDataObjectField f_rgt;
		private rrDataObjectField f_last_update;
		private rrDataObjectField f_updated;
		private rrDataObjectField f_deleted;
		private rrDataObjectField f_night_hours_agreement;

		/// <summary>
		/// Starts true; DbCommit sets the updated flag only while this stays true.
		/// </summary>
		private bool check_updated = true;

		#endregion
	
		#region Constructors
		/// <summary>
		/// Every constructor passes tbName to the base and turns DisplayNewAutoIncrement off.
		/// </summary>
		public rrDataObjectDepartment(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)	
			: base (tbName, sqlCon, dbfilters, ReadOnly)
		{
			this.DisplayNewAutoIncrement = false;
		}

		public rrDataObjectDepartment(rrDataObject primaryobject, DataRow dbRow, bool ReadOnly)	
			: base(tbName, primaryobject, dbRow, ReadOnly)
		{
			this.DisplayNewAutoIncrement = false;
		}

		public rrDataObjectDepartment(SqlConnection sqlCon, SqlConnection sqlTrans)	
			: base(tbName, sqlCon, sqlTrans)
		{
			this.DisplayNewAutoIncrement = false;
		}

		public rrDataObjectDepartment(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
			:base (tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)	
		{
			this.DisplayNewAutoIncrement = false;
		}
		#endregion

		#region Setup Functions
		/// <summary>
		/// Fields are added to Fields in this order, and base.SetupFields runs only after all of
		/// them exist.
		/// </summary>
		public override void SetupFields()
		{
			this.DisplayNewAutoIncrement = false;

			f_lk_id = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lk_id"), this);
			this.Fields.Add(f_lk_id);

            f_id = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("id"), this);
			this.Fields.Add(f_id);

			RRColumnDetails dcd = this.DbSetup.GetRRColumnSetup("online_code");
			// Company code and letter defaults are read from the company settings when the fields
			// are set up, not when the row is saved.
			dcd.DefaultValue = TM.Settings.tmCompany.CompanyCode;
			f_online_code = new rrDataObjectField(dcd, this);
			this.Fields.Add(f_online_code);

			dcd = this.DbSetup.GetRRColumnSetup("comp_letter");
			dcd.DefaultValue = TM.Settings.tmCompany.CompanyLetter;
			f_comp_letter = new rrDataObjectField(dcd, this);
			this.Fields.Add(f_comp_letter);

			f_dept = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("dept"), this);
			this.Fields.Add(f_dept);

            dcd = this.DbSetup.GetRRColumnSetup("lk_parent");
			// CompanyDefaultDepartment gets the connection and the column's existing default, and
			// its result becomes the new default.
			dcd.DefaultValue = TM.Settings.tmCompany.CompanyDefaultDepartment(sqlCon, dcd.DefaultValue);
            // A new collection replaces any conditions the column setup had, so the company code
            // filter is the only condition.
            dcd.LookupDetails.Conditions = new rrLookupConditionCollection();
            // The parent lookup offers only departments with the same company code.
            dcd.LookupDetails.Conditions.Add(tbName, "online_code", "V", TM.Settings.tmCompany.CompanyCode);
			f_lk_parent = new rrDataObjectField(dcd, this);
			this.Fields.Add(f_lk_parent);

			f_lft = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lft"), this);
			this.Fields.Add(f_lft);

			f_rgt = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("rgt"), this);
			this.Fields.Add(f_rgt);

            f_last_update = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("last_update"), this);
			this.Fields.Add(f_last_update);

            f_night_hours_agreement = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("night_hours_agreement"), this);
            this.Fields.Add(f_night_hours_agreement);

			f_updated = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("updated"), this);
			this.Fields.Add(f_updated);

			f_deleted = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("deleted"), this);
			this.Fields.Add(f_deleted);

			// Must run after f_lk_parent is created, since it locks that field outside Adding.
			SetParentReadOnly();

			base.SetupFields ();
		}

		#endregion

		#region Field Functions

		public rrDataObjectField f_LK_ID
		{
			get { return f_lk_id; }
		}

		public rrDataObjectField f_ID
		{
			get { return f_id; }
		}

		public rrDataObjectField f_OnlineCode
		{
			get { return f_online_code; }
		}

		public rrDataObjectField f_CompanyLetter
		{
			get { return f_comp_letter; }
		}

		public rrDataObjectField f_Department
		{
			get { return f_dept; }
		}

		public rrDataObjectField f_LK_Parent
		{
			get { return f_lk_parent; }
		}

		public rrDataObjectField f_Lft
		{
			get { return f_lft; }
		}

		public rrDataObjectField f_Rgt
		{
			get { return f_rgt; }
		}

        public rrDataObjectField f_NightHoursAgreement
        {
            get { return f_night_hours_agreement; }
        }

		public rrDataObjectField f_LastUpdate
		{
			get { return f_last_update; }
		}

		public rrDataObjectField f_Updated
		{
			get { return f_updated; }
		}

		public rrDataObjectField f_Deleted
		{
			get { return f_deleted; }
		}

		#endregion

		#region Datatype Overloads

		#region Validation

		/// <summary>
		/// Both checks run even after a failure, so the messages pile up: if base passes and both
		/// checks fail, msg holds two lines joined by a newline.
		/// </summary>
		public override bool Validate(out string msg)
		{
			msg = string.Empty;
			bool bOK = true;
			string tmsg = string.Empty;

			// Overwrites the initial true, so a base failure is kept even if both checks below
			// pass.
			bOK = base.Validate(out msg);

			if (!this.ValidateParent(out tmsg))
			{
				bOK = false;
				if (msg != string.Empty)
					msg += Environment.NewLine;
				msg += tmsg;
			}

			if (!this.ValidateDeleted(out tmsg))
			{
				bOK = false;
				if (msg != string.Empty)
					msg += Environment.NewLine;
				msg += tmsg;
			}

			return bOK;
		}

		/// <summary>
		/// A filled parent always passes. An empty parent fails when another parentless row with
		/// this company code exists. Leaving out this row's own lk_id lets an already saved master
		/// validate again.
		/// </summary>
		private bool ValidateParent(out string msg)
		{
			msg = string.Empty;

			// Only one department per company may have no parent; it is the master.
			if (this.f_LK_Parent.ValueIsEmpty)
			{
				string sql = "SELECT count(*)::integer FROM wtd_departments ";
				sql += "WHERE online_code = '" + sqlText(TM.Settings.tmCompany.CompanyCode) + "' ";
				sql += "AND lk_parent IS NULL ";
				if (!this.f_LK_ID.ValueIsEmpty)
					sql += "AND lk_id != '" + sqlText(f_LK_ID.ToString()) + "' ";
				int master = this.SqlTrans.QueryInt32(sql);

				if (master > 0)
				{
					msg = Language.GetText("dept.parentnotset", "Parent department must be set!");
					return false;
				}
			}
			return true;
		}
		private bool ValidateDeleted(out string msg)
		{
			msg = string.Empty;

			// A row not marked deleted skips the dependency checks.
			if (this.f_Deleted.ValueIsFalse)
				return true;

			if (!CanDeleteDepartment(out msg))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Blocks removing the master department, or any department that still has sub departments,
		/// workers or user access rights pointing at it.
		/// </summary>
		public bool CanDeleteDepartment(out string msg)
		{
			msg = string.Empty;
			// Counts start at 0, so a reader that returns no row counts as none.
			int sub = 0;
			int workers = 0;
			int users = 0;

			if (this.f_LK_Parent.ValueIsEmpty)
			{
				msg = Language.GetText("dept.cantdelmaster", "Cannot Remove the Master Department!");
				return false;
			}

			// Sub departments are rows whose lk_parent equals this row's lk_id; the checks stop at
			// the first failure, so only one message comes back.
			string sql = "SELECT count(*)::integer as amount FROM wtd_departments WHERE lk_parent = " + f_LK_ID.SqlValue();
			rrDbDataReader r = this.SqlTrans.Query(sql);
			if (r.Read())
				sub = r.GetInt32(0);
			r.Close();
			if (sub > 0)
			{
				msg = Language.GetText("dept.cantdelparent", "Cannot Remove the Department as has sub departments!");
				return false;
			}

			sql = "SELECT count(*)::integer as amount FROM wtd_worker WHERE wtd_dept = " + f_LK_ID.SqlValue();
			r = this.SqlTrans.Query(sql);
			if (r.Read())
				workers = r.GetInt32(0);
			r.Close();
			if (workers > 0)
			{
				msg = Language.GetText("dept.cantdelhasworkers", "Cannot Remove the Department as it has workers assigned!");
				return false;
			}

			// worker_opts rows point at a department through access_rights.
			sql = "SELECT count(*)::integer as amount FROM worker_opts WHERE access_rights = " + f_LK_ID.SqlValue();
			r = this.SqlTrans.Query(sql);
			if (r.Read())
				users = r.GetInt32(0);
			r.Close();
			if (users > 0)
			{
				msg = Language.GetText("dept.cantdelhasusers", "Cannot Remove the Department as it has users assigned!");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Places the department after the sibling just before it in dept order; if there is no
		/// such sibling, it goes first under the parent.
		/// </summary>
		protected override bool DbWrite()
		{
			// These stay 1 and 2 only when neither a sibling nor the parent row is found, so the
			// node is placed as a root.
			int left = 1;
			int right = 2;
			// get current parent left/right from database.
			string sql = "SELECT lft, rgt FROM wtd_departments ";
			// Picks the sibling with the largest dept below this one's, which is the sibling just
			// before it in order.
			sql += "WHERE lk_parent = " + f_LK_Parent.SqlValue();
			sql += " AND dept < " + f_Department.SqlValue();
			sql += " ORDER BY dept DESC LIMIT 1";
			rrDbDataReader r = this.SqlTrans.Query(sql);
			if (r.Read())
			{
				// Column 1 is the sibling's rgt.
				left = r.GetInt32(1);
				// Sibling at rgt 5 gives left 6 and right 7. With no sibling, a parent at lft 1
				// gives left 2 and right 3.
				left = left + 1;
				right = left + 1;
				r.Close();
			}
			else
			{
				r.Close();
				sql = "SELECT lft, rgt FROM wtd_departments ";
				sql += "WHERE lk_id = " + f_LK_Parent.SqlValue();
				r = this.SqlTrans.Query(sql);
				if (r.Read())
				{
					// Column 0 is the parent's lft.
					left = r.GetInt32(0);
					left = left + 1;
					right = left + 1;
				}
				r.Close();
			}
			// Moves every later node right by 2 to make room. This must happen before base.DbWrite
			// stores the new lft and rgt.
			sql = "UPDATE wtd_departments SET lft = lft + 2 WHERE online_code = '" + sqlText(TM.Settings.tmCompany.CompanyCode) + "' ";
			sql += "AND comp_letter = '" + sqlText(TM.Settings.tmCompany.CompanyLetter) + "' ";
			// With left 6, a node at lft 6 moves to 8, while nodes at lft 5 or lower stay where
			// they are.
			sql += "AND lft >= " + left.ToString();
			this.SqlTrans.ExecuteNoReturn(sql);

			sql = "UPDATE wtd_departments SET rgt = rgt + 2 WHERE online_code = '" + sqlText(TM.Settings.tmCompany.CompanyCode) + "' ";
			sql += "AND comp_letter = '" + sqlText(TM.Settings.tmCompany.CompanyLetter) + "' ";
			// Compares rgt against left as well, so ancestors whose rgt is at or past the gap get
			// wider.
			sql += "AND rgt >= " + left.ToString();
			this.SqlTrans.ExecuteNoReturn(sql);

			// The new node gets a width of 2, so it is always stored as a leaf.
			this.f_Lft.Value = left;
			this.f_Rgt.Value = right;

			// Returns whatever the base write returns, after the other rows have already been
			// shifted.
			return base.DbWrite ();
		}
		#endregion

		#region Supporting

		/// <summary>
		/// Escapes a value for use inside a quoted SQL literal
		/// </summary>
		private static string sqlText(object value)
		{
			// Convert.ToString turns null into an empty string, and each single quote is doubled,
			// so a'b becomes a''b.
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// On State Change Event
		/// </summary>
		protected override void OnStateChanged()
		{
			// The lock is applied again on state changes only after the object has loaded.
			if (this.Loaded)
			{
				this.SetParentReadOnly();
			}
			base.OnStateChanged ();
		}

		/// <summary>
		/// Set Parent Field Readonly
		/// </summary>
		private void SetParentReadOnly()
		{
			// This method only ever sets the flag to true, so nothing here unlocks the field when
			// the state later becomes Write.
			if (this.State != rrDataObjectState.Write)
				this.f_LK_Parent.SetReadOnly(true);
		}
		#endregion
		#endregion

		#region Properties

		/// <summary>
		/// Set to false to stop DbCommit from setting the updated flag.
		/// </summary>
		public bool CheckUpdated
		{
			get { return check_updated; }
			set { check_updated = value; }
		}

		#endregion

		/// <summary>
		/// The flag is set before base.DbCommit runs, so the change is already in place when the
		/// base commit happens.
		/// </summary>
		public override bool DbCommit()
		{
			// Deleted rows are not flagged as updated.
			if (CheckUpdated && IsDirty 
				&& State == rrDataObjectState.Update 
				&& f_Deleted.ValueIsFalse)
			{
				f_Updated.Value = true;
			}

			return base.DbCommit ();
		}
	}
}
