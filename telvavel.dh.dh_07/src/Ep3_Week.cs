using System;
using System.Collections;
using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{


/// <summary>
/// Week - odd object - needed for day epoch calculations + others
/// </summary>
public class Ep3_Week : Epoch
{
    private static TimeSpan ts1Sec = new TimeSpan(0, 0, 0, 1, 0);
    private static TimeSpan ts1Week = new TimeSpan(7, 0, 0, 0, 0);
    /// <summary>number of extended days</summary>
    internal int iExtDayCount = 0;
    internal bool bExtDayResetOnNextValidRest = false;
    /// <summary>number of working days (days of drive &gt; 1 min)</summary>
    internal int iWorkedDays = 0;
    public int WorkedDays { get { return iWorkedDays; } }
    /// <summary>count of day rest</summary>
    internal int iShortDayRestCount = 0;
    /// <summary>drive in last epoch</summary>
    internal int iDriveLast = 0;
    /// <summary>rest in last epoch</summary>
    internal int iRestLast = 0;
    /// <summary>end time of last weekly rest (abs mins since driver not in here)</summary>
    internal int iEndLastWeekRestTime = 0;
    /// <summary>abs time (mins) at start of week (from which drive minutes started to be counted)</summary>
    internal int iTimeAtStartOfWeek = 0;

    /// <summary>remaining rest time to allocate to week rest</summary>
    internal int iRestToAllocate;
    internal DateTime dtWeekRestCheck;
    internal DateTime dtLastRestAllocated;

    internal DateTime dtFortnightError = DateTime.MinValue;
    internal DateTime dtWeekError = DateTime.MinValue;

    /// <summary>
    /// internal list of rest periods that may possibly become weekly rest periods
    /// (Note that this will contain rest periods from previous fortnight)
    /// </summary>
    internal SortedList slCandidateWeeklyRest = new SortedList();
    internal ArrayList alWeekMark;

    private ArrayList alScenarios = null;

    /// <summary>
    /// Constructor for when driver has entered new week
    /// </summary>
    public Ep3_Week(int iDrive, int iRest, int iOther, 
                  DriverHours main, long activityExternal)
        :base( iDrive, iRest, iOther, main, activityExternal)
    {
    }

    internal override void rePop(DHXmlSerializer xml)
    {
        iDrive = xml.Week_Drive;
        iRest = xml.Week_Rest;
        iOther = xml.Week_Other;
        iEpochNo = xml.Week_EpochNo;

        iExtDayCount = xml.Week_ExtDayCount;
        bExtDayResetOnNextValidRest = xml.Week_ExtDayResetOnNextValidRest;
        iWorkedDays = xml.Week_WorkedDays;
        iShortDayRestCount = xml.Week_ShortDayReatCount;
        activityExternal = xml.Week_ActivityExternal;
        iDriveLast = xml.Week_DriveLast;
        iRestLast = xml.Week_RestLast;
        iEndLastWeekRestTime = xml.Week_EndLastWeekRestTime;
        iTimeAtStartOfWeek = xml.Week_TimeStartOfWeek;
        iRestToAllocate = xml.Week_RestToAllocate;
        dtWeekRestCheck = xml.Week_Last_Check_Of_Weekly_Rest;
        dtLastRestAllocated = xml.Week_Last_Allocation_Of_Weekly_Rest;
        dtFortnightError = xml.Week_FortnightError;
        dtWeekError = xml.Week_WeekError;

        if(xml.WeekMark == null)
            alWeekMark = new ArrayList();
        else
            alWeekMark = xml.WeekMark;

        // Saved data without a candidate list is taken as older data. Fake rests are then added so
        // week tracking has a starting point.
        bool bOldVersion = false;
        slCandidateWeeklyRest = new SortedList();
        if(xml.CandidateWeeklyRest != null)
        {
            foreach(TWeeklyRest wr in xml.CandidateWeeklyRest)
            {
                wr.bLoadedFromXml = true;
                addCandidateRest(wr);
            }
        }
        else
            bOldVersion = true;

        //### If we have created this XML with a version
        // of the code prior to when we added WeeklyRestLog to the logs,
        // then we need to fake it
        // Recognized because the xml has no candidate rests
        if(xml.Main_LegislationVersion != 7 || main.TimeAbs < 1440 || bOldVersion)
        {
            // This flag stops day rest alarms in DayRest_Infringe while the fake history is in
            // force.
            main.bFirstDayAfterChange = true;
            addOldRest();
        }
    }

    //## We need to know the current drive, etc, SO
    // we create:
    // 1: a rest ending about an hour ago
    // 2: week rest as of about 8 days ago - this will be 'ticking over'
    // all the time we get our new events
    private void addOldRest()
    {
        //## Why use TimeAbs - yes TimeAbs is very reliable - as it is a data param, BUT
        // getMonday(iTimeAbs) - this doesn't work (considering that iTimeAbs is from OUR start (init)
        // and so it has NO RELATION to ANY OTHER DAY
        try 
        {
            // The first fake rest ends about an hour before now. Its length is one minute over the
            // regular weekly minimum, so it counts as a full weekly rest.
            TWeeklyRest wr = new TWeeklyRest(main.TimeAbs - 60, 
                main.dtCurrentTime - new TimeSpan(0,1,0,0,0),
                Const.cMinWeeklyRest.iValue + 1, main.activityExternal, false, false);
            wr.eWeekCompensation = EWeekCompensation.na;
            addCandidateRest(wr);

            // The second fake rest lies about eight days back, so the following week's check has
            // an older rest to work with.
            wr = new TWeeklyRest(main.TimeAbs - 8*24*60 - 60, 
                main.dtCurrentTime - new TimeSpan(8,1,0,0,0),
                Const.cMinWeeklyRest.iValue + 1, main.activityExternal, false, false);
            wr.eWeekCompensation = EWeekCompensation.na;
            addCandidateRest(wr);
        }catch(Exception ex)
        {
            string sEx = ex.Message;
            sEx += "\r\n";
            sEx += "main.dtCurrentTime = " + main.dtCurrentTime.ToString("yyyy-MM-dd HH:mm")
                ;
            // Any failure is rethrown with the current time added, because subtracting days near
            // DateTime.MinValue can throw.
            throw new Exception(sEx);
        }
    }

    private void addCandidateRest(TWeeklyRest wr)
    {
        double dLength = wr.iLength;
        string sKey;
        // Candidate keys must be unique in the sorted list, so a clashing key is nudged until it
        // is free. Reduced rests sort by descending length and regular ones by start time.
        while(true)
        {
            // A reduced rest of 2700 min gets key "S:097300.0", so longer reduced rests sort
            // first. On a clash the length drops by 0.1, giving "S:097300.1".
            if(wr.isReduced)
                sKey = string.Format("S:{0:000000.0}", 100000.0 - dLength);
            else
                sKey = string.Format("L:{0}", wr.dtTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if(!slCandidateWeeklyRest.ContainsKey(sKey))
                break;
            else
            {
                // On a clash the stored start time of a regular rest moves by one second, so the
                // rest itself is changed, not just its key.
                if(wr.isReduced)
                    dLength -= 0.1;
                else
                    wr.dtTime += ts1Sec;
            }
        }
        // Each candidate also goes into the week rest log, including the same rests again when
        // checkWeeklyRest_OneWeek re-adds them.
        slCandidateWeeklyRest.Add(sKey, wr);

        //### Made a part of the system
        main.weekRestLog.add(wr);
    }


    protected override void newEpochPreExtra()
    {
         // The previous week's totals are kept before rollover. The fortnight drive check adds
         // iDriveLast to this week's drive.
         iDriveLast = iDrive; iRestLast = iRest; 
    }

    public void checkWeeklyRest()
    {
        //## Remember, not to exceed 2x weekly rest
        //### Always start at previous monday - otherwise longer weeks will never be included in checks
        if(dtWeekRestCheck == DateTime.MinValue)
            dtWeekRestCheck = getMonday(main.dtCurrentTime);

        if(dtLastRestAllocated == DateTime.MinValue)
            dtLastRestAllocated = main.dtCurrentTime;
        
        //### Always check only up to the most recent week for which rest has not been allocated
        TimeSpan ts = main.dtCurrentTime - dtLastRestAllocated;
        // This moves the allocation marker forward in whole weeks until it is less than 7 days
        // behind now. Checks then stop at the latest week that has not had rest allocated.
        while(ts.TotalDays >= 7)
        {
            dtLastRestAllocated += ts1Week;
            ts = main.dtCurrentTime - dtLastRestAllocated;
        }

        // Each Monday up to the marker is checked once, and dtWeekRestCheck moves on so no week is
        // checked twice.
        while(dtWeekRestCheck <= dtLastRestAllocated)
        {
            checkWeeklyRest_OneWeek(dtWeekRestCheck);
            dtWeekRestCheck += ts1Week;
        }

    }

    /// <summary>
    /// Note that this can allow for a Fortnight Rule infringement IF not every week has had rest allocated...
    /// </summary>
    /// <param name="dtWeekNowBegin">The Monday to represent the end of a weekly rest check period</param>
    /// <remarks>
    /// Allocates rest to a week where possible by using up to '2 reduced rests', '1 reduced + 1 reduced andn 1 regular' or '1 reduced and 1 regular'
    /// each candidate week rest is first tested against each week rest scenario. If it does not pass, it is stored for a later week
    /// </remarks>
    private void checkWeeklyRest_OneWeek(DateTime dtWeekNowBegin)
    {
        // These counts cover only candidates that start before this Monday. They are passed into
        // any infringement alarm.
        int iRegular = 0, iReduced = 0;

        //### First, take aall old periods out - and allow any old partial (reduced) weekly rest to count as compensation
        DateTime dtFortnightStart = dtWeekNowBegin.AddDays(-14);
        DateTime dtWeeekStart = dtWeekNowBegin.AddDays(-7);
        ArrayList alNew = new ArrayList();
        foreach(TWeeklyRest wr in slCandidateWeeklyRest.Values)
        {
            //### old rests
            if(wr.dtEnd < dtFortnightStart)
            {
                // A rest ending before the 14-day window counts as old. It is dropped from the
                // candidates and may still count as compensation.
                wr.bOld = true;
            }
            else
                wr.bOld = false;
            if(wr.bOld)
            {
                //### If old and has not been accounted for as part of week rest - then
                // allow it to count as previous compensation (for short rest in another week)
                if(!wr.bUsedForWeeklyRest && wr.isReduced)
                {
                    useOldShortRestAsCompensation(wr);
                }

                //##################################################
                //### Part of 2007 WeekResAlg  #######################
                //##################################################
                main.weekRestLog.add(wr);
            }
            else
                alNew.Add(wr);
        }
        // The list is rebuilt from current rests only. addCandidateRest adds them to the week rest
        // log again.
        slCandidateWeeklyRest.Clear();

        //### Account for weeks that will soon be starting :)
        // I.e. check what will happen if we wait a while until we're in the following week :)
        // Start by counting up how many regular/ reduced are currently unaloocated (that start since Monday)
        //## This helps us determine what scenarios will be produced for a rest that is a candidate for
        // a weekly rest
        //## Note that this is not an endorsement of weekly rest allocation - that has its own (more
        // complex system )
        foreach(TWeeklyRest wr in alNew)
        {
            if(wr.dtTime < dtWeekNowBegin) // If rest starts in new period - then don't count it
            {
                if(wr.isReduced)
                    iReduced++;
                else
                    iRegular++;
            }
            addCandidateRest(wr);
        }
        alNew = null;

        //## Create a series of week scenarios to test - we only have one scenario
        // to test which removes the 'overlap' of a previous scenario being used
        // first
        if(alScenarios == null)
        {
            alScenarios = new ArrayList();
            alScenarios.Add( new WeekRestScenario(EScenario.mustNot, EScenario.mustNot, EScenario.ignore));
            alScenarios.Add( new WeekRestScenario(EScenario.mustNot, EScenario.maxOne, EScenario.ignore));
            alScenarios.Add( new WeekRestScenario(EScenario.mustNot, EScenario.ignore, EScenario.ignore));
            alScenarios.Add( new WeekRestScenario(EScenario.ignore, EScenario.mustNot, EScenario.must));
            alScenarios.Add( new WeekRestScenario(EScenario.ignore, EScenario.ignore, EScenario.must));
            alScenarios.Add( new WeekRestScenario(EScenario.ignore, EScenario.mustNot, EScenario.ignore));
            alScenarios.Add( new WeekRestScenario(EScenario.ignore, EScenario.ignore, EScenario.ignore));
        }

        //### go through all scenarios - if none pass - then it is our of order
        WeekRestTest wrt = new WeekRestTest(dtFortnightStart);
        foreach(WeekRestScenario wrs in alScenarios)
        {
            wrt.clear();
            foreach(TWeeklyRest wr in slCandidateWeeklyRest.Values)
            {
                // A rest that starts on or after this Monday belongs to a later week and is kept
                // for then.
                if(wr.dtTime >= dtWeekNowBegin) continue;
                if(wrs.test(wr))
                    wrt.add(wr);
            }

            if(wrt.Passed)
                break;
        }

        //### If rest cannot be allocated - it means that a previous week's drive
        // has ended this week early - implying a brokenWeek infringement
        // we can only do this thought if there isn't two reduced previous :)
        int iMinutes = (int)main.dtCurrentTime.Subtract(dtWeekNowBegin).TotalMinutes;
        // This gives TimeAbs at this Monday. If it is at most one week since the engine started,
        // there is too little history, so no alarm is raised.
        iMinutes = main.TimeAbs - iMinutes;
        bool bFirstValidWeek = (iMinutes / (24*60*7)) <= 1;

        if(! bFirstValidWeek && !wrt.Passed)
        {
            //### ALARM!! Significance will be processed/ thought about later
            if(iDriveLast != 0)
            {
                main.infinge.WeekRest_Infringe(dtWeekNowBegin, dtFortnightStart, iRegular, iReduced);
                // An empty test is logged for a failed week, so the log keeps one entry per
                // checked week.
                main.alWeekRestTests.Add(new WeekRestTest(dtFortnightStart));
            }
            // On failure no rests are marked as used and no compensation is counted.
            return;
        }
        else
        {
            if(!bFirstValidWeek) // Because we know it passed
                main.alWeekRestTests.Add(wrt);
        }

        wrt.setUsedForRest();
        restCompensationAccounting();

        main.infinge.WeekRest_SetValid();
    }

    /// <summary>Monday before/on specified date (erm up to one week before!)</summary>
    internal static DateTime getMonday(DateTime dt)
    {
        // Time of day is removed first. DayOfWeek is shifted so Monday is 0 and Sunday is 6. A
        // Sunday date gives the Monday six days earlier.
        DateTime dt2 = new DateTime(dt.Year, dt.Month, dt.Day);
        int iDayOfWeek = (int)dt2.DayOfWeek - 1;
            if(iDayOfWeek < 0)
                iDayOfWeek += 7;
        dt2 = dt2.AddDays(-iDayOfWeek);
        return dt2;
    }

    /// <summary>Return the value of the largest current unused reduced weekly rest compensation</summary>
    /// <returns>In mins</returns>
    private int getMaxOutstandingCompensation()
    {
        int iLargestCompensation = 0;
        foreach(TWeeklyRest wr in slCandidateWeeklyRest.Values)
        {
            if(wr.isReduced)
            {
                // This keeps the smallest reduced rest length, whatever the summary says. The
                // shortfall from a regular weekly rest is returned in minutes, or 0 if no reduced
                // rest reaches the reduced minimum.
                if(iLargestCompensation == 0 ||
                    wr.iLength < iLargestCompensation)
                    iLargestCompensation = wr.iLength;
            }
        }
        if(iLargestCompensation >= Const.cMinWeeklyRestReduced.iValue)
            return Const.cMinWeeklyRest.iValue - iLargestCompensation;
        return 0;
    }

    public void allocateWeeklyRest()
    {
        //## Only need to do this when have gone from drive to rest...
        if(main.lastDrive.eNormal != EDrive.work || main.thisDrive.eNormal == EDrive.work)
            return;

        DateTime dtStartRest = main.dtCurrentTime.AddMinutes(-iRestToAllocate);
        int iStartRest = main.TimeAbs - iRestToAllocate;

        //## Now need to record the outstanding reduced rest as a possible candidate for compensation
        int iMaxComp = getMaxOutstandingCompensation();

        //##################################################
        //### Part of 2007 WeekResAlg  #######################
        //##################################################
        TWeekRestStats head = new TWeekRestStats();
        head.startRest = dtStartRest;
        head.weekRestLength = iRestToAllocate;
        main.weekRestStats.add(head);

        // The built-up rest is cut into weekly rest pieces from its start. Each pass takes a
        // regular, a regular plus outstanding compensation, or a reduced length.
        while(iRestToAllocate >= Const.cMinWeeklyRestReduced.iValue)
        {
            //## If we have 1/2 the week rest to allocate, AND breaking the week at THIS drive as it originally showed up
            // then surely it means that the weeek has been split into two portions, and that they're both reduced?
            int iLength;
            int iMin1 = Const.cMinWeeklyRest.iValue;
            int iMin2 = Const.cMinWeeklyRestReduced.iValue;
            // If the rest crosses Monday after the regular-plus-compensation part, and is long
            // enough for two pieces but under two full ones, the first piece is reduced so each
            // week gets a part.
            if(iRestToAllocate >= iMin1 + iMin2 + iMaxComp &&
                iRestToAllocate < (iMin1 + iMaxComp)*2 &&
                isWeekBroken(dtStartRest.AddMinutes(iMin1 + iMaxComp), dtStartRest.AddMinutes(iRestToAllocate)))
                iLength = iMin2;
            // *Must* be comp rest - comp doesn't matter
            else if(iRestToAllocate >= iMin1 + iMaxComp)
                iLength = iMin1 + iMaxComp;
            // Is comp because iMaxComp is outstanding
            else if(iRestToAllocate >= iMin1)
                iLength = iMin1;
            // Can't make comp - (could be good - given next respect)
            else if(iRestToAllocate >= iMin2)
                iLength = iMin2;
            else
                break;

            //### We adjust to the rest to allocate, but only if it won't ruin the next rest...
            if(iRestToAllocate - iLength < Const.cMinWeeklyRestReduced.iValue)
                iLength = iRestToAllocate;

            allocatePossibleWeeklyRestPeriod(iLength, dtStartRest, iStartRest);

            iRestToAllocate -= iLength;
            dtStartRest = dtStartRest.AddMinutes(iLength);
            iStartRest += iLength;
        }
        //--------------------------------------------------------------------------------------------

        //### Second part of day rest
        //## Release unallocated short rest - when weekly rest allocated
        // BUT only IF it is non compensation rest...
        // Need to work back and remove rest until not a compensation rest...
        if(iRestToAllocate > Const.cMinDayRestShort.iValue &&
            iRestToAllocate < Const.cMinWeeklyRestReduced.iValue)
        {
            int iReverseRestMins = iRestToAllocate - Const.cMinDayRestShort.iValue;
            DateTime dtCurrent = dtStartRest.AddMinutes(Const.cMinDayRestShort.iValue);
            int iMins;
            do
            {
                iMins = main.restCompensation.removeSingleComp(iReverseRestMins, dtCurrent);
                if(iMins > 0)
                {
                    iReverseRestMins -= iMins;
                    iStartRest += iMins;
                }
            }while(iMins > 0);
        }
        // Any rest left over is dropped here, so the next rest period starts counting from zero.
        iRestToAllocate = 0; // No rest is left unalloocated
    }

    /// <summary>If the monday before date1 < the monday before date2 - then yer - this break spans across a week</summary>
    private bool isWeekBroken(DateTime dt0, DateTime dt1)
    {
        dt0 = getMonday(dt0);
        dt1 = getMonday(dt1);
        return dt0 != dt1;
    }

    private string sMin(int iMin)
    {
        // For example, 645 gives "645m = 10:45".
        return string.Format("{0}m = {1}:{2:00}", iMin, iMin / 60, iMin % 60);
    }

    //### This is where the major changes needed for WEEK rest go... :)
    public override void activity(EDrive drive, int iMinutes, ECrew crew, DateTime dt)
    {
        //### Added if 7th April - driver not working - 0 length week given
        if(slCandidateWeeklyRest.Count == 0 && main.TimeAbs < 1440)
            addOldRest();

        //#################################
        //### Activity length...
        switch(drive)
        {
            // Work during a ferry scope is not counted toward week drive.
            case EDrive.work: if(main.scope != EScope.ferry) iDrive += iMinutes; break;
            case EDrive.crew: iOther += iMinutes; break;
            case EDrive.rest: iRest += iMinutes; break;
        }

        //### Ferry resets compensation... :): But only when going from non-work to work
        if(drive != EDrive.rest && main.lastDrive.eNormal == EDrive.rest &&
            main.activityLengthLast.iFerry >= 72*60)
        {
            //#################################
            //## If drivers *has been* on a ferry for 72 hours or more, then *some* of the alarms
            //can be considered resolved.
            main.restCompensation.clearAll();
            foreach(telvavel.dh.dh_07.TWeeklyRest wr in slCandidateWeeklyRest.Values)
            {
                if(wr.eWeekCompensation == EWeekCompensation.unmatched)
                    wr.eWeekCompensation = EWeekCompensation.matched;
            }
        }

        //#################################
        //### Infringements
        if(drive == EDrive.work)
        {
            if(iDrive > Const.cMaxWeekDrive.iValue &&
                dtWeekError == DateTime.MinValue)
            {
                // This records the minute the weekly limit was first passed. For example, with a
                // limit of 3360, drive of 3400 and a 60-minute activity, the time is 20 minutes
                // after the current time. It is set only once.
                dtWeekError = main.dtCurrentTime
                    .AddMinutes(iMinutes - (iDrive - Const.cMaxWeekDrive.iValue));
            }
            if(iDrive + iDriveLast > Const.cMaxDriveFort.iValue &&
                dtFortnightError == DateTime.MinValue)
            {
                // The fortnight time is worked out the same way, using this week's and last week's
                // drive against the fortnight limit.
                dtFortnightError = main.dtCurrentTime
                    .AddMinutes(iMinutes - (iDrive + iDriveLast - Const.cMaxDriveFort.iValue));
            }
        }

        if(drive == EDrive.rest)
        {
            iRestToAllocate += iMinutes;
        }

        //#################################
        //### Needs to be set when a drive time is added
        // and there is no time until sunday at which CURRENTLY allocated weekly rest can ensure
        // only one broken week...
        // Basically if a driver has driven since the last weekly rest - the ONLY other candidate rest has to have complete the
        // rest by monday midnight
        //#################################
        if(iEndLastWeekRestTime != 0 && drive != EDrive.rest && iDrive > 0)
        {
            int iTimeSinceEndLastWeeklyRest = main.TimeAbs - iEndLastWeekRestTime
                + iMinutes;
            // Driving more than the maximum number of days after the last weekly rest ended means
            // the next weekly rest is late. The alarm is dated at the point where that limit ran
            // out.
            if(iTimeSinceEndLastWeeklyRest > Const.cMaxDayCountWeek.iValue * 24 * 60)
            {
                int iTimeForRegularRest = main.TimeAbs - iEndLastWeekRestTime -
                    Const.cMaxDayCountWeek.iValue * 24 * 60;
                DateTime dtRegularRest = main.dtCurrentTime
                    .AddMinutes(-iTimeForRegularRest);
                if(iDriveLast != 0) // else its not at issue
                    main.infinge.WeekRestLate_Infringe(dtRegularRest, iTimeSinceEndLastWeeklyRest);
            }
        }
    }

    //-------Now we are done with rests - add them to the possible rest candidates
    /// <remarks>We only need to know the EndOfWeek rest and NOT EndOfFortNight
    /// since after we will never need the EndOfFetNight Rest - becasue it always 
    /// expires two weeks after...
    /// </remarks>
    private void allocatePossibleWeeklyRestPeriod(int iLength, DateTime dtStartRest, int iStartRest)
    {
        TWeeklyRest wr = new TWeeklyRest();

        //## Here we find out the time at which this rest ends
        DateTime dtEndRest = dtStartRest.AddMinutes(iLength);

        wr.dtTime = dtStartRest;
        wr.iLength = iLength;
        wr.iTime = iStartRest;
        // The activity number is one less than the current activity, because the rest ended just
        // before the current one.
        wr.activityExternal = main.activityExternal - 1;

        addCandidateRest(wr);

        if(dtEndRest > dtLastRestAllocated)
        {
            dtLastRestAllocated = dtEndRest;
        }

        // Only a later end moves this mark forward. Each move clears the late-rest alarm so that a
        // new late rest can raise it again.
        if(iStartRest + iLength > iEndLastWeekRestTime)
        {
            // Each time we get an extension of this length we want to display a new rule break...
            iEndLastWeekRestTime = iStartRest + iLength;

            main.infinge.WeekRestLate_SetValid();
        }
    }

    //### Rests used for weekly rest either need compensating (reduced) or can compensate a previous reduced rest
    private void restCompensationAccounting()
    {
        SortedList slUsed = new SortedList();
        foreach(TWeeklyRest wr in slCandidateWeeklyRest.Values)
        {
            // Each used rest is counted once. Its start time is the key, which is unique because
            // addCandidateRest moves clashing starts by a second.
            if(!wr.bCompensationAccounted && wr.bUsedForWeeklyRest)
                slUsed.Add(wr.dtTime, wr);
        }
        if(slUsed.Count == 0)
            return;

        foreach(TWeeklyRest wr in slUsed.Values)
        {
            // A shortfall puts the rest on the compensation list. Extra length may pay off an
            // earlier reduced rest. An exact regular length changes nothing.
            int iShortfall = Const.cMinWeeklyRest.iValue - wr.iLength;
            if(iShortfall > 0)
            {
                main.restCompensation.addToBeCompensated(wr);
                wr.setCompensationAccounted(true);
            }
            else if(iShortfall < 0)
            {
                if(main.restCompensation.compensatePreviousReduced(wr))
                    wr.setCompensationAccounted(true);
            }
        }
    }

    private void useOldShortRestAsCompensation(TWeeklyRest wr)
    {
        if(main.restCompensation.compensatePreviousReduced(wr))
        {
            wr.bCompensationAccounted = true;
            wr.bUsedForWeeklyRest = true;
        }
    }

    protected override void newEpochExtra()
    {
        // A new week sets the worked-day count to zero, and the extended-day count is reset at the
        // next valid rest.
        iWorkedDays = 0;
        bExtDayResetOnNextValidRest = true;
    }

    protected override void resetExtras()
    {
        iWorkedDays = 0;
        iDriveLast = 0;
        iRestLast = 0;
        bExtDayResetOnNextValidRest = true;
    }

    public override int getExcessDrive()
    {
        return 0;
    }

    public override int getExcessRest()
    {
        return 0;
    }
}


}
