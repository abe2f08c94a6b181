/*
 * Loads one page of chart records for the current company into a list, optionally limited to
 * charts scanned by the current user. loadImageList first counts the matching rows to work out the
 * page count and clamp the requested page. It then selects that page ordered by lk_rec_id with
 * LIMIT and OFFSET, and resolves each scanner's name through one web service call per record.
 * Every record points back to this store, and a successful record delete calls RemoveImageRecord,
 * which raises ImageRecordDeleted. The navigation helpers walk only the page that is loaded, in
 * list order.
 */
using System;
using System.Collections;
using VelvoVex.SQL;
using VelvoVex.Zenvavia;
using VelvoVex;
using TM.Server;
using TM.Server.WebService4;
using static TM.Server.ws;

namespace TM.Objects.Tacho
{
	public class AnalogueImageStore : CollectionBase
	{
		internal SqlConnection sqlCon;
		
		private AnalogueImageStoreFilter Filter;

       

        private int totalCharts;
        private int totalPages;
        private int pageCurrent = 1;
		/// <summary>
		/// The initializer reads the static default each time a store is constructed, though
		/// loadImageList overwrites the value with its own limit argument.
		/// </summary>
		private int pageLimit   = DefaultPageLimit;
        /// <summary>
        /// Upper bound applied to every requested page size in loadImageList.
        /// </summary>
        private int pageLimitMax = 200;

		public static int DefaultPageLimit = 50;
		
		public AnalogueImageStore (SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
			// Loads page 1 at the default limit, with no scanner filter.
			loadImageList (pageCurrent, pageLimit, AnalogueImageStoreFilter.All);
		}

        public AnalogueImageStore(SqlConnection sqlCon, int page, int limit, AnalogueImageStoreFilter filter)
        {
            this.sqlCon = sqlCon;
            loadImageList(page, limit, filter);
        }
		
		void loadImageList (int page, int limit, AnalogueImageStoreFilter filter)
		{
            pageCurrent = page;
			// The requested size is capped at the maximum, so asking for 500 loads 200 per page.
			pageLimit = Math.Min (limit, pageLimitMax);
			Filter = filter;
			
			// Empties the list first, so after the reload it holds only the newly loaded page.
			Clear();
			
			
			string sql = "SELECT count(*)::integer FROM at_chart_img";
			sql += " WHERE comp_code = '" + SqlFunc.Escape(Settings.tmCompany.CompanyCode ?? string.Empty) + "' ";
			
			if (filter == AnalogueImageStoreFilter.MyScannedCharts)
				sql += " AND scanned_by = '" + SqlFunc.Escape(VelvoVex.ClientSettings.UserName ?? string.Empty) + "' ";
			
			// The count uses the same company and scanner filter as the page query, so the totals
			// describe the filtered set.
			totalCharts = sqlCon.QueryInt32 (sql);
			totalPages  = calcTotalPages();
			
			// A page past the end is clamped to the last page. With 120 charts and a limit of 50
			// there are 3 pages, so a request for page 5 loads page 3 at offset 100.
			if (page > totalPages)
				pageCurrent = totalPages;
			
			sql = "SELECT lk_rec_id, at_chart_img.lk_mem_code, ";
			sql += "at_chart_img.veh_code, ";
			sql += "start_place, end_place, start_duty_date, start_duty_time, end_duty_time, ";
			sql += "start_odometer, end_odometer, actual_distance, scanned, analysed, ";
			sql += "centre_field_populated, audited, submitted_zenvavia, ";
			sql += "submitted_fleetmaster, scanned_by, analysed_by, centre_field_populated_by, ";
			sql += "audited_by, submitted_zenvavia_by, submitted_fleetmaster_by, ";
			sql += "file_format, centre_point_x, centre_point_y, disk_angle, got_back, ";
			sql += "over_night, member.name, tg_vehicle.reg_no, client_version, data_source, ";
			sql += "scanner_name, timezone, analysis_method ";
			sql += "FROM at_chart_img LEFT OUTER JOIN member ";
			sql += "ON at_chart_img.lk_mem_code = member.lk_mem_code ";
			sql += "LEFT OUTER JOIN tg_vehicle ";
			sql += "ON at_chart_img.veh_code = tg_vehicle.veh_code ";
			sql += "AND at_chart_img.comp_code = tg_vehicle.comp_code ";
			// Outer joins keep charts with no matching member or vehicle. Those rows get empty
			// driverName and vehicleReg, because ToString on a database null yields an empty
			// string. The vehicle join also matches on company code.
			sql += "WHERE at_chart_img.comp_code = '" + SqlFunc.Escape(Settings.tmCompany.CompanyCode ?? string.Empty) + "' ";
			
			if (filter == AnalogueImageStoreFilter.MyScannedCharts)
				sql += " AND scanned_by = '" + SqlFunc.Escape(VelvoVex.ClientSettings.UserName ?? string.Empty) + "' ";
			
			sql += "ORDER BY lk_rec_id ";
			sql += "LIMIT " + pageLimit.ToString() + " OFFSET " + calcOffset().ToString();
			
			// Most columns are read by position, so the indexes below must follow the select list
			// order exactly. Inserting a column earlier in that list shifts every later index.
			rrDbDataReader dr = sqlCon.Query(sql);
			while (dr.Read())
			{
				AnalogueImageRecord air 	= new AnalogueImageRecord();
				air.lkRecId 				= dr.GetInt64 (0);
				air.lkMemCode 				= SqlFunc.ReadNullInt	(dr, 1);
				air.vehCode 				= dr["veh_code"].ToString();
				air.startPlace 				= dr.GetString (3);
				air.endPlace 				= dr.GetString (4);
				air.startDutyDate 			= SqlFunc.ReadNullDate 	(dr, 5);
				air.startDutyTime 			= SqlFunc.ReadNullDate 	(dr, 6);
				air.endDutyTime 			= SqlFunc.ReadNullDate 	(dr, 7);
				air.startOdometer 			= SqlFunc.ReadNullInt 	(dr, 8);
				air.endOdometer 			= SqlFunc.ReadNullInt 	(dr, 9);
				air.actualDistance 			= SqlFunc.ReadNullInt 	(dr, 10);
				air.scanned 				= dr.GetDateTime (11);
				air.analysed 				= SqlFunc.ReadNullDate 	(dr, 12);
				air.centreFieldPopulated 	= SqlFunc.ReadNullDate 	(dr, 13);
				air.audited 				= SqlFunc.ReadNullDate 	(dr, 14);
				air.submittedZenvavia 	= SqlFunc.ReadNullDate 	(dr, 15);
				air.submittedFleetmaster 	= SqlFunc.ReadNullDate 	(dr, 16);
				air.scannedBy 				= dr.GetString (17);
				air.analysedBy 				= dr.GetString (18);
				air.centreFieldPopulatedBy 	= dr.GetString (19);
				air.auditedBy 				= dr.GetString (20);
				air.submittedZenvaviaBy 	= dr.GetString (21);
				air.submittedFleetmasterBy 	= dr.GetString (22);
				air.gotBack					= dr.GetBoolean(27);
				air.overNight				= dr.GetBoolean(28);
				air.driverName 				= dr["name"].ToString();
				air.vehicleReg 				= dr["reg_no"].ToString();
				air.clientVersion 			= dr.GetString (31);
				air.dataSource              = TachoEnums.GetTachoDataSource (dr.GetString (32));
				air.scannerName				= dr.GetString (33);
				
				air.chartTimeZone           = dr.GetString (34);
				// Both zone fields are read from the same column, so they start equal.
				air.prevTimeZone			= dr.GetString (34);
				
				air.analysisMethod = (AnalysisMethods)VelvoVex.CommonFunctions.StringToEnum (typeof(AnalysisMethods),dr.GetString(35));
				
				// Gives the record its back-reference, which Delete and chartDeleted use.
				air.aiStore 				= this;
				List.Add (air);
			}
			dr.Close();
			
			// Names are resolved only after the reader is closed, with one service call per loaded
			// record.
			TGAccess_S ws = new TGAccess_S();
			
			foreach(AnalogueImageRecord air in List)
			{
				air.ScannedByName = ws.GetUserFullName(Main.SessionId, air.ScannedBy);
			}
		}

        /// <summary>
        /// Current page in view
        /// </summary>
        public int PageCurrent
        {
            get { return pageCurrent; }
        }

        /// <summary>
        /// Amount of items in a page
        /// </summary>
        public int PageLimit
        {
            get { return pageLimit; }
        }

        /// <summary>
        /// Total amount of charts
        /// </summary>
        public int TotalCharts
        {
            get { return totalCharts; }
        }

        /// <summary>
        /// Amount of pages
        /// </summary>
        public int TotalPages
        {
            get { return totalPages; }
        }

        /// <summary>
        /// Works as ceiling division: 101 charts at 50 per page gives tp 2, check 100, which is
        /// below 101, so the result is 3. An empty result still counts as one page, so page 1 is
        /// always valid.
        /// </summary>
        private int calcTotalPages()
        {
            if (totalCharts == 0)
                return 1;

            int tp    = totalCharts / pageLimit;
            int check = tp * pageLimit;

            if (check < totalCharts)
                tp++;

            return tp;
        }

        /// <summary>
        /// Page 3 at 50 per page gives offset 100. Page 1 and any page number below it give offset
        /// 0.
        /// </summary>
        private int calcOffset()
        {
            if (pageCurrent <= 1)
                return 0;

            int offset = (pageCurrent - 1) * pageLimit;

            return offset;
        }
		
		/// <summary>
		/// Attaches the record to this list only; the totals and the database are not changed.
		/// </summary>
		public void AddImage(AnalogueImageRecord air)
		{
			air.aiStore = this;
			List.Add (air);
		}
		
		/// <summary>
		/// Reloads with the current page, limit and filter, so the page number may be clamped if
		/// the chart count has dropped.
		/// </summary>
		public void RefreshStore()
		{
			RefreshStore (pageCurrent, pageLimit, Filter);
		}
		
		public void RefreshStore(int page, int limit, AnalogueImageStoreFilter filter)
        {
			loadImageList(page, limit, filter);
		}
		
		public AnalogueImageRecord this[int index]
		{
			get{ return (AnalogueImageRecord)List[index];}
		}
		
		/// <summary>
		/// Returns the record ids as strings, in the same order as the list.
		/// </summary>
		public string[] ImageNames
		{
			get
			{
				string[] lkRecIdArray = new string[this.Count];
				int n = 0;
				foreach(AnalogueImageRecord air in List)
				{
					lkRecIdArray[n] = air.LkRecordId.ToString();
					n++;
				}
				return lkRecIdArray;
			}
		}
		
		public int MarkedCount()
		{
			int count = 0;
			foreach(AnalogueImageRecord air in List)
			{
				if (air.Marked)
					count++;
			}
			return count;
		}
		
		public AnalogueImageRecord GetLast()
		{
			if (this.Count > 0)
				return (AnalogueImageRecord)List[Count-1];
			else
				return null;
		}

        public AnalogueImageRecord GetPrevious(AnalogueImageRecord air)
        {
            return GetPrevious(air.LkRecordId);
        }

        /// <summary>
        /// Returns the record just before the one with the given id. The result is null when that
        /// record is the first on the page or is not loaded.
        /// </summary>
        public AnalogueImageRecord GetPrevious(long lkRecId)
        {
            AnalogueImageRecord ret = null;

            foreach (AnalogueImageRecord air in this)
            {
                if (air.LkRecordId == lkRecId) return ret;
                ret = air;
            }

            return null;
        }

        public AnalogueImageRecord GetNext(AnalogueImageRecord air)
        {
            return GetNext(air.LkRecordId);
        }

        /// <summary>
        /// Returns the record just after the one with the given id. The result is null when that
        /// record is the last on the page or is not loaded.
        /// </summary>
        public AnalogueImageRecord GetNext(long lkRecId)
        {
            bool next = false;

            foreach (AnalogueImageRecord air in this)
            {
                if (next) return air;
                if (air.LkRecordId == lkRecId) next = true;
            }

            return null;
        }

        public AnalogueImageRecord GetImageRecord(long lkRecId)
        {
            foreach(AnalogueImageRecord air in this)
            {
                if (air.LkRecordId == lkRecId) return air;
            }

            return null;
        }
		
		/// <summary>
		/// Searches by id for the position. If the id is absent, n ends equal to Count, and nothing
		/// is removed and no event is raised. TotalCharts is not changed.
		/// </summary>
		internal void RemoveImageRecord (long lkRecId)
		{
			int n = 0;
			foreach(AnalogueImageRecord air in List)
			{
				if (air.LkRecordId == lkRecId) break;
				n++;
			}
			
			if (n < Count)
			{
				RemoveAt(n);
				OnImageRecordDeleted();
			}
		}
		
		public event EventHandler ImageRecordDeleted;
		void OnImageRecordDeleted()
		{
			if (ImageRecordDeleted != null)
			{
				ImageRecordDeleted(this, new EventArgs());
			}
		}
	}
}
