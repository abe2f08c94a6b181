using System;
using System.Collections.Generic;
using System.Reflection;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using TM.Server;
using TM.Settings;
using Valnenix.digiDevice;
using WebService4 = TM.Server.WebService4;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// Log of the Valnenix DigiDevice. This creates a backup of the Device details in Comuter Memory and on the SQL Database.
    /// </summary>
    public class ValnenixDigiDeviceLog
    {
        //*** VUDevice List fields ***//
        private int recId = 0;
        private string compCode = string.Empty;
        private string serialNo = string.Empty;
        private string productName = string.Empty;
        private DateTime buildDate;
        private string firmwareVersion;
        private string timezone;
        private DateTime created = DateTime.MinValue;
        private bool driverCard;
        private bool vdoAdditional;
        private DateTime lastSeen = DateTime.MinValue;
        private int lastClientID;
        private DateTime lastUpdate = DateTime.MinValue;
        private int cardUploadCount;
        private int vehUploadCount;
        private int vdoUploadCount;
        //*** VUDeviceConfig List fields ***//
        private List<ValnenixDigiDeviceLogOptions> configList = new List<ValnenixDigiDeviceLogOptions>();

        /// <summary>
        /// Keeps one device's row from valnenix_vudevice and its download option rows in memory.
        /// Rows are keyed by serial number plus company code.
        /// </summary>
        private SqlConnection sqlCon;
        /// <summary>
        /// True when local changes have not yet been matched by the server copy. Loading from the
        /// server clears it; every local update sets it.
        /// </summary>
        private bool updated = false;

        /// <summary>
        /// Initialise a new instance load details from the SQL Database by Serial Number
        /// </summary>
        /// <param name="sqlCon">connection to the SQL Database</param>
        /// <param name="serialNo">Serial No of the device to load</param>
        public ValnenixDigiDeviceLog(SqlConnection sqlCon, string serialNo)
        {
			this.sqlCon = sqlCon;
			// When no row is found the fields keep their defaults, empty strings and
			// DateTime.MinValue, and Save inserts a new row.
			this.loadFromDatabase(serialNo);
        }

        /// <summary>
        /// Initialise a new instance using the details from the Server
        /// </summary>
        /// <param name="sqlCon">connection to the SQL Database</param>
        /// <param name="valnenixVUDevice">the class containing the details of the Valnenix Device</param>
        public ValnenixDigiDeviceLog(SqlConnection sqlCon, WebService4.ValnenixVUDevice valnenixVUDevice)
        {
			this.sqlCon = sqlCon;
            this.UpdateDetails(valnenixVUDevice);
        }

        /// <summary>
        /// Initialise a new instance using the current details in the device Memory
        /// </summary>
        /// <param name="sqlCon">connection to the SQL Database</param>
        /// <param name="identity">the identity of the device</param>
        /// <param name="version">the version details of the device</param>
        /// <param name="timezone">the users current timezone</param>
        /// <param name="config">the configuration of the device</param>
        /// <param name="vuDownloadOpts">the download options of the device</param>
        public ValnenixDigiDeviceLog(SqlConnection sqlCon, DeviceIdentity identity, Version version, string timezone, DeviceConfiguration config, VUDownloadOptions vuDownloadOpts)
        {
			this.sqlCon = sqlCon;
			// The stored row is loaded first, so that UpdateDetails keeps the stored created date,
			// company code and serial number.
			this.loadFromDatabase(identity.SerialNumber);
            this.UpdateDetails(identity, version, timezone);
            this.UpdateOptions(config, vuDownloadOpts);
        }

        private void loadFromDatabase(string serialNo)
        {
            string query = "SELECT rec_id, comp_code, serial_no, product_name, build_date, ";
            query += "firmware_version, timezone, last_seen, last_client_id, ";
            query += "card_upload_count, veh_upload_count, vdo_upload_count, ";
            query += "created, last_update ";
            query += "FROM valnenix_vudevice ";
            // No space comes before AND; the closing quote made by SqlValue keeps it valid SQL.
            query += "WHERE serial_no =" + SqlFunc.SqlValue(serialNo);
            // The row is always looked up under the current company, not under a company code kept
            // in this object.
            query += "AND comp_code =" + SqlFunc.SqlValue(tmCompany.CompanyCode);
            rrDbDataReader rd = this.sqlCon.Query(query);
            if (rd.Read())
            {
				if(!rd.IsDBNull(0))
				{
					this.recId = rd.GetInt32(0);	
				}
				else
				{
					this.recId = 0;
				}
                // Columns 1 to 6 and 9 to 11 are read without null checks; a NULL there throws.
                this.compCode = rd.GetString(1);
                this.serialNo = rd.GetString(2);
                this.productName = rd.GetString(3);
                this.buildDate = rd.GetDateTime(4);
                this.firmwareVersion = rd[5].ToString();
                this.timezone = rd[6].ToString();
                if (!rd.IsDBNull(7))
                {
                    this.lastSeen = rd.GetDateTime(7);
                }
                if (!rd.IsDBNull(8))
                {
                    this.lastClientID = rd.GetInt32(8);
                }
                this.cardUploadCount = rd.GetInt32(9);
                this.vehUploadCount = rd.GetInt32(10);
                this.vdoUploadCount = rd.GetInt32(11);
                if (!rd.IsDBNull(12))
                {
                    this.created = rd.GetDateTime(12);
                }
                if (!rd.IsDBNull(13))
                {
                    this.lastUpdate = rd.GetDateTime(13);
                }
            }
            rd.Close();


            query = "SELECT download_type, overview, activities, eventsfaults, speed, ";
            query += "technical, last_update ";
            query += "FROM valnenix_vudevice_download_opts ";
            query += "WHERE serial_no =" + SqlFunc.SqlValue(serialNo);
            query += "AND comp_code =" + SqlFunc.SqlValue(tmCompany.CompanyCode);
            rd = this.sqlCon.Query(query);
            // Adds to configList without clearing it, so each download type is expected to appear
            // only once per device.
            while (rd.Read())
            {
                ValnenixDigiDeviceLogOptions cfg = new ValnenixDigiDeviceLogOptions();
                cfg.DownloadType = rd.GetString(0);
                cfg.Overview = rd.GetBoolean(1);

                cfg.Activities = rd.GetInt32(2);
                cfg.EventsFaults = rd.GetBoolean(3);
                cfg.Speed = rd.GetBoolean(4);
                cfg.Technical = rd.GetBoolean(5);
                if (!rd.IsDBNull(6))
                {
                    cfg.LastUpdate = rd.GetDateTime(6);
                }
                this.configList.Add(cfg);
            }
            rd.Close();
        }


        /// <summary>
        /// Update the last seen information about this device
        /// </summary>
        public void UpdateLastSeen()
        {
            this.lastSeen = DateTime.Now;
            this.lastClientID = tmSettings.ClientID;
            this.updated = true;
        }


        /// <summary>
        /// Updates the details of this log item.
        /// </summary>
        /// <param name="identity">Containing the devices identity, obtain by Read Id from the device</param>
        /// <param name="version">Version details of the device, obtained by Read Identity first</param>
        /// <param name="timeZone">Users current timezone</param>
        public void UpdateDetails(DeviceIdentity identity, Version version, string timeZone)
        {
            // Only the fields taken from the device are overwritten. The created date, company
            // code and serial number are set only when they are still empty, so a loaded row keeps
            // its identity.
            this.productName = identity.DeviceType.ToString();
            // The cast throws when the device reports no build date.
            this.buildDate = (DateTime)identity.BuildDate;
            this.firmwareVersion = version.ToString();
            this.timezone = timeZone;
            if (this.created == DateTime.MinValue)
            {
                this.created = DateTime.Now;
            }
            if (this.compCode == string.Empty)
            {
                this.compCode = tmCompany.CompanyCode;
            }
            if (this.serialNo == string.Empty)
            {
                this.serialNo = identity.SerialNumber;
            }
            this.updated = true;
        }


        /// <summary>
        /// Update the details of this log item. 
        /// </summary>
        /// <param name="valnenixVUDevice">The details of the device from the Server</param>
        public void UpdateDetails(WebService4.ValnenixVUDevice valnenixVUDevice)
        {
            this.recId = valnenixVUDevice.recId;
            this.serialNo = valnenixVUDevice.serialNo;
            this.compCode = valnenixVUDevice.compCode;
            this.productName = valnenixVUDevice.productName;
            this.buildDate = valnenixVUDevice.buildDate;
            this.firmwareVersion = valnenixVUDevice.firmwareVersion;
            this.timezone = valnenixVUDevice.timezone;
            this.driverCard = valnenixVUDevice.driverCard;
            this.vdoAdditional = valnenixVUDevice.vdoAdditional;
            this.lastUpdate = valnenixVUDevice.lastUpdate;
            this.created = valnenixVUDevice.created;
            this.lastSeen = valnenixVUDevice.lastSeen;

            this.updated = false;
        }


        /// <summary>
        /// Update the details of this log item. 
        /// </summary>
        /// <param name="config">The Configuration of the device</param>
        /// <param name="vuDownloadOpts">The new style VelvoVex settings of the device</param>
        public void UpdateOptions(DeviceConfiguration config, VUDownloadOptions vuDownloadOpts)
        {
            DownloadControl dc = DeviceConfigurationGet<DownloadControl>(config, "DownloadControl");
            StandardDownloadProfile stdpf = DeviceConfigurationGet<StandardDownloadProfile>(config, "StandardDownloadProfile");
            ExtendedOptions dox = DeviceConfigurationGet<ExtendedOptions>(config, "ExtendedOptions");

            // Devices whose configuration has a DownloadControl property are read from it.
            // Otherwise the flags come from the ExtendedOptions bits: 0x01 is driver card, 0x02 is
            // VDO additional.
            if (dc != null)
            {
                this.driverCard = (bool)dc.DriverCard;
                this.vdoAdditional = (bool)dc.Special;
            }
            else
            {
                // When DeviceConfiguration has neither property, dox is the default value and both
                // flags become false.
                this.driverCard = ((int)dox & 0x01) == 0x01;
                this.vdoAdditional = ((int)dox & 0x02) == 0x02;
            }

            if (stdpf != null)
            {
                this.updateDownloadOption("standard", stdpf, null);
            }
            if (vuDownloadOpts != null)
            {
                if (vuDownloadOpts.Custom != null)
                {
                    this.updateDownloadOption("custom", null, vuDownloadOpts.Custom);
                }
                if (vuDownloadOpts.All != null)
                {
                    this.updateDownloadOption("all", null, vuDownloadOpts.All);
                }
                if (vuDownloadOpts.Latest != null)
                {
                    this.updateDownloadOption("latest", null, vuDownloadOpts.Latest);
                }
            }

            this.updated = true;
        }

        /// <summary>
        /// Finds the entry for this download type or adds one, then fills it from the standard
        /// profile or, when none is given, from options. With both null, a new entry keeps its
        /// defaults.
        /// </summary>
        private void updateDownloadOption(string downloadType, StandardDownloadProfile standardProfile, VUDownloadOptions.Options options)
        {
            ValnenixDigiDeviceLogOptions cfg = null;
            foreach (ValnenixDigiDeviceLogOptions i in this.configList)
            {
                if (i.DownloadType == downloadType)
                {
                    cfg = i;
                    break;
                }
            }

            if (cfg == null)
            {
                cfg = new ValnenixDigiDeviceLogOptions();
                cfg.DownloadType = downloadType;
                this.configList.Add(cfg);
            }

            if (standardProfile != null)
            {
                // TREP values 1, 3, 4 and 5 become booleans when they appear in the profile's
                // TREPs list. Activities comes from Trep02 instead.
                cfg.Overview = Array.IndexOf(standardProfile.TREPs, (byte)1) >= 0;
                cfg.Activities = (int)standardProfile.Trep02;
                cfg.EventsFaults = Array.IndexOf(standardProfile.TREPs, (byte)3) >= 0;
                cfg.Speed = Array.IndexOf(standardProfile.TREPs, (byte)4) >= 0;
                cfg.Technical = Array.IndexOf(standardProfile.TREPs, (byte)5) >= 0;
            }
            else if (options != null)
            {
                cfg.Overview = (bool)options.TREP01;
                cfg.Activities = (int)options.TREP02;
                cfg.EventsFaults = (bool)options.TREP03;
                cfg.Speed = (bool)options.TREP04;
                cfg.Technical = (bool)options.TREP05;
            }
        }

        /// <summary>
        /// Reads a configuration setting by property name, since the properties available depend on
        /// the DeviceConfiguration type. A missing property gives default(T): null for classes and
        /// 0 for enums.
        /// </summary>
        internal T DeviceConfigurationGet<T>(DeviceConfiguration config, string settingName)
        {
            PropertyInfo pi = config.GetType().GetProperty(settingName);
            if (pi != null)
            {
                return (T)pi.GetValue(config, null);
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Create a WebService4.ValnenixVUDevice instances to save the details to the Server database
        /// </summary>
        /// <returns>The populated class</returns>
        public WebService4.ValnenixVUDevice CreateServerValnenixVUDevice()
        {
            WebService4.ValnenixVUDevice device = new WebService4.ValnenixVUDevice();
            device.recId = this.recId;
            device.serialNo = this.serialNo;
            device.compCode = this.compCode;
            device.productName = this.productName;
            device.firmwareVersion = this.firmwareVersion;
            device.buildDate = this.buildDate;
            device.timezone = this.timezone;
            device.driverCard = this.driverCard;
            device.vdoAdditional = this.vdoAdditional;
            device.lastSeen = this.lastSeen;
            device.created = this.created;
            device.lastUpdate = this.lastUpdate;
            device.lastClientId = this.lastClientID;
            device.cardUploadCount = this.cardUploadCount;
            device.vehUploadCount = this.vehUploadCount;
            device.vdoUploadCount = this.vdoUploadCount;
            // Option entries are copied in list order into an array of exactly their count.
            device.downloadOptsList = new WebService4.ValnenixVUDeviceDownloadOpts[this.configList.Count];
            int count = 0;
            foreach (ValnenixDigiDeviceLogOptions config in this.configList)
            {
                WebService4.ValnenixVUDeviceDownloadOpts opts = new WebService4.ValnenixVUDeviceDownloadOpts();
                opts.downloadType = config.DownloadType;
                opts.overview = config.Overview;
                opts.activities = config.Activities;
                opts.eventsFaults = config.EventsFaults;
                opts.speed = config.Speed;
                opts.technical = config.Technical;
                opts.lastUpdate = config.LastUpdate;
                device.downloadOptsList[count] = opts;
                count++;
            }
            return device;
        }


        /// <summary>
        /// Reset the count of the number of items uploaded to the Server
        /// </summary>
        public void ResetUploadCounts()
        {
            // Takes away only the counts held in this object, so uploads counted in the database
            // after they were read are kept.
            string sql = "UPDATE valnenix_vudevice SET ";
            sql += "card_upload_count = card_upload_count - " + SqlFunc.SqlValue((int?)this.cardUploadCount) + ",";
            sql += "veh_upload_count = veh_upload_count - " + SqlFunc.SqlValue((int?)this.vehUploadCount) + ",";
            sql += "vdo_upload_count = vdo_upload_count - " + SqlFunc.SqlValue((int?)this.vdoUploadCount) + " ";
            sql += "WHERE serial_no =" + SqlFunc.SqlValue(this.SerialNo);
            sql += "AND comp_code =" + SqlFunc.SqlValue(this.CompCode);
            this.sqlCon.ExecuteNoReturn(sql);
            this.cardUploadCount = 0;
            this.vehUploadCount = 0;
            this.vdoUploadCount = 0;
        }

        /// <summary>
        /// Update the count of the number of items uploaded to the Server
        /// </summary>
        /// <param name="cardCount">Number of cards uploaded to the Server</param>
        /// <param name="vehCount">Number of vehicles uploaded to the Server</param>
        /// <param name="vdoCount">Number of VDO files uploaded to the Server</param>
        public void UpdateUploadCounts(int cardCount, int vehCount, int vdoCount)
        {
            // Adds the new counts to the database totals. The counts held here are set to 0, so a
            // later ResetUploadCounts subtracts nothing.
            string sql = "UPDATE valnenix_vudevice SET ";
            sql += "card_upload_count = card_upload_count + " + SqlFunc.SqlValue((int?)cardCount) + ",";
            sql += "veh_upload_count = veh_upload_count + " + SqlFunc.SqlValue((int?)vehCount) + ",";
            sql += "vdo_upload_count = vdo_upload_count + " + SqlFunc.SqlValue((int?)vdoCount) + " ";
            sql += "WHERE serial_no =" + SqlFunc.SqlValue(this.SerialNo);
            sql += "AND comp_code =" + SqlFunc.SqlValue(this.CompCode);
            this.sqlCon.ExecuteNoReturn(sql);
            this.cardUploadCount = 0;
            this.vehUploadCount = 0;
            this.vdoUploadCount = 0;
        }

        /// <summary>
        /// The database log record id.
        /// </summary>
        public int RecId
        {
            get { return recId; }
        }

        /// <summary>
        /// The Company code for the logged device.
        /// </summary>
        public string CompCode
        {
            get { return compCode; }
        }

        /// <summary>
        /// The serial number of the logged device.
        /// </summary>
        public string SerialNo
        {
            get { return serialNo; }
        }

        /// <summary>
        /// The product name of the logged device.
        /// </summary>
        public string ProductName
        {
            get { return productName; }
        }

        /// <summary>
        /// The build date of the logged device.
        /// </summary>
        public DateTime BuildDate
        {
            get { return buildDate; }
        }

        /// <summary>
        /// The firmware version of the logged device.
        /// </summary>
        public string FirmwareVersion
        {
            get { return firmwareVersion; }
        }

        /// <summary>
        /// The timezone of the logged device.
        /// </summary>
        public string Timezone
        {
            get { return timezone; }
        }

        /// <summary>
        /// The created date the device was created in the database log.
        /// </summary>
        public DateTime Created
        {
            get { return created; }
        }

        /// <summary>
        /// Indecation that the device is set to driver downloads only.
        /// </summary>
        public bool DriverCard
        {
            get { return driverCard; }
        }

        /// <summary>
        /// Indecation that VDO Additional is set for the device.
        /// </summary>
        public bool VdoAdditional
        {
            get { return vdoAdditional; }
        }

        /// <summary>
        /// Last date the device was seen for this Company (Client)
        /// </summary>
        public DateTime LastSeen
        {
            get { return lastSeen; }
        }

        /// <summary>
        /// Last date the logged device was updated.
        /// </summary>
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
        }


        /// <summary>
        /// Checks the Serial Number to ensure it meets the basic requirements
        /// </summary>
        public bool IsSerialNumberValid()
        {
            try
            {
                // Valid means the whole serial fits an int: "123456" passes; "12A4", an empty
                // serial, and one past 2147483647 fail.
                int i = int.Parse(this.serialNo);
                return true;
            }
            catch
            {
                return false;
            }

        }


        /// <summary>
        /// Save the current details to the SQL database
        /// </summary>
        public void Save()
        {
            // Timezone is cut to 50 characters before the database write. A null timezone throws
            // here.
            if (this.timezone.Length > 50)
            {
                this.timezone = this.timezone.Substring(0, 50);
            }
            // An invalid serial logs a warning and saves nothing, neither the device row nor its
            // options.
            if (!this.IsSerialNumberValid())
            {
                tmMessage.LogWarning("Possible corrupt Valnenix device connected!", "serialno=" + this.serialNo, "valnenix-corrupt", "ValnenixDigiDeviceLog.Save");
                return;
            }
            string sql = "SELECT count(*)::integer FROM valnenix_vudevice ";
            sql += "WHERE serial_no =" + SqlFunc.SqlValue(this.SerialNo);
            sql += "AND comp_code =" + SqlFunc.SqlValue(this.CompCode);

            // Insert or update is chosen by counting rows for this serial and company code.
            if (this.sqlCon.QueryInt32(sql) <= 0)
            {
                //Insert
                sql = "INSERT INTO valnenix_vudevice ";
                sql += "(comp_code, serial_no, product_name, build_date, firmware_version, ";
                sql += "timezone, created, last_seen, last_client_id, ";
                sql += "last_update, updated) ";
                sql += "VALUES (";
                sql += SqlFunc.SqlValue(this.compCode) + ",";
                sql += SqlFunc.SqlValue(this.SerialNo) + ",";
                sql += SqlFunc.SqlValue(this.ProductName) + ",";
                sql += SqlFunc.SqlValue(this.BuildDate) + ",";
                sql += SqlFunc.SqlValue(this.FirmwareVersion) + ",";
                sql += SqlFunc.SqlValue(this.Timezone) + ",";
                sql += SqlFunc.SqlValue(this.created) + ",";
                sql += SqlFunc.SqlValue(this.lastSeen) + ",";
                sql += SqlFunc.SqlKeyValue(this.lastClientID) + ",";
                sql += SqlFunc.SqlValue(this.lastUpdate) + ",";
                sql += SqlFunc.SqlValue(this.updated) + ")";
            }
            else
            {
                //Update
                sql = "UPDATE valnenix_vudevice SET ";
                // rec_id is written back as well, so an id taken from the server replaces the
                // local one.
                sql += "rec_id = " + SqlFunc.SqlKeyValue(this.recId) + ",";
                sql += "comp_code = " + SqlFunc.SqlValue(this.compCode) + ",";
                sql += "serial_no = " + SqlFunc.SqlValue(this.SerialNo) + ",";
                sql += "product_name = " + SqlFunc.SqlValue(this.ProductName) + ",";
                sql += "build_date = " + SqlFunc.SqlValue(this.BuildDate) + ",";
                sql += "firmware_version = " + SqlFunc.SqlValue(this.FirmwareVersion) + ",";
                sql += "timezone = " + SqlFunc.SqlValue(this.Timezone) + ",";
                sql += "last_seen = " + SqlFunc.SqlValue(this.lastSeen) + ",";
                sql += "last_client_id = " + SqlFunc.SqlKeyValue(this.lastClientID) + ",";
				sql += "created = " + SqlFunc.SqlValue(this.created) + ",";
				sql += "last_update = " + SqlFunc.SqlValue(this.lastUpdate) + ",";
                sql += "updated = " + SqlFunc.SqlValue(this.updated) + " ";
                sql += "WHERE serial_no =" + SqlFunc.SqlValue(this.SerialNo);
                sql += "AND comp_code =" + SqlFunc.SqlValue(this.CompCode);
            }
            this.sqlCon.ExecuteNoReturn(sql);

            // The local counts are cleared after every save, whether they were written or not.
            this.cardUploadCount = 0;
            this.vehUploadCount = 0;
            this.vdoUploadCount = 0;

            foreach (ValnenixDigiDeviceLogOptions config in this.configList)
            {
                // Options are saved after the device row, under the same serial number and company
                // code.
                config.Save(this.sqlCon, this.serialNo, this.compCode);
            }
        }
    }
}
