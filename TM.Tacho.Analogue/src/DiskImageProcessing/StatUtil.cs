/*
 * Treats each array value as a count at its index, and returns either the index with the highest
 * count or the count-weighted mean index.
 */
using System;

namespace TM.Tacho.Analogue.DiskImageProcessing 
	{
	/// <summary>
	/// Summary description for StatUtil.
	/// </summary>
	internal class StatUtil
	{
		internal static int ModeIndex( int[] val )
			{
			int modeCount = 0;
			int modeIndex = 0;
			for ( int i=0; i < val.Length; i++ )
				{
				// The strict comparison keeps the first of tied peaks, and empty or all
				// non-positive input returns 0.
				if ( val[i] > modeCount )
					{
					modeIndex = i;
					modeCount = val[i];
					}
				}
			return modeIndex;
			}

		internal static int MeanIndex( int[] val )
			{
			double meanWeightedTotal = 0;
			double meanWeightedCount = 0;
			if ( val.Length == 0 )
				return 0;
			for ( int i=0; i < val.Length; i++ )
				{
				meanWeightedTotal += val[i] * i;
				meanWeightedCount += val[i];
				}
			// Math.Round rounds halves to even, so counts {1,0,3} give 6/4 = 1.5, which becomes 2.
			return (int)Math.Round( meanWeightedTotal / meanWeightedCount );
			}
		}
	}
