/*
 * Lets the user pick one or more vehicle unit download files, parses each one in memory and stores
 * each full vehicle unit export as an image in the local database. The public read method runs the
 * file loop and detects the image type and generation. It then hands each vehicle unit file to a
 * Gen1 or Gen2 processing method. That method finds the overview and technical data records,
 * settles the vehicle code, saves the image and moves the unit's latest download time forward. The
 * read, error and skip counters are instance state: they are reset at the start of each run and
 * raised by the processing methods. All progress text goes through the ReadMessage event and the
 * console.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using TM.Objects.Tacho;
using TM.Server;
using Gen1 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using Gen2 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using TM.Settings;

namespace TM.Tacho.Vehicle
{
    /// <summary>
    /// Holds one import session's counters and the helper objects that share the linkage's SQL
    /// connection; an instance can be run again because the counters are reset on every run.
    /// </summary>
    public class ReadVehicleUnit
    {
        /// <summary>
        /// Supplies the SQL connection and the wait/default cursor calls used around the import.
        /// </summary>
        Linkage Link = null;
        VehicleUnitIssueManager VUm = null;
        /// <summary>
        /// Counts stored files; it is raised only on the last line of ProcessGen1 or ProcessGen2,
        /// after the image has been saved.
        /// </summary>
        int ReadCount = 0;
        /// <summary>
        /// Counts only partial exports (units with exactly one record); other failures are not
        /// counted here.
        /// </summary>
        int ErrorCount = 0;
        /// <summary>
        /// Derived after the loop rather than counted, so every selected file that is neither read
        /// nor counted as an error lands here: non-VU files, files with a missing record, failed
        /// associations and files that threw.
        /// </summary>
        int SkipCount = 0;
        AssociateVehicle AV = null;

        /// <summary>
        /// Both helpers are built on the linkage's SQL connection, so the linkage must already have
        /// a connection when this object is created.
        /// </summary>
        public ReadVehicleUnit(Linkage link)
        {
            this.Link = link;
            this.VUm = new VehicleUnitIssueManager(Link.SqlCon);
            this.AV = new AssociateVehicle(Link.SqlCon);
        }

        #region Generic

        #region Read vu file

        /// <summary>
        /// Returns true when at least one file was stored, and false on cancel, when nothing was
        /// stored, or when an exception escaped the per-file handler. Exceptions for a single file
        /// are caught inside the loop, so one bad file does not stop the rest of the batch.
        /// </summary>
        public bool TestReadVuFile()
        {
            ImageFlags ibFlags = default(ImageFlags);

            try
            {
                this.Link.SetCursorWait();

                string Filter;
                // The filter lists vehicle unit files matching 1C*.ddd first and all files second,
                // each with a localized description.
                Filter = Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuFilterDesc");
                Filter += " (1C*.ddd)|1C*.ddd";
                Filter += "|";
                Filter += Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.AllFiles", "AllFiles");
                Filter += " (*.*)|*.*";

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = Filter;
                ofd.FilterIndex = 0;
                // Several files can be chosen at once; the counters below apply to the whole
                // batch.
                ofd.Multiselect = true;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadCancelled"));
                    return false;
                }

                // The total is kept so that skipped files can be derived once the loop ends.
                int FileCount = ofd.FileNames.Length;
                ReadCount = 0;
                ErrorCount = 0;
                SkipCount = 0;
                OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoStart", FileCount.ToString()));

                foreach (string FileName in ofd.FileNames)
                {
                    try
                    {
                        // The blank lines frame each file name in the progress output.
                        OnReadInfo(String.Empty);
                        OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoFileName", FileName));
                        OnReadInfo(String.Empty);
                        // The whole file is read into memory so the same bytes can be parsed and
                        // later stored unchanged in the image record.
                        FileStream fsIff = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                        byte[] VUBytes = new byte[fsIff.Length];
                        fsIff.Read(VUBytes, 0, (int)fsIff.Length);
                        fsIff.Close();

                        MemoryStream MS = new MemoryStream(VUBytes);
                        PackedAlignedReaderStream y_VUDataStream = null;

                        try
                        {
                            y_VUDataStream = new PackedAlignedReaderStream(MS);

                            // CreatePOCO fills ibFlags with the detected image type and
                            // generation. The position is then reset to 0 so the
                            // generation-specific reader parses from the start again.
                            ImageFactory.CreatePOCO(y_VUDataStream, ref ibFlags);
                            y_VUDataStream.Position = 0;
                            // Any image other than a vehicle unit is reported and the loop moves
                            // on; the finally block still disposes the memory stream, and the file
                            // ends up in the skipped count.
                            if (ibFlags.ImageType != EImageType.VEHICLE_UNIT)
                            {
                                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoNotVu"));
                                continue;
                            }

                            // Any generation other than Gen1 takes the Gen2 path.
                            if (ibFlags.Generation == EGen.Gen1)
                                ProcessGen1(ibFlags, y_VUDataStream, FileName, VUBytes);
                            else
                                ProcessGen2(ibFlags, y_VUDataStream, FileName, VUBytes);

                        }
                        finally
                        {
                            MS.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception with exactly this message gets a localized export-error
                        // line and is not logged. Every other exception is written in full to the
                        // output and logged. In both cases the file counts as skipped.
                        if (ex.Message == "Expected VU tag")
                        {
                            OnReadInfo(String.Empty);
                            OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoVuExportError"));
                        }
                        else
                        {
                            OnReadInfo(ex.ToString());
                            tmMessage.LogError(ex, "From VU Import function 1");
                        }
                    }
                }
                // Example: 5 files selected, 3 read, 1 partial export gives SkipCount = 5 − (3 +
                // 1) = 1.
                SkipCount = FileCount - (ReadCount + ErrorCount);
                OnReadInfo(String.Empty);
                OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoDone", ReadCount.ToString()));
                if (ErrorCount > 0)
                OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoErrors", ErrorCount.ToString()));
                if (SkipCount > 0)
                OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoSkipped", SkipCount.ToString()));
                OnReadInfo(String.Empty);
                // This closing line is written on every completed run, whatever the counts are.
                OnReadInfo(Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingGenerateError"));

                return (ReadCount >= 1);
            }
            catch (Exception ex)
            {
                tmMessage.LogError(ex, "From VU Import function 2");
                OnReadInfo(ex.ToString());
                return false;
            }
            finally
            {
                // Restores the cursor on every exit path, including cancel and an escaped
                // exception.
                this.Link.SetCursorDefault();
            }
        }

        #endregion Read vu file

        #region ProcessGenn

        /// <summary>
        /// Returns the first record whose exact runtime type is the Gen1 overview type, or null if
        /// there is none. Because GetType is compared for equality, a subclass of that type would
        /// not match.
        /// </summary>
        private Gen1.VuTrepOverview GetVuTrep1(Gen1.VU VuData)
        {
            Gen1.VuTrepOverview vuTrepOverview = null;
            foreach (Gen1.VuTrep vuTrep in VuData.VuTreps)
            {
                if (vuTrep.GetType() == typeof(Gen1.VuTrepOverview))
                {
                    vuTrepOverview = (Gen1.VuTrepOverview)vuTrep;
                    break;
                }
            }
            return vuTrepOverview;
        }

        /// <summary>
        /// Gen2 counterpart of the overview lookup, with the same first-match and null rules.
        /// </summary>
        private Gen2.VuTrepOverview GetVuTrep1(Gen2.VU VuData)
        {
            Gen2.VuTrepOverview vuTrepOverview = null;
            foreach (Gen2.VuTrep vuTrep in VuData.VuTreps)
            {
                if (vuTrep.GetType() == typeof(Gen2.VuTrepOverview))
                {
                    vuTrepOverview = (Gen2.VuTrepOverview)vuTrep;
                    break;
                }
            }
            return vuTrepOverview;
        }

        /// <summary>
        /// Returns the first Gen1 technical data record matched by exact type, or null.
        /// </summary>
        private Gen1.VuTrepTechnicalData GetVuTrep2(Gen1.VU VuData)
        {
            Gen1.VuTrepTechnicalData vuTrepOverview = null;
            foreach (Gen1.VuTrep vuTrep in VuData.VuTreps)
            {
                if (vuTrep.GetType() == typeof(Gen1.VuTrepTechnicalData))
                {
                    vuTrepOverview = (Gen1.VuTrepTechnicalData)vuTrep;
                    break;
                }
            }
            return vuTrepOverview;
        }

        /// <summary>
        /// Gen2 technical data lookup; the local variable reuses the overview name but holds the
        /// technical data record.
        /// </summary>
        private Gen2.VuTrepTechnicalData GetVuTrep2(Gen2.VU VuData)
        {
            Gen2.VuTrepTechnicalData vuTrepOverview = null;
            foreach (Gen2.VuTrep vuTrep in VuData.VuTreps)
            {
                if (vuTrep.GetType() == typeof(Gen2.VuTrepTechnicalData))
                {
                    vuTrepOverview = (Gen2.VuTrepTechnicalData)vuTrep;
                    break;
                }
            }
            return vuTrepOverview;
        }

        /// <summary>
        /// Parses one Gen1 image and stores it only when it holds both an overview record and a
        /// technical data record; every early return leaves ReadCount unchanged. The vehicle code
        /// is settled first because the status check, the site lookup, the image save and the VU
        /// update all use it.
        /// </summary>
        private void ProcessGen1(ImageFlags ibFlags, PackedAlignedReaderStream y_VUDataStream, string FileName, byte[] vuBytes)
        {

            Gen1.VU vu = Gen1.VU.Read(ibFlags, y_VUDataStream, true);

            string Name = Path.GetFileName(FileName);

            // A unit with exactly one record is treated as a partial export: it is reported and
            // counted in ErrorCount, and nothing is stored.
            if (vu != null && vu.VuTreps.Count == 1)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoPartialExport"));
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoPartialExportReason", tmSettings.ServiceProductName));
                ErrorCount++;
                return;
            }

            // Parser notes are shown to the user but do not stop processing.
            if (vu != null && vu.VuNotes != String.Empty)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingErrorNotes"));
                OnReadInfo("  " + vu.VuNotes);
                OnReadInfo(String.Empty);
            }

            Gen1.VuTrepOverview vuTrepOverview = GetVuTrep1(vu);
            Gen1.VuTrepTechnicalData vuTrepTech = GetVuTrep2(vu);

            // A missing overview or technical data record skips the file without touching the
            // database or the counters.
            if (vuTrepOverview == null)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "Missing_Overview"));
                OnReadInfo(String.Empty);
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "FileSkipped"));
                OnReadInfo(String.Empty);
                return;
            }

            if (vuTrepTech == null)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "Missing_TechData"));
                OnReadInfo(String.Empty);
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "FileSkipped"));
                OnReadInfo(String.Empty);
                return;
            }

            // The serial number comes from the technical data and the registration from the
            // overview; the stored vehicle code is looked up by serial number.
            string serno = VUm.GetSerialNumber(vuTrepTech);
            string VuVehCode;
            string oldVehicleCode = VUm.GetVURegistration(vuTrepOverview);

            VuVehCode = VUm.GetVehCode(serno);

            // Association runs again when no vehicle code is stored for this serial number, or
            // when the stored code differs from the registration in the overview. An empty result
            // from AssociateVu skips the file.
            if (VuVehCode == String.Empty || oldVehicleCode != VuVehCode)
            {
                VuVehCode = AV.AssociateVu(vuTrepOverview, vuTrepTech);
                if (VuVehCode == String.Empty)
                {
                    OnReadInfo(String.Empty);
                    OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "ProblemOccuredSkippingFile"));
                    OnReadInfo(String.Empty);
                    return;
                }
            }
            // The status check runs only once a non-empty vehicle code is known.
            VehicleStatusCheck.PerformCheck(Link.SqlCon, VuVehCode);

            int DigitalLkRRID = VUm.GetDigitalLkRrid(vuTrepTech);

            DateTime DLTime;
            // If reading or casting the unit's current time throws, DateTime.MinValue is used
            // instead. The image is still saved with that value, but the VU update below is
            // skipped.
            try
            {
                DLTime = (DateTime)vuTrepOverview.CurrentDateTime.Time;
            }
            catch (Exception)
            {
                DLTime = DateTime.MinValue;
            }

            OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "DTVU", DLTime.ToString()));
            OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "CretatingVUImg"));

            int LinkedSiteNo = tmFunctions.GetVehicleLkSiteNo(VuVehCode, Link.SqlCon);
            // The raw file bytes are stored as they are, with the serial number, app version,
            // import source, download time and linked site number. The two fixed dates and the
            // empty string are the same for every import.
            VehicleUnitImage vuImg = new VehicleUnitImage(Link.SqlCon, DigitalLkRRID, serno, vuBytes, TachoTypes.VehicleUnit, ClientSettings.AppVersion.ToString(), TachoDataSources.Import, DLTime, String.Empty, new DateTime(2000, 1, 1), new DateTime(2000, 1, 1), LinkedSiteNo);
            vuImg.SaveToLocalDb();

            // The WHERE clause only moves II_DateTime forward. A stored value earlier than DLTime
            // is replaced, while an equal or later value is left alone, so importing an older file
            // never moves the time back.
            if (DLTime > DateTime.MinValue)
            {
                string Qs;
                Qs = "Update VU Set II_DateTime = ";
                Qs += SqlFunc.SqlValue(DLTime);
                Qs += " Where II_VehiCode = " + SqlFunc.SqlValue(VuVehCode) + " And II_ComCode = ";
                Qs += SqlFunc.SqlValue(tmCompany.CompanyCode);
                Qs += " and (II_DateTime < ";
                Qs += SqlFunc.SqlValue(DLTime);
                Qs += ")";
                Link.SqlCon.ExecuteNoReturn(Qs);
            }

            // Queries the drivers linked to this vehicle code and company, ordered by last name,
            // and keeps only the first row; with no rows the message gets an empty string.
            string myLastName = String.Empty;
            string Qi;
            Qi = "SELECT D_LastName FROM Drivers ";
            Qi += "WHERE (D_VehiCode = " + SqlFunc.SqlValue(VuVehCode) + " and D_ComCode = " + SqlFunc.SqlValue(tmCompany.CompanyCode) + ") ";
            Qi += "ORDER BY D_LastName";
            rrDbDataReader mr = Link.SqlCon.Query(Qi);

            if (mr.Read())
            {
                myLastName = mr.GetString(0);
            }
            // The reader is closed whether or not a row was found.
            mr.Close();

            OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VUDriverCount", myLastName));
            // Reached only after the image save and the update, so ReadCount counts stored files.
            ReadCount++;

        }

        /// <summary>
        /// Gen2 counterpart of ProcessGen1, with the same checks, association, storage and update
        /// steps. It differs only in the parser type and in where the download time is read from.
        /// </summary>
        private void ProcessGen2(ImageFlags ibFlags, PackedAlignedReaderStream y_VUDataStream, string FileName, byte[] vuBytes)
        {
            
            Gen2.VU vu = Gen2.VU.Read(ibFlags, y_VUDataStream, true);

            string Name = Path.GetFileName(FileName);

            if (vu != null && vu.VuTreps.Count == 1)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoPartialExport"));
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingInfoPartialExportReason", tmSettings.ServiceProductName));
                ErrorCount++;
                return;
            }

            if (vu != null && vu.VuNotes != String.Empty)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VuReadingErrorNotes"));
                OnReadInfo("  " + vu.VuNotes);
                OnReadInfo(String.Empty);
            }

            Gen2.VuTrepOverview vuTrepOverview = GetVuTrep1(vu);
            Gen2.VuTrepTechnicalData vuTrepTech = GetVuTrep2(vu);


            if (vuTrepOverview == null)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "Missing_Overview"));
                OnReadInfo(String.Empty);
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "FileSkipped"));
                OnReadInfo(String.Empty);
                return;
            }

            if (vuTrepTech == null)
            {
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "Missing_TechData"));
                OnReadInfo(String.Empty);
                OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "FileSkipped"));
                OnReadInfo(String.Empty);
                return;
            }

            string serno = VUm.GetSerialNumber(vuTrepTech);
            string VuVehCode;
            string oldVehicleCode = VUm.GetVURegistration(vuTrepOverview);

            VuVehCode = VUm.GetVehCode(serno);

            if (VuVehCode == String.Empty || oldVehicleCode != VuVehCode)
            {
                VuVehCode = AV.AssociateVu(vuTrepOverview, vuTrepTech);
                if (VuVehCode == String.Empty)
                {
                    OnReadInfo(String.Empty);
                    OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "ProblemOccuredSkippingFile"));
                    OnReadInfo(String.Empty);
                    return;
                }
            }
            VehicleStatusCheck.PerformCheck(Link.SqlCon, VuVehCode);

            int DigitalLkRRID = VUm.GetDigitalLkRrid(vuTrepTech);

            DateTime DLTime;
            try
            {
                // The Gen2 time is taken from the first entry of the current date/time record
                // array. Any exception while reading or casting it falls back to
                // DateTime.MinValue, with the same effect as on the Gen1 path.
                DLTime = (DateTime)vuTrepOverview.CurrentDateTimeRecordArray.Records[0].Time;
            }
            catch (Exception)
            {
                DLTime = DateTime.MinValue;
            }

            OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "DTVU", DLTime.ToString()));
            OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "CretatingVUImg"));

            int LinkedSiteNo = tmFunctions.GetVehicleLkSiteNo(VuVehCode, Link.SqlCon);
            VehicleUnitImage vuImg = new VehicleUnitImage(Link.SqlCon, DigitalLkRRID, serno, vuBytes, TachoTypes.VehicleUnit, ClientSettings.AppVersion.ToString(), TachoDataSources.Import, DLTime, String.Empty, new DateTime(2000, 1, 1), new DateTime(2000, 1, 1), LinkedSiteNo);
            vuImg.SaveToLocalDb();

            if (DLTime > DateTime.MinValue)
            {
                string Qs;
                Qs = "Update VU Set II_DateTime = ";
                Qs += SqlFunc.SqlValue(DLTime);
                Qs += " Where II_VehiCode = " + SqlFunc.SqlValue(VuVehCode) + " And II_ComCode = ";
                Qs += SqlFunc.SqlValue(tmCompany.CompanyCode);
                Qs += " and (II_DateTime < ";
                Qs += SqlFunc.SqlValue(DLTime);
                Qs += ")";
                Link.SqlCon.ExecuteNoReturn(Qs);
            }

            string myLastName = String.Empty;
            string Qi;
            Qi = "SELECT D_LastName FROM Drivers ";
            Qi += "WHERE (D_VehiCode = " + SqlFunc.SqlValue(VuVehCode) + " and D_ComCode = " + SqlFunc.SqlValue(tmCompany.CompanyCode) + ") ";
            Qi += "ORDER BY D_LastName";
            rrDbDataReader mr = Link.SqlCon.Query(Qi);

            if (mr.Read())
            {
                myLastName = mr.GetString(0);
            }
            mr.Close();

            OnReadInfo("  " + Language.GetText("TM.Tacho.Vehicle.ReadVehicleUnit.VuInfo", "VUDriverCount", myLastName));
            ReadCount++;
        }

        #endregion ProcessGenn

        /// <summary>
        /// Subscribers receive every progress line; the handler gets the sender, a new empty
        /// EventArgs and the message text.
        /// </summary>
        public event VuMessageHandler ReadMessage;

        /// <summary>
        /// Raises ReadMessage when there is a subscriber and then always echoes the text to the
        /// console, so output still appears with no subscriber. Empty strings are passed through
        /// unchanged and serve as blank separator lines.
        /// </summary>
        protected void OnReadInfo(string message)
        {
            if (ReadMessage != null)
            {
                ReadMessage(this, new EventArgs(), message);
            }
            System.Console.WriteLine(message);
        }

        #endregion Generic

    }
}
