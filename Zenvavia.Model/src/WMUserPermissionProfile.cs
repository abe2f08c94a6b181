/*
 * Persists permission profiles, each one row of WMUserPermissionProfile carrying a service type, a
 * company code, a description, a read-only flag, timestamps and a deleted flag. Load and LoadList
 * both run a SELECT with the same column order and hand each row to ReadData, which copies the
 * columns and clears LocalNew. Save then inserts objects still marked LocalNew, as the constructor
 * leaves them, and updates the rest by RecId.
 */
using System;
using System.Collections.Generic;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    /// <summary>
    /// The users profile
    /// </summary>
    public class WMUserPermissionProfile : IZenvaviaLocalModel
    {
        int recId;
        string serviceType;
        string compCode;
        string description;
        bool readOnly;
        DateTime created;
        DateTime updated;
        bool deleted;
        bool localNew;

        public WMUserPermissionProfile()
        {
            SetLocalNew(true);
        }

        public int RecId
        {
            get { return recId; }
            set { recId = value; }
        }

        public string ServiceType
        {
            get { return serviceType; }
            set { serviceType = value; }
        }

        public string CompCode
        {
            get { return compCode; }
            set { compCode = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }

        public DateTime Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        public bool LocalNew
        {
            get { return localNew; }
        }

        void SetLocalNew(bool value)
        {
            localNew = value;
        }

        public void Load(SqlConnection sqlCon, int recId)
        {
            string sqlLoadWMUserPermissionProfiles = "SELECT RecId, ServiceType, CompCode, Description, [ReadOnly], " +
                                                          "Created, Updated, Deleted FROM WMUserPermissionProfile WHERE RecId = " + SqlFunc.SqlValue(recId);
            rrDbDataReader rd = sqlCon.Query(sqlLoadWMUserPermissionProfiles);

            // Only the first row is used. With no match, the object keeps its values and stays
            // LocalNew.
            if (rd.Read())
            {
                ReadData(rd);
            }
            rd.Close();
        }

        /// <summary>
        /// Filters on both serviceType and compCode. When lastUpdate is set, it also requires
        /// Updated to be strictly later, so a row changed exactly at lastUpdate is not returned.
        /// Each row becomes a new profile through ReadData, and an empty result gives an empty
        /// array.
        /// </summary>
        public static WMUserPermissionProfile[] LoadList(SqlConnection sqlCon, string compCode, string serviceType, DateTime? lastUpdate)
        {
            List<WMUserPermissionProfile> list = new List<WMUserPermissionProfile>();

            string sqlLoadWMUserPermissionProfiles = "SELECT RecId, ServiceType, CompCode, Description, [ReadOnly], " +
                                                          "Created, Updated, Deleted FROM WMUserPermissionProfile WHERE ServiceType = " +
                                                          SqlFunc.SqlValue(serviceType) + " AND CompCode = " + SqlFunc.SqlValue(compCode) + " ";
            if (lastUpdate.HasValue)
            {
                sqlLoadWMUserPermissionProfiles += " AND Updated > " + SqlFunc.SqlValue(lastUpdate.Value);
            }

            rrDbDataReader rd = sqlCon.Query(sqlLoadWMUserPermissionProfiles);
            while (rd.Read())
            {
                WMUserPermissionProfile item = new WMUserPermissionProfile();
                item.ReadData(rd);
                list.Add(item);
            }
            rd.Close();
            return list.ToArray();
        }

        /// <summary>
        /// Shared by Load and LoadList, so ordinals 0 to 7 must match the column order of both
        /// SELECT strings. CompCode is read through the indexer and ToString, unlike the typed
        /// getters used for the other columns.
        /// </summary>
        void ReadData(rrDbDataReader rd)
        {
            RecId = rd.GetInt32(0);
            ServiceType = rd.GetString(1);
            CompCode = rd[2].ToString();
            Description = rd.GetString(3);
            ReadOnly = rd.GetBoolean(4);
            Created = rd.GetDateTime(5);
            Updated = rd.GetDateTime(6);
            Deleted = rd.GetBoolean(7);

            // Clearing LocalNew here is what makes a loaded profile save through Update.
            SetLocalNew(false);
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
        /// Writes RecId explicitly, so it must be set before a new profile is saved. REPLACE INTO
        /// overwrites a row that clashes on a primary or unique key instead of failing. CompCode
        /// goes through SqlFunc.SqlKeyValue while every other value uses SqlFunc.SqlValue, the same
        /// split Update uses.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            string sql = "REPLACE INTO WMUserPermissionProfile (RecId, ServiceType, CompCode, Description, [ReadOnly], Created, Updated, Deleted" +
               ") VALUES (";
            sql += SqlFunc.SqlValue(RecId);
            sql += "," + SqlFunc.SqlValue(ServiceType);
            sql += "," + SqlFunc.SqlKeyValue(CompCode);
            sql += "," + SqlFunc.SqlValue(Description);
            sql += "," + SqlFunc.SqlValue(ReadOnly);
            sql += "," + SqlFunc.SqlValue(Created);
            sql += "," + SqlFunc.SqlValue(Updated);
            sql += "," + SqlFunc.SqlValue(Deleted);
            
            sql += ")";
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// RecId is used only to pick the row. Changing RecId on a loaded profile makes the
        /// statement target a different row, or none.
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            string sql  = "UPDATE WMUserPermissionProfile SET ";
            sql += "ServiceType = " + SqlFunc.SqlValue(ServiceType);
            sql += ", CompCode = " + SqlFunc.SqlKeyValue(CompCode);
            sql += ", Description = " + SqlFunc.SqlValue(Description);
            sql += ", [ReadOnly] = " + SqlFunc.SqlValue(ReadOnly);
            sql += ", Created = " + SqlFunc.SqlValue(Created);
            sql += ", Updated = " + SqlFunc.SqlValue(Updated);
            sql += ", Deleted = " + SqlFunc.SqlValue(Deleted);
            
            sql += " WHERE RecId = " + SqlFunc.SqlValue(RecId);
            sqlCon.ExecuteNoReturn(sql);
        }
    }
}
