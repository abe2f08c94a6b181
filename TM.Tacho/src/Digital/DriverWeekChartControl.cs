/*
 * Draws up to seven days of activity records as one bar row per day, with an hour scale below the
 * rows. SetActivityList splits a record list into per-day lists, stamping midnight copies where an
 * activity spans a day boundary, then invalidates. OnPaint stacks the rows bottom-up, newest day
 * lowest, and InternalDrawChart turns each day's records into bars scaled to minutes. While
 * painting, the rectangles of on-duty bars are stored with their records, so a right click can
 * look up the bar under the pointer and show its duration as a tooltip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VelvoVex;
using TM.Tacho.Story;

namespace TM.Tacho.Digital
{
	public class DriverWeekChartControl : UserControl
	{
		/// <summary>
		/// Parallel to activityItems: rectangle i is the bar drawn for record i; both are cleared
		/// and refilled on each paint.
		/// </summary>
		private List< Rectangle > activityAreaRect = new List< Rectangle >();
		private Dictionary< int, List< Rectangle > > activityAreaRects 
			=	new Dictionary< int,List< Rectangle > >();

		private List< StoryBase > activityItems = new List<StoryBase>();
		private Dictionary< int, List< StoryBase > > activityAreas 
			=	new Dictionary< int, List< StoryBase > >();

		private bool					isOK = false;
		/// <summary>
		/// Number of day rows; activityArray is rebuilt with this many lists.
		/// </summary>
		private int						noRecords = 7;
		private DateTime				endDate;
		private StoryList[]				activityArray = new StoryList[ 7 ];
		private ToolTip					toolTip1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Height in pixels of the thin strip drawn for off-duty or unrecognised records.
		/// </summary>
		private static int				maxLines = 3;

		private string					offLine		= Language.GetText( "tmDDTab", "DriverWeekOffLine" );
		private string					workLine	= Language.GetText( "tmDDTab", "DriverWeekWorkLine" );
		private string					driveLine	= Language.GetText( "tmDDTab", "DriverWeekDriveLine" );
		private string					restLine	= Language.GetText( "tmDDTab", "DriverWeekRestLine" );

		private Color oneHrColour		= Color.FromArgb(35,176,62);	//drive
		private Color thrHrColour		= Color.FromArgb(232,147,121);	//rest
		private Color oneOffColour		= Color.FromArgb(235,184,83);	//work
		private Color twoHrColour		= Color.FromArgb(96,148,237);	//other

		private Color backColour	= Color.FromArgb(249,249,255);
		private Color offLineColour = Color.FromArgb(112,128,144);
		private Color outLineColour = Color.FromArgb(112,128,144);
		private Color textColour	= Color.FromArgb(0, 0, 85);
		private int		gridMargin	= 10;

		public DriverWeekChartControl()
		{
			// Double buffering with all painting in WM_PAINT keeps the fully redrawn chart from
			// flickering on resize.
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.DoubleBuffer, true );

			InitializeComponent();

			MouseClick += new MouseEventHandler( MouseOverHandler );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.SuspendLayout();
			// 
			// DriverWeekChartControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(248)));
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DriverWeekChartControl";
			this.Size = new System.Drawing.Size(336, 112);
			this.ResumeLayout(false);

		}
		#endregion

		#region Get Set

		public void SetActivityList( StoryList styList )
		{
			// Removes any message label left by an earlier empty list before the data is rebuilt.
			Controls.Clear();
			isOK = false;

			activityArray = new StoryList[ noRecords ];
			for( int d = 0; d < noRecords; ++d )
			{
				activityArray[ d ] = new StoryList();
			}

			if( ( styList != null ) && ( styList.Count > 0 ) )
			{
				int day = 0;
				isOK = true;

				// end starts at local midnight of the newest record's day, and endDate is the
				// midnight six days earlier, the first day of the seven-row window.
				DateTime end = styList.GetLast().AtTimeDate.ToLocalTime().Date;
				endDate = end.AddDays( -( noRecords - 1 ) );

				// Walks from newest to oldest. When an activity starts at or before the current
				// day's midnight, it is still in force at that midnight. A copy stamped at
				// midnight opens the current day and each earlier day it covers whole, and the record
				// itself goes into the day it started at its real time.
				for( int item = styList.Count - 1; item >= 0; item-- )
				{
					// Records that are not Activity are skipped, so they never reach any row.
					if( styList[ item ] is Activity )
					{
						DateTime dt = styList[ item ].AtTimeDate.ToLocalTime();
						if( dt > end )
						{
							activityArray[ day ].Add( RecordCopy( dt, styList[ item ] ) );
						}
						else
						{
							while( ( dt <= end ) && ( day < noRecords ) )
							{
								activityArray[ day ].Add( RecordCopy( end, styList[ item ] ) );
								++day;
								end = end.AddDays( -1 );
							}

							// Once all seven days are filled, older records fall outside the
							// window and the walk stops.
							if( day >= noRecords )
							{
								break;
							}
							
							activityArray[ day ].Add( RecordCopy( dt, styList[ item ] ) );
						}
					}
				}

				// Each day receives its midnight copy after its later records, so each list is
				// sorted before drawing, which treats entry 0 as the day's start.
				for( int item = 0; item < noRecords; ++item )
				{
					activityArray[ item ].Sort();
				}

			}
			else
			{
				// With no data, isOK stays false, so the paint shows the message and skips the
				// hour scale.
				string message = Language.GetText( "tmDDTab", "msNoInterrogations" );
				DisplayMessage( message );
			}

			this.Invalidate();
		}

		private StoryBase RecordCopy( DateTime date, StoryBase item )
		{
			// The copy takes the new time, so the caller's record keeps its own time.
			StoryBase newItem = StoryBase.Copy( item );
			newItem.AtTimeDate = date;
			return newItem;
		}


		private void DisplayMessage( string message )
		{
			Label label = new Label();

			// Left and right anchors let the message width follow the control when it is resized.
			label.Anchor = 
					( AnchorStyles )( ( int )AnchorStyles.Left 
									| ( int )AnchorStyles.Right );
			label.Location = new Point( 1, 1 );
			label.Name = "msgLabel";
			label.Size = new Size( ClientSize.Width - 2, ClientSize.Height - 2 );
			label.TabIndex = 0;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Text = message;

			Controls.Add( label );
		}

		#endregion

		#region Graphics

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint (e);

			int height		= this.Height;
			int width		= this.Width;
			int i			= 0;
			int yPosition	= 0;

			// The dictionaries are refilled with day keys 7 down to 1 on every paint; without
			// clearing, Add would throw on a repeated key.
			if( activityAreas.Count > 0 )
			{
				activityAreas.Clear();
				activityAreaRects.Clear();
				activityItems.Clear();
				activityAreaRect.Clear();
			}

			Brush brush		= new SolidBrush( textColour );

			// The height splits into 22 units: two per bar row, one gap per row and one for the
			// scale; a 112-pixel control gives (112 - 20) / 22 = 4, so bars are 8 pixels high.
			int areaHeight	= ( ( height - ( gridMargin * 2 ) ) / ( noRecords * 3 + 1 ) );
			int startX		= gridMargin;

			// Measuring a sample string sets the width kept for the date column left of the bars.
			SizeF size		= e.Graphics.MeasureString( "WW,88 88/88", this.Font );
			int leftMargin	= ( int )size.Width + startX + gridMargin;
			int chartWidth	= width - leftMargin - gridMargin;

			int chartHeight	= areaHeight * 2;

			Pen pen1		= new Pen( outLineColour, 1 );
			e.Graphics.DrawRectangle( pen1, i, yPosition, width - 1, height - 1 );

			yPosition = gridMargin;
			
			// Starts at the lowest row: six row-plus-gap steps below the top margin, where
			// activityArray[0], the newest day, is drawn.
			yPosition += activityArray.Length * chartHeight -
						chartHeight;

			yPosition += activityArray.Length * areaHeight -
						areaHeight;

			int day = 7;
			foreach( StoryList item in activityArray )
			{
				if( item != null )
				{
					if( item.Count > 0 )
					{
						String date = item[ 0 ].AtTimeDate.ToShortDateString();
						e.Graphics.DrawString( date,
											this.Font, brush, 
											startX, 
											yPosition );
					}

					InternalDrawChart( e, item,
								leftMargin, yPosition,
								chartHeight, chartWidth );

					// Every day key maps to the same two lists, which gather the on-duty bars of
					// all days together.
					activityAreas.Add( day, activityItems );
					activityAreaRects.Add( day, activityAreaRect );
					--day;
				}

				yPosition -= chartHeight;
				yPosition -= areaHeight;
			}

			// After seven upward steps, adding eight steps places the scale one gap below the
			// lowest row.
			yPosition += activityArray.Length * chartHeight +
						chartHeight;

			yPosition += activityArray.Length * areaHeight +
						areaHeight;

			if( isOK )
			{
				int xCount;
				float fVal;
				float fStep;
				int yHeight, xText;
				bool bNumber;

				xCount = 0;
				fStep = chartWidth / 24F;
				yHeight = chartHeight / 3;
				fVal = leftMargin;

				SizeF sizeF = e.Graphics.MeasureString( "24", this.Font );
				xText = ( int )sizeF.Width;
				// When the label "24" is at least as wide as one hour step, only even hours are
				// labelled to keep the numbers from overlapping.
				bNumber = xText >= fStep;

				while( xCount <= 24 )
				{
					e.Graphics.DrawLine(Pens.Black, 
						fVal, yPosition, fVal, yPosition + yHeight );

					if( ( !bNumber ) || ( ( xCount & 1 ) == 0 ) )
					{
						String text = xCount.ToString();

						sizeF = e.Graphics.MeasureString( text, this.Font );
						xText = ( int )sizeF.Width;
					
						e.Graphics.DrawString(text, 
							this.Font, Brushes.Black, 
							fVal - xText / 2, yPosition + yHeight );
					}
					xCount++;
					fVal += fStep;
				}


				// Second pass draws half-height ticks at each half hour, 24 in all.
				yHeight /= 2;
				xCount = 0;
				fVal = leftMargin + fStep / 2f;
				while( xCount < 24 )
				{
					e.Graphics.DrawLine(Pens.Black, 
						fVal, yPosition, fVal, yPosition + yHeight );

					xCount++;
					fVal += fStep;
				}
			}
		}

		private void InternalDrawChart( PaintEventArgs e, 
										StoryList dayItems,
										float chartLeft, 
										int chartTop, 
										int chartHeight,
										int chartWidth
									)
		{
			float nextInLeft = chartLeft;
			float nextInWidth = 0;
			int minsInItem = 0;
			float nextInHeight;
			int nextInTop;

			// Pixels per minute of the day; a 288-pixel chart gives 0.2, so a 90-minute activity
			// is 18 pixels wide.
			decimal scaleFactor = ( decimal )chartWidth / 1440;

			System.Console.WriteLine( "Multiplier" );
			System.Console.WriteLine( "chartWidth : " + scaleFactor.ToString() );

			if( dayItems != null )
			{
				if( dayItems.Count > 0 )
				{
					// Each segment runs from startAt to the current record's time and is painted
					// in the style of the record before it, because that activity was in force
					// until this one began.
					StoryBase previousItem = dayItems[ 0 ];
					DateTime startAt = previousItem.AtTimeDate.Date;

					foreach( StoryBase item in dayItems )
					{
						if( item.RecType == StoryRecordTypes.Activity )
						{
							TimeSpan ts = item.AtTimeDate.Subtract( startAt );
							nextInWidth = ( float )( ( decimal )ts.TotalMinutes * scaleFactor );

							// Rounding up gives every positive span at least one pixel; a zero
							// span draws nothing and leaves startAt unchanged, though the next
							// record still takes over as previousItem.
							int width = ( int )Math.Ceiling( nextInWidth );

							if( width > 0 )
							{
								minsInItem += ( int )ts.TotalMinutes;

								Brush brush = GetColour( previousItem );
								nextInHeight = BarHeight( previousItem, chartHeight );

								// Bars are bottom-aligned in the row, so a 3-pixel off-duty strip
								// sits along the row's lower edge.
								nextInTop = chartTop + ( chartHeight - ( int )nextInHeight );

								e.Graphics.FillRectangle( brush, 
															( int )nextInLeft, nextInTop,
															width, ( int )nextInHeight );

								// Only on-duty bars are recorded for tooltips, keeping the
								// rectangle and record lists at the same index.
								if( previousItem.IsOnDuty )
								{
									Rectangle r = new Rectangle( ( int )nextInLeft, nextInTop, 
																width, ( int )nextInHeight );

									// Add the area to an activity array														
									activityAreaRect.Add( r );
									activityItems.Add( previousItem );
								}

								startAt = item.AtTimeDate;
							}

							nextInLeft += nextInWidth;
							previousItem = item;

						}
					}

					// The last record is drawn on to the right edge of the chart, filling the rest
					// of the day.
					nextInWidth = chartWidth - ( nextInLeft - chartLeft );
					Brush brushEnd = GetColour( previousItem );
					nextInHeight = BarHeight( previousItem, chartHeight );
					nextInTop = chartTop + ( chartHeight - ( int )nextInHeight );

					e.Graphics.FillRectangle( brushEnd,
												nextInLeft, nextInTop, 
												nextInWidth, nextInHeight );
				}
			}
		}

		private Brush GetColour( StoryBase item )
		{
			// Off-duty records and unknown C0 values share the grey off-line colour; known values,
			// in English or French, map to four activity colours.
			if( !item.IsOnDuty )
			{
				return new SolidBrush( offLineColour );
			}

			switch( item.C0 )
			{
				case "driving" :
				case "conduite" :
					return new SolidBrush( oneHrColour );

				case "other work" :
				case "autres tâches" :
					return new SolidBrush( oneOffColour );

				case "breaks" :
				case "pauses" :
					return new SolidBrush( thrHrColour );

				case "autre travaux" :
				case "autres travaux" :
					return new SolidBrush( twoHrColour );

				default :
					return new SolidBrush( offLineColour );
			}
		}

		private int BarHeight( StoryBase item, int chartHeight )
		{
			// Known on-duty activities fill the whole row height; everything else gets the thin
			// maxLines strip.
			if( !item.IsOnDuty )
			{
				return maxLines;
			}

			switch( item.C0 )
			{
				case "driving" :
				case "conduite" :
				case "other work" :
				case "autres tâches" :
				case "breaks" :
				case "pauses" :
				case "autre travaux" :
				case "autres travaux" :
					return chartHeight;

				default :
					return maxLines;
			}
		}

		private int BarYPosition( StoryBase item, int yPos, int height )
		{
			// Every case except a PlaceDaily record whose C0 starts with "External vehicle" gives
			// yPos minus half the height; with yPos 40 and height 8 that is 36.
			switch( item.RecType )
			{
				case StoryRecordTypes.PlaceDaily:
					if( item.C0.StartsWith( "External vehicle" ) )
						return yPos + height; //top half

					return yPos - ( height / 2 ); // near center line

				case StoryRecordTypes.Infringe: 
				case StoryRecordTypes.Warning:
					return yPos - ( height / 2 );	//near center line

				default:
					return yPos - ( height / 2 ); // near center line
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The row heights and scale depend on the current size, so the whole chart is redrawn.
			this.Invalidate ();
		}

		private void MouseOverHandler( object sender, MouseEventArgs e)
		{
			// Wired to MouseClick in the constructor: any click hides a shown tip, and only a
			// right click looks up a new one.
			if( toolTip1.Active ) 
			{
				toolTip1.Hide( this );
			}
			
			if( e.Button == MouseButtons.Right )
			{
				string tipText = CheckBoundary( e.Location );

				if( tipText != String.Empty ) 
				{
					toolTip1.Show( tipText, this, e.Location );
				}
			}
		}

		private string CheckBoundary( Point point )
		{
			foreach( KeyValuePair< int, List< Rectangle > > item in activityAreaRects )
			{
				int i = 0;
				StoryBase entry;
				foreach( Rectangle r in item.Value )
				{
					if( r.Contains( point ) )
					{
						// i counts rectangles in the same order as the record list, so it picks
						// the record drawn in the hit rectangle.
						entry = activityAreas[ item.Key ][ i ];
						if( entry != null )
						{
							if( entry.C5 != string.Empty )
							{
								// C5 holds a minute count: "95" gives 1 h 35 min, while "40" gives
								// Hours 0 and the shorter "40 min" form.
								TimeSpan ts = TimeSpan.FromMinutes( Convert.ToInt32( entry.C5 ) );

								string v1 = entry.C0;
								// Capitalises the first letter of C0, so "driving" shows as
								// "Driving".
								v1 = Char.ToUpper( v1[ 0 ] ) + v1.Substring( 1 );
								if( ts.Hours == 0 )
								{
									return String.Format( "{1}: {0} min",
															ts.Minutes, v1 );
								}

								return String.Format( "{2}: {0} h {1} min",
															ts.Hours, ts.Minutes, v1 );
							}
							else
							{
								return string.Empty;
							}
						}	
						else
						{
							return string.Empty;
						}
					}
					++i;
				}
			}

			return string.Empty;
		}
		#endregion

	}
}
