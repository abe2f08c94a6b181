/*
 * Abstract child data object over the login table, owned by a parent record. SetupFields builds
 * each field by hand from the column setup and adds it to Fields, slaving lk_mem_code to the
 * parent's field of that name. DbCommit sets the updated flag on dirty records in Update state
 * unless CheckUpdated is turned off.
 */
using VelvoVex.Data;

namespace TM.Objects
{
	/// <summary>
	/// Abstract, so a concrete subclass supplies the table name through the constructor.
	/// </summary>
	public abstract class rrDataObjectLoginChild : rrDataObjectChild
	{
		/// <summary>
		/// Not passed to the base here; the constructor's name argument is what reaches
		/// rrDataObjectChild.
		/// </summary>
		protected const string	tbName = "login";

		#region Private field variables
		
		private VelvoVex.Data.rrDataObjectField f_login_code;
		private VelvoVex.Data.rrDataObjectField f_lk_login_code;
		private VelvoVex.Data.rrDataObjectField f_domain;
		private VelvoVex.Data.rrDataObjectField f_pword;
		private VelvoVex.Data.rrDataObjectField f_lk_mem_code;
		private VelvoVex.Data.rrDataObjectField f_creation_date;
		private VelvoVex.Data.rrDataObjectField f_last_update;
		private VelvoVex.Data.rrDataObjectField f_updated;
		
		/// <summary>
		/// Defaults to true, so DbCommit marks updates unless a caller clears it.
		/// </summary>
		private bool check_updated = true;

		#endregion

		/// <summary>
		/// Forwards name and parent with a fixed third argument of true.
		/// </summary>
		public rrDataObjectLoginChild( string name, VelvoVex.Data.rrDataObject ParentObject)
			: base( name, ParentObject, true)
		{
		}
		
		public override void SetupFields()
		{
			// Special case -- some tables have primary keys which are not actually
			// autoincrement, even though they are integer types
			this.DisplayNewAutoIncrement = false;
			
			// Set up Fields
			f_login_code = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("login_code"),			this);
			// Fields are created directly from DbSetup column details and added to Fields one at a
			// time rather than through InitialiseField.
			this.Fields.Add(f_login_code);
			
			f_lk_login_code = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lk_login_code"),	this);
			this.Fields.Add(f_lk_login_code);
			
			f_domain = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("domain"),				this);
			this.Fields.Add(f_domain);
			
			f_pword = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("pword"),				this);
			this.Fields.Add(f_pword);
			
			f_lk_mem_code = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lk_mem_code"), 	this);
			// Requires the parent's Fields to hold an entry named lk_mem_code; the slave link is
			// set before the field is added.
			f_lk_mem_code.SetAsSlave(base.parentObject.Fields["lk_mem_code"]);
			this.Fields.Add(f_lk_mem_code);

			f_creation_date = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("creation_date"),	this);
			this.Fields.Add(f_creation_date);
			
			f_last_update = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("last_update"),	this);
			this.Fields.Add(f_last_update);
			
			f_updated = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("updated"),			this);
			this.Fields.Add(f_updated);

			// Must call base function when done.
			base.SetupFields();
		}
		
		public VelvoVex.Data.rrDataObjectField fLoginCode { get { return this.f_login_code; } }
		public VelvoVex.Data.rrDataObjectField fLkLoginCode { get { return this.f_lk_login_code; } }
		public VelvoVex.Data.rrDataObjectField fDomain { get { return this.f_domain; } }
		public VelvoVex.Data.rrDataObjectField fPassword { get { return this.f_pword; } }
		public VelvoVex.Data.rrDataObjectField fLkMemberCode { get { return this.f_lk_mem_code; } }
		public VelvoVex.Data.rrDataObjectField fCreationDate { get { return this.f_creation_date; } }
		public VelvoVex.Data.rrDataObjectField fLastUpdate { get { return this.f_last_update; } }
		public VelvoVex.Data.rrDataObjectField fUpdated { get { return this.f_updated; } }
		
		public bool CheckUpdated
		{
			get {
				return this.check_updated;
			}
			set {
				this.check_updated = value;
			}
		}
		
		public override bool DbCommit()
		{
			// Example: a dirty record in Update state gets updated set to true; a new record or an
			// unchanged one is committed without touching it.
			if( this.CheckUpdated && this.IsDirty)
				if( this.State == rrDataObjectState.Update)
					this.fUpdated.Value = true;
			
			// The base commit runs in every case, after the flag step.
			return base.DbCommit();
		}
	}
}
