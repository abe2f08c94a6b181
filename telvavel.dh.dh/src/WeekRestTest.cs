using System;

namespace telvavel.dh.dh
{
	public interface IWeekRest
	{
		DateTime Start {get;}
		int Length {get;}
		bool Reduced {get;}
		int ReducedMakeup {get;}
		int RegularExtra {get;}
	}

	public interface IWeekRestTest
	{
		IWeekRest[] Rest {get;}
		/// <summary>
		/// A test covers several week rests; Passed reports the outcome for the whole set.
		/// </summary>
		DateTime Test {get;} // Test Day on which IWRs involved in the test were managed.
		bool Passed {get;}
		/// <summary>
		/// Minutes of regular week rest still missing for the reduced rests to count.
		/// </summary>
		int CountReduced {get;}	// Count of Regular Week Rest minutes missing for Used Reduced Rests to qualify for RWR reqt.
		int CountRegular {get;} // Count of RWR minutes extra available.
	}
}
