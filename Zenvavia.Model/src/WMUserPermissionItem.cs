/*
 * Maps rows of the WMUserPermissionItem table to objects and back. Each row holds a service type,
 * description and token, four create/read/update/delete flags, timestamps and a deleted flag. Load
 * fills an existing instance by RecId, LoadList builds many instances for one service type,
 * optionally only those changed after a given time, and Save chooses between Insert and Update
 * from the LocalNew flag. LocalNew starts true in the constructor and is cleared only when a row
 * is read, so an object built in memory is inserted and one that came from the database is
 * updated.
 */
using System;
using System.Collections.Generic;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class WMUserPermissionItem : IZenvaviaLocalModel
    {
        int recId;
        string serviceType;
        string description;
        string token;
        bool canCreate;
        bool canRead;
        bool canUpdate;
        bool canDelete;
        DateTime created;
        DateTime updated;
        bool deleted;
        /// <summary>
        /// True until a database row has been read into this object. It is written only through the
        /// private SetLocalNew, so callers cannot change it, and it decides whether Save inserts or
        /// updates.
        /// </summary>
        bool localNew;

        public WMUserPermissionItem()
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

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public bool CanCreate
        {
            get { return canCreate; }
            set { canCreate = value; }
        }

        public bool CanRead
        {
            get { return canRead; }
            set { canRead = value; }
        }

        public bool CanUpdate
        {
            get { return canUpdate; }
            set { canUpdate = value; }
        }

        public bool CanDelete
        {
            get { return canDelete; }
            set { canDelete = value; }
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

        /// <summary>
        /// Queries by the given recId and copies the first matching row into this instance. If no
        /// row matches, every property keeps its current value and LocalNew is unchanged, so a
        /// fresh object still saves as an insert. The ordinals 0 to 10 follow the column order of
        /// the SELECT, so the two must change together.
        /// </summary>
        public void Load(SqlConnection sqlCon, int recId)
        {
            string sqlLoadWMUserPermissionItem = "SELECT RecId, ServiceType, Description, Token, CanCreate, CanRead, CanUpdate, CanDelete, Created, " +
                                                 "Updated, Deleted FROM WMUserPermissionItem WHERE RecId = ";
            sqlLoadWMUserPermissionItem += SqlFunc.SqlValue(recId);
            rrDbDataReader rd = sqlCon.Query(sqlLoadWMUserPermissionItem);

            if (rd.Read())
            {
                RecId = rd.GetInt32(0);
                ServiceType = rd.GetString(1);
                Description = rd.GetString(2);
                Token = rd.GetString(3);
                CanCreate = rd.GetBoolean(4);
                CanRead = rd.GetBoolean(5);
                CanUpdate = rd.GetBoolean(6);
                CanDelete = rd.GetBoolean(7);
                Created = rd.GetDateTime(8);
                Updated = rd.GetDateTime(9);
                Deleted = rd.GetBoolean(10);

                // Marks the object as stored, so a later Save goes through Update keyed on the
                // RecId just read.
                SetLocalNew(false);
            }
            rd.Close();
        }

        /// <summary>
        /// Returns every row for the given serviceType. When lastUpdate has a value, it returns
        /// only rows whose Updated is strictly later: with lastUpdate at 10:00:00, a row updated at
        /// 10:00:00 is skipped and one at 10:00:01 is returned. No matches yield an empty array,
        /// not null.
        /// </summary>
        public static WMUserPermissionItem[] LoadList(SqlConnection sqlCon, string serviceType, DateTime? lastUpdate)
        {
            List<WMUserPermissionItem> list = new List<WMUserPermissionItem>();
           
            string sqlLoadWMUserPermissionItem = "SELECT RecId, ServiceType, Description, Token, CanCreate, CanRead, CanUpdate, CanDelete, Created, " +
                                                 "Updated, Deleted FROM WMUserPermissionItem WHERE ServiceType = " + SqlFunc.SqlValue(serviceType);
            if (lastUpdate.HasValue)
            {
                sqlLoadWMUserPermissionItem += " AND Updated > " + SqlFunc.SqlValue(lastUpdate.Value);
            }

            rrDbDataReader rd = sqlCon.Query(sqlLoadWMUserPermissionItem);
            while (rd.Read())
            {
                WMUserPermissionItem item = new WMUserPermissionItem();
                item.RecId = rd.GetInt32(0);
                item.ServiceType = rd.GetString(1);
                item.Description = rd.GetString(2);
                item.Token = rd.GetString(3);
                item.CanCreate = rd.GetBoolean(4);
                item.CanRead = rd.GetBoolean(5);
                item.CanUpdate = rd.GetBoolean(6);
                item.CanDelete = rd.GetBoolean(7);
                item.Created = rd.GetDateTime(8);
                item.Updated = rd.GetDateTime(9);
                item.Deleted = rd.GetBoolean(10);

                // SetLocalNew is private but callable here because this static method belongs to
                // the same class.
                item.SetLocalNew(false);
                list.Add(item);
            }
            rd.Close();
            return list.ToArray();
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
        /// Writes every column including RecId, so the caller must set RecId before saving a new
        /// item. REPLACE INTO swaps out any existing row that conflicts on a primary or unique key
        /// rather than failing.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            string sql = "REPLACE INTO WMUserPermissionItem (RecId, ServiceType, Description, Token, CanCreate, CanRead, CanUpdate, CanDelete, Created, Updated, Deleted" +
               ") VALUES (";
            sql += SqlFunc.SqlValue(RecId);
            sql += "," + SqlFunc.SqlValue(ServiceType);
            sql += "," + SqlFunc.SqlValue(Description);
            sql += "," + SqlFunc.SqlValue(Token);
            sql += "," + SqlFunc.SqlValue(CanCreate);
            sql += "," + SqlFunc.SqlValue(CanRead);
            sql += "," + SqlFunc.SqlValue(CanUpdate);
            sql += "," + SqlFunc.SqlValue(CanDelete);
            sql += "," + SqlFunc.SqlValue(Created);
            sql += "," + SqlFunc.SqlValue(Updated);
            sql += "," + SqlFunc.SqlValue(Deleted);
          
            sql += ")";
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Rewrites every column except RecId, which only selects the row. If no row has that
        /// RecId, the statement matches nothing and changes nothing.
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            string sql  = "UPDATE WMUserPermissionItem SET ";
            sql += "ServiceType = " + SqlFunc.SqlValue(ServiceType);
            sql += ", Description = " + SqlFunc.SqlValue(Description);
            sql += ", Token = " + SqlFunc.SqlValue(Token);
            sql += ", CanCreate = " + SqlFunc.SqlValue(CanCreate);
            sql += ", CanRead = " + SqlFunc.SqlValue(CanRead);
            sql += ", CanUpdate = " + SqlFunc.SqlValue(CanUpdate);
            sql += ", CanDelete = " + SqlFunc.SqlValue(CanDelete);
            sql += ", Created = " + SqlFunc.SqlValue(Created);
            sql += ", Updated = " + SqlFunc.SqlValue(Updated);
            sql += ", Deleted = " + SqlFunc.SqlValue(Deleted);
           
            sql += " WHERE RecId = " + SqlFunc.SqlValue(RecId);
            sqlCon.ExecuteNoReturn(sql);
        }
    }
}
