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
				// An uncommitted note opens titled as New under "notes".
				Assert.Equal("notes - New", f.Text);
				Assert.Equal("hello", ((rrControl)f.Controls.Find("txtSubject", true)[0]).Value.ToString());
			}
			note.DbRollback();
		}
	}
}
