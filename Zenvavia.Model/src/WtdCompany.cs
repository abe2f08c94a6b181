/*
 * Holds one WtdCompany row, identified by OnlineCode and CompLetter, and moves it to and from the
 * database through a SqlConnection. Load builds a fresh instance, runs the column list from
 * GetSelectSql with a key filter, and ReadFromReader copies the first row by ordinal. Save picks
 * Insert or Update from the LocalNew flag, which starts true and is cleared by a successful read
 * or insert. The column order in GetSelectSql, the ordinals in ReadFromReader and the value order
 * in Insert must stay aligned with each other and with the table.
 */
using System;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class WtdCompany
    {
        private string onlineCode;
        private string compLetter;
        private int nightHoursAgreement;
        private short referencePeriod;
        private DateTime? referencePeriodDate;
        private string defaultVehRule;
        private bool setChartModeMissuseInfringe;
        private string defaultEmployMap;
        private bool promptEmployMap;
        private DateTime lastUpdate;
        private bool serverUpdate;
        /// <summary>
        /// True while the object has no known database row; Save uses it to choose between Insert
        /// and Update.
        /// </summary>
        private bool localNew;

        /// <summary>
        /// A new object starts as LocalNew with ServerUpdate true, so its first Save inserts a row
        /// with ServerUpdate true unless the caller changes it.
        /// </summary>
        public WtdCompany()
        {
            SetLocalNew(true);
            ServerUpdate = true;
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

        public int NightHoursAgreement
        {
            get { return nightHoursAgreement; }
            set { nightHoursAgreement = value; }
        }

        public short ReferencePeriod
        {
            get { return referencePeriod; }
            set { referencePeriod = value; }
        }

        public DateTime? ReferencePeriodDate
        {
            get { return referencePeriodDate; }
            set { referencePeriodDate = value; }
        }

        public string DefaultVehRule
        {
            get { return defaultVehRule; }
            set { defaultVehRule = value; }
        }

        public bool SetChartModeMissuseInfringe
        {
            get { return setChartModeMissuseInfringe; }
            set { setChartModeMissuseInfringe = value; }
        }

        public string DefaultEmployMap
        {
            get { return defaultEmployMap; }
            set { defaultEmployMap = value; }
        }

        public bool PromptEmployMap
        {
            get { return promptEmployMap; }
            set { promptEmployMap = value; }
        }

        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

        public bool ServerUpdate
        {
            get { return serverUpdate; }
            set { serverUpdate = value; }
        }

        /// <summary>
        /// Read-only from outside. Only the constructor, Insert and a successful database read change it.
        /// </summary>
        public bool LocalNew
        {
            get { return localNew; }
        }

        private void SetLocalNew(bool value)
        {
            localNew = value;
        }

        #region Class property functions

        /// <summary>
        /// Returns only the SELECT column list; LoadFromDb appends FROM and WHERE. ReadFromReader
        /// reads these columns by position, so adding or reordering a column here means changing
        /// the matching ordinal there.
        /// </summary>
        private static string GetSelectSql()
        {
            return @"SELECT
			OnlineCode,
			CompLetter,
			NightHoursAgreement,
			ReferencePeriod,
			ReferencePeriodDate,
			DefaultVehRule,
			SetChartModeMissuseInfringe,
			DefaultEmployMap,
			PromptEmployMap,
			LastUpdate,
			ServerUpdate
            ";
        }

        #endregion Class property functions

        #region Save / Insert / Update

        /// <summary>
        /// For example, an object from a Load that found its row is updated, while one from the
        /// constructor or from a Load that found nothing is inserted.
        /// </summary>
        public void Save(SqlConnection sqlCon)
        {
            if (LocalNew)
                Insert(sqlCon);
            else
                Update(sqlCon);
        }

        public void Insert(SqlConnection sqlCon)
        {
            // No column list is given, so the eleven values are bound by position and must follow
            // the table's own column order.
            string cmd = "INSERT INTO WtdCompany VALUES(";
            cmd += "	" + SqlFunc.SqlValue(OnlineCode);
            cmd += "	," + SqlFunc.SqlValue(CompLetter);
            cmd += "	," + SqlFunc.SqlValue(NightHoursAgreement);
            cmd += "	," + SqlFunc.SqlValue(ReferencePeriod);
            cmd += "	," + SqlFunc.SqlValue(ReferencePeriodDate);
            cmd += "	," + SqlFunc.SqlValue(DefaultVehRule);
            cmd += "	," + SqlFunc.SqlValue(SetChartModeMissuseInfringe);
            cmd += "	," + SqlFunc.SqlValue(DefaultEmployMap);
            cmd += "	," + SqlFunc.SqlValue(PromptEmployMap);
            cmd += "	," + SqlFunc.SqlValue(LastUpdate);
            cmd += "	," + SqlFunc.SqlValue(ServerUpdate);
            cmd += "	)";
            sqlCon.ExecuteNoReturn(cmd);
            // Cleared only after ExecuteNoReturn returns; if it throws, LocalNew stays true and a
            // later Save tries the insert again.
            SetLocalNew(false);
        }

        /// <summary>
        /// Rewrites every non-key column of the row matched by OnlineCode and CompLetter; the keys
        /// themselves are never changed here.
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            string cmd = "UPDATE WtdCompany SET ";
            cmd += "	NightHoursAgreement = " + SqlFunc.SqlValue(NightHoursAgreement);
            cmd += "	," + "	ReferencePeriod = " + SqlFunc.SqlValue(ReferencePeriod);
            cmd += "	," + "	ReferencePeriodDate = " + SqlFunc.SqlValue(ReferencePeriodDate);
            cmd += "	," + "	DefaultVehRule = " + SqlFunc.SqlValue(DefaultVehRule);
            cmd += "	," + "	SetChartModeMissuseInfringe = " + SqlFunc.SqlValue(SetChartModeMissuseInfringe);
            cmd += "	," + "	DefaultEmployMap = " + SqlFunc.SqlValue(DefaultEmployMap);
            cmd += "	," + "	PromptEmployMap = " + SqlFunc.SqlValue(PromptEmployMap);
            cmd += "	," + "	LastUpdate = " + SqlFunc.SqlValue(LastUpdate);
            cmd += "	," + "	ServerUpdate = " + SqlFunc.SqlValue(ServerUpdate);
            // The WHERE uses the current key values, so changing OnlineCode or CompLetter after a
            // load makes Update target the row with the new keys, not the one that was read.
            cmd += "	WHERE	OnlineCode = " + SqlFunc.SqlValue(OnlineCode);
            cmd += "	AND	CompLetter = " + SqlFunc.SqlValue(CompLetter);
            sqlCon.ExecuteNoReturn(cmd);
        }

        #endregion Save / Insert / Update

        #region Load / Factory

        /// <summary>
        /// When no row matches, the returned object keeps LocalNew true and default fields;
        /// compCode and compLetter are not copied onto it, so the keys must be set before Save
        /// inserts it.
        /// </summary>
        public static WtdCompany Load(SqlConnection sqlCon, string compCode, string compLetter)
        {
            WtdCompany result = new WtdCompany();
            result.LoadFromDb(sqlCon, compCode, compLetter);
            return result;
        }

        private void LoadFromDb(SqlConnection sqlCon, string compCode, string compLetter)
        {
            string sql = GetSelectSql();
            sql += "	FROM	WtdCompany";
            sql += "	WHERE	OnlineCode = " + SqlFunc.SqlValue(compCode);
            sql += "		AND	CompLetter = " + SqlFunc.SqlValue(compLetter);
            rrDbDataReader reader = sqlCon.Query(sql);
            // Only the first row is read; any further rows with the same keys are ignored.
            if (reader.Read())
                this.ReadFromReader(reader);
            reader.Close();
        }

        private void ReadFromReader(rrDbDataReader reader)
        {
            OnlineCode = reader.GetString(0);
            CompLetter = reader.GetString(1);
            NightHoursAgreement = reader.GetInt32(2);
            ReferencePeriod = reader.GetInt16(3);
            // A null ReferencePeriodDate stays null here, unlike LastUpdate below, which falls
            // back to DateTime.MinValue.
            ReferencePeriodDate = SqlFunc.ReadNullDate(reader, 4);
            DefaultVehRule = reader.GetString(5);
            SetChartModeMissuseInfringe = reader.GetBoolean(6);
            DefaultEmployMap = reader.GetString(7);
            PromptEmployMap = reader.GetBoolean(8);
            // Insert writes a LastUpdate never set (MinValue, settings not yet synchronised) as null.
            LastUpdate = SqlFunc.ReadNullDate(reader, 9) ?? DateTime.MinValue;
            ServerUpdate = reader.GetBoolean(10);
            // A successful read clears LocalNew, which switches Save from Insert to Update.
            SetLocalNew(false);
        }

        #endregion Load / Factory
    }
}
