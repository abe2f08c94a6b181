/*
 * Holds one employee's sign-in details: member codes, names, site, current activity, duty and
 * out-of-office flags, and leave text. It turns these into the status text and colour the UI
 * shows. ChangeWorkerState opens a transaction on the VelvoVex.Linkage connection and records the
 * new activity through WtdNewTime.Create. When the out-of-office flag differs from the stored one,
 * it also calls SetOutOfOffice. It then commits and starts sign-in sync. GetTgActivity and
 * GetWTDActivty translate text to TgActivities and TgActivities to the database's WTDActivty. In
 * both GetWorkerState and GetWorkerStateDisplayColour, non-empty leave text takes precedence over
 * activity.
 */
using System;

using System.Drawing;

using TM.Objects;
using TM.Server;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// Holds details about the signed in state of an employee.
    /// </summary>
    public class EmployeeSignIn
    {
        #region variables
        /// <summary>
        /// The connection that every write in this class goes through, including the transaction in
        /// ChangeWorkerState.
        /// </summary>
        private VelvoVex.Linkage     m_Link;
        private int m_MemberCode = 0;
        /// <summary>
        /// The key written as lk_member_gid and passed to WtdNewTime.Create. It stays 0 until set.
        /// </summary>
        private int m_LkMemberCode = 0;
        private string      m_Firstname = string.Empty;
        private string      m_Surname   = string.Empty;
        private string      m_Site      = string.Empty;
        private bool        m_MobileWorker = false;
        private TgActivities m_Activity = TgActivities.EndDuty;
        private Boolean       m_OnDuty   = false;
        private Boolean       m_OutOfOffice  = false;
        private DateTime    m_LastEvent = DateTime.MinValue;

        /// <summary>
        /// Any non-empty value replaces the activity-based status text and colour.
        /// </summary>
        string m_Leave = string.Empty;
        #endregion
        #region CONSTRUCTORS
        public EmployeeSignIn( VelvoVex.Linkage link)
        {
            m_Link = link;
        }
        #endregion CONSTRUCTORS
        #region Properties
        public int MemberCode
        {
            get
            {
                return m_MemberCode;
            }
            set
            {
                m_MemberCode = value;
            }
        }
        public int LkMemberCode
        {
            get
            {
                return m_LkMemberCode;
            }
            set
            {
                m_LkMemberCode = value;
            }
        }
        public string Firstname
        {
            get
            {
                return m_Firstname;
            }
            set
            {
                m_Firstname = value;
            }
        }
        public string Surname
        {
            get
            {
                return m_Surname;
            }
            set
            {
                m_Surname = value;
            }
        }
        public string SiteName
        {
            get
            {
                return m_Site;
            }
            set
            {
                m_Site = value;
            }
        }
        public bool MobileWorker
        {
            get
            {
                return m_MobileWorker;
            }
            set
            {
                m_MobileWorker = value;
            }
        }
        public TgActivities Activity
        {
            get
            {
                return m_Activity;
            }
            set
            {
                m_Activity = value;
            }
        }
        public bool OnDuty
        {
            get
            {
                return m_OnDuty;
            }
            set
            {
                m_OnDuty = value;
            }
        }
        public System.DateTime LastEvent
        {
            get
            {
                return m_LastEvent;
            }
            set
            {
                m_LastEvent = value;
            }
        }
        public bool OutOfOffice
        {
            get
            {
                return m_OutOfOffice;
            }
            set
            {
                m_OutOfOffice = value;
            }
        }
        public string Leave
        {
            get
            {
                return m_Leave;
            }
            set
            {
                m_Leave = value;
            }
        }
        public string Name
        {
            get
            {
                // With neither name set, this gives ", ".
                return Surname + ", " + Firstname;
            }
        }
        #endregion Properties
        #region Methods
        public static TgActivities GetTgActivity(string act)
        {
            // Comparisons are exact and case-sensitive. Any text starting with "Begin" gives
            // BeginDuty, and anything else, including "End Work Duty" or an unmatched case, gives
            // EndDuty. A null argument fails every equality test and then throws at StartsWith.
            if (act == "Driving")
            {
                return TgActivities.Drive;
            }
            if (act == "Work")
            {
                return TgActivities.Work;
            }
            if (act == "Break")
            {
                return TgActivities.Rest;
            }
            if (act == "Availability")
            {
                return TgActivities.Availability;
            }
            if (act.StartsWith("Begin"))
            {
                return TgActivities.BeginDuty;
            }
            return TgActivities.EndDuty;
        }
        /// <summary>
        /// Changes the  Workers activity on the server.
        /// </summary>
        /// <param name="tgAct">new state</param>
        /// <param name="actTimeUtc">Time of state change.</param>
        /// <param name="outOfOffice">Is the worker out of the office</param>
        /// <returns></returns>
        public bool ChangeWorkerState(TgActivities tgAct, System.DateTime actTimeUtc, Boolean outOfOffice)
        {
            try
            {
                m_Link.SqlCon.BeginTransaction();
                // A local that shadows the OnDuty property. Only EndDuty counts as off duty. The
                // object's own Activity, OnDuty and OutOfOffice fields are not changed by this
                // method.
                Boolean OnDuty = (tgAct != TgActivities.EndDuty);
                WtdNewTime.Create(m_Link.SqlCon, m_LkMemberCode, GetWTDActivty(tgAct), actTimeUtc, OnDuty);

                // Compares against the stored flag, so the override rows are written only on an
                // actual change, inside the same transaction.
                if (OutOfOffice != outOfOffice)
                {
                    SetOutOfOffice( outOfOffice, actTimeUtc);
                }
                m_Link.SqlCon.Commit();
                // The sync starts only after the commit, so it never picks up uncommitted rows. A
                // throw from the sync itself is logged here, as the state change is already saved.
                try
                {
                    SignInSync.AttempToSyncSignIn();
                }
                catch (Exception syncEx)
                {
                    tmMessage.LogError(syncEx, "Failed to sync worker state: " + syncEx.Message);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any throw before or during Commit lands here, including NotSupportedException
                // from GetWTDActivty, so a partly written state change is undone and false is
                // returned. A throw from Rollback itself propagates to the caller.
                m_Link.SqlCon.Rollback();
                string message = "Failed to change worker state: " + ex.Message;
                Console.WriteLine(message);
                tmMessage.LogError(ex, message);
                return false;
            }
        }
        /// <summary>
        /// Gets the database equiverlant for the activity.
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        public static WTDActivty GetWTDActivty
            (TgActivities act)
        {
            // Work and Drive both map to Other, so the two cannot be told apart once stored. An
            // activity outside these cases throws NotSupportedException.
            switch (act)
            {
                case TgActivities.BeginDuty:
                    {
                        return WTDActivty.BeginWork;
                    }
                case TgActivities.EndDuty:
                    {
                        return WTDActivty.EndWork;
                    }
                case TgActivities.Work:
                    {
                        return WTDActivty.Other;
                    }
                case TgActivities.Rest:
                    {
                        return WTDActivty.Break;
                    }
                case TgActivities.Availability:
                    {
                        return WTDActivty.Availability;
                    }
                case TgActivities.Drive:
                    {
                        return WTDActivty.Other;
                    }
                default:
                    {
                        throw new NotSupportedException(string.Format("{0} is not a valid activity.", act));
                    }
            }
        }

        private string GetActvityText(TgActivities e)
        {
            switch (e)
            {
                case TgActivities.BeginDuty:
                    {
                        return "Begin Work Duty";
                    }
                case TgActivities.EndDuty:
                    {
                        return "End Work Duty";
                    }
                case TgActivities.Availability:
                    {
                        return "Availability";
                    }
                case TgActivities.Drive:
                    {
                        return "Driving";
                    }
                case TgActivities.Rest:
                    {
                        return "Break";
                    }
                case TgActivities.Work:
                    {
                        return "Driving";
                    }

                default:
                    {
                        return string.Empty;
                    }
            }
        }
        private string GetActivityTimeText(TgActivities e)
        {
            switch (e)
            {
                // BeginDuty and Work both give "Work"; EndDuty and Rest both give "Break".
                case TgActivities.BeginDuty:
                    {
                        return "Work";
                    }
                case TgActivities.EndDuty:
                    {
                        return "Break";
                    }
                case TgActivities.Availability:
                    {
                        return "Availability";
                    }
                case TgActivities.Drive:
                    {
                        return "Driving";
                    }
                case TgActivities.Rest:
                    {
                        return "Break";
                    }
                case TgActivities.Work:
                    {
                        return "Work";
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }
        private Boolean ChangeWorkerState(long lkID)
        {
            // Uses the current UTC time as the time of the change.
            return ChangeWorkerState(lkID, DateTime.UtcNow);
        }
        private Boolean ChangeWorkerState(long actlkID, DateTime actTimeUtc)
        {
            // Touches only this member's rows that are still open (null wtd_end_time). The method
            // returns true or throws; it never returns false.
            string commandtext1 = " update wtd_planner "
                + " set lk_wtdactivity_gid = '" + actlkID.ToString() + "', state = 'Student' "
                + " where ( wtd_end_time is null "
                + " and lk_member_gid = " + LkMemberCode.ToString() + " ) ";

            m_Link.SqlCon.ExecuteNoReturn(commandtext1);

            return true;
        }

        /// <summary>
        /// Sets the out of office flag.
        /// </summary>
        /// <param name="newOutofOffice">Is the worker out of the office</param>
        /// <param name="actTimeUtc">Time of state change.</param>
        /// <returns></returns>
        public bool SetOutOfOffice(bool newOutofOffice, System.DateTime actTimeUtc)
        {
            // Writes two statements with no transaction of its own: first an override record, then
            // the flag on open planner rows. Called from ChangeWorkerState, both run inside that
            // transaction. bool.ToString writes "True" or "False".
            string commandtext1 = " insert into wtd_override ( lk_member_gid, stamptime, res_txt ) "
                + " values "
                + "  (  " + LkMemberCode.ToString()
                + " , '" + VelvoVex.CommonFunctions.DateTimeToString(actTimeUtc) + "' "
                + " , '" + newOutofOffice.ToString() + "' "
                + " )";

            m_Link.SqlCon.ExecuteNoReturn(commandtext1);

            commandtext1 = " update wtd_planner "
                + " set overriden = '" + newOutofOffice.ToString() + "', state = 'Student' "
                + " where ( wtd_end_time is null "
                + " and lk_member_gid = " + LkMemberCode.ToString() + " ) ";

            m_Link.SqlCon.ExecuteNoReturn(commandtext1);

            return true;
        }

        public string GetWorkerState()
        {
            // Leave text is returned as is. Off duty falls through to the same text as EndDuty.
            if (m_Leave != string.Empty)
            {
                return m_Leave;
            }
            if (OnDuty)
            {
                switch (m_Activity)
                {
                    // BeginDuty and Work share one text, so they look the same in the status
                    // label.
                    case TgActivities.BeginDuty:
                    case TgActivities.Work:
                        {
                            return VelvoVex.Language.GetText(1712783228, 1712783176);
                        }
                    case TgActivities.EndDuty:
                        {
                            return VelvoVex.Language.GetText(1712783214, 1712783236);
                        }
                    case TgActivities.Rest:
                        {
                            return VelvoVex.Language.GetText(1712783206, 1712783158);
                        }
                    case TgActivities.Availability:
                        {
                            return VelvoVex.Language.GetText(1712783193, 1712783151);
                        }
                    case TgActivities.Drive:
                        {
                            return VelvoVex.Language.GetText(1712783172, 1712783114);
                        }
                    default:
                        {
                            return VelvoVex.Language.GetText(1712783214, 1712783236);
                        }
                }
            }
            return VelvoVex.Language.GetText(1712783214, 1712783236);
        }
        #endregion methods

        /// <summary>
        /// Gets the colour used to represent the state of the worker.
        /// </summary>
        public Color GetWorkerStateDisplayColour()
        {

            // Leave comes first. Off duty always gives the finished colour. On duty and out of
            // office gives StatusOutColour whatever the activity, while GetWorkerState still shows
            // the activity text.
            if (Leave != string.Empty)
            {
                return DisplaySettings.LeaveTextColour;
            }
            if (OnDuty)
            {
                if (OutOfOffice)
                {
                    return DisplaySettings.StatusOutColour;
                }
                else
                {
                    switch (Activity)
                    {
                        case TgActivities.Work:
                        case TgActivities.BeginDuty:
                        // Drive shares the work colour with Work and BeginDuty.
                        case TgActivities.Drive:
                            {
                                return DisplaySettings.StatusWorkColour;
                            }
                        case TgActivities.EndDuty:
                            {
                                return DisplaySettings.StatusFinishedColour;
                            }
                        case TgActivities.Rest:
                            {
                                return DisplaySettings.StatusBreakColour;
                            }
                        case TgActivities.Availability:
                            {
                                return DisplaySettings.StatusPoaColour;
                            }
                        default:
                            {
                                return DisplaySettings.StatusFinishedColour;
                            }
                    }
                }
            }
            else
            {
                return DisplaySettings.StatusFinishedColour;
            }
        }
    }
}
