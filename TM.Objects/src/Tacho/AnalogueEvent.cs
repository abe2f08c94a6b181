using System;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Objects.Tacho
{
	/// <summary>
	/// The AnalogueEvent class represents an event within the drivers duty status, and is a memeber
	/// of the AnalogueEventCollection, which itself belongs to a particular AnalogueImage.
	/// </summary>
	public class AnalogueEvent : IComparable
	{
		/// <summary>
		/// Class constructor assigning some infomraiton that simply cannot be changed afdter the event 
		/// has been instantiated.
		/// </summary>
		/// <param name="aec">An instance of the tables AnalogueEventCollection object.</param>
		/// <param name="eMode">The activity mode of the object (available, break, drive or work)</param>
		/// <param name="eTime">The time that the activity statrted.</param>
		/// <param name="eMessage">A simple message that is retained but not used by the Analogue_Analyser</param>
		public AnalogueEvent( AnalogueEventCollection aec,
			AnalogueEventModes eMode,
			DateTime eTime,
			string eMessage,
			bool fromChart,
			ActivityStates activityState )
		{
			aeCollection = aec;
			mode = eMode;
			eventTime = eTime;
			length = new TimeSpan(0);
			message = eMessage;
			this.fromChart = fromChart;
			this.activityState = activityState;
			// A driving event can never be held as co-driver; the state is moved to DriverCrew
			// here and the setters refuse the same combination later.
			this.checkActivityStateValid();

			// The hash covers the record id, mode, time, length, message, chart flag and state,
			// and is rebuilt only on construction and after a successful save.
			hashCode = getHash();
		}

		public AnalogueEvent( AnalogueEventCollection aec,
			AnalogueEventModes eMode,
			DateTime eTime,
			TimeSpan eLength,
			string eMessage,
			bool fromChart,
			ActivityStates activityState )
		{
			aeCollection = aec;
			mode = eMode;
			eventTime = eTime;
			length = eLength;
			message = eMessage;
			this.fromChart = fromChart;
			this.activityState = activityState;
			this.checkActivityStateValid();

			hashCode = getHash();
		}

		public AnalogueEvent( AnalogueEventCollection aec, string eMode, int eTimeSecs, int eLengthSecs, string eMessage, bool fromChart, ActivityStates activityState )
		{
			aeCollection = aec;
			mode = GetMode(eMode);
			// The seconds are added on top of one day, so 0 seconds gives 1 January 1900 00:00 and
			// 90000 seconds gives 2 January 01:00; ts.Days is used as the day of the month, so
			// values of 31 days or more would not form a valid date.
			TimeSpan ts = new TimeSpan(1, 0, 0, eTimeSecs);
			eventTime = new DateTime( 1900, 1, ts.Days, ts.Hours, ts.Minutes, ts.Seconds );

			length = new TimeSpan(0, 0, eLengthSecs);
			message = eMessage;
			this.fromChart = fromChart;
			this.activityState = activityState;
			this.checkActivityStateValid();

			hashCode = getHash();
		}

		public AnalogueEvent( AnalogueEventCollection aec, long lkRecId, string eMode, DateTime eTime, int eLengthSecs, string eMessage, bool fromChart, ActivityStates activityState )
		{
			aeCollection = aec;
			lk_rec_id = lkRecId;
			mode = GetMode(eMode);
			eventTime = eTime;
			length = new TimeSpan(0, 0, eLengthSecs);
			message = eMessage;
			this.fromChart = fromChart;
			this.activityState = activityState;
			this.checkActivityStateValid();

			hashCode = getHash();
		}

		private void checkActivityStateValid()
		{
			if ( this.mode == AnalogueEventModes.Driving && this.activityState == ActivityStates.CoDriver )
			{
				this.activityState = ActivityStates.DriverCrew;
			}
		}



		/// <summary>
		/// Builds a hash code from the event's data; it is refreshed whenever the event is
		/// created or saved to the database.
		/// </summary>
		/// <returns></returns>
		private int getHash()
		{
			string fulldata = String.Empty;
			string sep = "|";

			fulldata +=	lk_rec_id.ToString() + sep;

			fulldata +=	mode.ToString() + sep;
			fulldata +=	eventTime.ToString() + sep;
			fulldata +=	length.ToString() + sep;
			fulldata +=	message + sep;
			fulldata +=	fromChart.ToString() + sep;
			fulldata +=	activityState.ToString() + sep;

			return fulldata.GetHashCode();
		}





		private AnalogueEventCollection aeCollection;
		/// <summary>
		/// Returns a handle to the VelvoVex.SqlConnection object used to communicate to the 
		/// database.
		/// </summary>
		private VelvoVex.SQL.SqlConnection sqlCon
		{
			get
			{
				return aeCollection.sqlCon;
			}
		}


		private long lk_rec_id = 0;
		public long LkRecId
		{
			get
			{
				return lk_rec_id;
			}
		}

		private bool endMarker = false;
		public bool EndMarker
		{
			get
			{
				return endMarker;
			}
		}
		/// <summary>
		/// Used to store the activity of the driver at the time.
		/// </summary>
		private AnalogueEventModes mode;

		/// <summary>
		/// Returns the drivers duty status
		/// </summary>
		public AnalogueEventModes Mode
		{
			get
			{
				return mode;
			}
			set
			{
                if (mode != value)
                {
                    // The change is ignored rather than converting the state, so a co-driver event
                    // keeps its current mode.
                    if (value == AnalogueEventModes.Driving && this.ActivityState == ActivityStates.CoDriver)
                    {
                        return;
                    }

                    mode = value;
                    OnUpdated();
                    aeCollection.setEventsDirty();
                }
			}
		}

		/// <summary>
		/// Holds the activity start time.
		/// </summary>
		private DateTime eventTime;

		/// <summary>
		/// Returns the start time of the driver activity.
		/// </summary>
		public DateTime EventTime
		{
			get
			{
				return eventTime;
			}
			set
			{
				if ( eventTime != value )
				{
					eventTime = value;
					OnUpdated();
					aeCollection.setEventsDirty();
				}
			}
		}


		/// <summary>
		/// Internal storage of the activity length.
		/// </summary>
		private TimeSpan length;

		/// <summary>
		/// Returns the length of the driver activity
		/// </summary>
		public TimeSpan Length
		{
			get
			{
				return length;
			}
			// No Updated event is raised here, because lengths are recomputed from start times
			// during reparsing and raising one would trigger another reparse.
			set
			{
				length = value;
			}
		}

		/// <summary>
		/// The message field is not required for the Analogue_Analyser but exists to allow operators to 
		/// record a reason as to why the was a change made to the drivers duty record.
		/// </summary>
		private string message;

		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				if ( message != value )
				{
					message = value;
					OnUpdated();
				}
			}
		}

		private ActivityStates activityState;

		public ActivityStates ActivityState
		{
			get
			{
				return activityState;
			}
			set
			{
                if (activityState != value)
                {
                    if (value == ActivityStates.CoDriver && this.Mode == AnalogueEventModes.Driving)
                    {
                        return;
                    }

                    // OnUpdated always clears fromChart, so the flag is saved first and put back,
                    // keeping a change of crew role from marking the event as edited.
                    bool fromChart = this.fromChart;

                    activityState = value;

                    this.OnUpdated();

                    this.fromChart = fromChart;

                    aeCollection.setEventsDirty();

                    // check to see if the previous event is a place record
                    AnalogueEvent previous = aeCollection.GetPrevious(this);
                    if (previous != null && previous.IsPlaceRecord)
                    {
                        // Start and end of duty records are updated through the field, not the
                        // property, so they take the new role without raising Updated or spreading
                        // further along the list.
                        previous.activityState = activityState;
                    }

                    // check to see if the next event is a place record
                    AnalogueEvent next = aeCollection.GetNext(this);
                    if (next != null && next.IsPlaceRecord)
                    {
                        next.activityState = activityState;
                    }

                }
			}
		}

		private bool fromChart = false;

		public bool FromChart
		{
			get
			{
				return fromChart;
			}
			set
			{
				fromChart = value;
			}
		}


		private int hashCode = 0;


		/// <summary>
		/// Returns the time that the driver activity ended
		/// </summary>
		public System.DateTime EventEndTime
		{
			get
			{
				return eventTime.Add(Length);
			}
		}


		/// <summary>
		/// Returns the length of the activity in seconds.
		/// </summary>
		public int LengthSeconds
		{
			get
			{
				return (int) length.TotalSeconds;
			}
		}

		public bool InDatabase
		{
			get
			{
				if ( lk_rec_id == 0 )
				{
					return false;
				}
				return true;
			}
		}

		public bool IsDirty
		{
			get
			{
				// Always true, so updateDatabase never skips the write.
				return true;
			}
		}


		/// <summary>
		/// Returns the EventTime after adjusting for the time zone.
		/// This required when saving the event to the database.
		/// </summary>
		public DateTime EventTimeUtc
		{
			get
			{
				TimeSpan tz = this.aeCollection.analogueImage.TimeZoneOffset;
				// The offset is subtracted on save and added back on load, so stored times differ
				// from displayed times by the image's time zone offset.
				return eventTime.Subtract(tz);
			}
		}

		private System.Windows.Forms.Control uiContorl;

		public System.Windows.Forms.Control EventControl
		{
			get
			{
				return uiContorl;
			}
			set
			{
				uiContorl = value;
			}
		}




		internal void SetAsEndMarker()
		{
			endMarker = true;
		}


		/// <summary>
		/// Converts the activity mode from its string representation to its enum type.  The 
		/// conversion to enum type makes the code much easier to read and keep consistent.
		/// </summary>
		/// <param name="sMode"></param>
		/// <returns></returns>
		static public AnalogueEventModes GetMode( string sMode )
		{
			switch( sMode )
			{
				case "W":
				case "Work":
				case "Working":
					return AnalogueEventModes.Work;

				// An empty or single space mode is read as rest.
				case "":
				case " ":
				case "R":
				case "B":
				case "Rest":
				case "Break":
					return AnalogueEventModes.Rest;

				case "P":
				case "A":
				case "Available":
					return AnalogueEventModes.Available;

				case "D":
				case "Driving":
					return AnalogueEventModes.Driving;

				case "S":
				case "Start":
					return AnalogueEventModes.Start;

				case "E":
				case "End":
					return AnalogueEventModes.End;

				// Any unrecognised mode falls back to Work after logging, so bad data never stops
				// a load.
				default:
					Console.WriteLine("******************************************************");
					Console.WriteLine("Analogue Analogue Analyser ERROR!");
					Console.WriteLine("Analogue Event mode '" + sMode + "' is not recognised." );
					return AnalogueEventModes.Work;	
			}

		}

		static public ActivityStates GetActivityState( string sState )
		{
			switch( sState )
			{
				case "DS":
				case "DriverSingle":
				case "Driver Single":
					return ActivityStates.DriverSingle;

				case "DC":
				case "DriverCrew":
				case "Driver Crew":
					return ActivityStates.DriverCrew;

				case "CD":
				case "CoDriver":
				case "Co-Driver":
					return ActivityStates.CoDriver;

				// Any unrecognised state falls back to DriverSingle after logging.
				default:
					Console.WriteLine("******************************************************");
					Console.WriteLine("Analogue Analyser ERROR!");
					Console.WriteLine("Analogue GetActivityState '" + sState + "' is not recognised." );
					return ActivityStates.DriverSingle;	
			}
		}



		/// <summary>
		/// The AnalogueEvent objects can only save itself to the database through this method
		/// which will handle the task of deciding whether it should INSERT or UPDATE the activity.
		/// </summary>
		/// <returns></returns>
		internal bool Save(string vehCode)
		{
			// The end marker is built in memory during reparsing and never written to the table.
			if ( this.EndMarker )
			{
				return true;
			}
			
			if ( this.InDatabase )
			{
				return updateDatabase(vehCode);
			}
			
			return insertDatabase(vehCode);
		}
		

		/// <summary>
		/// Function of the Save function, used by an empty AnalogueEvent object.
		/// </summary>
		/// <returns></returns>
		private bool insertDatabase(string vehCode)
		{
			string sql = "INSERT INTO at_chart_periods (";

			sql += "lk_img_id, ";
			sql += "event_type, ";
			sql += "event_time, ";
			sql += "event_length, ";
			sql += "message, ";
			sql += "from_chart, ";
			sql += "activity_state, ";
            sql += "veh_code) ";

			sql += "VALUES (";

			// Values are concatenated into the SQL text; the message and vehicle code go through
			// Escape, while the other values come from numbers, enums and booleans.
			sql += "'" + aeCollection.analogueImage.LkRecordId.ToString() + "', ";
			sql += "'" + this.Mode.ToString() + "', ";
			sql += "'" + CommonFunctions.DateTimeToString( this.EventTimeUtc ) + "', ";
			sql += "'" + this.Length.TotalSeconds.ToString() + "', ";
			sql += "'" + VelvoVex.SQL.SqlFunc.Escape(this.Message ?? String.Empty) + "', ";
			sql += "'" + this.fromChart.ToString() + "', ";
			sql += "'" + ( (byte) this.activityState ).ToString() + "', ";
            sql += "'" + VelvoVex.SQL.SqlFunc.Escape(vehCode) + "') ";

			bool ok = sqlCon.ExecuteNoReturn(sql);

			if ( ok )
			{
				// The new id makes InDatabase true, so the next Save updates this row instead of
				// inserting another one.
				lk_rec_id = sqlCon.GetLastAutoIncrement64("at_chart_periods", "lk_rec_id"); 

                this.hashCode = getHash();
			}

			return ok;
		}


		/// <summary>
		/// Function of Save().
		/// </summary>
		/// <returns></returns>
		private bool updateDatabase(string vehCode)
		{
			if ( !this.IsDirty )
			{
				return true;
			}

			string sql = "UPDATE at_chart_periods SET ";
			sql += "event_type = '" + this.Mode.ToString() + "', ";
			sql += "event_time = '" + CommonFunctions.DateTimeToString( this.EventTimeUtc ) + "', ";
			sql += "event_length = '" + this.Length.TotalSeconds.ToString() + "', ";
			sql += "message = '" + VelvoVex.SQL.SqlFunc.Escape(this.Message ?? String.Empty) + "', ";
			sql += "from_chart = '" + this.FromChart.ToString() + "', ";
			sql += "activity_state = '" + ( (byte) this.activityState ).ToString() + "', ";
            sql += "veh_code = '" + VelvoVex.SQL.SqlFunc.Escape(vehCode) + "' ";
            sql += "WHERE lk_rec_id = '" + this.LkRecId.ToString() + "'";

			bool ok = sqlCon.ExecuteNoReturn(sql);

			if ( ok )
			{
				this.hashCode = getHash();
			}

			return ok;
		}



		/// <summary>
		/// This event is used by the AnalogueEventCollection object, when the user has requested to
		/// delete this activity.
		/// </summary>
		public event EventHandler Deleted;

		/// <summary>
		/// This event is used by the AnalogueEventCollection object, when the user has modified the
		/// start time, duration or activity of this event.  The AnalogueEvent object should be
		/// careful NOT to raise an event for any change to the Length property since this
		/// indirectly updated from the StartTime, and may necessitate the race condition of
		/// the Length property raising a change in the StartTime and vice versa.
		/// </summary>
		public event EventHandler Updated;



		/// <summary>
		/// Function used to raise the AnalogueEvent.Deleted event.
		/// </summary>
		private void OnDeleted()
		{
			if ( Deleted != null )
			{
				Deleted( this, new EventArgs() );
			}

			// also raise the deleted event belonging to the collection object.
			aeCollection.OnEventDeleted();
		}

		/// <summary>
		/// Used internal, when a duty event is first being set-up.
		/// </summary>
		protected internal void OnUpdated()
		{
			// Every tracked change clears the chart flag, marking the event as no longer exactly
			// as read from the chart.
			this.fromChart = false;

			if ( Updated != null )
			{
				Updated( this, new EventArgs() );
			}
		}

		/// <summary>
		/// IsPlaceRecord returns true if this activity is a start of duty or an end of duty event.
		/// </summary>
		public bool IsPlaceRecord
		{
			get
			{
				if ( Mode == AnalogueEventModes.Start || Mode == AnalogueEventModes.End )
				{
					return true;
				}
				
				return false;
			}
		}

		/// <summary>
		/// When an event is a duty record (e.g. a normal activity), IsActivityRecord returns true.
		/// </summary>
		public bool IsActivityRecord
		{
			get
			{
				return !IsPlaceRecord;
			}
		}

		/// <summary>
		/// Some events can be deleted, other events cannot... also some events can be changed others cannot.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				if ( this.aeCollection.analogueImage.ReadOnly )
				{
					return true;
				}

				else if ( this.IsPlaceRecord )
				{ 
					return true;
				}

				else if ( endMarker )
				{
					return true;
				}

				return false;
			}
		}



		/// <summary>
		/// On Start of Duty, End of Duty, and End Marker events cannot be deleted, since deleting 
		/// one of these event deletes essential information about the drivers duty.
		/// </summary>
		public bool CanDelete
		{
			get
			{

				if ( this.IsPlaceRecord )
				{ 
					return false;
				}

				else if ( endMarker )
				{
					return false;
				}

				return true;
			}
		}


        /// <summary>
        /// Deletes this AnalogueEvent object.
        /// </summary>
        /// <remarks>
        /// <para>Deleting this object causes it to be removed from the parent 
        /// AnalogueEventCollection object.  The database is not updated with the deletion
        /// until the driver activtiy is saved to the database.</para>
        /// </remarks>
        public void Delete()
        {
            this.Delete(false);
        }

		/// <summary>
		/// Another object has request the deletion this 
		/// </summary>
		public void Delete( bool ignoreValidation )
		{
			// cleanRestEvents and StripOutSimilarEvents pass true so they can remove events that a
			// user could not delete.
			if ( !ignoreValidation && !this.CanDelete )
			{
				return;
			}
			// The collection removes the event and queues it in DeletedEvents, so the database row
			// is only deleted on the next save.
			aeCollection.DeleteEvent(this);
			this.OnDeleted();
			aeCollection.setEventsDirty();
		}


		public int CompareTo( object obj )
		{
			AnalogueEvent ae = (AnalogueEvent) obj;

			int rslt = this.EventTime.CompareTo( ae.eventTime );

			if ( rslt != 0 )
			{
				return rslt; 
			}


			// At equal times the end marker sorts after everything else, then Start comes before
			// activities and End after them; two equal activities compare as 0 and may change
			// order in the unstable ArrayList sort.
			if ( this.EndMarker )
			{
				return +1;
			}

			else if ( ae.EndMarker )
			{
				return -1;
			}



			if ( this.IsPlaceRecord )
			{
				if ( this.Mode == AnalogueEventModes.Start )
				{
					return -1;
				}
				return 1;
			}

			else if ( ae.IsPlaceRecord )
			{
				if ( ae.Mode == AnalogueEventModes.Start )
				{
					return +1;
				}
				return -1;
			}

			return 0;
		}
	}


}
