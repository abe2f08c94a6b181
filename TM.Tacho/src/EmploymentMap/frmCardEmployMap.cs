using System;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using TM.Objects.Tacho.EmployMap;

namespace TM.Tacho.EmploymentMap
{
	/// <summary>Shows the employment map a card read made, month by month, before it is saved.</summary>
	public class frmCardEmployMap : Form
	{
		public frmCardEmployMap(SqlConnection sqlCon, CardEmployMap map)
		{
			Text = Language.GetText("employmap.card", "Employment map");
			Size = new Size(420, 360);
			EmployMapCalendar calendar = new EmployMapCalendar();
			calendar.Dock = DockStyle.Fill;
			calendar.SetCardEmployMap(map, map.LastDay);
			Button ok = new Button { Text = Language.GetText("OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(calendar);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}
