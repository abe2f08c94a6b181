using System;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using TM.Server.WebService4;
using TM.Tacho.Story;

namespace TM.Tacho.WorkerCalendar
{
	/// <summary>A day's chart in a window of its own (opened from the day chart's link).</summary>
	public class frmTachoChart : Form
	{
		public frmTachoChart(int memberCode, DateTime dayDate, string memberName, string siteName, StoryList storyList)
		{
			Text = memberName + ", " + dayDate.ToLongDateString();
			Size = new Size(800, 400);
			TachoDayChartControl chart = new TachoDayChartControl();
			chart.Dock = DockStyle.Fill;
			chart.SetTachoEvent(memberCode, memberName, siteName, dayDate, storyList);
			Controls.Add(chart);
		}
	}

	/// <summary>Asks for a plain-text comment on a worker's day.</summary>
	public class frmComment : Form
	{
		private TextBox text = new TextBox();

		private frmComment()
		{
			Text = Language.GetText("calendar.comment", "Comment");
			Size = new Size(400, 220);
			StartPosition = FormStartPosition.CenterScreen;
			text.Multiline = true;
			text.Dock = DockStyle.Fill;
			Button ok = new Button { Text = Language.GetText("OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(text);
			Controls.Add(ok);
			AcceptButton = ok;
		}

		/// <summary>The comment entered for the member's day, or null when none was entered.</summary>
		public static TGComment NewComment(int memCode, DateTime day)
		{
			using (frmComment f = new frmComment())
			{
				if (f.ShowDialog() != DialogResult.OK || f.text.Text.Trim() == string.Empty)
					return null;
				TGComment c = new TGComment();
				c.mem_code = memCode;
				c.t = day;
				c.comp_code = TM.Settings.tmCompany.CompanyCode;
				c.author_mem_code = TM.Settings.tmSession.UserMemCode;
				c.comment = f.text.Text.Trim();
				return c;
			}
		}
	}

	/// <summary>Shows one comment of a worker's day: its author and text.</summary>
	public class StoryCommentControl : UserControl
	{
		private Label label = new Label();

		public StoryCommentControl()
		{
			label.Dock = DockStyle.Fill;
			Controls.Add(label);
		}

		public void SetComment(TGComment comment)
		{
			label.Text = comment.author_name + ": " + comment.comment;
		}
	}
}
