/*
 * Builds a snapshot of a vehicle from a vehicle unit download's overview and technical data,
 * joined with the vehicle record for the current company. Create reads the unit serial number and
 * registration, resolves the serial to a veh_code and gets the lk_rrid. It then loads the
 * registration, site and leaving date from tg_vehicle and checks site access. One Create overload
 * takes Gen1 download types and the other takes Gen2, and both run the same steps. StatusWarning
 * sums up site access, whether the vehicle has left and whether the stored registration matches
 * the one in the unit.
 */
using System;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;

using Zenvavia.Model;

using TM.Server;
using TM.Settings;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;


namespace TM.Objects.Tacho
{
    /// <summary>
    /// A data class to hold all of the data needed about a vehicle
    /// </summary>
    public class VehicleIdentification
    {
        private VehicleIdentification() { }

        /// <summary>
        /// Returns null when either input is null or the serial number maps to no vehicle code.
        /// Exceptions are logged and rethrown.
        /// </summary>
        public static VehicleIdentification Create(SqlConnection sqlCon, VuTrepOverview vuOverview, VuTrepTechnicalData vuTechnicalData)
        {
            try
            {
                if (vuOverview == null) return null;
                if (vuTechnicalData == null) return null;

                VehicleIdentification vId = new VehicleIdentification();
                VehicleUnitIssueManager issueTrackingData = new VehicleUnitIssueManager(sqlCon);

                vId.serialNo = issueTrackingData.GetSerialNumber(vuTechnicalData);
                vId.vuRegNumber = issueTrackingData.GetVURegistration(vuOverview);
                vId.vehCode = issueTrackingData.GetVehCode(vId.serialNo);
                // An empty code means the serial number is not linked to a vehicle, so neither the
                // lk_rrid nor the details are loaded.
                if (vId.vehCode == String.Empty) return null;

                vId.lkrrid = issueTrackingData.GetDigitalLkRrid(vuTechnicalData);

                vId.loadVehicleDetails(sqlCon);
                return vId;
            }
            catch (Exception ex)
            {
                tmMessage.LogError(ex, "VehicleIdentification.Create");
                throw ex;
            }
        }

        /// <summary>
        /// Gen2 counterpart of the overload above, with the same null returns and error handling.
        /// </summary>
        public static VehicleIdentification Create(SqlConnection sqlCon, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview vuOverview, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData vuTechnicalData)
        {
            try
            {
                if (vuOverview == null) return null;
                if (vuTechnicalData == null) return null;

                VehicleIdentification vId = new VehicleIdentification();
                VehicleUnitIssueManager issueTrackingData = new VehicleUnitIssueManager(sqlCon);

                vId.serialNo = issueTrackingData.GetSerialNumber(vuTechnicalData);
                vId.vuRegNumber = issueTrackingData.GetVURegistration(vuOverview);
                vId.vehCode = issueTrackingData.GetVehCode(vId.serialNo);
                if (vId.vehCode == String.Empty) return null;

                vId.lkrrid = issueTrackingData.GetDigitalLkRrid(vuTechnicalData);

                vId.loadVehicleDetails(sqlCon);
                return vId;
            }
            catch (Exception ex)
            {
                tmMessage.LogError(ex, "VehicleIdentification.Create");
                throw ex;
            }
        }
        
        /// <summary>
        /// finishDate and siteNo are reset first so that null columns do not keep values from an
        /// earlier load. regNumber, lksiteNo and siteName are not reset, so they keep their old
        /// values when no row matches, for example when the site join finds nothing.
        /// </summary>
        private void loadVehicleDetails(SqlConnection sqlCon)
        {
            finishDate = DateTime.MinValue;
            siteNo = 0;

            string qry = "SELECT reg_no, reg_nation, tg_vehicle.lk_site_no, site.site_no, site.name, date_left ";
            qry += "FROM tg_vehicle ";
            qry += "INNER JOIN site ON tg_vehicle.lk_site_no = site.lk_site_no ";
            qry += "WHERE tg_vehicle.comp_code = " + SqlFunc.SqlValue(tmCompany.CompanyCode);
            qry += "AND tg_vehicle.veh_code = " + SqlFunc.SqlValue(vehCode);

            rrDbDataReader drdr = sqlCon.Query(qry);

            if (drdr.Read())
            {
                regNumber = drdr.GetString(0);
                regNation = drdr.GetInt16(1);
                lksiteNo = drdr.GetInt32(2);
                if (!drdr.IsDBNull(3)) siteNo = drdr.GetInt32(3);
                siteName = drdr.GetString(4);
                if (!drdr.IsDBNull(5)) finishDate = drdr.GetDateTime(5);
            }

            drdr.Close();

            // The site check runs after lksiteNo has been loaded.
            checkVehicleStatus();
        }

        /// <summary>
        /// Refresh the vehicle information from the data store.
        /// </summary>
        /// <param name="sqlCon"></param>
        public void Refresh(SqlConnection sqlCon)
        {
            loadVehicleDetails(sqlCon);
        }

        /// <summary>
        /// Without session access rights, accessToSite keeps its value, which is true by default.
        /// </summary>
        private void checkVehicleStatus()
        {
            if (tmSession.AccessRights!= null)
            {
                accessToSite = tmSession.AccessRights.HasAccessToLkSite(lkSiteNo);
            }
        }

        public int LkRRID { get { return lkrrid; } }
        public string SerialNo { get { return serialNo; } }

        public String VehCode { get { return vehCode; } }
        public String RegNumber { get { return regNumber; } }

        public int lkSiteNo { get { return lksiteNo; } }
        public int SiteNo { get { return siteNo; } }
        public String SiteName { get { return siteName; } }

        public DateTime FinishDate { get { return finishDate; } }

        public String VURegNumber { get { return vuRegNumber; } }

        //_______________________________________ Date Integrity

        public bool IsCurrent
        {
            get
            {
                // MinValue stands for no date_left, so the vehicle counts as current. Otherwise
                // date_left must be after the present moment, time included.
                if (finishDate == DateTime.MinValue) return true;
                return finishDate > DateTime.Now;
            }
        }

        //_______________________________________ Business Rules

        public bool AccessToSite { get { return accessToSite; } }

        /// <summary>
        /// Exact, case-sensitive string comparison, so any difference in spacing or case between
        /// the tg_vehicle reg_no and the unit's registration counts as a mismatch.
        /// </summary>
        public bool VURegMatch { get { return (regNumber == vuRegNumber); } }

        /// <summary>
        /// True when any of the three checks fails.
        /// </summary>
        public bool StatusWarning
        {
            get
            {
                if (!AccessToSite) return true;

                if (!IsCurrent) return true;

                if (!VURegMatch) return true;

                return false;
            }
        }

        private int lkrrid = 0;
        /// <summary>
        /// Read from reg_nation but not exposed by any property.
        /// </summary>
        private short regNation = 0;
        private int lksiteNo = 0;
        private int siteNo = 0;

        private string serialNo = String.Empty;
        private string vehCode = String.Empty;
        private string regNumber = String.Empty;
        private string siteName = String.Empty;
        private DateTime finishDate = DateTime.MinValue;
        private string vuRegNumber = String.Empty;

        /// <summary>
        /// Starts true, so a vehicle whose access was never checked gets no warning from it.
        /// </summary>
        private bool accessToSite = true;
    }
}
