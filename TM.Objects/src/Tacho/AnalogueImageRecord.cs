/*
 * Holds the values of one scanned chart row in memory. A record is filled in one of two ways: the
 * store's loader writes the internal fields directly, or the constructor and Update copy them from
 * an AnalogueImage. Read-only properties derive start and end moments, a day count, a UTC offset
 * and stage flags from nullable dates. Deleting removes the row from at_chart_img by lk_rec_id.
 * Only when that succeeds does it raise Deleted, remove the record from its owning store and
 * update client accounting, in that order.
 */
using System;
using VelvoVex.SQL;
using VelvoVex;
using TM.Server;
using TM.Server.WebService4;
using static TM.Server.ws;

namespace TM.Objects.Tacho
{
	public class AnalogueImageRecord
	{
		/// <summary>
		/// Owning store, set by the store's loader or AddImage. The constructors leave it null, and
		/// the parameterless Delete then throws.
		/// </summary>
		internal AnalogueImageStore aiStore;
		
		/// <summary>
		/// Selection flag kept only in memory and never written to the database; the store's
		/// MarkedCount counts records with it set.
		/// </summary>
		internal bool marked;
		
		internal long lkRecId;
		
		internal string vehCode = string.Empty;
		internal int? lkMemCode;
		internal string startPlace = string.Empty;
		internal string endPlace = string.Empty;
		internal DateTime? startDutyDate;
		internal DateTime? startDutyTime;
		internal DateTime? endDutyTime;
		internal int? startOdometer;
		internal int? endOdometer;
		internal int? actualDistance;
		internal DateTime scanned;
		internal DateTime? analysed;
		internal DateTime? audited;
		internal DateTime? centreFieldPopulated;
		internal DateTime? submittedZenvavia;
		internal DateTime? submittedFleetmaster;
		internal string scannedBy = string.Empty;
		internal string analysedBy = string.Empty;
		internal string auditedBy = string.Empty;
		internal string centreFieldPopulatedBy = string.Empty;
		internal string submittedZenvaviaBy = string.Empty;
		internal string submittedFleetmasterBy = string.Empty;
		internal bool gotBack;
		internal bool overNight;
		
		internal string clientVersion = string.Empty;

		internal TachoDataSources dataSource = TachoDataSources.unknown;
		
		internal string scannerName = string.Empty;
		
		internal string driverName = string.Empty;
		
		internal string vehicleReg = string.Empty;
		
		/// <summary>
		/// Both zone fields default to "GMT" and are only changed by the constructor, Update or the
		/// loader. Each of those sets both fields from the same source, so they start out equal.
		/// </summary>
		internal string chartTimeZone = "GMT";
		internal string prevTimeZone = "GMT";
		
		internal AnalysisMethods analysisMethod;
		
		public AnalogueImageRecord ()
		{
			
		}
		
		/// <summary>
		/// Copies every field from ai but leaves aiStore null, so the record stays detached until a
		/// store adopts it. It also makes one web service call to resolve ScannedByName.
		/// </summary>
		public AnalogueImageRecord(TM.Objects.Tacho.AnalogueImage ai)
		{
			lkRecId 			 = ai.LkRecordId;
			lkMemCode 			 = ai.LkMemberCode;
			vehCode 			 = ai.VehicleCode;
			startPlace 			 = ai.StartPlace;
			endPlace 			 = ai.EndPlace;
			startDutyDate 		 = ai.StartDutyDate;
			startDutyTime 		 = ai.StartDutyTime;
			endDutyTime 		 = ai.EndDutyTime;
			startOdometer 		 = ai.StartOdometer;
			endOdometer 		 = ai.EndOdometer;
			actualDistance 		 = ai.ActualDistance;
			scanned 			 = ai.Scanned;
			analysed 			 = ai.Analysed;
			centreFieldPopulated = ai.CentreField;
			audited 			 = ai.Audited;
			submittedZenvavia = ai.SubmittedZenvavia;
			submittedFleetmaster = ai.SubmittedFleetmaster;
			scannedBy 			 = ai.ScannedBy;
			analysedBy 			 = ai.AnalysedBy;
			centreFieldPopulatedBy = ai.CentreFieldBy;
			auditedBy 			 = ai.AuditedBy;
			submittedZenvaviaBy = ai.SubmittedZenvaviaBy;
			submittedFleetmasterBy = ai.SubmittedFleetmasterBy;
			gotBack 			 = ai.GotBack;
			overNight 			 = ai.OverNight;
			driverName 			 = ai.DriverName;
			vehicleReg 			 = ai.VehicleRegistration;
			clientVersion 		 = ai.ClientVersion;
			dataSource 			 = ai.DataSource;
			scannerName 		 = ai.ScannerName;
			chartTimeZone 		 = ai.ChartTimeZone;
			prevTimeZone 		 = ai.ChartTimeZone;
			analysisMethod       = ai.AnalysisMethod;
			
			TGAccess_S ws = new TGAccess_S();
			this.ScannedByName = ws.GetUserFullName(Main.SessionId, ai.ScannedBy);
		}
		
		/// <summary>
		/// Repeats the constructor's field copy in place. aiStore and marked are left untouched, so
		/// a record already in a store stays attached and keeps its selection.
		/// </summary>
		public void Update (TM.Objects.Tacho.AnalogueImage ai)
		{
			lkRecId 			 = ai.LkRecordId;
			lkMemCode 			 = ai.LkMemberCode;
			vehCode 			 = ai.VehicleCode;
			startPlace 			 = ai.StartPlace;
			endPlace 			 = ai.EndPlace;
			startDutyDate 		 = ai.StartDutyDate;
			startDutyTime 		 = ai.StartDutyTime;
			endDutyTime 		 = ai.EndDutyTime;
			startOdometer 		 = ai.StartOdometer;
			endOdometer 		 = ai.EndOdometer;
			actualDistance 		 = ai.ActualDistance;
			scanned 			 = ai.Scanned;
			analysed 			 = ai.Analysed;
			centreFieldPopulated = ai.CentreField;
			audited 			 = ai.Audited;
			submittedZenvavia = ai.SubmittedZenvavia;
			submittedFleetmaster = ai.SubmittedFleetmaster;
			scannedBy 			 = ai.ScannedBy;
			analysedBy 			 = ai.AnalysedBy;
			centreFieldPopulatedBy = ai.CentreFieldBy;
			auditedBy 			 = ai.AuditedBy;
			submittedZenvaviaBy = ai.SubmittedZenvaviaBy;
			submittedFleetmasterBy = ai.SubmittedFleetmasterBy;
			gotBack 			 = ai.GotBack;
			overNight 			 = ai.OverNight;
			driverName 			 = ai.DriverName;
			vehicleReg 			 = ai.VehicleRegistration;
			clientVersion 		 = ai.ClientVersion;
			dataSource 			 = ai.DataSource;
			scannerName 		 = ai.ScannerName;
			chartTimeZone 		 = ai.ChartTimeZone;
			prevTimeZone 		 = ai.ChartTimeZone;
			analysisMethod       = ai.AnalysisMethod;
			
			TGAccess_S ws = new TGAccess_S();
			this.ScannedByName = ws.GetUserFullName(Main.SessionId, ai.ScannedBy);
		}
		
		public long 	  LkRecordId { 		get { return lkRecId;      	    } }
		public DateTime   Scanned    { 	    get { return scanned;    	    } }
		public string	  ScannedBy  { 		get { return scannedBy;         } }
		/// <summary>
		/// Set by the constructor, Update or the store's loader from a web service lookup of
		/// ScannedBy. It stays null on a default-constructed record until one of those runs.
		/// </summary>
		public string	  ScannedByName { get; internal set; }
		public AnalogueImageStore ImageStore { get { return aiStore;	   }}
		
		public bool Marked { get { return marked; } set { marked = value; } }
		
		public int? 	LkMemberCode 		{  get { return lkMemCode;  	    } }
		public string	VehicleCode 		{  get { return vehCode;  		    } }
		public string 	StartPlace          {  get { return startPlace;  	} }
		public string 	EndPlace            {  get { return endPlace;  	 	    } }
		public DateTime? StartDutyDate      {  get { return startDutyDate;      } }
		public DateTime? StartDutyTime     	{  get { return startDutyTime;      } }
		public DateTime? EndDutyTime     	{  get { return endDutyTime;     } }
		public int? 	StartOdometer     	{  get { return startOdometer;      } }
		public int? 	EndOdometer     	{  get { return endOdometer;        } }
		public int? 	ActualDistance      {  get { return actualDistance;     } }
		
		/// <summary>
		/// Each stage flag is true exactly when its timestamp is non-null; a stage's date value is
		/// what decides whether the stage counts as done.
		/// </summary>
		public bool		IsAnalysed   		{ get { return analysed.HasValue;         } }
		public bool		IsCentreFieldPopulated  { get { return centreFieldPopulated.HasValue; } }
		public bool		IsAudited     		{ get { return audited.HasValue; } }
		public bool		IsSubmittedZenvavia { get { return submittedZenvavia.HasValue;} }
		public bool		IsSubmittedFleetmaster { get { return submittedFleetmaster.HasValue;} }
		
		public DateTime? Analysed        		{ get { return analysed;      } }
		public DateTime? Audited        		{ get { return audited;      } }
		public DateTime? CentreField     { get { return centreFieldPopulated; } }
		public DateTime? SubmittedZenvavia { get { return submittedZenvavia; } }
		public DateTime? SubmittedFleetmaster { get { return submittedFleetmaster; } }
		
		public string AnalysedBy        		{ get { return analysedBy;      } }
		public string CentreFieldBy     { get { return centreFieldPopulatedBy; } }
		public string AuditedBy        		{ get { return auditedBy;      } }
		public string SubmittedZenvaviaBy { get { return submittedZenvaviaBy; } }
		public string SubmittedFleetmasterBy { get { return submittedFleetmasterBy; } }
		
		public bool GotBack { get { return gotBack; } }
		
		public bool OverNight 				{ get { return overNight;	   } }
		
		public string ClientVersion 		{ get { return clientVersion;  } }

		public TachoDataSources DataSource  { get { return dataSource; } }
		
		public string ScannerName           { get { return scannerName; } }
		
		public string DriverName 			{ get { return driverName;   } }
		public string VehicleRegistration 	{ get { return vehicleReg;   } }
		public string ChartTimeZone			{ get { return chartTimeZone; } }
		public string PrevTimeZone			{ get { return prevTimeZone; } }				
		
		public AnalysisMethods AnalysisMethod { get {return analysisMethod;} }
		
		/// <summary>
		/// An audited record can never be deleted, whatever the rights. Otherwise chart-admin or
		/// administrator rights on the current session allow it, and anything else denies it.
		/// </summary>
		public bool CanDelete
		{
			get
			{
				if (IsAudited)
					return false;
				
				if (Settings.tmSession.AccessRights.ChartAdminRights)
					return true;
				
				if (Settings.tmSession.AccessRights.IsAdministrator)
					return true;
				
				return false;
			}
		}
		
		/// <summary>
		/// A manual method gives "Manual" even when Analysed is empty. Otherwise "Auto" is shown
		/// only when an analysis date exists, and an empty string when it does not.
		/// </summary>
		public string GetAnalysisMethod ()
		{
			if (AnalysisMethod == AnalysisMethods.manual)
				return Language.GetText("an.analmethod.manual","Manual");
			
			if (Analysed.HasValue)
				return Language.GetText("an.analmethod.auto","Auto");
			
			return string.Empty;
		}
		
		/// <summary>
		/// Uses the machine's local time zone, not chartTimeZone, evaluated at the start duty date,
		/// so a date inside daylight saving gives the summer offset. With no start date the offset
		/// is zero.
		/// </summary>
		public TimeSpan TimeZoneOffset 
		{ 
			get 
			{ 
				if (StartDutyDate.HasValue)
					return TimeZone.CurrentTimeZone.GetUtcOffset(StartDutyDate.Value);
				return new System.TimeSpan (0);
			} 
		}
		
		/// <summary>
		/// Adds the time of day of startDutyTime to startDutyDate as stored, so a date at midnight
		/// plus a time of 06:30 gives that date at 06:30. The result is null if either part is
		/// missing.
		/// </summary>
		public DateTime?	StartDuty
		{
			get
			{
				if (StartDutyDate == null)
					return null;
				
				if (StartDutyTime == null)
					return null;
				
				DateTime dt = startDutyDate.Value;
				
				dt = dt.Add(startDutyTime.Value.TimeOfDay);
				return dt;
			}
		}
		
		/// <summary>
		/// Whole days since midnight at the start of 1900. The cast truncates toward zero, so a
		/// date 10.75 days later gives 10. With no start date it returns 0, the same value as that
		/// starting point itself.
		/// </summary>
		public int DaysOffset
		{
			get
			{
				if (StartDutyDate.HasValue)
				{
                    // Start at 1900 -0000
                    DateTime sqlTimDate = new DateTime(1900, 1, 1, 0, 0, 0);

                    // workout the days offset
                    TimeSpan ts = StartDutyDate.Value.Subtract(sqlTimDate);
						
                    // round down to the integer part
                    int days = (int)ts.TotalDays;
						
                    return days;
				}
				return 0;
			}	
		}
		
		/// <summary>
		/// Built like StartDuty but from endDutyTime, and moved one day forward when OverNight is
		/// set. For example, a 22:00 start and a 06:00 end with OverNight gives 06:00 on the
		/// following day.
		/// </summary>
		public DateTime? EndDuty
		{
			get
			{
				if (StartDutyDate == null)
					return null;
				
				if (EndDutyTime == null)
					return null;
				
				DateTime dt = startDutyDate.Value;
				
				dt = dt.Add(endDutyTime.Value.TimeOfDay);
				
				if (OverNight)
					dt = dt.AddDays(1);
				
				return dt;
			}
		}
		
		/// <summary>
		/// Needs an owning store for its connection and throws when the record was never attached
		/// to one.
		/// </summary>
		public bool Delete ()
		{
			if (aiStore != null)
				return Delete (aiStore.sqlCon);
			
			throw new Exception ("AnalogueImageRecord.Delete() - can't delete with not sqlconnection");
		}
		
		/// <summary>
		/// The database delete runs first. Only on success are the event, the store removal and the
		/// accounting update done, and false is returned with nothing else changed otherwise.
		/// </summary>
		public bool Delete (SqlConnection sqlCon)
		{
			if (removeFromLocalDb (sqlCon))
			{
				chartDeleted();
				Settings.ClientAccounting.UpdateChartDeleteClient(sqlCon);
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Deleted is raised before the store removal, so handlers still find this record in the
		/// store's list.
		/// </summary>
		internal void chartDeleted ()
		{
			OnDeleted();
			
			if (aiStore != null)
				aiStore.RemoveImageRecord(this.LkRecordId);
		}
		
		public event EventHandler Deleted;
		/// <summary>
		/// Creates fresh EventArgs on each call and does nothing when there are no subscribers.
		/// </summary>
		void OnDeleted()
		{
			if (Deleted != null)
			{
				Deleted(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// Returns whatever ExecuteNoReturn reports. Any exception is logged and turned into false,
		/// so callers only ever see a boolean.
		/// </summary>
		bool removeFromLocalDb (SqlConnection sqlCon)
		{
			try
			{
				string sql = "DELETE FROM at_chart_img WHERE lk_rec_id = '" + lkRecId.ToString() + "'";
				return sqlCon.ExecuteNoReturn(sql);
			}
			catch(Exception ex)
			{
				tmMessage.LogError(ex,"AnalogueImage - Remove From local");
				string msg = Language.GetText("obj.ta.ai.rmai", "Remove Analogue Image % %", lkRecId.ToString(), ex.Message);
				return false;
			}
		}
		
	}
}
