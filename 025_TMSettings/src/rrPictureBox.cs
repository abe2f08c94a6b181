using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TM.Settings
{
	/// <summary>
	/// An image viewer for chart discs: the image is drawn zoomed (percent) and turned by an angle
	/// about a centre point, with optional axis lines through the centre; PaintPicture lets the form
	/// draw over it.
	/// </summary>
	public partial class rrPictureBox : Panel
	{
		private Image image;
		private float angle;
		private Point centre;
		private Point axis;

		public rrPictureBox()
		{
			DoubleBuffered = true;
			CurrentZoom = 100;
		}

		public event PaintEventHandler PaintPicture;

		public bool AllowDragImage { get; set; }
		public bool AllowMouseRotate { get; set; }
		public bool ShowAxis { get; set; }
		public int CurrentZoom { get; private set; }

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				centre = image == null ? Point.Empty : new Point(image.Width / 2, image.Height / 2);
				axis = centre;
				angle = 0;
				Invalidate();
			}
		}

		/// <summary>The point of the image the picture turns about.</summary>
		public Point ImageCentre
		{
			get { return centre; }
		}

		public void Rotate(float degrees, Point about, bool relative)
		{
			angle = relative ? angle + degrees : degrees;
			centre = about;
			Invalidate();
		}

		public void SetAxis(int x, int y)
		{
			axis = new Point(x, y);
			Invalidate();
		}

		public void Zoom(int percent)
		{
			CurrentZoom = percent < 10 ? 10 : percent;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (image != null)
			{
				float scale = CurrentZoom / 100f;
				GraphicsState state = e.Graphics.Save();
				e.Graphics.TranslateTransform(AutoScrollPosition.X + centre.X * scale, AutoScrollPosition.Y + centre.Y * scale);
				e.Graphics.RotateTransform(angle);
				e.Graphics.ScaleTransform(scale, scale);
				e.Graphics.DrawImage(image, -centre.X, -centre.Y, image.Width, image.Height);
				e.Graphics.Restore(state);
				AutoScrollMinSize = new Size((int)(image.Width * scale), (int)(image.Height * scale));
				if (ShowAxis)
				{
					float x = AutoScrollPosition.X + axis.X * scale, y = AutoScrollPosition.Y + axis.Y * scale;
					e.Graphics.DrawLine(Pens.Red, x, 0, x, Height);
					e.Graphics.DrawLine(Pens.Red, 0, y, Width, y);
				}
			}
			if (PaintPicture != null)
			{
				PaintPicture(this, e);
			}
		}
	}
}
