/*
 * Paints the panel's background as a linear gradient between two colours when BackgroundGradient
 * is set, and as a plain panel otherwise; both colours start as the system control colour.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TM.Settings
{
	/// <summary>
	/// A panel that can paint its background as a gradient (the status-check warning panels).
	/// </summary>
	public class RTPanel : Panel
	{
		public bool BackgroundGradient { get; set; }
		public Color BackgroundGradientColourFrom { get; set; } = SystemColors.Control;
		public Color BackgroundGradientColourTo { get; set; } = SystemColors.Control;
		public LinearGradientMode BackgroundGradientMode { get; set; } = LinearGradientMode.Vertical;

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// A zero-sized client area falls back to the base painting, because a gradient brush
			// cannot be built over an empty rectangle.
			if (!BackgroundGradient || ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
			{
				base.OnPaintBackground(e);
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, BackgroundGradientColourFrom, BackgroundGradientColourTo, BackgroundGradientMode))
			{
				e.Graphics.FillRectangle(brush, ClientRectangle);
			}
		}
	}
}
