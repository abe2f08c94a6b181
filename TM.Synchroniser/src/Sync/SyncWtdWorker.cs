/*
 * Keeps the current company's rows in the local WTD_Workers table in step with the server, through
 * a web-service access object. Synchronise runs three stages in order. First it reads the newest
 * local last_update and pulls server records changed since then, deleting the ones flagged as
 * deleted and inserting the rest. Next it uploads local rows flagged server_new or server_update
 * and writes the server's values back. Last, when local and server counts differ, it compares the
 * full key lists to remove local-only workers and fetch missing ones. Counters build up across the
 * stages and are written to the server sync log in finally blocks, and failures go through
 * HandleException, which can ask for the failed stage to run again.
 */
using System;
using
 System.Collections.Generic;
using VelvoVex;
using VelvoVex.SQL;
using TM.Synchroniser.Insert;
using TM.Server.WebService4;
using Zenvavia.Model;
using TM.Server;
using TM.Settings;
namespace TM.Synchroniser.Sync
{
public class SyncWtdWorker
	{
		/// <summary>
		/// Used to load, save and insert worker objects, while the raw queries and deletes go
		/// through the connection passed to each method.
		/// </summary>
		private SqlConnection _sqlCon;
		private SynchroniserLog _synclog;
		/// <summary>
		/// Every server call in this class goes through this object with the current sync session
		/// id.
		/// </summary>
		private TGAccess_S _access;
		private bool _silentMode;
		/// <summary>
		/// Running totals for the whole instance; nothing here resets them, so calling Synchronise
		/// twice on one instance reports cumulative figures.
		/// </summary>
		private int _numModified;
		private int _numInserted;
		private int _numUploaded;
		private int _numDeleted;
		private int _numCardsUploaded;

		private SynchroniserProgress _syncprogress;
		/// <summary>
		/// Takes the connection and log from the Synchroniser; silentMode is handed to
		/// HandleException on every failure.
		/// </summary>
		public SyncWtdWorker(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
		{
			_sqlCon = sync.SqlCon;
			_synclog = sync.Log;
			_syncprogress = syncprogress;
			_silentMode = silentMode;
			_access = new TGAccess_S();
		}

		/// <summary>
		/// This overload leaves _silentMode at its default of false.
		/// </summary>
		public SyncWtdWorker(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
		{
			_sqlCon = sqlCon;
			_synclog = synclog;
			_syncprogress = syncprogress;
			_access = new TGAccess_S();
		}

		/// <summary>
		/// Returns false as soon as one stage fails, so later stages don't run.
		/// </summary>
		public bool Synchronise(SqlConnection sqlTrans)
		{
			string descr = null;
			bool retry = false;
			string cProc = "Synchronise";
			DateTime dtStart = DateTime.Now;

			try
			{
				if (_syncprogress != null)
				{
					_syncprogress.MajorDescription = VelvoVex.Language.GetText(
						"SynchroniseDownloading",
						"Synchronising downloads");
					_syncprogress.MinorDescription = VelvoVex.Language.GetText(
						"Processing",
						"Processing");
				}

				//Get the last updated date
				DateTime dtLastUpdate = GetLastUpdate(sqlTrans);

				//Delete past workers
				if (!DeletePastWorkers(sqlTrans, dtLastUpdate))
					return false;

				//Update progress
				if (_syncprogress != null)
				{
					// CurrentMajorAction goes up once after each of the three stages, so a caller
					// should allow three major actions.
					_syncprogress.CurrentMajorAction++;
					_syncprogress.MinorDescription = VelvoVex.Language.GetText(
						"Uploading",
						"Uploading");
				}

				//Upload worker
				if (!UploadWorker(sqlTrans))
					return false;

				//Update progress
				if (_syncprogress != null)
				{
					_syncprogress.CurrentMajorAction++;
					_syncprogress.MinorDescription = VelvoVex.Language.GetText(
						"DownloadingUpdate",
						"Downloading");
				}

				//Download updated workers
				if (!DownloadUpdatedWorkers(sqlTrans))
					return false;

				//Update progress
				if (_syncprogress != null)
				{
					_syncprogress.CurrentMajorAction++;
					_syncprogress.MinorDescription = "";
				}

				return true;
			}
			catch (Exception x)
			{
				// HandleException fills descr and sets retry; on retry the whole method runs again
				// from GetLastUpdate, and the counters keep what the failed attempt already
				// counted.
				TM.Server.ws.Sync.HandleException(x, _silentMode, ref descr, ref retry);
				if (retry)
					return Synchronise(sqlTrans);
				else
				{
					_synclog.LogError(cProc, descr, x);
					return false;
				}
			}
			finally
			{
				// Runs on success, failure and retry alike; with a retry, each nested call writes
				// its own log entry with the totals as they stand at that point.
				_synclog.UpdateServerSyncLog(
					"SyncWtdWorker", _numModified, _numInserted, _numDeleted, _numUploaded, _numCardsUploaded, dtStart);
			}
		}

		/// <summary>
		/// Runs only the first stage, for changes since the newest local last_update. There is no
		/// catch here because DeletePastWorkers handles its own exceptions, and the counters are
		/// logged either way.
		/// </summary>
		internal bool DeleteWorker(SqlConnection sqlTrans)
		{
			DateTime dtStart = DateTime.Now;
			try
			{
				DateTime dtLastDeletion = GetLastUpdate(sqlTrans);
				return DeletePastWorkers(sqlTrans, dtLastDeletion);
			}
			finally
			{
				_synclog.UpdateServerSyncLog(
					"SyncWtdWorker", _numModified, _numInserted, _numDeleted, _numUploaded, _numCardsUploaded, dtStart);
			}
		}

		/// <summary>
		/// Pages through server records changed since dtSynchroniserLastUpdate,
		/// Synchroniser.DownloadLimit at a time, using the running count as the offset. For
		/// example, 250 records with a limit of 100 fetch offsets 0, 100 and 200.
		/// </summary>
		private bool DeletePastWorkers(SqlConnection sqlTrans, DateTime dtSynchroniserLastUpdate)
		{
			string descr = null;
			bool retry = false;
			string cProc = "DeleteDownloads";

			int numRecords = 0, numRecordsDownloaded=0, numInserted = 0;

			InsertWtdWorker insertWorker = new InsertWtdWorker();

			try
			{
				//Find out how many records there are
				numRecords = _access.SelectWtdWorkerArrayCount(
					TM.Server.ws.Sync.SessionId,dtSynchroniserLastUpdate);
				// The extra one covers the step after the loop.
				if (_syncprogress != null)
					_syncprogress.TotalMinorActions = numRecords+1;

				//Download workers
				while(numRecords > numRecordsDownloaded)
				{
					// If a page comes back empty before the count is reached, the loop stops
					// instead of asking again forever.
					int numBefore = numRecordsDownloaded;
					foreach (WTDWorker worker in _access.SelectWtdWorkerArray(TM.Server.ws.Sync.SessionId,dtSynchroniserLastUpdate, Synchroniser.DownloadLimit, numRecordsDownloaded,true))
					{
						numRecordsDownloaded++;

						// Rows the server marks as deleted are removed locally. Other rows go to
						// InsertWtdWorker, which gets both connections.
						if (worker.MemberDeleted)
						{
							if (!DeleteWorker(sqlTrans, worker.mem_code))
								return false;

							_numDeleted++;
						}
						else
						{
							SyncError error;
							// On the first insert failure the error is logged and the stage stops,
							// and rows written before it stay written.
							if (insertWorker.Insert(worker, _sqlCon, sqlTrans, out error))
							{
								numInserted++;
								VelvoVex.ClientSettings.Log.LogEvent(
									"Successfully deleted " +
									numInserted.ToString() +
									" records out of " +
									worker.mem_code.ToString());

								if (_syncprogress != null)
									_syncprogress.CurrentMinorAction++;

								_numModified++;
							}
							else
							{
								_synclog.LogError(error);
								return false;
							}
						}
					}
					if (numRecordsDownloaded == numBefore)
						break;
				}

				VelvoVex.ClientSettings.Log.LogEvent(
					"Total deleted successfully: " + numInserted.ToString() +
					" records");

				if (_syncprogress != null)
					_syncprogress.CurrentMinorAction++;


				return true;
			}
			catch (Exception x)
			{
				// A retry starts again from offset 0 with the same date.
				TM.Server.ws.Sync.HandleException(x, _silentMode, ref descr, ref retry);
				if (retry)
					return DeletePastWorkers(sqlTrans, dtSynchroniserLastUpdate);
				else
				{
					_synclog.LogError(cProc, descr, x);
					return false;
				}
			}
		}

		/// <summary>
		/// Collects the lk codes of the company's flagged rows and closes the reader before any
		/// per-worker work, then sends each worker to the server in turn.
		/// </summary>
		private bool UploadWorker(SqlConnection sqlTrans)
		{
			string descr = null;
			bool retry = false;
			string cProc = "UploadWorker";

			int numRecordsUploaded = 0;
			WtdWorker w;
			WTDWorker worker;

			VelvoVex.SQL.rrDbDataReader reader;

			List<int> workers = new List<int>();
			string cmd;

			cmd = "select lk_mem_code ";
			cmd += "from WTD_Workers ";
			cmd += "where ";
			// Matches rows by company code prefix; SqlEscape doubles any quote so the code stays
			// inside the literal.
			cmd += string.Format("(lk_mem_code like '{0}%') and ", SqlEscape(TM.Settings.tmCompany.CompanyCode));
			cmd += "((server_new = 1) or (server_update = 1))";

			reader = sqlTrans.Query(cmd);
			while (reader.Read())
			{
				workers.Add(reader.GetInt32(0));
			}
			reader.Close();

			// The extra one covers the step after the loop.
			if (_syncprogress != null)
				_syncprogress.TotalMinorActions = workers.Count + 1;

			foreach (int workerID in workers)
			{
				try
				{
					worker = new WTDWorker();

					// Loaded through _sqlCon, while the list of codes came from sqlTrans.
					w = WtdWorker.LoadLkMemCode(_sqlCon, workerID);

					// Server records are keyed by member code, so the local lk code is translated
					// through tmCache.
					worker.mem_code = tmCache.GetMemberCode(w.LkMemCode, _sqlCon);
					worker.mobile_worker = w.MobileWorker;
					worker.night_worker = w.NightWorker;
					worker.under_eu_regs = w.UnderEURregs;
					worker.hazardous_worker = w.HazardousWorker;
					worker.passenger_vehicle = w.PassengerVehicle;
					worker.junior_doctor = w.JuniorDoctor;
					// Local fields are copied one by one; the wsData helpers convert the local
					// field types to the web-service types.
					worker.junior_doctor_end = wsData.GetDateTime(w.JuniorDoctorEnd);
					worker.rp = w.ReferencePeriod;
					worker.rp_fixed_date = wsData.GetDateTime(w.ReferencePeriodDate);
					worker.out_of_office = w.OutOfOffice;
					worker.employee_type = GetEEmployeeType(w.EmployeeType);
					worker.night_hours_agreement = wsData.GetInt32(w.NightHoursAgreement);
					worker.start_of_day = w.StartOfDay;
					worker.creation_date = w.CreationDate;
					worker.last_update = wsData.GetDateTime(w.LastUpdate);
					worker.tacho_card_last_read = wsData.GetDateTime(w.TachoCardLastRead);
					worker.preferred_veh_rtid = wsData.GetInt32(w.PreferredVehRTID);
					worker.licence_authority = w.LicenceAuthority;
					worker.licence_nation = wsData.GetInt16(w.LicenceNation);
					worker.licence_number = w.LicenceNumber;
					worker.licence_expiry = wsData.GetDateTime(w.LicenceExpiry);
					worker.passport_expiry = wsData.GetDateTime(w.PassportExpiry);
					worker.hazardous_licence_expiry = wsData.GetDateTime(w.HazardousLicenceExpiry);
					worker.medical_check = wsData.GetDateTime(w.MedicalCheck);
					worker.licence_photo_expiry = wsData.GetDateTime(w.LicencePhotoExpiry);
					worker.driver_cpc_expiry = wsData.GetDateTime(w.DriverCpcExpiry);



					worker.ChartLocation = wsData.CreateWSString(w.ChartLocation);

					worker.LicenceCategoryB = wsData.CreateWSString(w.LicenceCategoryB);
					worker.LicenceCategoryC = wsData.CreateWSString(w.LicenceCategoryC);
					worker.LicenceCategoryD = wsData.CreateWSString(w.LicenceCategoryD);
					worker.LicencePoints = wsData.CreateWSInt(w.LicencePoints);
					worker.LicenceCheck = wsData.CreateWSDateTime(w.LicenceCheck);
					worker.LastCardReadingExclude = wsData.CreateWSBool(w.LastCardReadingExclude);
					worker.LastCardReadingState = wsData.CreateWSString(w.LastCardReadingState);
					worker.LastCardReadingComment = wsData.CreateWSString(w.LastCardReadingComment);
					worker.InOfficeSiteNo = wsData.CreateWSInt(w.InOfficeSiteNo);
					worker.DriverDQCNumber = wsData.CreateWSString(w.DriverDQCNumber);
					worker.AssesmentSiteNo = wsData.CreateWSInt(w.AssessmentSiteNo);
					worker.AssesmentDate = wsData.CreateWSDateTime(w.AssessmentDate);
					worker.AssesmentMemCode = wsData.CreateWSInt(w.AssessmentMemCode);
					worker.AssesmentPass = wsData.CreateWSBool(w.AssessmentPass);
					worker.AssesmentExpiryDate = wsData.CreateWSDateTime(w.AssessmentExpiryDate);
					worker.AssesmentCategory = wsData.CreateWSString(w.AssessmentCategory);
					worker.Prohibited = wsData.CreateWSBool(w.Prohibited);
					worker.ProhibitedSiteNo = wsData.CreateWSInt(w.ProhibitedSiteNo);
					worker.ProhibitedMemCode = wsData.CreateWSInt(w.ProhibitedMemCode);
					worker.ProhibitedDate = wsData.CreateWSDateTime(w.ProhibitedDate);
					worker.ProhibitedReason = wsData.CreateWSString(w.ProhibitedReason);

					// A missing agency or department id becomes the type's default value before
					// the lookup.
					worker.agency_default = tmCache.GetAgencyRecId(w.LkAgencyDefault.GetValueOrDefault(),
					                                               sqlTrans);
					worker.wtd_dept = tmCache.GetDepartmentId(w.DepartmentID.GetValueOrDefault(), sqlTrans);

					// The server returns the stored record. Its last_update, creation_date and
					// tacho_card_last_read are copied back, so the next GetLastUpdate sees the
					// server's time.
					worker = _access.InsertAmendWtdWorker(TM.Server.ws.Sync.SessionId, worker);

					//Update the local values to be the server ones
					w.LastUpdate = worker.last_update;
					w.CreationDate = worker.creation_date;
					// Clearing both flags keeps this row out of the next upload query.
					w.ServerNew = false;
					w.ServerUpdate = false;
					w.TachoCardLastRead = wsData.GetNullDate(worker.tacho_card_last_read);

					//Save the worker keeping the server changes
					w.Save(_sqlCon);

					if (_syncprogress != null)
						_syncprogress.CurrentMinorAction++;

					numRecordsUploaded++;
					_numUploaded++;
				}
				catch (Exception x)
				{
					// A retry rebuilds the list from the database. Workers already saved have
					// their flags cleared, so only the rest are sent again.
					TM.Server.ws.Sync.HandleException(x, _silentMode, ref descr, ref retry);
					if (retry)
						return UploadWorker(sqlTrans);
					else
					{
						_synclog.LogError(cProc, descr, x);
						return false;
					}
				}
			}

			VelvoVex.ClientSettings.Log.LogEvent(
				"Total uploaded successfully: " + numRecordsUploaded.ToString());

			_synclog.LogUploaded_UpdatedWorkers(numRecordsUploaded);

			if (_syncprogress != null)
				_syncprogress.CurrentMinorAction++;

			return true;
		}

		/// <summary>
		/// Counts local and server rows first and compares keys only when the two counts differ.
		/// When they match, nothing is deleted or fetched.
		/// </summary>
		private bool DownloadUpdatedWorkers(SqlConnection sqlTrans)
		{
			string descr = null;
			bool retry = false;
			string cProc = "DownloadUpdatedWorkers";

			int numRecordsDownloaded = 0;
			int numRecordsLocal = 0, numNewLocal = 0;
			int numRecordsServer = 0, numNewServer = 0;
			List<int> localIDs = new List<int>();
			List<int> newServer = new List<int>();

			InsertWtdWorker insertWorker = new InsertWtdWorker();
			string resource = VelvoVex.Language.GetText("Resource", "Resource");


			try
			{
				if (_syncprogress != null)
				{
					_syncprogress.MinorDescription = 
						resource +
						": " +
						VelvoVex.Language.GetText("GetLocalNums", "Getting the internal records ids");
					// Three steps: the local count, the server count, and the final jump to full
					// at the end.
					_syncprogress.TotalMinorActions = 3;
				}

				//Get the number of records locally
				string cmd;
				cmd = "select count(*) ";
				cmd += "from WTD_Workers ";
				cmd += "where ";
				cmd += string.Format("(lk_mem_code like '{0}%')", SqlEscape(TM.Settings.tmCompany.CompanyCode));

				numRecordsLocal = sqlTrans.QueryInt32(cmd);

				if (_syncprogress != null)
					_syncprogress.CurrentMinorAction++;

				//Get the number of records on the server
				numRecordsServer = _access.SelectWtdWorkerArrayCount(
					TM.Server.ws.Sync.SessionId,wsData.NullDate);

				if (_syncprogress != null)
					_syncprogress.CurrentMinorAction++;

				if (numRecordsLocal != numRecordsServer)
				{
					if (_syncprogress != null)
					{
						_syncprogress.MinorDescription =
							resource +
							VelvoVex.Language.GetText("ComparingFaults",
							                          "Comparing down to the last fault code");
						_syncprogress.TotalMinorActions = numRecordsLocal;
					}

					//Download worker IDs
					cmd = "select lk_mem_code ";
					cmd += "from WTD_Workers ";
					cmd += "where ";
					cmd += string.Format("(lk_mem_code like '{0}%')", SqlEscape(TM.Settings.tmCompany.CompanyCode));

					rrDbDataReader reader = sqlTrans.Query(cmd);
					while (reader.Read())
					{
						localIDs.Add(reader.GetInt32(0));

						if (_syncprogress != null)
							_syncprogress.CurrentMinorAction++;
					}

					reader.Close();

					// Local rows hold lk codes, so they are converted to member codes to match the server.
					for (int i = 0; i < localIDs.Count; i++)
						localIDs[i] = tmCache.GetMemberCode(localIDs[i], sqlTrans);

					if (_syncprogress != null)
					{
						_syncprogress.MinorDescription = 
							resource +
							VelvoVex.Language.GetText("DownloadFaults",
							                          "Downloading the worker List");
						_syncprogress.TotalMinorActions = numRecordsServer;
					}

					// Pages through member codes, Synchroniser.DownloadKeyLimit at a time, with
					// the same empty-page guard as DeletePastWorkers.
					while(numRecordsServer > numRecordsDownloaded)
					{
						int numBefore = numRecordsDownloaded;
						foreach (int memcode in _access.SelectWtdWorkerMemCodeArray(
							         TM.Server.ws.Sync.SessionId,
							         wsData.NullDate,
							         Synchroniser.DownloadKeyLimit,
							         numRecordsDownloaded))
						{
							numRecordsDownloaded++;

							// Each server code that matches removes its local copy. What is left
							// in localIDs is local-only, and unmatched codes collect in newServer.
							// For example, local {5, 7} and server {7, 9} leave localIDs {5} and
							// newServer {9}.
							if (localIDs.Contains(memcode))
								localIDs.Remove(memcode);

							else
								newServer.Add(memcode);

							if (_syncprogress != null)
								_syncprogress.CurrentMinorAction++;
						}
						if (numRecordsDownloaded == numBefore)
							break;
					}


					if (_syncprogress != null)
					{
						_syncprogress.MinorDescription =
							resource +
							VelvoVex.Language.GetText("DeleteOldWorkers",
							                          "Remove old workers on client device");
						_syncprogress.TotalMinorActions = localIDs.Count + 1;
					}

					// Deletion happens before insertion, and the first failed delete stops the
					// stage.
					foreach (int oldID in localIDs)
					{
						//This handles deletion of people
						if (!DeleteWorker(sqlTrans, oldID))
							return false;

						if (_syncprogress != null)
							_syncprogress.CurrentMinorAction++;

						numNewLocal++;
						_numDeleted++;
					}

					// Insert new Workers
					if (_syncprogress != null)
					{
						_syncprogress.MinorDescription = 
							resource +
						VelvoVex.Language.GetText("DownloadingNewWorkers",
						                          "Downloading new Workers");
						_syncprogress.TotalMinorActions = newServer.Count + 1;
					}

					foreach (int memcode in newServer)
					{
						// Each new code needs its own call to fetch the full record.
						WTDWorker worker = _access.SelectWtdWorker(TM.Server.ws.Sync.SessionId, memcode);

						SyncError error;
						if (!insertWorker.Insert(worker, _sqlCon, sqlTrans, out error))
						{
							_synclog.LogError(error);
							return false;
						}

						if (_syncprogress != null)
							_syncprogress.CurrentMinorAction++;

						numNewServer++;
						_numInserted++;
					}

				}

				VelvoVex.ClientSettings.Log.LogEvent(
					"Total downloaded successfully: " + (numNewLocal + numNewServer).ToString());

				// Sets the bar to full whichever branch ran.
				if (_syncprogress != null)
					_syncprogress.CurrentMinorAction = _syncprogress.TotalMinorActions;

				return true;
			}
			catch (Exception x)
			{
				TM.Server.ws.Sync.HandleException(x, _silentMode, ref descr, ref retry);
				if (retry)
					return DownloadUpdatedWorkers(sqlTrans);
				else
				{
					_synclog.LogError(cProc, descr, x);
					return false;
				}
			}
		}

		/// <summary>
		/// Removes the worker's Absence_Members rows and WTD_Workers row, found by converting the member code to its lk
		/// code. Errors are logged and reported as false, and this method never retries.
		/// </summary>
		private bool DeleteWorker(SqlConnection sqlTrans, int workerID)
		{
			string cProc = "DeleteWorker";

			bool ret;
            int lkCode;

			try
			{
                // Absence_Members rows are removed first, then the WTD_Workers row, both keyed by
                // the lk code.
                lkCode = tmCache.GetMemberLkCode(workerID, sqlTrans);
                string cmd = string.Format(@"delete from Absence_Members where LK_Member_Code = '{0}';", lkCode.ToString());
				sqlTrans.ExecuteNoReturn(cmd);
				cmd = string.Format(@"delete from WTD_Workers where lk_mem_code = '{0}';", lkCode.ToString());
				sqlTrans.ExecuteNoReturn(cmd);

				ret = true;
			}
			catch(Exception x)
			{
				string descr = null;
				bool retry = false;
				// Only descr is used from HandleException; the retry flag is read and then
				// dropped.
				TM.Server.ws.Sync.HandleException(x, _silentMode, ref descr, ref retry);

				_synclog.LogError(cProc, descr, x);
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Returns NullDate when the company has no rows or only null last_update values, so the
		/// first stage then asks from that date.
		/// </summary>
		private DateTime GetLastUpdate(SqlConnection sqlTrans)
		{
			DateTime lastUpdate = wsData.NullDate;

			string cmd;
			cmd = "select max(last_update) ";
			cmd += "from WTD_Workers ";
			cmd += "where ";
			cmd += string.Format("(lk_mem_code like '{0}%')", SqlEscape(TM.Settings.tmCompany.CompanyCode));

			rrDbDataReader reader = sqlTrans.Query(cmd);
			if (reader.Read() && !reader.IsDBNull(0))
				lastUpdate = reader.GetDateTime(0);

			reader.Close();
			return lastUpdate;
		}

		/// <summary>
		/// Returns null for null input; string.Format writes a null argument as empty text, which
		/// would turn the prefix filter into like '%'.
		/// </summary>
		private static string SqlEscape(string value)
		{
			if (value == null)
				return null;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Any value other than the three known constants, including null, maps to NotDefined.
		/// </summary>
		private EEmployeeType GetEEmployeeType(string lemployee)
		{
			switch (lemployee)
			{
				case EmployeeTypes.NotDefined:
					return EEmployeeType.NotDefined;
				case EmployeeTypes.Employee:
					return EEmployeeType.Employee;
				case EmployeeTypes.SelfEmployed:
					return EEmployeeType.SelfEmployed;
				default:
					return EEmployeeType.NotDefined;
				}
		}
	}
}
