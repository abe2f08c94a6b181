/*
 * Tracks which infringement ids are set on one analogue image and writes them to
 * at_chart_infringe_list. Each entry keeps an active flag and an inDatabase flag. Delete and
 * Activate change only memory, and Save then chooses between insert, update and delete. The
 * collection loads an image's rows, adds or toggles entries through SetInfringement while marking
 * itself dirty, and saves its entries in order. Helper checks report whether any id in a fixed
 * list is active.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using VelvoVex.SQL;
using VelvoVex;

namespace TM.Objects.Tacho
{
	public class AnalogueInfringement
	{
		private SqlConnection sqlCon;
		private AnalogueImage anImg;
		private int infringeId;
		private string setBy;
		private DateTime created;
		private bool inDatabase;
		/// <summary>
		/// New entries start active; Delete only clears this flag, and the row goes only when Save
		/// runs.
		/// </summary>
		private bool active = true;

		public AnalogueInfringement(AnalogueImage ai, int infringeId, string setBy, DateTime created, bool inDatabase)
		{
			// The connection is taken once from the image at construction.
			this.sqlCon 		= ai.sqlCon;
			this.anImg			= ai;
			this.infringeId 	= infringeId;
			this.setBy 			= setBy;
			this.created 		= created;
			this.inDatabase 	= inDatabase;
		}
		
		public int InfringementId 	{       get { return infringeId;      } }
		public string SetBy 		{       get { return setBy;      	  } }
		public DateTime Created		{ 	    get { return created; 		  } }
		public bool InDatabase		{ 		get { return inDatabase;      } }
		public bool Active			{       get { return active; 		  } }
		
		
		/// <summary>
		/// Inactive and never stored means nothing to do, so it reports success; otherwise the
		/// result of the database call is returned.
		/// </summary>
		internal bool Save ()
		{
			// Stored and inactive deletes the row, stored and active rewrites set_by and created,
			// and not stored but active inserts a new row.
			if (InDatabase)
			{
				if (!active)
					return deleteDatabase();
				else
					return updateDatabase();
			}
			else
			{
				if (active)
				{
					return insertDatabase();
				}
				return true;
			}
		}
		
		/// <summary>
		/// Sets inDatabase on success, so the next Save updates the row rather than inserting it
		/// again.
		/// </summary>
		bool insertDatabase ()
		{
			string sql;
			
			sql = "INSERT INTO at_chart_infringe_list (";
			sql += "lk_img_id, ";
			sql += "infringe_id, ";
			sql += "set_by, ";
			sql += "created) ";
			
			sql += "VALUES (";
			sql += "'" + anImg.LkRecordId.ToString() 	+ "', ";
			sql += "'" + InfringementId.ToString() 		+ "', ";
			sql += "'" + SqlFunc.Escape (SetBy) 		+ "', ";
			sql += "'" + CommonFunctions.DateTimeToString (created) + "')";		
			
			bool result = sqlCon.ExecuteNoReturn(sql);
			if (result)
				inDatabase = true;
			
			return result;
		}
		
		/// <summary>
		/// The row is matched by the pair of image record id and infringement id.
		/// </summary>
		bool updateDatabase()
		{
			string sql;
			
			sql = "UPDATE at_chart_infringe_list SET ";
			
			sql += "set_by = '" + SqlFunc.Escape(SetBy) 					+ "', ";
			sql += "created = '" + CommonFunctions.DateTimeToString (created) + "' ";
			
			sql += "WHERE lk_img_id = '" + anImg.LkRecordId.ToString() 			+ "' ";
			sql += "AND infringe_id = '" + InfringementId.ToString() 	+ "'";
			
			return sqlCon.ExecuteNoReturn(sql);
		}
		
		/// <summary>
		/// Clears inDatabase on success. The entry stays in the collection as inactive and
		/// unstored, so later Saves skip it.
		/// </summary>
		bool deleteDatabase()
		{
			string sql;
			
			sql = "DELETE FROM at_chart_infringe_list ";
			sql += "WHERE lk_img_id = '" + anImg.LkRecordId.ToString() 			+ "' ";
			sql += "AND infringe_id = '" + InfringementId.ToString() 	+ "'";
			
			bool result = sqlCon.ExecuteNoReturn(sql);
			if (result)
				inDatabase = false;
			
			return result;
		}
		
		public void Delete ()
		{
			if (Active)
				active = false;
		}
		
		/// <summary>
		/// Reactivating records the current user as the setter but keeps the original created time.
		/// </summary>
		public void Activate()
		{
			if (!Active)
			{
				active = true;
				this.setBy = VelvoVex.ClientSettings.UserName;
			}
		}
	}
	
	
	public class AnalogueInfringementCollection : CollectionBase
	{
		private AnalogueImage anImage;
		/// <summary>
		/// Set by any change made through SetInfringement; cleared by loading or by a fully
		/// successful Save.
		/// </summary>
		private bool isDirty;
		private bool isLoaded;
		
		
		internal AnalogueInfringementCollection (AnalogueImage ai)
		{
			this.anImage = ai;
		}
		
		public bool IsLoaded { get { return isLoaded;   } }
		public bool IsDirty  { get { return isDirty;    } }
		
		internal AnalogueImage analogueImage { get { return anImage; } }
		
		void Add (AnalogueInfringement ainf)
		{
			List.Add(ainf);
		}
		
		/// <summary>
		/// An existing entry whose state differs is activated or deactivated and the collection
		/// marked dirty. An unknown id is added as a new unstored entry only when active is true.
		/// Deactivating an unknown id does nothing.
		/// </summary>
		public void SetInfringement (int infringeId, bool active)
		{
			AnalogueInfringement ainf = null;
			
			ainf = getInfringement(infringeId);
			if (ainf != null)
			{
				if (ainf.Active != active)
				{
					if (active)
						ainf.Activate();
					else
						ainf.Delete();
					isDirty = true;
				}
			}
			else
			{
				if (active)
				{
					ainf = new AnalogueInfringement  (analogueImage, infringeId, VelvoVex.ClientSettings.UserName, DateTime.Now, false);
					Add(ainf);
					isDirty = true;
				}				
			}

		}
		
		public bool IsSet(int infringeId)
		{
			AnalogueInfringement ainf = null;
			
			ainf = getInfringement(infringeId);		
			return (ainf != null && ainf.Active);
		}
		
		/// <summary>
		/// Returns true at the first listed id that has an active entry. An empty array gives
		/// false.
		/// </summary>
		public bool IsOneOfListSet (int[] infringeList)
		{
			AnalogueInfringement ainf = null;
			int n = 0;
			while(n < infringeList.Length)
			{
				ainf = getInfringement(infringeList[n]);
				if (ainf != null && ainf.Active)
					return true;
				n++;
			}
			return false;
		}
		
		AnalogueInfringement getInfringement(int infringeId)
		{
			foreach(AnalogueInfringement ainf in this)
			{
				if (ainf.InfringementId == infringeId)
					return ainf;
			}
			return null;
		}
				
		public AnalogueInfringement this[int index]
		{
			get{ return (AnalogueInfringement)List[index];}
		}
		
		internal SqlConnection sqlCon
		{
			get
			{
				return analogueImage.sqlCon;
			}
		}
		
		/// <summary>
		/// Adds one entry per row, in infringement id order, each marked stored and active. The
		/// list is not cleared first, and dirty is reset and loaded set afterwards.
		/// </summary>
		internal void LoadEventsFromDatabase()
		{
			string sql = "SELECT infringe_id, set_by, created FROM at_chart_infringe_list WHERE lk_img_id = '" + analogueImage.LkRecordId.ToString() + "' ORDER BY infringe_id";
			rrDbDataReader dr = sqlCon.Query(sql);
			int infringeId;
			string setBy;
			DateTime created;
			AnalogueInfringement ainf = null;
			
			while(dr.Read())
			{
				infringeId = dr.GetInt32(0);
				setBy = dr.GetString(1);
				created = dr.GetDateTime(2);
				
				ainf = new AnalogueInfringement (analogueImage, infringeId, setBy, created, true);
				Add(ainf);
			}
			dr.Close();
			isDirty = false;
			isLoaded = true;
		}
		
		/// <summary>
		/// Stops at the first entry that fails and returns false, leaving isDirty set. Entries
		/// already written stay written, and later ones are not attempted.
		/// </summary>
		internal bool Save ()
		{
			foreach(AnalogueInfringement ainf in this)
			{
				if (!ainf.Save())
					return false;
			}
			isDirty = false;
			return true;
		}
		
		public bool GotStartPlaceInfringement ()
		{
			// Each of these checks passes its fixed id set to IsOneOfListSet, which needs only one
			// active match to return true.
			int[] start_place_errors = {52, 54};
			return IsOneOfListSet(start_place_errors);
		}
		
		public bool GotEndPlaceInfringement ()
		{
			int[] end_place_errors = {53, 55};
			return IsOneOfListSet(end_place_errors);
		}
		
		public bool GotStartOdoInfringement ()
		{
			int[] start_odo_errors = {59, 65};
			return IsOneOfListSet(start_odo_errors);
		}
		
		public bool GotEndOdoInfringement ()
		{
			int[] end_odo_errors = {60, 66};
			return IsOneOfListSet(end_odo_errors);
		}
		
		public bool GotUnreadableInfringement()
		{
			int[] unreadable_errors = {43};
			return IsOneOfListSet(unreadable_errors);
		}
	}
	
}
