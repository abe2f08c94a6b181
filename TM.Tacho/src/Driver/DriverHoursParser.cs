/*
 * Rewrites a driver's StoryList in place through a fixed sequence of pattern passes over its
 * Activity and PlaceDaily records, in which PlaceDaily entries with C0 "b" and "e" act as begin
 * and end duty markers. Parse stores the list in a field that every pass shares, then runs the
 * passes in a set order: insert markers where activity flags disagree with the tracked duty state,
 * drop markers around adjacent m/n place pairs, remove or absorb short marked activity blocks,
 * optionally turn long same-code runs into off-duty changeovers, and swap marker pairs lying
 * between activities of one duty state. Passes that enumerate the list collect their matches first
 * and change the list only after the loop, and several end with Sort to restore time order. Each
 * pass sees the records that earlier passes added, removed or retimed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TM.Settings;
using TM.Tacho.Story;

namespace TM.Tacho.Driver
{
	public partial class DriverHoursParser
	{
		/// <summary>
		/// bTest traces each pass step to the console and bNiteOutTest traces the run detection in
		/// AntiOverLappingNiteOut; both are static, so they affect every instance.
		/// </summary>
		public static bool bTest = false;
		public static bool bNiteOutTest = false;
		public static DateTime dtShowProgress = DateTime.MinValue;
		private StoryList storyList = null;
		/// <summary>
		/// Run-length threshold, in minutes, for AntiOverLappingNiteOut; only runs strictly longer
		/// than this are converted. IsNightOutCorrectionEnabled overwrites it from company
		/// settings.
		/// </summary>
		private int nightOutLength = 540;
		public DriverHoursParser()
	{
	}
		/// <summary>
		/// Returns the same list object it was given, after mutating it; the field must be set
		/// before RunChecks because every pass reads it.
		/// </summary>
		public StoryList Parse(StoryList styList)
	{
		this.storyList = styList;
		this.RunChecks();
		return this.storyList;
	}
		private void ShowProgress(string step)
	{
	}
		/// <summary>
		/// The order matters because each pass matches on b/e/m/n PlaceDaily records as the earlier
		/// passes left them, for instance markers inserted by CheckBmyCorroboration can be among
		/// the "b"/"e" records the drive checks match.
		/// </summary>
		private void RunChecks()
	{
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.0 CheckBmyCorroboration");
		}
		this.CheckBmyCorroboration();
		this.ShowProgress("2.0");
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.1 CheckNiteOuts");
		}
		this.CheckNiteOuts();
		this.ShowProgress("2.1");
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.3 CheckDriveProcessing");
		}
		this.CheckDriveProcessing();
		this.ShowProgress("2.3");
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.4 CheckDriveBreak");
		}
		this.CheckDriveBreak();
		this.ShowProgress("2.4");
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.5 AntiOverLappingNiteOut");
		}
		this.AntiOverLappingNiteOut();
		this.ShowProgress("2.5");
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.5 OverLapActivity");
		}
		this.SwapOnDutyMarkers();
		this.SwapOffDutyMarkers();
		this.ShowProgress("2.5 bbbbb");
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("2.6 ptech ");
		}
		this.CheckPtech();
	}
		/// <summary>
		/// Finds runs of consecutive on-duty activities that share one C0 code and whose summed C5
		/// length exceeds nightOutLength, rewrites those activities as off-duty changeovers, and
		/// brackets each run with end and begin markers.
		/// </summary>
		private void AntiOverLappingNiteOut()
	{
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("3.4.2 AntiOverLappingNiteOut");
		}
		// Besides the yes/no answer, this call loads nightOutLength, so it must come before any
		// length comparison.
		if (!this.IsNightOutCorrectionEnabled())
		{
			if (DriverHoursParser.bTest)
			{
				Console.WriteLine("3.4.2 bAdjustNiteOutLineNeeded=false");
			}
			return;
		}
		if (DriverHoursParser.bTest)
		{
			Console.WriteLine("3.4.2 AntiOverLappingNiteOut (st=" + this.nightOutLength.ToString());
		}
		// runActivities holds the open run, length its summed minutes and runStart its first time;
		// markers and changeoverActivities gather the results, which are applied only after
		// enumeration so the list is not changed while it is being iterated.
		List<StoryBase> runActivities = new List<StoryBase>();
		List<DutyMarker> markers = new List<DutyMarker>();
		List<StoryBase> changeoverActivities = new List<StoryBase>();
		bool isActivity = false;
		int length = 0;
		DateTime runStart = DateTime.MinValue;
		byte flags;
		string runCode = string.Empty;
		string code = string.Empty;
		bool isOtherPlace = false;
		bool inRun = false;
		foreach (StoryBase storyBase in this.storyList)
		{
			if (storyBase.RecType == StoryRecordTypes.Activity || storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				// Only the low byte of C4 is tested; bit 32 or bits 2/4 on an activity end a run.
				flags = (byte)storyBase.C4;
				code = storyBase.C0;
				isActivity = (storyBase.RecType == StoryRecordTypes.Activity);
				if (!isActivity)
				{
					// For activities isOtherPlace keeps the value from the last PlaceDaily, but
					// the condition below reads it only for PlaceDaily records.
					if (!(storyBase.C0 == "e") && !(storyBase.C0 == "b"))
					{
						isOtherPlace = true;
					}
					else
					{
						isOtherPlace = false;
					}
				}
				// A run breaker: a flagged activity, or any PlaceDaily other than "b" or "e". A
				// "b" or "e" place falls to the last branch and leaves the run open.
				if (((flags & 32) == 32 && isActivity) || ((flags & 6) != 0 && isActivity) || (!isActivity && isOtherPlace))
				{
					if (inRun)
					{
						// Strictly greater: with the default 540, runs of 300+300=600 convert, but
						// 270+270=540 does not.
						if (length > this.nightOutLength)
						{
							if (DriverHoursParser.bNiteOutTest)
							{
								Console.WriteLine("AntiOverLappingNiteOut");
								Console.WriteLine("    StartDate    =>" + this.FormatDate(runStart));
								Console.WriteLine("    EndDate (" + length.ToString() + ")    =>" + this.FormatDate(runStart.AddMinutes(length)));
								Console.WriteLine("    minLength=>" + length.ToString());
							}
							length--;
							foreach (StoryBase runActivity in runActivities)
							{
								changeoverActivities.Add(runActivity);
							}
							// End marker one second before the run's first activity and begin
							// marker one second before the breaker; AddDutyMarkers then moves them
							// to :09 and :14 of the minute.
							DutyMarker item = new DutyMarker(false, runStart.AddSeconds(-1.0));
							markers.Add(item);
							item = new DutyMarker(true, storyBase.AtTimeDate.AddSeconds(-1.0));
							markers.Add(item);
						}
						inRun = false;
					}
				}
				else if (!(storyBase.OnDuty == 1) && isActivity)
				{
					// An off-duty activity closes the run; here the markers are placed from the
					// run itself instead of from the closing record.
					if (inRun)
					{
						if (DriverHoursParser.bNiteOutTest && length > 0)
						{
							Console.WriteLine("AntiOverLappingNiteOut     =>" + this.FormatDate(storyBase.AtTimeDate) + "(ActTime=" + length.ToString());
						}
						inRun = false;
						if (length > this.nightOutLength)
						{
							if (DriverHoursParser.bNiteOutTest)
							{
								Console.WriteLine("AntiOverLappingNiteOut");
								Console.WriteLine("    StartDate    =>" + this.FormatDate(runStart));
								Console.WriteLine("    EndDate (" + length.ToString() + ")    =>" + this.FormatDate(runStart.AddMinutes(length)));
								Console.WriteLine("    minLength=>" + length.ToString());
							}
							length--;
							foreach (StoryBase runActivity in runActivities)
							{
								changeoverActivities.Add(runActivity);
							}
							// With runStart 20:00:30 and length 600, length becomes 599, so the
							// end marker is at 20:00:30 and the begin at 05:59:30 the next day,
							// which AddDutyMarkers rounds to 20:00:09 and 05:59:14.
							DutyMarker item = new DutyMarker(false, runStart);
							markers.Add(item);
							item = new DutyMarker(true, runStart.AddMinutes(length));
							markers.Add(item);
						}
					}
				}
				else
				{
					// Reached for an on-duty activity without breaker flags, or for a "b"/"e"
					// PlaceDaily, which changes nothing here.
					if (isActivity)
					{
						if (!inRun)
						{
							runActivities.Clear();
							inRun = true;
							runCode = code;
							// A C5 that does not parse leaves length at 0.
							int.TryParse(storyBase.C5, out length);
							runActivities.Add(storyBase);
							runStart = storyBase.AtTimeDate;
						}
						else if (code != runCode)
						{
							// A new code closes the previous run as a breaker would, without
							// decrementing length, and the current activity then opens the next
							// run.
							if (length > this.nightOutLength)
							{
								if (DriverHoursParser.bNiteOutTest)
								{
									Console.WriteLine("AntiOverLappingNiteOut");
									Console.WriteLine("    StartDate    =>" + this.FormatDate(runStart));
									Console.WriteLine("    EndDate (" + length.ToString() + ")    =>" + this.FormatDate(runStart.AddMinutes(length)));
									Console.WriteLine("    minLength=>" + length.ToString());
								}
								foreach (StoryBase runActivity in runActivities)
								{
									changeoverActivities.Add(runActivity);
								}
								DutyMarker item = new DutyMarker(false, runStart.AddSeconds(-1.0));
								markers.Add(item);
								item = new DutyMarker(true, storyBase.AtTimeDate.AddSeconds(-1.0));
								markers.Add(item);
							}
							runActivities.Clear();
							inRun = true;
							runCode = code;
							if (!int.TryParse(storyBase.C5, out length))
							{
								Console.WriteLine("Activity Length length=0" + storyBase.C5);
							}
							runActivities.Add(storyBase);
							runStart = storyBase.AtTimeDate;
						}
						else
						{
							// Same code as the open run: its length is added; unparsable C5 counts
							// as 0.
							int activityLength;
							if (!int.TryParse(storyBase.C5, out activityLength))
							{
								Console.WriteLine("Activity Length length=0" + storyBase.C5);
							}
							length += activityLength;
							runActivities.Add(storyBase);
						}
					}
					if (DriverHoursParser.bNiteOutTest)
					{
						Console.WriteLine("RecId=" + code + "=>" + storyBase.AtTimeDate.ToString("dd/MM/yyyy HH:mm:ss") + "=>" + length.ToString());
					}
				}
			}
		}
		// A run still open when the list ends is never closed, so its activities are not
		// converted.
		foreach (StoryBase changeover in changeoverActivities)
		{
			if (DriverHoursParser.bNiteOutTest)
			{
				Console.WriteLine("DriverHoursParser=>Marking Activity for Changeover: " + changeover.RecID.ToString());
			}
			flags = (byte)changeover.C4;
			// When bit 1 is set, subtracting 1 clears just that bit.
			if ((flags & 1) == 1)
			{
				if (DriverHoursParser.bNiteOutTest)
				{
					Console.WriteLine("DriverHoursParser=>DriverHoursParser=>Altering Slot(staistical)");
				}
				changeover.C4 += -1;
			}
			// Each changeover activity gets code "521", goes off duty and gains flag bit 16.
			changeover.C0 = "521";
			changeover.OnDuty = 0;
			changeover.C4 = (short)((ushort)changeover.C4 | 16);
		}
		// Markers and retimed records are merged in and the whole list re-sorted, even when no
		// marker was added.
		this.AddDutyMarkers(markers);
		this.storyList.Sort();
	}
		/// <summary>
		/// Finds an on-duty activity, then a "b" place, then an "e" place, then another on-duty
		/// activity, and exchanges the two markers' times so that after Sort the "e" comes before
		/// the "b".
		/// </summary>
		private void SwapOnDutyMarkers()
	{
		DriverHoursParser.MarkerSwapState state = DriverHoursParser.MarkerSwapState.Idle;
		ArrayList arrayList = new ArrayList();
		DriverHoursParser.SwapPair item = default(DriverHoursParser.SwapPair);
		foreach (StoryBase storyBase in this.storyList)
		{
			bool onDuty = storyBase.OnDuty == 1;
			char c;
			if (storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				// Every PlaceDaily needs a non-empty C0 here, or indexing the first character
				// throws; matching ignores case.
				c = storyBase.C0.ToLower()[0];
			}
			else
			{
				c = '!';
			}
			switch (state)
			{
			case DriverHoursParser.MarkerSwapState.Idle:
				if (storyBase.RecType == StoryRecordTypes.Activity && onDuty)
				{
					state = DriverHoursParser.MarkerSwapState.AfterActivity;
				}
				break;
			case DriverHoursParser.MarkerSwapState.AfterActivity:
				if (c == 'b')
				{
					item.First = storyBase;
					state = DriverHoursParser.MarkerSwapState.AfterFirstMarker;
				}
				else if (storyBase.RecType != StoryRecordTypes.Activity || !onDuty)
				{
					state = DriverHoursParser.MarkerSwapState.Idle;
				}
				break;
			case DriverHoursParser.MarkerSwapState.AfterFirstMarker:
				if (c == 'e')
				{
					item.Second = storyBase;
					state = DriverHoursParser.MarkerSwapState.AfterSecondMarker;
				}
				else if (storyBase.RecType == StoryRecordTypes.Activity && onDuty)
				{
					state = DriverHoursParser.MarkerSwapState.AfterActivity;
				}
				else
				{
					state = DriverHoursParser.MarkerSwapState.Idle;
				}
				break;
			case DriverHoursParser.MarkerSwapState.AfterSecondMarker:
				if (storyBase.RecType == StoryRecordTypes.Activity && onDuty)
				{
					// Adding the struct boxes a copy, so resetting item afterwards does not affect
					// stored pairs; the closing activity also counts as the opening one of the
					// next match.
					arrayList.Add(item);
					item = default(DriverHoursParser.SwapPair);
					state = DriverHoursParser.MarkerSwapState.AfterActivity;
				}
				else
				{
					state = DriverHoursParser.MarkerSwapState.Idle;
				}
				break;
			}
		}
		// The pairs hold references, so the swap retimes the records in the list; Sort then
		// reorders them.
		foreach (object obj in arrayList)
		{
			DriverHoursParser.SwapPair pair = (DriverHoursParser.SwapPair)obj;
			DateTime firstTime = pair.First.AtTimeDate;
			DateTime secondTime = pair.Second.AtTimeDate;
			pair.First.AtTimeDate = secondTime;
			pair.Second.AtTimeDate = firstTime;
		}
		this.storyList.Sort();
	}
		/// <summary>
		/// Mirror of SwapOnDutyMarkers for off-duty activities: an "e" then "b" between two
		/// off-duty activities are swapped so the "b" comes first.
		/// </summary>
		private void SwapOffDutyMarkers()
	{
		DriverHoursParser.MarkerSwapState state = DriverHoursParser.MarkerSwapState.Idle;
		ArrayList arrayList = new ArrayList();
		DriverHoursParser.SwapPair item = default(DriverHoursParser.SwapPair);
		foreach (StoryBase storyBase in this.storyList)
		{
			bool onDuty = storyBase.OnDuty == 1;
			char c;
			if (storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				c = storyBase.C0.ToLower()[0];
			}
			else
			{
				c = '!';
			}
			switch (state)
			{
			case DriverHoursParser.MarkerSwapState.Idle:
				if (storyBase.RecType == StoryRecordTypes.Activity && !onDuty)
				{
					state = DriverHoursParser.MarkerSwapState.AfterActivity;
				}
				break;
			case DriverHoursParser.MarkerSwapState.AfterActivity:
				if (c == 'e')
				{
					item.First = storyBase;
					state = DriverHoursParser.MarkerSwapState.AfterFirstMarker;
				}
				else if (storyBase.RecType != StoryRecordTypes.Activity || onDuty)
				{
					state = DriverHoursParser.MarkerSwapState.Idle;
				}
				break;
			case DriverHoursParser.MarkerSwapState.AfterFirstMarker:
				if (c == 'b')
				{
					item.Second = storyBase;
					state = DriverHoursParser.MarkerSwapState.AfterSecondMarker;
				}
				else if (storyBase.RecType == StoryRecordTypes.Activity && !onDuty)
				{
					state = DriverHoursParser.MarkerSwapState.AfterActivity;
				}
				else
				{
					state = DriverHoursParser.MarkerSwapState.Idle;
				}
				break;
			case DriverHoursParser.MarkerSwapState.AfterSecondMarker:
				if (storyBase.RecType == StoryRecordTypes.Activity && !onDuty)
				{
					arrayList.Add(item);
					item = default(DriverHoursParser.SwapPair);
					state = DriverHoursParser.MarkerSwapState.AfterActivity;
				}
				else
				{
					state = DriverHoursParser.MarkerSwapState.Idle;
				}
				break;
			}
		}
		foreach (object obj in arrayList)
		{
			DriverHoursParser.SwapPair pair = (DriverHoursParser.SwapPair)obj;
			DateTime firstTime = pair.First.AtTimeDate;
			DateTime secondTime = pair.Second.AtTimeDate;
			pair.First.AtTimeDate = secondTime;
			pair.Second.AtTimeDate = firstTime;
		}
		this.storyList.Sort();
	}
		/// <summary>
		/// Turns each marker into a PlaceDaily "b" or "e" record with a matching OnDuty value; an
		/// empty list returns without sorting.
		/// </summary>
		private void AddDutyMarkers(List<DutyMarker> markers)
	{
		if (markers.Count == 0)
		{
			return;
		}
		DateTime atTimeDate;
		foreach (DutyMarker marker in markers)
		{
			// Seconds are truncated to the minute, then begin markers land on :14 and end markers
			// on :09, so within the same minute an end sorts before a begin: a marker at 07:59:59
			// becomes 07:59:14 for a begin or 07:59:09 for an end.
			atTimeDate = marker.At.AddSeconds(-marker.At.Second);
			if (marker.Begins)
			{
				atTimeDate = atTimeDate.AddSeconds(14.0);
			}
			else
			{
				atTimeDate = atTimeDate.AddSeconds(9.0);
			}
			string entry = marker.Begins ? "b" : "e";
			this.AddPlaceDaily(atTimeDate, entry, marker.Begins);
		}
		this.storyList.Sort();
	}
		private void CheckPtech()
	{
	}
		/// <summary>
		/// Removes whole blocks of a "b" marker, exactly one activity and an "e" marker, when that
		/// activity's C5 length is under 120.
		/// </summary>
		private void CheckDriveProcessing()
	{
		DriverHoursParser.DriveMatch item = new DriverHoursParser.DriveMatch();
		ArrayList arrayList = new ArrayList();
		foreach (StoryBase storyBase in this.storyList)
		{
			if (storyBase.RecType == StoryRecordTypes.Activity)
			{
				// The first activity after a "b" is taken as the drive; a second activity resets
				// the match, so blocks with two or more activities never match here.
				if (item.State == 1)
				{
					item.State = 2;
					item.Drive = storyBase;
					item.DriveLength = DriverHoursParser.ParseLength(storyBase.C5);
				}
				else
				{
					item.State = 0;
				}
			}
			else if (storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				switch (item.State)
				{
				case 0:
					// Only Activity and PlaceDaily records drive the state; other record types
					// leave it unchanged.
					if (!(storyBase.C0 == "b"))
					{
						continue;
					}
					item.BeginMarker = storyBase;
					item.State = 1;
					continue;
				case 1:
					if (storyBase.C0 == "b")
					{
						item.BeginMarker = storyBase;
						item.State = 1;
						continue;
					}
					item.State = 0;
					continue;
				case 2:
					break;
				default:
					continue;
				}
				if (storyBase.C0 == "e")
				{
					item.EndMarker = storyBase;
					// A length of 45, or an empty C5 read as 0, removes the block; 120 or more
					// keeps it.
					if (item.DriveLength < 120)
					{
						arrayList.Add(item);
					}
					item = new DriverHoursParser.DriveMatch();
				}
				else if (storyBase.C0 == "b")
				{
					item.BeginMarker = storyBase;
					item.State = 1;
				}
				else
				{
					item.State = 0;
				}
			}
		}
		// Removal happens only after enumeration has finished, so the list is not changed during
		// the loop.
		foreach (object obj in arrayList)
		{
			DriverHoursParser.DriveMatch match = (DriverHoursParser.DriveMatch)obj;
			if (match.EndMarker != null)
			{
				this.storyList.Remove(match.EndMarker);
			}
			if (match.BeginMarker != null)
			{
				this.storyList.Remove(match.BeginMarker);
			}
			if (match.Drive != null)
			{
				this.storyList.Remove(match.Drive);
			}
		}
	}
		/// <summary>
		/// For a "b" marker, two activities and an "e" marker, with both lengths under 120, drops
		/// both markers and sets both activities on duty.
		/// </summary>
		private void CheckDriveBreak()
	{
		DriverHoursParser.DriveBreakMatch item = new DriverHoursParser.DriveBreakMatch();
		ArrayList arrayList = new ArrayList();
		foreach (StoryBase storyBase in this.storyList)
		{
			if (storyBase.RecType == StoryRecordTypes.Activity)
			{
				if (item.State == 1)
				{
					item.State = 2;
					item.FirstActivity = storyBase;
					item.FirstLength = DriverHoursParser.ParseLength(storyBase.C5);
				}
				else if (item.State == 2)
				{
					item.State = 3;
					item.SecondActivity = storyBase;
					item.SecondLength = DriverHoursParser.ParseLength(storyBase.C5);
				}
				else
				{
					// A third activity in the block resets the match.
					item.State = 0;
				}
			}
			else if (storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				switch (item.State)
				{
				case 0:
					if (!(storyBase.C0 == "b"))
					{
						continue;
					}
					item.BeginMarker = storyBase;
					item.State = 1;
					continue;
				case 1:
				case 2:
					if (storyBase.C0 == "b")
					{
						item.BeginMarker = storyBase;
						item.State = 1;
						continue;
					}
					item.State = 0;
					continue;
				case 3:
					break;
				default:
					continue;
				}
				if (storyBase.C0 == "e")
				{
					item.EndMarker = storyBase;
					// Both must be short: lengths 100 and 119 match; 100 and 120 do not.
					if (item.FirstLength < 120 && item.SecondLength < 120)
					{
						arrayList.Add(item);
					}
					item = new DriverHoursParser.DriveBreakMatch();
				}
				else if (storyBase.C0 == "b")
				{
					item.BeginMarker = storyBase;
					item.State = 1;
				}
				else
				{
					item.State = 0;
				}
			}
		}
		foreach (object obj in arrayList)
		{
			DriverHoursParser.DriveBreakMatch match = (DriverHoursParser.DriveBreakMatch)obj;
			// Only the markers are removed; the two activities stay in the list.
			this.storyList.Remove(match.EndMarker);
			this.storyList.Remove(match.BeginMarker);
			match.FirstActivity.OnDuty = 1;
			match.SecondActivity.OnDuty = 1;
		}
	}
		/// <summary>
		/// Finds "b", then "m1"/"m2", then "n1"/"n2" at the same hour and minute, then "e", as four
		/// directly consecutive records; it removes both markers and exchanges the times of the m
		/// and n places. No Sort follows the swap here.
		/// </summary>
		private void CheckNiteOuts()
	{
		DriverHoursParser.NightOutMatch item = new DriverHoursParser.NightOutMatch();
		ArrayList arrayList = new ArrayList();
		int index = 0;
		int lastIndex = 0;
		int markerTime = 0;
		foreach (StoryBase storyBase in this.storyList)
		{
			// index counts every record, not just PlaceDaily, so any record in between breaks the
			// adjacency test.
			index++;
			if (storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				string c = storyBase.C0;
				DateTime atTimeDate = storyBase.AtTimeDate;
				// Seconds are dropped so that the m and n places are compared by hour and minute
				// only.
				atTimeDate = atTimeDate.AddSeconds(-atTimeDate.Second);
				switch (item.State)
				{
				case 0:
					if (!(c == "b"))
					{
						continue;
					}
					item.State = 1;
					item.BeginMarker = storyBase;
					lastIndex = index;
					continue;
				case 1:
					if ((c == "m2" || c == "m1") && lastIndex + 1 == index)
					{
						item.State = 2;
						lastIndex = index;
						item.FirstPlace = storyBase;
						// 23:45 gives 2345; the date is not part of the comparison, so same clock
						// minutes on different days also match.
						markerTime = atTimeDate.Minute + atTimeDate.Hour * 100;
						continue;
					}
					if (c == "b")
					{
						item.State = 1;
						item.BeginMarker = storyBase;
						lastIndex = index;
						continue;
					}
					item.State = 0;
					continue;
				case 2:
					if ((c == "n2" || c == "n1") && lastIndex + 1 == index && markerTime == atTimeDate.Minute + atTimeDate.Hour * 100)
					{
						item.State = 3;
						item.SecondPlace = storyBase;
						lastIndex = index;
						continue;
					}
					if (c == "b")
					{
						item.State = 1;
						item.BeginMarker = storyBase;
						lastIndex = index;
						continue;
					}
					item.State = 0;
					continue;
				case 3:
					break;
				default:
					continue;
				}
				// The "e" must directly follow the n place; otherwise a "b" restarts the match and
				// anything else resets it.
				if (c == "e" && lastIndex + 1 == index)
				{
					item.EndMarker = storyBase;
					arrayList.Add(item);
					item = new DriverHoursParser.NightOutMatch();
					item.State = 0;
				}
				else if (c == "b")
				{
					item.State = 1;
					item.BeginMarker = storyBase;
					lastIndex = index;
				}
				else
				{
					item.State = 0;
				}
			}
		}
		foreach (object obj in arrayList)
		{
			DriverHoursParser.NightOutMatch match = (DriverHoursParser.NightOutMatch)obj;
			if (DriverHoursParser.bTest)
			{
				Console.WriteLine("d=" + match.ToString());
			}
			// ParseLength-style checks are not needed here: matched records are always set,
			// because a match is stored only after all four were assigned.
			this.storyList.Remove(match.EndMarker);
			this.storyList.Remove(match.BeginMarker);
			DateTime firstTime = match.FirstPlace.AtTimeDate;
			DateTime secondTime = match.SecondPlace.AtTimeDate;
			match.FirstPlace.AtTimeDate = secondTime;
			match.SecondPlace.AtTimeDate = firstTime;
		}
	}
		/// <summary>
		/// Inserts begin/end markers where the activity flags imply a duty change that no marker
		/// records, and sets off duty every record found outside duty.
		/// </summary>
		private void CheckBmyCorroboration()
	{
		List<DutyMarker> markers = new List<DutyMarker>();
		List<StoryBase> offDuty = new List<StoryBase>();
		this.CollectDutyChanges(ref markers, ref offDuty);
		this.AddDutyMarkers(markers);
		this.SetOffDuty(offDuty);
		this.storyList.Sort();
	}
		/// <summary>
		/// Walks the list tracking whether the driver is on duty, collecting the missing markers
		/// and the records that fall off duty.
		/// </summary>
		private void CollectDutyChanges(ref List<DutyMarker> markers, ref List<StoryBase> offDuty)
	{
		bool onDuty = false;
		// The starting state comes from the first record: a PlaceDaily whose C0 starts with "n"
		// starts off duty; otherwise that record's OnDuty decides.
		StoryBase first = this.storyList.GetFirst();
		if (first != null)
		{
			if (first.RecType == StoryRecordTypes.PlaceDaily && first.C0.StartsWith("n"))
			{
				onDuty = false;
			}
			else
			{
				onDuty = (first.OnDuty != 0);
			}
		}
		char firstChar;
		uint c4;
		foreach (StoryBase storyBase in this.storyList)
		{
			DateTime atTimeDate = storyBase.AtTimeDate;
			// Every record, not just PlaceDaily, needs a non-empty C0, or indexing throws.
			firstChar = storyBase.C0.ToLower()[0];
			if (storyBase.RecType == StoryRecordTypes.PlaceDaily)
			{
				switch (storyBase.C0.ToLower()[0])
				{
				case 'b':
					if (onDuty)
					{
						// A second "b" while already on duty gets an end marker at :09 of the same
						// minute, for example 08:30:14 gives 08:30:09; an "e" while off duty gets
						// a begin marker at :14.
						DutyMarker item = new DutyMarker(false, atTimeDate.AddSeconds(9 - atTimeDate.Second));
						markers.Add(item);
					}
					onDuty = true;
					continue;
				case 'e':
					if (!onDuty)
					{
						DutyMarker item2 = new DutyMarker(true, atTimeDate.AddSeconds(14 - atTimeDate.Second));
						markers.Add(item2);
					}
					onDuty = false;
					continue;
				default:
					continue;
				}
			}
			// (c4 & 9) == 8 means bit 8 set and bit 1 clear: 8 or 12 pass, 9 or 0 do not.
			c4 = (uint)storyBase.C4;
			if (onDuty)
			{
				if ((c4 & 9u) == 8u)
				{
					onDuty = false;
					DutyMarker item3 = new DutyMarker(false, atTimeDate.AddSeconds(-1.0));
					markers.Add(item3);
				}
			}
			else
			{
				// Only activities whose code starts with d, w or a can put the driver back on
				// duty.
				if (firstChar == 'd' || firstChar == 'w' || firstChar == 'a')
				{
					if ((c4 & 9u) != 8u)
					{
						onDuty = true;
						DutyMarker item4 = new DutyMarker(true, atTimeDate.AddSeconds(-1.0));
						markers.Add(item4);
					}
				}
			}
			// Records outside duty are set off duty immediately as well as being returned in
			// offDuty; PlaceDaily records never reach this step.
			if (!onDuty)
			{
				offDuty.Add(storyBase);
				storyBase.OnDuty = 0;
			}
		}
	}
		/// <summary>
		/// Returns false when the tmCompany AutoCorrectNightOut setting is off, leaving
		/// nightOutLength unchanged.
		/// </summary>
		private bool IsNightOutCorrectionEnabled()
	{
		if (!tmCompany.AutoCorrectNightOut)
		{
			return false;
		}
		this.nightOutLength = tmCompany.AutoCorrectActLength;
		return true;
	}
		private void SetOffDuty(List<StoryBase> stories)
	{
		if (stories.Count == 0)
		{
			return;
		}
		foreach (StoryBase storyBase in stories)
		{
			storyBase.OnDuty = 0;
		}
	}
		private string FormatDate(DateTime date)
	{
		return "[" + date.ToString("dd/MM/yyyy HH:mm:ss") + "[";
	}
		/// <summary>
		/// Adds the record without sorting; callers sort afterwards.
		/// </summary>
		private void AddPlaceDaily(DateTime atTimeDate, string entry, bool onDuty)
	{
		PlaceDaily placeDaily = new PlaceDaily();
		placeDaily.AtTimeDate = atTimeDate;
		placeDaily.C0 = entry;
		placeDaily.OnDuty = (short)(onDuty ? 1 : 0);
		this.storyList.Add(placeDaily);
	}
		/// <summary>
		/// An empty string gives 0; any other text goes to int.Parse, which throws on non-numeric
		/// text.
		/// </summary>
		private static int ParseLength(string length)
	{
		if (length != string.Empty)
		{
			return int.Parse(length);
		}
		return 0;
	}
		/// <summary>
		/// State 0 waits for "b", 1 has the begin marker, 2 has the m place, 3 has the n place and
		/// waits for "e".
		/// </summary>
		private sealed class NightOutMatch
		{
			public int State;
			public StoryBase BeginMarker;
			public StoryBase FirstPlace;
			public StoryBase SecondPlace;
			public StoryBase EndMarker;
		public override string ToString()
		{
			return "o = " + this.State.ToString();
		}
		}
		/// <summary>
		/// State 0 waits for "b", 1 has the begin marker, 2 has the single activity and waits for
		/// "e".
		/// </summary>
		private sealed class DriveMatch
		{
			public int State;
			public StoryBase BeginMarker;
			public StoryBase Drive;
			public StoryBase EndMarker;
			public int DriveLength;
		}
		/// <summary>
		/// State 0 waits for "b", 1 has the begin marker, 2 and 3 have one and two activities;
		/// state 3 waits for "e".
		/// </summary>
		private sealed class DriveBreakMatch
		{
			public int State;
			public int FirstLength;
			public int SecondLength;
			public StoryBase BeginMarker;
			public StoryBase FirstActivity;
			public StoryBase SecondActivity;
			public StoryBase EndMarker;
		}
		/// <summary>The states of the marker-swap scan.</summary>
		private enum MarkerSwapState
		{
			Idle,
			AfterActivity,
			AfterFirstMarker,
			AfterSecondMarker
		}
		/// <summary>
		/// A duty marker: Begins true begins duty, false ends it, at time At.
		/// </summary>
		private sealed class DutyMarker
		{
			public bool Begins;
			public DateTime At;
			public DutyMarker(bool begins, DateTime at)
			{
				this.Begins = begins;
				this.At = at;
			}
		}
		/// <summary>
		/// Holds references to the two marker records whose times are exchanged; being a struct, it
		/// is copied when stored in the ArrayList.
		/// </summary>
		private struct SwapPair
		{
			public StoryBase First;
			public StoryBase Second;
		}
	}
}
