/*
 * Maps one row of worker_employment_period to a data object whose fields are created from the
 * column name constants. When it is built under a parent object, lk_mem_code follows the parent's
 * field of the same name. comp_code defaults to the company code. DbCommit marks edits of existing
 * rows as updated while CheckUpdated is true.
 */
using System.Data;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace TM.Objects.Member
{
	/// <summary>
	/// Employment period of a worker, tied to a member through lk_mem_code.
	/// </summary>
	public class rrDataObjectWorkerEmpPeriod : rrDataObject
	{
		#region Declaration
		//database columns
		const string tbName		= "worker_employment_period";
		/// <summary>
		/// These names are passed to InitialiseField; sLkMemCode is also the key used to find the
		/// parent's field.
		/// </summary>
		const string sLkPeriodId = "lk_period_id";
		const string sLkMemCode = "lk_mem_code";
		const string sPeriodId = "period_id";
		const string sDateStarted = "date_started";
		const string sDateLeft = "date_left";
		const string sCompCode = "comp_code";
		const string sLastUpdate = "last_update";
		const string sUpdated = "updated";

		private rrDataObjectField	f_lk_period_id;
		private rrDataObjectField	f_lk_mem_code;
		private rrDataObjectField	f_period_id;
		private rrDataObjectField	f_date_started;
		private rrDataObjectField	f_date_left;
		private rrDataObjectField	f_comp_code;
		private rrDataObjectField	f_last_update;
		private rrDataObjectField	f_updated;

		/// <summary>
		/// Starts true; DbCommit sets updated only while this stays true.
		/// </summary>
		private bool check_updated = true;

		#endregion
	
		#region Constructors
		/// <summary>
		/// These three constructors turn DisplayNewAutoIncrement off.
		/// </summary>
		public rrDataObjectWorkerEmpPeriod(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)	
			: base (tbName, sqlCon, dbfilters, ReadOnly)
		{
			this.DisplayNewAutoIncrement = false;
		}

		public rrDataObjectWorkerEmpPeriod(SqlConnection sqlCon, SqlConnection sqlTrans)	
			: base(tbName, sqlCon, sqlTrans)
		{
			this.DisplayNewAutoIncrement = false;
		}

		public rrDataObjectWorkerEmpPeriod(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
			:base (tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)	
		{
			this.DisplayNewAutoIncrement = false;
		}

		/// <summary>
		/// Unlike the other constructors, this one keeps the base DisplayNewAutoIncrement value.
		/// </summary>
		public rrDataObjectWorkerEmpPeriod(rrDataObject primaryobject, DataRow dbRow, bool ReadOnly)	
			: base(tbName, primaryobject, dbRow, ReadOnly)
		{
		}
		#endregion

		#region Setup Functions
		/// <summary>
		/// lk_mem_code must exist before it is made a slave, and base.SetupFields runs last, after
		/// every field is set up.
		/// </summary>
		public override void SetupFields()
		{
			this.f_lk_period_id = this.InitialiseField(sLkPeriodId);
			this.f_lk_mem_code = this.InitialiseField(sLkMemCode);
			// For a child row, lk_mem_code follows the parent object's field.
			if (this.parentObject != null)
				this.f_lk_mem_code.SetAsSlave(this.parentObject.Fields[sLkMemCode]);

			// comp_code goes through its column details so the default can be set before the field
			// is created.
			RRColumnDetails dcd = this.DbSetup.GetRRColumnSetup(sCompCode);
			dcd.DefaultValue = TM.Settings.tmCompany.CompanyCode;
			this.f_comp_code = this.InitialiseField(dcd);

			this.f_period_id = this.InitialiseField(sPeriodId);
			this.f_date_started = this.InitialiseField(sDateStarted);
			this.f_date_left = this.InitialiseField(sDateLeft);
			this.f_last_update = this.InitialiseField(sLastUpdate);
			this.f_updated = this.InitialiseField(sUpdated);

			base.SetupFields ();
		}

		#endregion

		#region Field Functions

		public rrDataObjectField fLKPeriodId
		{
			get { return f_lk_period_id; }
		}

		public rrDataObjectField fLKMemberCode
		{
			get { return f_lk_mem_code; }
		}

		public rrDataObjectField fPeriodId
		{
			get { return f_period_id; }
		}

		public rrDataObjectField fDateStarted
		{
			get { return f_date_started; }
		}

		public rrDataObjectField fDateLeft
		{
			get { return f_date_left; }
		}

		public rrDataObjectField fCompanyCode
		{
			get { return f_comp_code; }
		}

		public rrDataObjectField fLastUpdate
		{
			get { return f_last_update; }
		}

		public rrDataObjectField fUpdated
		{
			get { return f_updated; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Set to false to keep DbCommit from setting updated.
		/// </summary>
		public bool CheckUpdated
		{
			get { return check_updated; }
			set { check_updated = value; }
		}

		#endregion

		/// <summary>
		/// This class has no deleted field, so unlike the department object, any dirty row in
		/// Update state is flagged.
		/// </summary>
		public override bool DbCommit()
		{
			// Only edits of existing rows set updated. New rows keep the column default.
			if (CheckUpdated && IsDirty 
				&& State == rrDataObjectState.Update)
			{
				fUpdated.Value = true;
			}

			return base.DbCommit ();
		}

	}
}
