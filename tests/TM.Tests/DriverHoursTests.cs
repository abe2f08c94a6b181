using System;
using System.Collections.Generic;
using System.Linq;
using telvavel.dh.dh;
using telvavel.dh.dh_07;
using Xunit;

namespace TM.Tests
{
	public class DriverHoursTests
	{
		static readonly DateTime Monday = new DateTime(2024, 1, 8);

		// A day: 6h rest, then drive and 45 min breaks in turn, then rest to the next midnight.
		static (EDrive, int)[] Day(params int[] drives)
		{
			var day = new List<(EDrive, int)> { (EDrive.no, 360) };
			foreach (int d in drives)
				day.AddRange(new[] { (EDrive.working, d), (EDrive.no, 45) });
			day[day.Count - 1] = (EDrive.no, 1440 - day.Sum(a => a.Item2) + 45);
			return day.ToArray();
		}

		// Feeds activities the way 023's DriverHoursCalculator does and collects the alarms.
		static List<Message> Feed(DriverHours hours, DateTime t, IEnumerable<(EDrive, int)> acts, int recId = 1, bool end = true)
		{
			var alarms = new List<Message>();
			foreach (var (drive, minutes) in acts)
			{
				hours.dtCurrentTime = t;
				hours.activity(drive, minutes, ECrew.single, recId++, ERuleType.eec, false, "", 0);
				alarms.AddRange(hours.getAlarms().Cast<Message>());
				t = t.AddMinutes(minutes);
			}
			if (end)
			{
				hours.endRun();
				alarms.AddRange(hours.getAlarms().Cast<Message>());
			}
			return alarms;
		}

		[Fact]
		public void DrivingOverTheDailyLimitRaisesThatInfringementAndALawfulDayNone()
		{
			var lawful = Day(270, 270);
			Assert.Empty(Feed(new DriverHours(Monday), Monday, lawful.Concat(lawful)));

			var alarms = Feed(new DriverHours(Monday), Monday, lawful.Concat(Day(270, 270, 120)));
			Assert.Equal(EAlarm.VDRnowIFT_setCond_DRIVE_exceeded, Assert.Single(alarms).message);
		}

		// 7h rests are no daily rest, so the day runs on and its drive breach is raised again a day later.
		[Fact]
		public void DriveBreachWithNoDailyRestIsRaisedAgainTheNextDay()
		{
			var day = new[] { (EDrive.working, 180), (EDrive.no, 45), (EDrive.working, 180), (EDrive.no, 45), (EDrive.other, 570), (EDrive.no, 420) };
			var alarms = Feed(new DriverHours(Monday), Monday, new[] { (EDrive.no, 720) }.Concat(day).Concat(day).Concat(day));
			Assert.Equal(2, alarms.Count(m => m.message == EAlarm.VDRnowIFT_setCond_DRIVE_exceeded));
		}

		[Fact]
		public void StateSavedAsXmlAndReadBackGivesTheSameResult()
		{
			var days = Day(270, 270).Concat(Day(270, 270, 120)).ToArray();
			var whole = Feed(new DriverHours(Monday), Monday, days);
			Assert.NotEmpty(whole);

			// Saved on day 2 after 9h of driving (06:00 to 15:45): the day's drive comes back from the XML.
			var first = new DriverHours(Monday);
			Feed(first, Monday, days.Take(9), 1, false);
			var restored = new DriverHours(first.Xml2String(), EXmlType.text);
			Assert.Equal(whole.Select(m => m.ToString()),
				Feed(restored, Monday.AddDays(1).AddMinutes(945), days.Skip(9), 10).Select(m => m.ToString()));

			// Saved with a period's drive breach held until its rest (after 9), after a late weekly rest was
			// raised (after 60, Sunday 15:45) and at a week's change with its weekly rest check pending (after 93, Monday 00:00).
			var period = Day(270, 270).Concat(new[] { (EDrive.no, 480), (EDrive.working, 300), (EDrive.no, 20), (EDrive.working, 200), (EDrive.no, 440) }).ToArray();
			var late = Enumerable.Repeat(Day(270, 270), 5).SelectMany(d => d).Append((EDrive.no, 2880)).Concat(Enumerable.Repeat(Day(270, 270), 8).SelectMany(d => d)).ToArray();
			var reduced = Enumerable.Repeat(Enumerable.Repeat(Day(270, 270), 6).SelectMany(d => d).Append((EDrive.no, 1440)), 4).SelectMany(w => w).ToArray();
			foreach (var (acts, k) in new[] { (period, 9), (late, 60), (reduced, 93) })
			{
				var before = new DriverHours(Monday);
				var alarms = Feed(before, Monday, acts.Take(k), 1, false);
				alarms.AddRange(Feed(new DriverHours(before.Xml2String(), EXmlType.text), Monday.AddMinutes(acts.Take(k).Sum(a => a.Item2)), acts.Skip(k), k + 1));
				Assert.Equal(Feed(new DriverHours(Monday), Monday, acts).Select(m => m.ToString()), alarms.Select(m => m.ToString()));
			}
		}
	}
}
