/*
 * Holds the primary-key columns of a form table in a typed collection, and takes, checks and
 * clears record locks kept as rows of a locks table. rrPrimaryKeyCollection packs each key
 * column's details, form control and label into an rrPrimaryKey entry. rrDataLock runs all of its
 * lock SQL through one connection and tags each lock it inserts with a connection PID. SetLock
 * calls CheckLock before inserting, and the code it hands back is the one ClearLock later deletes
 * by.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using VelvoVex.SQL.Data;
using VelvoVex.SQL;
using VelvoVex.Controls;
using VelvoVex.Controls.DataGridCtrl;

namespace VelvoVex.Data
{
    /// <summary>
    /// Entries are rrPrimaryKey structs, so List stores boxed copies and Item returns a copy;
    /// setting a field on the returned value leaves the stored entry unchanged.
    /// </summary>
    public class rrPrimaryKeyCollection : System.Collections.CollectionBase
    {
        public rrPrimaryKeyCollection()
        { }

        public void Add(rrPrimaryKey rrPK)
        {
            this.List.Add(rrPK);
        }

        /// <summary>
        /// The shorter overloads fill in what they omit: shared defaults to false, and so does
        /// AlwaysHidden.
        /// </summary>
        public void Add(RRColumnDetails rrColDet, rrControl ctrl, Label label)
        {
            rrPrimaryKey newPK;

            newPK.PK_details = rrColDet;
            newPK.PK_ctrl = ctrl;
            newPK.PK_label = label;
            newPK.PK_ctrl_Shared = false;
            newPK.PK_details.AlwaysHidden = false;

            this.List.Add(newPK);
        }
        public void Add(RRColumnDetails rrColDet, rrControl ctrl, Label label, bool shared)
        {
            rrPrimaryKey newPK;

            newPK.PK_details = rrColDet;
            newPK.PK_ctrl = ctrl;
            newPK.PK_label = label;
            newPK.PK_ctrl_Shared = shared;
            newPK.PK_details.AlwaysHidden = false;

            this.List.Add(newPK);
        }
        public void Add(RRColumnDetails rrColDet, rrControl ctrl, Label label, bool shared, bool AlwaysHidden)
        {
            rrPrimaryKey newPK;

            newPK.PK_details = rrColDet;
            newPK.PK_ctrl = ctrl;
            newPK.PK_label = label;
            newPK.PK_ctrl_Shared = shared;
            newPK.PK_details.AlwaysHidden = AlwaysHidden;

            this.List.Add(newPK);
        }
        /// <summary>
        /// PK_label is not assigned here, so the local starts from default(rrPrimaryKey) to be
        /// definitely assigned, and the entry keeps a null label.
        /// </summary>
        public void Add(RRColumnDetails rrColDet, rrControl ctrl, bool shared, bool AlwaysHidden)
        {
            rrPrimaryKey newPK = default(rrPrimaryKey);

            newPK.PK_details = rrColDet;
            newPK.PK_ctrl = ctrl;
            newPK.PK_ctrl_Shared = shared;
            newPK.PK_details.AlwaysHidden = AlwaysHidden;

            this.List.Add(newPK);
        }
        /// <summary>
        /// Adds a key column that has no form control or label; shared is false.
        /// </summary>
        public void Add(RRColumnDetails rrColDet, bool AlwaysHidden)
        {
            rrPrimaryKey newPK;

            newPK.PK_details = rrColDet;
            newPK.PK_ctrl = null;
            newPK.PK_label = null;
            newPK.PK_ctrl_Shared = false;
            newPK.PK_details.AlwaysHidden = AlwaysHidden;

            this.List.Add(newPK);
        }

        public rrPrimaryKey Item(int index)
        {
            return (rrPrimaryKey)List[index];
        }
    }


    #region rrDataLock Class

    public class rrDataLock
    {
        private SqlConnection lockSql;
        private long lockPid;
        
        #region Constructors

        public rrDataLock(SqlConnection sqlCon)
        {
            lockSql = sqlCon;
            lockPid = sqlCon.ConnectionPID;
        }
        /// <summary>
        /// Queries still run on sqlCon, but the PID written into new locks comes from sqlTrans.
        /// </summary>
        public rrDataLock(SqlConnection sqlCon, SqlConnection sqlTrans)
        {
            lockSql = sqlCon;
            lockPid = sqlTrans.ConnectionPID;
        }

        #endregion

        #region Lock Get/Check/Clear

        /// <summary>
        /// Reverses the one-letter flag that SetLock writes: E, M, N and P map to their lock types,
        /// and any other string, null or empty included, gives NoLock.
        /// </summary>
        public static LockTypes GetLockType(string sLockType)
        {
            switch (sLockType)
            {
                case "E":
                    return LockTypes.Editing;
                case "M":
                    return LockTypes.Maintainance;
                case "N":
                    return LockTypes.NoLock;
                case "P":
                    return LockTypes.Processing;
                default:
                    return LockTypes.NoLock;
            }
        }
        /// <summary>
        /// Matches three kinds of lock rows: one on this exact record, one whose code is '*' and so
        /// locks every record of dbTableName, and one with '*' for both table and code. Only the
        /// first row read decides the result. If that row's flag is N or unknown, the method still
        /// returns true, but LockMessage stays empty.
        /// </summary>
        public bool CheckLock(int HashCode, string dbTableName, out string LockMessage)
		{
			bool locked = false;
			LockMessage = string.Empty;

			string sql;

			sql = "SELECT tablename, code, username, flag FROM locks "
				+ "WHERE (tablename = " + SqlFunc.SqlValue(dbTableName)
				+ " AND code = '" + HashCode.ToString()
				+ "') OR (tablename = " + SqlFunc.SqlValue(dbTableName) + " AND "
				+ " code = '*') OR (tablename = '*' AND "
				+ " code = '*')";

            rrDbDataReader dr = lockSql.Query(sql);

			// A null reader counts as no lock.
			if (dr != null)
			{
				if (dr.Read())
				{
					string LockingUser = dr.GetString(2);
					LockTypes LockingType = GetLockType(dr.GetString(3));

					locked = true;
					LockMessage = ConstructLockMessage(LockingUser, LockingType);
				}
				dr.Close();
			}
			return locked;
		}

		/// <summary>
		/// Any matching lock, including one held by the same user, makes this return false with
		/// CheckLock's message and inserts nothing.
		/// </summary>
		public bool SetLock(int HashCode, string dbTableName, LockTypes Lock, out string LockingCode, out string LockMessage)
		{
			LockingCode = string.Empty;
			LockMessage = string.Empty;

			string sql = string.Empty;

			try
			{
				//Check
				if (CheckLock(HashCode, dbTableName,out LockMessage)) return false;

				//Lock
				sql = "INSERT INTO locks (tablename, code, username, flag, pid) VALUES (";
				sql += SqlFunc.SqlValue(dbTableName) + ",";
				sql += SqlFunc.SqlValue(HashCode.ToString()) + ",";
				sql += SqlFunc.SqlValue(ClientSettings.UserName) + ",";
				// The flag is the first letter of the enum name, so Editing gives "E" and
				// Processing gives "P", the letters GetLockType reads back.
				sql += SqlFunc.SqlValue(Lock.ToString().Substring(0, 1)) + ",";
				sql += SqlFunc.SqlValue(lockPid.ToString()) + ")";

                if (lockSql.ExecuteNoReturn(sql))
                {
                    // This string is the code ClearLock needs to remove the lock.
                    LockingCode = HashCode.ToString();
                    return true;
                }
                else
                {
                    return false;
                }
				
			}
			catch (Exception ex)
			{
				// Failures in the check or the insert are logged with the SQL built so far, then
				// rethrown with the table and code added; the original exception is kept as
				// InnerException.
				Console.WriteLine("Exception @ Get Lock");
				Console.WriteLine(" : sql = " + sql);

				string message = ex.Message;
				message += System.Environment.NewLine;
				message += "@ VelvoVex.NET rrDataLock Contol: Get Failed";
				message += System.Environment.NewLine;
				message += "dataobj:" + dbTableName + " code:" + HashCode.ToString();

				throw new Exception(message, ex);
			}
		}

		// clear lock
		public bool ClearLock(string dbTableName, string LockingCode)
		{
			string sql;

			// The delete matches on table name and code only, so it removes the lock whichever
			// user or PID set it.
			sql = "DELETE FROM locks WHERE (tablename = " + SqlFunc.SqlValue(dbTableName) + ") AND (code = " + SqlFunc.SqlValue(LockingCode) + ")";

			try
			{
                if (lockSql.ExecuteNoReturn(sql))
                {
                    return true;
                }
                else
                {
                    return false;
                }

			}
			catch (Exception ex)
			{
				throw new Exception("VelvoVex.NET rrDataLock Contol: Remove Failed " + Environment.NewLine + Environment.NewLine + ex.Message, ex);

			}


		}

        # endregion

        # region Lock Message Construction

		/// <summary>
		/// Builds the text for each lock type through Language.GetText, passing a key, a default
		/// text and the user name; NoLock and unknown types give an empty string.
		/// </summary>
		private string ConstructLockMessage(string LockingUser, LockTypes LockingType)
		{
			string LockMessage;

			switch (LockingType)
			{
				case LockTypes.Editing:
                    LockMessage = Language.GetText("dl_edit", "This record is being edited by %", LockingUser);
					break;
				case LockTypes.Maintainance:
					LockMessage = Language.GetText("dl_maintenance", "This record is locked for maintenance by %", LockingUser);
					break;
				case LockTypes.Processing:
					LockMessage = Language.GetText("dl_process", "This record is locked for processing by %", LockingUser);
					break;
				default:
					LockMessage = string.Empty;
					break;
			}

			return LockMessage;
		}
        # endregion

		/// <summary>
		/// Only logs the close; lockSql is not closed here.
		/// </summary>
		public void Close()
		{
            ClientSettings.Log.LogEvent("DataLock Closed.");
		}

    }


    #endregion

}
