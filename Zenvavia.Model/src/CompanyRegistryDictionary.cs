using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    /// <summary>
    /// Class for accessing table [CompanyRegistryDictionary].
    /// This table stores the registry keys and their default values, 
    /// the key index is KeyName
    /// </summary>
    public class CompanyRegistryDictionary
    {
        public CompanyRegistryDictionary()
        {
        }

        // keyName [varchar] (50)NOT NULL CONSTRAINT [PK_CompRegKey] PRIMARY KEY CLUSTERED,
        // "DisableCardCalibirationValidation", 
        // "EnableNFC_testData"
        private string keyName;
        public string KeyName
        {
            get { return keyName; }
            set { keyName = value; }
        }
        // PublicDescription [varchar] (200) NOT NULL,
        private string publicDescription;
        public string PublicDescription
        {
            get { return publicDescription; }
            set { publicDescription = value; }
        }
        // DefaultValue  [varchar] (50) NULL,
        private string defaultValue;
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        // DataType  [varchar] (50) NOT NULL,
        private string dataType;
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        // EnumValues [varchar] 1000) NULL,
        private string enumValues;
        public string EnumValues
        {
            get { return enumValues; }
            set { enumValues = value; }
        }
        // UserEditable[bit] NOT NULL,
        private bool userEditable;
        public bool UserEditable
        {
            get { return userEditable; }
            set { userEditable = value; }
        }
  
        // Created[datetime] NOT NULL,
        private DateTime created;
        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }
        // Updated[datetime] NOT NULL
        private DateTime updated;
        public DateTime Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        /// <summary>
        /// Returns a standard SQL string for selecting CompanyRegistryDictionary table
        /// KeyName as string,
        /// PublicDescription as string,
        /// DefaultValue as string,
        /// DataType as string,
        /// EnumValues as string,
        /// UserEditable as bool,
        /// Created as DateTime,
        /// Updated as DateTime
        /// </summary>
        /// <returns></returns>
        public static StringBuilder SelectSQL()
        {
            StringBuilder sql = new StringBuilder();
            // NOLOCK reads may return uncommitted rows. Appended filters rely on the WHERE (1=1)
            // already being present.
            sql.Append("SELECT KeyName, PublicDescription, DefaultValue, DataType, EnumValues, UserEditable"
                      + ", Created, Updated "
                      + "FROM [CompanyRegistryDictionary]  WITH (NOLOCK) WHERE (1=1) ");
            return sql;
        }

        /// <summary>
        /// reader[n].ToString() turns NULL into an empty string, so a NULL DefaultValue or
        /// EnumValues loads as "". GetBoolValue then treats that as no default.
        /// </summary>
        private void Load(rrDbDataReader reader)
        {
            KeyName = reader[0].ToString();
            PublicDescription = reader[1].ToString();
            DefaultValue = reader[2].ToString();
            DataType = reader[3].ToString();
            EnumValues = reader[4].ToString();
            UserEditable = reader.GetBoolean(5);
            Created = reader.GetDateTime(6);
            Updated = reader.GetDateTime(7);
        }

        /// <summary>
        /// Gets an instance of the registry related to a given keyName
        /// </summary>
        /// <returns>Returns null if keyName does not exist</returns>
        public static CompanyRegistryDictionary Get(SqlConnection sqlMain, string keyName)
        {
            // Stays null when the key is not in the dictionary. GetBoolValue then falls back to
            // its own default.
            CompanyRegistryDictionary obj = null;
            rrDbDataReader reader;

            StringBuilder sql = SelectSQL();
            sql.AppendFormat(" AND keyName = {0}", SqlFunc.SqlValue(keyName));

            reader = sqlMain.Query(sql.ToString());
            if (reader.Read())
            {
                obj = new CompanyRegistryDictionary();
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
        /// <param name="updated"></param>
        /// <returns></returns>
        public static List<CompanyRegistryDictionary> GetList(SqlConnection sqlMain, DateTime? updated)
        {
            // With updated null the whole dictionary is returned. The comparison is >=, so a row
            // stamped exactly at the given time is included again.
            var ret = new List<CompanyRegistryDictionary>();

            rrDbDataReader reader;

            StringBuilder sql = SelectSQL();
            // list only those have been updated since "updated"
            if (updated.HasValue)
                sql.AppendFormat(" AND Updated>={0}", SqlFunc.SqlValue(updated));

            reader = sqlMain.Query(sql.ToString());
            while (reader.Read())
            {
                CompanyRegistryDictionary newItem = new CompanyRegistryDictionary();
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
            // Exists and Insert are separate queries, so a key inserted by another writer in
            // between makes this Insert fail on the primary key.
            if (Exists(sqlCon, this.KeyName))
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
            string sql = "INSERT INTO [CompanyRegistryDictionary] ( "
                       + "[KeyName], [PublicDescription], [DefaultValue], [DataType], [EnumValues], [UserEditable], "
                       + "[Created], [Updated]) VALUES ("
                       + SqlFunc.SqlValue(KeyName) + ","
                       + SqlFunc.SqlValue(PublicDescription) + ","
                       + SqlFunc.SqlValue(DefaultValue) + ","
                       + SqlFunc.SqlValue(DataType) + ","
                       + SqlFunc.SqlValue(EnumValues) + ","
                       + SqlFunc.SqlValue(UserEditable) + ","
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
            sql = "update [CompanyRegistryDictionary] set ";
            // KeyName is the primary key and only selects the row. Renaming a key means an Insert
            // under the new name, not an Update.
            sql += "PublicDescription=" + SqlFunc.SqlValue(PublicDescription) + ","
                + "DefaultValue=" + SqlFunc.SqlValue(DefaultValue) + ","
                + "DataType=" + SqlFunc.SqlValue(DataType) + ","
                + "EnumValues=" + SqlFunc.SqlValue(EnumValues) + ","
                + "UserEditable=" + SqlFunc.SqlValue(UserEditable) + ","
                + "Created=" + SqlFunc.SqlValue(Created) + ","
                + "Updated=" + SqlFunc.SqlValue(Updated)
                + " where KeyName=" + SqlFunc.SqlValue(KeyName);
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Returns true if the value exists in the database
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns>True if exists</returns>
        public static bool Exists(SqlConnection sqlCon, string keyName)
        {
            string sql;
            sql = "select count(*) from [CompanyRegistryDictionary]"
                + " where keyName=" + SqlFunc.SqlValue(keyName);
            return sqlCon.QueryInt32(sql) > 0;
        }

        /// <summary>
        /// Gives the latest Updated time across all dictionary keys, or null when the table is
        /// empty.
        /// </summary>
        public static DateTime? GetLastUpdate(SqlConnection sqlCon)
        {
            string sql;
            rrDbDataReader reader;
            DateTime? ret = null;
            sql = "select max(Updated) from CompanyRegistryDictionary";
            reader = sqlCon.Query(sql);
            if (reader.Read() && !reader.IsDBNull(0))
                ret = reader.GetDateTime(0);
            reader.Close();
            return ret;
        }
    }
}
