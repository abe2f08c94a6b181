/*
 * Maps a member-table row to a data object with typed field accessors; subclasses can pass their
 * own table name, as rrDataObjectEmployee does with member_worker. SetupFields builds each field
 * from column names held in constants. It also injects the current company code as the comp_code
 * default, fetches that company's default site for lk_site_no, and restricts the site lookup to
 * the current company. DbCommit marks the updated flag on dirty records in Update state unless
 * CheckUpdated is cleared. Both the constructors and SetupFields clear DisplayNewAutoIncrement.
 */
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace TM.Objects
{
	/// <summary>
	/// Constructors taking tbName let subclasses such as rrDataObjectEmployee use these same fields
	/// on another table; the others bind to member.
	/// </summary>
	public class rrDataObjectMember : rrDataObject
	{
		#region Constants
		/// <summary>
		/// Used only by the two constructors without a tbName argument.
		/// </summary>
		private const string	memberTableName = "member";
		/// <summary>
		/// rrDataObjectLoginChild looks up the parent's lk_mem_code field by the same literal, so
		/// changing this name breaks that slave link.
		/// </summary>
		private const string	sLkMemCode = "lk_mem_code";
		private const string	sMemCode = "mem_code";
		/// <summary>
		/// rrDataObjectEmployee's duplicate check names c_name and s_name directly in its SQL, so
		/// these columns and that query must change together.
		/// </summary>
		private const string	sFirstName = "c_name";
		private const string	sSurname = "s_name";
		private const string	sGender = "gender";
		private const string	sTitle = "title";
		/// <summary>
		/// Its column default is replaced in SetupFields with the current company code.
		/// </summary>
		private const string	sCompCode = "comp_code";
		/// <summary>
		/// Receives a database-derived default and a company filter in SetupFields.
		/// </summary>
		private const string	sLkSiteNo = "lk_site_no";
		private const string	sPhone = "phone";
		private const string	sMobile = "mobile";
		private const string	sFax = "fax";
		private const string	sEmail = "email";
		private const string	sOnStop = "on_stop";
		/// <summary>
		/// Read by rrDataObjectEmployee.ValidateAge through fDateOfBirth.
		/// </summary>
		private const string	sDob = "dob";
		private const string	sEmployeeNumber = "employee_number";
		private const string	sStartDate = "start_date";
		private const string	sFinishDate = "finish_date";
		/// <summary>
		/// The column name differs from its property, which is fLastEmployDate.
		/// </summary>
		private const string	sLastEmployDate = "tg_last_employ_data_date";
		private const string	sSupervisorMemCode = "supervisor_mem_code";
		private const string	sPreferredLanguage = "preferred_language";
		private const string	sFeedbackCount = "feedback_count";
		private const string	sFeedbackRatingSum = "feedback_rating_sum";
		private const string	sFeedbackBadCount = "feedback_bad_count";
		/// <summary>
		/// Exposed as fCustomerContractLkRecId.
		/// </summary>
		private const string	sCustomerContractLkRecId = "lk_tg_customer_contract";
		private const string	sCreationDate = "creation_date";
		private const string	sLastUpdate = "last_update";
		/// <summary>
		/// Read by rrDataObjectEmployee.DbCommit, which turns off CheckUpdated when this flag is
		/// true.
		/// </summary>
		private const string	sDeleted = "deleted";
		/// <summary>
		/// Written as true by DbCommit on dirty updates.
		/// </summary>
		private const string	sUpdated = "updated";
		#endregion

		#region Private field variables
		/// <summary>
		/// Each field is null until SetupFields runs, so the properties below return null before
		/// then.
		/// </summary>
		private VelvoVex.Data.rrDataObjectField f_lk_mem_code;
		private VelvoVex.Data.rrDataObjectField f_mem_code;
		private VelvoVex.Data.rrDataObjectField f_c_name;
		private VelvoVex.Data.rrDataObjectField f_s_name;
		private VelvoVex.Data.rrDataObjectField f_gender;
		private VelvoVex.Data.rrDataObjectField f_title;
		private VelvoVex.Data.rrDataObjectField f_comp_code;
		private VelvoVex.Data.rrDataObjectField f_lk_site_no;
		private VelvoVex.Data.rrDataObjectField f_phone;
		private VelvoVex.Data.rrDataObjectField f_mobile;
		private VelvoVex.Data.rrDataObjectField f_fax;
		private VelvoVex.Data.rrDataObjectField f_email;
		private VelvoVex.Data.rrDataObjectField f_on_stop;
		private VelvoVex.Data.rrDataObjectField f_dob;
		private VelvoVex.Data.rrDataObjectField f_employee_number;
		private VelvoVex.Data.rrDataObjectField f_start_date;
		private VelvoVex.Data.rrDataObjectField f_finish_date;
		private VelvoVex.Data.rrDataObjectField f_last_employ_date;
		private VelvoVex.Data.rrDataObjectField f_supervisor_mem_code;
		private VelvoVex.Data.rrDataObjectField f_updated;
		private VelvoVex.Data.rrDataObjectField f_deleted;
		private VelvoVex.Data.rrDataObjectField f_preferred_language;
		private VelvoVex.Data.rrDataObjectField f_feedback_count;
		private VelvoVex.Data.rrDataObjectField f_feedback_rating_sum;
		private VelvoVex.Data.rrDataObjectField f_feedback_bad_count;
		private VelvoVex.Data.rrDataObjectField f_customer_contract_lk_rec_id;
		private VelvoVex.Data.rrDataObjectField f_creation_date;
		private VelvoVex.Data.rrDataObjectField f_last_update;

		/// <summary>
		/// Starts true, so DbCommit sets the updated flag by default.
		/// </summary>
		private bool check_updated = true;
		#endregion
		
		#region Constructors

		/// <summary>
		/// Create a member record
		/// </summary>
		/// <param name="sqlCon">A Sql Connection</param>
		/// <param name="dbfilters">Filters to apply to the objects</param>
		/// <param name="ReadOnly">True for a read only object.</param>
		public rrDataObjectMember(string tbName,
		                               SqlConnection sqlCon,
		                               rrDbFilterCollection dbfilters,
		                               bool ReadOnly)
			: base(tbName,
		               sqlCon,
		               dbfilters,
		               ReadOnly)
		{
			// Override the default autoincrement check
			this.DisplayNewAutoIncrement = false;
		}
		
		/// <summary>
		/// Create a member record
		/// </summary>
		/// <param name="sqlCon">Connection to sql</param>
		/// <param name="sqlTrans">Connection holding database transaction</param>
		public rrDataObjectMember(string tbName,
		                               SqlConnection sqlCon,
		                               SqlConnection sqlTrans)
			: base(tbName,
		               sqlCon,
		               sqlTrans)
		{
			// Override the default autoincrement check
			this.DisplayNewAutoIncrement = false;
		}
		
		/// <summary>
		/// Create a member record
		/// </summary>
		/// <param name="sqlCon">A Sql Connection</param>
		/// <param name="sqlTrans">Connection holding the database transaction</param>
		/// <param name="dbfilters">Filters to apply to the objects</param>
		/// <param name="ReadOnly">True for a read only object.</param>
		public rrDataObjectMember(string tbName,
		                               SqlConnection sqlCon,
		                               SqlConnection sqlTrans,
		                               rrDbFilterCollection dbfilters,
		                               bool ReadOnly)
			: base(tbName,
		               sqlCon,
		               sqlTrans,
		               dbfilters,
		               ReadOnly)
		{
			// Override the default autoincrement check
			this.DisplayNewAutoIncrement = false;
		}
		
		
		/// <summary>
		/// Create a member record
		/// </summary>
		/// <param name="sqlCon">Connection to sql</param>
		/// <param name="sqlTrans">Connection holding database transaction</param>
		public rrDataObjectMember(SqlConnection sqlCon, SqlConnection sqlTrans)
			: base(rrDataObjectMember.memberTableName, sqlCon, sqlTrans)
		{
			// Override the default autoincrement check
			this.DisplayNewAutoIncrement = false;
		}
		
		/// <summary>
		/// Create a member record
		/// </summary>
		/// <param name="sqlCon">A Sql Connection</param>
		/// <param name="sqlTrans">Connection holding the database transaction</param>
		/// <param name="dbfilters">Filters to apply to the objects</param>
		/// <param name="ReadOnly">True for a read only object.</param>
		public rrDataObjectMember(SqlConnection sqlCon,
		                               SqlConnection sqlTrans,
		                               rrDbFilterCollection dbfilters,
		                               bool ReadOnly)
			: base(rrDataObjectMember.memberTableName,
		               sqlCon,
		               sqlTrans,
		               dbfilters,
		               ReadOnly)
		{
			// Override the default autoincrement check
			this.DisplayNewAutoIncrement = false;
		}
		
		#endregion
		
		/// <summary>
		/// Binds every member column, adjusting the column details of two of them, then calls the
		/// base setup last. It reads TM.Settings.tmCompany and queries the database through
		/// base.SqlCon, so both must be usable whenever fields are set up.
		/// </summary>
		public override void SetupFields()
		{
			// Special case -- some tables have primary keys which are not actually
			// autoincrement, even though they are integer types
			this.DisplayNewAutoIncrement = false;
			
			// Set up Fields
			f_lk_mem_code = base.InitialiseField( rrDataObjectMember.sLkMemCode);
			f_mem_code = base.InitialiseField( rrDataObjectMember.sMemCode);
			f_c_name = base.InitialiseField( rrDataObjectMember.sFirstName);
			f_s_name = base.InitialiseField( rrDataObjectMember.sSurname);
			f_gender = base.InitialiseField( rrDataObjectMember.sGender);
			f_title = base.InitialiseField( rrDataObjectMember.sTitle);
			
			// When creating a new member record, use the current company as the default.
			RRColumnDetails cdComp = base.DbSetup.GetRRColumnSetup( rrDataObjectMember.sCompCode);
			// Example: if the current company code is C1, a new member record starts with
			// comp_code C1.
			cdComp.DefaultValue = TM.Settings.tmCompany.CompanyCode;
			f_comp_code = base.InitialiseField( cdComp);

			// When creating a new member record, go to the database to find the default site for
			// the current company. Set the site for it.
			RRColumnDetails cdSite = base.DbSetup.GetRRColumnSetup( rrDataObjectMember.sLkSiteNo);
			// The column's previous default is passed into CompanyDefaultSite, and the returned
			// value becomes the new default, which costs a database call on each setup.
			cdSite.DefaultValue = TM.Settings.tmCompany.CompanyDefaultSite( base.SqlCon, cdSite.DefaultValue);
			
			// Update filter for sites - sites with current comp_code
			cdSite.LookupDetails.Conditions = new rrLookupConditionCollection();
			// Conditions was just replaced with an empty collection, so any conditions from the
			// column setup are dropped and this is the only one: with company C1, the site lookup
			// offers only sites whose comp_code is C1.
			cdSite.LookupDetails.Conditions.Add( "site", rrDataObjectMember.sCompCode, "V", TM.Settings.tmCompany.CompanyCode);
			
			// Uses the InitialiseField overload that takes column details, so the default and
			// lookup filter set above apply to this field.
			f_lk_site_no = base.InitialiseField( cdSite);
			
			f_phone = base.InitialiseField( rrDataObjectMember.sPhone);
			f_mobile = base.InitialiseField( rrDataObjectMember.sMobile);
			f_fax = base.InitialiseField( rrDataObjectMember.sFax);
			f_email = base.InitialiseField( rrDataObjectMember.sEmail);
			f_on_stop = base.InitialiseField( rrDataObjectMember.sOnStop);
			f_dob = base.InitialiseField( rrDataObjectMember.sDob);
			f_employee_number = base.InitialiseField( rrDataObjectMember.sEmployeeNumber);
			f_start_date = base.InitialiseField( rrDataObjectMember.sStartDate);
			f_finish_date = base.InitialiseField( rrDataObjectMember.sFinishDate);
			f_last_employ_date = base.InitialiseField( rrDataObjectMember.sLastEmployDate);
			f_supervisor_mem_code = base.InitialiseField( rrDataObjectMember.sSupervisorMemCode);
			f_preferred_language = base.InitialiseField( rrDataObjectMember.sPreferredLanguage);
			f_feedback_count = base.InitialiseField( rrDataObjectMember.sFeedbackCount);
			f_feedback_rating_sum = base.InitialiseField( rrDataObjectMember.sFeedbackRatingSum);
			f_feedback_bad_count = base.InitialiseField( rrDataObjectMember.sFeedbackBadCount);
			f_customer_contract_lk_rec_id = base.InitialiseField( rrDataObjectMember.sCustomerContractLkRecId);
			f_updated = base.InitialiseField( rrDataObjectMember.sUpdated);
			f_deleted = base.InitialiseField( rrDataObjectMember.sDeleted);
			f_creation_date = base.InitialiseField( rrDataObjectMember.sCreationDate);
			f_last_update = base.InitialiseField( rrDataObjectMember.sLastUpdate);
			
			// Runs after all twenty-eight fields are assigned.
			base.SetupFields();
		}
		
		public rrDataObjectField fLkMemberCode { get { return this.f_lk_mem_code; } }
		public rrDataObjectField fMemberCode { get { return this.f_mem_code; } }
		/// <summary>
		/// Read by rrDataObjectEmployee's duplicate check, which keeps only the text before the
		/// first space.
		/// </summary>
		public rrDataObjectField fFirstName { get { return this.f_c_name; } }
		/// <summary>
		/// Its SqlValue, lowercased, is compared to s_name in that same check.
		/// </summary>
		public rrDataObjectField fSurname { get { return this.f_s_name; } }
		public rrDataObjectField fGender { get { return this.f_gender; } }
		public rrDataObjectField fTitle { get { return this.f_title; } }
		public rrDataObjectField fCompanyCode { get { return this.f_comp_code; } }
		public rrDataObjectField fLkSiteNo { get { return this.f_lk_site_no; } }
		public rrDataObjectField fPhone { get { return this.f_phone; } }
		public rrDataObjectField fMobile { get { return this.f_mobile; } }
		public rrDataObjectField fFax { get { return this.f_fax; } }
		public rrDataObjectField fEmail { get { return this.f_email; } }
		public rrDataObjectField fOnStop { get { return this.f_on_stop; } }
		public rrDataObjectField fCreationDate { get { return this.f_creation_date; } }
		public rrDataObjectField fLastUpdate { get { return this.f_last_update; } }
		/// <summary>
		/// Empty values pass the employee age check; otherwise the age in whole 365-day years must
		/// fall between 12 and 100.
		/// </summary>
		public rrDataObjectField fDateOfBirth { get { return this.f_dob; } }
		public rrDataObjectField fEmployeeNumber { get { return this.f_employee_number; } }
		public rrDataObjectField fStartDate { get { return this.f_start_date; } }
		public rrDataObjectField fFinishDate { get { return this.f_finish_date; } }
		public rrDataObjectField fLastEmployDate { get { return this.f_last_employ_date; } }
		public rrDataObjectField fSupervisorMemCode { get { return this.f_supervisor_mem_code; } }
		public rrDataObjectField fPreferredLanguage { get { return this.f_preferred_language; } }
		public rrDataObjectField fFeedbackCount { get { return this.f_feedback_count; } }
		public rrDataObjectField fFeedbackRatingSum { get { return this.f_feedback_rating_sum; } }
		public rrDataObjectField fFeedbackBadCount { get { return this.f_feedback_bad_count; } }
		public rrDataObjectField fCustomerContractLkRecId { get { return this.f_customer_contract_lk_rec_id; } }
		/// <summary>
		/// Set to true by DbCommit; nothing in this class clears it.
		/// </summary>
		public rrDataObjectField fUpdated { get { return this.f_updated; } }
		/// <summary>
		/// rrDataObjectEmployee.DbCommit reads ValueIsTrue on this field.
		/// </summary>
		public rrDataObjectField fDeleted { get { return this.f_deleted; } }
		/// <summary>
		/// Cleared by rrDataObjectEmployee.DbCommit for deleted records, so their commit leaves
		/// updated alone; callers may also clear it to commit without flagging.
		/// </summary>
		public bool CheckUpdated
		{
			get {
				return this.check_updated;
			}
			set {
				this.check_updated = value;
			}
		}
		
		/// <summary>
		/// Marks the updated flag only when all three hold: CheckUpdated is true, the object is
		/// dirty, and State is Update.
		/// </summary>
		public override bool DbCommit()
		{
			// Example: editing a loaded member's phone makes it dirty in Update state, so updated
			// becomes true; a new record or an unchanged one keeps its current value.
			if( this.CheckUpdated && this.IsDirty)
				if( this.State == rrDataObjectState.Update)
					this.fUpdated.Value = true;
			
			// The base commit always runs, after the flag step.
			return base.DbCommit();
		}
	}
}
