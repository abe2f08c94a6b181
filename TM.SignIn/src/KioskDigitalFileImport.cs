/*
 * Imports tachograph driver card and vehicle unit files into the local database, writing progress
 * text to the console. Each import method parses the bytes through the image type's
 * CreateFromImage. If the card holder or vehicle is not matched, it saves only an anonymous record
 * and returns. Otherwise it saves the image and its related rows, then moves the latest read or
 * download date forward with a direct SQL update. Both methods clear a shared error field on
 * entry, and on failure store the exception there, log it and rethrow it; when no time is passed,
 * one is parsed from the file name.
 */
using System;
using System.Linq;
using VelvoVex.SQL;
using TM.Objects.Tacho;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using System.IO;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.TrepGen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using TM.Server;
using TM.Objects.Tacho.EmployMap;
using System.Windows.Forms;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.TrepGen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.TrepGen2.VolRemainingVolTime;
using TM.SignIn.Settings;
using TM.Objects.Res;
using TM.Objects.Mara;



namespace TM.SignIn
{
    public class KioskDigitalFileImport 
    {
        /// <summary>
        /// Exception from the most recent import, cleared at the start of each import so LastError
        /// reflects only the last call.
        /// </summary>
        private Exception exError;
        private SqlConnection sqlCon;

        /// <summary>
        /// The one connection is used for parsing, every local save and the date updates.
        /// </summary>
        public KioskDigitalFileImport(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
        }

        public Exception LastError
        {
            get { return exError; }
        }

        /// <summary>
        /// Empty string when the last import raised nothing.
        /// </summary>
        public string LastErrorMessage
        {
            get
            {
                if (exError == null) return string.Empty;
                return exError.Message;
            }
        }

        /// <summary>
        /// Passes no file name and a null creation time, so the image gets no creation time from
        /// either source.
        /// </summary>
        public DriverCardImage ImportDriverFile(byte[] fileData, TachoDataSources dataSource, string dataSourceName)
        {
            return ImportDriverFile(fileData, dataSource, dataSourceName, string.Empty, null);
        }
        /// <summary>
        /// Returns null when parsing yields no image; any exception is shown, stored in LastError,
        /// logged and rethrown.
        /// </summary>
        public DriverCardImage ImportDriverFile(byte[] fileData, TachoDataSources dataSource, string dataSourceName, string imageFileName, DateTime? imageCreated)
        {
            DriverCardImage cardImage = null;

            this.exError = null;

            try
            {
                ShowMessage(VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_32));

                // An explicit creation time wins over the file name. A name that does not parse
                // yields DateTime.MinValue, so imageCreated then holds MinValue rather than null.
                if (!imageCreated.HasValue && !string.IsNullOrEmpty(imageFileName))
                    imageCreated = GetDateFromFileName(imageFileName);

                cardImage = DriverCardImage.CreateFromImage(this.sqlCon, fileData, imageCreated, dataSource, dataSourceName);

                if (cardImage == null) return null;

                // Unmatched holder: the file is kept as an anonymous record built from the cleaned
                // names and card number, and neither the card image nor the employment map is
                // saved.
                if (cardImage.MemberKnown == false)
                {
                    VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIdentification cardIdent = cardImage.DriverCardData.Identification.CardIdentification;
                    VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardHolderIdentification driverIdent = cardImage.DriverCardData.Identification.DriverCardHolderIdentification;

                    string firstNames = TM.Settings.tmFunctions.CleanName(driverIdent.CardHolderName.HolderFirstNames.Val);
                    string surname = TM.Settings.tmFunctions.CleanName(driverIdent.CardHolderName.HolderSurname.Val);
                    string driverNumber = cardIdent.CardNumber.Val;

                    DateTime startDate = new DateTime(2000, 01, 01);
                    DateTime endDate = new DateTime(2000, 01, 01);
                    
                    TachoImageAnon anon = TachoImageAnon.CreateDriverCard(this.sqlCon, cardImage.FileData, cardImage.DataSource, cardImage.DataSourceName, TM.Settings.tmSession.UserLkSiteNo, driverNumber, firstNames, surname, startDate, endDate);
                    anon.SaveToLocalDb();

                    return cardImage;

                }

                ShowMessage("... " + VelvoVex.Language.GetText(SignInSC.Ss_34, SignInSC.Ss_35) + cardImage.DriverID.Name);
                ShowMessage("... " + VelvoVex.Language.GetText(SignInSC.Ss_36, SignInSC.Ss_37, cardImage.TimeStamp.ToString()));
                ShowMessage("... " + VelvoVex.Language.GetText(SignInSC.Ss_38, SignInSC.Ss_39));
                // The map is built before the image is saved, but saved after it, so it is written
                // with the image's LkRecordId as it stands once SaveToLocalDb has run.
                CardEmployMap cardEmployMap = this.CreateCardEmployMap(cardImage);
                ShowMessage("... " + VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_40));

                cardImage.SaveToLocalDb();

                if (cardEmployMap != null) cardEmployMap.SaveToLocalDb(cardImage.LkRecordId);

                // The WHERE clause only moves latest_card_read forward; if the stored value is
                // equal or later, no row changes.
                if (cardImage.ReadFromSource > DateTime.MinValue)
                {
                    string sql = "UPDATE member SET latest_card_read= ";
                    sql += "'" + SqlFunc.SqlValue(cardImage.ReadFromSource) + "'";

                    sql += " WHERE  lk_member_code=" + SqlFunc.SqlValue(cardImage.LkMemberCode) + " AND latest_card_read < ";
                    sql += "'" + SqlFunc.SqlValue(cardImage.ReadFromSource) + "'";

                    sql += "  ";

                    this.sqlCon.ExecuteNoReturn(sql);
                }

                return cardImage;

            }
            catch (Exception ex)
            {
                // The message names the failure and adds the exception text after a blank line,
                // before the exception is stored and rethrown.
                string msg = VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_41);
                msg += Environment.NewLine;
                msg += VelvoVex.Language.GetText(SignInSC.Ss_3, SignInSC.Ss_42);
                msg += Environment.NewLine;
                msg += Environment.NewLine;
                msg += ex.Message;

                ShowMessage(msg);
                this.exError = ex;
                TM.Server.tmMessage.LogError(ex, "HandleFileImport");
                throw;
            }
        }

        /// <summary>
        /// Parses names shaped "SF" plus yyyyMMdd_HHmm. The 13 characters after "SF" become
        /// "yyyyMMdd HHmm", then "yyyy-MM-dd HHmm" after the two dash inserts, then "yyyy-MM-dd
        /// HH:mm" after the colon at index 13. Any other name, or a conversion failure, returns
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetDateFromFileName(string imageFileName)
        {
            DateTime dtpFileNameDate = DateTime.MinValue;

            try
            {
                string fileName = Path.GetFileName(imageFileName);

                // At least 16 characters are required, although the substring only reads up to
                // index 14.
                if (fileName.StartsWith("SF") && fileName.Length > 15)
                {
                    // Convert.ToDateTime uses the current culture to read the rebuilt text.
                    dtpFileNameDate = Convert.ToDateTime(fileName.Substring(2, 13).Replace('_', ' ').Insert(4, "-").Insert(7, "-").Insert(13, ":"));
                }

                return dtpFileNameDate;
            }
            catch
            {
                
            }

            return dtpFileNameDate;
        }

        /// <summary>
        /// Returns null for members whose employment type is Both, so no map is saved for them.
        /// </summary>
        private CardEmployMap CreateCardEmployMap(DriverCardImage cardImage)
        {
            CardEmployMap cardEmployMap = null;

            //Get Employment Type
            if (TM.Settings.tmFunctions.GetMemberEmploymentType(cardImage.LkMemberCode, sqlCon) == TM.Settings.EmploymentTypes.Both) return null;

            cardEmployMap = CardEmployMap.CreateFromCardImage(this.sqlCon, cardImage);

            // Every day in the map is marked employed only if it is today; all other days are set
            // to not employed.
            foreach (EmployMapDay day in cardEmployMap.Values)
            {
                if (day.Day.Date == DateTime.Today.Date) day.Employed = true;
                else day.Employed = false;
            }

            return cardEmployMap;
        }
        
        /// <summary>
        /// Returns null when the file has no overview or no technical data for either generation.
        /// An unmatched vehicle returns the image after saving only an anonymous record.
        /// </summary>
        public VehicleUnitImage ImportVehicleFile(byte[] fileData, TachoDataSources dataSource, string dataSourceName, string filename, DateTime? readTime = null)
        {
            VehicleUnitImage vuImage;
            string sql;
            string msg = "... ";
            vuImage = null;

            this.exError = null;

            try
            {
                if (!readTime.HasValue && !string.IsNullOrEmpty(filename))
                    readTime = GetDateFromFileName(filename);

                vuImage = VehicleUnitImage.CreateFromImage(this.sqlCon, fileData, dataSource, dataSourceName, readTime);

                // At least one generation's overview is required, since the unmatched-vehicle path
                // reads VIN and registration from it.
                if (vuImage.G1TrepOverview == null && vuImage.G2TrepOverview == null)
                {
                    ShowMessage(msg + VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_44));
                    ShowMessage(string.Empty);
                    ShowMessage(msg + VelvoVex.Language.GetText(SignInSC.Ss_22, SignInSC.Ss_23));
                    ShowMessage(string.Empty);
                    return null;
                }

                if (vuImage.G1TrepTechnical == null && vuImage.G2TrepTechnical == null)
                {
                    ShowMessage(msg + VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_24));
                    ShowMessage(string.Empty);
                    ShowMessage(msg + VelvoVex.Language.GetText(SignInSC.Ss_22, SignInSC.Ss_23));
                    ShowMessage(string.Empty);
                    return null;
                }

                // A missing VehicleID or a registration that does not match the unit is handled
                // the same way as an unknown vehicle.
                if (vuImage.VehicleKnown == false || vuImage.VehicleID == null || vuImage.VehicleID.VURegMatch == false)
                {
                     
                    string vin;
                    short cntryCde;
                    string vrn;

                    VehicleUnitIssueManager vm = new VehicleUnitIssueManager(this.sqlCon);

                    // Gen1 takes VIN, registration and nation from the overview. Gen2 takes the
                    // first VIN record, and the nation from the last calibration record. An empty
                    // array there throws, and the catch handles it like any other failure.
                    if (vuImage.IsGen1)
                    {
                        vin = vuImage.G1TrepOverview.VehicleIdentificationNumber.Trim();
                        vrn = vm.GetVURegistration(vuImage.G1TrepOverview);
                        cntryCde = (short)vuImage.G1TrepOverview.VehicleRegistrationIdentification.VehicleRegistrationNation.Val;
                    }
                    else
                    {
                        vin = vuImage.G2TrepOverview.VehicleIdentificationNumberRecordArray.Records[0].Trim();
                        vrn = vm.GetVURegistration(vuImage.G2TrepOverview);
                        cntryCde = (short)vuImage.G2TrepTechnical.VuCalibrationRecordArray.Records.Last().VehicleRegistrationIdentification.VehicleRegistrationNation.Val;
                    }

                    DateTime startDate = new DateTime(2000, 01, 01);
                    DateTime endDate = new DateTime(2000, 01, 01);

                    TachoImageAnon anon = TachoImageAnon.CreateVehicleUnit(this.sqlCon, vuImage.FileData, vuImage.DataSource, vuImage.DataSourceName, TM.Settings.tmSession.UserLkSiteNo, cntryCde, vrn, vin, startDate, endDate);
                    anon.SaveToLocalDb();

                    return vuImage;
                }

                ShowMessage(msg + VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_45, vuImage.TimeStamp.ToString()));
                ShowMessage(msg + VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_46));

                vuImage.SaveToLocalDb();

                // Only vehicle rows whose visit_date is earlier than the download time are
                // updated.
                if (vuImage.TimeStamp != null && vuImage.TimeStamp > DateTime.MinValue)
                {
                    sql = "UPDATE vehicle SET latest_download= ";
                    sql += "'" + SqlFunc.SqlValue(vuImage.TimeStamp) + "'";

                    sql += " WHERE veh_code=" + SqlFunc.SqlValue(vuImage.VehicleID.VehCode);
                    sql += " AND visit_date < " + SqlFunc.SqlValue(vuImage.TimeStamp);
                    sql += "  ";

                    this.sqlCon.ExecuteNoReturn(sql);
                }

                return vuImage;
            }

            catch (Exception ex)
            {
                // This exact message text gets its own user message; every other exception gets
                // the generic banner from ShowMessage(Exception).
                if (ex.Message == "No fields found for this time")
                {
                    ShowMessage(string.Empty);
                    ShowMessage(VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_27));
                }
                else
                    ShowMessage(ex);

                this.exError = ex;
                TM.Server.tmMessage.LogError(ex, "HandleFileImport");

                throw;
            }
        }

        /// <summary>
        /// Output goes only to the console.
        /// </summary>
        private void ShowMessage(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>
        /// Prints the error heading between two Ss_29 lines, then a blank line and the exception
        /// text.
        /// </summary>
        private void ShowMessage(Exception ex)
        {
            ShowMessage(SignInSC.Ss_29);
            ShowMessage(VelvoVex.Language.GetText(SignInSC.Ssr_2, SignInSC.Ss_47));
            ShowMessage(SignInSC.Ss_29);
            ShowMessage(string.Empty);
            ShowMessage(ex.Message);
        }

    }
}
