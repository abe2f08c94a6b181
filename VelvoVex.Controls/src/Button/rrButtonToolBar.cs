/*
 * Toolbar item built on the gradient button: it turns text on and the pressed fill in DrawFocused
 * off, then paints highlights, text and a 16x16 image in that order.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VelvoVex.Controls.Button
{
	/// <summary>
	/// used as an item in a toolbar button
	/// </summary>
	public class rrButtonToolBar : rrButtonBaseControl
	{
		public rrButtonToolBar()
		{
			this.InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(15, 16);
			this.OnFocusedRepaintBackground = false;
			this.ShowText = true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.DrawFocused(e);
			this.DrawText(e);
			this.DrawIcon(e);
		}

		protected void DrawIcon(PaintEventArgs e)
		{
			if(this.Image != null)
			{
				this.w = this.Width;
				this.h = this.Height ;
				
				// Centres the 16-pixel image vertically; h=24 gives y=4.
				int y = h/2 - 8;
				
				Rectangle r = new Rectangle(4, y, 16, 16);
				e.Graphics.DrawImage(this.Image, r);
			}


		}
	}
}
