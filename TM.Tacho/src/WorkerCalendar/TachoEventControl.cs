/*
 * Draws one row of a worker calendar list for a single tachograph story record. A caller passes
 * the record and a linkage to SetTachoEvent, which stores both and then works out the row's
 * background colour, five display strings and two status icons in one pass. Lookups that need the
 * database go through tmCache using the linkage's SqlCon. OnPaint lays the cached strings out in
 * percentage-width columns across the control, and draws no cells until a record has been set.
 * Because the texts are cached when the record is set, a changed record only shows after
 * SetTachoEvent is called again.
 */
namespace TM.Tacho.WorkerCalendar
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using VelvoVex;
	using TM.Settings;
	using TM.Server;

	public class TachoEventControl : System.Windows.Forms.UserControl
	{
		#region Private Members
		
		/// <summary>
		/// Used only for its SqlCon in tmCache lookups; it may be null, in which case SetMode falls
		/// back to showing raw codes.
		/// </summary>
		private Linkage      link		= null;
		/// <summary>
		/// The record being shown; it stays null until SetTachoEvent runs, and OnPaint skips all
		/// cell drawing while it is null.
		/// </summary>
		private Story.StoryBase tevent	= null;
		
		// variables
		private Color eventColour		= Color.FromArgb (214, 235, 218);			
		/// <summary>
		/// Background and text colours; see SetBackColour and OnPaint for which record type or
		/// activity code uses each field.
		/// </summary>
		private Color workColour		= Color.FromArgb (232, 216, 211);			
		private Color availColour		= Color.FromArgb (235, 218, 185);			
		private Color breakColour		= Color.FromArgb (202, 215, 237);			
		private Color dailyColour		= Color.FromArgb (249, 249, 255);			
		private Color speedColour		= Color.FromArgb (255, 234, 215);			
		private Color infringeColour	= Color.FromArgb (255, 120, 120);					
		private Color specialColour		= Color.FromArgb (229, 252, 255);					
		private Color neutralColour		= Color.FromArgb (249, 249, 255);					
		private Color borderColour		= Color.FromArgb (112, 128, 144);					
		private Color textColour		= Color.FromArgb ( 0, 0, 85 );						
		private Color fixedColour		= Color.FromArgb (221, 221, 221 );
		private Color colourColour		= Color.FromArgb (136, 136, 136 );
		
		/// <summary>
		/// Cell texts filled by SetTachoEvent and drawn by OnPaint in this field order, one per
		/// column after the time; an empty string leaves the cell blank and, for most columns, also
		/// leaves out its left divider.
		/// </summary>
		private string strType			= String.Empty;
		private string strMode			= String.Empty;
		private string strVehicle		= String.Empty;
		private string strTacho			= String.Empty;
		private string strDetails		= String.Empty;
		
		// measurement
		private int timecol_wd			= 12;
		/// <summary>
		/// Column widths as percentages of the control width, 87 in total; the details column gets
		/// whatever remains after these columns and the square icon cell.
		/// </summary>
		private int typecol_wd			= 15;
		private int modecol_wd			= 20;
		private int vehicolcol_wd		= 20;
		private int tacholcol_wd		= 20;
		

		/// <summary>
		/// picType shows the activity icon; picImp shows an icon for the Client or Submitted state
		/// and starts hidden.
		/// </summary>
		private System.Windows.Forms.PictureBox picType;
		private System.Windows.Forms.PictureBox picImp;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// A fixed height, painting only in WM_PAINT and double buffering together let OnPaint
		/// redraw the whole row without flicker.
		/// </summary>
		public TachoEventControl()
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
            this.picType = new System.Windows.Forms.PictureBox();
            this.picImp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImp)).BeginInit();
            this.SuspendLayout();
            // 
            // picType
            // 
            this.picType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picType.Location = new System.Drawing.Point(3, 3);
            this.picType.Name = "picType";
            this.picType.Size = new System.Drawing.Size(16, 16);
            this.picType.TabIndex = 0;
            this.picType.TabStop = false;
            // 
            // picImp
            // 
            this.picImp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picImp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picImp.Location = new System.Drawing.Point(25, 3);
            this.picImp.Name = "picImp";
            this.picImp.Size = new System.Drawing.Size(16, 16);
            this.picImp.TabIndex = 3;
            this.picImp.TabStop = false;
            this.picImp.Visible = false;
            // 
            // TachoEventControl
            // 
            this.Controls.Add(this.picImp);
            this.Controls.Add(this.picType);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TachoEventControl";
            this.Size = new System.Drawing.Size(929, 22);
            ((System.ComponentModel.ISupportInitialize)(this.picType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImp)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Implementation
		/// <summary>
		/// Must be called before the row shows anything, and both fields are stored first because
		/// every helper reads this.link and this.tevent. The results are paired with columns as
		/// follows: SetMode feeds strType, SetActivity feeds strMode, SetType feeds strVehicle,
		/// SetVehicle feeds strTacho and SetTacho feeds strDetails. OnPaint draws them in that
		/// order.
		/// </summary>
		public void SetTachoEvent(Linkage link, Story.StoryBase sty)
		{
			this.link = link;
			this.tevent	= sty;

			this.BackColor	= this.SetBackColour();
			this.strType	= this.SetMode();
			this.strMode	= this.SetActivity();
			this.strVehicle	= this.SetType();
			this.strTacho	= this.SetVehicle();
			this.strDetails	= this.SetTacho();

			// Icons change only for Activity records; for any other record type both picture boxes
			// keep their previous image and visibility.
			this.SetIcons();
		}

		/// <summary>
		/// Builds the first text column. Numeric codes are parsed with Convert.ToInt32, so a
		/// non-numeric code or a failing lookup throws. The exception is logged and the method
		/// returns an empty string, so SetTachoEvent carries on.
		/// </summary>
		private string SetMode()
		{
			string strResult;
			
			try 
			{
				string strCall;
				
				switch (this.tevent.RecType)
				{
					case Story.StoryRecordTypes.Activity:
						strResult = tmFunctions.FormatTimeSpanMin(Convert.ToInt32(this.tevent.C5),true);
						break;
						
					case Story.StoryRecordTypes.PlaceDaily:
						strCall = this.tevent.C0;
						// Single-character codes map to translated texts. P and R give the same
						// text, as do Q and S, and 6 and 7. Any other code is shown exactly as
						// stored.
						switch (strCall)
						{
							case "P":
								// card inserted
								strResult = Language.GetText("Card Inserted");
								break;
							
							case "Q":
								strResult = Language.GetText("Card Withdrawn");
								break;
							
							case "R":
								// card inserted
								strResult = Language.GetText("Card Inserted");						
								break;
						
							case "S":
								strResult = Language.GetText("Card Withdrawn");
								break;
						
							case "T":
								strResult = Language.GetText("Calibration");
								break;
							
							case "U":
								strResult = Language.GetText("Time adjusted");
								break;
						
							case "V":
								strResult = Language.GetText("Power Up");
								break;
							
							case "W":
								strResult = Language.GetText("Power Down");
								break;
							
							case "0":
								strResult = Language.GetText("MANUAL INPUT");
								break;
							
							case "1":
								strResult = Language.GetText("POWER SUPPLY INTERRUPTION");
								break;
							
							case "2":
								strResult = Language.GetText("MOTION SENSOR ERROR");
								break;
							
							case "3":
								strResult = Language.GetText("MOTION DATA ERROR");
								break;
							case "4":
								strResult = Language.GetText("SECURITY BREACH ATTEMPT");
								break;

							case "5":
								strResult = Language.GetText("FROZEN MOTION DATA");
								break;

							case "6":
								strResult = Language.GetText("CARD INSERTED WHILE DRIVING");
								break;

							case "7":
								strResult = Language.GetText("CARD INSERTED WHILE DRIVING");
								break;

							default:
								strResult = this.tevent.C0;
								break;
						}
						break;
						
					case Story.StoryRecordTypes.ChartIngringe:
						if (this.link != null)
						{
							// Resolving the numeric code needs the linkage's connection; without a
							// linkage the raw code is shown.
							strResult = tmCache.GetChartInfringeDesc(Convert.ToInt32(this.tevent.C0), this.link.SqlCon);
						}
						else
							strResult = this.tevent.C0;
						
						break;

					case Story.StoryRecordTypes.ManualInfringe:
						strResult = this.tevent.C5;
						break;
						
					case Story.StoryRecordTypes.Infringe:
					case Story.StoryRecordTypes.Warning:
						// try wtd first
						string strDesc = tmCache.GetWTDInfringeDesc(this.tevent.C0);
						// A null or empty WTD description falls through to the numeric database
						// lookup, and to the raw code when there is no linkage.
						if ( strDesc != null && strDesc != string.Empty )
						{
							strResult = strDesc;
						}
						else if (this.link != null)
						{
							strResult = tmCache.GetInfringeDesc(Convert.ToInt32(this.tevent.C0), this.link.SqlCon);
						}
						else
							strResult = this.tevent.C0;

						break;
						
					case Story.StoryRecordTypes.Speed:
						string strSpeedTime = tmFunctions.FormatTimeSpanSec(Convert.ToInt32(this.tevent.C0),false);
						// %1 and %2 take C1 and C2, and %3 takes the C0 seconds formatted as a
						// duration.
						strResult = Language.GetText("Average speed is %1 km/h over %2 for a duration of %3",this.tevent.C1.ToString(),this.tevent.C2.ToString(),strSpeedTime);
						break;

					case Story.StoryRecordTypes.Special:
						strCall = this.tevent.C0;
						switch (strCall)
						{
							case "%":
								strResult = Language.GetText("Customer resource changed");
								break;
							
							case "&":
								strResult = Language.GetText("Seal applied/released/broken");
								break;
							
							case "'":
								strResult = Language.GetText("Rolled back");						
								break;
						
							// Any Special code other than the three listed above is reported as
							// the end of an overspeed event.
							default:
								strResult = Language.GetText("Overspeed event ended"); 
								break;
						}
						break;
						
					default:
						strResult = String.Empty;
						break;
				}
			}
			catch (Exception ex)
			{
				tmMessage.LogError(ex,"TachoEventControl.cs : TachoEventControl.SetMode");
				strResult = String.Empty;
			}
			
			return strResult;
		}

		/// <summary>
		/// Only Activity records get a mode text. An off-duty record reads Rest whatever its code,
		/// and an unknown code is shown raw.
		/// </summary>
		private string SetActivity()
		{
			if (this.tevent.RecType == Story.StoryRecordTypes.Activity)
			{
				if (!this.tevent.IsOnDuty)
				{
					return Language.GetText("Rest");
				}
				switch ( this.tevent.C0 )
				{
					case "P":
						return Language.GetText("Rest");

					case "B":
						return Language.GetText("Break");

					case "D":
						return Language.GetText("Driving");

					case "S":
						return Language.GetText("Other Work");

					default:
						return this.tevent.C0;
				}
			}
			return String.Empty;
		}
			
		/// <summary>
		/// For activities, C2 values 0 and 1 get labels; 2 and every other value give an empty
		/// cell, so OnPaint draws no divider for it.
		/// </summary>
		private string SetType()
		{
			switch (this.tevent.RecType)
			{
				case Story.StoryRecordTypes.Activity:
					switch ( this.tevent.C2 )
					{
						case 0 :
							return Language.GetText("Manual");
						case 1 :
							return Language.GetText("Driver File");
						case 2 :
							return String.Empty;
						default :
							return String.Empty;
					}
				case Story.StoryRecordTypes.PlaceDaily:
					return String.Empty;
				default:
					return String.Empty;
			}
			
		}

		/// <summary>
		/// Driving activities look up the registration for C7 through link.SqlCon, so those records
		/// need a non-null linkage. Unlike SetMode, this method has no try block, so a failing
		/// lookup propagates out of SetTachoEvent.
		/// </summary>
		private string SetVehicle()
		{
			switch (this.tevent.RecType)
			{
				case Story.StoryRecordTypes.Activity:
					if ( this.tevent.C0 == "D" )
					{
						return  tmCache.GetRegNo(this.tevent.C7, this.link.SqlCon);
					}
					return String.Empty;	
				case Story.StoryRecordTypes.PlaceDaily:
					// PlaceDaily rows show the odometer reading from C5 whenever C5 is not empty.
					if (this.tevent.C5 != String.Empty)
					{
						return Language.GetText("Odometer %1",this.tevent.C5);
					}
					return String.Empty;
				default:
					return String.Empty;

			}
		}

		/// <summary>
		/// Maps the C4 value of an activity to a fixed, untranslated label. Values 0 to 15 each
		/// have a text. Any other value gets the slip-crew label only if bit 32 is set: for
		/// example, 33 &amp; 32 = 32 gives the label, while 16 gives an empty cell.
		/// </summary>
		private string SetTacho()
		{
			
			if ( this.tevent.RecType == Story.StoryRecordTypes.Activity)
			{
				switch ( this.tevent.C4 )
				{
					case  0 :
						return  "OUT OF SCOPE";
					case  1 :
						return  "OUT OF SCOPE";
					case  2 :
						return  "songle";
					case  3 :
						return  "double";
					case  4 :
						return  "danger";
					case  5 :
						return "OUT OF SCOPE";
					case  6 :
						return  "Mixed";
					case  7 :
						return  "multi-manning";
					case  8 :
						return  "multi-manning";
					case  9 :
						return  "multi-manning";
					case 10 :
						return  "9/28 rest";
					case 11 :
						return  "9 rest";
					case 12 :
						return  "ferry";
					case 13 :
						return  "Card Rest";
					case 14 :
						return  "Card dub/driv";
					case 15 :
						return  "ferry/train slip";
					default :
						if ( (this.tevent.C4 & 32) == (Byte) 32)
						{
							return  "mult-man slip crew";
						}
						else
							return String.Empty;
				}
			}
			return String.Empty;
				
		}

		/// <summary>
		/// An off-duty activity takes the same colour as code P. Every other listed activity code
		/// has its own field, and unknown codes or record types fall back to neutralColour.
		/// </summary>
		private Color SetBackColour()
		{
			Story.StoryRecordTypes iType = this.tevent.RecType;
			switch (iType)
			{
				case Story.StoryRecordTypes.Activity:
					// decide which colour to set based upon the mode.
					if (!this.tevent.IsOnDuty)
					{
						return this.workColour;
					}
					switch ( this.tevent.C0 )
					{
						case "B":
							// break
							return this.eventColour;
												
						case "D":
							// work
							return this.availColour;
							
						case "P":
							// rest
							return this.workColour;
						
						case "S":
							// other work
							return this.breakColour;
							
						default:
							return this.neutralColour;
							
					}

				case Story.StoryRecordTypes.PlaceDaily:
					return this.dailyColour;

				// All three infringement kinds share one colour, and OnPaint draws their text bold
				// and white on it.
				case Story.StoryRecordTypes.Infringe:
				case Story.StoryRecordTypes.ManualInfringe:
				case Story.StoryRecordTypes.ChartIngringe:
					return this.infringeColour;

				case Story.StoryRecordTypes.Speed:
				case Story.StoryRecordTypes.Warning:
					return this.speedColour;

				case Story.StoryRecordTypes.Special:
					return this.specialColour;

				default:
					return this.neutralColour;
			}
		}

		private void SetIcons ()
		{
			switch(this.tevent.RecType)
			{
				case Story.StoryRecordTypes.Activity:

					switch ( this.tevent.C0 )
					{
						case "B":
							// break
							this.picType.Image = Properties.Resources.BreakSmall;
							this.picType.Visible = true; 
							break;
						
						case "D":
							// work
							this.picType.Image = Properties.Resources.DrivingSmall;
							this.picType.Visible = true; 
							break;
						
						case "P":
							// rest
							this.picType.Image = Properties.Resources.RestSmall;
							this.picType.Visible = true; 
							break;
						
						case "S":
							// other work
							this.picType.Image = Properties.Resources.WorkingSmall;
							this.picType.Visible = true; 
							break;
						
						default:
							this.picType.Image = null;
							this.picType.Visible = false; 
							break;
					}
					// This check runs after the code switch, so an off-duty record always ends
					// with the rest icon. It overrides the icon chosen from the code, or the
					// hidden default.
					if (!this.tevent.IsOnDuty)
					{
						this.picType.Image = Properties.Resources.RestSmall;
						this.picType.Visible = true; 
					}

					// Any state other than Client or Submitted hides picImp and clears its image.
					switch (this.tevent.State)
					{
						case Story.StoryState.Client:
							this.picImp.Image = Properties.Resources.EditedSmall;
							this.picImp.Visible = true;
							break;
						case Story.StoryState.Submitted:	
							this.picImp.Image = Properties.Resources.MessageSmall;
							this.picImp.Visible = true;
							break;
						default:
							this.picImp.Image = null;
							this.picImp.Visible = false;
							break;

					}
					break;
			}
		}

		#endregion

		#region on..

		/// <summary>
		/// Lays out cells from the left: an icon cell as wide as the control is high, then time and
		/// the five text columns. Each width uses (int)factor, which truncates the width of one
		/// percent before multiplying. At 929 by 22, factor 9.29 becomes 9, giving 108, 135, 180,
		/// 180 and 180 pixels, and details gets 929 - 805 = 124.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if (this.tevent != null)
			{
				int		iStart=0;
				int		iWidth=this.Height;
				int		iHeigth=this.Height;
				string	strTemp;
				Font	fontTemp = this.Font;
				Brush	brushText;
				Pen		penTemp;
				int		txtLine;
				int		controlWidth = this.Width;
				iStart=0;
				brushText = new SolidBrush(this.textColour);

				decimal factor = decimal.Divide(controlWidth,100);
				int sICol=(int) factor * this.timecol_wd;
				int tICol=(int) factor * this.typecol_wd;
				int mICol=(int) factor * this.modecol_wd;
				int vICol=(int) factor * this.vehicolcol_wd;
				int iCol=(int) factor * this.tacholcol_wd;
				int detICol = controlWidth - (sICol + tICol + mICol + vICol + iCol + iWidth);
								
				// The border rectangle starts at y = -1, so its top edge falls outside the control
				// and only the sides and bottom are visible.
				penTemp = new Pen(this.borderColour,(float) 1);

				// draw the outer border box
				e.Graphics.DrawRectangle(penTemp,iStart,-1,controlWidth - 1,iHeigth);
			
				// draw the sub cells
				StringFormat myStringFormat = new StringFormat();
				myStringFormat.Alignment = StringAlignment.Center;
				fontTemp = this.Font;
				// change font if highlighted
				if (this.tevent.RecType == Story.StoryRecordTypes.Infringe || 
					this.tevent.RecType == Story.StoryRecordTypes.ManualInfringe || 
					this.tevent.RecType == Story.StoryRecordTypes.ChartIngringe )
				{
					// Infringement rows switch to a bold font and white brush; warnings use bold
					// grey text instead.
					fontTemp = new Font(this.Font.Name,this.Font.Size,FontStyle.Bold);
					brushText = Brushes.White;
				}
				else if (this.tevent.RecType == Story.StoryRecordTypes.Warning)
				{
					fontTemp = new Font(this.Font.Name,this.Font.Size,FontStyle.Bold);
					brushText = new SolidBrush(this.colourColour);
				}
				// Height is measured from a sample string in the control's regular font, not the
				// bold one, and txtLine centres the text vertically in the row.
				int textHeight = (int)e.Graphics.MeasureString("MQY:",this.Font).Height;
				txtLine = (iHeigth - textHeight) /2;
				
				// Skips past the icon cell, where picType sits.
				iStart = iStart + iWidth;
				e.Graphics.DrawLine(penTemp,iStart, 0,iStart, iHeigth);

				// Time and details are drawn centred in their rectangles; the other texts start 3
				// pixels after their divider and are left-aligned.
				strTemp = (tevent.LocalTime).ToShortTimeString();
				RectangleF r = new RectangleF(iStart, txtLine, sICol, iHeigth);
				e.Graphics.DrawString(strTemp,fontTemp,brushText,r,myStringFormat);

				iStart = iStart + sICol;
				e.Graphics.DrawLine(penTemp, iStart, 0, iStart, iHeigth);

				if (this.strType != String.Empty)
				{
					strTemp = this.strType;
					e.Graphics.DrawString(strTemp,fontTemp,brushText,iStart + 3,txtLine);
				}

				iStart = iStart + tICol;
				// Dividers before these columns are drawn only when the column has text, so an
				// empty cell merges visually with its left neighbour.
				if (this.strMode != String.Empty)
				{
					e.Graphics.DrawLine(penTemp, iStart, 0, iStart, iHeigth);

					strTemp = this.strMode;
					e.Graphics.DrawString(strTemp,fontTemp,brushText,iStart + 3, txtLine);
				}
				
				iStart = iStart + mICol;
				if (this.strVehicle != String.Empty)
				{
					e.Graphics.DrawLine(penTemp, iStart, 0, iStart, iHeigth);

					strTemp = this.strVehicle;
					e.Graphics.DrawString(strTemp,fontTemp,brushText,iStart + 3, txtLine);
				}
					

				iStart = iStart + vICol;
				if (this.strTacho != String.Empty)
				{
					e.Graphics.DrawLine(penTemp, iStart, 0, iStart, iHeigth);

					strTemp = this.strTacho;
					e.Graphics.DrawString(strTemp,fontTemp,brushText,iStart + 3, txtLine);
				}
					
				iStart = iStart + iCol;
				// The divider before details is drawn only for Activity rows, whose details come
				// from SetTacho.
				if (this.tevent.RecType == Story.StoryRecordTypes.Activity)
				{
					e.Graphics.DrawLine(penTemp, iStart, 0, iStart, iHeigth);
				}

				if (this.strDetails != String.Empty)
				{
					strTemp = this.strDetails;
					// Details is centred across detICol, the width left over after all the other
					// columns.
					RectangleF redraw = new RectangleF(iStart, txtLine, detICol, iHeigth);
					e.Graphics.DrawString(strTemp,fontTemp,brushText,redraw,myStringFormat);
				}

			}

		}

		#endregion

	}
}
