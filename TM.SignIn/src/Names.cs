// The language ids and table names that the sign-in screens use.
// A token is only a distinct, stable key for the language dictionary: every text falls back to the
// default its caller passes.

namespace TM.SignIn
{
    /// <summary>Language tokens (named as themselves) and default texts of the view-all and visitor screens.</summary>
    public static class ID
    {
        /// <summary>
        /// These tokens hold their own names. Renaming a constant leaves its key alone, but editing
        /// its value points every caller at a different dictionary entry, and translations stored
        /// under the old key stop matching.
        /// </summary>
        public const string view_all_signed_in = "view_all_signed_in";
        public const string view_all_signed_in_printout_page_reference = "view_all_signed_in_printout_page_reference";
        public const string view_all_signed_in_sub_title = "view_all_signed_in_sub_title";
        public const string view_all_signed_in_subreport = "view_all_signed_in_subreport";
        public const string card_part_of_separate_company = "card_part_of_separate_company";
        /// <summary>
        /// Like its neighbours, this token is only a key. The text that shows comes from the
        /// dictionary or from the caller's default.
        /// </summary>
        public const string visitor_from_company = "visitor_from_company";
        public const string visitor_signin_subtitle = "visitor_signin_subtitle";
        public const string signed_in_within_last = "signed_in_within_last";
        public const string view_all_visitors_title = "view_all_visitors_title";
        public const string visitors_clickenter_reference = "visitors_clickenter_reference";
        public const string visitor_signin_timestamp = "visitor_signin_timestamp";
        public const string sign_out = "sign_out";
        public const string visitor_signin_enter_details = "visitor_signin_enter_details";

        /// <summary>
        /// From here the values are default display texts rather than tokens, so a name and its
        /// value no longer match. Editing one changes what shows, not which entry is looked up.
        /// </summary>
        public const string view_all_signed_in_printout_reference = "Signed in";
        /// <summary>
        /// The %1 is kept literally in the string; nothing in these constants replaces it.
        /// </summary>
        public const string page = "Page %1";
        public const string signin = "Sign in";
        public const string arrived = "Arrived";
        public const string left_site = "Left site";
        public const string visitors = "Visitors";
        /// <summary>
        /// The leading space lets it follow a name directly: "Depot" followed by this constant
        /// gives "Depot (separate company)".
        /// </summary>
        public const string separate_company = " (separate company)";
        public const string company = "from %1";
        /// <summary>
        /// As with page and company, the %1 stays in the text as written.
        /// </summary>
        public const string visitor_signin_title = "Visitors to %1";
        public const string twelve_hours = "Signed in within the last twelve hours";
        public const string none = "None";
        /// <summary>
        /// sign_in and signin hold the same text, "Sign in", under two names, so changing one
        /// leaves the other as it was.
        /// </summary>
        public const string sign_in = "Sign in";
        /// <summary>
        /// Its value is "Left"; use the constant by its value.
        /// </summary>
        public const string visitor_signin_time_error = "Left";
        public const string exit = "Exit";
    }

    /// <summary>
    /// The kiosk's language tokens and texts. Each is named as itself: with no dictionary entry the
    /// name stands for the text.
    /// </summary>
    public static class LanguagePhrases
    {
        /// <summary>
        /// Many reader states come in pairs: the state token and a partner ending in Message or
        /// Label. Each value equals its name, so a new pair added in the same form keeps that rule.
        /// </summary>
        public const string SignInAutoRunSignInOnly = "SignInAutoRunSignInOnly";
        public const string SignInAutoRunSignInOnlyMessage = "SignInAutoRunSignInOnlyMessage";
        public const string SignInClientIdLabel = "SignInClientIdLabel";
        public const string SignInClientIdNoLabel = "SignInClientIdNoLabel";
        public const string SignInDialogCloseSyncPendingCaption = "SignInDialogCloseSyncPendingCaption";
        public const string SignInDialogCloseSyncPendingText = "SignInDialogCloseSyncPendingText";
        public const string SignInHintBarInformative = "SignInHintBarInformative";
        public const string SignInHintBarWarning = "SignInHintBarWarning";
        public const string SignInMenuDownload = "SignInMenuDownload";
        public const string SignInMenuDownloadOnly = "SignInMenuDownloadOnly";
        public const string SignInMenuJustClose = "SignInMenuJustClose";
        public const string SignInMenuSync = "SignInMenuSync";
        public const string SignInMenuView = "SignInMenuView";
        public const string SignInMenuViewOnly = "SignInMenuViewOnly";
        public const string SignInReaderAttemptExceptionMessage = "SignInReaderAttemptExceptionMessage";
        public const string SignInReaderStatusBadCardData = "SignInReaderStatusBadCardData";
        public const string SignInReaderStatusBadCardDataLabel = "SignInReaderStatusBadCardDataLabel";
        public const string SignInReaderStatusBusy = "SignInReaderStatusBusy";
        public const string SignInReaderStatusBusyLabel = "SignInReaderStatusBusyLabel";
        public const string SignInReaderStatusCardError = "SignInReaderStatusCardError";
        public const string SignInReaderStatusCardErrorMessage = "SignInReaderStatusCardErrorMessage";
        public const string SignInReaderStatusCardUnknown = "SignInReaderStatusCardUnknown";
        public const string SignInReaderStatusCardUnknownMessage = "SignInReaderStatusCardUnknownMessage";
        public const string SignInReaderStatusConnectCard = "SignInReaderStatusConnectCard";
        public const string SignInReaderStatusConnectCardMessage = "SignInReaderStatusConnectCardMessage";
        /// <summary>
        /// Named as it stands; its value repeats the name like every other token here.
        /// </summary>
        public const string SignInReaderStatusDefineListG1 = "SignInReaderStatusDefineListG1";
        public const string SignInReaderStatusDefineListG1Message = "SignInReaderStatusDefineListG1Message";
        public const string SignInReaderStatusGettingFiles = "SignInReaderStatusGettingFiles";
        public const string SignInReaderStatusGettingFilesMessage = "SignInReaderStatusGettingFilesMessage";
        public const string SignInReaderStatusGotBaseData = "SignInReaderStatusGotBaseData";
        public const string SignInReaderStatusGotBaseDataMessage = "SignInReaderStatusGotBaseDataMessage";
        public const string SignInReaderStatusIdle = "SignInReaderStatusIdle";
        public const string SignInReaderStatusIdleMessage = "SignInReaderStatusIdleMessage";
        public const string SignInReaderStatusLabel = "SignInReaderStatusLabel";
        public const string SignInReaderStatusNoCard = "SignInReaderStatusNoCard";
        public const string SignInReaderStatusNoCardLabel = "SignInReaderStatusNoCardLabel";
        public const string SignInReaderStatusNoContext = "SignInReaderStatusNoContext";
        public const string SignInReaderStatusNoContextMessage = "SignInReaderStatusNoContextMessage";
        public const string SignInReaderStatusNotConnected = "SignInReaderStatusNotConnected";
        public const string SignInReaderStatusNotConnectedLabel = "SignInReaderStatusNotConnectedLabel";
        public const string SignInReaderStatusNotTachoCard = "SignInReaderStatusNotTachoCard";
        public const string SignInReaderStatusNotTachoCardMessage = "SignInReaderStatusNotTachoCardMessage";
        public const string SignInReaderStatusReadCardIdent = "SignInReaderStatusReadCardIdent";
        public const string SignInReaderStatusReadCardIdentMessage = "SignInReaderStatusReadCardIdentMessage";
        public const string SignInReaderStatusReadFiles = "SignInReaderStatusReadFiles";
        public const string SignInReaderStatusReadFilesMessage = "SignInReaderStatusReadFilesMessage";
        /// <summary>
        /// This Message token has no bare SignInReaderStatusReady partner in the list.
        /// </summary>
        public const string SignInReaderStatusReadyMessage = "SignInReaderStatusReadyMessage";
        public const string SignInVersionLabel = "SignInVersionLabel";
    }

    /// <summary>Local table and column names of the site search.</summary>
    public static class CF
    {
        /// <summary>
        /// SiteNo matches the site_no column that tmCompany.CompanyDefaultSite joins on. SiteCode
        /// names a different column, siteno. The two differ only by the underscore, so taking the
        /// wrong constant reads another column.
        /// </summary>
        public static class Sites
        {
            /// <summary>
            /// This is the same site table that tmCompany.CompanyDefaultSite reads.
            /// </summary>
            public const string SiteTable = "site";
            public const string SiteCode = "siteno";
            public const string SiteNo = "site_no";
            public const string SiteDesc = "name";
            /// <summary>
            /// comp_code links a site to its company, as in the join with company that
            /// CompanyDefaultSite makes.
            /// </summary>
            public const string CompanyCode = "comp_code";
        }

        public static class LinkSites
        {
            /// <summary>
            /// lk_site_no is the local site key. It is the kind of number
            /// tmAccessRights.HasAccessToLkSite checks against SiteAccess.
            /// </summary>
            public const string LinkSiteNo = "lk_site_no";
        }
    }
}

namespace TM.SignIn.Visitors
{
    /// <summary>Language ids of the visitor tile.</summary>
    public enum LID
    {
        /// <summary>
        /// The later members count up from here by one: Sign_In_Text is 21002, Sign_Out_Text is
        /// 21003, and so on. Inserting a member in the middle renumbers every member after it.
        /// </summary>
        Default = 21001,
        Sign_In_Text,
        Sign_Out_Text,
        Visitor_Edit_Company_Text,
        Visitor_Edit_Title,
        Visitor_Edit_Last_Event_NA,
        Visitor_Edit_Last_Event_Arrived,
        /// <summary>
        /// Left is 21008. New ids go after it so that those above keep their numbers.
        /// </summary>
        Visitor_Edit_Last_Event_Left
    }
}
