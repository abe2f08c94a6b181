using System;
using System.Collections;
using System.IO;

namespace TM.Tacho.Analogue.DiskImageProcessing 
	{
	/// <summary>
	/// The resolt of the analysis process, including information about the traces found on the tachograph record sheet
	/// </summary>
	internal class TachoDiskAnalysis
		{
		/// <summary>
		/// Trace mode definition
		/// </summary>
		public enum Mode
			{
			/// <summary>
			/// The value of the trace record has not been set for this period
			/// </summary>
			Empty     = 'X',
			/// <summary>
			/// This period of time is described by a message in the TachoDiskAnalysisMessage
			/// </summary>
			Info      = '#',
			/// <summary>
			/// The driver was resting during this period
			/// </summary>
			Rest      = ' ',
			/// <summary>
			/// The driver was on a break during this period
			/// </summary>
			Break     = 'R',
			/// <summary>
			/// The driver is available for work
			/// </summary>
			Available = 'P',
			/// <summary>
			/// The driver is working
			/// </summary>
			Working   = 'A',
			/// <summary>
			/// The driver is driving
			/// </summary>
			Driving   = 'D',
			/// <summary>
			/// The trace could not be read during this period
			/// </summary>
			Gap       = 'G',
			/// <summary>
			/// A warning has been issued during this period
			/// </summary>
			Warning   = '?',
			/// <summary>
			/// An error has been described in the log for this period
			/// </summary>
			Error     = '!'
			}

		internal TachoDiskAnalysisImage image;
		internal string status;
		internal double qualityIndex;
		/// <summary>
		/// 86400 one-second samples make up one day.
		/// </summary>
		internal const int DAY = 24 * 60 * 60;// 24 hours * 60 minutes * 60 seconds

		// a trace for each second of the day beginning at midnight
		internal TachoDiskAnalysis.Mode[] analysisModeBySample;
		/// <summary>
		/// 2700 seconds is 45 minutes; dropShortTraces merges two Rest periods separated by less
		/// than this.
		/// </summary>
		internal static int shortestValidPeriod = 2700;

        internal ArrayList analysisPeriods;
        internal ArrayList analysisMessages;
	    internal DateTime analysisStart;
        internal DateTime analysisFinish;

		internal TachoDiskAnalysis()
			{
			analysisPeriods = new ArrayList();
			// One entry per second of the day; every entry starts as Empty so addPeriod can detect
			// overlaps.
			analysisModeBySample = new TachoDiskAnalysis.Mode[TachoDiskAnalysis.DAY];			
			for ( int i=0; i < analysisModeBySample.Length; i++ )
				analysisModeBySample[i] = TachoDiskAnalysis.Mode.Empty;
			analysisMessages = new ArrayList();
			image = new TachoDiskAnalysisImage();
			}

		/// <summary>
		/// Adds a period definition to the analysis results
		/// </summary>
		/// <param name="mode">The tachograph mode that this period descibes</param>
		/// <param name="start">The start time in seconds from midnight when this period starts</param>
		/// <param name="finish">The finish time in seconds from midnight when this period finishes</param>
		/// <param name="message">A message that describes this period only if there is not mode describing trace data</param>
		/// <param name="args">Parameters for the message in the manner of String.Format()</param>
		private void addPeriod( Mode mode, int start, int finish, string message, params object[] args )
			{
			// validate bounds
			if ( start < 0 || finish < 0 || start >= DAY || finish > DAY )
				{
				// Rejects times outside the day; finish may equal DAY but start may not.
				Log.error( "Bad period entry", start, finish );
				return;
				}

			// validate entry
			int duration = 0;
			// Counts the seconds from start to finish, wrapping past midnight when finish is less
			// than start; start equal to finish gives zero seconds.
			for ( int i=start; i != finish; i++ )
				{
				if ( i >= DAY )
					{
					i = 0;
					if ( i == finish )
						break;
					}
				// Any already claimed second rejects the whole period, so periods never overlap.
				if ( analysisModeBySample[i] != Mode.Empty )
					{
					Log.error( "Duplicate period entry" );
					return;
					}
				duration++;
				}

			// construct message
			string msg = null;
			if ( message != null ) 
				{
                StringWriter m = new StringWriter();
				// As in Log.log, a message with a brace is treated as a format string, and
				// otherwise args are appended with spaces.
				if ( message.IndexOf('{') != -1 )
					m.Write( message, args );
					// format is in the string
				else
					{
					// no format, just treat it with display
					m.Write( message );
					foreach ( object o in args )
						{
						if ( o != null )
							{
							m.Write(" ");
							m.Write(o.ToString());
							}
						else
							m.Write( " null" );
						}
					}
				msg = m.GetStringBuilder().ToString();
				}

			// add the element
            if ( duration > 0 )
                {
				// A second pass writes the mode only after the first pass has confirmed the whole
				// range is free.
				for ( int i=start; i != finish; i++ )
					{
					if ( i >= DAY )
						i = 0;
					if ( i == finish )
						break;
					analysisModeBySample[i] = mode;
					}
				// The period keeps its original start and finish, so finish may be less than start
				// for a period that crosses midnight.
				TachoDiskAnalysisPeriod p = new TachoDiskAnalysisPeriod( mode, start, finish, msg );
				analysisPeriods.Add( p );
				}
            else if ( msg != null )
                {
                // Zero-length entries with a message are kept as notes rather than periods; this
                // is the route used by addError, addWarning, addInfo and addDebug.
                TachoDiskAnalysisMessage m = new TachoDiskAnalysisMessage();
				m.mode = mode;
				m.message = msg;
				// Contains uses reference equality because TachoDiskAnalysisMessage does not
				// override Equals, so a new message object always tests as absent.
				if ( ! analysisMessages.Contains(m) )
					analysisMessages.Add( m );
                }
			}

		/// <summary>
		/// Records the time that disk image analysis began
		/// </summary>
		internal void start()
			{ analysisStart = DateTime.Now; }

		/// <summary>
		/// Records the time that disk image analysis finished
		/// </summary>
		internal void finish()
			{ analysisFinish = DateTime.Now; }

		/// <summary>
		/// Adds a period definition to the analysis results
		/// </summary>
		/// <param name="mode">The tachograph mode that this period descibes</param>
		/// <param name="start">The start time in seconds from midnight when this period starts</param>
		/// <param name="finish">The finish time in seconds from midnight when this period finishes</param>
		internal void addPeriod( Mode mode, int start, int finish )
			{ addPeriod( mode, start, finish, null, (object[])null ); }
		
		/// <summary>
		/// Adds an error element
		/// </summary>
		/// <param name="message">Message, may include format markers</param>
		/// <param name="args">Message parameters</param>
		internal void addError( string message, params object[] args )
			{ addPeriod( Mode.Error, 0, 0, message, args ); }

		/// <summary>
		/// Adds an warning element
		/// </summary>
		/// <param name="message">Message, may include format markers</param>
		/// <param name="args">Message parameters</param>
		internal void addWarning( string message, params object[] args )
			{ addPeriod( Mode.Warning, 0, 0, message, args ); }

		/// <summary>
		/// Adds an information element
		/// </summary>
		/// <param name="message">Message, may include format markers</param>
		/// <param name="args">Message parameters</param>
		internal void addInfo( string message, params object[] args )
			{ addPeriod( Mode.Info, 0, 0, message, args ); }

		/// <summary>
		/// Adds an information element
		/// </summary>
		/// <param name="message">Message, may include format markers</param>
		/// <param name="args">Message parameters</param>
		internal void addDebug( string message, params object[] args )
			{ addPeriod( Mode.Info, 0, 0, message, args ); }

		/// <summary>
		/// Folds leading Rest and Break periods into the first period and trailing ones into the
		/// last, so each end of the day is a single period.
		/// </summary>
		internal void removeRestAtDutyEnds()
			{
			int breakCount = analysisPeriods.Count;
			if ( breakCount < 2 )
				return;
			TachoDiskAnalysisPeriod first = analysisPeriods[0] as TachoDiskAnalysisPeriod;
			int ic;
			TachoDiskAnalysisPeriod p;
			Mode pm;
			for ( ic=0; ic < analysisPeriods.Count; ic++ )
				{
				p = analysisPeriods[ic] as TachoDiskAnalysisPeriod;
				pm = p.mode;
				if ( pm == Mode.Rest || pm == Mode.Break )
					{
					if ( ic > 0 )
						{
						// The first period grows to cover each following Rest or Break before that
						// period is removed.
						first.finish = p.finish;
						// After a removal, ic steps back, so the entry that moved into
						// position ic is examined.
						analysisPeriods.RemoveAt( ic );
						ic--;
						}
					}
				else
					break;
				}
			breakCount = analysisPeriods.Count;
			if ( breakCount < 2 )
				return;
			// The last period stretches backwards over the Rest and Break periods that come before
			// it.
			TachoDiskAnalysisPeriod last = analysisPeriods[breakCount-1] as TachoDiskAnalysisPeriod;
			for ( int i=analysisPeriods.Count-1; i >=0; i-- )
				{
				p = analysisPeriods[i] as TachoDiskAnalysisPeriod;
				pm = p.mode;
				if ( pm == Mode.Rest || pm == Mode.Break )
					{
					if ( i < breakCount-1 )
						{
						last.start = p.start;
						analysisPeriods.RemoveAt( i );
						}
					}
				else
					break;
				}
			}

        /// <summary>
        /// Short rest interruptions are merged first so that the whole-minute rounding works on the
        /// merged periods.
        /// </summary>
        internal void fixForPresentation()
            {
            dropShortTraces();
            roundToWholeMinutes();
            }

        // make sure that both the mode transitions and the end of rest traces are rounded to whole minutes
        // remember that this analysis only works to 1s precision and we want to work to minute precision 
        // so the pixel sampling means we sometimes get 1 second differences in the 
        internal void roundToWholeMinutes()
            {
            int i = 0;
            // The index advances only when a period is already minute-aligned; after a merge or a
            // rounding the same position is checked again.
            while ( i < analysisPeriods.Count )
                {
                TachoDiskAnalysisPeriod p = analysisPeriods[i] as TachoDiskAnalysisPeriod;
                TachoDiskAnalysisPeriod pn = null;
                Mode mode = p.mode;
                if ( i < analysisPeriods.Count - 1 )
                    {
                    pn = analysisPeriods[i+1] as TachoDiskAnalysisPeriod;
                    // A neighbour with the same mode absorbs this period by taking its start,
                    // which removes the boundary between them.
                    if ( pn.mode == mode )
                        {
						pn.start = p.start;
						analysisPeriods.RemoveAt( i );
						if ( i > 0 )
							i--;
                        continue;
                        }
                    }
                // Zero-length periods are dropped, which can happen after rounding moves a finish
                // back onto its start.
                if ( p.finish - p.start == 0 )
                    {
					analysisPeriods.RemoveAt( i );
					if ( i > 0 )
						i--;
                    continue;
                    }
                    
                // Finishes are truncated down to the minute and the next period starts there, e.g.
                // a finish of 3725 becomes 3720.
                int remainder = (p.finish % 60);
                if ( remainder != 0 )
                    {
                    int finish = p.finish - remainder;
                    // This branch would only run for a negative finish and puts it back into the
                    // day by adding 86400.
                    if ( finish < 0 )
                        finish += 60 * 60 * 24;
                    p.finish = finish;
                    if ( i < analysisPeriods.Count - 1 )
                        {
                        pn = analysisPeriods[i+1] as TachoDiskAnalysisPeriod;
                        pn.start = finish;
                        }
                    }
                else
                 i++;
                }
            }


		/// <summary>
		/// Modifys disk analysis to drop periods deemed to be too short to be valid
		/// </summary>
		internal void dropShortTraces()
			{
			// a certain minimum time period is realistic for a rest at which time we will remove rest periods
			// that are less than our adjustment for a rest period... 

			int hold = 0;		// the mark over which no trace has been found
			// Index of the Rest period that would absorb a short interruption.
			int restStart = 0;
			// State 0 searches for a Rest period; state 1 holds an open Rest and waits for the
			// next Rest.
			int state = 0;
			for ( int m=0; m < analysisPeriods.Count; m++ )
				{
				TachoDiskAnalysisPeriod p = analysisPeriods[m] as TachoDiskAnalysisPeriod;
				switch ( state )
					{
					// looking for Rest
					case 0 :
						if ( p.mode == Mode.Rest )
							{
							state = 1;
							restStart = m;
							hold = p.finish;
							}
						break;
						
					// found Rest, lets close it to see how long it lasted
					case 1 :
						if ( p.mode == Mode.Rest )
							{
							// The gap runs from the end of the open Rest to the start of this one,
							// with 86400 added when it crosses midnight.
							int gap = p.start - hold;
							if ( gap < 0 )
								gap += DAY;
							if ( gap < shortestValidPeriod )
								{
								// just extend the current Rest period to fit over the short period we are about to drop...
								( analysisPeriods[restStart] as TachoDiskAnalysisPeriod ).finish = p.finish;
								// Removes every period after restStart up to and including this
								// Rest, whose finish was copied first.
								for ( int i=m-restStart; i > 0; i-- )
									analysisPeriods.RemoveAt( restStart+1 );
								// Scanning starts again from the front, and the increment makes it
								// resume at index 0.
								m = -1;
								}
							else
								m--;
							state = 0;
							}
						break;
					}
				}
			}
		}
	}
