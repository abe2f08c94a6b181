/*
 * The log text is read once from TwainLog's cache when the form is built, so later log lines show
 * only in a newly opened form.
 */
using System.Drawing;
using System.Windows.Forms;
using TM.Settings;

namespace TM.Tacho.Analogue
{
	/// <summary>Shows the latest lines of the scanning log (TwainLog).</summary>
	public class ScannerLogForm : Form
	{
		public ScannerLogForm()
		{
			Text = VelvoVex.Language.GetText("ta.alog.scnlog", "Scanner Log");
			Size = new Size(600, 400);
			Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = TwainLog.GetCachedLog() });
		}
	}
}
