/*
 * Draws the fixed header above the event rows, split into two halves by a horizontal line. The top
 * half holds one centred Time caption across the full width. The bottom half is split into Type,
 * Mode, Vehicle, Tacho, Details and Notes cells using the same percentages as the row control,
 * recomputed from the current width on every paint. OnResize triggers a repaint so the columns
 * follow any width change.
 */
namespace TM.Tacho.WorkerCalendar
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	public class TachoEventHeaderControl : System.Windows.Forms.UserControl
	{
		#region Private Members

		private System.ComponentModel.Container components = null;

		// variables
		private string strTime			= VelvoVex.Language.GetText("Time");
		/// <summary>
		/// Captions are translated once by these field initialisers, so a later language change
		/// only shows in a newly created header.
		/// </summary>
		private string strType			= VelvoVex.Language.GetText("Type");		
		private string strMode			= VelvoVex.Language.GetText("Mode");
		private string strVehicle		= VelvoVex.Language.GetText("Vehicle");
		private string strTacho			= VelvoVex.Language.GetText("Tacho");
		private string strDetails		= VelvoVex.Language.GetText("Details");		
		private string strNotes			= VelvoVex.Language.GetText("Notes");

		private Color borderColor		= Color.FromArgb (112, 128, 144);					
		private Color textColor			= Color.FromArgb ( 0, 0, 85 );						
		private Color fixedColor		= Color.FromArgb (221, 221, 221);
		
		// measurement
		private int timecol_wd			= 12;
		/// <summary>
		/// These percentages match TachoEventControl, but the leading spacer here is half the
		/// control height rather than a full square.
		/// </summary>
		private int typecol_wd			= 15;
		private int modecol_wd			= 20;
		private int vehicolcol_wd		= 20;
		private int tacholcol_wd		= 20;

		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Same painting styles as the row control, so the header redraws fully without flicker.
		/// </summary>
		public TachoEventHeaderControl()
		{
			// more properties
			base.SetStyle(ControlStyles.FixedHeight,true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			base.SetStyle(ControlStyles.DoubleBuffer,true);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            
			this.SuspendLayout();
			// 
			// Measurement Properties
			//
			this.Font			= new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name			= "picHeader";
			this.Size			= new System.Drawing.Size(200, 22);
			//
			// Colour Properties
			//
			this.BackColor		= this.fixedColor;
			//
			this.ResumeLayout(false);

		}
		#endregion

		#region on...

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			int		iStart=0;
			int		iWidth=this.Height / 2;
			int		iHeigth=this.Height;
			int		iHeaderCenter= iHeigth / 2;
			string	strTemp;
			Pen		penTemp;
			int		txtLine;
			Brush	brushText;

			int		controlWidth = this.Width;
			
			iStart=0;
			
			brushText = new SolidBrush(this.textColor);

			// A width of 200 gives factor 2, so the columns are 24, 30, 40, 40 and 40 pixels. With
			// an 11-pixel spacer at height 22, Notes gets 200 - 185 = 15.
			decimal factor = decimal.Divide(controlWidth,100);
			int sICol=(int) factor * this.timecol_wd;
			int tICol=(int) factor * this.typecol_wd;
			int mICol=(int) factor * this.modecol_wd;
			int vICol=(int) factor * this.vehicolcol_wd;
			int iCol=(int) factor * this.tacholcol_wd;
			int detICol = controlWidth - (sICol + tICol + mICol + vICol + iCol + iWidth);
			
			
			//-----------------------
			// Drawing
			//-----------------------

			penTemp = new Pen(this.borderColor,(float) 1);

			// draw the outer border box
			e.Graphics.DrawRectangle(penTemp,iStart,0,controlWidth - 1,iHeigth - 1);
			
			// draw horzintal seperator
			e.Graphics.DrawLine(penTemp,iStart,iHeaderCenter,controlWidth,iHeaderCenter);
			
			// draw the sub cells
			int textHeight = (int)e.Graphics.MeasureString("MQY:",this.Font).Height;
			// Centres text within the top half; adding iHeaderCenter afterwards moves the same
			// offset down into the bottom row.
			txtLine = (iHeaderCenter - textHeight) /2;
			StringFormat myStringFormat = new StringFormat();
			myStringFormat.Alignment = StringAlignment.Center;

			strTemp = strTime;
			RectangleF r = new RectangleF(iStart, txtLine, controlWidth, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);
			txtLine = txtLine + iHeaderCenter;
			
			iStart = iStart + iWidth;
			// Vertical dividers start at the separator line, so they only split the bottom row.
			e.Graphics.DrawLine(penTemp,iStart, iHeaderCenter, iStart, iHeigth);

			strTemp = strType;
			r = new RectangleF(iStart, txtLine, sICol, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);

			iStart = iStart + sICol;
			e.Graphics.DrawLine(penTemp, iStart, iHeaderCenter, iStart, iHeigth);

			strTemp = strMode;
			r = new RectangleF(iStart, txtLine, sICol, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);
			
			iStart = iStart + tICol;
			e.Graphics.DrawLine(penTemp, iStart, iHeaderCenter, iStart, iHeigth);

			strTemp = strVehicle;
			r = new RectangleF(iStart, txtLine, mICol, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);
			
			iStart = iStart + mICol;
			e.Graphics.DrawLine(penTemp, iStart, iHeaderCenter, iStart, iHeigth);

			strTemp = strTacho;
			r = new RectangleF(iStart, txtLine, vICol, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);
			
			iStart = iStart + vICol;
			e.Graphics.DrawLine(penTemp, iStart, iHeaderCenter, iStart, iHeigth);

			strTemp = strDetails;
			r = new RectangleF(iStart, txtLine, iCol, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);
			
			iStart = iStart + iCol;
			e.Graphics.DrawLine(penTemp, iStart, iHeaderCenter, iStart, iHeigth);

			strTemp = strNotes;
			r = new RectangleF(iStart, txtLine, detICol, iHeigth);
			e.Graphics.DrawString(strTemp,this.Font,brushText,r,myStringFormat);
		}

		/// <summary>
		/// Column positions depend on Width, so the whole header is invalidated and repainted on
		/// every resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			
			base.OnResize (e);

			this.Invalidate();
		}
		#endregion
	}
}
