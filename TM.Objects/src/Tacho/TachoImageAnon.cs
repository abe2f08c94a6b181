/*
 * Carries one raw tachograph download, from a driver card or a vehicle unit, together with its
 * source and the driver or vehicle it identifies, and stores it as a row of tg_card_img_anon. The
 * two Create methods build unsaved images stamped with the read time and this client's id and
 * version. GetCardList rebuilds the saved images, file bytes included, for the current company.
 * SaveToLocalDb inserts an image once, records its new id and updates the client accounting
 * counters, and RemoveFromLocalDb deletes the row by that id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VelvoVex;
using VelvoVex.SQL;
using TM.Settings;

namespace TM.Objects.Tacho
{
    public class TachoImageAnon
    {
        #region Variables
        protected SqlConnection sqlCon;
        /// <summary>
        /// The auto-increment key from tg_card_img_anon. It stays 0 until SaveToLocalDb inserts the
        /// row, and SaveToLocalDb checks it to refuse a second insert.
        /// </summary>
        protected long lkRecId;
        protected string fileFormat;
        protected byte[] fileData;
        protected int clientId;
        protected int lkSiteNo;
        protected DateTime? minDate = null;
        protected DateTime? maxDate = null;
        /// <summary>
        /// New images set this to UTC now; loaded images take whatever value t_read holds.
        /// </summary>
        protected DateTime tRead = DateTime.MinValue;
        protected string clientVersion = string.Empty;
        protected TachoDataSources dataSource = TachoDataSources.unknown;
        protected string dataSourceName = string.Empty;
        protected TachoTypes tachoType = TachoTypes.driver;
        protected string drvCardNo = string.Empty;
        protected string drvCName = string.Empty;
        protected string drvSName = string.Empty;
        protected short vehRegNation = 255; // Null
        protected string vehRegNo = string.Empty;
        protected string vehVIN = string.Empty;
        #endregion

        #region Constructors
        internal TachoImageAnon(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
        }
        #endregion

        #region Static Methods
        public static TachoImageAnon CreateVehicleUnit(SqlConnection sqlCon, byte[] data, TachoDataSources dataSource, string dataSourceName,
            int lkSiteNo,
            short regNation, string reg, string vin,
            DateTime? minDate, DateTime? maxDate)
        {
            TachoImageAnon t = new TachoImageAnon(sqlCon);
            // Stamped when the image object is created, not when it is saved.
            t.tRead = DateTime.UtcNow;
            t.fileFormat = "esm";
            t.fileData = data;
            t.clientId = tmSettings.ClientID;
            t.clientVersion = ClientSettings.AppVersion.ToString();
            t.dataSource = dataSource;
            t.dataSourceName = dataSourceName;

            // The driver card fields keep their empty defaults for a vehicle unit.
            t.tachoType = TachoTypes.vehicle;
            t.lkSiteNo = lkSiteNo;
            t.vehRegNation = regNation;
            t.vehRegNo = reg;
            t.vehVIN = vin;
            t.minDate = minDate;
            t.maxDate = maxDate;

            return t;
        }

        public static TachoImageAnon CreateDriverCard(SqlConnection sqlCon, byte[] data, TachoDataSources dataSource, string dataSourceName,
            int lkSiteNo,
            string cardNo, string cName, string sName,
            DateTime? minDate, DateTime? maxDate)
        {
            TachoImageAnon t = new TachoImageAnon(sqlCon);
            t.tRead = DateTime.UtcNow;
            t.fileFormat = "esm";
            t.fileData = data;
            t.clientId = tmSettings.ClientID;
            t.clientVersion = ClientSettings.AppVersion.ToString();
            t.dataSource = dataSource;
            t.dataSourceName = dataSourceName;

            // The vehicle fields keep their defaults here, including vehRegNation 255.
            t.tachoType = TachoTypes.driver;
            t.lkSiteNo = lkSiteNo;
            t.drvCardNo = cardNo;
            t.drvCName = cName;
            t.drvSName = sName;
            t.minDate = minDate;
            t.maxDate = maxDate;

            return t;
        }

        public static TachoImageAnon[] GetCardList(SqlConnection sqlCon)
        {
            string qryStr;
            rrDbDataReader rdr;
            List<TachoImageAnon> arr = new List<TachoImageAnon>();

            qryStr = "SELECT lk_rec_id, t_read, client_id, client_version, data_source, data_source_name, ";
            qryStr += "card_type, lk_site_no, drv_card_no, drv_c_name, drv_s_name, veh_reg_nation, veh_reg_no, veh_vin, ";
            qryStr += "min_date, max_date, ";
            // LENGTH(file_data) is read before the data itself so that the byte buffer can be
            // sized exactly.
            qryStr += "file_format, LENGTH(file_data), file_data ";
            qryStr += "FROM tg_card_img_anon ";
            // Only images for the current company are returned. An empty result gives an empty
            // array, not null.
            qryStr += "WHERE comp_code = " + SqlFunc.SqlValue(tmCompany.CompanyCode);
            qryStr += "ORDER BY lk_rec_id ";
            rdr = sqlCon.Query(qryStr);
            while (rdr.Read())
            {
                TachoImageAnon t = new TachoImageAnon(sqlCon);

                t.lkRecId = rdr.GetInt64(0);
                t.tRead = rdr.GetDateTime(1);
                t.clientId = rdr.GetInt32(2);
                t.clientVersion = rdr.GetString(3);
                // The stored text is mapped back to the data-source and tacho-type enums by
                // TachoEnums.
                t.dataSource = TachoEnums.GetTachoDataSource(rdr.GetString(4));
                t.dataSourceName = rdr.GetString(5);

                t.tachoType = TachoEnums.GetTachoType(rdr.GetString(6));
                t.lkSiteNo = rdr.GetInt32(7);
                t.drvCardNo = rdr.GetString(8);
                t.drvCName = rdr.GetString(9);
                t.drvSName = rdr.GetString(10);
                t.vehRegNation = rdr.GetInt16(11);
                t.vehRegNo = rdr.GetString(12);
                t.vehVIN = rdr.GetString(13);
                // The date range columns may be NULL, and ReadNullDate returns them as nullable
                // values.
                t.minDate = SqlFunc.ReadNullDate(rdr, 14);
                t.maxDate = SqlFunc.ReadNullDate(rdr, 15);

                t.fileFormat = rdr.GetString(16);
                Int32 iLen = rdr.GetInt32(17);
                t.fileData = new byte[iLen];
                // Copies iLen bytes, starting at offset 0 of the column, into the buffer allocated
                // above.
                rdr.GetBytes(18, (Int64)0, t.fileData, 0, iLen);


                arr.Add(t);
            }
            rdr.Close();

            return arr.ToArray();
        }

        #endregion //Static Methods

        #region Public Properties
        public long LkRecordId { get { return lkRecId; } }

        public DateTime TRead { get { return tRead; } }
        public string ClientVersion { get { return clientVersion; } }
        public TachoDataSources DataSource { get { return dataSource; } }
        public string DataSourceName { get { return dataSourceName; } }

        public string FileFormat { get { return fileFormat; } }
        public byte[] FileData { get { return fileData; } }

        public TachoTypes TachoType { get { return tachoType; } }
        #endregion //Public Properties

        #region Public Methods

        public bool SaveToLocalDb()
        {
            string insSql;
            StringBuilder sBuilder;

            // An image that already holds a record id is refused, so the same object cannot insert
            // a second row.
            if (lkRecId > 0)
            {
                throw new Exception("TachoImageAnon has already bee savedto the local database");
            }

            // The console timing output measures building and running the insert; it does not
            // affect the result.
            Console.WriteLine("Write Card Data To Local Database.....");
            DateTime time1 = DateTime.Now;

            //Build SQL Insert statement
            sBuilder = new StringBuilder(fileData.Length + 400);
            sBuilder.Append("INSERT INTO tg_card_img_anon (");
            sBuilder.Append("comp_code, t_read, file_format, client_id, client_version, data_source, data_source_name, ");
            sBuilder.Append("card_type, lk_site_no, drv_card_no, drv_c_name, drv_s_name, veh_reg_nation, ");
            sBuilder.Append("veh_reg_no, veh_vin, min_date, max_date, file_data) ");
            sBuilder.Append("VALUES (");
            // Values go through SqlFunc.SqlValue in the same order as the column list above, so a
            // new column must be added in both places.
            sBuilder.Append(SqlFunc.SqlValue(tmCompany.CompanyCode) + ",");
            sBuilder.Append(SqlFunc.SqlValue(tRead) + ",");
            sBuilder.Append(SqlFunc.SqlValue(FileFormat) + ",");
            sBuilder.Append(SqlFunc.SqlValue(clientId) + ",");
            sBuilder.Append(SqlFunc.SqlValue(clientVersion) + ",");
            sBuilder.Append(SqlFunc.SqlValue(dataSource) + ",");
            sBuilder.Append(SqlFunc.SqlValue(dataSourceName) + ",");
            sBuilder.Append(SqlFunc.SqlValue(tachoType.ToString()) + ",");
            sBuilder.Append(SqlFunc.SqlValue(lkSiteNo) + ",");
            sBuilder.Append(SqlFunc.SqlValue(drvCardNo) + ",");
            sBuilder.Append(SqlFunc.SqlValue(drvCName) + ",");
            sBuilder.Append(SqlFunc.SqlValue(drvSName) + ",");
            sBuilder.Append(SqlFunc.SqlValue(vehRegNation) + ",");
            sBuilder.Append(SqlFunc.SqlValue(vehRegNo) + ",");
            sBuilder.Append(SqlFunc.SqlValue(vehVIN) + ",");
            sBuilder.Append(SqlFunc.SqlValue(minDate) + ", ");
            sBuilder.Append(SqlFunc.SqlValue(maxDate) + ", ");
            // file_data is written as one quoted literal made of backslash escapes, one per byte,
            // using the octal text from tmFunctions.ByteToOctal.
            sBuilder.Append("'");
            // The builder's initial capacity is only a starting size. Each byte adds a backslash
            // plus its octal text, so the string grows past that capacity.
            foreach (byte fd in this.fileData)
            {
                sBuilder.Append("\\" + tmFunctions.ByteToOctal(fd));
            }
            sBuilder.Append("')");
            insSql = sBuilder.ToString();

            TimeSpan ts = DateTime.Now.Subtract(time1);

            Console.WriteLine("Time To create sql: " + ts.TotalMilliseconds);

            //Save to SQL
            time1 = DateTime.Now;

            sqlCon.ExecuteNoReturn(insSql);
            // The new key is read straight after the insert, so lkRecId identifies this row and
            // later calls to this method are refused.
            lkRecId = sqlCon.GetLastAutoIncrement64("tg_card_img_anon", "lk_rec_id");

            ts = DateTime.Now.Subtract(time1);

            Console.WriteLine("Time Execute SQL: " + ts.TotalMilliseconds);

            // Driver images count as card reads and vehicle images as VU reads; any other
            // tachoType updates neither counter.
            if (tachoType == TachoTypes.driver)
            {
                ClientAccounting.UpdateCardRead(sqlCon);
            }

            if (tachoType == TachoTypes.vehicle)
            {
                ClientAccounting.UpdateVURead(sqlCon);
            }

            // Returns true whenever the method runs to its end.
            return true;
        }

        public bool RemoveFromLocalDb(out string ErrorMsg)
        {
			ErrorMsg = string.Empty;
			try
				{
					string delStr;
					
					// Deletes by lkRecId alone, and an unsaved image has id 0. lkRecId is not
					// reset afterwards, so SaveToLocalDb will still refuse this object.
					delStr = "DELETE FROM tg_card_img_anon WHERE lk_rec_id = '" +  lkRecId.ToString() + "'";
					// Returns the connection's own result for the delete.
					return sqlCon.ExecuteNoReturn(delStr);
				}
				catch (Exception ex)
				{
					// On an exception, the localized message carries the record id and the
					// exception text, and the method returns false instead of rethrowing.
					ErrorMsg = Language.GetText("obj.ta.tai.recai","Remove Event Card Anon Image % %", lkRecId.ToString(), ex.Message );
					return false;
				}		
		}
        #endregion

    }
}
