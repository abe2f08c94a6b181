/*
 * Uploads tachograph card and vehicle unit images stored in the local database to the server web
 * service, removing each row the server accepts from the local database. SyncCardImg first reads
 * card image rows and matching driver verification photos into a list, then uploads them one by
 * one: a driver card image is sent after its employment map, and a vehicle unit image on its own.
 * SyncCardImgAnon does the same for anonymous images returned by TachoImageAnon.GetCardList. Both
 * classes stop early when the server no longer accepts data, retry after the session's exception
 * handler runs a recovery action, and record their processed row count in the server sync log
 * whenever Synchronise ends.
 */
namespace TM.Synchroniser.Sync.Tacho {
	using System;
	using System.Collections;
	using VelvoVex;
	using VelvoVex.SQL;
	using TM.Server;
	using TM.Server.WebService4;
	using TM.Settings;
	using TM.Objects.Tacho;
	using TM.Objects.Tacho.EmployMap;

	public class SyncCardImg {
		private SqlConnection msqlcon;
		private Synchroniser msync;
		private SynchroniserLog mlog;
		private TGAccess_S protosoap;
		private bool msilentmode;
		private string mcompany_code;
		/// <summary>
		/// Counts items whose insert returned true, including images skipped for having no RRID;
		/// Synchronise reports it even when the run fails.
		/// </summary>
		private int mRowsSynchronised = 0;
		/// <summary>
		/// Filled by get_images in query order with DriverCardImage and VehicleUnitImage objects;
		/// synchronise_images walks it and trims handled items from its front before a retry.
		/// </summary>
		private ArrayList @mlist;
		private SynchroniserProgress mProgressIcon;

		/// <summary>
		/// Takes the log from the Synchroniser and sets silent mode, which is passed on to the
		/// exception handler.
		/// </summary>
		public SyncCardImg(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode) {
			msqlcon = sync.SqlCon;
			mlog = sync.Log;
			mProgressIcon = syncprogress;
			msilentmode = silentMode;
			msync = sync;

			// contact the server
			this.protosoap = new TGAccess_S();
		}

		/// <summary>
		/// Takes a separate log and company code; silent mode keeps its default of false.
		/// </summary>
		public SyncCardImg(Synchroniser sync, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress) {
			msqlcon = sync.SqlCon;
			msync = sync;
			mlog = synclog;
			mcompany_code = company_code;
			mProgressIcon = syncprogress;

			// contact the server
			this.protosoap = new TGAccess_S();
		}

		/// <summary>
		/// Steps run in order: set progress text, load images, upload them. A failed upload or any
		/// exception returns false, and the finally block always writes the "CardImg" row count
		/// stamped with the start time taken above.
		/// </summary>
		public bool Synchronise() {
			DateTime datsynclogupdate = DateTime.Now;
			try {
				if (mProgressIcon != null) {
					mProgressIcon.MajorDescription = Language.GetText(LID.ProgSyncCards, "Synchronise Card Images");
					mProgressIcon.MinorDescription = Language.GetText(LID.StatusStarting, "Starting...");
				}
				get_images();
				if (!synchronise_images())
					return false;
				if (mProgressIcon != null) {
					mProgressIcon.CurrentMajorAction++;
					mProgressIcon.MinorDescription = string.Empty;
				}
				return true;
			} catch (Exception ex) {
				mlog.LogError(LID.MessageErrorException, ex.Message, ex);
				return false;
			} finally {
				mlog.UpdateServerSyncLogUploaded("CardImg", mRowsSynchronised, datsynclogupdate);
			}
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. AB'C
		/// becomes AB''C; null stays null.
		/// </summary>
		private static string sql_escape(string value) {
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds a UNION of two selects that must give the same 18 columns in the same order, so
		/// the reader below can use fixed ordinals for both kinds of row.
		/// </summary>
		private void get_images() {
			string sql = string.Empty;
			mlist = new ArrayList();

			// Card Images (but not driver verification images)
			sql = " SELECT TmRrid, IsNull(lk_record_id, -1) AS lk_record_id, time_read, file_data, ";
			sql += "IsNull(lk_member_code, IsNull(LkMemberCode, -1)) AS lk_member_code, IsNull(file_size, 0) AS file_size, ";
			sql += "lk_vu_serial_number, IsNull(lk_vehicle_reg_no, '') AS lk_vehicle_reg_no, tacho_type, ";
			sql += "IsNull(file_container_name, '') AS file_container_name, IsNull(driver_not_present_card, 0) AS driver_not_present_card, ";
			sql += "IsNull(DataSource, '') AS DataSource, IsNull(lk_user_site_no, 0) AS lk_user_site_no, ";
			sql += "driver_vehicle_id, driver_vehicle_site_no, driver_vehicle_reg_no, ";
			sql += "driver_verification_date, LogDate ";
			sql += " FROM tb_card_image ";

			// Driver verification images
			sql += " UNION select cast(t1.id as bigint), t3.id, t3.gps_date_time, t4.resource_id, ";
			sql += "t2.id as lk_member_code, 0, '' as lk_vu_serial_number, v2.vehicle_reg_no as lk_vehicle_reg_no, ";
			sql += "0 as tacho_type, '' as file_container_name, 0 as driver_not_present_card, ";
			sql += "'VerificationImage' as DataSource, ";
			sql += "sg1.site_no as lk_user_site_no, ";
			sql += "sv2.vehicle_id as driver_vehicle_id, sv2.site_no as driver_vehicle_site_no, ";
			sql += "v2.vehicle_reg_no as driver_vehicle_reg_no, ";
			sql += "v1.gps_date_time as driver_verification_date, NULL AS LogDate ";
			sql += "FROM quick_checklist_records as t1 ";
			sql += "JOIN members as t2 on t2.fallback_member_code = t1.other_3 ";
			sql += "JOIN photos as t3 on t3.ref = t1.id ";
			sql += "JOIN resources as t4 on t4.id = t3.resource_id ";
			sql += "JOIN login_users as u1 on u1.id = t1.login_id ";
			sql += "JOIN vehicles as v1 on v1.id = t3.vehicle_id ";
			sql += "JOIN sites as sg1 on u1.site_id = sg1.id ";
			sql += "JOIN vehicles as v2 on v2.id = t1.other_2 ";
			sql += " JOIN site_vehicles as sv2 on (sv2.site_id = u1.site_id AND sv2.vehicle_id = t1.other_2) ";
			// Both halves are limited to the current company through its code, escaped by
			// sql_escape.
			sql = sql + "WHERE t4.resource_type = 6 AND u1.site_id IN (SELECT site_id FROM sites WHERE company_code = '" + sql_escape(TM.Settings.tmCompany.CompanyCode) + "') ";

			// if we're vrification image syncing then the cards that will have already been
			// synced but obviously the vrification image wont have been, so only get the
			// images that match a card image, already synced
			sql = sql + " AND t3.gps_date_time IN (SELECT time_read FROM tb_card_image WHERE company_code = '" + sql_escape(TM.Settings.tmCompany.CompanyCode) + "') ";
			// The ORDER BY sorts the whole union result, and this sort order is the order in which
			// images are uploaded.
			sql += " ORDER BY lk_vu_serial_number, lk_vehicle_reg_no, time_read";

			// Ordinals below follow the select list: 0 TmRrid, 1 record id, 2 time read, 3 file
			// data, 4 member code, 5 size, 6 serial, 7 registration, 8 tacho type, then the
			// remaining columns in order up to 17 LogDate.
			rrDbDataReader reader = msqlcon.Query(sql);
			while (reader.Read()) {
				// The second half casts its id to bigint so both halves give a 64-bit value here.
				long iRecordId = reader.GetInt64(0);

				// Local Database structure
				int iLkRecordId = reader.GetInt32(1);
				DateTime dtmRead = reader.GetDateTime(2);
				string strFileData = reader.GetString(3);
				// The size comes from IsNull(file_size, 0) and sets how many bytes GetBytes copies
				// from file_data, starting at offset 0.
				int iFileSize = reader.GetInt32(5);
				int iLkMemberCode;
				string strLkVUSerialNo;
				string strLkVehicleRegNo = reader.GetString(7);
				TachoTypes eTachoType = TachoEnums.GetTachoType(reader.GetString(8));
				// Stays wsData.NullDate when LogDate is NULL, which it always is for verification
				// rows.
				DateTime dtmReadFromSource = wsData.NullDate;
				if (!reader.IsDBNull(17))
					dtmReadFromSource = reader.GetDateTime(17);

				byte[] bitsData = new byte[iFileSize];
				reader.GetBytes(3, 0, bitsData, 0, iFileSize);

				bool driverNotPresent = reader.GetBoolean(10);
				string strFileContainerName = reader.GetString(9);
				TachoDataSources tudSource = TachoEnums.GetTachoDataSource(reader.GetString(11));
				int siteUserAgencyOn = reader.GetInt32(12);
				int iWeightSystemGranularity = reader.GetInt32(14);
				DateTime? dtOutsideUS = SqlFunc.ReadNullDate(reader, 16);
				DateTime? dtOutsideEU = SqlFunc.ReadNullDate(reader, 17);

				// get the image object
				switch (eTachoType) {
					// Only Driver and Vehicle types create objects; a row of any other type is not
					// added to mlist and is not uploaded in this run.
					case TachoTypes.Driver:
						// Falls back to member code 0 when column 4 is NULL.
						iLkMemberCode = 0;
						if (!reader.IsDBNull(4))
							iLkMemberCode = reader.GetInt32(4);
						DriverCardImage newmemberitem = new DriverCardImage(msqlcon, iRecordId, iLkRecordId, dtmRead, strFileData, bitsData, driverNotPresent, iLkMemberCode, eTachoType, strFileContainerName, tudSource, siteUserAgencyOn, dtmReadFromSource, strLkVehicleRegNo, dtOutsideUS, dtOutsideEU, iWeightSystemGranularity);
							mlist.Add(newmemberitem);
						break;
					case TachoTypes.Vehicle:
						// Falls back to an empty serial number when column 6 is NULL.
						strLkVUSerialNo = string.Empty;
						if (!reader.IsDBNull(6))
							strLkVUSerialNo = reader.GetString(6);
						VehicleUnitImage newvehicleitem = new VehicleUnitImage(msqlcon, iRecordId, iLkRecordId, dtmRead, strFileData, bitsData, driverNotPresent, strLkVUSerialNo, eTachoType, strFileContainerName, tudSource, siteUserAgencyOn, dtmReadFromSource, strLkVehicleRegNo, dtOutsideUS, dtOutsideEU, iWeightSystemGranularity);
							mlist.Add(newvehicleitem);
						break;
				}
			}
			reader.Close();
		}

		/// <summary>
		/// Walks mlist and stops at the first failed insert with false. The progress total is the
		/// item count plus one; the extra step is the increment made after the loop.
		/// </summary>
		private bool synchronise_images() {
			bool blnReturn;
			string strErrorMessage = string.Empty;
			string strMessageHeader = LID.MessageMemberUploadError;
			string strPleaseEnter = string.Empty;
			int iDone = 0;
			try {
				if (mProgressIcon != null)
					mProgressIcon.TotalMinorActions = mlist.Count + 1;

				foreach (TachoImage obj in mlist) {
					// May sure we don't go past the designated end date
					if (!Synchroniser.IsServerAcceptingData()) {
						VelvoVex.ClientSettings.Log.LogEvent(LID.MessageServerPastEndOfActive);
						return true;
					}

					if (obj is DriverCardImage) {
						DriverCardImage cardImg = (DriverCardImage)obj;

						// Employment Map
						CardEmployMap map = CardEmployMap.CreateFromDatabase(msqlcon, cardImg.LkMemberCode, (int)cardImg.LkRecordId);
						if (map.GotDays) {
							TEmploymentMap objNewEmploymentMap = new TEmploymentMap();
							objNewEmploymentMap.memCode = tmCache.GetMemberCode(map.LkMemCode, msqlcon);
							objNewEmploymentMap.dtFrom = map.FirstDay;
							objNewEmploymentMap.dtTo = map.LastDay;
							objNewEmploymentMap.map = string.Empty;
							// Adds one character per day in the order map.Values yields them: "v"
							// for a vehicle match, otherwise "1" if employed or "0" if not. For
							// example, a vehicle-match day, an employed day and an unemployed day
							// give "v10".
							foreach (EmployMapDay day in map.Values) {
								if (day.VehicleMatch) {
									objNewEmploymentMap.map += "v";
								} else {
									objNewEmploymentMap.map += day.Employed ? "1" : "0";
								}
							}
							// insert immediately
							protosoap.InsertEmployMap(TM.Server.ws.Sync.SessionId, objNewEmploymentMap);
						}

						// Card Image
						if (!insertDriverCardImage((DriverCardImage)obj, out strErrorMessage)) {
							mlog.LogError(strMessageHeader + strPleaseEnter, strErrorMessage);
							return false;
						}
					} else if (obj is VehicleUnitImage) {
						if (!insertVehicleUnitImage((VehicleUnitImage)obj, out strErrorMessage)) {
							mlog.LogError(strMessageHeader + strPleaseEnter, strErrorMessage);
							return false;
						}
					}

					// Progress and both counters move on only after the insert for this item has
					// returned true.
					if (mProgressIcon != null)
						mProgressIcon.CurrentMinorAction++;
					mRowsSynchronised++;
					iDone++;
				}
				if (mProgressIcon != null)
					mProgressIcon.CurrentMinorAction++;
				blnReturn = true;
			} catch (Exception ex) {
				bool blnExecutedRecoveryAction;
				// HandleException fills the message and reports whether it ran a recovery action,
				// which decides between retrying and failing.
				TM.Server.ws.Sync.HandleException(ex, msilentmode, out strErrorMessage, out blnExecutedRecoveryAction);
				if (blnExecutedRecoveryAction) {
					// Items already handled are dropped from mlist, so the retry starts at the
					// first item not yet handled, and mRowsSynchronised keeps its count.
					mlist.RemoveRange(0, iDone);
					// The recursive call starts its own iDone at 0, so each nested retry trims
					// only the items its own pass handled.
					blnReturn = synchronise_images();
				} else {
					mlog.LogError(strMessageHeader, strErrorMessage, ex);
					blnReturn = false;
				}
			}

			return blnReturn;
		}

		/// <summary>
		/// Insert - Return false if any errors occur - data returned in strErrorMessage
		/// </summary>
		private bool insertDriverCardImage(DriverCardImage m, out string strErrorMessage) {
			bool blnSuccess;
			strErrorMessage = string.Empty;
			try {

				TGImage image = new TGImage();
				image.rrid = m.GetRRID();
				image.fileFormat = m.FileFormat;
				image.timeScan = m.TimeStamp.GetValueOrDefault(DateTime.MinValue);
				image.fileData = m.FileData;
				if (image.rrid == 0) {
					// don't even attempt to upload non-existent card image archives
					return true;
				}


				bool blnFlagForDeletion = false;
				int iLkMemberCode = tmCache.GetMemberCode(m.LkMemberCode, msqlcon);
				int iUserLkSiteOn = tmCache.GetSiteNo(m.UserLkSiteNo, msqlcon);
				int iDriverUserLkSiteOn = tmCache.GetSiteNo(m.DriverVehicleLkSiteNo, msqlcon);

				// A member code that maps to 0 stops the upload with an error, so the caller logs
				// it and ends the run.
				if (iLkMemberCode == 0) {
					strErrorMessage = Language.GetText(LID.MessageDatabaseErrTachoMemberRef, "Database error: Driver card image reference to member number {0} which could not be found");
					return false;
				}

				// For Suspected Fault Images, retrieve additional data
				TgAgencyLog[] arrTgAgencyLog = new TgAgencyLog[0];
				int lkAgencyNo = 0, lkSiteNo = 0, lkContractId = 0;
				// The record id is added to the SQL as a plain number.
				string sql =  "SELECT T1.Info_1, T1.lk_agency_no, T1.lk_site_no, T1.lk_customer_contract_id ";
					   sql += "FROM tb_edit_log T1";
					   sql += " WHERE lk_record_id=" + m.LkRecordId.ToString() + " AND LogType = 'SuspectedDriverCardFault'";
						
				
						rrDbDataReader reader = msqlcon.Query(sql);
				if (reader.Read()) {
					arrTgAgencyLog = new TgAgencyLog[1];
					arrTgAgencyLog[0] = new TgAgencyLog();
					// Info_1 is read as the log's start time; a value that wsData counts as a null
					// date is replaced with wsData.NullDate.
					arrTgAgencyLog[0].startTime = reader.GetDateTime(0);
					if (wsData.IsNullDate(arrTgAgencyLog[0].startTime))
						arrTgAgencyLog[0].startTime = wsData.NullDate;
					if (!reader.IsDBNull(1))
						lkAgencyNo = reader.GetInt32(1);
					if (!reader.IsDBNull(2))
						lkSiteNo = reader.GetInt32(2);
					if (!reader.IsDBNull(3))
						lkContractId = reader.GetInt32(3);
				}
				reader.Close();
				// Local agency, site and contract numbers are mapped to server ids; a result of 0
				// sets the matching Unknown flag, e.g. an agency lookup of 0 gives agencyUnknown =
				// true.
				if (arrTgAgencyLog.Length > 0) {
					arrTgAgencyLog[0].agency = tmCache.GetAgencyRecId(lkAgencyNo, msqlcon);
					arrTgAgencyLog[0].agencyUnknown = (arrTgAgencyLog[0].agency == 0);
					arrTgAgencyLog[0].site = tmCache.GetSiteNo(lkSiteNo, msqlcon);
					arrTgAgencyLog[0].siteUnknown = (arrTgAgencyLog[0].site == 0);
					arrTgAgencyLog[0].customerContract = tmCache.GetCustomerContractRecId (lkContractId, msqlcon);
					arrTgAgencyLog[0].customerContractUnknown = (arrTgAgencyLog[0].customerContract == 0);
				}

				tmSettings.SoapLog.LogEvent("using web service URL: {0}", protosoap.Url);
				// A missing read-from-source date is sent as DateTime.MinValue.
				int iRc = protosoap.InsertCardImage(TM.Server.ws.Sync.SessionId, image, iLkMemberCode, m.ClientVersion, TachoEnums.GetEDataSource(m.DataSource), iUserLkSiteOn, m.ReadFromSource.GetValueOrDefault(DateTime.MinValue), arrTgAgencyLog, iDriverUserLkSiteOn, m.DataSourceName);
				tmSettings.SoapLog.LogEvent("InsertCardImage result is: {0}", iRc.ToString());
				// A result of 0 or less leaves the flag false, so the method returns false with an
				// empty message.
				if (iRc > 0) {
					UploadLog log = new UploadLog(msqlcon);
					string tco3_card_number = new DriverCardIssueManager(msqlcon).GetMemberCardNo(m.LkMemberCode);
					string member_name = tmCache.GetMemberNameLocal(m.LkMemberCode, msqlcon);
					log.AddToLog(UploadTypes.Users, tco3_card_number, member_name, string.Empty, m.FileFormat, DateTime.MinValue, m.ReadFromSource.GetValueOrDefault(DateTime.MinValue), string.Empty, m.ClientVersion, m.DataSource.ToString());

					// Success depends on the local removal; if the removal fails, its error
					// message is what the caller logs.
					blnFlagForDeletion = m.RemoveFromLocalDb(out strErrorMessage);
				}

				blnSuccess = blnFlagForDeletion;
			} catch (Exception ex) {
				bool blnExecutedRecoveryAction;
				// When HandleException returns false, the message is replaced with a local
				// database error that names the record id and the exception text.
				if (!TM.Server.ws.Sync.HandleException(ex, msilentmode, out strErrorMessage, out blnExecutedRecoveryAction))
					strErrorMessage = Language.GetText(LID.MessageDatabaseErrRecord, "Database error on local record with Id {0}: {1}", m.LkRecordId.ToString(), ex.Message);
				if (blnExecutedRecoveryAction) {
					// Retries the same image after recovery and returns that attempt's result and
					// message.
					blnSuccess = insertDriverCardImage(m, out strErrorMessage);
				} else
					blnSuccess = false;
			}
			return blnSuccess;
		}

		/// <summary>
		/// Insert - Return false if any errors occur - data returned in strErrorMessage
		/// </summary>
		private bool insertVehicleUnitImage(VehicleUnitImage m, out string strErrorMessage) {
			bool blnSuccess;
			strErrorMessage = string.Empty;
			try {
				TGImage image = new TGImage();
				image.rrid = m.GetRRID();
				image.fileFormat = m.FileFormat;
				image.timeScan = m.TimeStamp.GetValueOrDefault(DateTime.MinValue);
				image.fileData = m.FileData;
				if (image.rrid == 0) {
					// don't even attempt to upload non-existent card image archives
					return true;
				}

				bool blnFlagForDeletion;
				int iUserLkSiteOn = tmCache.GetSiteNo(m.UserLkSiteNo, msqlcon);
				int iVehicleUserLkSiteOn = tmCache.GetSiteNo(m.DriverVehicleLkSiteNo, msqlcon);

				// These locals hold the arguments in the order InsertVUImage takes them.
				TGAccess_S grunt = this.protosoap;
				ulong sessionId = TM.Server.ws.Sync.SessionId;
				TGImage myImage = image;
				string tco_serial_no = m.SerialNo;
				string myClientVersion = m.ClientVersion;
				EDataSource myDataSource = TachoEnums.GetEDataSource(m.DataSource);
				int myUserSite = iUserLkSiteOn;
				DateTime readFromSource = m.ReadFromSource.GetValueOrDefault(DateTime.MinValue);
				int loginVehicleSite = iVehicleUserLkSiteOn;
				string downloadType = m.DataSourceName;
				int iReturn = grunt.InsertVUImage(sessionId, myImage, tco_serial_no, myClientVersion, myDataSource, myUserSite, readFromSource, loginVehicleSite, downloadType);
				// On acceptance, the upload log entry uses the serial number and registration
				// looked up by LkRRID before the local row is removed.
				if (iReturn > 0) {
					UploadLog log = new UploadLog(msqlcon);
					VehicleUnitIssueManager manager = new VehicleUnitIssueManager(msqlcon);
					string tco3_serial_no = manager.GetSerialNumber(m.LkRRID);
					string veh_reg = manager.GetVehicleReg(m.LkRRID);
					log.AddToLog(UploadTypes.Vehicle, tco3_serial_no, string.Empty, veh_reg, m.FileFormat, DateTime.MinValue,  m.ReadFromSource.GetValueOrDefault(DateTime.MinValue), string.Empty, m.ClientVersion, m.DataSource.ToString());
					blnFlagForDeletion = m.RemoveFromLocalDb(out strErrorMessage);
				} else {
					blnFlagForDeletion = false;
				}

				blnSuccess = blnFlagForDeletion;
			} catch (Exception ex) {
				bool blnExecutedRecoveryAction;
				if (!TM.Server.ws.Sync.HandleException(ex, msilentmode, out strErrorMessage, out blnExecutedRecoveryAction))
					strErrorMessage = Language.GetText(LID.MessageDatabaseErrRecord, "Database error on local record with Id {0}: {1}", m.LkRecordId.ToString(), ex.Message);
				if (blnExecutedRecoveryAction) {
					blnSuccess = insertVehicleUnitImage(m, out strErrorMessage);
				} else
					blnSuccess = false;
			}
			return blnSuccess;
		}
	}

	/// <summary>
	/// Synchronises anonymous card images
	/// </summary>
	public class SyncCardImgAnon {
		private SqlConnection msqlcon;
		private Synchroniser msync;
		private SynchroniserLog mlog;
		private TGAccess_S protosoap;
		private bool msilentmode;
		private string mcompany_code;
		private int mRowsSynchronised = 0;
		private SynchroniserProgress mProgressIcon;

		public SyncCardImgAnon(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode) {
			msqlcon = sync.SqlCon;
			mlog = sync.Log;
			mProgressIcon = syncprogress;
			msilentmode = silentMode;
			msync = sync;

			// contact the server
			this.protosoap = new TGAccess_S();
		}

		public SyncCardImgAnon(Synchroniser sync, SynchroniserLog synclog,
			string company_code, SynchroniserProgress syncprogress) {
			msqlcon = sync.SqlCon;
			msync = sync;
			mlog = synclog;
			mcompany_code = company_code;
			mProgressIcon = syncprogress;

			// contact the server
			this.protosoap = new TGAccess_S();
		}

		/// <summary>
		/// Same flow as SyncCardImg.Synchronise, but there is no separate load step, and the count
		/// is logged under "AnonCardImg".
		/// </summary>
		public bool Synchronise() {
			DateTime datsynclogupdate = DateTime.Now;
			try
			{
				if (mProgressIcon != null)
				{
					mProgressIcon.MajorDescription = Language.GetText(LID.ProgSyncCardsAnon, "Synchronise anonymous card images");
					mProgressIcon.MinorDescription = Language.GetText(LID.ProgPleaseWait, "Starting...");
				}

                if (!synchronise_images())
                {
					return false;
                }

				if (mProgressIcon != null) {
					mProgressIcon.CurrentMajorAction++;
					mProgressIcon.MinorDescription = string.Empty;
				}

				return true;
			} catch (Exception ex) {
				mlog.LogError(LID.MessageErrorException, ex.Message, ex);
				return false;
			} finally {
				mlog.UpdateServerSyncLogUploaded("AnonCardImg", mRowsSynchronised, datsynclogupdate);
			}
		}

		/// <summary>
		/// The list is read from the database on each call, so a retry after recovery works from
		/// whatever rows the database holds at that point rather than from a trimmed list.
		/// </summary>
		private bool synchronise_images() {
			bool blnReturn;
			string strErrorMessage = string.Empty;
			string strMessageHeader = LID.MessageMemberUploadError;
			try
			{
				TachoImageAnon[] list = TachoImageAnon.GetCardList(msqlcon);
                if (mProgressIcon != null)
                {
					mProgressIcon.TotalMinorActions = list.Length + 1;
                }

				foreach (TachoImageAnon obj in list) {

					if (!Synchroniser.IsServerAcceptingData()) {
						VelvoVex.ClientSettings.Log.LogEvent(TM.Server.LID.MessageServerPastEndOfActive);
						return true;
					}

					// The local tacho type and data source are converted to the web service's
					// enums before the upload.
					ECardType cardType = TachoEnums.GetECardType4(obj.TachoType);
					EDataSource dataSource = TachoEnums.GetEDataSource4(obj.DataSource);

					// A result above 0 removes the local row; otherwise the row is kept for a
					// later run and the loop continues.
					if (this.protosoap.InsertAnonymousImage(TM.Server.ws.Sync.SessionId
						, obj.TRead
						, obj.FileData
						, cardType
						, obj.ClientVersion
						, dataSource
						, obj.DataSourceName
						) > 0) {
						obj.RemoveFromLocalDb(out strErrorMessage);

					}

					if (mProgressIcon != null)
						mProgressIcon.CurrentMinorAction++;

					// Counts every item reached, whether or not the server accepted it.
					mRowsSynchronised++;
				}
				if (mProgressIcon != null)
					mProgressIcon.CurrentMinorAction++;
				blnReturn = true;
			} catch (Exception ex) {

				bool blnExecutedRecoveryAction;
				TM.Server.ws.Sync.HandleException(ex, msilentmode, out strErrorMessage, out blnExecutedRecoveryAction);
				if (blnExecutedRecoveryAction) {
					blnReturn = synchronise_images();
				} else {
					mlog.LogError(strMessageHeader, strErrorMessage, ex);
					blnReturn = false;
				}
			}

			return blnReturn;
		}
	}

}
