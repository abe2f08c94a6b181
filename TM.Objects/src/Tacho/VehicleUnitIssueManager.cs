/*
 * Resolves vehicle unit identity: it formats the serial number from Gen1 or Gen2 technical data
 * and turns it into a key through the inherited getLkRrid, and it filters registrations taken from
 * overview blocks. It also queries tg_card_comp, tg_card_issue and tg_vehicle for a vehicle code,
 * card number or registration. Each query method reads only its first row and returns an empty
 * string when none is found.
 */
using System;
using System.Text;
using VelvoVex.SQL;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;


namespace TM.Objects.Tacho {
    public class VehicleUnitIssueManager : CardIssueManager {

        public VehicleUnitIssueManager(SqlConnection sqlCon)
            : base(sqlCon) {
        }


        /// <summary>
        /// Both overloads format the serial number the same way and look it up with the type code
        /// v.
        /// </summary>
        public int GetDigitalLkRrid(VuTrepTechnicalData vufTechnicalData) {
            string serialNumber = GetSerialNumber(vufTechnicalData);
            return getLkRrid(serialNumber, "v");
        }

		public int GetDigitalLkRrid(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData vufTechnicalData) {
			string serialNumber = GetSerialNumber(vufTechnicalData);
			return getLkRrid(serialNumber, "v");
		}

        public string GetVehCode(string serialNo) {
            string strSql = "";
            string ins_veh_code = "";

            // Single quotes in the serial are doubled and a null serial becomes an empty string.
            // The lookup is limited to the current company code.
            strSql = "SELECT veh_code"
            + " FROM tg_card_comp "
            + "WHERE card_no = '" + (serialNo ?? string.Empty).Replace("'", "''") + "' "
            + "AND comp_code = '" + TM.Settings.tmCompany.CompanyCode + "'";
            rrDbDataReader rrdr = sqlCon.Query(strSql);


            if (rrdr.Read()) {
                ins_veh_code = rrdr.GetString(0);
            }

            rrdr.Close();

            return ins_veh_code;


        }

        public string GetVURegistration(VuTrepOverview vuOverview) {
            return Settings.tmFunctions.VehicleRegNoFilter(vuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Val);
        }
		public string GetVURegistration(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview vuOverview) {
			// Gen2 takes the first registration record of the array; both overloads pass the raw
			// value through VehicleRegNoFilter.
			return Settings.tmFunctions.VehicleRegNoFilter(vuOverview.VuVehicleRegistrationNumberArray.Records[0].Val);
		}



        public string GetSerialNumber(VuTrepTechnicalData vuTechnicalData) {
			return GetSerialNumber(vuTechnicalData.VuIdentification.VuSerialNumber.SerialNumber,
				vuTechnicalData.VuIdentification.VuSerialNumber.MonthYear.Val,
				vuTechnicalData.VuIdentification.VuSerialNumber.Type,
				vuTechnicalData.VuIdentification.VuSerialNumber.ManufacturerCode.Val);
        }

		public string GetSerialNumber(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData vuTechnicalData) {
			// Gen2 data holds identifications in an array, and only its first record is used.
			VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuIdentification vuIdent = vuTechnicalData.VuIdentificationRecordArray.Records[0];

			return GetSerialNumber( vuIdent.VuSerialNumber.SerialNumber,
				vuIdent.VuSerialNumber.MonthYear.Val,
				vuIdent.VuSerialNumber.Type,
				vuIdent.VuSerialNumber.ManufacturerCode.Val);
		}

		/// <summary>
		/// Joins number, monthyear, type and code with hyphens. The number is zero-padded to at
		/// least 10 digits, and type and code become upper-case hex padded to 2 characters, so
		/// 12345, type 10, code 3 give 0000012345-&lt;monthyear&gt;-0A-03.
		/// </summary>
		public string GetSerialNumber(uint number, string monthyear, byte type, byte manucode)
		{
			string strSerial = number.ToString();
			strSerial = strSerial.PadLeft(10, '0');

			string strType = type.ToString("X");
			strType = strType.PadLeft(2, '0');

			string strCode = manucode.ToString("X");
			strCode = strCode.PadLeft(2, '0');

			return strSerial + '-' + monthyear + '-' + strType + '-' + strCode;
		}


        public string GetSerialNumber(int lkrrid) {
            string strSql = "";
            string ins_serialno = "";

            // Returns the card number stored for the key, or an empty string when no row exists; a
            // NULL value also yields an empty string through DBNull.ToString.
            strSql = "SELECT card_no FROM tg_card_issue WHERE lk_rrid = '" + lkrrid.ToString() + "'";
            rrDbDataReader rrdr = sqlCon.Query(strSql);
            if (rrdr.Read()) {
                ins_serialno = rrdr[0].ToString();
            }
            rrdr.Close();

            return ins_serialno;
        }

        public string GetVehicleReg(int lkrrid) {
            string strSql = "";
            string ins_serialno = "";

            // Joins issue to company card by card number, then to the vehicle on both veh_code and
            // comp_code, so the registration belongs to a vehicle of the same company.
            strSql = "SELECT tg_vehicle.reg_no " +
            "FROM tg_card_issue " +
            "INNER JOIN tg_card_comp ON tg_card_issue.card_no = tg_card_comp.card_no " +
            "INNER JOIN tg_vehicle ON tg_card_comp.veh_code = tg_vehicle.veh_code AND tg_card_comp.comp_code = tg_vehicle.comp_code " +
            "WHERE lk_rrid = '" + lkrrid.ToString() + "'";
            rrDbDataReader rrdr = sqlCon.Query(strSql);
            if (rrdr.Read()) {
                ins_serialno = rrdr[0].ToString();
            }
            rrdr.Close();

            return ins_serialno;
        }

    }
}
