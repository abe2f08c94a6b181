using System;
using VelvoVex.SQL;
using VelvoVex.Data;

namespace TM.Objects
{
	/// <summary>
	/// An employee is a member whose own table is "member_worker", with a worker child record and a
	/// member-type link record.
	/// </summary>
	public class rrDataObjectEmployee : rrDataObjectMember
	{
		private const string	tbName = "member_worker";

		#region Privates

		private rrDataObjectWtdWorkerChild worker;
		private rrDataObjectEmployeeMemberTypeLink membertypelink;
		private bool check_duplicate_worker = true;
		private bool check_age = true;
		
		#endregion
		
		#region Constructors
		
		public rrDataObjectEmployee( SqlConnection sqlCon,
		                             rrDbFilterCollection dbfilters,
		                             bool ReadOnly)
			: base( rrDataObjectEmployee.tbName,
			        sqlCon,
			        dbfilters,
			        ReadOnly)
		{
		}
		
		public rrDataObjectEmployee( SqlConnection sqlCon,
		                             SqlConnection sqlTrans)
			: base( rrDataObjectEmployee.tbName,
			        sqlCon,
			        sqlTrans)
		{
		}
		
		public rrDataObjectEmployee( SqlConnection sqlCon,
		                             SqlConnection sqlTrans,
		                             rrDbFilterCollection dbfilters,
		                             bool ReadOnly)
			: base( rrDataObjectEmployee.tbName,
			        sqlCon,
			        sqlTrans,
			        dbfilters,
			        ReadOnly)
		{
		}


		#endregion

		#region Properties
		
		public rrDataObjectWtdWorkerChild Worker
		{
			get {
				return this.worker;
			}
		}
		
		public rrDataObjectEmployeeMemberTypeLink MemberTypeLink
		{
			get {
				return this.membertypelink;
			}
		}
		
		/// <summary>
		/// Both children are created and added to Children before the base call, so the base setup
		/// sees them.
		/// </summary>
		protected override void InitializeChildObjects()
		{
			this.worker = new rrDataObjectWtdWorkerChild( this);
			this.Children.Add( this.worker);
			
			this.membertypelink = new rrDataObjectEmployeeMemberTypeLink( this);
			this.Children.Add( this.membertypelink);
			
			base.InitializeChildObjects();
		}
		
		/// <summary>
		/// When true, performs a check when a new record is validated to check for duplicate worker names.
		/// If a duplicate worker name is found, then the DuplicateWorker event is raised (with CancelEventArgs). 
		/// Default value: true
		/// </summary>
		public bool CheckDuplicateWorker
		{
			get {
				return this.check_duplicate_worker;
			}
			set {
				this.check_duplicate_worker = value;
			}
		}
		
		/// <summary>
		/// When true, runs a check on the validity of the worker's age.
		/// </summary>
		public bool CheckAge
		{
			get {
				return this.check_age;
			}
			set {
				this.check_age = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Runs the checks in order: base validation, then duplicate name, then age. Once one check
		/// fails, the later ones do not run.
		/// </summary>
		public override bool Validate( out string msg)
		{
			msg = string.Empty;
			bool valid = true;
			string msg2 = string.Empty;

			// This call fills msg; any age message is appended after it on a new line.
			valid = base.Validate( out msg);
			
			// Run duplicate worker check
			if( valid)
				valid = this.ValidateDuplicateWorker();
			
			// Check Age
			if( valid && !this.ValidateAge( out msg2))
			{
				valid = false;
				if( msg != string.Empty) msg += System.Environment.NewLine;
				msg += msg2;
			}
			
			return valid;
		}
		
		/// <summary>
		/// A deleted record does not set the updated flag when it is committed.
		/// </summary>
		public override bool DbCommit()
		{
			if( this.fDeleted.ValueIsTrue)
				this.CheckUpdated = false;
			
			return base.DbCommit();
		}
		
		#region Event Handling Support

		/// <summary>
		/// DuplicateWorker is an event which allows event handlers to be attached for when duplicate name detection occurs.
		/// This event is only raised when CheckDuplicateWorker is true.
		/// </summary>
		/// <remarks>When the check finds a duplicate name, it proceeds to raise the event and pass the CancelEventArgs as arguments.
		/// If a handler sets CancelEventArgs.Cancel to true, validation of the record fails.
		/// </remarks>
		public event System.ComponentModel.CancelEventHandler DuplicateWorker;
		/// <summary>
		/// The event is raised only when a handler is attached; with no handler, a duplicate name
		/// is allowed.
		/// </summary>
		protected void OnDuplicateWorker( System.ComponentModel.CancelEventArgs e)
		{
			if( DuplicateWorker != null)
				DuplicateWorker( this, e);
		}
		
		#endregion
		
		/// <summary>
		/// Only new records are checked; records already saved always pass.
		/// </summary>
		private bool ValidateDuplicateWorker()
		{
			if (!this.CheckDuplicateWorker)
				return true;
			
			if( this.State == rrDataObjectState.Write)
			{
				// Check for duplicates
	            rrDbDataReader dr = null;
	            string sql = string.Empty;

	            // Count Matches
	            int matches = 0;
	            
	            // Cleanup firstname
	            string firstname = this.fFirstName.ToString();
	            // "Mary Ann" becomes "Mary", and the query matches any c_name starting with it,
	            // for example "Maryanne".
	            firstname = firstname.Split(' ')[0];	// Take only the first name if there is a space
	            firstname = SqlFunc.Escape(firstname);	// Protect from nasties

				sql = "SELECT count(*)::integer as a FROM member ";
	            sql += "INNER JOIN member_type_lnk ON member.lk_mem_code = member_type_lnk.lk_mem_code ";
				// A match counts only within the current company and among members linked to the
				// WORKER type.
				sql += "WHERE comp_code = '" + SqlFunc.Escape(TM.Settings.tmCompany.CompanyCode) + "' ";
				sql += "AND lower(c_name) ilike '" + firstname.ToLower() + "%' ";
				// SqlValue already gives a quoted SQL literal, so no quotes are added around it
				// here.
				sql += "AND lower(s_name) = " + this.fSurname.SqlValue().ToLower() + " ";
				sql += "AND type_code = 'WORKER'";
				
				// The query runs on the transaction connection, so rows added earlier in the same
				// transaction are counted too.
				dr = this.SqlTrans.Query( sql);
				
				if( dr.Read())
					matches = dr.GetInt32(0);
				
				dr.Close();
				
				if( matches > 0)
				{
					System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
					this.OnDuplicateWorker( e);
					// Validation fails only when a handler cancels; a duplicate alone does not
					// fail it.
					if( e.Cancel)
					{
						dr.Close();
						return false;
					}
					
				}
			}

			return true;
		}
		
		/// <summary>
		/// An empty date of birth passes. Otherwise the age must be between 12 and 100 whole years.
		/// </summary>
		private bool ValidateAge( out string msg)
		{
			msg = string.Empty;

			if( !this.CheckAge)
				return true;
			
			if( this.fDateOfBirth.ValueIsEmpty)
				return true;
			
			DateTime dob = this.fDateOfBirth.ToDateTime();
			TimeSpan age = DateTime.Now.Subtract( dob);
			// Uses 365-day years and ignores leap days; for example 4380 days gives 12.
			int ageInYears = (int)( age.TotalDays / 365d);
			
			if( ageInYears < 12 ||
			   ageInYears > 100)
			{
				msg = VelvoVex.Language.GetText( "member.dob_invalid", "Date Of Birth is invalid.");
				return false;
			}
			
			return true;
		}
	}
}
