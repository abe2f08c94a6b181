/*
 * Holds one permission grant that links a profile key to an item key, with create, read, update
 * and delete flags, stored as a row of UserPermissionProfileItems keyed by that pair. A private
 * local-new flag drives Save. The constructor sets it to true, and Load, LoadList or Insert clear
 * it, so only objects that were never written or read go through Insert. Load fetches one row by
 * the key pair and throws if none exists, while LoadList returns every row for a company and
 * service type, optionally only those updated since a given time. Update rewrites the flags and
 * dates in place and never changes the key pair.
 */
using System;
using System.Linq;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class UserPermissionProfileItem : IZenvaviaLocalModel
    {
        private int _profileRecId;
        private int _itemRecId;
        private bool _allowCreate;
        private bool _allowRead;
        private bool _allowUpdate;
        private bool _allowDelete;
        private bool _readOnly;
        /// <summary>
        /// These are non-nullable, so an unset Created or Updated holds DateTime.MinValue, and
        /// Insert writes that value as it is.
        /// </summary>
        private DateTime _created;
        private DateTime _updated;
        private bool _deleted;
        private bool _localnew;



        /// <summary>
        /// A new object counts as local-new, so Save inserts it until Load, LoadList or Insert
        /// clears the flag.
        /// </summary>
        public UserPermissionProfileItem()
        {
            this.SetLocalNew(true);
        }


        public int ProfileRecId { get { return _profileRecId; } set { _profileRecId = value; } }
        public int ItemRecId { get { return _itemRecId; } set { _itemRecId = value; } }
        public bool AllowCreate { get { return _allowCreate; } set { _allowCreate = value; } }
        public bool AllowRead { get { return _allowRead; } set { _allowRead = value; } }
        public bool AllowUpdate { get { return _allowUpdate; } set { _allowUpdate = value; } }
        public bool AllowDelete { get { return _allowDelete; } set { _allowDelete = value; } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; } }
        public DateTime Created { get { return _created; } set { _created = value; } }
        public DateTime Updated { get { return _updated; } set { _updated = value; } }
        public bool Deleted { get { return _deleted; } set { _deleted = value; } }

        /// <summary>
        /// Load and LoadList set this to false after reading a stored row, and Insert after writing one.
        /// </summary>
        public bool LocalNew { get { return _localnew; } }
        private void SetLocalNew(bool value)
        {
            _localnew = value;
        }


        /// <summary>
        /// The arguments are matched against the ProfileLkRecId and ItemLkRecId columns, and unlike
        /// LoadList this query applies no company code filter.
        /// </summary>
        public void Load(SqlConnection sqlCon, int profileRecId, int itemRecId)
        {
            rrDbDataReader dr;
            string sql = "SELECT [ProfileLkRecId], [ItemLkRecId], [AllowCreate], [AllowRead], [AllowUpdate], [AllowDelete], [Created], [Updated], [Deleted]";
            sql += " FROM [UserPermissionProfileItems]";
            sql += " WHERE [ProfileLkRecId]=" + SqlFunc.SqlValue(profileRecId);
            sql += " AND [ItemLkRecId]=" + SqlFunc.SqlValue(itemRecId);
            dr = sqlCon.Query(sql);
            // A missing pair raises an exception here instead of leaving an empty object, so
            // callers must know the pair exists or catch the exception.
            if (!dr.Read()) throw new Exception("Could not find UserPermissionProfileItem(profileRecId:" + profileRecId.ToString() + ", itemRecId:" + itemRecId.ToString());
            this.ProfileRecId = dr.GetInt32(0);
            this.ItemRecId = dr.GetInt32(1);
            this.AllowCreate = dr.GetBoolean(2);
            this.AllowRead = dr.GetBoolean(3);
            this.AllowUpdate = dr.GetBoolean(4);
            this.AllowDelete = dr.GetBoolean(5);
            this.Created = dr.GetDateTime(6);
            this.Updated = dr.GetDateTime(7);
            this.Deleted = dr.GetBoolean(8);
            this.SetLocalNew(false);
            dr.Close();
        }

        /// <summary>
        /// Builds a fresh object for each row and returns them as an array, which is empty when
        /// nothing matches.
        /// </summary>
        public static UserPermissionProfileItem[] LoadList(SqlConnection sqlCon, string compCode, string serviceType, Nullable<DateTime> lastUpdate)
        {
            rrDbDataReader dr;
            string sql;
            System.Collections.Generic.List<UserPermissionProfileItem> result = new System.Collections.Generic.List<UserPermissionProfileItem>();
            sql = "SELECT [ProfileLkRecId], [ItemLkRecId], [AllowCreate], [AllowRead], [AllowUpdate], [AllowDelete], [Created], [Updated], [Deleted]";
            sql += " FROM [UserPermissionProfileItems]";
            // The join keeps only items whose UserPermissionItems entry has the requested
            // ServiceType, and the company filter applies to the profile-item row.
            sql += " AS UPPI INNER JOIN [UserPermissionItems] AS UPI ON UPI.[LkRecId]=UPPI.[ItemLkRecId]";
            sql += " WHERE UPI.[ServiceType]=" + SqlFunc.SqlValue(serviceType);
            sql += " AND UPPI.[CompCode]=" + SqlFunc.SqlValue(compCode);
            // With lastUpdate null, every matching row is returned. Otherwise the bound is
            // inclusive, so with lastUpdate at time T a row updated exactly at T is returned again
            // on the next call with the same T.
            if (lastUpdate != null)
            {
                sql += " AND UPPI.[Updated] >= " + SqlFunc.SqlValue(lastUpdate.Value);
            }
            dr = sqlCon.Query(sql);
            while (dr.Read())
            {
                UserPermissionProfileItem item = new UserPermissionProfileItem();
                item.ProfileRecId = dr.GetInt32(0);
                item.ItemRecId = dr.GetInt32(1);
                item.AllowCreate = dr.GetBoolean(2);
                item.AllowRead = dr.GetBoolean(3);
                item.AllowUpdate = dr.GetBoolean(4);
                item.AllowDelete = dr.GetBoolean(5);
                item.Created = dr.GetDateTime(6);
                item.Updated = dr.GetDateTime(7);
                item.Deleted = dr.GetBoolean(8);
                // Without this, calling Save on a listed item would run Insert for a pair that is
                // already stored.
                item.SetLocalNew(false);
                result.Add(item);
            }
            dr.Close();
            return result.ToArray();
        }

        /// <summary>
        /// The branch depends only on the flag, not on whether the key pair is actually present in
        /// the table.
        /// </summary>
        public void Save(SqlConnection sqlCon)
        {
            if (this.LocalNew)
            {
                this.Insert(sqlCon);
            }
            else
            {
                this.Update(sqlCon);
            }
        }

        /// <summary>
        /// The caller supplies the key pair, and nothing is read back. The local-new flag is cleared
        /// after this call, so a second Save on the same object updates the stored pair.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            string sql = "";
            sql += "INSERT INTO [UserPermissionProfileItems]";
            sql += "([ProfileLkRecId], [ItemLkRecId], [AllowCreate], [AllowRead], [AllowUpdate], [AllowDelete], [Created], [Updated], [Deleted])";
            sql += " VALUES (";
            sql += SqlFunc.SqlValue(this.ProfileRecId);
            sql += ", " + SqlFunc.SqlValue(this.ItemRecId);
            sql += ", " + SqlFunc.SqlValue(this.AllowCreate);
            sql += ", " + SqlFunc.SqlValue(this.AllowRead);
            sql += ", " + SqlFunc.SqlValue(this.AllowUpdate);
            sql += ", " + SqlFunc.SqlValue(this.AllowDelete);
            sql += ", " + SqlFunc.SqlValue(this.Created);
            sql += ", " + SqlFunc.SqlValue(this.Updated);
            sql += ", " + SqlFunc.SqlValue(this.Deleted);
            sql += ")";
            sqlCon.ExecuteNoReturn(sql);
            this.SetLocalNew(false);
        }

        /// <summary>
        /// PRECONDITION: The update method should not be used to update a record which previously did not exist
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            // The SET list leaves out ProfileLkRecId and ItemLkRecId. Changing ProfileRecId or
            // ItemRecId before this call therefore targets a different row instead of rekeying the
            // current one.
            string sql = "";
            sql += "UPDATE [UserPermissionProfileItems] SET ";
            sql += " [AllowCreate]=" + SqlFunc.SqlValue(this.AllowCreate);
            sql += ", [AllowRead]=" + SqlFunc.SqlValue(this.AllowRead);
            sql += ", [AllowUpdate]=" + SqlFunc.SqlValue(this.AllowUpdate);
            sql += ", [AllowDelete]=" + SqlFunc.SqlValue(this.AllowDelete);
            sql += ", [Created]=" + SqlFunc.SqlValue(this.Created);
            sql += ", [Updated]=" + SqlFunc.SqlValue(this.Updated);
            sql += ", [Deleted]=" + SqlFunc.SqlValue(this.Deleted);
            sql += " WHERE [ProfileLkRecId]=" + SqlFunc.SqlValue(this.ProfileRecId);
            sql += " AND [ItemLkRecId]=" + SqlFunc.SqlValue(this.ItemRecId);
            sqlCon.ExecuteNoReturn(sql);
        }

    }
}
