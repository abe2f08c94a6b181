/*
 * Maps one row of the company table to a data object and exposes each of its twenty-five columns
 * as a rrDataObjectField. The constructors only forward the table name and their arguments to
 * rrDataObject. SetupFields then creates every field by column name and hands off to the base
 * setup. The read-only properties return those same field instances, so callers read them only
 * after setup has run, since the fields are assigned nowhere else.
 */
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Data;

namespace TM.Objects
{
	/// <summary>
	/// Adds only column bindings to rrDataObject, with no validation or commit logic of its own.
	/// </summary>
	public class rrDataObjectCompany : rrDataObject
	{
		/// <summary>
		/// Passed to every constructor's base call, so all four forms bind to the same table.
		/// </summary>
		private const string	tbName = "company";

		#region Private field variables
		
		/// <summary>
		/// Null until SetupFields assigns it, as are all the fields below.
		/// </summary>
		private rrDataObjectField f_comp_code;
		private rrDataObjectField f_name;
		private rrDataObjectField f_hq_site_no;
		private rrDataObjectField f_service_country;
		private rrDataObjectField f_vat_no;
		private rrDataObjectField f_contact_1;
		private rrDataObjectField f_contact_1_desc;
		private rrDataObjectField f_contact_2;
		private rrDataObjectField f_contact_2_desc;
		private rrDataObjectField f_contact_admin;
		private rrDataObjectField f_contact_admin_desc;
		private rrDataObjectField f_quality_rating;
		private rrDataObjectField f_url;
		private rrDataObjectField f_default_currency;
		private rrDataObjectField f_on_stop;
		private rrDataObjectField f_last_access;
		private rrDataObjectField f_validated;
		private rrDataObjectField f_creation_date;
		private rrDataObjectField f_last_updated;
		private rrDataObjectField f_rrmob_lastcode;
		private rrDataObjectField f_updated;
		private rrDataObjectField f_timezone;
		private rrDataObjectField f_tm_update_opt_out;
		private rrDataObjectField f_tg_auto_correct_night_out;
		private rrDataObjectField f_tg_auto_correct_act_length;

		#endregion

		#region DataObject Constructors

		/// <summary>
		/// Filtered form: dbfilters and ReadOnly go straight to the base along with the company
		/// table name.
		/// </summary>
		public rrDataObjectCompany( SqlConnection sqlCon,
		                          rrDbFilterCollection dbfilters,
		                          bool ReadOnly)
			: base( rrDataObjectCompany.tbName,
			       sqlCon,
			       dbfilters,
			       ReadOnly)
		{
		}

		/// <summary>
		/// The only constructor here that takes no connection: it takes a primary data object and a
		/// System.Data.DataRow and passes them to the base, a form the other classes in this
		/// document do not offer.
		/// </summary>
		public rrDataObjectCompany( rrDataObject primaryobject,
		                          System.Data.DataRow dbRow,
		                          bool ReadOnly)
			: base( rrDataObjectCompany.tbName,
			       primaryobject,
			       dbRow,
			       ReadOnly)
		{
		}

		/// <summary>
		/// The second argument is a SqlConnection named sqlTrans, passed on as the transaction
		/// connection alongside sqlCon.
		/// </summary>
		public rrDataObjectCompany( SqlConnection sqlCon,
		                          SqlConnection sqlTrans)
			: base( rrDataObjectCompany.tbName,
			       sqlCon,
			       sqlTrans)
		{
		}

		/// <summary>
		/// Combines the transaction pair with filters and the read-only flag.
		/// </summary>
		public rrDataObjectCompany( SqlConnection sqlCon,
		                          SqlConnection sqlTrans,
		                          rrDbFilterCollection dbfilters,
		                          bool ReadOnly)
			: base( rrDataObjectCompany.tbName,
			       sqlCon,
			       sqlTrans,
			       dbfilters,
			       ReadOnly)
		{
		}

		#endregion
		
		/// <summary>
		/// Turns off DisplayNewAutoIncrement, assigns each of the twenty-five fields by column
		/// name, then calls the base setup last.
		/// </summary>
		public override void SetupFields()
		{
			// Special case -- some tables have primary keys which are not actually
			// autoincrement, even though they are integer types
			this.DisplayNewAutoIncrement = false;
			
			// Set up Fields
			f_comp_code = base.InitialiseField("comp_code");
			// Column strings are literals here, whereas rrDataObjectMember keeps its column names
			// in constants.
			f_name = base.InitialiseField("name");
			f_hq_site_no = base.InitialiseField("hq_site_no");
			f_service_country = base.InitialiseField("service_country");
			f_vat_no = base.InitialiseField("vat_no");
			f_contact_1 = base.InitialiseField("contact_1");
			f_contact_1_desc = base.InitialiseField("contact_1_desc");
			f_contact_2 = base.InitialiseField("contact_2");
			f_contact_2_desc = base.InitialiseField("contact_2_desc");
			f_contact_admin = base.InitialiseField("contact_admin");
			f_contact_admin_desc = base.InitialiseField("contact_admin_desc");
			f_quality_rating = base.InitialiseField("quality_rating");
			f_url = base.InitialiseField("url");
			f_default_currency = base.InitialiseField("default_currency");
			f_on_stop = base.InitialiseField("on_stop");
			f_last_access = base.InitialiseField("last_access");
			f_validated = base.InitialiseField("validated");
			f_creation_date = base.InitialiseField("creation_date");
			f_last_updated = base.InitialiseField("last_updated");
			f_rrmob_lastcode = base.InitialiseField("rrmob_lastcode");
			f_updated = base.InitialiseField("updated");
			f_timezone = base.InitialiseField("timezone");
			f_tm_update_opt_out = base.InitialiseField("tm_update_opt_out");
			// Assigned before act_length here, while the properties list them the other way round;
			// each property still returns its own field.
			f_tg_auto_correct_night_out = base.InitialiseField("tg_auto_correct_night_out");
			f_tg_auto_correct_act_length = base.InitialiseField("tg_auto_correct_act_length");
			
			// Called after all assignments, so the base step sees every company field already set.
			base.SetupFields();
		}
		
		/// <summary>
		/// Each property returns the field assigned in SetupFields, or null if setup has not yet
		/// run.
		/// </summary>
		public rrDataObjectField f_CompanyCode { get { return this.f_comp_code; } }
		public rrDataObjectField f_Name { get { return this.f_name; } }
		public rrDataObjectField f_HQSiteNo { get { return this.f_hq_site_no; } }
		public rrDataObjectField f_ServiceCountry { get { return this.f_service_country; } }
		public rrDataObjectField f_VatNo { get { return this.f_vat_no; } }
		public rrDataObjectField f_Contact1 { get { return this.f_contact_1; } }
		public rrDataObjectField f_Contact1Desc { get { return this.f_contact_1_desc; } }
		public rrDataObjectField f_Contact2 { get { return this.f_contact_2; } }
		public rrDataObjectField f_Contact2Desc { get { return this.f_contact_2_desc; } }
		public rrDataObjectField f_ContactAdmin { get { return this.f_contact_admin; } }
		public rrDataObjectField f_ContactAdminDesc { get { return this.f_contact_admin_desc; } }
		public rrDataObjectField f_QualityRating { get { return this.f_quality_rating; } }
		public rrDataObjectField f_Url { get { return this.f_url; } }
		public rrDataObjectField f_DefaultCurrency { get { return this.f_default_currency; } }
		public rrDataObjectField f_OnStop { get { return this.f_on_stop; } }
		public rrDataObjectField f_LastAccess { get { return this.f_last_access; } }
		public rrDataObjectField f_Validated { get { return this.f_validated; } }
		public rrDataObjectField f_CreationDate { get { return this.f_creation_date; } }
		public rrDataObjectField f_LastUpdated { get { return this.f_last_updated; } }
		/// <summary>
		/// Exposes column rrmob_lastcode under the name f_rrMobLastCode.
		/// </summary>
		public rrDataObjectField f_rrMobLastCode { get { return this.f_rrmob_lastcode; } }
		public rrDataObjectField f_Updated { get { return this.f_updated; } }
		public rrDataObjectField f_Timezone { get { return this.f_timezone; } }
		public rrDataObjectField f_TmUpdateOptOut { get { return this.f_tm_update_opt_out; } }
		public rrDataObjectField f_TgAutoCorrectActLength { get { return this.f_tg_auto_correct_act_length; } }
		public rrDataObjectField f_TgAutoCorrectNightOut { get { return this.f_tg_auto_correct_night_out; } }
	}
}
