/*
 * Stores per-user settings in the WorkerOpts table, one row per Username and Domain pair, covering
 * access rights, chart permissions, distance unit, timezone and the LastUpdate, ServerNew and
 * ServerUpdate markers. Load builds an object and fills it from the matching row through FillUser
 * and ReadWorkerOpts, and Save then inserts or updates depending on LocalNew. LocalNew has a
 * public setter here and is set by FillUser from whether a username was read. ServerUpdate starts
 * true on a new object.
 */
using System;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class WorkerOpts
    {
        string username;
        string domain;
        string onlineCode;
        string compLetter;
        /// <summary>
        /// Nullable, as are AccessRights and LastUpdate. These three are read through SqlFunc
        /// helpers instead of typed getters.
        /// </summary>
        DateTime? lastAccessed;
        long? accessRights;
        bool adminOverviewEnabled;
        bool chartAdminRights;
        string preferredDistanceUnit;
        string timezone;
        bool chartAnyVehicle;
        bool chartAnyWorker;

        DateTime? lastUpdate;
        bool serverNew;
        bool serverUpdate;
        bool localNew;

        /// <summary>
        /// New objects start as LocalNew, so Save inserts them, and with ServerUpdate set;
        /// ServerNew keeps its default of false.
        /// </summary>
        public WorkerOpts()
        {
            LocalNew = true;
            ServerUpdate = true;
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }
        
        public string OnlineCode
        {
            get { return onlineCode; }
            set { onlineCode = value; }
        }

        public string CompLetter
        {
            get { return compLetter; }
            set { compLetter = value; }
        }

        public DateTime? LastAccessed
        {
            get { return lastAccessed; }
            set { lastAccessed = value; }
        }

        public long? AccessRights
        {
            get { return accessRights; }
            set { accessRights = value; }
        }

        public bool AdminOverviewEnabled
        {
            get { return adminOverviewEnabled; }
            set { adminOverviewEnabled = value; }
        }

        public bool ChartAdminRights
        {
            get { return chartAdminRights; }
            set { chartAdminRights = value; }
        }

        public string PreferredDistanceUnit
        {
            get { return preferredDistanceUnit; }
            set { preferredDistanceUnit = value; }
        }

        public string Timezone
        {
            get { return timezone; }
            set { timezone = value; }
        }

        public bool ChartAnyVehicle
        {
            get { return chartAnyVehicle; }
            set { chartAnyVehicle = value; }
        }

        public bool ChartAnyWorker
        {
            get { return chartAnyWorker; }
            set { chartAnyWorker = value; }
        }


        public DateTime? LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

        public bool ServerNew
        {
            get { return serverNew; }
            set { serverNew = value; }
        }

        public bool ServerUpdate
        {
            get { return serverUpdate; }
            set { serverUpdate = value; }
        }

        public bool LocalNew
        {
            get { return localNew; }
            set { localNew = value; }
        }

        /// <summary>
        /// Base SELECT whose column order fixes the ordinals 0 to 14 used by ReadWorkerOpts. The
        /// trailing space lets a WHERE clause be appended directly.
        /// </summary>
        static string CmdSelectWorkerOpts()
        {
            string cmd = "SELECT [Username],[Domain],[OnlineCode],[CompLetter],[LastAccessed],[AccessRights],[AdminOverviewEnabled],[ChartAdminRights],[PreferredDistanceUnit],[Timezone],[ChartAnyVehicle],[ChartAnyWorker],[LastUpdate],[ServerNew],[ServerUpdate] FROM WorkerOpts ";
            
            return cmd;
        }

        public void Save(SqlConnection sqlCon)
        {
            if (LocalNew)
            {
                Insert(sqlCon);
            }
            else
            {
                Update(sqlCon);
            }
        }

        /// <summary>
        /// Writes every column, Username and Domain included. REPLACE INTO overwrites an existing
        /// row that clashes on a primary or unique key rather than failing.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            string sql =
               "REPLACE INTO WorkerOpts ([Username],[Domain],[OnlineCode],[CompLetter],[LastAccessed],[AccessRights],[AdminOverviewEnabled],[ChartAdminRights],[PreferredDistanceUnit],[Timezone],[ChartAnyVehicle],[ChartAnyWorker],[LastUpdate],[ServerNew],[ServerUpdate]" +
               ") VALUES (";
            sql += SqlFunc.SqlValue(Username);
            sql += "," + SqlFunc.SqlValue(Domain);
            sql += "," + SqlFunc.SqlValue(OnlineCode);
            sql += "," + SqlFunc.SqlValue(CompLetter);
            sql += "," + SqlFunc.SqlValue(LastAccessed);
            sql += "," + SqlFunc.SqlValue(AccessRights);
            sql += "," + SqlFunc.SqlValue(AdminOverviewEnabled);
            sql += "," + SqlFunc.SqlValue(ChartAdminRights);
            sql += "," + SqlFunc.SqlValue(PreferredDistanceUnit);
            sql += "," + SqlFunc.SqlValue(Timezone);
            sql += "," + SqlFunc.SqlValue(ChartAnyVehicle);
            sql += "," + SqlFunc.SqlValue(ChartAnyWorker);
            sql += "," + SqlFunc.SqlValue(LastUpdate);
            sql += "," + SqlFunc.SqlValue(ServerNew);
            sql += "," + SqlFunc.SqlValue(ServerUpdate);
             
            sql += ")";
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Username and Domain appear only in the WHERE clause and are never changed. Editing them
        /// on a loaded object retargets the statement: after Load for user1 in domainA, setting
        /// Username to user2 and saving updates the user2/domainA row, or no row if none exists.
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            string sql =
               "UPDATE WorkerOpts SET [OnlineCode] = " + SqlFunc.SqlValue(OnlineCode) + ", [CompLetter] = " + SqlFunc.SqlValue(CompLetter) + ", [LastAccessed] = " +
               SqlFunc.SqlValue(LastAccessed) + ", [AccessRights] = " + SqlFunc.SqlValue(AccessRights) + ", [AdminOverviewEnabled] = " + SqlFunc.SqlValue(AdminOverviewEnabled) +
               ", [ChartAdminRights] = " + SqlFunc.SqlValue(ChartAdminRights) + ", [PreferredDistanceUnit] = " + SqlFunc.SqlValue(PreferredDistanceUnit) +
               ", [Timezone] = " + SqlFunc.SqlValue(Timezone) + ", [ChartAnyVehicle] = " + SqlFunc.SqlValue(ChartAnyVehicle) + ", [ChartAnyWorker] = " + SqlFunc.SqlValue(ChartAnyWorker) +
               ", [LastUpdate] = " + SqlFunc.SqlValue(LastUpdate) + ", [ServerNew] = " + SqlFunc.SqlValue(ServerNew) + ", [ServerUpdate] = " + SqlFunc.SqlValue(ServerUpdate) +
               " WHERE [Username] = " + SqlFunc.SqlValue(Username) + " AND [Domain] = " + SqlFunc.SqlValue(Domain);
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Always returns an object, never null. When no row matches, it comes back unfilled with
        /// LocalNew true, ready to be filled and saved as an insert.
        /// </summary>
        public static WorkerOpts Load(SqlConnection sqlCon, string user, string domain)
        {

            WorkerOpts workerOpts = new WorkerOpts();
            workerOpts.FillUser(sqlCon, user, domain);
            return workerOpts;

        }

        void FillUser(SqlConnection sqlCon, string user, string domain)
        {
            string cmd = CmdSelectWorkerOpts();
            cmd += " WHERE [Username] = " + SqlFunc.SqlValue(user) + " AND [Domain] = " + SqlFunc.SqlValue(domain);
            rrDbDataReader rd = sqlCon.Query(cmd);
            if (rd.Read())
            {
                ReadWorkerOpts(rd);
            }
            rd.Close();
            // Derives LocalNew from the data rather than from rd.Read. No row leaves Username null
            // and gives true, and a found row gives false. A stored row whose Username reads as
            // empty also gives true, sending the next Save to Insert.
            LocalNew = string.IsNullOrEmpty(Username);
        }

        /// <summary>
        /// Fills every property from the current row but leaves LocalNew alone, since FillUser sets
        /// it afterwards. The text columns go through the indexer and ToString rather than
        /// GetString.
        /// </summary>
        void ReadWorkerOpts(rrDbDataReader rd)
        {
            Username = rd[0].ToString();
            Domain = rd[1].ToString();
            OnlineCode = rd[2].ToString();
            CompLetter = rd[3].ToString();
            LastAccessed = SqlFunc.ReadNullDate(rd, 4);
            AccessRights = SqlFunc.ReadNullLong(rd, 5);
            AdminOverviewEnabled = rd.GetBoolean(6);
            ChartAdminRights = rd.GetBoolean(7);
            PreferredDistanceUnit = rd[8].ToString();
            Timezone = rd[9].ToString();
            ChartAnyVehicle = rd.GetBoolean(10);
            ChartAnyWorker = rd.GetBoolean(11);
            LastUpdate = SqlFunc.ReadNullDate(rd, 12);
            ServerNew = rd.GetBoolean(13);
            ServerUpdate = rd.GetBoolean(14);
        }
    }
}
