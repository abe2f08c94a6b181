/*
 * Draws the image under one transform made of an offset, a zoom and a rotation about rotateCentre,
 * in image pixels. PaintPicture handlers get that same transform, so they draw in image
 * coordinates. Zoom, AutoFit, CentreImage, Rotate and dragging only change the fields and call
 * Invalidate; OnPaint applies them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TM.Settings
{
	/// <summary>
	/// A picture box for a chart disc: shows its image zoomed (percent) and turned about a point of the
	/// image, with an optional axis through that point, and raises PaintPicture after drawing so
	/// that its owner can draw over the picture.
	/// </summary>
	public class rrPictureBox : Panel
	{
		private Image image;
		private int zoom = 100;
		private float angle;
		private Point rotateCentre;
		private Point axis;
		private Point offset;
		private Point dragStart;

		public bool AllowDragImage;
		public bool AllowMouseRotate;
		public bool ShowAxis;

		public event PaintEventHandler PaintPicture;
		public event EventHandler MenuPopup;

		public rrPictureBox()
		{
			// Painting goes through an off-screen buffer, since every zoom, turn and drag repaints
			// the whole picture.
			DoubleBuffered = true;
		}

		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		public int CurrentZoom
		{
			get { return zoom; }
		}

		public float CurrentAngle
		{
			get { return angle; }
		}

		/// <summary>The centre of the image, in image pixels.</summary>
		public Point ImageCentre
		{
			get { return image == null ? Point.Empty : new Point(image.Width / 2, image.Height / 2); }
		}

		/// <summary>The mouse pointer, in image pixels.</summary>
		public Point PicturePointerLocation
		{
			get { return toImage(PointToClient(Cursor.Position)); }
		}

		public void Clear()
		{
			// Zoom, the rotation centre and the axis are kept, so the next image is shown at the
			// same zoom.
			image = null;
			angle = 0;
			offset = Point.Empty;
			Invalidate();
		}

		public void Zoom(int percent)
		{
			// Zoom has a floor of 10 percent and no ceiling.
			zoom = Math.Max(10, percent);
			Invalidate();
		}

		/// <summary>Zooms so that the whole image fits the control.</summary>
		public void AutoFit()
		{
			// Example: a 400 by 300 client and an 800 by 1200 image give min(0.5, 0.25), so 25
			// percent; the image is then centred.
			if (image != null && image.Width > 0 && image.Height > 0)
				Zoom((int)(100 * Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height)));
			CentreImage();
		}

		public void CentreImage()
		{
			if (image != null)
				offset = new Point((ClientSize.Width - image.Width * zoom / 100) / 2, (ClientSize.Height - image.Height * zoom / 100) / 2);
			Invalidate();
		}

		public void SetAxis(int x, int y)
		{
			axis = new Point(x, y);
			Invalidate();
		}

		public void Rotate(float degrees, int x, int y, bool relative)
		{
			angle = relative ? angle + degrees : degrees;
			rotateCentre = new Point(x, y);
			Invalidate();
		}

		public void Rotate(float degrees, Point centre, bool relative)
		{
			Rotate(degrees, centre.X, centre.Y, relative);
		}

		public void RotateRequest(float degrees, Point centre, bool relative)
		{
			Rotate(degrees, centre, relative);
		}

		public void SelectActiveFrame(FrameDimension dimension, int frameIndex)
		{
			if (image != null)
				image.SelectActiveFrame(dimension, frameIndex);
			Invalidate();
		}

		public void AddContextMenu(ContextMenu menu)
		{
			menu.Popup += (s, e) => { if (MenuPopup != null) MenuPopup(this, e); };
			ContextMenu = menu;
		}

		private Point toImage(Point p)
		{
			// Undoes only the offset and the zoom, not the rotation: with offset (10, 20) and zoom
			// 200, client point (110, 220) maps to image point (50, 100).
			return new Point((p.X - offset.X) * 100 / zoom, (p.Y - offset.Y) * 100 / zoom);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			dragStart = e.Location;
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (AllowDragImage && e.Button == MouseButtons.Left)
			{
				offset.Offset(e.X - dragStart.X, e.Y - dragStart.Y);
				// The start moves to each new point, so every move adds only its own distance to
				// the offset.
				dragStart = e.Location;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (image == null)
				return;
			GraphicsState state = e.Graphics.Save();
			e.Graphics.TranslateTransform(offset.X, offset.Y);
			e.Graphics.ScaleTransform(zoom / 100f, zoom / 100f);
			// Translating to the centre, rotating and translating back turns the image about
			// rotateCentre instead of the origin.
			e.Graphics.TranslateTransform(rotateCentre.X, rotateCentre.Y);
			e.Graphics.RotateTransform(angle);
			e.Graphics.TranslateTransform(-rotateCentre.X, -rotateCentre.Y);
			e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
			if (ShowAxis)
			{
				e.Graphics.DrawLine(Pens.Red, axis.X, 0, axis.X, image.Height);
				e.Graphics.DrawLine(Pens.Red, 0, axis.Y, image.Width, axis.Y);
			}
			if (PaintPicture != null)
				PaintPicture(this, e);
			// The saved state is restored after the handlers run, so their drawing uses the image
			// transform and the Graphics is left as it was before.
			e.Graphics.Restore(state);
		}
	}
}
