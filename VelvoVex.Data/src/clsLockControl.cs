/*
 * Checks, sets and clears rows in a locks table that mark a whole table or one record as being
 * edited, maintained or processed by a user. CheckLock queries matching rows, keeps the first
 * row's user and lock type plus a count, and shows a message box when anything is locked.
 * LockMessage builds that text from the fields CheckLock leaves behind. SetLock calls CheckLock
 * first and inserts a row only when nothing is found, while ClearLock deletes the row for an exact
 * table and code. An empty code stands for the whole table in each of them.
 */
using System;
using System.Text;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Data
{
	public class clsLockControl
	{
		public SQL.SqlConnection sqlCon;
		public string sLockingUser;
		/// <summary>
		/// Result of the latest CheckLock.
		/// </summary>
		public bool bLocked;
		/// <summary>
		/// True when the latest CheckLock was for a whole table (empty code); LockMessage then says
		/// "table" rather than "record".
		/// </summary>
		public bool bRequestWholeTable;


		/// <summary>
		/// The number of locks found for the requested table or record.
		/// 0 indicates no records locked for the requested code.
		/// </summary>
		private int LockCount;

		public LockTypes LockingCode;

		public static LockTypes GetLockTypeFromString(string sLockType)
		{
			// Only the first character counts, matching the single letter SetLock stores, e.g. "P"
			// maps to Processing. The string must be non-empty or Substring throws, and any other
			// letter gives NoLock.
			if (sLockType.Substring(0, 1) == "E") { return LockTypes.Editing; }
			else if (sLockType.Substring(0, 1) == "M") { return LockTypes.Maintainance; }
			else if (sLockType.Substring(0, 1) == "N") { return LockTypes.NoLock; }
			else if (sLockType.Substring(0, 1) == "P") { return LockTypes.Processing; }
			return LockTypes.NoLock;
		}

		public clsLockControl(SQL.SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
		}

		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public bool CheckLock(string table, out string rrLockMessage)
		{
			return this.CheckLock(table, string.Empty, out rrLockMessage);
		}
        public bool CheckLock(string table, int code, out string rrLockMessage)
        {
            // Integer codes are stored and compared as text, so 42 is matched as '42'.
            return this.CheckLock(table, code.ToString(), out rrLockMessage);
        }
		public bool CheckLock(string table, string code,out string rrLockMessage)
		{
			rrLockMessage = string.Empty;

        string sql = "SELECT tablename, code, username, flag" +
                    " FROM locks" +
					" WHERE (tablename = '" + SqlText(table) + "') ";
			// For a record, a lock on that code or a '*' row blocks it; for a whole table, every
			// lock row for that table counts.
			if (code != string.Empty)
			{
				sql += " AND (code = '" + SqlText(code) + "' OR code = '*')";
				this.bRequestWholeTable = false;
			}
			else
			{
				this.bRequestWholeTable = true;
			}

            
            SQL.rrDbDataReader reader = this.sqlCon.Query(sql);
			this.LockCount = 0;
			this.bLocked = false;
			while (reader.Read())
			{
                
				// Only the first row supplies the user and type reported; later rows just raise
				// the count.
				if (this.LockCount == 0)
				{
					sLockingUser = reader.GetString(2);
					LockingCode = GetLockTypeFromString(reader.GetString(3));
				} 
                
				LockCount++; 
			}
			if (LockCount != 0)
			{
				rrLockMessage = LockMessage();
				// The user is shown the message here, and the caller also gets the same text in
				// rrLockMessage.
				rrMessageBox.Show(rrLockMessage, "Lock Control");
				bLocked = true;
			}

			
			reader.Close();

			return bLocked;
		}



		public bool SetLock(string table, LockTypes Lock, out string rrLockMessage)
		{
			return this.SetLock(table, string.Empty, Lock, out rrLockMessage);
		}
		public bool SetLock(string table, int code, LockTypes Lock, out string rrLockMessage)
		{
			return this.SetLock(table, code.ToString(), Lock, out rrLockMessage);
		}
		public bool SetLock(string table, string code, LockTypes Lock, out string rrLockMessage)
		{
			// Set before the check; if a lock is found, CheckLock overwrites it with the existing
			// lock's type.
			this.LockingCode = Lock;
			rrLockMessage = string.Empty;
			
			try
			{
				//test if the table is locked..
				if (this.CheckLock(table, code, out rrLockMessage))
				{
					return false;
				}
				else
				{
					//set the lock
					string sql = "INSERT INTO locks (tablename, code, username, flag)" +
							" VALUES ('" + SqlText(table) + "', '" + SqlText(code) + "', '" + SqlText(ClientSettings.UserName) + "', '" + Lock.ToString().Substring(0, 1) + "')";

					// The flag written is the first letter of the enum name, e.g. Editing stores
					// 'E', which GetLockTypeFromString reads back.
					this.sqlCon.ExecuteNoReturn(sql);
					this.sLockingUser = ClientSettings.UserName;
					return true;
				}
			}
			catch (Exception ex)
			{
				// Any failure in the check or the insert is shown to the user and returns false,
				// the same result as finding an existing lock.
				rrMessageBox.Show(ex.Message, ".NET");
				return false;
			}

		}



		public bool ClearLock(string table)
		{
			return this.ClearLock(table, string.Empty);
		}
        public bool ClearLock(string table, int code)
        {
            return this.ClearLock(table, code.ToString());
        }
        public bool ClearLock(string table, string code)
        {
            
            string origcode = code;


			// Matches the exact code only, so clearing a table (empty code) removes just the row
			// SetLock wrote with an empty code, not record locks.
			string sql = "DELETE FROM locks" +
					" WHERE (tablename = '" + SqlText(table) + "') AND (code = '" + SqlText(origcode) + "')";

            try
            {
                this.sqlCon.ExecuteNoReturn(sql);
                this.LockingCode = LockTypes.NoLock;
                this.sLockingUser = string.Empty;
                return true;
            }
			catch (Exception ex)
			{
                System.Windows.Forms.MessageBox.Show(ex.Message, "NpgSQL"); 
				return false;
			}
		}

		public string LockMessage()
		{
            string sType;
			string sMsg;
			switch (LockingCode)
			{
                case LockTypes.Editing:
                    sType = " is being edited";
                    break;
				case LockTypes.Maintainance:
                    sType = " is locked for maintenance";
					break;
				case LockTypes.Processing:
                    sType = " is locked for processing";
					break;
                default:
                    sType = string.Empty;
				    break;
			}
            
			sMsg = "This ";
			if (this.bRequestWholeTable) { sMsg += "table"; } else { sMsg += "record"; }
			// Example: a whole-table check finding 3 rows gives "This table has 3 records locked";
			// a single Editing row on a record gives "This record is being edited by " plus the
			// user and a full stop.
			if (LockCount > 1) 
			{
				sMsg += " has " + LockCount.ToString() + " records locked"; 
			} 
			else 
			{ 
				sMsg += sType; 
				if (sLockingUser != string.Empty) 
				{ 
					sMsg += " by " + sLockingUser + "."; 
				} 
			}

			return sMsg;
		}

		
	}
}
