/*
 * Builds note add/edit forms for the "notes" table, keyed by its "code" column. The three NewForm
 * overrides each create an frmNote: an empty editable one, one bound to an existing note object,
 * or one driven by filters with a read-only flag. The AddForm overloads also tell the form which
 * table the note belongs to, and optionally which record code, before passing it to frmController
 * to show modally or not.
 */
using System.Windows.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.Forms.Messaging
{
	/// <summary>
	/// Summary description for clsNote.
	/// </summary>
	public class clsNote : clsFormObject
	{
		private const string tablename = "notes";
		private const string searchcolumn = "code";

		/// <summary>
		/// Registers "code" and then "subject" in arrFields, in that order.
		/// </summary>
		public clsNote(SqlConnection sqlCon, Form mainForm)
			: base(sqlCon, mainForm, "notes", "code")
		{
			arrFields.Add(searchcolumn);
			arrFields.Add("subject");
		}

		#region OVERRIDES: DO NOT MAKE CHANGES HERE. USE "NEW" FUNCTIONS
		public override frmAddEditObject_base NewForm()
		{
			return new frmNote(this.sqlCon, this.mainForm, null, false);
		}

		public override frmAddEditObject_base NewForm(rrDataObject rrdObject)
		{
			// The cast throws if the object passed in is not an rrDataObject_Note.
			return new frmNote(this.sqlCon, this.mainForm, (rrDataObject_Note)rrdObject);
		}

		public override frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
		{
			return new frmNote(sqlCon, mainForm, dbFilters, ReadOnly);
		}
		#endregion

		public virtual bool AddForm(bool Modal, string table)
		{
			frmNote frm = new frmNote(this.sqlCon, this.mainForm, null, false);
			// Tells the new note form which table the note is attached to.
			frm.SetTableName = table;
			return frmController.LoadAddAmendForm(frm, Modal);
		}

		public virtual bool AddForm(bool Modal, string table, string code)
		{
			frmNote frm = new frmNote(this.sqlCon, this.mainForm, null, false);
			frm.SetTableName = table;
			// Also ties the note to one record of that table by its code.
			frm.SetRecord = code;
			return frmController.LoadAddAmendForm(frm, Modal);
		}
	}
}
