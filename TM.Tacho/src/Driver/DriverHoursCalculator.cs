/*
 * Builds a driver-hours assessment from a tachograph driver card. Construction turns the card's
 * daily activity records into a time-sorted story list, adds midnight dividers, works out each
 * activity's length in minutes, passes the list through DriverHoursParser, then feeds every
 * activity in order to a DriverHours object. Alarms that object raises are merged into a
 * time-keyed list. The card, the connection, the activities list and the reparse date found on the
 * card are the state these steps share, and the metric properties read from the DriverHours object
 * built at the end.
 */
namespace TM.Tacho.Driver
{
	using System;
	using VelvoVex.SQL;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
	using telvavel.dh.dh;
	using telvavel.dh.dh_07;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using TM.Settings;
	using TM.Objects;
	using TM.Tacho.Story;
	using VelvoVex.Data;
	using Activity = TM.Tacho.Story.Activity;
	using CardActivityDailyRecord = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardActivityDailyRecord;

	/// <summary>
	/// Description of TM_Tacho_DriverHoursCalculator.
	/// </summary>
	public class DriverHoursCalculator
	{
		/// <summary>
		/// The connection to the databaseess
		/// </summary>
		SqlConnection 		dbCon;
		/// <summary>
		/// The record of the driver card
		/// </summary>
		DriverCard			card;
		/// <summary>
		/// The driverhours object
		/// </summary>
		DriverHours			hours;
		/// <summary>
		/// The whole calculation runs inside the constructor, so alarms, activities and metrics can
		/// be read as soon as it returns.
		/// </summary>
		public DriverHoursCalculator(SqlConnection sqlCon, DriverCard dcard)
		{
			dbCon = sqlCon;
			card 	= dcard;
			Calculate();
		}
		
		/// <summary>
		/// Only the card's G1Card part is used, and the cast fails at runtime if that object is not
		/// a DriverCard.
		/// </summary>
		public DriverHoursCalculator(SqlConnection sqlCon, CombinedCard gen2Card)
		{
			dbCon = sqlCon;
			card 	= (DriverCard)gen2Card.G1Card;
			Calculate();
		}


		
		/// <summary>
		/// List of alarms raised by the driver hours calculator
		/// </summary>
		SortedList			alarmList = new SortedList();
		/// <summary>
		/// Keyed by alarm time, so enumeration is in time order; addToAlarms keeps every key
		/// unique.
		/// </summary>
		public SortedList	AlarmList
		{
			get { return alarmList; }
		}
		
		ArrayList evntList = new ArrayList();
		ArrayList faltList = new ArrayList();
		ArrayList specList = new ArrayList();
		
		/// <summary>
		/// Holds the card activities plus day dividers, and is then replaced by the parser's result
		/// inside Calculate.
		/// </summary>
		StoryList activities = new StoryList();
		public StoryList ActivityList
		{
			get { return activities; }
		}
		public bool GotActivities
		{
			get
			{
				return activities.Count > 0;
			}
		}
		
		
		/// <summary>
		/// Earliest valid daily-record date on the card, or DateTime.MinValue if none was found; it
		/// seeds DriverHours and the first current time.
		/// </summary>
		DateTime		reparse = DateTime.MinValue;
		public DateTime Reparse
		{
			get { return reparse; }
		}
		
		
		
		//***************************
		// Metric Property Accessors
		//***************************
		
		public DateTime	LastActivity
		{
			// Reads the last entry of the sorted list, which can be any story record and not only
			// an Activity.
			get
			{
				if(activities.Count > 0)
					return activities[activities.Count - 1].AtTimeDate;
				else
					return DateTime.MinValue;
			}
		}
		
		public string	LastActivityDesc
		{
			get
			{
				if(activities.Count > 0)
					return activities[activities.Count -1].C0;
				else
					return string.Empty;
			}
		}
		
		/// <summary>
		/// These metrics forward to the DriverHours object that Calculate creates at its end.
		/// </summary>
		public int		DailyDriveDaysAvailable
		{
			get { return hours.Metric_DailyDriveDaysAvailable; }
		}
		public int		DriveAvailableFortnight
		{
			get { return hours.Metric_DriveAvailableFortnight; }
		}
		public int		DriveAvailableToday
		{
			get { return hours.Metric_DriveAvailableToday; }
		}
		public int 		DriveAvailableTomorrow
		{
			get { return hours.Metric_DriveAvailableTomorrow; }
		}
		public int 		LongDaysWorkedThisWeek
		{
			get { return hours.Metric_LongDaysWorkedThisWeek; }
		}
		public int 		ShortDayRestTakenThisWeek
		{
			get { return hours.Metric_ShortDayRestTakenThisWeek; }
		}
		public int 		WeekRestRequiredThisWeek
		{
			get { return hours.Metric_WeekRestRequiredThisWeek; }
		}
		//***************************
		
		
		public int AlarmCount
		{
			get 
			{
				return alarmList.Count;
			}
		}
		
		static TimeSpan tsOneDay = new TimeSpan(1, 0, 0, 0);
		static TimeSpan tsOneSecond = new TimeSpan(0, 0, 0, 1);
		/// <summary>
		/// Characters trimmed from both ends of a registration in filter.
		/// </summary>
		static string UPPER = Obfuscation.U_O(1222205151);
		
		
		/// <summary>
		/// Order matters: the reparse date must be known before DriverHours is built, the list must
		/// be sorted before dividers and lengths are derived, and lengths are derived again after
		/// parsing so they match the parser's entries.
		/// </summary>
		private void Calculate()
		{
			Debug(Obfuscation.U_O(1222205142));
			
			//reset driver hours
			alarmList = new SortedList();
			
			//get the drivers last reparse date and store it here
			GetFirstStartTimeFromCard();
			
			//read conditions
			formatSpecials();
			formatTimeCards();
			
			//Driver Activities
			formatActivity();
			
			//sort before parse
			activities.Sort();
			
			//Divide Days up to Caluclate from 0:00 each day
			Debug(Obfuscation.U_O(1222205157));
			ListDriverActivity(activities, 7);
			// AddDayDividers compares neighbours in list order, so it depends on the sort just
			// above.
			AddDayDividers();
			
			//Calculate the Lengths of all activities
			calcLengths();
			
			Debug(Obfuscation.U_O(1222205057) + activities.Count);
			
			Debug(Obfuscation.U_O(1222205072));
			
			DriverHoursParser parser = new DriverHoursParser();
			// The parser's return value replaces the list, so later steps work only on what it
			// returns.
			activities = parser.Parse(activities);
			
			Debug(Obfuscation.U_O(1222205118));
			
			ListDriverActivity(activities, 7);
			calcLengths();
			
			Debug(Obfuscation.U_O(1222205057) + activities.Count);

			Debug(Obfuscation.U_O(1222205275));
			Debug(Obfuscation.U_O(1222205285));
			
			// Runs before the hours loop so a corrected OnDuty flag on the final record is what
			// DriverHours sees.
			cleanStoryEnd();
		
			/*Here we go, this is where the magic happens*/
			hours = new DriverHours(reparse);
			
			
			/* Input Variables*/
			bool 		IsOverride = false; 
			// These override inputs, like currRule below, keep the same value for every call to
			// hours.activity.
			string		overCountry = string.Empty;
			int			overCost = 0;
			

			int intRecordCount = 0;
			int intRecID = 1;
			string strLastState = string.Empty;
			ERuleType currRule 		= ERuleType.restricted;
			// Starts at the reparse date, then at the first activity time if any exists; after
			// each activity it moves to that activity's start plus its length.
			DateTime currDateTime = reparse;
			// Stays at MaxValue for an empty list; otherwise it bounds the seven-day debug window.
			DateTime lastDateTime = DateTime.MaxValue;
			
			if(activities.Count > 0)
			{
				currDateTime = activities.GetFirstActivity().AtTimeDate;
				lastDateTime = activities.GetLast().AtTimeDate;
			}
			
			foreach(StoryBase thisActivity in activities)
			{
				// Every record is numbered from 1, including non-activity records, and the number
				// goes to DriverHours with the activity.
				thisActivity.RecID = intRecID++;

				if(thisActivity.RecType == StoryRecordTypes.Activity)
				{
					intRecordCount++;
					hours.dtCurrentTime = currDateTime;
					Activity activity = ((Activity)thisActivity);
					EDrive activityType = calculateActivityType(activity);
					ECrew crewType = getDriveType(activity);
					
					int intLength = 0;
					try
					{
						// The last activity has no Length because calcLengths only sets it on a
						// predecessor, so it is passed as 0; a value that fails to parse also
						// leaves 0 after the error is written to the console.
						if(activity.Length != string.Empty)
						{
							intLength = int.Parse(activity.Length);
						}
					}
					catch(Exception f)
					{
						Console.WriteLine(activity.Length);
						Console.WriteLine(f.Message);
					}
					
					#region Debug
					// Only activities within seven days of the last one are written out.
					if(lastDateTime.Subtract(activity.AtTimeDate).TotalDays < 7)
					{
						Debug(activity.AtTimeDate.ToString(Obfuscation.U_O(1222205194)).PadRight(22) +
									activity.ActivityCode.PadRight(10) +
									activityType.ToString().PadRight(10) +
									intLength.ToString().PadRight(4) +
									crewType.ToString().PadRight(10) +
									currRule.ToString().PadRight(5) +
									activity.OnDuty.ToString().PadRight(2) + strLastState);
					}
					#endregion
					

					// currDateTime was set just before this call, so for an activity at 08:00:30
					// with length 45 the next call sees 08:45:30.
					hours.activity(	activityType,
									intLength,
									crewType,
									activity.RecID,
									currRule,
									IsOverride,
									overCountry,
									overCost);
					
					// Alarms are collected after every activity so each is merged as soon as
					// DriverHours raises it.
					foreach(Message thisAlarm in hours.getAlarms())
					{
						addToAlarms(thisAlarm);
					}
					
					currDateTime = thisActivity.AtTimeDate.AddMinutes(intLength);
				}
				else
				{
					Debug(thisActivity.AtTimeDate.ToString(Obfuscation.U_O(1222205194)).PadRight(22) + thisActivity.C0);
				}
			}
			
			// endRun lets DriverHours finish its final period, and any alarms it raises are merged
			// as well.
			hours.endRun();
			foreach(Message thisAlarm in hours.getAlarms())
			{
				addToAlarms(thisAlarm);
			}
		}
		
		private void Recalculate()
		{
			Debug(Obfuscation.U_O(1222204471));
			Calculate();
		}
		
		/// <summary>
		/// A new alarm is dropped only if the alarm stored at exactly its time has the same
		/// message. Otherwise its time is moved forward one second at a time until free, so with
		/// 10:00:00 and 10:00:01 taken, a new 10:00:00 alarm is stored at 10:00:02. Its own t field
		/// is changed.
		/// </summary>
		private void addToAlarms(Message newAlarm)
		{
			//see if there alreayd exists an alarm at this time, dont overwright it
			if(alarmList.Contains(newAlarm.t) == true)
			{
				Message thisAlarm = (Message)alarmList[newAlarm.t];
				if(newAlarm.message == thisAlarm.message)
				{
					return;
				}
			}
			
			while(alarmList.ContainsKey(newAlarm.t))
			{
				newAlarm.t = newAlarm.t.Add(tsOneSecond);
			}
			
			alarmList.Add(newAlarm.t, newAlarm);
		}
		
		/// <summary>
		/// Maps the vehicle rule text from tmCache to a rule type; any unlisted text gives
		/// restricted.
		/// </summary>
		private telvavel.dh.dh.ERuleType Work1day(string vehicleCode)
		{
			string vRule = tmCache.GetVehicleRule(vehicleCode, dbCon);
			switch(vRule)
			{
				case "No Rule Enforced":
					return ERuleType.no;
				case "GB Rule":
				case "Own Account":
					return ERuleType.restricted;
				case "EU Rule":
				case "UK-(EU Operation)":
					return ERuleType.eec;
			}
			return ERuleType.restricted;
		}
		
		/// <summary>
		/// Inserts an off-duty divider at 00:00:30 on each day crossed between two consecutive
		/// activities, copying the earlier activity's code, slot, drive state and card status. For
		/// example, 22:00:30 on the 3rd followed by 09:15:30 on the 5th adds dividers on the 4th
		/// and the 5th. A next activity at 00:00:30 within a day needs none.
		/// </summary>
		void AddDayDividers()
		{
			ArrayList dividers = new ArrayList();
			Activity lastActivity = null;
			
			foreach(StoryBase thisActivity in activities)
			{
				if(thisActivity.RecType != StoryRecordTypes.Activity)
				{
					continue;
				}
				
				if(lastActivity == null)
				{
					lastActivity = (Activity)thisActivity;
					continue;
				}
				
				//add a divider at the start of every day passed over
				while(lastActivity.AtTimeDate.DayOfYear != thisActivity.AtTimeDate.DayOfYear &&
					(thisActivity.AtTimeDate.Hour != 0 ||
					 thisActivity.AtTimeDate.Minute != 0 ||
					 thisActivity.AtTimeDate.Subtract(lastActivity.AtTimeDate) > tsOneDay))
				{
					Activity divider = new Activity();
					divider.ActivityCode = lastActivity.ActivityCode;
					divider.AtTimeDate = lastActivity.AtTimeDate;
					divider.AtTimeDate += tsOneDay;
					// Uses the same half-minute offset that FormatActivityFrom gives card
					// activities.
					divider.AtTimeDate = new DateTime(divider.AtTimeDate.Year, divider.AtTimeDate.Month, divider.AtTimeDate.Day, 0, 0, 30);
					divider.CardInserted = lastActivity.CardInserted;
					divider.Slot = lastActivity.Slot;
					divider.DriveState = lastActivity.DriveState;
					// OnDuty 0 makes calculateActivityType treat the divider as EDrive.no.
					divider.OnDuty = 0;
					dividers.Add(divider);
					lastActivity = divider;
				}
				
				lastActivity = (Activity)thisActivity;
			}
			
			// Dividers are added only after the loop because the list is being enumerated inside
			// it.
			foreach(Activity divider in dividers)
			{
				activities.Add(divider);
			}
			activities.Sort();
		}
		
		/// <summary>
		/// Each activity's Length becomes the whole minutes until the next activity, skipping
		/// non-activity records; 08:00:30 to 08:45:30 gives "45". decimal.Round rounds halves to
		/// even, and the final activity's Length is left as it was.
		/// </summary>
		void calcLengths()
		{
			Activity lastActivity = null;
			activities.Sort();
			
			foreach(StoryBase thisActivity in activities)
			{
				if(thisActivity.RecType == StoryRecordTypes.Activity)
				{
					if(lastActivity != null)
					{
						TimeSpan length = thisActivity.AtTimeDate.Subtract(lastActivity.AtTimeDate);
						lastActivity.Length = decimal.Round((decimal)length.TotalMinutes, 0).ToString();
					}
					lastActivity = (Activity)thisActivity;
				}
			}
		}
		
		/// <summary>
		/// With more than three records, an on-duty final record that follows a PlaceDaily record
		/// is set off duty if that record's C0 starts with 'e' or is "Termn"; for "Termn" the
		/// PlaceDaily record is also removed.
		/// </summary>
		private void cleanStoryEnd()
		{
			
			StoryBase foundActivity = null;
			StoryBase lastActivity  = null;
			
			if(activities.Count > 3)
			{
				foundActivity = activities.GetLast();
				if(foundActivity.OnDuty > 0)
				{
					lastActivity = (StoryBase)activities[activities.Count - 2];
					if(lastActivity.RecType == StoryRecordTypes.PlaceDaily)
					{
						if(lastActivity.C0[0] == 'e')
						{
							foundActivity.OnDuty = 0;
						}
						else if(lastActivity.C0 == "Termn")
						{
							foundActivity.OnDuty = 0;
							activities.Remove(lastActivity);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Converts the card's fault records into TMCardFault entries in faltList, resolving a
		/// vehicle code only when the filtered registration is not empty.
		/// </summary>
		void formatFaults()
		{
			DriverCard thisCard = card;
			if(thisCard.CardFaultData == null)
			{
				return;
			}
			if(thisCard.CardFaultData.CardFaultRecords == null)
			{
				return;
			}
			
			if(thisCard.CardFaultData.CardFaultRecords.Count > 0)
			{
				for(int index = 0; index < thisCard.CardFaultData.CardFaultRecords.Count; index++)
				{
					List<CardFaultRecord> records = thisCard.CardFaultData.CardFaultRecords[index];
					TMCardFault newFault = new TMCardFault();
					newFault.beginTime = records[index].FaultBeginTime.Time.Value;
					newFault.endTime = records[index].FaultEndTime.Time.Value;
					newFault.eventFaultTypeCode = (int)records[index].FaultType.Val;
					newFault.eventFaultTypeRange = (int)records[index].FaultType.Range;
					string regNo = filter(records[index].FaultVehicleRegistration.VehicleRegistrationNumber.Val);
					newFault.regNo = regNo;
					newFault.regNation = (int)records[index].FaultVehicleRegistration.VehicleRegistrationNation.Val;
					if(newFault.regNo == string.Empty)
					{
						newFault.vehCode = string.Empty;
					}
					else
					{
						newFault.vehCode = tmCache.GetVehicleCode(newFault.regNo, newFault.regNation, dbCon);
					}
					faltList.Add(newFault);
				}
			}
		}
		
		/// <summary>
		/// Takes only the first record of each non-empty event group and turns it into a
		/// TMCardEvent in evntList, with the same registration handling as formatFaults.
		/// </summary>
		void formatEvents()
		{
			if(card.CardEventData == null)
			{
				return;
			}
			if(card.CardEventData.CardEventRecords == null)
			{
				return;
			}
			
			if(card.CardEventData.CardEventRecords.Count > 0)
			{
				for(int index = 0; index < card.CardEventData.CardEventRecords.Count; index++)
				{
					List<CardEventRecord> records = card.CardEventData.CardEventRecords[index];
					if(records.Count > 0)
					{
						CardEventRecord record = records[0];
						string regNo = filter(record.EventVehicleRegistration.VehicleRegistrationNumber.Val);
						if(record != null)
						{
							TMCardEvent newEvent = new TMCardEvent();
							newEvent.beginTime = record.EventBeginTime.Time.Value;
							newEvent.endTime = record.EventEndTime.Time.Value;
							newEvent.eventFaultTypeCode = (int)record.EventType.Val;
							newEvent.eventFaultTypeRange = (int)record.EventType.Range;
							newEvent.regNo = regNo;
							newEvent.regNation = (int)record.EventVehicleRegistration.VehicleRegistrationNation.Val;
							if(newEvent.regNo == string.Empty)
							{
								newEvent.vehCode = string.Empty;
							}
							else
							{
								newEvent.vehCode = tmCache.GetVehicleCode(newEvent.regNo, newEvent.regNation, dbCon);
							}
							evntList.Add(newEvent);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Null input throws and empty input returns empty. Otherwise the text is upper-cased,
		/// trimmed of UPPER characters at both ends and reduced to A-Z, 0-9 and '-', so inner
		/// spaces or dots disappear. Throws if nothing is left.
		/// </summary>
		public static string filter(string sReg)
		{
			if(sReg == null) 
				throw(new Exception(Obfuscation.U_O(1222205419)));
				
			if(sReg == string.Empty)
				return string.Empty;
				
			//trim cut
			sReg = sReg.ToUpper().Trim(UPPER.ToCharArray());
			
			//letter filter
			string replace = string.Empty;
			
			foreach(char c in sReg)
			{
				if(c >= 'A' && c <= 'Z')
					replace += c.ToString();
				else if(c >= '0' && c <= '9')
					replace += c.ToString();
				else if(c == '-')
					replace += c.ToString();
			}
			
			if(replace == string.Empty)
				throw(new Exception(Obfuscation.U_O(1222205428) + sReg + Obfuscation.U_O(1222183806)));
			
			return replace;
		}
		
		/// <summary>
		/// Out-of-scope begin times are set to second 20 of their minute and end times to second
		/// 40, so a begin at 14:05:07 becomes 14:05:20.
		/// </summary>
		void formatSpecials()
		{
			SpecificConditions thisCard = card.SpecificConditions;
			if(thisCard == null)
			{
				return;
			}
			
			foreach(SpecificConditionRecord rec in thisCard.SpecificConditionRecords)
			{
				TMSpecificCondtion newSpec = new TMSpecificCondtion();
				
				newSpec.type = rec.SpecificConditionType;
				DateTime	newTime = rec.EntryTime.Time.Value;
				

				switch(newSpec.type)
				{
					case SpecificConditionType.OutOfScopeBegin:
						newTime = newTime.AddSeconds(20 - newTime.Second);
						break;
						
					case SpecificConditionType.OutOfScopeEnd:
						newTime = newTime.AddSeconds(40 - newTime.Second);
						break;
				}
				
				newSpec.t = newTime;
				specList.Add(newSpec);
			}
		}
		

		
		/// <summary>
		/// Keeps the earliest daily-record date and skips null records, records with no time and
		/// records dated 1970.
		/// </summary>
		void GetFirstStartTimeFromCard()
		{
			Debug(Obfuscation.U_O(1222205312));
			
			if(card.CardDriverActivity == null || card.CardDriverActivity.ActivityDailyRecords == null)
				return;
			
			//find the first date on the card
			foreach(CardActivityDailyRecord aRecord in card.CardDriverActivity.ActivityDailyRecords)
			{
				if(aRecord == null)
					continue;
				if(aRecord.ActivityRecordDate.Time == null)
					continue;
				DateTime thsTime = aRecord.ActivityRecordDate.Time.Value;
				if(thsTime.Year == 1970)
					continue;
				if(this.reparse == DateTime.MinValue || thsTime < this.reparse)
				{
					this.reparse = thsTime;
				}
			}
			
			Debug(Obfuscation.U_O(1222205368) + reparse.ToString(Obfuscation.U_O(1222204519)));
		}
		
		void formatTimeCards()
		{
			string		vehicleRegistrationNumber = string.Empty;
			DateTime	timeC0 = DateTime.MinValue;
		}
		
		/// <summary>
		/// Activities are keyed by time, so a later change with the same time replaces an earlier
		/// one. Records dated 1970 or after today, and items that are not exactly
		/// CardActivityDailyRecord, are skipped. Hashtable order is not defined, which is why
		/// Calculate sorts afterwards.
		/// </summary>
		void formatActivity()
		{
			Hashtable activitiesByTime = new Hashtable();
			
			if(card.CardDriverActivity == null)
				return;
			
			if(card.CardDriverActivity.ActivityDailyRecords == null)
				return;
			
			foreach(object item in card.CardDriverActivity.ActivityDailyRecords)
			{
				if(item == null) 
					continue;
				
				if(item.GetType() != typeof(CardActivityDailyRecord))
					continue;
				
				CardActivityDailyRecord record = (CardActivityDailyRecord)item;
					
				if(!record.ActivityRecordDate.Time.HasValue) 
					continue;
				
				DateTime recordDate = record.ActivityRecordDate.Time.Value;
					
				if(recordDate.Year != 1970)
				{
					
					if(recordDate.Date <= DateTime.Now.Date)
					{
						foreach(ActivityChangeInfo actInfo in record.ActivityChangeInfoData)
						{
							Activity activity = FormatActivityFrom(actInfo, record);
							if(activity == null)
								continue;
							if(activitiesByTime.ContainsKey(activity.AtTimeDate))
							{
								activitiesByTime.Remove(activity.AtTimeDate);
							}
							activitiesByTime.Add(activity.AtTimeDate, activity);
						}
					}
				}
			}
			
			foreach(Activity activity in activitiesByTime.Values)
			{
				activities.Add(activity);
			}
		}
		
		/// <summary>
		/// Off-duty records such as day dividers always count as no driving, whatever their code.
		/// </summary>
		telvavel.dh.dh.EDrive calculateActivityType(Activity byActivity)
		{
			if(byActivity.OnDuty == 0)
				return EDrive.no;
			
			// The codes FormatActivityFrom writes: the card's activity names in lower case.
			switch(byActivity.ActivityCode)
			{
				case "driving":
					return EDrive.working;
				case "rest":
					return EDrive.no;
				default:
					if(byActivity.OnDuty == 0)
						return EDrive.no;
					return EDrive.otherWork;
			}
		}
		
		/// <summary>
		/// DriveState 2, set when the card is not inserted, falls to ECrew.no.
		/// </summary>
		telvavel.dh.dh.ECrew getDriveType(Activity byActivity)
		{
			switch(byActivity.DriveState)
			{
				case 0:
					return ECrew.single;
				case 1:
					return ECrew.dual;
				default:
					return ECrew.no;
			}
		}
		
		/// <summary>
		/// A null change entry is logged and gives null, which formatActivity skips; otherwise the
		/// record's date is the base time.
		/// </summary>
		Activity FormatActivityFrom(ActivityChangeInfo byActivityChangeInfo, CardActivityDailyRecord byCardActivityDailyRecord)
		{
			if(byActivityChangeInfo == null)
			{
				try
				{
					throw(new Exception("A CardActivityDaily Record with an ActivityChangeInfo having a null pointer found."));
				}
				catch(Exception ex)
				{
					Debug(ex.Message + " - " + ex.StackTrace);
				}
				return null;
			}
			
			DateTime beginTime = byCardActivityDailyRecord.ActivityRecordDate.Time.Value;
			return FormatActivityFrom(byActivityChangeInfo, beginTime);
		}	
		
		/// <summary>
		/// The time is the base date plus TimeMins minutes plus 30 seconds, so TimeMins 125 gives
		/// 02:05:30. CardStatus 0 marks the card as inserted. Without a card, ManualEntry is 1 or 8
		/// depending on the driving status, and DriveState becomes 2.
		/// </summary>
		Activity FormatActivityFrom(ActivityChangeInfo byActivityChangeInfo, DateTime fromDate)
		{
			if(byActivityChangeInfo == null)
				throw(new Exception("Empty activityChangeInfo"));
			
			Activity		activity = new Activity();
			
			fromDate += TimeSpan.FromMinutes(byActivityChangeInfo.TimeMins);
			fromDate = fromDate.AddSeconds(30);

			
			activity.AtTimeDate = fromDate;
			activity.Slot = (short)byActivityChangeInfo.Slot;
			activity.DriveState = (short)(byActivityChangeInfo.DrivingStatus == 1 ? 1 : 0);
			activity.CardInserted = byActivityChangeInfo.CardStatus == 0 ? (short)1 : (short)0;
			activity.ActivityCode = byActivityChangeInfo.Activity.ToString().ToLower();
			
			activity.OnDuty = 1;
			
			if(activity.CardInserted == 0)
			{
				if(activity.DriveState == 1)
				{
					activity.ManualEntry = 1;
				}
				else
				{
					activity.ManualEntry = 8;
				}
				activity.DriveState = 2;
			}
			return activity;
		}
		void ListDriverActivity(StoryList activityList, int days)
		{

		}
		
		static void Debug(string byDebug)
		{
		}
	}
}
