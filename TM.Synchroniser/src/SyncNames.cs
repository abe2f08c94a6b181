using System;
using VelvoVex.SQL;

// The tables of names that the sync classes use: language ids for
// the language dictionary (each text falls back to the default the caller passes, so an id is only
// a distinct, stable number), SQL fragments, and the local table and column names.

namespace TM.Synchroniser
{
    /// <summary>
    /// The string table SyncCards calls. It decodes nothing: it hands back the number as text.
    /// </summary>
    internal static class l
    {
        public static string aw(int id)
        {
            return id.ToString();
        }
    }

    /// <summary>Language ids of the sync steps' progress and error texts.</summary>
    public static class LangModule
    {
        public const string Sync = "22001";
        public const string SyncSE = "22002";
        public const string SA = "22003";
        public const string SR = "22004";
    }

    /// <summary>Language ids and default texts of the market sector step.</summary>
    public static class StringResources
    {
        public const string PROC_SYNC_TYPE = "22101";
        public const string PROC_SYNC_TYPECODE = "22102";
        public const string LBL_USING_CLIENT = "22103";
        public const string LBL_USING_RECORD = "22104";
        public const string LBL_SELECTED = "22105";
        public const string LBL_MARKED = "22106";
        public const string MSG_SYNCING_SORT_CODES = "Synchronising market sectors";
        public const string MSG_INIITALISING_SYNC = "Initialising";
        public const string LBL_UPLOADING_TYPE_CODE = "Uploading market sectors";
        public const string MSG_DELETING_SORT_CODES = "Removing deleted market sectors";
        public const string MSG_SYNC_FAILED = "Market sector sync failed";
        public const string MSG_DOWNLOAD_FAILED = "Market sector download failed";
        public const string MSG_UPLOADING_CHANGES = "Uploading market sector changes";
        public const string MSG_SYNC_UPDATE_PROCESS = "Market sector {0} is locked: {1}";
        public const string MSG_ACKNOWLEDGE_DELETES = "Acknowledging market sector deletes";
        public const string MSG_INSERTED = "Inserted ";
        public const string MSG_ADDED = "Added ";
        public const string MSG_UPLOADED = "Uploaded ";
        public const string MSG_FINISHED_DELETE_MESSAGE = "Deleted ";
        public const string MSG_ERROR = "Market sector error";
        public const string LBL_INSERTING = ": ";
        public const string LBL_LOCALLY = " locally";
        public const string LBL_COUNT = "counting";
        public const string LBL_IDENTIFIERS = "reading identifiers";
        public const string LBL_RECORDS = "records";
        public const string LBL_DELETIONS = "deletions";
        public const string SQL_STATEMENT_END = ";";
    }

    /// <summary>Language ids and default texts of the weekly times step.</summary>
    public static class ML
    {
        public const string SYNCHRONISE_WEEKLY_NEW = "22201";
        public const string SYNCHRONISE_WEEKLY_NEW_SERVER = "Synchronise weekly times";
        public const string SYNC_WTD_INFO1 = "22202";
        public const string SYNC_WTD_INFO2 = "Downloading times";
        public const string SYNC_WTD_INFO3 = "22203";
        public const string SYNC_WTD_INFO4 = "Uploading times";
        public const string SYNC_WTD_INFO5 = "22204";
        public const string SYNC_WTD_INFO6 = "Uploading out of office";
    }

    /// <summary>Language ids of the progress window and the client commands.</summary>
    public static class tmConst
    {
        public const string SyncProgLocaleGroup = "22301";
        public const string SyncProgTitle = "Synchroniser";
        public const string SyncProgTitleSetup = "Setup";
        public const string SyncProgTitleSync = "Synchronising";
        public const string CommonLocalGroup = "22302";
        public const string Cancel = "Cancel";
        public const string ClientCommandsLocaleGroup = "22303";
        public const string ClientCommandsLocaleText = "Client commands";
        public const string ClientCommandsProcedureName = "ClientCommands";
        public const string UnknownClientSpecialCommand = "Unknown client special command";
    }

    /// <summary>Language ids of the insert errors.</summary>
    public static class Message
    {
        public const string LockError = "22601";
        public static class Department { public const string ParentNotFound = "22602"; }
        public static class Member { public static class Type { public const string CouldNotFindSite = "22603"; } }
        public static class Sync { public const string SiteNoNotFound = "22604"; }
    }

    public static class LanguageIndexTradGlobal
    {
        public const string ErrLocked = "22401";
    }

    /// <summary>The log names of the sync steps.</summary>
    public static class SyncProcesses
    {
        public const string Departments = "Departments";
    }

    public static class Office
    {
        public static class QTable
        {
            public const string WorkerOptions = "worker_opts";
            public const string WorkerType = "worker_types";
        }
    }

    /// <summary>
    /// Fragments of the visitor selects: the select list is followed by SyncWhereAdded or
    /// SyncWhereDeleted, then by the table and upload condition.
    /// </summary>
    public static class SyncCommon
    {
        public const string SyncWhereAdded = " FROM ";
        public const string SyncWhereDeleted = " FROM ";
        public const string SyncWhereUploadedVisit = "Visit WHERE hd_Uploaded = 0 ";
        public const string SyncWhereUploadedVisitPeople = "Visitor WHERE visitor_Uploaded = 0 ";
        public const string SyncWhereUploadedVisitLog = " AND _Uploaded = 0 ";
        public const string SyncWhereCompanyCode = " AND hd_Deleted = 1 ";
    }

    public static class tmDataLayout
    {
        public const string MarketSector = "tg_market_sector";
        public const string MarketSectorRecID = "rec_id";
        public const string Statement = "statement";
        public const string FieldDelimiter = " - ";
    }

    public static class tmConstants
    {
        public const string KeyTable = "'tg_market_sector'";
    }

    public static class rrSql
    {
        public const string Select = "SELECT ";
        public const string From = " FROM ";
        public const string Where = " WHERE ";
        public const string lq = "'";
        public const string rq = "'";
    }

    /// <summary>The employee types as stored (the names of EEmployeeType).</summary>
    public static class EmployeeTypes
    {
        public const string NotDefined = "NotDefined";
        public const string Employee = "Employee";
        public const string SelfEmployed = "SelfEmployed";
    }

    public static class TbTSiteAccess { public const string Name = "wtd_site_access"; }
    public static class FieldTSiteAccess
    {
        public const string LkLoginCode = "login_code";
        public const string Domain = "domain";
        public const string CompCode = "comp_code";
        public const string LkSiteNo = "lk_site_no";
        public const string CreationDate = "created";
        public const string Updated = "updated";
        public const string LastUpdate = "last_update";
    }
    public static class TbTLogin { public const string Name = "login"; }
    public static class TbTmLeave { public const string Name = "tm_leave"; }
    public static class FieldTmLeave { public const string LeaveId = "leave_id"; }
    public static class TbTmInfringeMl { public const string Name = "tm_infringe_ml"; }
    public static class FieldTmInfringeMl
    {
        public const string Code = "code";
        public const string recId = "rec_id";
        public const string tg_language = "tg_language";
    }
    public static class TbTgCustomerContract { public const string Name = "tg_customer_contract"; }
    public static class FieldTgCustomerContract { public const string recId = "rec_id"; }
    public static class TbTmDepartment { public const string Name = "wtd_departments"; }
    public static class FieldTmDepartment { public const string Id = "id"; }
    public static class TbTmMarketSectorLk { public const string Name = "tg_market_sector"; }
    public static class FieldTmMarketSectorLk { public const string RecId = "rec_id"; }

}

namespace TM
{
    /// <summary>The device lock's recovery and the company's rows in the central tables.</summary>
    public static class Utilities
    {
        /// <summary>
        /// Frees the device lock when the connection that holds it has gone (the program ended
        /// without unlocking), and makes the lock row that the synchroniser claims.
        /// </summary>
        public static void IllegalExitRoutine(VelvoVex.SQL.SqlConnection sqlCon, bool log)
        {
            sqlCon.ExecuteNoReturn("INSERT INTO devicelock (lastupdate, remote1, remote2) SELECT now(), 0, 'N' WHERE NOT EXISTS (SELECT 1 FROM devicelock)");
            if (sqlCon.QueryInt32("SELECT count(*)::integer FROM devicelock WHERE remote1 = 0 OR remote1 NOT IN (SELECT pid FROM pg_stat_activity)") == 0)
                return;
            sqlCon.ExecuteNoReturn("UPDATE devicelock SET remote1 = 0, remote2 = 'N', lastupdate = now() WHERE remote1 = 0 OR remote1 NOT IN (SELECT pid FROM pg_stat_activity)");
            if (log)
                VelvoVex.ClientSettings.Log.LogEvent("Device lock released");
        }

        public static string CentralDBKeys(string compCode)
        {
            return "comp_code = " + VelvoVex.SQL.SqlFunc.SqlValue(compCode);
        }
    }
}

namespace TM.Synchroniser.Sync
{
    public partial class SyncMember
    {
        const string SyncTable = "Members";
    }
}

namespace TM.Server
{
    /// <summary>Language ids of the card image steps.</summary>
    public static partial class LID
    {
        public const string ProgSyncCards = "22501";
        public const string ProgSyncCardsAnon = "22502";
        public const string StatusStarting = "22503";
        public const string ProgPleaseWait = "22504";
        public const string MessageErrorException = "22505";
        public const string MessageMemberUploadError = "22506";
        public const string MessageServerPastEndOfActive = "22507";
        public const string MessageDatabaseErrTachoMemberRef = "22508";
        public const string MessageDatabaseErrRecord = "22509";
    }
}

namespace TM.Settings
{
    /// <summary>The parts kept in SyncControl.SyncPart.</summary>
    public static class SyncPart
    {
        public const int SiteRegion = 1;
        public const int SiteArea = 2;
    }
}
