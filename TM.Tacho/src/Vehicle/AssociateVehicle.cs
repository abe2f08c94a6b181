/*
 * Links a downloaded tachograph vehicle unit (VU) to a vehicle record and records the unit as a
 * card for the current company, with overloads for Gen1 and Gen2 download data. Each AssociateVu
 * reads the nation, registration, VIN and latest next-calibration date from the download. It then
 * looks up an existing vehicle by registration or by replacement registration, and pre-fills that
 * vehicle or a new one before showing the vehicle form modally. If the vehicle object then reports
 * a completed save, GetDataObjects prepares card, card-to-company and card-issue objects, which
 * are committed in that order on a second connection. Any failed save rolls that connection back
 * and returns an empty string. The main connection m_Sql serves lookups and existence checks,
 * while the second connection carries the writes and is closed before every return.
 */
using System;
using System.Linq;
using System.Text;
using VelvoVex.SQL;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using System.Windows.Forms;
using TM.Objects;
using TM.Objects.Tacho;
using TM.Admin.Forms.Vehicle;
using TM.Settings;
using VelvoVex.Data;

namespace TM.Tacho.Vehicle
{
    /// <summary>
    /// Turns VU download data into a vehicle record plus the card rows tied to it. The caller
    /// receives the vehicle code, or an empty string when nothing was associated.
    /// </summary>
    public class AssociateVehicle
    {
        /// <summary>
        /// Main connection, used for the vehicle lookup queries, the RecordExits checks and as the
        /// base connection for every data object created here.
        /// </summary>
        private SqlConnection m_Sql;

        /// <summary>
        /// Extracts the registration and the serial number from VU data. It is built on the same
        /// connection as m_Sql.
        /// </summary>
        private VehicleUnitIssueManager m_VuIssueManager;

        /// <summary>
        /// Both fields are set from the one connection passed in, so lookups and VU data extraction
        /// share it.
        /// </summary>
        public AssociateVehicle(SqlConnection sqlCon)
        {
            m_Sql = sqlCon;

            m_VuIssueManager = new VehicleUnitIssueManager(sqlCon);
        }

        #region Public Methods

        /// <summary>
        /// Gen1 path. Returns the associated vehicle code, or an empty string if the user is not
        /// allowed to create a vehicle, the vehicle was not saved, or any card row failed to save.
        /// </summary>
        public string AssociateVu(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepOverview vuOverview,
                                   VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepTechnicalData vuTechnicalData)
        {
            rrDataObjectVehicle vehicle = null;
            String vehicleCode = String.Empty;

            // Get a second connection for the vehicle and card writes
            VelvoVex.SQL.SqlConnection conn2 = new VelvoVex.SQL.SqlConnection(m_Sql, "frmVehicle_AssociateVu");

            // The nation comes from the overview's registration identification, while the
            // registration number comes from the issue manager.
            int regNation = 0;
            string regNo = string.Empty;

            DateTime recalibrationDateFromCalRecords = TM.Server.wsData.NullDate;

            regNation = (int)vuOverview.VehicleRegistrationIdentification.VehicleRegistrationNation.Val;
            regNo = m_VuIssueManager.GetVURegistration(vuOverview);

            // The VIN is trimmed so it can be stored directly into an empty VIN field further
            // down.
            var vin = vuOverview.VehicleIdentificationNumber.Trim();

            // NullDate comes back when no calibration record gives a next calibration date. The
            // date is only applied further down when it differs from NullDate.
            recalibrationDateFromCalRecords = GetNextCalibrationDate(vuTechnicalData);

            // Check to see if a Vehicle exists with the same registration number and nation

            vehicleCode = GetVehicleCode(regNation, regNo);

            // A non-empty code means GetVehicleCode matched on registration and nation, or on a
            // replacement registration. That vehicle is loaded from the database rather than
            // created.
            if (vehicleCode != string.Empty)
            {
                // The filter restricts the load to the matched vehicle code within the current
                // company, so a vehicle with the same code in another company is not picked up.
                VelvoVex.Data.rrDbFilterCollection filter = new rrDbFilterCollection(m_Sql);

                filter.Add(rrSchema.VehicleCode, vehicleCode, rrSchema.VehicleTable);
                filter.Add(rrSchema.CompanyCode, tmCompany.CompanyCode, rrSchema.VehicleTable);

                // The vehicle object is created on conn2 as well as m_Sql, so conn2's Commit or
                // Rollback at the end decides the outcome of writes made through it.
                vehicle = new rrDataObjectVehicle(m_Sql, conn2, filter, false);
            }
            else
            {
                // only allow admin users to associte a vehicle
                // all other users are asked to contact their administrator
                if (tmSession.AccessRights.IsWorker)
                {
                    // The worker restriction applies only when a new vehicle would be created; an
                    // existing vehicle can be associated by any user. conn2 is closed without
                    // Commit or Rollback because nothing has been written through it yet.
                    rrMessageBox.Show(VelvoVex.Language.GetText("VU Registration", "VU Registration") + " " +
                                      VelvoVex.Language.GetText("Please contact your administrator to associate this VU with a vehicle", "Please contact your administrator to associate this VU with a vehicle"));
                    conn2.Close();
                    return string.Empty;
                }

                // A new vehicle takes the VU registration number as its vehicle code. The code,
                // nation and registration fields are made read-only, so the form cannot change the
                // values that tie the vehicle to this VU.
                vehicle = new rrDataObjectVehicle(m_Sql, conn2);

                vehicle.fVehicleCode.SetReadOnly(true);

                vehicle.fRegNation.SetReadOnly(true);
                vehicle.fRegNo.SetReadOnly(true);
                vehicleCode = regNo;
            }

            // Vehicle code, nation, media and hidden flag are overwritten on both existing and new
            // vehicles. Registration number, VIN and recalibration date are only filled when
            // empty, which keeps values already stored on an existing vehicle.
            vehicle.fVehicleCode.Value = vehicleCode;
            vehicle.fRegNation.Value = regNation;
            if (vehicle.fRegNo.ValueIsEmpty)
            {
                vehicle.fRegNo.Value = regNo;
            }
            vehicle.fTachoMedia.Value = rrTachoMedia.UTC;
            // Clearing fHidden means an existing vehicle that had been hidden becomes visible
            // again once it is associated.
            vehicle.fHidden.Value = false;

            if (vehicle.fVin.ValueIsEmpty)
            {
                vehicle.fVin.Value = vin;
            }

            // Both conditions must hold: an existing recalibration date is never replaced, and a
            // NullDate result from the calibration records is never written.
            if (vehicle.fTachoRecalDate.ValueIsEmpty && recalibrationDateFromCalRecords != TM.Server.wsData.NullDate)
            {
                vehicle.fTachoRecalDate.Value = recalibrationDateFromCalRecords;
            }

            // ShowDialog blocks until the user closes the form. Any save happens inside the form,
            // so the vehicle object's own state is checked afterwards.
            Form formVehicle = new frmVehicle(m_Sql, null, vehicle);
            formVehicle.StartPosition = FormStartPosition.CenterScreen;

            formVehicle.ShowDialog();

            // All three must hold: the object was written, it is in the Update state, and it was
            // not rolled back. Cancelling the form without saving leaves WrittenToDb false and
            // leads to the rollback branch.
            bool success = vehicle.WrittenToDb && vehicle.State == rrDataObjectState.Update && !vehicle.HasRolledBack;
            System.Console.WriteLine("New vehicle created: " + success.ToString());

            //If the vehicle has saved correctly
            if (success)
            {
                // The code is re-read from the object after the dialog, and is then used as the
                // vehicle code for the card-to-company row.
                vehicleCode = vehicle.fVehicleCode.Value.ToString();

                //Associate the card with the vehicle
                TM.Objects.Tacho.rrDataObjectTachoCard card = null;
                // The caller's references start as null. GetDataObjects only assigns card and
                // cardIssue when no matching row exists yet, so a null here means the row is
                // already present and needs no save.
                TM.Objects.Tacho.rrDataObjectTachoCardComp cardCompany = null;
                TM.Objects.Tacho.rrDataObjectTachoCardIssue cardIssue = null;

                // The objects are built on conn2, so their commits join the same unit of work as
                // the vehicle object.
                GetDataObjects(conn2, vehicleCode, vuTechnicalData, ref card, ref cardCompany, ref cardIssue);

                //Save the card
                if (card != null && !card.DbCommit())
                {
                    // Each of the three save steps shows the object's last info message, rolls
                    // conn2 back and returns empty. A later failure therefore also undoes earlier
                    // saves made through conn2.
                    string err = card.LastInfoMessage;
                    rrMessageBox.Show(VelvoVex.Language.GetText("SAVING ERROR", "Card could not be saved", err));
                    conn2.Rollback();
                    conn2.Close();
                    return string.Empty;
                }

                //Save the card to company assoication
                if (!cardCompany.DbCommit())
                {
                    string err = cardCompany.LastInfoMessage;
                    rrMessageBox.Show(VelvoVex.Language.GetText("SAVING ERROR", "Card could not be saved", err));
                    conn2.Rollback();
                    conn2.Close();
                    return string.Empty;
                }

                //Save the card issuing info
                if (cardIssue != null && !cardIssue.DbCommit())
                {
                    string err = cardIssue.LastInfoMessage;
                    rrMessageBox.Show(VelvoVex.Language.GetText("SAVING ERROR", "Card could not be saved", err));
                    conn2.Rollback();
                    conn2.Close();
                    return string.Empty;
                }

                // The commit is only reached after every save prepared by GetDataObjects has
                // succeeded.
                conn2.Commit();
                conn2.Close();
                return vehicle.fVehicleCode.ToString();
            }
            else
            {
                // An unsaved vehicle rolls back anything pending on conn2 and returns empty, so
                // callers treat it the same as a refused association.
                vehicleCode = string.Empty;
                conn2.Rollback();
                conn2.Close();
                return vehicleCode;
            }
        }

        /// <summary>
        /// Gen2 path. It follows the same steps as the Gen1 overload, but reads its values from the
        /// record arrays in the Gen2 structures.
        /// </summary>
        public string AssociateVu(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview vuOverview,
                                   VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData vuTechnicalData)
        {
            rrDataObjectVehicle vehicle = null;
            String vehicleCode = String.Empty;

            // Get a second connection for the vehicle and card writes
            VelvoVex.SQL.SqlConnection conn2 = new VelvoVex.SQL.SqlConnection(m_Sql, "frmVehicle_AssociateVu");

            int regNation = 0;
            string regNo = string.Empty;

            DateTime recalibrationDateFromCalRecords = TM.Server.wsData.NullDate;

            // The nation is taken from the last entry of the calibration record array, while the
            // registration number still comes from the issue manager using the overview.
            regNation = (int)vuTechnicalData.VuCalibrationRecordArray.Records.Last().VehicleRegistrationIdentification.VehicleRegistrationNation.Val;
            regNo = m_VuIssueManager.GetVURegistration(vuOverview);

            // The VIN is the first entry of the overview's VIN record array.
            var vin = vuOverview.VehicleIdentificationNumberRecordArray.Records[0].Trim();

            recalibrationDateFromCalRecords = GetNextCalibrationDate(vuTechnicalData);

            // Check to see if a Vehicle exists with the same registration number and nation

            vehicleCode = GetVehicleCode(regNation, regNo);

            if (vehicleCode != string.Empty)
            {
                VelvoVex.Data.rrDbFilterCollection filter = new rrDbFilterCollection(m_Sql);

                filter.Add(rrSchema.VehicleCode, vehicleCode, rrSchema.VehicleTable);
                filter.Add(rrSchema.CompanyCode, tmCompany.CompanyCode, rrSchema.VehicleTable);

                vehicle = new rrDataObjectVehicle(m_Sql, conn2, filter, false);
            }
            else
            {
                // only allow admin users to associte a vehicle
                // all other users are asked to contact their administrator
                if (tmSession.AccessRights.IsWorker)
                {
                    rrMessageBox.Show(VelvoVex.Language.GetText("VU Registration", "VU Registration") + " " +
                                      VelvoVex.Language.GetText("Please contact your administrator to associate this VU with a vehicle", "Please contact your administrator to associate this VU with a vehicle"));
                    conn2.Close();
                    return string.Empty;
                }

                vehicle = new rrDataObjectVehicle(m_Sql, conn2);

                vehicle.fVehicleCode.SetReadOnly(true);

                vehicle.fRegNation.SetReadOnly(true);
                vehicle.fRegNo.SetReadOnly(true);
                vehicleCode = regNo;
            }

            vehicle.fVehicleCode.Value = vehicleCode;
            vehicle.fRegNation.Value = regNation;
            if (vehicle.fRegNo.ValueIsEmpty)
            {
                vehicle.fRegNo.Value = regNo;
            }
            vehicle.fTachoMedia.Value = rrTachoMedia.UTC;
            vehicle.fHidden.Value = false;

            if (vehicle.fVin.ValueIsEmpty)
            {
                vehicle.fVin.Value = vin;
            }

            if (vehicle.fTachoRecalDate.ValueIsEmpty && recalibrationDateFromCalRecords != TM.Server.wsData.NullDate)
            {
                vehicle.fTachoRecalDate.Value = recalibrationDateFromCalRecords;
            }

            // The new or pre-filled vehicle object goes to the form. The result checks, the card
            // saves and the commit or rollback below behave the same as in the Gen1 overload.
            Form formVehicle = new frmVehicle(m_Sql, null, vehicle);

            formVehicle.StartPosition = FormStartPosition.CenterScreen;
            formVehicle.ShowDialog();


            bool success = vehicle.WrittenToDb && vehicle.State == rrDataObjectState.Update && !vehicle.HasRolledBack;
            System.Console.WriteLine("New vehicle created: " + success.ToString());

            //If the vehicle has saved correctly
            if (success)
            {
                vehicleCode = vehicle.fVehicleCode.Value.ToString();

                //Associate the card with the vehicle
                TM.Objects.Tacho.rrDataObjectTachoCard card = null;
                TM.Objects.Tacho.rrDataObjectTachoCardComp cardCompany = null;
                TM.Objects.Tacho.rrDataObjectTachoCardIssue cardIssue = null;

                // Resolves to the Gen2 GetDataObjects overload, which reads identification from
                // the first VU identification record.
                GetDataObjects(conn2, vehicleCode, vuTechnicalData, ref card, ref cardCompany, ref cardIssue);

                //Save the card
                if (card != null && !card.DbCommit())
                {
                    string err = card.LastInfoMessage;
                    rrMessageBox.Show(VelvoVex.Language.GetText("SAVING ERROR", "Card could not be saved", err));
                    conn2.Rollback();
                    conn2.Close();
                    return string.Empty;
                }

                //Save the card to company assoication
                if (!cardCompany.DbCommit())
                {
                    string err = cardCompany.LastInfoMessage;
                    rrMessageBox.Show(VelvoVex.Language.GetText("SAVING ERROR", "Card could not be saved", err));
                    conn2.Rollback();
                    conn2.Close();
                    return string.Empty;
                }

                //Save the card issuing info
                if (cardIssue != null && !cardIssue.DbCommit())
                {
                    string err = cardIssue.LastInfoMessage;
                    rrMessageBox.Show(VelvoVex.Language.GetText("SAVING ERROR", "Card could not be saved", err));
                    conn2.Rollback();
                    conn2.Close();
                    return string.Empty;
                }

                conn2.Commit();
                conn2.Close();
                return vehicle.fVehicleCode.ToString();
            }
            else
            {
                vehicleCode = string.Empty;
                conn2.Rollback();
                conn2.Close();
                return vehicleCode;
            }
        }
        #endregion

        #region Dates

        /// <summary>
        /// The recalibration date is taken from calibration records.
        /// This function will find out the latest recalibration date
        /// </summary>
        private DateTime GetNextCalibrationDate(VuTrepTechnicalData data)
        {
            // Starts from NullDate and keeps the running maximum. For example, records with next
            // dates D1, none and a later D2 end with D2, and records without any next date leave
            // NullDate.
            DateTime recalibrationDate = TM.Server.wsData.NullDate;

            try
            {
                // Gen1 records come from VuCalibrationData.VuCalibrationRecords.
                foreach (VuCalibrationRecord calibrationRec in data.VuCalibrationData.VuCalibrationRecords)
                {
                    // Keep the latest next calibration date
                    if (calibrationRec.NextCalibrationDate.Time != null && calibrationRec.NextCalibrationDate.Time > recalibrationDate)
                    {
                        recalibrationDate = calibrationRec.NextCalibrationDate.Time.Value;
                    }
                }
            }
            catch (Exception)
            {
                // An exception part way through the loop is logged, and the latest date found up
                // to that point is still returned.
                VelvoVex.ClientSettings.Log.LogEvent("Some calibration records were system or control types which cannot provide a new or next calibration date");
            }

            return recalibrationDate;
        }

        /// <summary>
        /// The recalibration date is taken from calibration records.
        /// This function will find out the latest recalibration date
        /// </summary>
        private DateTime GetNextCalibrationDate(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData data)
        {
            // Same maximum search as the Gen1 version, over the Gen2 record array, with the same
            // fallback to NullDate.
            DateTime recalibrationDate = TM.Server.wsData.NullDate;

            try
            {
                foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuCalibrationRecord calibrationRec in data.VuCalibrationRecordArray.Records)
                {
                    // Keep the latest next calibration date
                    if (calibrationRec.NextCalibrationDate.Time != null && calibrationRec.NextCalibrationDate.Time > recalibrationDate)
                    {
                        // The null check comes before the comparison, so Value is only read from a
                        // record that has a next calibration date.
                        recalibrationDate = calibrationRec.NextCalibrationDate.Time.Value;
                    }
                }
            }
            catch (Exception)
            {
                // As in Gen1, a throw leaves recalibrationDate at the latest value reached before
                // it, and the caller only uses it if it differs from NullDate.
                VelvoVex.ClientSettings.Log.LogEvent("Some calibration records were system or control types which cannot provide a new or next calibration date");
            }

            return recalibrationDate;
        }
        #endregion

        #region SP Wrapper
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the code of the first matching vehicle in the current company, or an empty
        /// string. It first matches on nation plus registration number, then falls back to the
        /// replacement registration number alone.
        /// </summary>
        private string GetVehicleCode(int nation, string regNumber)
        {
            string vehicleCode = string.Empty;
            string query;

            VelvoVex.SQL.rrDbDataReader dr = null;

            query = "SELECT";
                query += " " + rrSchema.VehicleCode;
                query += " FROM " + rrSchema.VehicleTable;

            // The nation is compared as a quoted literal of its integer value. The registration
            // number and company code pass through SqlEscape before being quoted.
            query += " WHERE " + rrSchema.RegNation + " = '" + nation.ToString() + "'";
            query += " AND " + rrSchema.RegNo + " = '" + SqlEscape(regNumber) + "'";
            query += " AND " + rrSchema.CompanyCode + " = '" + SqlEscape(tmCompany.CompanyCode) + "'";

            dr = m_Sql.Query(query);

            // Only the first returned row is read. If several vehicles match, which one is used
            // depends on the order the database returns.
            if (dr.Read())
            {
                vehicleCode = dr.GetString(0);
            }

            // The reader is closed before the fallback query reuses dr and m_Sql.
            dr.Close();

            // Attempt to find one with the replacement
            // checked replaced and replacement because they refer to
            // the same registration coming from the same nation

            if (vehicleCode != string.Empty)
            {
                return vehicleCode;
            }

            // Attempt to find the vehicle as a replacement
            // because VU registration number does not match with the current vehicle registration number
            query = "SELECT";
            // The fallback ignores the nation and matches any vehicle in the company whose
            // replacement registration equals the VU registration.
            query += " " + rrSchema.VehicleCode + ",";
            query += " " + rrSchema.RegNo;
            query += " FROM " + rrSchema.VehicleTable;

            query += " WHERE " + rrSchema.ReplacementRegNo + " = '" + SqlEscape(regNumber) + "'";
            query += " AND " + rrSchema.CompanyCode + " = '" + SqlEscape(tmCompany.CompanyCode) + "'";
            
            dr = m_Sql.Query(query);

            if (dr.Read())
            {
                // Column 0 is the vehicle code. If no row matches, vehicleCode is still empty and
                // that is what the method returns.
                vehicleCode = dr[0].ToString();
                string registrationNumber = dr[1].ToString();
            }

            dr.Close();

            return vehicleCode;
        }



/// <summary>
/// Gen1 overload. It prepares the card, card-to-company and card-issue objects on conn2 for the
/// caller to commit, and assigns a ref only when that row needs to be written.
/// </summary>
private void GetDataObjects(VelvoVex.SQL.SqlConnection conn2,
                    string vehicleCode,
                    VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepTechnicalData data,
                    ref TM.Objects.Tacho.rrDataObjectTachoCard card,
                    ref TM.Objects.Tacho.rrDataObjectTachoCardComp cardCompany,
                    ref TM.Objects.Tacho.rrDataObjectTachoCardIssue cardIssue)
        {
            sqlWhereCondition[] condition;

            // Find out the serial number of the VU
            string cardNumber = m_VuIssueManager.GetSerialNumber(data);

            // Check if the card matching the serial number of the VU already exists

            string cardType = TachoTypes.vu.ToString();

            // The card row is keyed only by the VU serial number. When a card with that number
            // already exists in any company, card is left untouched and stays null.
            if (!m_Sql.RecordExits(rrSchema.TachoCardTable, rrSchema.CardNumber, cardNumber))
            {
                card = new TM.Objects.Tacho.rrDataObjectTachoCard(m_Sql, conn2);

                card.fCardNumber.Value = cardNumber;
                card.fCardType.Value = cardType;

            }

            // Check if the card is already intended for this company
            condition = new sqlWhereCondition[2];
            condition[0] = new sqlWhereCondition(rrSchema.CardNumber, cardNumber);
            condition[1] = new sqlWhereCondition(rrSchema.CompanyCode, tmCompany.CompanyCode);

            // The card-to-company row is keyed by card number and current company. It is either
            // created new or loaded from the existing row, so cardCompany is assigned on both
            // branches.
            if (!m_Sql.RecordExits(rrSchema.CardCompanyTable, condition))
            {
                // Associate the card with the Company
                cardCompany = new TM.Objects.Tacho.rrDataObjectTachoCardComp(m_Sql, conn2);

                cardCompany.fCardNumber.Value = cardNumber;
                cardCompany.fCompanyCode.Value = tmCompany.CompanyCode;
            }
            else
            {
                // Load the existing card company record

                rrDbFilterCollection filter = new rrDbFilterCollection(m_Sql);

                filter.Add(rrSchema.CardNumber, cardNumber, rrSchema.CardCompanyTable);
                filter.Add(rrSchema.CompanyCode, tmCompany.CompanyCode, rrSchema.CardCompanyTable);

                cardCompany = new rrDataObjectTachoCardComp(m_Sql, conn2, filter, false);
            }

            // Setting the vehicle code on a loaded row moves an existing card-to-company link onto
            // this vehicle once it is committed.
            cardCompany.fVehicleCode.Value = vehicleCode;

            // Build the card issue information from the VU data
            condition = new sqlWhereCondition[3];
            // The issue row is looked up by card number, the Gen1 VU key card type and company.
            // cardIssue is only created when no such row exists.
            condition[0] = new sqlWhereCondition(rrSchema.CardNumber, cardNumber);
            condition[1] = new sqlWhereCondition(rrSchema.CardType, rrTachoCardType.TachoGen1VUKey);
            condition[2] = new sqlWhereCondition(rrSchema.CompanyCode, tmCompany.CompanyCode);

            if (!m_Sql.RecordExits(rrSchema.CardIssueTable, condition))
            {
                cardIssue = new TM.Objects.Tacho.rrDataObjectTachoCardIssue(m_Sql, conn2);

                cardIssue.fCardNumber.Value = cardNumber;
                cardIssue.fCardType.Value = rrTachoCardType.TachoGen1VUKey;
                cardIssue.fCompCode.Value = tmCompany.CompanyCode;
                // The issue details are copied from the Gen1 VuIdentification block.
                cardIssue.fVuManufacturerName.Value = data.VuIdentification.VuManufacturerName.Val;
                cardIssue.fVuManufacturerAddress.Value = data.VuIdentification.VuManufacturerAddress.Val;
                cardIssue.fVuManufacturingDate.Value = data.VuIdentification.VuManufacturingDate.Time;
                cardIssue.fVuPartNumber.Value = data.VuIdentification.VuPartNumber;
                cardIssue.fVuApprovalNumber.Value = data.VuIdentification.VuApprovalNumber;
                cardIssue.fVuSoftwareVerison.Value = data.VuIdentification.VuSoftwareIdentification.VuSoftwareVersion;
                cardIssue.fVuSoftwareInstallDate.Value = data.VuIdentification.VuSoftwareIdentification.VuSoftInstallationDate.Time;
            }
        }

        /// <summary>
        /// Gen2 overload with the same steps as the Gen1 one; only the source of the identification
        /// fields differs.
        /// </summary>
        private void GetDataObjects(VelvoVex.SQL.SqlConnection conn2,
                    string vehicleCode,
                    VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData data,
                    ref TM.Objects.Tacho.rrDataObjectTachoCard card,
                    ref TM.Objects.Tacho.rrDataObjectTachoCardComp cardCompany,
                    ref TM.Objects.Tacho.rrDataObjectTachoCardIssue cardIssue)
        {
            sqlWhereCondition[] condition;

            // Find out the serial number of the VU
            string cardNumber = m_VuIssueManager.GetSerialNumber(data);

            // Check if the card matching the serial number of the VU already exists

            string cardType = TachoTypes.vu.ToString();

            // As in Gen1, an existing card number anywhere in the card table leaves card null, and
            // the caller's null check then skips its save.
            if (!m_Sql.RecordExits(rrSchema.TachoCardTable, rrSchema.CardNumber, cardNumber))
            {
                card = new TM.Objects.Tacho.rrDataObjectTachoCard(m_Sql, conn2);

                card.fCardNumber.Value = cardNumber;
                card.fCardType.Value = cardType;

            }

            // Check if the card is already intended for this company
            condition = new sqlWhereCondition[2];
            condition[0] = new sqlWhereCondition(rrSchema.CardNumber, cardNumber);
            condition[1] = new sqlWhereCondition(rrSchema.CompanyCode, tmCompany.CompanyCode);

            if (!m_Sql.RecordExits(rrSchema.CardCompanyTable, condition))
            {
                // Associate the card with the Company
                cardCompany = new TM.Objects.Tacho.rrDataObjectTachoCardComp(m_Sql, conn2);

                cardCompany.fCardNumber.Value = cardNumber;
                cardCompany.fCompanyCode.Value = tmCompany.CompanyCode;
            }
            else
            {
                // Load the existing card company record

                rrDbFilterCollection filter = new rrDbFilterCollection(m_Sql);

                filter.Add(rrSchema.CardNumber, cardNumber, rrSchema.CardCompanyTable);
                filter.Add(rrSchema.CompanyCode, tmCompany.CompanyCode, rrSchema.CardCompanyTable);

                cardCompany = new rrDataObjectTachoCardComp(m_Sql, conn2, filter, false);
            }

            // The vehicle code is written on both new and loaded card-to-company rows, linking the
            // serial number to this vehicle.
            cardCompany.fVehicleCode.Value = vehicleCode;

            // Build the card issue information from the VU data
            condition = new sqlWhereCondition[3];
            condition[0] = new sqlWhereCondition(rrSchema.CardNumber, cardNumber);
            condition[1] = new sqlWhereCondition(rrSchema.CardType, rrTachoCardType.TachoGen1VUKey);
            condition[2] = new sqlWhereCondition(rrSchema.CompanyCode, tmCompany.CompanyCode);

            // The lookup keys and the type written to the new row match the Gen1 overload,
            // including the VU key card type.
            if (!m_Sql.RecordExits(rrSchema.CardIssueTable, condition))
            {
                cardIssue = new TM.Objects.Tacho.rrDataObjectTachoCardIssue(m_Sql, conn2);

                cardIssue.fCardNumber.Value = cardNumber;
                cardIssue.fCardType.Value = rrTachoCardType.TachoGen1VUKey;
                cardIssue.fCompCode.Value = tmCompany.CompanyCode;

                // Gen2 identification comes from the first entry of the VU identification record
                // array.
                var vuId = data.VuIdentificationRecordArray.Records[0];

                cardIssue.fVuManufacturerName.Value = vuId.VuManufacturerName.Val;
                cardIssue.fVuManufacturerAddress.Value = vuId.VuManufacturerAddress.Val;
                cardIssue.fVuManufacturingDate.Value = vuId.VuManufacturingDate.Time;
                cardIssue.fVuPartNumber.Value = vuId.VuPartNumber;
                cardIssue.fVuApprovalNumber.Value = vuId.VuApprovalNumber;
                cardIssue.fVuSoftwareVerison.Value = vuId.VuSoftwareIdentification.VuSoftwareVersion;
                cardIssue.fVuSoftwareInstallDate.Value = vuId.VuSoftwareIdentification.VuSoftInstallationDate.Time;
            }
        }
        #endregion
    }
}
