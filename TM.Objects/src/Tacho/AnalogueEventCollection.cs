using System;
using System.Collections;
using VelvoVex;

namespace TM.Objects.Tacho
{
	/// <summary>
	/// The AnalogueEventCollection class represents a collection of AnalogueEvent objects,
	/// which make up the driver duty record.  AnalogueEventColelction is a member of the 
	/// AnalogueImage object.
	/// </summary>
	public class AnalogueEventCollection
	{

		/// <summary>
		/// Creates the AnalogueEventCollection object which represents duty events
		/// stored in the database.
		/// </summary>
		/// <param name="ai"></param>
		internal AnalogueEventCollection( AnalogueImage ai )
		{
			anImage = ai;
		}



		/// <summary>
		/// This variable is used to store a handle to AnalogueImage object which contains
		/// this AnalogueEventCollection object.
		/// </summary>
		private AnalogueImage anImage;

		/// <summary>
		/// Returns an instance of the AnalogueImage object.
		/// </summary>
		internal AnalogueImage analogueImage
		{
			get
			{
				return anImage;
			}
		}


		/// <summary>
		/// Stores a dynamic collection of AnalogueEvent objects used to represent
		/// a driver's duty status.
		/// </summary>
		private ArrayList	eventList = new ArrayList();

		/// <summary>
		/// Returns the collection of AnalogueEvent objects that represents 
		/// the duty status of the driver.
		/// </summary>
		public ArrayList EventList
		{
			get
			{
				return eventList;
			}
		}



		/// <summary>
		/// Used to store a collection of AnalogueEvent objects that need to be deleted from the database in addition 
		/// to those already marked as IsDirty to have been changed.
		/// </summary>
		private ArrayList	deletedEvents = new ArrayList();

		/// <summary>
		/// Used to return the collection of AnalogueEvent objects that need to be deleted from the database when the
		/// parent AnalogueImage object is saved. 
		/// </summary>
		public ArrayList DeletedEvents
		{
			get
			{
				return deletedEvents;
			}
		}


		private bool reparseEventsActive = true;	// Controls the automatic regeneration of the summary fields, indicating whether drive time etc has been exceeded.

		public bool ReparseActive
		{
			get
			{
				return reparseEventsActive;
			}
		}

		/// <summary>
		/// Holds a variable indicating total work time carried out until that point in the document
		/// </summary>
		private TimeSpan sumWork = new TimeSpan(0);

		/// <summary>
		/// Holds a variable indicating total rest time carried out until that point in the document.
		/// </summary>
		private TimeSpan sumRest = new TimeSpan(0);

		/// <summary>
		/// Holds a variable indicating total driving time until that point in the document.
		/// </summary>
		private TimeSpan sumDrive = new TimeSpan(0);

		/// <summary>
		/// Holds a variable indicating total available time until that point in the document.
		/// </summary>
		private TimeSpan sumAvailable = new TimeSpan(0);




		private bool modeMisuseDetected = false;
		public bool ModeMisuseDetected
		{
			get
			{
				return modeMisuseDetected;
			}
		}


		/// <summary>
		/// Returns the number of activities entered into the document.
		/// </summary>
		public int Count
		{
			get
			{
				return EventList.Count;
			}
		}


		/// <summary>
		/// Returns a handle to the VelvoVex.SqlConnection object used to communicate to the 
		/// database.
		/// </summary>
		internal VelvoVex.SQL.SqlConnection sqlCon
		{
			get
			{
				return analogueImage.sqlCon;
			}
		}



		/*
		 * adds a newly instantiated AnalogueEvent object to the collection, and
		 * also sets a handle in the AnalogueEvent object back to this collection.
		 */
		private void addEvent( AnalogueEvent ae )
		{
			ae.Updated += new EventHandler(ae_EventUpdated);
			EventList.Add( ae );
			reparseEvents();
			this.setEventsDirty();
			this.OnEventInserted();
		}


        public void InsertNewEvent(DateTime time, AnalogueEventModes mode, ActivityStates defaultState)
        {
            time = this.CheckEventDateTime(time);

			AnalogueEvent now;
			AnalogueEvent ae = GetLastActivityInDuty();

			// When the new time falls after the last activity, the gap is filled from the end of
			// that activity up to the requested time, so no unrecorded time is left.
			if ( ae != null && ae.EventEndTime < time && ae.LengthSeconds > 0 )
			{
				TimeSpan length = time.Subtract( ae.EventEndTime );
				now = new AnalogueEvent( this, mode, ae.EventEndTime, length, "", false, defaultState ); 
			}
			else
			{
				now = new AnalogueEvent( this, mode, time, "", false, defaultState ); 
				// Otherwise the event starts at the requested time and runs up to the next event,
				// if any.
				AnalogueEvent then = GetNext( time );
				if (then != null)
				{
					TimeSpan length = then.EventTime.Subtract(time);
					now.Length = length;
				}
			}

			InsertNewEvent(now);

            AnalogueEvent prev = this.GetPrevious(now);
            if (prev != null)
            {
                // The new event takes the crew role of the event before it; a CoDriver role is
                // skipped if the new event is a driving event.
                now.ActivityState = prev.ActivityState;
            }
		}

		/// <summary>
		/// Used to insert a new AnalogueEvent object into the colelction of objects that make up the overall duty record represented by this colelction.
		/// </summary>
		/// <param name="ae"></param>
		public void InsertNewEvent( AnalogueEvent ae )
		{
			addEvent( ae );
		}

        public DateTime CheckEventDateTime(DateTime evTime)
        {
            AnalogueEvent minAe = this.GetFirst();
            AnalogueEvent maxAe = this.GetLast();

            DateTime zeroTime = new DateTime(1900, 1, 1);
            DateTime dateLimit = new DateTime(1900, 1, 2);

            if (minAe != null && maxAe != null)
            {
                // With three events or fewer, which may be only the start, end and end marker, no
                // window is built and the time is returned unchanged.
                if (this.Count <= 3)
                {
                    return evTime;
                }

                if (minAe.EventTime <= evTime && maxAe.EventTime >= evTime)
                {
                    return evTime;
                }

                Console.WriteLine("checkEventDateTime:");

                TimeSpan ts = maxAe.EventTime.Subtract(minAe.EventTime);
                // The window is a 24 hour span centred on the midpoint between the first and last
                // events; for events at 06:00 and 18:00 it runs from 00:00 to 24:00, so a time
                // outside it moves one day towards the duty.
                zeroTime = minAe.EventTime.AddMinutes( ts.TotalMinutes / 2 );
                zeroTime = zeroTime.AddHours(-12);

                dateLimit = zeroTime.AddDays(1);

                Console.WriteLine(" dtmin  : " + CommonFunctions.DateTimeToString( zeroTime ));
                Console.WriteLine(" dtmax  : " + CommonFunctions.DateTimeToString( dateLimit ));
                Console.WriteLine(" evTime : " + CommonFunctions.DateTimeToString( evTime ));

                if (evTime < zeroTime)
                {
                    // Only add one day 
                    // Since the border day is 12 hours after the earliest/latest events 
                    // in this collection, a single day is always sufficient.
                    evTime = evTime.AddDays(1);

                }
                if (evTime > dateLimit)
                {
                    evTime = evTime.AddDays(-1);
                }

                Console.WriteLine(" return : " + CommonFunctions.DateTimeToString(evTime));
                
            }

            return evTime;
        }

		/// <summary>
		/// Called in response for the DELETE event of the AnalogueEvent object.
		/// </summary>
		/// <param name="ae"></param>
		internal void DeleteEvent( AnalogueEvent ae )
		{
			// The handler is removed before the event is detached, so later edits to a deleted
			// event do not trigger a reparse of this collection.
			ae.Updated -= new EventHandler(ae_EventUpdated);
			EventList.Remove( ae );
			deletedEvents.Add( ae );
			
			reparseEvents();
			
			this.setEventsDirty();
            OnEventDeleted();
		}

		/// <summary>
		/// Overloaded 'Item' function used to access the collection of AnalogueEvent objects that make up the driver's
		/// duty status.
		/// </summary>
		public AnalogueEvent this[int index]
		{
			get
			{
				return (AnalogueEvent) EventList[index];
			}
		}




		/// <summary>
		/// Returns the duty start event.
		/// </summary>
		/// <returns></returns>
		public AnalogueEvent GetFirst()
		{
			if ( Count > 0 )
			{
				return this[0];
			}
			return null;
		}


		/// <summary>
		/// Returns the duty end event.
		/// </summary>
		/// <returns></returns>
		public AnalogueEvent GetLast()
		{
			if ( Count > 0 )
			{
				int index = this.Count - 1;
				return this[index];
			}
			return null;
		}


		/// <summary>
		/// Returns the driver's last activity before the end of duty status.
		/// </summary>
		/// <returns></returns>
		public AnalogueEvent GetLastActivityInDuty()
		{
			bool endFound = false;
			for (int i = (this.Count - 1); i >= 0; i--)
			{
				AnalogueEvent ae = this[i];
				if ( endFound )
				{
					// This is the most recent activity logged for this driver.
					return ae;
				}

				// Returns the event just before End in list order, which after sorting is the last
				// real activity; it returns null when there is no End event.
				if ( ae.Mode == AnalogueEventModes.End )
				{
					endFound = true;
				}
			}
			return null;
		}






		/// <summary>
		/// Load the collection of AnalogueEvent objects that make up the driver's duty status from the database.
		/// </summary>
		internal void LoadEventsFromDatabase()
		{
			string sql = "SELECT lk_rec_id, event_type, event_time, event_length, message, from_chart, activity_state FROM at_chart_periods WHERE lk_img_id = '" + this.analogueImage.LkRecordId.ToString() + "' ORDER BY event_time, lk_rec_id";
			VelvoVex.SQL.rrDbDataReader dbDr = this.sqlCon.Query(sql);

			long lkRecId;
			string eventMode;
			DateTime eventTime;
			int eventLengthSeconds;
			string message;
			bool fromChart;
			short activityState = (short) ActivityStates.DriverSingle;

			AnalogueEvent ae = null;

            TimeSpan tz = this.anImage.TimeZoneOffset;

			// Reparsing is paused for the load so each row is not followed by a full re-sort and
			// recalculation; one reparse runs on resume.
			this.SuspendReparseEvents();

			while ( dbDr.Read() )
			{
				lkRecId = dbDr.GetInt64(0);
                
                eventMode = dbDr.GetString(1);
                
                eventTime = dbDr.GetDateTime(2);
                eventTime = eventTime.Add(tz);
                
                eventLengthSeconds = dbDr.GetInt32(3);
				
                message = dbDr.GetString(4);
                
                fromChart = dbDr.GetBoolean(5);
                
                activityState = dbDr.GetInt16(6);

				ae = new AnalogueEvent( this, lkRecId, eventMode, eventTime, eventLengthSeconds, message, fromChart, (ActivityStates) activityState );
				this.addEvent(ae);
			}

			dbDr.Close();

			this.ResumeReparseEvents();
			// Adding the events sets the dirty flag, so it is cleared once the rows match the
			// database.
			this.isDirty = false;
		}



		/// <summary>
		/// Save the collection of AnalogueEvent objects that represent the driver's duty status 
		/// to the database.
		/// </summary>
		internal bool Save()
		{
            string sql;
            string vehCode = this.analogueImage.VehicleCode;
            int vehIndex = 0;

            this.SuspendReparseEvents();
            // Adjacent events with the same mode are merged before saving, so the merged ones are
            // deleted through DeletedEvents in the loop below.
            this.StripOutSimilarEvents();
			this.ResumeReparseEvents();

			foreach ( AnalogueEvent ae in this.deletedEvents )
			{
				if ( ae.InDatabase )
				{
					sql = "DELETE FROM at_chart_periods ";
					sql +=	"WHERE lk_rec_id = '" + ae.LkRecId.ToString() + "'";

					this.sqlCon.ExecuteNoReturn(sql);
				}
			}

			foreach ( AnalogueEvent ae in this.EventList )
            {
                // Events are in time order, so the code moves on to the next vehicle once the
                // event reaches that vehicle's start time; the index moves at most one vehicle per
                // event, and events before the first vehicle's start keep the image's vehicle
                // code.
                if (vehIndex < this.anImage.VehicleList.Count)
                {
                    AnalogueVehicle veh = (AnalogueVehicle)this.anImage.VehicleList[vehIndex];
                    if (veh.StartTimeUtc <= ae.EventTimeUtc)
                    {
                        vehCode = veh.VehicleCode;
                        vehIndex++;
                    }
                }

				// A failed save stops at once; rows already written stay written and the
				// collection stays dirty.
				if ( !ae.Save( vehCode ) )
				{
					return false;
				}
			}
				
			this.isDirty = false;

			return true;
		}



		private bool isDirty = false;

		/// <summary>
		/// Allows the driver to indicate that the driivng pattern of the driver should be checked.
		/// </summary>
		internal void setEventsDirty()
		{
			isDirty = true;
		}


		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
		}


		public event EventHandler EventDeleted;
		public event EventHandler EventInserted;
		public event EventHandler EventUpdated;

		/// <summary>
		/// Used, automatically, to report that the duty status has changed.
		/// </summary>
		protected internal void OnEventDeleted()
		{
			if ( EventDeleted != null )
			{
				EventDeleted( this, new EventArgs() );
			}
		}
		protected internal void OnEventInserted()
		{
			if ( EventInserted  != null )
			{
				EventInserted( this, new EventArgs() );
			}
		}
		protected internal void OnEventUpdated()
		{
			if ( EventUpdated  != null )
			{
				EventUpdated( this, new EventArgs() );
			}
		}



		public bool IsCrewed
		{
			get
			{
				foreach ( AnalogueEvent ae in eventList )
				{
					if ( ae.ActivityState == ActivityStates.DriverCrew )
					{
						return true;
					}

					if ( ae.ActivityState == ActivityStates.CoDriver )
					{
						return true;
					}
				}
				return false;
			}
		}


		public AnalogueEvent GetPrevious( AnalogueEvent ev )
		{
			AnalogueEvent ret = null;
			int i = eventList.IndexOf(ev);
			i--;
			if ( i >= 0 )
			{
				ret = this[i];
			}
			return ret;
		}

		public AnalogueEvent GetNext( AnalogueEvent ev )
		{
			AnalogueEvent ret = null;
			int i = eventList.IndexOf(ev);
			i++;
			if ( i < this.Count )
			{
				ret = this[i];
			}
			return ret;
		}

		public AnalogueEvent GetNext( DateTime dt )
		{
			foreach ( AnalogueEvent ev in this.EventList  )
			{
				if ( ev.EventTime > dt )
				{
					return ev;
				}
			}

			return null;
		}




        #region Re-parsing of data records

        #region Activity level controls
        /// <summary>
		/// Temporarily suspends reaparsing of the driver's duty.  This should be called by any function that is going to 
		/// make a large number of changes to the drivers's duty.  Once those changes are complete, call ResumeReparseEvents
		/// then both ReparseEvents and CheckForMisuse can be called directly.
		/// </summary>
		public void SuspendReparseEvents()
		{
			reparseEventsActive = false;
		}

		/// <summary>
		/// Resume reparsing the driver's duty.  Call this function when the large operation of manipulating an image that involves 
		/// multiple changes has finished.
		/// </summary>
		public void ResumeReparseEvents()
		{
			reparseEventsActive = true;
			reparseEvents();
		}
        #endregion
        
        #region Re-parsing
        /// <summary>
        /// Called whenever the collection of AnalogueEvent objects has had an object updated, deleted or inserted.
        /// </summary>
        private void reparseEvents()
        {
            if (!reparseEventsActive)
            {
                return;
            }

			try
			{
                // Turned off while running because the setters below raise Updated, which would
                // otherwise start this method again; finally turns it back on even if a step
                // throws.
                reparseEventsActive = false;

                Console.WriteLine("Reparse Events - start");
                DateTime debugDate = DateTime.Now;

                reparseStartDuty();
                reparseEndDuty();

                // Start and end events are placed or moved before sorting, so that they take their
                // proper positions in the list.
                eventList.Sort();

                checkEventsDate();

                sumWork = new TimeSpan(0);
                sumRest = new TimeSpan(0);
                sumDrive = new TimeSpan(0);
                sumAvailable = new TimeSpan(0);

                AnalogueEvent prev = null;
                foreach (AnalogueEvent ae in this.EventList)
                {
                    if (!ae.EndMarker)
                    {
                        if (prev != null)
                        {
                            // Each length is the gap to the next event, so stored lengths are
                            // replaced; the end marker is skipped and only the last event before
                            // it measures to it.
                            prev.Length = ae.EventTime.Subtract(prev.EventTime);
                            AdjustSummary(prev.Mode, prev.Length);
                        }
                        prev = ae;
                    }
                }

                // Runs after checkEventsDate has moved the first event onto 1 January 1900, so any
                // later date means the duty runs past midnight.
                checkEventsOvernight();
                
                checkForModeMisuse();

                TimeSpan diffv = DateTime.Now.Subtract(debugDate); 
                Console.WriteLine("Reparse Events - end - " + diffv.TotalMilliseconds.ToString());

			}
			finally
			{
				reparseEventsActive = true;
			}
        }

        #region Start of Duty
        private void reparseStartDuty()
        {
            AnalogueEvent evStart = null;
            AnalogueEvent from = null;

            foreach (AnalogueEvent ae in this.EventList)
            {
                if (ae.Mode == AnalogueEventModes.Start)
                {
                    evStart = ae;
                }
                else if (!ae.IsActivityRecord || ae.EndMarker)
                {
                    // do nothing
                }
                else
                {
                    if (from == null)
                    {
                        from = ae;
                    }
                    else if (from.EventTime > ae.EventTime)
                    {
                        from = ae;
                    }
                }
            }

            if (from != null)
            {
                if (evStart != null)
                {
                    evStart.EventTime = from.EventTime;
                }
                else
                {
                    // A missing Start event is created at the earliest activity; if there are no
                    // activities, no start is created and an existing one is left where it is.
                    evStart = new AnalogueEvent(this, AnalogueEventModes.Start, from.EventTime, "", false, ActivityStates.DriverSingle);
                    this.addEvent(evStart);
                }

                this.analogueImage.SetStartDutyTime(from.EventTime);
            }
        }
        #endregion
        #region End of Duty
        private void reparseEndDuty()
        {
            AnalogueEvent evEnd = null;
            AnalogueEvent evMark = null;

            AnalogueEvent from = null;

            foreach (AnalogueEvent ae in this.EventList)
            {
                if (ae.Mode == AnalogueEventModes.End)
                {
                    evEnd = ae;
                }
                else if (ae.EndMarker)
                {
                    evMark = ae;
                }
                else if (!ae.IsActivityRecord || ae.EndMarker)
                {
                    // do nothing
                }
                else
                {
                    if (from == null)
                    {
                        from = ae;
                    }
                    else if (from.EventTime < ae.EventTime)
                    {
                        from = ae;
                    }
                }
            }


            if (from != null)
            {
                if (evEnd != null)
                {
                    evEnd.EventTime = from.EventEndTime;
                }
                else
                {
                    // The End event and the end marker, a Rest event flagged by SetAsEndMarker,
                    // both sit at the end time of the latest activity.
                    evEnd = new AnalogueEvent(this, AnalogueEventModes.End, from.EventEndTime, "", false, ActivityStates.DriverSingle);
                    this.addEvent(evEnd);
                }

                if (evMark != null)
                {
                    evMark.EventTime = from.EventEndTime;
                }
                else
                {
                    evMark = new AnalogueEvent(this, AnalogueEventModes.Rest, from.EventEndTime, "", false, ActivityStates.DriverSingle);
                    evMark.SetAsEndMarker();
                    this.addEvent(evMark);
                }
                

                this.analogueImage.SetEndDutyTime(from.EventEndTime);
			}
        }
        #endregion

        #region Summary totals
        /// <summary>
        /// Returns the calculated sum of all work event up to the point in the document that the
        /// field is being accessed.
        /// </summary>
        public TimeSpan SumWork
        {
            get
            {
                return sumWork;
            }
        }

        /// <summary>
        /// Returns the calculated sum of all rest event up to the point in the document that the
        /// field is being accessed.
        /// </summary>
        public TimeSpan SumRest
        {
            get
            {
                return sumRest;
            }
        }

        /// <summary>
        /// Returns the calculated sum of all driving event up to the point in the document that the
        /// field is being accessed.
        /// </summary>
        public TimeSpan SumDrive
        {
            get
            {
                return sumDrive;
            }
        }

        /// <summary>
        /// Returns the calculated sum of all available event up to the point in the document that the
        /// field is being accessed.
        /// </summary>
        public TimeSpan SumAvailable
        {
            get
            {
                return sumAvailable;
            }
        }

        /// <summary>
        /// Adjusts sum totals when the image is loaded from the databse.
        /// </summary>
        /// <param name="mode">The activity completed.</param>
        /// <param name="ts">The length of time that the activity lasted.</param>
        private void AdjustSummary(AnalogueEventModes mode, TimeSpan ts)
        {
            switch (mode)
            {
                case AnalogueEventModes.Work:
                    sumWork = sumWork.Add(ts);
                    break;

                case AnalogueEventModes.Driving:
                    sumDrive = sumDrive.Add(ts);
                    break;

                case AnalogueEventModes.Rest:
                    sumRest = sumRest.Add(ts);
                    break;


                case AnalogueEventModes.Available:
                    sumAvailable = sumAvailable.Add(ts);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Data Cleaning

        /// <summary>
        /// Remove rest times at the start of the duty.  The end activity will end exactly 
        /// at the same time started. Conversely remove rest at the end before the end of
        /// duty.
        /// </summary>
        private void cleanRestEvents()
        {
            AnalogueEvent evStart = null;
            AnalogueEvent evEnd = null;
            AnalogueEvent atEvent = null;

            // find the first activity in the day, removing rest before it
            foreach (AnalogueEvent ae in new ArrayList(this.EventList))
            {
                if (ae.Mode == AnalogueEventModes.Start)
                {
                    evStart = ae;
                }

                else if (ae.Mode == AnalogueEventModes.Rest)
                {
                    // is rest so remove
                    ae.Delete(true);
                }

                else
                {
                    atEvent = ae;
                    break;
                }
            }

            // change seems from wher to start duty
            if (evStart != null && atEvent != null)
            {
                evStart.EventTime = atEvent.EventTime;
                analogueImage.SetStartDutyTime(evStart.EventTime);
            }


            // find the last activity in the day
            int max = this.Count - 1;
            AnalogueEvent ae2 = null;
            // The loop stops at index 1, so the first event is never checked here.
            for (int i = max; i > 0; i--)
            {
                ae2 = this[i];

                if (ae2.Mode == AnalogueEventModes.End)
                {
                    evEnd = ae2;
                }

                else if (ae2.EndMarker)
                {
                    // do nothing
                }

                else if (ae2.Mode == AnalogueEventModes.Rest)
                {
                    ae2.Delete(true);
                }

                else
                {
                    atEvent = ae2;
                    break;
                }
            }


            if (evEnd != null && atEvent != null)
            {
                evEnd.EventTime = atEvent.EventEndTime;
                analogueImage.SetEndDutyTime(evEnd.EventTime);

                // After sorting the end marker is last, so it is moved together with the End
                // event.
                AnalogueEvent secEnd = GetLast();

                if (secEnd != null)
                {
                    secEnd.EventTime = atEvent.EventEndTime;
                }
            }
        }

        /// <summary>
        /// Unless the image is from a 'chart' then the event dates will all be in year 1900.  However
        /// if the image is from a 'chart' then all events are moved back so that the first one falls
        /// on 1 January 1900.
        /// </summary>
        private void checkEventsDate()
        {
            int days = 0;

            if (this.Count == 0)
            {
                return;
            }

            AnalogueEvent start = this.GetFirst();

            DateTime dtStart = new DateTime(1900, 1, 1);

            if (start.EventTime.Date == dtStart)
            {
                return;
            }
            else
            {
                TimeSpan ts = start.EventTime.Date.Subtract(dtStart);
                // Every event is moved back by the same whole number of days, keeping their
                // spacing; the chart flag is put back because the EventTime setter clears it.
                days = (int)ts.TotalDays;
            }

            foreach (AnalogueEvent ae in this.EventList)
            {
                bool fc = ae.FromChart;
                ae.EventTime = ae.EventTime.AddDays(-days);
                ae.FromChart = fc;
            }
        }

        /// <summary>
        /// Allows the Image to check if the active activity crossed the midnight boundary.
        /// </summary>
        private void checkEventsOvernight()
        {
            AnalogueEvent end = this.GetLast();

            DateTime dtStart = new DateTime(1900, 1, 1);

            if (end != null)
            {
                if (end.EventTime.Date > dtStart)
                {
                    analogueImage.OverNight = true;
                }
                else
                {
                    analogueImage.OverNight = false;
                }
            }
        }

        /// <summary>
        /// Strips out adjacent activities of the same type and merges as one activity.
        /// </summary>
        public void StripOutSimilarEvents()
        {
            AnalogueEvent opener = null;
            ArrayList deleteList = new ArrayList();

            foreach ( AnalogueEvent ae in this.EventList )
            {
                if ( opener != null && opener.Mode == ae.Mode )
                {
                    // The first event of a run takes in the later lengths; deletion happens after
                    // the loop because deleting changes EventList while it is being walked.
                    opener.Length += ae.Length;
                    deleteList.Add( ae );
                }
                else
                {
                    opener = ae;
                }
            }

            foreach(Object o in deleteList)
            {
                ( (AnalogueEvent) o ).Delete(true);
            }
        }

        #endregion

        #region Misuse of modes
        private void checkForModeMisuse()
        {
            int totalDrive = 0;
            int workAfterDrive = 0;
            bool followingDrive = false;

            foreach (AnalogueEvent ae in this.EventList)
            {
                if (followingDrive)
                {
                    if (ae.Mode == AnalogueEventModes.Rest)
                    {
                        // Counts rest or available events that come right after a driving event.
                        workAfterDrive++;
                    }
                    if (ae.Mode == AnalogueEventModes.Available)
                    {
                        workAfterDrive++;
                    }
                }

                if (ae.Mode == AnalogueEventModes.Driving)
                {
                    totalDrive++;
                    followingDrive = true;
                }
                else
                {
                    followingDrive = false;
                }
            }

            if (totalDrive > 0)
            {
                // Integer division: with 3 drives and 2 such events, 100/3 = 33 and 33*2 = 66 is
                // over 50, so misuse is flagged; with more than 100 drives 100/totalDrive is 0, so
                // misuse is never flagged.
                if (((100 / totalDrive) * workAfterDrive) > 50)
                {
                    this.modeMisuseDetected = true;
                    return;
                }
            }

            this.modeMisuseDetected = false;
        }
        #endregion
        #endregion
        #endregion

        #region Crewing support
        public void ChangeEventsActivityState(ActivityStates actState)
        {
            if (this.analogueImage.ReadOnly)
            {
                return;
            }

            // Reparsing is paused because each state change raises Updated; a CoDriver change is
            // skipped for driving events.
            this.SuspendReparseEvents();
            foreach (AnalogueEvent ae in this.EventList)
            {
                ae.ActivityState = actState;
            }

            this.ResumeReparseEvents();
        }


        #endregion





        #region Event handlers
        /// <summary>
        /// Used to respond to the Updated event of the AnalogueEvent class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ae_EventUpdated(object sender, EventArgs e)
		{
			this.OnEventUpdated();
			this.reparseEvents();
        }
        #endregion

    }
}
