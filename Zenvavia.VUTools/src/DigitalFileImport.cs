using System;
using System.Windows.Forms;
using System.IO;

using TM.Tacho.Digital;
using TM.Objects.Tacho;
using TM.Tacho.Vehicle;
using TM.Server;
using TM.Settings;
using TM.Objects.Tacho.EmployMap;
using TM.Tacho.EmploymentMap;

using VelvoVex;
using VelvoVex.SQL;
using RT=VelvoVex;


namespace Zenvavia.VUTools
{
    /// <summary>
    /// Provides methods for importing Tachograph records from binary data files
    /// </summary>
    public class DigitalFileImport
    {
        Exception lastErr = null;
        SqlConnection sqlCon_;

        #region "Constructor"
        /// <summary>
        /// Creates an object for importing Tachograph records from binary data files
        /// </summary>
        /// <param name="sqlCon">SqlConnection to the customer's database</param>
        public DigitalFileImport(SqlConnection sqlCon)
        {
            sqlCon_ = sqlCon;
        }
        #endregion

        #region "Public properties"

        /// <summary>
        /// returns the last Exception that's occurred (if any)
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public Exception LastError
        {
            get { return lastErr; }
        }

        /// <summary>
        /// Returns a text-string describing the error from the last import operation, if it failed
        /// </summary>
        public string LastErrorMessage
        {
            get
            {
                // Empty string, not null, when the last import did not fail.
                if (lastErr == null)
                {
                    return String.Empty;
                }
                return lastErr.Message;
            }
        }
        #endregion

        #region "Public methods"
        /// <summary>
        /// imports a .DDD tachograph driver card image file to the local database
        /// </summary>
        /// <param name="fileData">byte-array containing the tachograph image data</param>
        /// <returns>DriverCardImage if successfull, otherwise Null</returns>
        public DriverCardImage ImportDriverFile(byte[] fileData, TachoDataSources dataSource, string dataSourceName)
        {
            // Passes no file name and no creation date, so the creation date stays unset.
            return ImportDriverFile(fileData, dataSource, dataSourceName, String.Empty, null);
        }


        /// <summary>
        /// imports a .DDD tachograph driver card image file to the local database
        /// </summary>
        /// <param name="fileData">byte-array containing the tachograph image data</param>
        /// <returns>DriverCardImage if successfull, otherwise Null</returns>
        public DriverCardImage ImportDriverFile(byte[] fileData, TachoDataSources dataSource, string dataSourceName, string imageFileName, DateTime? imageCreated)
        {
            DriverCardImage driverImage = null;
            
            string msg;
            string _msg = "    "; // empty indentation string

            // Cleared on every import so LastError reflects only the latest call.
            lastErr = null;

            try
            {
                LogMessage(Language.GetText("1356018191", "Starting driver file import..."));

                // An explicit creation date wins; the file name is only consulted when none is
                // given, and may still yield null.
                if (!imageCreated.HasValue && !String.IsNullOrEmpty(imageFileName))
                {
                    imageCreated = GetDateFromFileName(imageFileName);
                }
                
                driverImage = DriverCardImage.CreateFromImage(sqlCon_, fileData, imageCreated, dataSource, dataSourceName);

                if (driverImage == null)
                {
                    return null;
                }

                // find the driver's member code

                if (!driverImage.MemberKnown)
                {
                    DriverIdentification driverId = null;


                    // The card data is cast to the Gen1 card type here, whatever generation the
                    // file holds.
                    driverId = AssociateDriver.GetCardDriverDetails(sqlCon_, (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Card)driverImage.DriverCardData);


                    // With no matching driver nothing is saved and lastErr stays null, so callers
                    // see a null result with an empty error message.
                    if (driverId == null)
                    {
                        LogMessage(_msg + Language.GetText("1356018292", "Can't find a driver to associate with this file."));
                        return null;
                    }

                    driverImage.SetMember(driverId);
                }

                // detect driver card issues...
                DriverStatusCheck.PerformCheck(sqlCon_, driverImage.DriverID);


                // The text holds {0} and {1} placeholders but no format arguments are passed; the
                // name is appended after it.
                LogMessage(_msg + Language.GetText("1356018372", "Found driver: A/c # {1} - {0} - for this card.") + driverImage.DriverID.Name);


                LogMessage(_msg + Language.GetText("1356018433", "    File creation date is in GMT: {0}", driverImage.TimeStamp.ToString()));


                LogMessage(_msg + Language.GetText("1356018499", "Checking driver card employ map..."));

                CardEmployMap cardEmployMap = VerifyDriverEmploymentMap(driverImage);

                LogMessage(_msg + Language.GetText("1356018623", "Inserting driver file data to database..."));


                // The card image must be saved before the employ map, because the map is saved
                // against the record id the image save produces.
                driverImage.SaveToLocalDb();

                // Null when the member has no employment type, in which case no map is kept.
                if (cardEmployMap != null)
                {
                    cardEmployMap.SaveToLocalDb(driverImage.LkRecordId);
                }


                // A missing or minimum read date leaves the driver's last-download date unchanged.
                if (driverImage.ReadFromSource != null && driverImage.ReadFromSource > DateTime.MinValue)
                {

                    msg = "UPDATE tblDriver \r\n\t";
                    msg = msg + "SET dtLastDriverCardDownload = " + SqlFunc.SqlValue(driverImage.ReadFromSource);
                    msg = msg + " \r\n\tWHERE lkMemberCode = " + SqlFunc.SqlValue(driverImage.LkMemberCode);
                    // Only moves the last-download date forward, so importing an older card file
                    // after a newer one never rolls the stored date back.
                    msg = msg + " \r\n\tAND (dtLastDriverCardDownload IS NULL OR dtLastDriverCardDownload < " + SqlFunc.SqlValue(driverImage.ReadFromSource);
                    msg += ")";
                    sqlCon_.ExecuteNoReturn(msg);
                }
            }

            catch (Exception ex)
            {
                msg = VelvoVex.Language.GetText("1356017821", "There was a database error whilst inserting driver information to database...");
                msg += Environment.NewLine;     // line-break
                msg += VelvoVex.Language.GetText("1356017797", "Unable to import image:");
                msg += Environment.NewLine;     // line-break
                msg += Environment.NewLine;     // line-break
                msg += ex.Message;
                LogMessage(msg);

                lastErr = ex;
                tmMessage.LogError(ex, "Unable to import driver file"); 
                return null;
            }

            return driverImage;
        }


        /// <summary>
        /// Extracts the date-time of a file from the file-name, according to the download file-naming convention
        /// </summary>
        /// <param name="imageFileName">Full path and filename to the image file</param>
        /// <returns>Returns a nullable DateTime value.  If the file-name convention can not be decoded, the value is null.</returns>
        public DateTime? GetDateFromFileName(string imageFileName)
        {
            DateTime? fileCreated = null;

            try
            {
                string fileName = Path.GetFileName(imageFileName);

                // Parses names of the form "C_yyyyMMdd_HHmm..." after the "C_" prefix. Example:
                // "C_20150312_1430_x.ddd" takes the 13 chars "20150312_1430", becomes "20150312
                // 1430", then "2015-03-12 14:30" after the three inserts. Names of 15 chars or
                // fewer, or without the prefix, give null.
                if (fileName.StartsWith("C_") && fileName.Length > 15)
                {
                    string dt = fileName.Substring(2, 13);
                    dt = dt.Replace('_', ' ');
                    // Insert positions are cumulative: the dash at 4 shifts the rest right by one,
                    // so the second dash at 7 lands after the month and the colon at 13 lands
                    // between hour and minute.
                    dt = dt.Insert(4, "-");
                    dt = dt.Insert(7, "-");
                    dt = dt.Insert(13, ":");

                    // Convert.ToDateTime uses the current culture; any parse failure is swallowed
                    // by the catch below and the method returns null rather than throwing.
                    fileCreated = Convert.ToDateTime(dt);
                }

                return fileCreated;
            }
            catch
            {
            }

            return fileCreated;
        }

        /// <summary>
        /// Verify the driver card employment map and if days are not mapped, prompt the user to modify the employ map.
        /// </summary>
        /// <param name="cardImage"></param>
        private CardEmployMap VerifyDriverEmploymentMap(DriverCardImage cardImage)
        {
            

            // Checking employ map in digital file.
            // If there are unmapped days in the card employ map,
            // alert the user and offer to open the card employment map form.

            CardEmployMap cardEmployMap = null;


            // Members with no employment type skip the map entirely and get no prompt.
            if (tmFunctions.GetMemberEmploymentType(cardImage.LkMemberCode, sqlCon_) == EmploymentTypes.TM_EMPLOYMENTTYPE_NONE)
            {
                return null; // do nothing
            }



            cardEmployMap = CardEmployMap.CreateFromCardImage(sqlCon_, cardImage);

            // The dialog is modal and topmost, so the import blocks until the user closes it; it
            // only appears when the company setting asks for prompts and the map has days.
            if (tmCompany.PromptEmploymentMap && cardEmployMap.GotDays)
            {
                Form employMapForm = new frmCardEmployMap(sqlCon_, cardEmployMap);
                employMapForm.StartPosition = FormStartPosition.CenterScreen;
                employMapForm.ShowInTaskbar = false;
                employMapForm.TopLevel = true;
                employMapForm.TopMost = true;
                employMapForm.ShowDialog();
            }
            return cardEmployMap;
        }

        /// <summary>
        /// imports a .DDD vehicle unit data file to the local database, with manually specified filename and date
        /// </summary>
        /// <param name="fileData">byte-array containing the tachograph image data</param>
        /// <param name="imageFileName">The full-path name of the vehicle unit file being imported</param>
        /// <param name="imageCreated">The date and time the file was created.</param>
        /// <returns>VehicleUnitImage if successfull, otherwise Null</returns>
        public VehicleUnitImage ImportVehicleFile(byte[] fileData, TachoDataSources dataSource, string dataSourceName, string imageFileName, DateTime? imageCreated)
        {
            VehicleUnitImage vuImage;

            string sql;
            string _msg = "    "; // empty indentation string

            vuImage = null;
            lastErr = null;

            try
            {
                if (!imageCreated.HasValue && !String.IsNullOrEmpty(imageFileName))
                {
                    imageCreated = GetDateFromFileName(imageFileName);
                }

                vuImage = VehicleUnitImage.CreateFromImage(sqlCon_, fileData, dataSource, dataSourceName, imageCreated);
                


                // find the vehicle's member/vehicle code
                if (vuImage.G1TrepOverview == null && vuImage.G2TrepOverview == null)
                {
                    LogMessage(_msg + Language.GetText("1356017961", "No Overview Transfer Record found."));
                    LogMessage("");
                    LogMessage(_msg + Language.GetText("1356018109", "Aborting..."));
                    LogMessage("");
                    return null;
                }
                else if (vuImage.G1TrepTechnical == null && vuImage.G2TrepTechnical == null)
                {
                    LogMessage(_msg + Language.GetText("1356019253", "No Technical Transfer Record found"));
                    LogMessage("");
                    LogMessage(_msg + Language.GetText("1356018109", "Aborting..."));
                    LogMessage("");
                    return null;
                }

                // Re-association also runs when the vehicle is known but its registration does not
                // match the VU, not just for unknown vehicles.
                if (!vuImage.VehicleKnown || vuImage.VehicleID == null || !vuImage.VehicleID.VURegMatch)
                {
                    AssociateVehicle associater = new AssociateVehicle(sqlCon_);

                    string _vupart;
                    if (vuImage.IsGen1)
                    {
                        _vupart = associater.AssociateVu(vuImage.G1TrepOverview, vuImage.G1TrepTechnical);
                    }
                    else
                    {
                        _vupart = associater.AssociateVu(vuImage.G2TrepOverview, vuImage.G2TrepTechnical);
                    }
                    
                    // Was vehicle matched on reg-number but had the wrong VUPART? 
                    // ...if we can't match it, i.e. because override option not selected, we need to present an error message.

                    if (_vupart == String.Empty)
                    {
                        LogMessage(String.Empty);
                        LogMessage(_msg + Language.GetText("1356019338", "If you wish to proceed, check the option to overwrite VU part-number on the download page"));
                        LogMessage("");
                        return null; // if we reach this point, the user aborted the upload process.
                    }
                }

                // VehicleID is dereferenced here, so every path reaching this line must have a
                // vehicle set, either already known or set by the association above.
                VehicleStatusCheck.PerformCheck(sqlCon_, vuImage.VehicleID.VehCode);

                LogMessage(_msg + Language.GetText("1356019465", "    File creation date is in GMT: {0}", vuImage.TimeStamp.ToString()));
                LogMessage(_msg + Language.GetText("1356019576", "Inserting vehicle file data to database..."));


                vuImage.SaveToLocalDb();


                //******************************************************************
                // Update Vehicle Table To Last Vehicle Download Time For Vehicle On File
                //******************************************************************
                
                
                if (vuImage.TimeStamp != null && vuImage.TimeStamp > DateTime.MinValue)
                {
                    sql = "UPDATE tblVehicle \r\n\t";
                    sql = sql + "SET dtLastVehicleUnitDownload = " + SqlFunc.SqlValue(vuImage.TimeStamp);
                    sql = sql + " \r\n\tWHERE lkVehCode = " + SqlFunc.SqlValue(vuImage.VehicleID.VehCode);
                    sql = sql + " \r\n\tAND lkCompanyCode = " + SqlFunc.SqlValue(tmCompany.CompanyCode);
                    // Only moves the last-download date forward and is limited to the current
                    // company, so an older vehicle file imported later never overwrites a newer
                    // date.
                    sql = sql + " \r\n\tAND (dtLastVehicleUnitDownload IS NULL OR dtLastVehicleUnitDownload < " + SqlFunc.SqlValue(vuImage.TimeStamp);
                    sql += ")";
                    sqlCon_.ExecuteNoReturn(sql);
                }
            }
            catch (Exception ex)
            {
                // This exception is recognised by its exact message text, so changing that text
                // where it is thrown would route it to the generic error output instead.
                if (ex.Message == "VU Part number mismatch")
                {
                    LogMessage(string.Empty);
                    LogMessage(Language.GetText("1356018822", "Vehicle part-number mismatch. We think this is the vehicle reg.-mark and part-number..." +
                        Environment.NewLine + "It must be loaded manually with the manage vehicle unit facility."));
                }
                else
                {
                    LogMessage(ex);
                }
                
                lastErr = ex;
                tmMessage.LogError(ex, "Unable to import vehicle data");
                return null;
            }

            return vuImage;
        }
        #endregion
        #region "Private methods"

        /// <summary>
        /// Internal method.  Logs a text string to the console.
        /// </summary>
        /// <param name="msg"></param>
        void LogMessage(string msg)
        {
            System.Console.WriteLine(msg);
        }

        /// <summary>
        /// Logs an exception as a standardised mesage to the console.
        /// </summary>
        /// <param name="ex"></param>
        private void LogMessage(Exception ex)
        {
            LogMessage("----------------------------------------");
            LogMessage(Language.GetText("1356019018", "The application encountered an error and needs to close.  \r\n\tIf the error persists, please contact support."));
            LogMessage("----------------------------------------");
            LogMessage(string.Empty);
            LogMessage(ex.Message);
        }
        #endregion
    }

}
