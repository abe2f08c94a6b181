/*
 * Maps a row of the "notes" table to twelve fields and lets the note be expired. SetupFields
 * builds each field from the column setup found by its column name and adds it to Fields.
 * Read-only properties expose those fields so a form can bind controls to them. ExpireNote moves
 * the expiry back to just before the server's current time, but only under the conditions it
 * checks; otherwise it shows a permission message.
 */
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex.Controls.CheckBox;

namespace VelvoVex.Controls.Forms.Messaging
{
	public class rrDataObject_Note : VelvoVex.Data.rrDataObject
    {

		/// <summary>
		/// Table name passed to both base constructors, so every instance works against the same
		/// table.
		/// </summary>
		private const string tbName = "notes";

		private rrDataObjectField f_code = null;
		private rrDataObjectField f_subject = null;
		private rrDataObjectField f_message = null;
		private rrDataObjectField f_created_by = null;
		private rrDataObjectField f_created_date = null;
		private rrDataObjectField f_for_type = null;
		private rrDataObjectField f_for_name = null;
		private rrDataObjectField f_for_code = null;
		private rrDataObjectField f_valid_from = null;
		private rrDataObjectField f_expiry = null;
		private rrDataObjectField f_importance = null;
		private rrDataObjectField f_always_load = null;

        public rrDataObject_Note(SqlConnection sqlCon, rrDbFilterCollection dbfilters,bool ReadOnly) :
			base(tbName, sqlCon, dbfilters,ReadOnly)
		{
		}

		/// <summary>
		/// Passes null where the other constructor passes a filter collection, and hands the
		/// primary object to the base instead of a connection.
		/// </summary>
		public rrDataObject_Note(rrDataObject primaryobject, bool ReadOnly) :
			base(tbName, primaryobject, null, ReadOnly)
		{
		}

		/// <summary>
		/// Each field is created and added to Fields before base.SetupFields runs, so the base call
		/// sees all twelve; the order of the Add calls is the order of Fields.
		/// </summary>
		public override void SetupFields()
		{
			this.f_code = new rrDataObjectField(dbSetup.GetRRColumnSetup("code"), (rrDataObject)this);
			this.Fields.Add(this.f_code);

			this.f_subject = new rrDataObjectField(dbSetup.GetRRColumnSetup("subject"), (rrDataObject)this);
			this.Fields.Add(this.f_subject);

			this.f_message = new rrDataObjectField(dbSetup.GetRRColumnSetup("message"), (rrDataObject)this);
			this.Fields.Add(this.f_message);

			this.f_created_by = new rrDataObjectField(dbSetup.GetRRColumnSetup("created_by"), (rrDataObject)this);
			this.Fields.Add(this.f_created_by);

			this.f_created_date = new rrDataObjectField(dbSetup.GetRRColumnSetup("created_date"), (rrDataObject)this);
			this.Fields.Add(this.f_created_date);

			this.f_for_type = new rrDataObjectField(dbSetup.GetRRColumnSetup("for_type"), (rrDataObject)this);
			this.Fields.Add(this.f_for_type);

			this.f_for_name = new rrDataObjectField(dbSetup.GetRRColumnSetup("for_name"), (rrDataObject)this);
			this.Fields.Add(this.f_for_name);

			this.f_for_code = new rrDataObjectField(dbSetup.GetRRColumnSetup("for_code"), (rrDataObject)this);
			this.Fields.Add(this.f_for_code);

			this.f_valid_from = new rrDataObjectField(dbSetup.GetRRColumnSetup("valid_from"), (rrDataObject)this);
			this.Fields.Add(this.f_valid_from);

			this.f_expiry = new rrDataObjectField(dbSetup.GetRRColumnSetup("expiry"), (rrDataObject)this);
			this.Fields.Add(this.f_expiry);

			this.f_importance = new rrDataObjectField(dbSetup.GetRRColumnSetup("importance"), (rrDataObject)this);
			this.Fields.Add(this.f_importance);

			this.f_always_load = new rrDataObjectField(dbSetup.GetRRColumnSetup("always_load"), (rrDataObject)this);
			this.Fields.Add(this.f_always_load);

			base.SetupFields();
		}

		#region Properties


		public rrDataObjectField f_Code
		{
			get { return this.f_code; }
		}

		public rrDataObjectField f_Subject
		{
			get { return this.f_subject; }
		}

		public rrDataObjectField f_Message
		{
			get { return this.f_message; }
		}

		public rrDataObjectField f_CreatedBy
		{
			get { return this.f_created_by; }
		}

		public rrDataObjectField f_CreatedDate
		{
			get { return this.f_created_date; }
		}

		public rrDataObjectField f_ForType
		{
			get { return this.f_for_type; }
		}

		public rrDataObjectField f_ForName
		{
			get { return this.f_for_name; }
		}

		public rrDataObjectField f_ForCode
		{
			get { return this.f_for_code; }
		}

		public rrDataObjectField f_ValidFrom
		{
			get { return this.f_valid_from; }
		}

		public rrDataObjectField f_Expiry
		{
			get { return this.f_expiry; }
		}

		public rrDataObjectField f_Importance
		{
			get { return this.f_importance; }
		}

		public rrDataObjectField f_AlwaysLoad
		{
			get { return this.f_always_load; }
		}
		#endregion

		public void ExpireNote()
		{
			// Only an object in the Read or Update state can be expired; any other state falls
			// through to the permission message.
			if (this.State == rrDataObjectState.Read || this.State == rrDataObjectState.Update)
			{
				// Both checks must hold: write access to the expiry field, and the current user
				// name equal to the created-by value under case-sensitive string comparison.
				if (this.f_Expiry.UserAccessLevel == "W" && VelvoVex.ClientSettings.UserName == this.f_CreatedBy.Value.ToString())
				{
					// Uses the server clock, not the local one, minus one second; for example, a
					// server time of 10:00:00 stores 09:59:59, so the expiry is already past. The
					// return skips the message below.
					this.f_expiry.Value = CommonFunctions.DateTimeToString(this.SqlCon.DateTimeAtServer.AddSeconds(-1));
					return;
				}
			}
			// Reached whenever the state or either permission check fails.
			this.SendInfoMessage("You do not have permission to Expire this note", "");
		}

	}

}
