/*
 * Turns raw tachograph card image bytes into parsed driver card objects and links them to card,
 * member and card issue rows in the database. DriverCardImage parses the bytes on demand or in
 * CreateFromImage. It then resolves the driver through DriverIdentification.Create and SetMember,
 * and takes its min and max dates from the dates of the daily activity records.
 * DriverCardIssueManager builds card numbers and finds or creates tg_card, tg_card_comp and
 * tg_card_issue rows for the current company code in Settings, returning the issue row's lk_rrid.
 * It builds its SQL as text on the shared connection or on a transaction connection. TachoEnums
 * converts strings and local enums into the web service enums, throwing on some unmapped values
 * and returning unknown for others.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using System.IO;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using CardActivityDailyRecord = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardActivityDailyRecord;


#region TachoImages
namespace TM.Objects.Tacho
{
    /// <summary>
    /// Holds one driver card image with its parsed card data and driver identity cached in fields.
    /// Fields used here but not declared, such as file_data, lk_rrid, name and timestamp, come from
    /// TachoImage, since the class is not partial.
    /// </summary>
    public class DriverCardImage : TachoImage
    {
        /// <summary>
        /// Passed as the file format by the first public constructor, while CreateFromImage sets
        /// the lowercase "esm" directly.
        /// </summary>
        public const string defaultFileType = "ESM";

        #region properties
        /// <summary>
        /// Set by the constructors and overwritten by SetMember when a driver identification is
        /// found.
        /// </summary>
        int lkMemberCode;
        public int LkMemberCode
        {
            get
            {
                return lkMemberCode;
            }
        }
        /// <summary>
        /// Depends only on lk_rrid, which SetMember copies from the identification, so a member
        /// code alone does not make the member known.
        /// </summary>
        public bool MemberKnown
        {
            get
            {
                return lk_rrid > 0;
            }
        }
        DriverCard driverCardData;
        /// <summary>
        /// Parses file_data on first access and caches the result. A null parse result is not
        /// cached, so the next access parses again.
        /// </summary>
        public DriverCard DriverCardData
        {
            get
            {
                if (driverCardData == null)
                {
                    driverCardData = ParseDriverCard(file_data);
                }
                return driverCardData;
            }
        }
        DriverIdentification driverID;
        /// <summary>
        /// On first access, creates the identification from the parsed card and copies its ids onto
        /// this image through SetMember. If Create returns null, the field stays null and every
        /// later access repeats the lookup.
        /// </summary>
        public DriverIdentification DriverID
        {
            get
            {
                if (driverID == null)
                {
                    driverID = DriverIdentification.Create(sqlCon, DriverCardData);
                    SetMember(driverID);
                }
                return driverID;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Used by CreateFromImage, which fills every field itself instead of going through the
        /// base constructor arguments.
        /// </summary>
        DriverCardImage(SqlConnection sqlCon) : base(sqlCon) { }
        /// <summary>
        /// The member code is stored here because the base constructor does not take it.
        /// </summary>
        public DriverCardImage(
            SqlConnection sqlCon,
            int lkrrid,
            int lk_mem_code,
            byte[] data,
            TachoTypes tachotype,
            string clientVersion,
            TachoDataSources dataSource,
            DateTime readFromSource,
            string dataSourceName,
            DateTime minDate,
            DateTime maxDate,
            int drvLkSiteNo)
            : base(sqlCon, lkrrid, data, defaultFileType, tachotype, clientVersion, dataSource, readFromSource, dataSourceName, minDate, maxDate, drvLkSiteNo)
        {
            lkMemberCode = lk_mem_code;
        }
        /// <summary>
        /// Adds a record id, timestamp, encrypted flag and user site number to the first
        /// constructor's values, and accepts nullable min and max dates.
        /// </summary>
        public DriverCardImage(
            SqlConnection sqlCon,
            long recid,
            int lkrrid,
            DateTime time,
            string fileformat,
            byte[] data,
            bool encrypted,
            int lk_mem_code,
            TachoTypes tachotype,
            string clientVersion,
            TachoDataSources dataSource,
            int userLkSiteNo,
            DateTime readFromSource,
            string dataSourceName,
            DateTime? minDate,
            DateTime? maxDate,
            int drvLkSiteNo)
            : base(sqlCon, recid, lkrrid, time, data, encrypted, fileformat, tachotype, clientVersion, dataSource, userLkSiteNo, readFromSource, dataSourceName, minDate, maxDate, drvLkSiteNo)
        {
            lkMemberCode = lk_mem_code;
        }
        #endregion

        #region methods - parsing files
        /// <summary>
        /// Returns null when the bytes parse to no card, for example a recognised non-card image,
        /// while parse exceptions propagate to the caller. The card is parsed first, because
        /// identification and date extraction both read driverCardData.
        /// </summary>
        public static DriverCardImage CreateFromImage(SqlConnection sqlCon, byte[] data, DateTime? createdTime, TachoDataSources dataSource, string dataSourceName)
        {
            DriverCardImage dci = new DriverCardImage(sqlCon);
            DriverIdentification dc_driverID = null;
            
            // Assigning the field directly means GetDataDates below reuses this parse instead of
            // reading FileData again.
            dci.driverCardData = ParseDriverCard(data);
            if (dci.driverCardData == null)
                return null;

            dci.file_data = data;
            dci.file_format = "esm";
            dci.dataSource = dataSource;
            dci.dataSourceName = dataSourceName;
            // Records the version of the running application as the client version.
            dci.clientVersion = VelvoVex.ClientSettings.AppVersion.ToString();
            dci.tacho_type = TachoTypes.driver;
            dci.userLkSiteNo = Settings.tmSession.UserLkSiteNo;

            // driver ID
            dc_driverID = DriverIdentification.Create(sqlCon, dci.driverCardData);
            // A null identification leaves lk_rrid at its default, so MemberKnown stays false for
            // this image.
            if (dc_driverID != null)
            {
                dci.SetMember(dc_driverID);
            }

            // get the min and max dates
            DateTime[] dataDates = dci.GetDataDates();
            // No dated activity records means min, max and timestamp stay unset.
            if (dataDates.Length > 0)
            {
                // The dates come back sorted ascending, so the first is the earliest and the last
                // the latest. For example, records dated the 3rd, 1st and 3rd give [1st, 3rd], so
                // min is the 1st and max is the 3rd.
                dci.minDate = dataDates[0];
                dci.maxDate = dataDates[dataDates.Length - 1];
                // The timestamp is filled from maxDate only while it still holds its default
                // value.
                if (dci.timestamp == DateTime.MinValue)
                {
                    dci.timestamp = dci.maxDate.Value;
                }
            }

            // The given creation time is used only when it lies strictly between DateTime.MinValue
            // and now. A null or future time falls back to maxDate, and with no maxDate either,
            // readFromSource keeps its default.
            if (createdTime != null && createdTime < DateTime.Now && createdTime > DateTime.MinValue)
            {
                dci.readFromSource = createdTime.GetValueOrDefault();
            }
            else if (dci.maxDate != null)
            {
                dci.readFromSource = dci.maxDate.Value;
            }

            return dci;
        }

        /// <summary>
        /// A null identification is ignored. Otherwise the ids, name and site number are copied,
        /// and the identification is cached so that the DriverID getter does not create it again.
        /// </summary>
        public void SetMember(DriverIdentification driverID)
        {
            if (driverID != null)
            {
                lk_rrid = driverID.LkRRID;
                lkMemberCode = driverID.LkMemberCode;
                name = driverID.Name;

                drvVehLkSiteNo = driverID.lkSiteNo;

                this.driverID = driverID;
            }
        }

        /// <summary>
        /// Gets the number of dates for data on a DriverCard and returns them as an array.
        /// </summary>
        /// <returns>Array of datetimes of unique records in the file</returns>
        public DateTime[] GetDataDates()
        {
            // Each date is checked with Contains before it is added, so every date appears once.
            System.Collections.ArrayList dates = new System.Collections.ArrayList();
            DateTime time;

            // Parses lazily, as the DriverCardData getter does, when CreateFromImage has not
            // already filled the field.
            if (driverCardData == null)
            {
                driverCardData = DriverCardImage.ParseDriverCard(this.FileData);
            }

            foreach (CardActivityDailyRecord record in driverCardData.CardDriverActivity.ActivityDailyRecords)
            {
                // Records whose date has no value are skipped entirely.
                if (record.ActivityRecordDate.Time.HasValue)
                {
                    time = record.ActivityRecordDate.Time.Value;
                    if (!dates.Contains(time))
                        dates.Add(time);
                }
            }
            // Sorting the boxed DateTime values uses DateTime's own comparison, which gives
            // ascending order.
            dates.Sort();
            // Produces a typed DateTime array, which is empty when no record carried a date.
            return (DateTime[])dates.ToArray(typeof(DateTime));
        }

		/// <summary>
		/// Reads the bytes as a combined card without detecting the image type first; the flags
		/// only have ImageType set to CARD. Errors are written to the console and raised again.
		/// </summary>
		public static CombinedCard ParseDriverCombinedCard(byte[] data)
		{
			MemoryStream ms = new MemoryStream(data);
			PackedAlignedReaderStream par = new PackedAlignedReaderStream(ms);
			ImageFlags flags = new ImageFlags();
			flags.ImageType = EImageType.CARD;
			try
			{
				CombinedCard cc = CombinedCard.Read(flags, par);
				return cc;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Parse Card Error:");
				Console.WriteLine("-----------------------------------------------------");
				Console.WriteLine(CommonFunctions.ExceptionToString(ex));
				throw ex;
			}
			finally
			{
				// The stream is closed whether the read succeeded or threw.
				ms.Close();
				par = null;
			}
		}

        /// <summary>
        /// Detects the image type and generation, then reads the card. A G1 card is read directly,
        /// and any other generation yields the G1 part of a combined card. A detected non-card
        /// image returns null without any exception.
        /// </summary>
        public static DriverCard ParseDriverCard(byte[] data)
        {
            DriverCard driverCard = null;

            MemoryStream ms = new MemoryStream(data);
            PackedAlignedReaderStream par = new PackedAlignedReaderStream(ms);
            ImageFlags flags = new ImageFlags();

            // CreatePOCO fills flags from the bytes. It runs outside the try block, so a failure
            // here never reaches the VU fallback below.
            ImageFactory.CreatePOCO(par, out flags);
            // Detection moved the stream position, so it is rewound before the real read.
            par.Position = 0;
            try
            {
                if (flags.ImageType == EImageType.CARD)
                {
                    if (flags.Generation == EGen.G1)
                    {
                        driverCard = (DriverCard)Card.Read(flags, par);
                    }
                    else
                    {
                        // If the G1 part is not a DriverCard, the cast throws
                        // InvalidCastException, and the catch below then tries the VU route.
                        driverCard = (DriverCard)CombinedCard.Read(flags, par).G1Card;
                    }
                }
                return driverCard;
            }
            catch (Exception ex) 
            {
                Console.WriteLine("Parse Card Error:");
                Console.WriteLine("-----------------------------------------------------");
                Console.WriteLine(CommonFunctions.ExceptionToString(ex));

                try
                {
                    // The failed card read left the position somewhere in the stream, so it is
                    // rewound again for the VU read.
                    par.Position = 0;
                    VU vu = VU.Read(flags, par, true);
                    // If several card downloads are present, the last one in the list wins.
                    foreach (VuTrep vutrep in vu.VuTreps)
                    {
                        // The exact type is compared, so a subclass of VuTrepCardDownload would
                        // not be picked up.
                        if (vutrep.GetType() == typeof(VuTrepCardDownload))
                        {
                            driverCard = (DriverCard)((VuTrepCardDownload)vutrep).Card;
                        }
                    }
                    if (driverCard != null)
                        return driverCard;
                }
                catch (Exception ex2)
                {
                    Console.WriteLine("Parse Card as VU Error:");
                    Console.WriteLine("-----------------------------------------------------");
                    Console.WriteLine(CommonFunctions.ExceptionToString(ex2));
                }

                // Reached when the VU read failed or held no card download.
                throw ex; 
            }
            finally
            {
                ms.Close();
                par = null;
            }
        }
        #endregion
    }
#endregion

    /// <summary>
    /// Finds or creates card and card issue rows on the inherited sqlCon, always filtered by the
    /// current company code. getLkRrid, CheckCardType and RecordExits are inherited or library
    /// calls.
    /// </summary>
    public class DriverCardIssueManager : CardIssueManager
    {
        public DriverCardIssueManager(SqlConnection sqlCon) : base(sqlCon) { }
        /// <summary>
        /// Looks up the digital issue by the shortened card number and the card's replacement and
        /// renewal indexes. A new issue is created only when none exists but the number is already
        /// in tg_card, and the worker's current card is updated only in that case. The result is 0
        /// when the card number is not in tg_card at all.
        /// </summary>
        public int GetDigitalLkRrid(CardIdentification CardId, int lkMemCode)
        {
            int lk_rrid = 0;
            string cardNumber = string.Empty;

            cardNumber = GetDigitalCardNumber(CardId);
            // Consecutive 0 matches the value addTachoCardIssue stores, so an issue created there
            // is found here next time.
            lk_rrid = this.getLkRrid(cardNumber, "d", 0, CardId.CardNumber.CardReplacementIndex, CardId.CardNumber.CardRenewalIndex);
            if ((lk_rrid == 0) && (sqlCon.RecordExits("tg_card", "card_no", cardNumber)))
            {
                lk_rrid = addTachoCardIssue(cardNumber, "d", CardId);

                updateWtdWorkerCurrentCard(sqlCon, cardNumber, lkMemCode);
            }
            return lk_rrid;
        }

        /// <summary>
        /// Uses the member's card number for the current company, or builds one when the member has
        /// none. tg_card and tg_card_comp rows are added only for a built number. The issue is
        /// created without identification, so it has empty indexes and no dates.
        /// </summary>
        public int GetChartLkRrid(int lkMemCode)
        {
            int lk_rrid = 0;
            // Records whether the number came from tg_card_comp; false means the card rows must be
            // created before the issue.
            bool exsists = true;
            string cardNumber = string.Empty;

            cardNumber = GetMemberCardNo(lkMemCode);
            if (cardNumber == string.Empty)
            {
                cardNumber = ConstructChartCardNumber(lkMemCode);
                exsists = false;
            }
            lk_rrid = this.getLkRrid(cardNumber, "c");

            // member card not found - create one
            if (lk_rrid == 0)
            {
                if (exsists == false)
                {
                    this.addTachoCard(cardNumber, TachoTypes.analogue, lkMemCode, null);
                }
                lk_rrid = this.addTachoCardIssue(cardNumber, "c", null);
            }
            return lk_rrid;
        }

        /// <summary>
        /// Returns the first card number found for the member in the current company, or an empty
        /// string when there is none. The member code is embedded as a number, and the company code
        /// is quote-escaped.
        /// </summary>
        public string GetMemberCardNo(long lkMemCode)
        {
            string sql;
            rrDbDataReader dr;
            string cardno = string.Empty;

            sql = "SELECT card_no FROM tg_card_comp ";
            sql += "WHERE lk_mem_code = " + lkMemCode.ToString() + " ";
            sql += "AND comp_code = '" + EscapeSql(TM.Settings.tmCompany.CompanyCode) + "'";
            dr = sqlCon.Query(sql);
            // Only the first returned row is read; the query sets no order.
            if (dr.Read())
            {
                cardno = dr.GetString(0);
            }
            dr.Close();
            return cardno;
        }

        /// <summary>
        /// Drops the last two characters of the card number, so "X1234567890123" becomes
        /// "X12345678901". A value shorter than two characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetDigitalCardNumber(CardIdentification CardId)
        {
            string cardNumber = CardId.CardNumber.Val;
            int numlen = cardNumber.Length - 2;
            return cardNumber.Substring(0, numlen);
        }

        /// <summary>
        /// A cache result of 0 gives "TEMP-" plus the member code, so member 42 becomes "TEMP-42".
        /// Otherwise it gives "AT-", the company code and the internal code, so company "XY" with
        /// internal code 7 becomes "AT-XY-7".
        /// </summary>
        public string ConstructChartCardNumber(int lkmemCode)
        {
            string res = string.Empty;
            int internalCode = 0;

            internalCode = Settings.tmCache.GetMemberCode(lkmemCode, sqlCon);
            if (internalCode == 0)
            {
                res += "TEMP";
                res += "-";
                res += lkmemCode.ToString();
                return res;
            }

            res += "AT";
            res += "-";
            res += TM.Settings.tmCompany.CompanyCode;
            res += "-";
            res += internalCode.ToString();
            return res;
        }

        #region static methods
        /// <summary>
        /// Pulls the four serial number parts out of the VU identification and passes them to the
        /// formatting overload.
        /// </summary>
        public static string GetVuSerialNumber(VuTrepTechnicalData vuTechnicalData)
        {
            return GetVuSerialNumber(
                vuTechnicalData.VuIdentification.VuSerialNumber.SerialNumber,
                vuTechnicalData.VuIdentification.VuSerialNumber.MonthYear.Val,
                vuTechnicalData.VuIdentification.VuSerialNumber.Type,
                vuTechnicalData.VuIdentification.VuSerialNumber.ManufacturerCode.Val);
        }

        /// <summary>
        /// Pads the number to ten digits and writes type and manufacturer as two uppercase hex
        /// digits. For example, 1234, monthyear "x", type 10 and manucode 255 give
        /// "0000001234-x-0A-FF". A uint has at most ten digits and a byte at most two hex digits,
        /// so both fields keep a fixed width.
        /// </summary>
        public static string GetVuSerialNumber(uint number, string monthyear, byte type, byte manucode)
        {
            string serialNumber = number.ToString();
            serialNumber = serialNumber.PadLeft(10, '0');

            string serialType = type.ToString("X");
            serialType = serialType.PadLeft(2, '0');

            string serialManufacturer = manucode.ToString("X");
            serialManufacturer = serialManufacturer.PadLeft(2, '0');

            return serialNumber + "-" + monthyear + "-" + serialType + "-" + serialManufacturer;
        }

        /// <summary>
        /// Doubles single quotes for embedding inside a quoted SQL literal and maps null to an
        /// empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        #endregion

        #region methods
        /// <summary>
        /// Takes the member code and the transaction from the employee object.
        /// </summary>
        private bool addTachoCard(rrDataObjectEmployee employee, string cardNo, TachoTypes cType)
        {
            long lkMemberCode = employee.fLkMemberCode.ToInt64();
            return addTachoCard(cardNo, cType, lkMemberCode, employee.SqlTrans);
        }

        /// <summary>
        /// Inserts a tg_card row only when the number is absent, checking on sqlCon even when a
        /// transaction is given. It then commits a tg_card_comp row that links number, company and
        /// member on every call, and returns that commit's result.
        /// </summary>
        private bool addTachoCard(string cardNo, TachoTypes cType, long lkMemCode, VelvoVex.SQL.SqlConnection sqlTrans)
        {
            if (sqlCon.RecordExits("tg_card", "card_no", cardNo) == false)
            {
                rrDataObjectTachoCard dataCard;
                // A null transaction selects the non-transaction constructor; otherwise the record
                // is bound to sqlTrans.
                if (sqlTrans == null)
                {
                    dataCard = new rrDataObjectTachoCard(sqlCon, null, false);
                }
                else
                {
                    dataCard = new rrDataObjectTachoCard(sqlCon, sqlTrans);
                }
                dataCard.fCardNumber.Value = cardNo;
                // Stores the enum name, so TachoTypes.driver becomes "driver", the same text that
                // GetTachoType maps back and MergeCardIssue writes.
                dataCard.fCardType.Value = cType.ToString();
                dataCard.DbCommit();
            }

            rrDataObjectTachoCardComp dataCardComp;
            if (sqlTrans == null)
            {
                dataCardComp = new rrDataObjectTachoCardComp(sqlCon, null, false);
            }
            else
            {
                dataCardComp = new rrDataObjectTachoCardComp(sqlCon, sqlTrans);
            }
            dataCardComp.fCardNumber.Value = cardNo;
            dataCardComp.fCompanyCode.Value = TM.Settings.tmCompany.CompanyCode;
            dataCardComp.fLkMemberCode.Value = lkMemCode;
            return dataCardComp.DbCommit();
        }

        private int addTachoCardIssue(string cardNo, string cardType, CardIdentification cardId)
        {
            return addTachoCardIssue(cardNo, cardType, cardId, null);
        }

        /// <summary>
        /// Returns the existing issue's lk_rrid when one matches number, company, type, consecutive
        /// 0 and both indexes. Otherwise it creates the issue, and returns 0 if saving or
        /// committing fails. The lookup runs on sqlCon even when a transaction is given.
        /// </summary>
        private int addTachoCardIssue(string cardNo, string cardType, CardIdentification cardId, VelvoVex.SQL.SqlConnection sqlTrans)
        {
            int lk_rrid = 0;
            string sql;
            rrDbDataReader dr;
            string cardReplacementIndex = string.Empty;
            string cardRenewalIndex = string.Empty;

            // A null identification, as used for chart cards, leaves both indexes empty, and the
            // lookup then matches issues stored with empty indexes.
            if (cardId != null)
            {
                cardReplacementIndex = cardId.CardNumber.CardReplacementIndex;
                cardRenewalIndex = cardId.CardNumber.CardRenewalIndex;
            }

            sql = "SELECT lk_rrid FROM tg_card_issue ";
            sql += "WHERE card_no = '" + EscapeSql(cardNo) + "' ";
            sql += "AND comp_code = '" + EscapeSql(TM.Settings.tmCompany.CompanyCode) + "'";
            sql += "AND card_type = '" + EscapeSql(cardType) + "'";
            sql += "AND card_consecutive = '0' ";
            sql += "AND card_replacement = '" + EscapeSql(cardReplacementIndex) + "' ";
            sql += "AND card_renewal = '" + EscapeSql(cardRenewalIndex) + "' ";
            dr = sqlCon.Query(sql);
            if (dr.Read())
            {
                lk_rrid = dr.GetInt32(0);
            }
            dr.Close();

            if (lk_rrid > 0)
            {
                return lk_rrid;
            }

            rrDataObjectTachoCardIssue dataCardIssue;
            if (sqlTrans == null)
            {
                dataCardIssue = new rrDataObjectTachoCardIssue(sqlCon, null, false);
            }
            else
            {
                dataCardIssue = new rrDataObjectTachoCardIssue(sqlCon, sqlTrans);
            }

            dataCardIssue.fCompCode.Value = TM.Settings.tmCompany.CompanyCode;
            dataCardIssue.fCardNumber.Value = cardNo;
            dataCardIssue.fCardType.Value = cardType;
            dataCardIssue.fConsecutive.Value = 0;
            dataCardIssue.fReplacement.Value = cardReplacementIndex;
            dataCardIssue.fRenewal.Value = cardRenewalIndex;

            // Issue dates, authority name and member state are written only when identification is
            // available.
            if (cardId != null)
            {
                dataCardIssue.fIssueDate.Value = cardId.CardIssueDate.Time;
                dataCardIssue.fValidityBegin.Value = cardId.CardValidityBegin.Time;
                dataCardIssue.fExpiryDate.Value = cardId.CardExpiryDate.Time;
                dataCardIssue.fIssuingAuthorityName.Value = cardId.CardIssuingAuthorityName.Val;
                dataCardIssue.fIssuingMemberState.Value = (int)cardId.CardIssuingMemberState.Val;
            }

            // Because of short-circuit evaluation, the commit is attempted only after a successful
            // save, and the id is read only after both succeed.
            if ((dataCardIssue.DbSave()) && (dataCardIssue.DbCommit()))
            {
                lk_rrid = dataCardIssue.fLkRRID.ToInt32();
            }
            return lk_rrid;
        }
        
        /// <summary>
        /// Picks the most recent digital issue for the card in the current company by issue date
        /// and makes it the worker's current card. A missing or null id leaves the worker
        /// unchanged. The query runs on the connection passed in, which hides the field of the same
        /// name.
        /// </summary>
        private void updateWtdWorkerCurrentCard(SqlConnection sqlCon, string cardNo, int lkMemCode)
        {
            rrDbDataReader dr;
            string sql;
            int lkrrid = 0;

            sql = "SELECT lk_rrid FROM tg_card_issue ";
            sql += "WHERE card_no =" + SqlFunc.SqlValue(cardNo);
            sql += "AND comp_code = '" + EscapeSql(TM.Settings.tmCompany.CompanyCode) + "'";
            sql += "AND card_type = 'd' ";
            sql += "ORDER BY card_issue_date desc LIMIT 1";
            dr = sqlCon.Query(sql);
            // The DBNull check keeps a null lk_rrid from being read as an int.
            if (dr.Read() && ! dr.IsDBNull(0))
            {
                lkrrid = dr.GetInt32(0);
            }
            dr.Close();

            if (lkrrid > 0)
            {
                sql = "UPDATE wtd_worker SET ";
                sql += "card_current_lk_rrid =" + SqlFunc.SqlValue((int?)lkrrid);
                sql += "WHERE lk_mem_code =" + SqlFunc.SqlValue((int?)lkMemCode);
                sqlCon.ExecuteNoReturn(sql);
            }
        }
        /// <summary>
        /// Adds a new digital card to a member, carrying over the member's existing pre-digital card if there is one.
        /// </summary>
        /// <param name="lkMemCode">Valid member code</param>
        /// <param name="cardId">D1 CardIdentification Class</param>
        /// <param name="sqlTrans">Transaction connection to use</param>
        /// <returns>Boolean</returns>
        public bool AddNewDigitalCard(long lkMemCode, CardIdentification cardId, VelvoVex.SQL.SqlConnection sqlTrans)
        {
            bool res = false;
            string digitalCardNo = this.GetDigitalCardNumber(cardId);
            TachoTypes tachoType = TachoTypes.driver;
            string aNalogueCardNo = this.GetMemberCardNo(lkMemCode);
            // Empty means the member has no tg_card_comp row in the current company, so a fresh
            // card record is created under the digital number.
            if (aNalogueCardNo == string.Empty)
            {
                res = this.addTachoCard(digitalCardNo, tachoType, lkMemCode, sqlTrans);
            }
            else
            {
                // check existing card not driver
                if (this.CheckCardType(aNalogueCardNo, "d") == true)
                {
                    throw new Exception(Language.GetText("obj.ta.dcim.dcaattw", "Digital card already assigned to this worker!"));
                }

                // carry over details
                res = this.MergeCardIssue(aNalogueCardNo, digitalCardNo, sqlTrans);
            }

            // The issue is added only when the card step succeeded, so any failed step makes the
            // method return false.
            if (res == true)
            {
                res = (this.addTachoCardIssue(digitalCardNo, "d", cardId, sqlTrans) > 0) ? true : false;
            }

            return res;
        }

        /// <summary>
        /// Renames the existing tg_card row in place to the new number, keeps the old number in
        /// old_card_no and sets ctype to 'driver'. It does not touch tg_card_comp or tg_card_issue
        /// rows, and it returns the result of executing the update on sqlTrans.
        /// </summary>
        public bool MergeCardIssue(string oldCardNo, string newCardNo, VelvoVex.SQL.SqlConnection sqlTrans)
        {
            string sql = "UPDATE tg_card SET ";
            sql += "card_no = '" + EscapeSql(newCardNo) + "', ";
            sql += "old_card_no = '" + EscapeSql(oldCardNo) + "', ";
            sql += "ctype = 'driver' ";
            sql += "WHERE ";
            sql += "card_no = '" + EscapeSql(oldCardNo) + "'";
            return sqlTrans.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Resolves the member's card number first. A member with no card passes an empty string to
        /// the string overload.
        /// </summary>
        public bool CheckCardType(long lkMemCode, string cardType)
        {
            string cardNo = this.GetMemberCardNo(lkMemCode);
            return this.CheckCardType(cardNo, cardType);
        }
        #endregion
    }
    #region tacho enum helpers
    /// <summary>
    /// Static conversions between stored strings, local tacho enums and the web service enums.
    /// </summary>
    public class TachoEnums
    {
        /// <summary>
        /// Matches only the exact lowercase enum names. Any other text, including null or different
        /// casing, falls to default and throws a localized error.
        /// </summary>
        public static TachoTypes GetTachoType(string type)
        {
            switch (type)
            {
                case "analogue":
                    return TachoTypes.analogue;
                case "company":
                    return TachoTypes.company;
                case "control":
                    return TachoTypes.control;
                case "driver":
                    return TachoTypes.driver;
                case "vehicle":
                    return TachoTypes.vehicle;
                case "workshop":
                    return TachoTypes.workshop;
                default:
                    throw new Exception(Language.GetText("obj.ta.taenums.ta.notknown", "TachoType Not known!"));
            }

        }

        /// <summary>
        /// Unmatched text, including null, maps to unknown instead of throwing.
        /// </summary>
        public static TachoDataSources GetTachoDataSource(string source)
        {
            switch (source)
            {
                case "card_reader":
                    return TachoDataSources.card_reader;
                case "scanner":
                    return TachoDataSources.scanner;
                case "file":
                    return TachoDataSources.file;
                default:
                    return TachoDataSources.unknown;
            }
        }

		/// <summary>
		/// Maps members of the same name and sends anything else to unknown. GetEDataSource4
		/// returns exactly the same values.
		/// </summary>
		public static TM.Server.WebService4.EDataSource GetEDataSource(TachoDataSources dataSource)
		{
            switch (dataSource)
            {
                case TachoDataSources.card_reader:
                    return TM.Server.WebService4.EDataSource.card_reader;
                case TachoDataSources.scanner:
                    return TM.Server.WebService4.EDataSource.scanner;
                case TachoDataSources.file:
                    return TM.Server.WebService4.EDataSource.file;
                default:
                    return TM.Server.WebService4.EDataSource.unknown;
            }
		}

        public static TM.Server.WebService4.EDataSource GetEDataSource4(TachoDataSources dataSource)
        {
            switch (dataSource)
            {
                case TachoDataSources.card_reader:
                    return TM.Server.WebService4.EDataSource.card_reader;
                case TachoDataSources.scanner:
                    return TM.Server.WebService4.EDataSource.scanner;
                case TachoDataSources.file:
                    return TM.Server.WebService4.EDataSource.file;
                default:
                    return TM.Server.WebService4.EDataSource.unknown;
            }
        }

		/// <summary>
		/// Only driver and vehicle have a card type; every other tacho type throws. GetECardType4
		/// behaves identically.
		/// </summary>
		public static TM.Server.WebService4.ECardType GetECardType(TachoTypes tachoType)
		{
			switch (tachoType)
			{
				case TachoTypes.driver:
					return TM.Server.WebService4.ECardType.Driver;
				case TachoTypes.vehicle:
					return TM.Server.WebService4.ECardType.Vehicle;
				default:
					throw new Exception("Can't match TachoType(" + tachoType.ToString() + ") too ECardType");
			}
		}

        public static TM.Server.WebService4.ECardType GetECardType4(TachoTypes tachoType)
        {
            switch (tachoType)
            {
                case TachoTypes.driver:
                    return TM.Server.WebService4.ECardType.Driver;
                case TachoTypes.vehicle:
                    return TM.Server.WebService4.ECardType.Vehicle;
                default:
                    throw new Exception("Can't match TachoType(" + tachoType.ToString() + ") too ECardType");
            }
        }

        /// <summary>
        /// Six event modes map by name; any other mode throws a localized error that is given the
        /// mode's name.
        /// </summary>
        public static TM.Server.WebService4.EChartActivity GetEChartActivity(AnalogueEventModes mode)
        {
            switch (mode)
            {
                case AnalogueEventModes.Start:
                    return TM.Server.WebService4.EChartActivity.Start;
                case AnalogueEventModes.End:
                    return TM.Server.WebService4.EChartActivity.End;
                case AnalogueEventModes.Available:
                    return TM.Server.WebService4.EChartActivity.Available;
                case AnalogueEventModes.Driving:
                    return TM.Server.WebService4.EChartActivity.Driving;
                case AnalogueEventModes.Rest:
                    return TM.Server.WebService4.EChartActivity.Rest;
                case AnalogueEventModes.Work:
                    return TM.Server.WebService4.EChartActivity.Work;
                default:
                    throw new Exception(Language.GetText("obj.ta.taenums.aemdnm", "AnalogueEventModes ("+"%"+") does not map to a EChartActivity", mode.ToString()));
            }

        }

        /// <summary>
        /// Returns a fixed value per activity: the four activity states share 30, Transfer gives
        /// 40, and any activity not listed gives 0.
        /// </summary>
        public static int GetEChartActivitySeconds(TM.Server.WebService4.EChartActivity mode)
        {
            switch (mode)
            {
                case TM.Server.WebService4.EChartActivity.CardIn:
                    return 7;
                case TM.Server.WebService4.EChartActivity.CardOut:
                    return 8;
                case TM.Server.WebService4.EChartActivity.Start:
                    return 10;
                case TM.Server.WebService4.EChartActivity.End:
                    return 15;
                case TM.Server.WebService4.EChartActivity.Other:
                    return 20;
                case TM.Server.WebService4.EChartActivity.Work:
                case TM.Server.WebService4.EChartActivity.Rest:
                case TM.Server.WebService4.EChartActivity.Driving:
                case TM.Server.WebService4.EChartActivity.Available:
                    return 30;
                case TM.Server.WebService4.EChartActivity.Transfer:
                    return 40;
                default:
                    return 0;
            }
        }
    }
    #endregion
}
