using VelvoVex.Controls;
using VelvoVex.Controls.Forms.Messaging;
using VelvoVex.SQL;
using Xunit;

namespace TM.Tests
{
	public class FormsTests
	{
		[Fact]
		public void AddEditFormOpensWithItsResourcesAndBindsTheObject()
		{
			SqlConnection con = LocalDb.Connect();
			rrDataObject_Note note = new rrDataObject_Note(con, null, false);
			note.f_Subject.Value = "hello";
			using (frmNote f = new frmNote(con, null, note))
			{
				f.Show();
				Assert.Single(f.IconList.Images);
				Assert.Equal("notes - New", f.Text);
				Assert.Equal("hello", ((rrControl)f.Controls.Find("txtSubject", true)[0]).Value.ToString());
			}
			note.DbRollback();
		}

		// 005 rrAddress's job: an address typed into the panel is stored; an insert the database
		// refuses (a check on the post code, in this transaction's own copy of the table), or one
		// in a transaction that has already failed, reads as not saved.
		[Fact]
		public void AddressIsSavedAndARefusedOneIsNot()
		{
			SqlConnection con = LocalDb.Connect();
			try
			{
				Assert.True(con.BeginTransaction());
				VelvoVex.Controls.Forms.AddressCtrl.rrAddress a = new VelvoVex.Controls.Forms.AddressCtrl.rrAddress();
				a.SqlCon = con;
				a.txtAdd1.Text = "1 High Street";
				a.txtPCode.Text = "AB1 2CD";
				a.ddbCountry.Value = "GB";
				Assert.True(a.SaveAddressToDb());
				Assert.Equal(1, con.QueryInt32("SELECT COUNT(*) FROM address WHERE pcode = 'AB1 2CD'"));

				con.ExecuteNoReturn("CREATE TEMP TABLE address (LIKE address, CHECK (pcode <> 'ZZ9 9ZZ'))");
				a.txtPCode.Text = "ZZ9 9ZZ";
				Assert.False(a.SaveAddressToDb());
				a.txtPCode.Text = "AB1 2CD";
				Assert.False(a.SaveAddressToDb());
			}
			finally
			{
				con.Rollback();
				con.Close();
			}
		}
	}
}
