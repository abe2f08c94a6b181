/*
 * Keeps state for each kind of driver-hours rule breach and turns a breach into an alarm Message
 * added to main.alarms. Most kinds keep a flag that holds back further alarms of that kind until
 * the matching _SetValid call clears it. Day rest, day drive and week rest also record when they
 * last fired, so a repeat is held back only within 24 hours or 7 days. Each _Infringe call first
 * tests main.RuleType as bit flags against the rule families it applies to, either uk/eec or a
 * domestic one, and does nothing when none match. rePop and upPop copy the flags and dates from
 * and to a DHXmlSerializer so the state carries over between runs.
 */
using System;
using telvavel.dh.dh;


namespace telvavel.dh.dh_07
{
/// <summary>
/// Manages infringe status of regulars over driver life
/// </summary>
public class Infringments
{
    /// <summary>
    /// Repeat-suppression windows: 24 hours for day rest and day drive, 7 days for week rest, each
    /// measured from main.dtCurrentTime at the last alarm.
    /// </summary>
    static TimeSpan ts24h = new TimeSpan(0,24,0,0,0);
    static TimeSpan ts7d = new TimeSpan(7,0,0,0,0);
    static TimeSpan ts14d = new TimeSpan(14,0,0,0,0);

    /// <summary>
    /// Owning DriverHours, which supplies the current time, RuleType, bFirstDayAfterChange and the
    /// alarms list that messages are added to.
    /// </summary>
    DriverHours main;

    ///<summary>Date check for a day rest has been done</summary>
    private DateTime dtDayRest = DateTime.MinValue;
    /// <summary>
    /// Paired with dtDayRest: while set and less than 24 hours old, DayRest_Infringe adds nothing.
    /// </summary>
    private bool bDayRestInfringe = false;

    /// <summary>
    /// Shared by PeriodDrive_TooLong and PeriodRest_Infringe; cleared only by PeriodRest_SetValid.
    /// </summary>
    private bool bPeriodRestInfringe = false;
    private bool bDomesticDrivePsv_Period = false;
    private bool bDomesticDriveHgv = false;
    private bool bDomesticDuty = false;

    //### This used to have the last date on which a week rest was examined -
    // the problem of course is that it is therefore possible to miss
    // an important short drive and RS that might affect dates BACK to the
    // date of the sunday pr
    private DateTime dtWeekRestLate = DateTime.MinValue;
    /// <summary>
    /// Set by WeekRestLate_Infringe; Ep3_Week clears it through WeekRestLate_SetValid each time it
    /// records a weekly rest ending later than any before.
    /// </summary>
    private bool bWeekRestLate = false;

    /// <summary>
    /// Time of the last week-rest alarm; with bWeekRestInfringe it holds back repeats for 7 days.
    /// </summary>
    private DateTime dtWeekRest = DateTime.MinValue;
    private bool bWeekRestInfringe = false;

    /// <summary>
    /// Time of the last day-drive alarm; with bDayDriveInfringe it holds back repeats for 24 hours.
    /// </summary>
    private DateTime dtDayDrive = DateTime.MinValue;
    private bool bDayDriveInfringe = false;

    /// <summary>
    /// Has no time window: once set, no further compensation alarm is added until
    /// RestCompensation_SetValid.
    /// </summary>
    private bool bRestCompensationInfringe = false;
    private bool bDomesticNoDayRestPsv = false;

    /// <summary>
    /// Flags start false and dates at DateTime.MinValue, so the first breach of each kind alarms
    /// when the rule type matches.
    /// </summary>
    public Infringments(DriverHours main)
    {
        this.main = main;
    }

    /// <summary>(legals 1/2)</summary>
    public void rePop(DHXmlSerializer xml)
    {
        // Field mapping must match upPop; bDomesticDriveHgv is stored under the
        // Infringe_bDomesticDrive name.
        dtDayRest = xml.Infringe_dtDayRest;
        bDayRestInfringe = xml.Infringe_bDayRest;

        dtWeekRest = xml.Infringe_dtWeekRest;
        bWeekRestInfringe = xml.Infringe_bWeekRest;

        dtDayDrive = xml.Infringe_dtDayDrive;
        bDayDriveInfringe = xml.Infringe_bDayDrive;

        bDomesticDriveHgv = xml.Infringe_bDomesticDrive;
        bDomesticDuty = xml.Infringe_bDomesticDuty;
        bPeriodRestInfringe = xml.Infringe_bPeriodRest;
        bWeekRestLate = xml.Infringe_bWeekRestLate;
        bDomesticNoDayRestPsv = xml.Infringe_bDomesticNoDayRestPsv;
    }
    /// <summary>
    /// Writes the same fields rePop reads; a flag added to one method needs adding to the other to
    /// survive a reload.
    /// </summary>
    public void upPop(DHXmlSerializer xml)
    {
        xml.Infringe_dtDayRest = dtDayRest;
        xml.Infringe_bDayRest = bDayRestInfringe;

        xml.Infringe_dtWeekRest = dtWeekRest;
        xml.Infringe_bWeekRest = bWeekRestInfringe;

        xml.Infringe_dtDayDrive = dtDayDrive;
        xml.Infringe_bDayDrive = bDayDriveInfringe;

        xml.Infringe_bDomesticDrive = bDomesticDriveHgv;
        xml.Infringe_bDomesticDuty = bDomesticDuty;
        xml.Infringe_bPeriodRest = bPeriodRestInfringe;
        xml.Infringe_bWeekRestLate = bWeekRestLate;
        xml.Infringe_bDomesticNoDayRestPsv = bDomesticNoDayRestPsv;
    }


    public void DayRest_SetValid()
    {
        bDayRestInfringe = false;
    }
    public void DayRest_Infringe(DateTime dt, 
        int iDriveTime, int iRestTime, long iActExternal,
        bool bRestTooLong, bool bTooManyShortRest)
    {
        // Passes 0 for iMaxDayWork and iWorkedThisDay, which leaves "m_day" and "a_day" out of the
        // message because they are added only when non-zero.
        DayRest_Infringe(dt, iDriveTime, iRestTime, iActExternal, bRestTooLong, bTooManyShortRest, 0, 0);
    }

    public void DayRest_Infringe(DateTime dt, 
        int iDriveTime, int iRestTime, long iActExternal,
        bool bRestTooLong, bool bTooManyShortRest, 
        int iMaxDayWork, int iWorkedThisDay)
    {
        // Measured before the guards; when dtDayRest is still MinValue the span is huge, so the
        // 24-hour guard cannot block.
        TimeSpan ts = main.dtCurrentTime - dtDayRest;

        //### StartDriveOfRestOff:: In international (beligian) - its possible to do a whole bunch of drive/rest cycles
        // (but because each is < 24h) - its not detected...
        if(iDriveTime == 0)
            return;

        //### No multiple issues..
        if(bDayRestInfringe && ts < ts24h)
            return;

        // RuleType is treated as bit flags; any value containing uk or eec passes, e.g. uk
        // combined with domestic_gb_hgv.
        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            // hack for some code that was setting day rest infringes 
            // on a wednsday...but infringment shouldn't be displayed because it was the first day of life (full period rule introduced)
            if(main.dtCurrentTime.Year == 2007 && main.dtCurrentTime.Month == 4 && main.dtCurrentTime.Day == 11) {}
            else if(!main.bFirstDayAfterChange)
            {
                // Built only when main.bFirstDayAfterChange is false; extra details carry the
                // day's drive, rest and activity number.
                Message mess = new Message(dt, EAlarm.VDRnowIFT_setCond_DAY_exceeded);
                mess.addExtraDetail("drive", iDriveTime);
                mess.addExtraDetail("rest", iRestTime);
                mess.addExtraDetail("act", iActExternal);
                if(iMaxDayWork != 0)
                    mess.addExtraDetail("m_day", iMaxDayWork);
                if(iWorkedThisDay != 0)
                    mess.addExtraDetail("a_day", iWorkedThisDay);
                if(bRestTooLong)
                    mess.addExtraDetail("taken_too_late", 1);
                if(bTooManyShortRest)
                    mess.addExtraDetail("too_many_short_rest", 1);
                main.alarms.add(mess);
            }
            // Set whenever the rule type matches, even when no message was added above, so repeats
            // are still held back for 24 hours.
            dtDayRest = main.dtCurrentTime;
            bDayRestInfringe = true;
        }
    }

    public void PeriodRest_SetValid()
    {
        bPeriodRestInfringe = false;
    }
    /// <summary>
    /// Does not test bPeriodRestInfringe, so every call under uk/eec adds an alarm; setting the
    /// flag makes a following PeriodRest_Infringe return null until PeriodRest_SetValid.
    /// </summary>
    public void PeriodDrive_TooLong(DateTime dt, int iContDrive, long iAct)
    {
        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            Message mess = new Message(dt, EAlarm.VDRnowIFT_continuousDrive_exceeded);
            mess.addExtraDetail("cont_drive", iContDrive);
            main.alarms.add(mess);

            bPeriodRestInfringe = true;
        }
    }
    /// <summary>
    /// Unlike the others, returns the message instead of adding it to main.alarms; null when
    /// already flagged or the rule type is not uk/eec, and the flag is set even if the caller drops
    /// the message.
    /// </summary>
    public Message PeriodRest_Infringe(DateTime dt, long iAct)
    {
        Message mess = null;
        if(bPeriodRestInfringe)
            return mess;

        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            mess = new Message(dt, EAlarm.VDRnowIFT_setCond_PERIOD_exceeded);
            mess.addExtraDetail("act", iAct);

            bPeriodRestInfringe = true;
        }
        return mess;
    }

    /// <summary>
    /// Psv in wings/ out-reg...??
    /// </summary>
    public void DomesticDrivePsv_SetValid()
    {
        bDomesticDrivePsv_Period = false;
    }
    /// <summary>
    /// Applies only under domestic_irl; act_start comes from the caller and act_end is
    /// main.activityExternal at the time of the call.
    /// </summary>
    public void DomesticDrivePsv_PeriodInfringe(DateTime dt, int iDrive, int iRest, long iAct)
    {
        if(bDomesticDrivePsv_Period) return;

        if(((int)main.RuleType & ((int)ERuleType.domestic_irl)) != 0)
        {
            Message mess;
            mess = new Message(dt, EAlarm.DomPsvIrl_54period_INVALID);
            mess.addExtraDetail("drive", iDrive);
            mess.addExtraDetail("rest", iRest);
            mess.addExtraDetail("act_start", iAct);
            mess.addExtraDetail("act_end", main.activityExternal);
            main.alarms.add(mess);
            bDomesticDrivePsv_Period = true;
        }
    }

    /// <summary>
    /// GB-driver rules (HGV) - general daily driving restriction
    /// </summary>
    public void DomesticDriveHgv_SetValid()
    {
        bDomesticDriveHgv = false;
    }
    /// <summary>
    /// Applies only under domestic_gb_hgv; after one alarm it stays quiet until
    /// DomesticDriveHgv_SetValid, however much time passes.
    /// </summary>
    public void DomesticDriveHgv_Infringe(DateTime dt, int iDrive)
    {
        if(bDomesticDriveHgv) return;
        if(((int)main.RuleType & ((int)ERuleType.domestic_gb_hgv)) != 0)
        {
            Message mess;
            mess = new Message(dt, EAlarm.DomDrvGbHgv_setCode_8to5day_drive_exceeded);
            mess.addExtraDetail("drive", iDrive);
            main.alarms.add(mess);

            bDomesticDriveHgv = true;
        }
    }

    /// <summary>(Domestic only) - daily duty (GB HGV)</summary>
    public void DomesticDuty_SetValid()
    {
        bDomesticDuty = false;
    }
    /// <summary>
    /// Same pattern as the HGV drive check, on daily duty minutes and its own flag.
    /// </summary>
    public void DomesticDuty_Infringe(DateTime dt, int iDuty)
    {
        if(bDomesticDuty) return;
        if(((int)main.RuleType & ((int)ERuleType.domestic_gb_hgv)) != 0)
        {
            Message mess;
            mess = new Message(dt, EAlarm.GbIrlDom_8to5day_duty_exceeded);
            mess.addExtraDetail("duty", iDuty);
            main.alarms.add(mess);

            bDomesticDuty = true;
        }
    }

    /// <summary>
    /// If the week ruleis being violated at the time at which this call is made
    /// the date of the sundya in the PRECEDING week is recorded in regard to the
    /// infringement
    /// </summary>
    public void WeekRestLate_SetValid()
    {
        bWeekRestLate = false;
    }
    /// <summary>
    /// Ep3_Week passes the time by which a regular weekly rest was due and the minutes since the
    /// last weekly rest ended.
    /// </summary>
    public void WeekRestLate_Infringe(DateTime dt, int iTimeSinceEndLastWeeklyRest)
    {
        if(bWeekRestLate) return;

        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            Message mess;
            mess = new Message(dt, EAlarm.VDRsetYes_weekRestTooFarApart);
            mess.addExtraDetail("time", iTimeSinceEndLastWeeklyRest);
            main.alarms.add(mess);

            bWeekRestLate = true;
        }
    }

    /// <summary>Set rest - not for this legislation</summary>
    public void WeekRest_SetValid()
    {
        bWeekRestInfringe = false;
    }
    public void WeekRest_Infringe(DateTime dt, DateTime dtWeek1, int iRegular, int iReduced)
    {
        // Holds back a repeat for 7 days from the last alarm, measured on main.dtCurrentTime
        // rather than on dt.
        if(bWeekRestInfringe && main.dtCurrentTime - dtWeekRest < ts7d)
        {
            return;
        }

        //#
        // Infringes seem to occur on our first driving week...
        
        if(dt.Year == 2007 && dt.Month == 4 && dt.Day == 16)
        {
            dtWeekRest = main.dtCurrentTime;
            bWeekRestInfringe = true;
            return;
        }

        if(dt.Year == 2007 && dt.Month == 5 && dt.Day == 7)
        {
            dtWeekRest = main.dtCurrentTime;
            bWeekRestInfringe = true;
            return;
        }

        if(dt.Year == 2007 && dt.Month == 4 && dt.Day == 23)
        {
            dtWeekRest = main.dtCurrentTime;
            bWeekRestInfringe = true;
            return;
        }

        // Ep3_Week passes the fortnight start as dtWeek1 and counts the regular and reduced
        // candidate rests that start before the checked Monday.
        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            //## iReduced = 5 is alarming :) - ie more than two reduced rests in a fortnight - 
            // which means we have reduced, reduced, reduced - thus the fortnight drive limit is exceeded...

            Message mess;
            mess = new Message(dt, EAlarm.VDRnowIFT_setCond_summ_REST_not_enough);
            mess.addExtraDetail("week1", dtWeek1.ToString("yyyy-MM-dd"));
            mess.addExtraDetail("regular", iRegular);
            mess.addExtraDetail("reduced", iReduced);
            main.alarms.add(mess);

            dtWeekRest = main.dtCurrentTime;
            bWeekRestInfringe = true;
        }
    }

    /// <summary>
    /// Keeps no flag, so each call under uk/eec adds an alarm; any holding back of repeats is up to
    /// the caller.
    /// </summary>
    public void FortDrive_Infringe(DateTime dt, int iDriveTime)
    {
        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            Message mess;
            mess = new Message(dt, EAlarm.VDRsetYes_summ_driveWork_exceeded);
            mess.addExtraDetail("drive", iDriveTime);
            main.alarms.add(mess);
        }
    }

    /// <summary>
    /// Like FortDrive_Infringe, keeps no flag and alarms on every call under uk/eec.
    /// </summary>
    public void WeekDriveHours_Infringe(DateTime dt, int iDriveTime)
    {
        if(((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            Message mess;
            mess = new Message(dt, EAlarm.VDRsetYes_weekWork_exceeded);
            mess.addExtraDetail("hours", iDriveTime);
            main.alarms.add(mess);
        }
    }

    //### Day 
    public void DayDrive_SetValid()
    {
        bDayDriveInfringe = false;
    }
    /// <summary>(legals 1/2) - combine with below...
    /// </summary>
    public void DayDrive_Infringe(DateTime dt, int iDrive, int iRest, long iActExternal)
    {
        if(
            ((int)main.RuleType & ((int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            // Here the rule-type test comes before the 24-hour guard, the reverse of
            // DayRest_Infringe; outside uk/eec neither the flag nor the date changes.
            if(bDayDriveInfringe && main.dtCurrentTime - dtDayDrive < ts24h)
                return;

            if(main.dtCurrentTime.Year == 2007 && main.dtCurrentTime.Month == 4 && main.dtCurrentTime.Day == 11) {}
            else
            {
                Message mess = new Message(dt, EAlarm.VDRnowIFT_setCond_DRIVE_exceeded);
                mess.addExtraDetail("drive", iDrive);
                mess.addExtraDetail("rest", iRest);
                mess.addExtraDetail("act", iActExternal);
                main.alarms.add(mess);
            }

            dtDayDrive = main.dtCurrentTime;
            bDayDriveInfringe = true;
        }
    }

    public void RestCompensation_SetValid()
    {
        bRestCompensationInfringe = false;
    }
    /// <summary>
    /// Reports the short rest that was not compensated by its start and length in minutes.
    /// </summary>
    public void RestCompensation_Infringe(DateTime dt, long act, DateTime startShortRest, int shortRestLen)
    {
        if(bRestCompensationInfringe)
            return;
        if(((int)main.RuleType & (
            (int)ERuleType.uk | (int)ERuleType.eec)) != 0)
        {
            Message mess = new Message(dt, EAlarm.VDRnowIFT_setCond_REST_not_long_enough);
            mess.addExtraDetail("act", act);
            // Date and time are joined with '+' rather than a space, e.g. 2008-03-01+06:30:00.
            mess.addExtraDetail("sr_start", startShortRest.ToString("yyyy-MM-dd+HH:mm:ss"));
            mess.addExtraDetail("sr_len", shortRestLen);
            main.alarms.add(mess);

            bRestCompensationInfringe = true;
        }
    }

    /// <summary>From * legitmacy_issue_logsOfDriveBetween1440And1446mins</summary>
    public void DomesticDayDrivePsv_Infringe(DateTime dt, int iDrive, long activityStartDay, long activityEndDay)
    {
        // Keeps no flag; every call under domestic_irl adds an alarm, with act_start and act_end
        // bounding the day by activity numbers.
        if(((int)main.RuleType & (int)ERuleType.domestic_irl) != 0)
        {
            Message mess = new Message(dt, EAlarm.DomPsvIrl_9to10day_drive_exceeded);
            mess.addExtraDetail("drive", iDrive);
            mess.addExtraDetail("act_start", activityStartDay);
            mess.addExtraDetail("act_end", activityEndDay);
            main.alarms.add(mess);
        }
    }
    /// <summary>(Domestic only) - daily duty - psv ONLY - (IRL PSV)</summary>
    public void DomesticDutyPsv_Infringe(DateTime dt, int iDuty, long activityStartDay, long activityEndDay)
    {
        if(((int)main.RuleType & (int)ERuleType.domestic_irl) != 0)
        {
            Message mess = new Message(dt, EAlarm.DomPsvIrl_11to12day_duty_exceeded);
            mess.addExtraDetail("duty", iDuty);
            mess.addExtraDetail("act_start", activityStartDay);
            mess.addExtraDetail("act_end", activityEndDay);
            main.alarms.add(mess);
        }
    }

    public void DomesticNoDayRestPsv_SetValid()
    {
        bDomesticNoDayRestPsv = false;
    }

    /// <summary>(Domestic only) - daily rest - psv ONLY - (IRL PSV)
    /// </summary>
    public void DomesticNoDayRestPsv_Infringe(DateTime dt)
    {
        // Held back until DomesticNoDayRestPsv_SetValid, with no time window.
        if(bDomesticNoDayRestPsv)
            return;

        if(((int)main.RuleType & (int)ERuleType.domestic_irl) != 0)
        {
            Message mess = new Message(dt, EAlarm.DomPsvIrl_16to17period_RESTnotAtLeast12h);
            main.alarms.add(mess);

            bDomesticNoDayRestPsv = true;
        }
    }
    /// <summary>
    /// Keeps no flag and adds no extra details; each call under domestic_irl adds one alarm.
    /// </summary>
    public void DomesticNoFortnightRestPsv(DateTime dt)
    {
        if(((int)main.RuleType & (int)ERuleType.domestic_irl) != 0)
        {
            Message mess = new Message(dt, EAlarm.DomPsvIrl_13to15period_dayOrWeekRest);
            main.alarms.add(mess);
        }
    }

}


}
