/*
 * Draws a push button in a flat, rounded style in place of the standard look. OnPaint fills the
 * background, lays a vertical gradient over the inner area and draws a one-pixel outline that
 * stops short of each corner. It then calls Corners to join those gaps with diagonals before
 * centring the text. The pens and brush are fields shared by both methods.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WinAppXpStyle
{
	public class xpButton : Button
	{
		Pen pOutline = new Pen(SystemColors.WindowFrame,1);
		Pen pShading = new Pen(SystemColors.InactiveCaption,1); 
		Brush bBackGround = SystemBrushes.Control;
        
		public xpButton()
		{

		}

		protected override void OnPaint(PaintEventArgs e)
		{
            // Painting is skipped when the control has no area. base.OnPaint is not called, so
            // this method alone draws the face, border and text.
            if(this.Width>0 && this.Height>0)
            {
                int Width = this.Width;
                int Height = this.Height;

                e.Graphics.FillRectangle(bBackGround,0,0,Width,Height);
                
                Rectangle rect = new Rectangle(2,2,Width-2,Height-2);
                LinearGradientBrush lgb = 
                    new LinearGradientBrush(rect,
                    SystemColors.ControlLightLight,
                    SystemColors.Control,
                    LinearGradientMode.Vertical);
                
                e.Graphics.FillRectangle(lgb,rect);

                // Each edge is inset one pixel and stops three pixels short of the corners,
                // leaving the gaps that Corners fills with diagonal strokes.
                e.Graphics.DrawLine(pOutline,3,1,Width-4,1);
                e.Graphics.DrawLine(pOutline,3,Height-2,Width-4,Height-2);
                e.Graphics.DrawLine(pOutline,1,3,1,Height-4);
                e.Graphics.DrawLine(pOutline,Width-2,3,Width-2,Height-4);

                Corners(e);
                StringFormat SF = new StringFormat();
                SF.Alignment = StringAlignment.Center;
                // Integer division centres the text vertically. For a height of 23 and a font
                // height of 13, Top is 11 - 6 = 5.
                float Top = Height/2-this.Font.Height/2;
                RectangleF RectF = new 
                    RectangleF(0,Top, Width, Height-Top);
                e.Graphics.DrawString(this.Text,this.Font,
                    SystemBrushes.WindowText,RectF,SF);
            }
		}

		void Corners(PaintEventArgs e)
		{
			int Width = this.Width;
			int Height = this.Height;
			e.Graphics.DrawLine(pShading,2,1,1,2);
			e.Graphics.DrawLine(pOutline,3,1,1,3);
			e.Graphics.DrawLine(pShading,Width-3,1,Width-2,2);
			e.Graphics.DrawLine(pOutline,Width-4,1,Width-2,3);
			e.Graphics.DrawLine(pShading,1,Height-3,2,Height-2);
			e.Graphics.DrawLine(pOutline,1,Height-4,3,Height-2);
			e.Graphics.DrawLine(pShading,Width-3,Height-2,Width-2,Height-3);
            e.Graphics.DrawLine(pOutline, Width - 4, Height - 2, Width - 2, Height - 4);
		}
	}
}
