/*
 * Turns a scanned analogue tachograph chart into a timed list of events on an AnalogueImage.
 * Analyse decodes a bitmap, runs the disc analyser, rotates or trims its periods, and replaces all
 * existing events with new ones. It then shifts events after midnight onto later days, adds
 * zero-length start and finish duty markers, and strips short rest and process-symbol events.
 * Event reparsing is suspended for the whole batch and resumed in finally. AlterTimes later shifts
 * every event by a number of minutes and keeps the duty times in step.
 */
using System;
using System.Collections;
using VelvoVex;
using TM.Server;
using TM.Tacho.Analogue.DiskImageProcessing;
using TM.Objects.Tacho;
using VelvoVex.Controls;
using TM.Settings;
using VelvoVex.SQL;

namespace TM.Tacho.Analogue
{
	internal class AnalyseTachoChart
	{
		#region Local Vars

		/// <summary>
		/// Seconds in one day; used to turn a negative, midnight-spanning period length into a
		/// positive one.
		/// </summary>
		private const Int32 daySeconds = 86400;
        /// <summary>
        /// Infringement code passed to SetInfringement when mode misuse is detected.
        /// </summary>
        private const Int32 modeMisuseInfringement = 89;
        
		private SqlConnection sqlCon;
        private AnalyserSettings AnalyserConfig;

		#endregion
        
		#region Constructors

        internal AnalyseTachoChart(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
            this.loadAnalserSettings();
        }

        private void loadAnalserSettings()
        {
            // Writes static analyser properties, so every later analysis in the process uses these
            // values. ShortestValidPeriod is in minutes, for example 5 becomes 300 seconds.
            this.AnalyserConfig = AnalyserSettings.Load(this.sqlCon);

						TachoDiskAnalysis.shortestValidPeriod = AnalyserConfig.ShortestValidPeriod * 60; // seconds

            TachoDiskAnalyzerProperties.DefaultMinimumTraceLength = AnalyserConfig.MinimumTraceLength;
        }
		#endregion

		#region Public Methods

		internal bool Analyse(AnalogueImage ai)
		{
			try
			{
				System.Drawing.Bitmap bm;

				// The resized front image is borrowed from the AnalogueImage, so only the bitmap
				// decoded here is disposed at the end.
				if (AnalyserConfig.AnalyseResizedImage)
				{
					bm = (System.Drawing.Bitmap)ai.ChartImageFront;
				}
				else
				{
					System.IO.MemoryStream ms = new System.IO.MemoryStream(ai.FileData);
					// GDI+ reads the bitmap from its stream while it is used, so the stream is
					// not closed here; a copy would lose the scan's resolution the analysis needs.
					bm = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(ms);
				}

				TachoDiskImage tdi = new TachoDiskImage(bm);
				TachoDiskAnalysis tda = tdi.analyze();
				tda.fixForPresentation();
				Console.WriteLine("Analysis quality: " + tda.qualityIndex.ToString());

				// Reparsing stays suspended during the delete, insert and retime steps below;
				// finally resumes it if an exception skips the normal resume.
				ai.Events.SuspendReparseEvents();

				DeleteAllEvents(ai);

				foreach(TachoDiskAnalysisPeriod tdap in tda.analysisPeriods)
				{
					// A negative length means the period crosses midnight, so its finish is pushed
					// one day later.
					if(tdap.Length < 0)
						tdap.finish += daySeconds;
				}

				ArrayList tdapl = cleanAnalysisResults(tda.analysisPeriods);

				foreach (TachoDiskAnalysisPeriod tdap in tdapl)
				{
					int start = tdap.Start;
					int length = tdap.Length;
					if(length < 0)
					{
						// The two additions net to length + daySeconds. For example, -3600 becomes
						// 82800.
						length += start;
						length += daySeconds - start;
					}

					AnalogueEvent ae = new AnalogueEvent(
						ai.Events, tdap.mode.ToString(), start, length, tdap.message, true, AnalyserConfig.EventState);
					ai.Events.InsertNewEvent(ae);
				}

				TrimRestEvents(ai);

				// Events come in chart order. Each time an event's time goes backwards, a day
				// boundary was crossed. For example, 22:00, 23:30 and 01:00 leave the third event
				// one day later.
				int overnightCount = 0;
				DateTime lastEvent = new DateTime(1900, 1, 1);
				foreach (AnalogueEvent ae in ai.Events.EventList)
				{
					if (ae.EventTime < lastEvent) overnightCount++;
					lastEvent = ae.EventTime;
					ae.EventTime = ae.EventTime.AddDays(overnightCount);
					ae.FromChart = true;
				}

				ai.OverNight = (overnightCount > 0);

				// Runs after the overnight shift, so the duty markers use the day-adjusted times.
				AddDutyPeriod(ai);

				removePOASymbolEvents(ai);
				stripOutMinuteRestInDrive(ai);
				stripOutMinutePOA(ai);
				
				ai.Events.StripOutSimilarEvents();
				ai.Events.ResumeReparseEvents();

				if (ai.Events.ModeMisuseDetected && tmCompany.SetChartModeMisuesInfringe)
				{
					ai.InfringeList.SetInfringement(modeMisuseInfringement, true);
				}

				ai.CentrePointX = tdi.frontCentre.X;
				ai.CentrePointY = tdi.frontCentre.Y;

				ai.DiskAngle = (decimal)TrigUtil.toDegrees(tdi.timingAngle);

				ai.AnalysisMethod = AnalysisMethods.Automatic;
				// Only a chart that produced events is stamped with an analysis time and user.
				if(ai.Events.Count > 0)
				{

                    ai.Analysed = DateTime.Now;
					ai.AnalysedBy = ClientSettings.UserName;
				}
				else
				{
					ai.Analysed = null;
					ai.AnalysedBy = string.Empty;
				}

				if (!AnalyserConfig.AnalyseResizedImage)
				{
					bm.Dispose();
				}

				return true;
			}
			catch(Exception e)
			{
				tmMessage.LogError(e, "AnalyseTachoChart.Analyse");
 
				VelvoVex.Controls.MessageBox.rrErrorBox.Show(Language.GetText("tacho.analogue.analyse.tachochrt.err", "A problem was encountered analysing the chart."),
					Language.GetText("tacho.analogue.analyse.tachochrt.err.title", "Tachograph Analyser"),
					e, tmSettings.ClientID);
				
				return false;
			}
			finally
			{
				if (ai.Events.ReparseActive == false)
				{
					ai.Events.ResumeReparseEvents();
				}
			}
		}

		/// <summary>
		/// Drops rest events from the start and the end of the list. They are collected first and
		/// deleted afterwards, so the list is not changed while it is being enumerated.
		/// </summary>
		private void TrimRestEvents(AnalogueImage ai)
		{
			// Remove rest at start
			ArrayList restEventPointers = new ArrayList();
			foreach (AnalogueEvent ae in ai.Events.EventList)
			{
				if (ae.Mode != AnalogueEventModes.RestBreak)
				{
					break;
				}
				
				restEventPointers.Add(ae);
			}

			foreach (AnalogueEvent ae in restEventPointers)
			{
				ae.Delete(true);
			}

			// Remove rest at end
			int index = ai.Events.Count - 1;
			AnalogueEvent thisEvent;
			restEventPointers = new ArrayList();
			// The backward scan stops at index 1, so the first event is never added here.
			for (; index > 0; index--)
			{
				thisEvent = ai.Events[index];
				if (thisEvent.Mode != AnalogueEventModes.RestBreak)
				{
					break;
				}

				restEventPointers.Add(thisEvent);
			}

			foreach (AnalogueEvent ae in restEventPointers)
			{
				ae.Delete(true);
			}
		}

		/// <summary>
		/// Inserts a zero-length start-duty event at the first event's time and a finish-duty event
		/// at the last event's end time, and records both times on the image.
		/// </summary>
		private void AddDutyPeriod(AnalogueImage ai)
		{
			AnalogueEvent ae = null;
			AnalogueEvent aeDutyEnd = null;
			AnalogueEvent dutyEvent = null;

			if (ai.Events.Count > 0)
			{
				ae = ai.Events.GetFirst();
				aeDutyEnd = ai.Events.GetLast();

				dutyEvent = new AnalogueEvent(
					ai.Events, AnalogueEventModes.EndStartDuty, ae.EventTime, new TimeSpan(0), "", true, AnalyserConfig.EventState);
				ai.Events.InsertNewEvent(dutyEvent);
				ai.SetStartDutyTime(dutyEvent.EventTime);

				dutyEvent = new AnalogueEvent(
					ai.Events, AnalogueEventModes.EndFinishDuty, aeDutyEnd.EventEndTime, new TimeSpan(0), "", true, AnalyserConfig.EventState);
				ai.Events.InsertNewEvent(dutyEvent);
				ai.SetEndDutyTime(dutyEvent.EventTime);
			}
		}

		private void DeleteAllEvents(AnalogueImage ai)
		{
			// Always deletes index 0, so the loop ends only if Delete(true) removes the event from
			// the list.
			while (ai.Events.Count > 0)
			{
				ai.Events[0].Delete(true);
			}
		}

		public void AlterTimes(AnalogueImage ai, int minutes)
		{
			AlterTimes(ai, minutes, false);
		}

		private void AlterTimes(AnalogueImage ai, int minutes, bool ignoreChecks)
		{
			bool fromChart = false;

			// If the shift would move the first event before midnight, everything is first moved
			// forward one day. For example, 00:30 with -60 gives -30, so all events gain 1440
			// minutes before the -60 is applied.
			if((int)ai.Events.GetFirst().EventTime.TimeOfDay.TotalMinutes + minutes < 0)
			{
				this.AlterTimes(ai, 1440, true);
			}

			ai.Events.SuspendReparseEvents();
			foreach(AnalogueEvent ae in ai.Events.EventList)
			{
				// The FromChart flag is saved and restored around the time change, so the flag
				// keeps its value.
				fromChart = ae.FromChart;
				ae.EventTime = ae.EventTime.AddMinutes(minutes);
				ae.FromChart = fromChart;

				if(ae.Mode == AnalogueEventModes.EndStartDuty)
				{
					ai.SetStartDutyTime(ae.EventTime);
				}
				if(ae.Mode == AnalogueEventModes.EndFinishDuty)
				{
					ai.SetEndDutyTime(ae.EventTime);
				}
			}

			ai.Events.ResumeReparseEvents();

		}

		private void stripOutMinuteRestInDrive(AnalogueImage ai)
		{
			if(!AnalyserConfig.RemoveShortRest)
			{
				return;
			}

			TimeSpan length = new TimeSpan(0,1,0);
			ArrayList shortEvents = new ArrayList();

			foreach(AnalogueEvent ae in ai.Events.EventList)
			{
				// Only rests of exactly one minute match; longer or shorter rests are kept.
				if(ae.Mode == AnalogueEventModes.RestBreak && ae.Length == length)
				{
					shortEvents.Add(ae);
				}
			}

			foreach(AnalogueEvent ae in shortEvents)
			{
				ae.Delete();
			}
		}

		private void stripOutMinutePOA(AnalogueImage ai)
		{
			if(!AnalyserConfig.RemoveShortPOA)
			{
				return;
			}

			TimeSpan length = new TimeSpan(0,1,0);
			ArrayList shortEvents = new ArrayList();

			foreach(AnalogueEvent ae in ai.Events.EventList)
			{
				// Only process-symbol events of exactly one minute are removed.
				if(ae.Mode == AnalogueEventModes.ProcessSymbol && ae.Length == length)
				{
					shortEvents.Add(ae);
				}
			}

			foreach(AnalogueEvent ae in shortEvents)
			{
				ae.Delete();
			}
		}

		#endregion

		/// <summary>
		/// When auto-correct is on, finds the first non-driving period longer than 8 hours (28800
		/// s) in either direction. It drops that period and starts the list just after it, wrapping
		/// the earlier periods to the end.
		/// </summary>
		private ArrayList cleanAnalysisResults(ArrayList origPeriods)
		{
			ArrayList newPeriods = null;
			int index = 0;
			int addLength = 0;
			int removeIndex = -1;

			if(!AnalyserConfig.AutoCorrect24Chart)
			{
				return origPeriods;
			}

			logPeriods(origPeriods);

			foreach(TachoDiskAnalysisPeriod tdap in origPeriods)
			{
				if(tdap.EventMode != TachoDiskAnalysis.Mode.Driving)
				{
					if(tdap.Length > 28800 || tdap.Length < -28800)
					{
						removeIndex = index;
						break;
					}
				}

				index++;
			}

			// Rotation case. For example, [A,B,C,D,E] with C too long gives [D,E,A,B].
			if(removeIndex > 0)
			{
				newPeriods = new ArrayList();
				index = removeIndex+1;
				if(index < origPeriods.Count)
				{
					addLength = origPeriods.Count - index;
					newPeriods.AddRange(
						origPeriods.GetRange(index, addLength));
				}

				index = 0;
				addLength = removeIndex;
				
				newPeriods.AddRange(
					origPeriods.GetRange(index, addLength));
			}
			else if(removeIndex == 0)
			{
				index = 1;
				addLength = origPeriods.Count - index;
				newPeriods = 
					origPeriods.GetRange(index, addLength);
			}
			else
			{
				newPeriods = origPeriods;
			}

			return newPeriods;
		}

		private void logPeriods(ArrayList periods)
		{
		}

		/// <summary>
		/// From each end of the list, sums event minutes until more than 15 minutes have been seen.
		/// If a rest longer than 60 minutes is reached first, the events from that end up to and
		/// including that rest are deleted.
		/// </summary>
		private void removePOASymbolEvents(AnalogueImage ai)
		{
			int maxPOATime = 60;
			int maxLength = 15;
			int index = 0;
			int maxIndex = 0;
			int currentLength = 0;
			AnalogueEvent ae = null;

			bool setIndex = false;

			if(!AnalyserConfig.AutoRemovePOASymbol)
			{
				return;
			}

			while(index < ai.Events.Count)
			{
				ae = ai.Events[index];
				index++;

				if(ae.Mode == AnalogueEventModes.RestBreak)
				{
					if(ae.Length.TotalMinutes > maxPOATime)
					{
						setIndex = true;
						break;
					}
				}

				currentLength += (int)ae.Length.TotalMinutes;

				if(currentLength > maxLength)
				{
					break;
				}
			}

			if(setIndex)
			{
				// The index was advanced past the long rest, so positions 0 to maxIndex-1 include
				// that rest.
				maxIndex = index;
				index = 0;
				while(index < maxIndex)
				{
					ai.Events[index].Delete();
					index++;
				}
			}

			index = ai.Events.Count - 1;
			currentLength = 0;
			maxIndex = 0;
			setIndex = false;

			while(index >= 0)
			{
				ae = ai.Events[index];
				index--;

				if(ae.Mode == AnalogueEventModes.RestBreak)
				{
					if(ae.Length.TotalMinutes > maxPOATime)
					{
						setIndex = true;
						break;
					}
				}

				currentLength += (int)ae.Length.TotalMinutes;

				if(currentLength > maxLength)
				{
					break;
				}
			}

			if(setIndex)
			{
				// The index was moved one below the long rest, so positions above maxIndex include
				// that rest.
				maxIndex = index;
				index = ai.Events.Count - 1;
				while(index > maxIndex)
				{
					ai.Events[index].Delete();
					index--;
				}
			}
		}
	}
}
