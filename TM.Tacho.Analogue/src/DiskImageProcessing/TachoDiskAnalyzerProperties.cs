using System;
using System.Drawing.Imaging;

using Log = TM.Tacho.Analogue.DiskImageProcessing.Log;

namespace TM.Tacho.Analogue.DiskImageProcessing
	{
	/// <summary>
	/// Defines the searching properties used, along with sensitivity settings
	/// </summary>
	internal class TachoDiskAnalyzerProperties
		{
		/// <summary>
		/// Holds the expected image properties for the timing mark symbol, the 'Available' symbol %, the 'Rest, and 'E' symbol.
		/// </summary>
		internal BitmapImageItem timingMark;
		internal BitmapImageItem availableSymbol;
		internal BitmapImageItem restSymbol;
		internal BitmapImageItem eSymbol;
		internal BitmapImageItem backgroundTNT;

		// the expected depth of pixels for symbols used in symbol math equivalence tests
		// needs to be expressed here as the value is reference resolution dependant
		internal double timingMarkExpectedDepth			= 0.085;
		/// <summary>
		/// Like timingMarkExpectedDepth, these are depth fractions that depend on the reference
		/// resolution.
		/// </summary>
		internal double availableSymbolExpectedDepth	= 0.035;
		internal double restSymbolExpectedDepth			= 0.135;
		internal double symbolHidePercentage			= 0.9;

		// disk and lines expressed in terms of real world inches for 3 inch disks
		internal double diskSize						= 4.8225;
		/// <summary>
		/// Percentage tolerance of disk roundness and size
		/// </summary>
		internal double diskSizeTolerance				= 0.02;
		/// <summary>
		/// A fraction of the measured disk, like diskSizeTolerance.
		/// </summary>
		internal double diskRoundnessTolerance			= 0.01;
		/// <summary>
		/// Scales dpi in traceSampleResolution; at 1.0 the trace sample resolution equals the
		/// device dpi.
		/// </summary>
		internal double polarSampleFactor				= 1.0;
		/// <summary>
		/// Proportion of disk to left edge where the trace mode area starts
		/// </summary>
		internal double tracePercentageLow				= 0.475;
		/// <summary>
		/// Proportion of disk to left edge where the trace mode area stops
		/// </summary>
		internal double tracePercentageHigh				= 0.55;
		// centre timing mark test 437 - 475
		/// <summary>
		/// Proportion of disk to left edge where the centre timing mark starts
		/// </summary>
		internal double centreTimingPercentageLow		= 0.43;
		/// <summary>
		/// Proportion of disk to left edge where the centre timing mark ends
		/// </summary>
		internal double centreTimingPercentageHigh		= 0.47;
		/// <summary>
		/// Minumum horizontal pixel count that is acceptable in the centre timing mark as identification
		/// </summary>
		internal double centreTimingMarkWidth			= 40.0;
		internal double diskCentreTolerance				= 0.01;
		internal double centrePercentageLow				= 0.1;
		internal double centrePercentageHigh			= 0.3;

		/// <summary>
		/// Cropping algorithm works on a closed interval with this value as the minimum accepted variation.
		/// Zero is precise, 3 is sufficient.
		/// </summary>
		internal int backgroundCropPixelCount			= 3;

		/// <summary>
		/// Threshold of percentage correlation in image and analysed marks to allow the use of the edge for timing analysis
		/// </summary>
		internal double edgeTimingIndexHigh				= 0.995;
		/// <summary>
		/// Fallback threshold of percentage correlation in image and analysed marks to allow the use of the edge for timing analysis
		/// </summary>
		internal double edgeTimingIndexLow				= 0.965;
		/// <summary>
		/// When identifying 24 hour marks across a hour wide interval how many are required to make this interval acceptable for the analysis
		/// </summary>
		internal int edgeTimingHourMarksRequired		= 15;
		/// <summary>
		/// Minimum number of degrees in an interval to make use of a match
		/// </summary>
		internal int edgeTimingIntervalWidth			= 15;
		/// <summary>
		/// Determines whether we use both the timing mark traces and timing marks found at the edge when cross checking
		/// the measured disk angle
		/// </summary>
		internal bool timingAngleCrossCheck				= true;
		internal double timingAngleTolerance			= 0.01;

		/// <summary>
		/// Sensitivity levels that determine the size of the neighbourhood that a pixel is a relevant member of
		/// </summary>
		internal double symbolMatchStrength				= 0.6;
		/// <summary>
		/// Size of the neighbourhood used to strengthen edges
		/// </summary>
		internal int edgeStrengtheningWindow			= 35;
		/// <summary>
		/// Strength of the weakest pixel required to look for a strong edge element
		/// </summary>
		internal int edgeStrongCount					= 35;
		/// <summary>
		/// The minimum strength required for a pixel to become a non-white pixel
		/// </summary>
		internal int edgeStrengthForStrengthening		= 2;
		/// <summary>
		/// Strength of the line finder algorithm used to jump gaps and discount small black regions when determining
		/// the edge and centre
		/// </summary>
		internal int edgeLineFinderStrength				= 2;
		/// <summary>
		/// Not initialised here, so it stays 0 unless it is set elsewhere.
		/// </summary>
		internal int edgeRegionFinderStrength;
		/// <summary>
		/// The length of a required edge used after heavy pixel erosion
		/// </summary>
		internal double edgeLineFinderLength			= 0.6;
		/// <summary>
		/// The minimum trace length that the analysis will discard in straight segemnts of trace analysis
		/// </summary>
		internal double minimumTraceLength				= DefaultMinimumTraceLength;

		/// <summary>
		/// The quantity of illogical gaps that trigger a analysis attempt on the alternate trace detection method
		/// assuming the default method fails the analysis
		/// </summary>
		internal int maxModeWhiteCount					= 4;

		/// <summary>
		/// The default trace minimum length
		/// </summary>
		internal static int DefaultMinimumTraceLength	= 60;
		/// <summary>
		/// Shared instance created lazily by getProperties.
		/// </summary>
		private static TachoDiskAnalyzerProperties _singleton	= null;

        /// <summary>
        /// Defines the level of logging that will be written to disk
        /// </summary>
		internal Log.Level logLevel						= Log.Level.Debug;

		internal TimingAngleMethod timingAngleMethod;

		internal TachoDiskAnalyzerProperties()
			{
			// Symbol bitmaps are loaded from the folder of the analysis assembly.
			string installPath = System.IO.Path.GetDirectoryName(typeof(TachoDiskAnalyzerProperties).Assembly.Location);
			if ( ! installPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) )
				installPath += System.IO.Path.DirectorySeparatorChar;		// wherever the analysis assemblies are
			// Sizes appear to be in inches, like the other measurements in this class; timing
			// marks have no bitmap file.
			timingMark = new BitmapImageItem( 0.0225, 0.0125 );
			availableSymbol = new BitmapImageItem( 0.08, 0.075, installPath + "Symbol_available.bmp" );
			restSymbol = new BitmapImageItem( 0.08, 0.075, installPath + "Symbol_rest.bmp" );
			eSymbol = new BitmapImageItem( 0.08, 0.08, installPath + "Symbol_E.bmp" );
			backgroundTNT = new BitmapImageItem( 7.575, 0.0375, installPath + "background_t.bmp" );
			minimumTraceLength = DefaultMinimumTraceLength;
			}
		
		internal void Dispose()
			{
			}


		/// <summary>
		/// Returns the pixel count of the entire anlysis region of the disk image
		/// </summary>
		/// <param name="dpi">Native device dpi</param>
		/// <returns>The width of the trace image in pixels</returns>
		internal double traceImageWidth( double dpi )
			{
			// Circumference at the middle of the trace band: pi * 4.8225 * 0.5125, about 7.76
			// inches.
			double real = traceRealWidth();
			double width = traceSampleResolution(dpi) * real;
			// These fixed widths replace the computed one, e.g. at 400 dpi the computed width
			// would be about 3105.
			if ( dpi == 400 )
				width = 2880;		// use fixed sample sizes for 200, 300 and 400 dpi 
			if ( dpi == 300 )
				width = 1760;		// use fixed sample sizes for 200, 300 and 400 dpi - preferred accepted scale
			if ( dpi == 200 )
				width = 1440;		// use fixed sample sizes for 200, 300 and 400 dpi
			return width;
			}

		/// <summary>
		/// Returns the real measurement of the width of the trace analysis area of the disk
		/// </summary>
		/// <returns>The width of the trace analysis area of the disk in inches</returns>
		internal double traceRealWidth()
			{ return Math.PI * diskSize * ( ( tracePercentageLow + tracePercentageHigh ) / 2 ); }

		/// <summary>
		/// Returns the width to height ratio of the region between the centre of the disk and what ever we are 
		/// measuring on the disk
		/// </summary>
		/// <param name="dpi">Native device dpi</param>
		/// <returns>The sample resolution as a percentage if the region had been presented Cartesian</returns>
		internal double traceSampleResolution( double dpi )
			{ return dpi * polarSampleFactor; }

        /// <summary>
        /// Retrieves the fixed defined search properties.
        /// The properties define the high expectations about analysis during the analysis process,
        /// sensitivity and search regions, to change these values will alter the system's abilitys to
        /// analyse disk images.  
        /// </summary>
        /// <returns>A structure of the high expectations</returns>
        internal static TachoDiskAnalyzerProperties getProperties()
			{
			// This lazy creation is not guarded by a lock.
			if ( TachoDiskAnalyzerProperties._singleton == null )
				TachoDiskAnalyzerProperties._singleton = new TachoDiskAnalyzerProperties();
			return TachoDiskAnalyzerProperties._singleton;
			}
									
		/// <summary>
		/// Contructs the collection of expected timing mark images at the required resolution and image depth
		/// </summary>
		/// <param name="dpi">Native device dpi</param>
		/// <param name="width">The width of the disk image in pixels</param>
		/// <returns>Expected image items container</returns>
		internal BitmapExpectedImageItems createTimingMarks( double dpi, int width )
			{
			BitmapExpectedImageItems timingMarks = new BitmapExpectedImageItems( dpi, width );
			// 2880 / 400 dpi gives a ratio of 7.2; each step of i moves 10 * ratio / 1440 further
			// along the trace.
			double ratio = 2880/ dpi;		// 2880 is tacho sample size at 400 dpi - used by definition
			// 144 positions at ten-minute spacing cover 24 hours.
			for ( int i=0; i < 144; i++ )
				{
				double startPoint = i * 10 * ratio / 1440;

				// draw the timing mark item, using the timing mark definition and
				// adjust for the variation in dpi by assuming a sample size of 2880
				if ( (i % 6) != 0 )		
					timingMarks.add( timingMark, startPoint, timingMarkExpectedDepth );
				}
			timingMarks.sort();
			return timingMarks;
			}

		/// <summary>
		/// Contructs the collection of timing symbol images at the required resolution and image depth
		/// </summary>
		/// <param name="dpi">Native device dpi</param>
		/// <param name="width">The width of the disk image in pixels</param>
		/// <returns>Expected image items container</returns>
		internal BitmapExpectedImageItems createTimingSymbols( double dpi, int width )
			{
			BitmapExpectedImageItems timingSymbols = new BitmapExpectedImageItems( dpi, width );
			double ratio = 2880 / dpi;
			for ( int j=0; j < 2; j++ )
				{
				// For j = 0 this gives idef 30 and jdef 90; for j = 1 it gives 750 and 810.
				int idef = ( j * 12 * 12 * 5 ) + 30;		// the 12 enumeration, the 12 transform (30 degrees), the 5 sample
				int jdef = idef + ( 12 * 5 );				// the 12 enumeration, the 5 sample
				double istart = idef * ratio / 1440;
				double jstart = jdef * ratio / 1440;
				
				// Each pass adds one available symbol and one rest symbol, which gives two of
				// each.
				timingSymbols.add( availableSymbol, istart, availableSymbolExpectedDepth );
				timingSymbols.add( restSymbol, jstart, restSymbolExpectedDepth );
				}
			timingSymbols.sort();
			return timingSymbols;
			}
		
		internal BitmapExpectedImageItems createBackground( double dpi, int width )
			{
			BitmapExpectedImageItems background = new BitmapExpectedImageItems( dpi, width );
			background.add( backgroundTNT, 0, 0 );
			return background;
			}

		/// <summary>
		/// Fills the pixel ranges for four trace modes, with each low bound equal to the previous
		/// high bound. Both arrays need at least 4 elements.
		/// </summary>
		internal void setModeBoundaries( double dpi, int[] modeLow, int[] modeHigh )
			{
			// Above 350 dpi the ranges are 0-6, 6-15, 15-30 and 30-38; the trailing comments on
			// the lower dpi ranges repeat these values rather than the values set.
			if ( dpi > 350 )
				{
				modeHigh[0] = 6;	// 6
				modeLow[0] = 0;		// 0
				modeHigh[1] = 15;	// 15
				modeLow[1] = 6;		// 6
				modeHigh[2] = 30;	// 30
				modeLow[2] = 15;	// 15
				modeHigh[3] = 38;	// 38
				modeLow[3] = 30;	// 30
				return;
				}
			// From above 250 up to 350 dpi; 250 dpi and below uses the final set.
			if ( dpi > 250 )
				{
				modeHigh[0] = 2;	// 6
				modeLow[0] = 0;		// 0
				modeHigh[1] = 10;	// 15
				modeLow[1] = 2;		// 6
				modeHigh[2] = 16;	// 30
				modeLow[2] = 10;	// 15
				modeHigh[3] = 24;	// 38
				modeLow[3] = 16;	// 30
				return;
				}
			modeHigh[0] = 2;	// 6
			modeLow[0] = 0;		// 0
			modeHigh[1] = 8;	// 15
			modeLow[1] = 2;		// 6
			modeHigh[2] = 12;	// 30
			modeLow[2] = 8;		// 15
			modeHigh[3] = 16;	// 38
			modeLow[3] = 12;	// 30
			}
		}
	}
