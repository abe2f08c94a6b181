/*
 * A borderless ListBox that paints its own one-pixel rectangle in the shared default border colour
 * after the base paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VelvoVex.Controls
{
	public class rrListBox : ListBox
	{
		public rrListBox()
		{
			this.BorderStyle = BorderStyle.None;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			Pen p= new Pen(evsaNorettings.DefaultControlBorder, 1.0F);
			int height	= this.Height-2;
			int width	= this.Width-2;

			e.Graphics.DrawRectangle(p,0,0,width,height);
		}
	}
		
}
