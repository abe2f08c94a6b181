/*
 * Data object with a state column in which the value D locks the record: every field but state
 * becomes read-only, and every child collection becomes read-only and refuses new rows. Changing
 * state away from D releases the lock once.
 */
using System;
using System.Data;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
	public class rrDataObjectLSD : rrDataObject
	{
		protected rrDataObjectField f_state;
		/// <summary>
		/// Records whether this object applied the lock, so leaving D releases it only once and the
		/// fields' nested read-only counters stay balanced.
		/// </summary>
		private bool stateLocked;


		public rrDataObjectLSD(string tbName, SQL.SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
			: base(tbName, sqlCon, dbfilters, ReadOnly) { }

		public rrDataObjectLSD(string tbName, rrDataObject primaryobject, DataRow dbRow, bool ReadOnly)
			: base(tbName, primaryobject, dbRow, ReadOnly) { }

		public rrDataObjectLSD(string tbName, SQL.SqlConnection sqlCon)
			: base(tbName, sqlCon) { }


		public override void SetupFields()
		{
			f_state = new rrDataObjectField(dbSetup.GetRRColumnSetup("state"), this);
			f_state.ValueChanged += new EventHandler(f_state_ValueChanged);

			Fields.Add(f_state);
		}


		public rrDataObjectField f_State
		{
			get { return f_state; }
		}


		private void f_state_ValueChanged(object sender, System.EventArgs e)
		{
			if (f_state.Value.ToString() == "D")
			{
				stateLocked = true;
				// Example: every field's counter goes to 1, then state's goes back to 0, so state
				// stays editable and D can be left.
				Fields.SetReadOnly(true);
				f_state.SetReadOnly(false);

				foreach (rrDataObjectCollection rrdoChildC in Children)
				{
					rrdoChildC.SetReadOnly(true);
					rrdoChildC.AllowAddNew = false;
				}
			}
			else if (stateLocked)
			{
				stateLocked = false;
				Fields.SetReadOnly(false);
				foreach (rrDataObjectCollection rrdoChildC in Children)
				{
					rrdoChildC.SetReadOnly(false);
					rrdoChildC.AllowAddNew = true;
				}
			}
		}


		protected override void InitializeChildObjects()
		{
			// Applies the lock to children before the base class initialises them.
			if (f_state.Value.ToString() == "D")
			{
				foreach (rrDataObjectCollection rrdoChildC in Children)
				{
					rrdoChildC.SetReadOnly(true);
					rrdoChildC.AllowAddNew = false;
				}
			}
			base.InitializeChildObjects();
		}
	}
}
