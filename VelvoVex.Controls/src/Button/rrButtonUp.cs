/*
 * Mirror of the down button: an up-pointing chevron of six one-pixel lines with its tip three
 * pixels above the centre, drawn in the same pen colour whether or not the control is enabled.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VelvoVex.Controls.Button
{
	/// <summary>
	/// Summary description for rrButtonUp.
	/// </summary>
	public class rrButtonUp : rrButtonBaseControl
	{
		public rrButtonUp()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{

		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if(this.Width > 0 && this.Height > 0)
			{
				DrawArrow(e);
			}
		}

		private void DrawArrow(PaintEventArgs e)
		{
			int y = this.Height;
			int x = this.Width;
			// For a 15x16 button the centre is (7,8), the arms start at x=3 to 4 and x=10 to 11,
			// and the tip is (7,5).
			Point center = new Point(x/2, y/2);
			
			Pen pen = new Pen(Color.FromArgb(77,97,133), 1);

			e.Graphics.DrawLine(pen, new Point (center.X + 3, center.Y + 2),new Point (center.X - 1, center.Y - 2));
			e.Graphics.DrawLine(pen, new Point (center.X + 4, center.Y + 1),new Point (center.X , center.Y - 3));
			e.Graphics.DrawLine(pen, new Point (center.X - 3, center.Y + 2),new Point (center.X + 1, center.Y - 2));
			e.Graphics.DrawLine(pen, new Point (center.X - 4, center.Y + 1),new Point (center.X, center.Y - 3));
			e.Graphics.DrawLine(pen, new Point (center.X + 3, center.Y + 1),new Point (center.X , center.Y - 2));
			e.Graphics.DrawLine(pen, new Point (center.X - 3, center.Y + 1),new Point (center.X , center.Y - 2));
		}
	}
}
