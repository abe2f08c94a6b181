/*
 * Tests the control library through its public surface: a checkbox that cancels a change, message
 * and error boxes, sorting and filtering in a data view, date defaults, indenting in a
 * hierarchical lookup, numeric lookup values, what the designer saves for a text box, and a
 * numeric box under a comma culture. Modal boxes are driven by WhenShown. It must be set up before
 * the blocking Show call, because its timer only fires once the dialog's message loop is running.
 * Some tests also change state shared across the thread: the culture, and the user name that
 * LocalDb.Connect sets.
 */
using System;
using System.Windows.Forms;
using VelvoVex.Controls;
using VelvoVex.Controls.MessageBox;
using Xunit;

namespace TM.Tests
{
	public class ControlsTests
	{
		// Runs act on the first shown form of type T, from inside its modal loop.
		internal static void WhenShown<T>(Action<T> act) where T : Form
		{
			// This is the Windows Forms timer, so Tick runs on the UI message loop, which a modal
			// dialog keeps pumping. It checks every 50 ms until a matching form appears. If none
			// ever shows, it keeps ticking.
			Timer t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				// Forms that are created but not yet shown are skipped. The timer is stopped and
				// disposed before act runs, so act runs only once even if it takes longer than a
				// tick.
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible) { t.Stop(); t.Dispose(); act((T)f); return; }
			};
			t.Start();
		}

		static string Text(Form f, string control)
		{
			// Find searches all child levels and returns an empty array when nothing matches, so
			// [0] throws if the control is missing.
			return f.Controls.Find(control, true)[0].Text;
		}

		[Fact]
		public void CheckBoxClickThatIsCancelledIsUndone()
		{
			VelvoVex.Controls.CheckBox.rrCheckBox box = new VelvoVex.Controls.CheckBox.rrCheckBox();
			// The handler cancels every change, so the checked state set below must be reverted.
			box.BeforeValueChanged += (s, e, v) => e.Cancel = true;
			((CheckBox)box.Controls.Find("chk", false)[0]).Checked = true;	// as a click does
			Assert.False((bool)box.Value);
		}

		[Fact]
		public void MessageBoxesShowTheTextAndReturnTheButtonPressed()
		{
			string shown = null;
			// The button click closes the dialog, which lets Show return. The assertion below
			// expects the second button of a YesNo box to give No.
			WhenShown<rrMessageBox>(f => { shown = Text(f, "txtMessage"); ((Button)f.Controls.Find("btn02", true)[0]).PerformClick(); });
			Assert.Equal(rrDialogResult.No, rrMessageBox.Show("Delete it?", "Delete", Buttons.YesNo));
			Assert.Equal("Delete it?", shown);

			WhenShown<rrErrorBox>(f => { shown = Text(f, "txtMessage"); ((Button)f.Controls.Find("btnClose", true)[0]).PerformClick(); });
			rrErrorBox.Show("It failed", "Error", null);
			Assert.Equal("It failed", shown);
		}

		[Fact]
		public void DataViewAddsSortsAndFiltersToThoseInPlace()
		{
			// The rows sort by surname, then name: (a,x,Hull), (b,x,York), (a,y,Leeds). So Hull
			// comes first and Leeds last, which shows that the first AddSort is the primary key.
			System.Data.DataTable t = new System.Data.DataTable();
			t.Columns.Add("name"); t.Columns.Add("surname"); t.Columns.Add("town");
			t.Rows.Add("b", "x", "York"); t.Rows.Add("a", "y", "Leeds"); t.Rows.Add("a", "x", "Hull");
			VelvoVex.Controls.DataGridCtrl.rrDataView dv = new VelvoVex.Controls.DataGridCtrl.rrDataView(t);
			dv.AddSort("surname", true);
			dv.AddSort("name", true);
			Assert.Equal("Hull", dv[0]["town"]);
			Assert.Equal("Leeds", dv[2]["town"]);

			dv.RowFilter = "town = 'York' OR town = 'Leeds'";
			// York or Leeds, narrowed to name 'a', leaves only Leeds. A filter that replaced
			// RowFilter would leave Leeds and Hull, and Assert.Single would fail.
			dv.AddFilter("name = 'a'");
			Assert.Equal("Leeds", ((System.Data.DataRowView)Assert.Single(dv))["town"]);
		}

		[Fact]
		public void DateDefaultsAreDatesOrNull()
		{
			// A readable date string becomes date-and-time text. Unparsable or null input gives
			// DBNull, not an empty string.
			Assert.Equal("2024-01-08 00:00:00", Defaults.GetDateDefault("2024-01-08", null));
			Assert.Equal(DBNull.Value, Defaults.GetDateDefault("not a date", null));
			Assert.Equal(DBNull.Value, Defaults.GetDateDefault(null, null));
		}

		[Fact]
		public void HierarchicalListIndentsRowsUnderTheirParents()
		{
			VelvoVex.SQL.Data.rrLookup l = new VelvoVex.SQL.Data.rrLookup();
			// The lookup source is an inline VALUES list aliased as a table, so no real table is
			// needed. Its left and right bounds nest Leeds (3-4) inside North (2-5) inside Depots
			// (1-6).
			l.LookupName = "(VALUES (1, 'Depots', 1, 6, 0), (2, 'North', 2, 5, 1), (3, 'Leeds', 3, 4, 2)) AS t(code, name, lft, rgt, parent)";
			l.ValueCode = "code"; l.DisplayCode = "name"; l.DisplayText = string.Empty;
			l.H_PrimaryKey = "code"; l.H_Left = "lft"; l.H_Right = "rgt"; l.H_Parent = "parent";
			l.Conditions = new VelvoVex.SQL.Data.rrLookupConditionCollection();
			System.Data.DataTable t = new VelvoVex.Controls.LookupCtrl.HierarchicalLists(LocalDb.Connect()).GetDataTable(l);
			Assert.Equal("Depots", t.Rows[0]["name"]);
			// Each level below the root adds three spaces before the "- " marker.
			Assert.Equal("   - North", t.Rows[1]["name"]);
			Assert.Equal("      - Leeds", t.Rows[2]["name"]);
		}

		// A numeric lookup box gives its value as a number, and 0 while no value is chosen.
		[Fact]
		public void NumericLookupBoxGivesItsValueAsANumber()
		{
			VelvoVex.Controls.LookupCtrl.rrLookupBox box = new VelvoVex.Controls.LookupCtrl.rrLookupBox();
			box.IsNumeric = true;
			// Before any value is set, the getters return 0 rather than failing.
			Assert.Equal(0L, box.GetValueInt64);
			box.Value = 42;
			Assert.Equal(42L, box.GetValueInt64);
			Assert.Equal(42, box.GetValueInt32);
			// A null value goes back to 0 for every integer width.
			box.Value = null;
			Assert.Equal(0L, box.GetValueInt64);
			Assert.Equal(0, box.GetValueInt32);
			Assert.Equal((short)0, box.GetValueInt16);
		}

		[Fact]
		public void TextBoxDesignerSavesWhatDiffersFromTheInnerBox()
		{
			VelvoVex.Controls.TextCtrl.rrTxt box = new VelvoVex.Controls.TextCtrl.rrTxt();
			System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties(box);
			// Neither value matches a standard TextBox default (AcceptsTab false, WordWrap true),
			// so the designer should write both.
			box.AcceptsTab = true;
			box.Multiline = true;
			box.WordWrap = false;
			Assert.True(props["AcceptsTab"].ShouldSerializeValue(box));	// as the designer decides what to write
			Assert.True(props["WordWrap"].ShouldSerializeValue(box));
		}

		[Fact]
		public void NumericBoxKeepsItsDecimalsUnderACommaCulture()
		{
			System.Globalization.CultureInfo was = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The comma-decimal culture is set on the thread and restored in finally, so later
			// tests on this thread do not inherit it.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				VelvoVex.Controls.TextCtrl.rrNumericBox box = new VelvoVex.Controls.TextCtrl.rrNumericBox();
				box.SetNumberProperties(typeof(decimal), 2, 10, false);
				box.Value = 12.5m;
				// The expected text uses a point and two decimals, matching the 2 passed above,
				// even though the culture uses a comma.
				Assert.Equal("12.50", box.Value);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = was;
			}
		}
	}
}
