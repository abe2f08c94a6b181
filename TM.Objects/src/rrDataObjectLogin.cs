/*
 * Maps the login table to a standalone data object with eight fields, built by column name in
 * SetupFields and exposed through read-only properties. Unlike rrDataObjectLoginChild, which reads
 * the same table, its lk_mem_code field is tied to no parent, and it adds no commit logic.
 */
using VelvoVex.SQL;
using VelvoVex.Data;

namespace TM.Objects
{
	public class rrDataObjectLogin : rrDataObject
	{
		/// <summary>
		/// Protected, so subclasses can reuse the name; rrDataObjectLoginChild declares its own
		/// copy with the same value.
		/// </summary>
		protected const string	tbName = "login";

		#region Private field variables
		
		/// <summary>
		/// Null until SetupFields assigns it, as are the other seven fields.
		/// </summary>
		private VelvoVex.Data.rrDataObjectField f_login_code;
		private VelvoVex.Data.rrDataObjectField f_lk_login_code;
		private VelvoVex.Data.rrDataObjectField f_domain;
		private VelvoVex.Data.rrDataObjectField f_pword;
		private VelvoVex.Data.rrDataObjectField f_lk_mem_code;
		private VelvoVex.Data.rrDataObjectField f_creation_date;
		private VelvoVex.Data.rrDataObjectField f_last_update;
		private VelvoVex.Data.rrDataObjectField f_updated;

		#endregion

		#region DataObject Constructors

		public rrDataObjectLogin( SqlConnection sqlCon,
		                          rrDbFilterCollection dbfilters,
		                          bool ReadOnly)
			: base( rrDataObjectLogin.tbName,
			       sqlCon,
			       dbfilters,
			       ReadOnly)
		{
		}

		/// <summary>
		/// Takes a second SqlConnection for the transaction, as the other data object classes here
		/// do.
		/// </summary>
		public rrDataObjectLogin( SqlConnection sqlCon,
		                          SqlConnection sqlTrans)
			: base( rrDataObjectLogin.tbName,
			       sqlCon,
			       sqlTrans)
		{
		}

		public rrDataObjectLogin( SqlConnection sqlCon,
		                          SqlConnection sqlTrans,
		                          rrDbFilterCollection dbfilters,
		                          bool ReadOnly)
			: base( rrDataObjectLogin.tbName,
			       sqlCon,
			       sqlTrans,
			       dbfilters,
			       ReadOnly)
		{
		}

		#endregion
		
		/// <summary>
		/// Clears DisplayNewAutoIncrement before creating the fields, then defers to the base setup
		/// last.
		/// </summary>
		public override void SetupFields()
		{
			// Special case -- some tables have primary keys which are not actually
			// autoincrement, even though they are integer types
			this.DisplayNewAutoIncrement = false;
			
			// Set up Fields
			f_login_code = base.InitialiseField("login_code");
			f_lk_login_code = base.InitialiseField("lk_login_code");
			f_domain = base.InitialiseField("domain");
			f_pword = base.InitialiseField("pword");
			// A plain field here; the child variant slaves this column to its parent's
			// lk_mem_code.
			f_lk_mem_code = base.InitialiseField("lk_mem_code");
			f_creation_date = base.InitialiseField("creation_date");
			f_last_update = base.InitialiseField("last_update");
			f_updated = base.InitialiseField("updated");

			base.SetupFields();
		}
		
		public rrDataObjectField fLoginCode { get { return this.f_login_code; } }
		public rrDataObjectField fLkLoginCode { get { return this.f_lk_login_code; } }
		public rrDataObjectField fDomain { get { return this.f_domain; } }
		/// <summary>
		/// Exposes column pword under the name fPassword.
		/// </summary>
		public rrDataObjectField fPassword { get { return this.f_pword; } }
		public rrDataObjectField fLkMemberCode { get { return this.f_lk_mem_code; } }
		public rrDataObjectField fCreationDate { get { return this.f_creation_date; } }
		public rrDataObjectField fLastUpdate { get { return this.f_last_update; } }
		public rrDataObjectField fUpdated { get { return this.f_updated; } }
	}
}
