using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    /// <summary>
    /// Class for accessing table [CompanyRegistry].
    /// This table stores key/value pairs, 
    /// the key index is a string as CompCode+KeyName
    /// </summary>
    public class CompanyRegistry
    {
        public CompanyRegistry()
        {
        }

        // CompCode [varchar](8) NOT NULL
        private string compCode;
        public string CompCode
        {
            get { return compCode; }
            set { compCode = value; }
        }
        //KeyName[varchar] (50)NOT NULL,
        // "DisableCardCalibirationValidation", 
        // "EnableNFC_testData"
        private string keyName;
        public string KeyName
        {
            get { return keyName; }
            set { keyName = value; }
        }
        // RegValue [varchar](50) NOT NULL,
        private string regValue;
        public string RegValue
        {
            get { return regValue; }
            set { regValue = value; }
        }
        //UserMemCode[int] NULL,
        private int? userMemCode;
        public int? UserMemCode
        {
            get { return userMemCode; }
            set { userMemCode = value; }
        }
        //Created [datetime] NOT NULL,
        private DateTime created;
        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }
        // Updated [datetime] NOT NULL
        private DateTime updated;
        public DateTime Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        /// <summary>
        /// Returns a standard SQL string for selecting CompanyRegistry table
        /// CompCode as string,
        /// KeyName as string,
        /// RegValue as string,
        /// UserMemCode as int,
        /// Created as DateTime,
        /// Updated as DateTime
        /// </summary>
        /// <returns></returns>
        public static StringBuilder SelectSQL()
        {
            StringBuilder sql = new StringBuilder();
            // WHERE (1=1) lets callers append every filter as " AND ...". NOLOCK reads may see
            // uncommitted changes.
            sql.Append("SELECT CompCode, KeyName, RegValue, UserMemCode, Created, Updated "
                      + "FROM [CompanyRegistry] WITH (NOLOCK) WHERE (1=1) ");
            return sql;
        }

        /// <summary>
        /// reader[n].ToString() turns a database NULL into an empty string, so a loaded RegValue is
        /// never null.
        /// </summary>
        private void Load(rrDbDataReader reader)
        {
            CompCode = reader[0].ToString();
            KeyName = reader[1].ToString();
            RegValue = reader[2].ToString();
            UserMemCode = SqlFunc.ReadNullInt(reader, 3);
            Created = reader.GetDateTime(4);
            Updated = reader.GetDateTime(5);
        }

        /// <summary>
        /// Gets an instance of the registry related to a given compCode and keyName
        /// </summary>
        /// <returns>Returns null if keyName does not exist</returns>
        public static CompanyRegistry Get(SqlConnection sqlMain, string compCode, string keyName)
        {
            CompanyRegistry obj = null;
            rrDbDataReader reader;

            StringBuilder sql = SelectSQL();
            sql.AppendFormat(" AND compCode = {0}", SqlFunc.SqlValue(compCode));
            sql.AppendFormat(" AND keyName = {0}", SqlFunc.SqlValue(keyName));

            reader = sqlMain.Query(sql.ToString());
            if (reader.Read())
            {
                obj = new CompanyRegistry();
                obj.Load(reader);
            }
            reader.Close();
            return obj;
        }

        /// <summary>
        /// Gets a filtered list of items if "updated" parameter has a value,
        /// or a complete list otherwise
        /// </summary>
        /// <param name="sqlMain"></param>
        /// <param name="compCode"></param>
        /// <param name="updated"></param>
        /// <returns></returns>
        public static List<CompanyRegistry> GetList(SqlConnection sqlMain, string compCode, DateTime? updated)
        {
            var ret = new List<CompanyRegistry>();

            rrDbDataReader reader;

            StringBuilder sql = SelectSQL();
            sql.AppendFormat(" AND compCode = {0}", SqlFunc.SqlValue(compCode));

            // list only those have been updated since "updated"
            if (updated.HasValue)
                sql.AppendFormat(" AND Updated>={0}", SqlFunc.SqlValue(updated));

            reader = sqlMain.Query(sql.ToString());
            while (reader.Read())
            {
                CompanyRegistry newItem = new CompanyRegistry();
                newItem.Load(reader);
                ret.Add(newItem);
            }
            reader.Close();

            return ret;
        }

        /// <summary>
        /// Saves with insert or update condition
        /// </summary>
        /// <param name="sqlCon"></param>
        public void Save(SqlConnection sqlCon)
        {
            // Exists runs as its own query, so another writer can insert the same key between the
            // check and the Insert.
            if (Exists(sqlCon, this.CompCode, this.KeyName))
                Update(sqlCon);
            else
                Insert(sqlCon);
        }

        /// <summary>
        /// Executes an Insert sql statement based on current state
        /// </summary>
        /// <param name="sqlCon"></param>
        public void Insert(SqlConnection sqlCon)
        {
            string sql = "INSERT INTO [CompanyRegistry] ( "
                       + "[CompCode], [KeyName], [RegValue], [UserMemCode], [Created], [Updated]) VALUES ("
                       + SqlFunc.SqlValue(CompCode) + ","
                       + SqlFunc.SqlValue(KeyName) + ","
                       + SqlFunc.SqlValue(RegValue) + ","
                       + SqlFunc.SqlValue(UserMemCode) + ","
                       + SqlFunc.SqlValue(Created) + ","
                       + SqlFunc.SqlValue(Updated) + ")";
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Executes an Update sql statement based on current state
        /// </summary>
        /// <param name="sqlCon"></param>
        public void Update(SqlConnection sqlCon)
        {
            string sql;
            sql = "update [CompanyRegistry] set ";
            // CompCode and KeyName are the row key and are never changed here. Created is
            // overwritten with the in-memory value.
            sql += "RegValue=" + SqlFunc.SqlValue(RegValue) + ","
                + "UserMemCode=" + SqlFunc.SqlValue(UserMemCode) + ","
                + "Created=" + SqlFunc.SqlValue(Created) + ","
                + "Updated=" + SqlFunc.SqlValue(Updated)
                + " where CompCode=" + SqlFunc.SqlValue(CompCode)
                + " and KeyName=" + SqlFunc.SqlValue(KeyName);
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Returns true if the value exists in the database
        /// </summary>
        /// <param name="compCode"></param>
        /// <param name="keyName"></param>
        /// <returns>True if exists</returns>
        public static bool Exists(SqlConnection sqlCon, string compCode, string keyName)
        {
            string sql;
            sql = "select count(*) from [CompanyRegistry]"
                + " where CompCode = " + SqlFunc.SqlValue(compCode)
                + " and KeyName=" + SqlFunc.SqlValue(keyName);
            return sqlCon.QueryInt32(sql) > 0;
        }

        public static DateTime? GetLastUpdate(SqlConnection sqlCon, string compCode)
        {
            string sql;
            rrDbDataReader reader;
            DateTime? ret = null;
            // Returns null when the company has no rows, because MAX returns NULL and the IsDBNull
            // check catches it.
            sql = "select max(Updated) from CompanyRegistry";
            sql += " where compCode=" + SqlFunc.SqlValue(compCode);
            reader = sqlCon.Query(sql);
            if (reader.Read() && !reader.IsDBNull(0))
                ret = reader.GetDateTime(0);
            reader.Close();
            return ret;
        }

        /// <summary>
        /// Gets a bool Value for a given key if it exists, otherwise the default value.
        /// </summary>
        /// <returns></returns>
        public static bool GetBoolValue(SqlConnection sqlCon, string compCode, string key, bool defaultValue = false)
        {
            var cReg = CompanyRegistry.Get(sqlCon, compCode, key);
            if (cReg != null && !string.IsNullOrEmpty(cReg.RegValue))
                return Convert.ToBoolean(cReg.RegValue);

            // If not found, get the value from the dictionary class
            var cDict = CompanyRegistryDictionary.Get(sqlCon, key);
            if (cDict != null && !string.IsNullOrEmpty(cDict.DefaultValue))
                return Convert.ToBoolean(cDict.DefaultValue);

            return defaultValue;
        }

        /// <summary>
        /// PassportEnabledPermanent
        /// </summary>
        /// <returns></returns>
        public static bool PassportEnabledPermanent(SqlConnection sqlCon, string compCode)
        {
            // Returns false when neither the company nor the dictionary holds a usable value for
            // the key.
            return GetBoolValue(sqlCon, compCode, "PassportEnabledPermanent");
        }

        /// <summary>
        /// PassportEnabledAgency
        /// </summary>
        /// <returns></returns>
        public static bool PassportEnabledAgency(SqlConnection sqlCon, string compCode)
        {
            return GetBoolValue(sqlCon, compCode, "PassportEnabledAgency");
        }

        /// <summary>
        /// PassportEnabledCasual
        /// </summary>
        /// <returns></returns>
        public static bool PassportEnabledCasual(SqlConnection sqlCon, string compCode)
        {
            return GetBoolValue(sqlCon, compCode, "PassportEnabledCasual");
        }
    }
}
