/*
 * Turns generic server story records into typed objects for tachograph data, and builds new
 * working-time records on the client. StoryBase keeps a record's eight raw columns c0 to c7
 * together with its time, member, duty flag and state. Each subclass gives some of those columns
 * meaningful names. Create reads the server's record-type string to choose the subclass, and
 * CreateWTD sends a working-time activity to PlaceDaily or Activity, which set codes and shift
 * whole-minute times. StoryList sorts stories by time through CompareTo, and StorySummary holds
 * ten per-period counters with their total.
 */
using System;
using System.Collections.Generic;

namespace TM.Tacho.Story
{
    /// <summary>
    /// Activity gives names to columns: C0 is the activity code, C1 to C4 are slot, drive state,
    /// card inserted and manual entry, and C5 is a length string.
    /// </summary>
    public class Activity : StoryBase
    {
        public Activity(TM.Server.WebService4.TGStory story) : base(story) { }
        public Activity() : base(StoryRecordTypes.Activity) { }

        /// <summary>
        /// Builds a client-side activity for a working-time entry; unlike Create, it throws
        /// NotSupportedException for values it does not map.
        /// </summary>
        public static Activity CreateWTD(int memCode, DateTime t, TM.Objects.WTDActivty wtdAct, bool onServer)
        {
            Activity wta = new Activity();

            // The multi-crew variants share their single-crew codes, so MultiDriving and Driving
            // give the same "d" record.
            switch (wtdAct)
            {
                case TM.Objects.WTDActivty.Driving:
                case TM.Objects.WTDActivty.MultiDriving:
                    wta.ActivityCode = ActivityDriving;
                    break;

                case TM.Objects.WTDActivty.Working:
                case TM.Objects.WTDActivty.MultiWorking:
                    wta.ActivityCode = ActivityWork;
                    break;

                case TM.Objects.WTDActivty.Resting:
                    wta.ActivityCode = ActivityRest;
                    break;

                default:
                    throw new NotSupportedException(string.Format("Story.Acttivity CreateWTD member={0} time={1} activity={2}", memCode, t, wtdAct)); // //$NON-NLS-1$
            }

            // The time is set before the shift below, which moves a whole-minute time such as
            // 08:00:00 to 08:00:30; a time with seconds is left unchanged.
            wta.AtTimeDate = t;
            wta.onDuty = 1;
            wta.ManualEntry = 1;
            wta.MemberCode = memCode;
            // ManualEntry writes the same c4 field, so this later assignment leaves C4 and
            // ManualEntry at 32.
            wta.c4 = 32;

            // The server flag chooses the state here, so these records are never Processed, unlike
            // records built from TGStory.
            if (onServer) wta.State = StoryState.Submitted;
            else wta.State = StoryState.Client;

            // separate events at same time
            if (wta.AtTimeDate.Second == 0)
                wta.AtTimeDate = wta.AtTimeDate.AddSeconds(30);
            return wta;
        }
        /// <summary>
        /// CreateWTD never produces ActivityAvailability; that code only arrives on records read
        /// from the server.
        /// </summary>
        public const string ActivityWork = "w"; // //$NON-NLS-1$
        public const string ActivityRest = "r"; // //$NON-NLS-1$
        public const string ActivityDriving = "d"; // //$NON-NLS-1$
        public const string ActivityAvailability = "a"; // //$NON-NLS-1$

        public string ActivityCode
        {
            get { return C0; }
            set { C0 = value; }
        }

        public short Slot
        {
            get { return C1; }
            set { C1 = value; }
        }

        public short DriveState
        {
            get { return C2; }
            set { C2 = value; }
        }

        public short CardInserted
        {
            get { return C3; }
            set { C3 = value; }
        }

        public short ManualEntry
        {
            get { return C4; }
            set { C4 = value; }
        }

        public string Length
        {
            get { return C5; }
            set { C5 = value; }
        }
    }

    /// <summary>
    /// Infringement is read-only and is used for Infringe, ChartIngringe and ManualInfringe
    /// records.
    /// </summary>
    public class Infringement : StoryBase
    {
        public Infringement(TM.Server.WebService4.TGStory story)
            : base(story)
        { }

        public string InfringeCode
        {
            get { return C0; }
        }

        public string ManualDescription
        {
            get { return C5; }
        }

        /// <summary>
        /// Only the record type decides this; Infringe and ChartIngringe records both return false.
        /// </summary>
        public Boolean IsManualInfringment
        {
            get 
            {
                return this.RecType == StoryRecordTypes.ManualInfringe;
            }
        }

    }

    public class PlaceDaily : StoryBase
    {
        /// <summary>
        /// These are the event codes held in C0; CreateWTD only produces the two WTD codes.
        /// </summary>
        public const string PlaceBeginAssumed   = "babv";
        public const string PlaceBeginCardInserted  = "bci";
        public const string PlaceBeginManuallyEntered = "bme";
        public const string PlaceEndAssumed       = "eabv";
        public const string PlaceEndCardWithdrawn = "ecw";
        public const string PlaceEndManuallyEntered = "eme";
        public const string PlaceBeginWTD            = "bwtd";
        public const string PlaceEndWTD              = "ewtd";

        public PlaceDaily(TM.Server.WebService4.TGStory story) : base(story) { }
        public PlaceDaily() : base(StoryRecordTypes.PlaceDaily) { }

        /// <summary>
        /// Builds a start- or end-of-day record; any other activity value throws
        /// NotSupportedException.
        /// </summary>
        public static PlaceDaily CreateWTD(int memCode, DateTime t, TM.Objects.WTDActivty wtdAct, bool onServer)
        {
            PlaceDaily pd = new PlaceDaily();
            int timeIncrement = 0;

            switch (wtdAct)
            {
                case TM.Objects.WTDActivty.StartOfDay:
                    pd.Event = PlaceBeginWTD;
                    // The offsets give whole-minute events in a fixed order: start at :10, end at
                    // :15, then an activity from Activity.CreateWTD at :30.
                    timeIncrement = 10;
                    break;

                case TM.Objects.WTDActivty.EndOfDay:
                    pd.Event = PlaceEndWTD;
                    timeIncrement = 15;
                    break;

                default:
                    throw new NotSupportedException(string.Format("Story.PlaceDaily CreateWTD member={0} time={1} activity={2}", memCode, t, wtdAct)); // //$NON-NLS-1$
            }    

            // As in Activity.CreateWTD, the time is stored first and then shifted; 08:00:00
            // becomes 08:00:10 for a start and 08:00:15 for an end.
            pd.AtTimeDate = t;
            pd.onDuty = 1;
            pd.MemberCode = memCode;
            // PlaceDaily has no manual-entry property, but it writes the same value 32 into c4.
            pd.c4 = 32;

            if (onServer) pd.State = StoryState.Submitted;
            else pd.State = StoryState.Client;
            
            // separate events at same time
            if (pd.AtTimeDate.Second == 0)
                pd.AtTimeDate = pd.AtTimeDate.AddSeconds(timeIncrement);

            return pd;
        }

        public string Event
        {
            get { return C0; }
            set { C0 = value; }
        }

        public short Country
        {
            get { return C1; }
            set { C1 = value; }
        }

        public short Region
        {
            get { return C2; }
            set { C2 = value; }
        }

        public string Odometer
        {
            get { return C5; }
            set { C5 = value; }
        }
    }

    public class Special : StoryBase
    {
        public Special(TM.Server.WebService4.TGStory story)
            : base(story) { }

        public string SpecificType
        {
            get { return C0; }
        }
    }

    /// <summary>
    /// Speed is read-only over server columns: C0 holds the duration as a string, and C1 and C2
    /// hold the maximum and average.
    /// </summary>
    public class Speed : StoryBase
    {
        public Speed(TM.Server.WebService4.TGStory story)
            : base(story) { }

        public string DurationSecs
        {
            get { return C0; }
        }

        /// <summary>
        /// The short column is widened to int, so the range stays that of a short.
        /// </summary>
        public int MaxSpeed
        {
            get { return C1; }
        }

        public int AverageSpeed
        {
            get { return C2; }
        }
    }

    /// <summary>
    /// StoryBase is a generic record whose columns mean different things for each record type; the
    /// subclasses only rename them.
    /// </summary>
    public class StoryBase : IComparable
    {
        private long storyyRecID;
        private StoryRecordTypes storyType;
        private DateTime atTimeDate;
        private long origID;

        /// <summary>
        /// The short and int columns default to zero, and the string columns start empty so new
        /// client records have no null text.
        /// </summary>
        protected short c1, c2, c3, c4;
        protected int c6, onDuty, regNation;
        protected string c0 = string.Empty, c5 = string.Empty, c7 = string.Empty;
        protected string vehCode = string.Empty;
        protected string regNumber = string.Empty;

        private StoryState clientState;

        private int memberCode;

        /// <summary>
        /// Columns are copied as sent by the server, so a null string there replaces the empty
        /// default; regNumber and regNation are not set from the record.
        /// </summary>
        protected StoryBase(TM.Server.WebService4.TGStory tgstory)
        {
            storyyRecID = tgstory.recID;
            this.MemberCode = tgstory.memCode;
            storyType = GetStoryType(tgstory.recType);
            atTimeDate = tgstory.atTimeDate;
            origID = tgstory.origID;
            c0 = tgstory.c0;
            c1 = tgstory.c1;
            c2 = tgstory.c2;
            c3 = tgstory.c3;
            c4 = tgstory.c4;
            c5 = tgstory.c5;
            c6 = tgstory.c6;
            c7 = tgstory.c7;
            onDuty = tgstory.onDuty;
            vehCode = tgstory.vehCode;

            // Every record read from the server starts as Processed.
            this.State = StoryState.Processed;
        }

        /// <summary>
        /// Used for records built locally; only the type is set, and time, member and columns stay
        /// at their defaults until the caller fills them.
        /// </summary>
        protected StoryBase(StoryRecordTypes type)
        {
            storyType = type;
            this.State = StoryState.Processed;
        }

        public StoryState State
        {
            get { return clientState; }
            // Only subclasses can change the state; CreateWTD uses this to mark records Submitted
            // or Client.
            protected set { clientState = value; }
        }

        /// <summary>
        /// The copy is always a plain StoryBase, not the subclass of sty, so type checks such as
        /// "is Activity" fail on it; State is not copied and stays Processed.
        /// </summary>
        public static StoryBase Copy(StoryBase sty)
        {
            // create new instance
            StoryBase nsty = new StoryBase(sty.RecType);

            nsty.RecID = sty.RecID;
            nsty.MemberCode = sty.MemberCode;
            nsty.atTimeDate = sty.AtTimeDate;
            nsty.origID = sty.OrigID;
            nsty.c0 = sty.C0;
            nsty.c1 = sty.C1;
            nsty.c2 = sty.C2;
            nsty.c3 = sty.C3;
            nsty.c4 = sty.C4;
            nsty.c5 = sty.C5;
            nsty.c6 = sty.C6;
            nsty.c7 = sty.C7;
            nsty.onDuty = sty.OnDuty;
            nsty.vehCode = sty.vehCode;
            nsty.regNumber = sty.regNumber;
            nsty.regNation = sty.regNation;
            return nsty;
        }

        public long RecID
        {
            get { return this.storyyRecID; }
            set { this.storyyRecID = value; }
        }


        /// <summary>
        /// Only code in this assembly can change the member, for example the factory methods.
        /// </summary>
        public int MemberCode
        {
            get { return this.memberCode; }
            internal set { this.memberCode = value; }
        }

        public StoryRecordTypes RecType
        {
            get { return this.storyType; }
        }

        public DateTime AtTimeDate
        {
            get { return this.atTimeDate; }
            set { this.atTimeDate = value; }
        }

        public long OrigID
        {
            get { return this.origID; }
        }

        public string C0
        {
            get { return this.c0; }
            set { this.c0 = value; }
        }

        public short C1
        {
            get { return this.c1; }
            set { this.c1 = value; }
        }

        public short C2
        {
            get { return this.c2; }
            set { this.c2 = value; }
        }

        public short C3
        {
            get { return this.c3; }
            set { this.c3 = value; }
        }

        public short C4
        {
            get { return this.c4; }
            set { this.c4 = value; }
        }

        public string C5
        {
            get { return this.c5; }
            set { this.c5 = value; }
        }

        public int C6
        {
            get { return this.c6; }
            set { this.c6 = value; }
        }

        public string C7
        {
            get { return this.c7; }
            set { this.c7 = value; }
        }

        public int OnDuty
        {
            get { return this.onDuty; }
            set { this.onDuty = value; }
        }

        /// <summary>
        /// ToLocalTime treats a time of Unspecified kind as UTC, so server times are shown
        /// converted to the machine's zone.
        /// </summary>
        public DateTime LocalTime
        {
            get { return this.atTimeDate.ToLocalTime(); }
        }

        /// <summary>
        /// Only an OnDuty value of exactly 1 counts; any other value, including 2, gives false.
        /// </summary>
        public bool IsOnDuty
        {
            get
            {
                if (this.OnDuty != 1)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Start and end of day go to PlaceDaily and work activities go to Activity; any other
        /// value, and any exception from the builders, gives null instead of an error.
        /// </summary>
        public static StoryBase CreateWTD(int memCode, TM.Objects.WTDActivty activity, DateTime t, bool onServer)
        {
            try
            {
                switch (activity)
                {
                    case TM.Objects.WTDActivty.StartOfDay:
                    case TM.Objects.WTDActivty.EndOfDay:
                        return PlaceDaily.CreateWTD(memCode, t, activity, onServer);

                    case TM.Objects.WTDActivty.Driving:
                    case TM.Objects.WTDActivty.MultiDriving:
                    case TM.Objects.WTDActivty.Working:
                    case TM.Objects.WTDActivty.MultiWorking:
                    case TM.Objects.WTDActivty.Resting:
                        return Activity.CreateWTD(memCode, t, activity, onServer);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the subclass from the server's type string; "event" and "fault" records, unknown
        /// strings (GetStoryType throws) and any failure in a constructor all give null.
        /// </summary>
        public static StoryBase Create(TM.Server.WebService4.TGStory tgstory)
        {
            try
            {
                StoryRecordTypes strType = GetStoryType(tgstory.recType);
                switch (strType)
                {
                    case StoryRecordTypes.Activity:
                        return new Activity(tgstory);
                    case StoryRecordTypes.PlaceDaily:
                        return new PlaceDaily(tgstory);
                    case StoryRecordTypes.Infringe:
                    case StoryRecordTypes.ChartIngringe:
                        return new Infringement(tgstory);
                    case StoryRecordTypes.ManualInfringe:
                        return new Infringement(tgstory);
                    case StoryRecordTypes.Warning:
                        return new Warning(tgstory);
                    case StoryRecordTypes.Special:
                        return new Special(tgstory);
                    case StoryRecordTypes.Speed:
                        return new Speed(tgstory);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Orders stories by AtTimeDate only; equal times, a null argument or an object that is not
        /// a story all compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is StoryBase)
            {
                StoryBase sb = (StoryBase)obj;

                if (this.atTimeDate < sb.atTimeDate)
                    return -1;
                else if (this.atTimeDate > sb.atTimeDate)
                    return 1;
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// Checks only the hour and minute, so an activity shifted to 00:00:30 by CreateWTD still
        /// counts as a midnight event; other record types never do.
        /// </summary>
        public static bool IsMidightEvent(StoryBase sty)
        {
            if (sty.RecType != StoryRecordTypes.Activity)
                return false;

            if (sty.AtTimeDate.Hour == 0 && sty.AtTimeDate.Minute == 0)
                return true;

            return false; ;
        }

        /// <summary>
        /// Compares to the minute, so 08:00:10 and 08:00:30 match and the CreateWTD second offsets
        /// do not separate them here; a null argument gives false.
        /// </summary>
        public static bool SameTime(StoryBase sty1, StoryBase sty2)
        {
            if ((sty1 == null) || (sty2 == null))
                return false;

            if (sty1.AtTimeDate.Date != sty2.AtTimeDate.Date) 
                return false;

            if (sty1.AtTimeDate.Hour != sty2.AtTimeDate.Hour)
                return false;

            if (sty1.AtTimeDate.Minute != sty2.AtTimeDate.Minute)
                return false;

            return true;
        }

        /// <summary>
        /// The match is exact and case-sensitive; null or any other string throws, which Create and
        /// StorySummary depend on.
        /// </summary>
        public static StoryRecordTypes GetStoryType(string storyType)
        {
            if (storyType == "activity") // //$NON-NLS-1$
                return StoryRecordTypes.Activity;
            else if (storyType == "placeDaily") // //$NON-NLS-1$
                return StoryRecordTypes.PlaceDaily;
            else if (storyType == "special") // //$NON-NLS-1$
                return StoryRecordTypes.Special;
            else if (storyType == "speed") // //$NON-NLS-1$
                return StoryRecordTypes.Speed;
            else if (storyType == "infringe") // //$NON-NLS-1$
                return StoryRecordTypes.Infringe;
            else if (storyType == "manualInfringe") // //$NON-NLS-1$
                return StoryRecordTypes.ManualInfringe;
            else if (storyType == "chartInfringe") // //$NON-NLS-1$
                return StoryRecordTypes.ChartIngringe;
            else if (storyType == "event") // //$NON-NLS-1$
                return StoryRecordTypes.Event;
            else if (storyType == "fault") // //$NON-NLS-1$
                return StoryRecordTypes.Fault;
            else if (storyType == "warning") // //$NON-NLS-1$
                return StoryRecordTypes.Warning;
            else
                throw new Exception("Invalid StoryRecordType: " + storyType); // //$NON-NLS-1$
        }

        /// <summary>
        /// ManualInfringe has no case here, so it and any other value without a case give an empty
        /// string rather than a string GetStoryType accepts.
        /// </summary>
        public static string GetStoryTypeString(StoryRecordTypes type)
        {
            switch (type)
            {
                case StoryRecordTypes.Activity:
                    return "activity"; // //$NON-NLS-1$
                case StoryRecordTypes.PlaceDaily:
                    return "placeDaily"; // //$NON-NLS-1$
                case StoryRecordTypes.Special:
                    return "special"; // //$NON-NLS-1$
                case StoryRecordTypes.Speed:
                    return "speed"; // //$NON-NLS-1$
                case StoryRecordTypes.Infringe:
                    return "infringe"; // //$NON-NLS-1$
                case StoryRecordTypes.ChartIngringe:
                    return "chartInfringe"; // //$NON-NLS-1$
                case StoryRecordTypes.Event:
                    return "event"; // //$NON-NLS-1$
                case StoryRecordTypes.Fault:
                    return "fault"; // //$NON-NLS-1$
                case StoryRecordTypes.Warning:
                    return "warning"; // //$NON-NLS-1$
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// StoryList is a typed wrapper over CollectionBase, so only StoryBase objects pass through
    /// these Add, Remove and indexer members.
    /// </summary>
    public class StoryList : System.Collections.CollectionBase
    {
        public StoryList()
        {
        }

        public void Add(StoryBase story)
        {
            this.List.Add(story);
        }

        public void Remove(StoryBase story)
        {
            this.List.Remove(story);
        }

        public StoryBase this[int index]
        {
            get { return (StoryBase)this.List[index]; }
        }

        /// <summary>
        /// Uses CompareTo, so the order is by time; ArrayList.Sort does not keep the order of equal
        /// times, so the second offsets from CreateWTD are what order same-minute WTD events.
        /// </summary>
        public void Sort()
        {
            InnerList.Sort();
        }

        /// <summary>
        /// GetFirst and GetLast return items by position, so they only give the earliest and latest
        /// stories after Sort; an empty list gives null.
        /// </summary>
        public StoryBase GetFirst()
        {
            if (this.Count > 0)
                return this[0];

            return null;
        }

        public StoryBase GetLast()
        {
            if (this.Count > 0)
                return this[this.Count - 1];

            return null;
        }

        /// <summary>
        /// Returns the first Activity in the current list order, not the earliest by time unless
        /// the list is sorted; null if there is none.
        /// </summary>
        public StoryBase GetFirstActivity()
        {
            foreach (StoryBase story in this)
            {
                if (story.RecType == StoryRecordTypes.Activity)
                    return story;
            }
            return null;
        }
    }

    /// <summary>
    /// StorySummary holds ten int counters for one member, record type and period; the period
    /// strings below are the expected values, but the constructor copies whatever the server sends.
    /// </summary>
    public class StorySummary
    {
        public const string PeriodDay = "day"; // //$NON-NLS-1$
        public const string PeriodWeek = "week"; // //$NON-NLS-1$
        public const string PeriodMonth = "month"; // //$NON-NLS-1$
        public const string PeriodYear = "year"; // //$NON-NLS-1$

        protected int s0, s1, s2, s3, s4, s5, s6, s7, s8, s9;

        private int memCode;
        private StoryRecordTypes recType;
        private string period;
        private DateTime atDate;

        /// <summary>
        /// An unknown recType string makes GetStoryType throw here, so building a summary fails
        /// instead of returning null.
        /// </summary>
        protected StorySummary(TM.Server.WebService4.TGStorySummary tgstorysum)
        {
            memCode = tgstorysum.memCode;
            recType = StoryBase.GetStoryType(tgstorysum.recType);
            period = tgstorysum.period;
            atDate = tgstorysum.atTimeDate;
            s0 = tgstorysum.s0;
            s1 = tgstorysum.s1;
            s2 = tgstorysum.s2;
            s3 = tgstorysum.s3;
            s4 = tgstorysum.s4;
            s5 = tgstorysum.s5;
            s6 = tgstorysum.s6;
            s7 = tgstorysum.s7;
            s8 = tgstorysum.s8;
            s9 = tgstorysum.s9;

        }
        public int MemCode
        {
            get { return this.memCode; }
        }

        public StoryRecordTypes RecType
        {
            get { return this.recType; }
        }

        public string Period
        {
            get { return this.period; }
        }

        public DateTime AtDate
        {
            get { return this.atDate; }
        }

        public int S0
        {
            get { return this.s0; }
        }

        public int S1
        {
            get { return this.s1; }
        }

        public int S2
        {
            get { return this.s2; }
        }

        public int S3
        {
            get { return this.s3; }
        }

        public int S4
        {
            get { return this.s4; }
        }

        public int S5
        {
            get { return this.s5; }
        }

        public int S6
        {
            get { return this.s6; }
        }

        public int S7
        {
            get { return this.s7; }
        }

        public int S8
        {
            get { return this.s8; }
        }

        public int S9
        {
            get { return this.s9; }
        }

        /// <summary>
        /// Adds all ten counters in default unchecked arithmetic, so a sum above int range wraps
        /// instead of throwing.
        /// </summary>
        public int Total
        {
            get { return s0 + s1 + s2 + s3 + s4 + s5 + s6 + s7 + s8 + s9; }
        }

        public static StorySummary Create(TM.Server.WebService4.TGStorySummary tgstorysum)
        {
            return new StorySummary(tgstorysum);
        }
    }
    
    public class StorySummaryList : System.Collections.CollectionBase
    {
        public StorySummaryList()
        {
        }

        /// <summary>
        /// Converts through StorySummary.Create, so a record with an unknown type throws here
        /// before anything is added.
        /// </summary>
        public void Add(TM.Server.WebService4.TGStorySummary tgstorysum)
        {
            this.List.Add(StorySummary.Create(tgstorysum));
        }

        public void Add(StorySummary storysum)
        {
            this.List.Add(storysum);
        }

        public StorySummary this[int index]
        {
            get { return (StorySummary)this.List[index]; }
        }
    }

    /// <summary>
    /// Warning is read-only and exposes only the code in C0.
    /// </summary>
    public class Warning : StoryBase
    {
        public Warning(TM.Server.WebService4.TGStory story)
            : base(story) { }

        public string WarningCode
        {
            get { return C0; }
        }
    }

    /// <summary>
    /// WTDActivityCount is a plain holder with no logic of its own; a new instance has
    /// DateTime.MinValue, a count of zero and OnServer false.
    /// </summary>
    public class WTDActivityCount
    {
        private DateTime _date;
        private int _count;
        private bool _onServer;

        public WTDActivityCount()
        { }

        public DateTime Date
        {
            get { return this._date; }
            set { this._date = value; }
        }

        public int Count
        {
            get { return this._count; }
            set { this._count = value; }
        }

        public bool OnServer
        {
            get { return this._onServer; }
            set { this._onServer = value; }
        }
    }
}
