/*
 * Maps rows of the tg_card_issue table to field handles through rrDataObjectTachoCardIssue, and
 * formats parsed driver-card structures as printable text through TachoFunctions. Every
 * constructor passes the same table name to the base class. SetupFields then creates one field per
 * column from the name constants, giving comp_code the current company code as its default, and
 * hands over to the parent's setup last. The property getters return those handles, so they stay
 * null until SetupFields has run. Each TachoFunctions method builds a dashed block of labelled
 * lines, echoes it to the console and returns the same string.
 */
using System;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Gen1 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// This stores the driver card data in the local database.
    /// </summary>
    public class rrDataObjectTachoCardIssue : rrDataObject
    {
        #region *** constructors ***

        /// <summary>
        /// Constructor.
        /// </summary>
        public rrDataObjectTachoCardIssue(
                                    SqlConnection sqlCon,
                                    rrDbFilterCollection dbfilters,
                                    bool ReadOnly
            )
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public rrDataObjectTachoCardIssue(
                                    SqlConnection sqlCon,
                                    SqlConnection sqlTrans
            )
            : base(tbName, sqlCon, sqlTrans)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public rrDataObjectTachoCardIssue(
                                    SqlConnection sqlCon,
                                    SqlConnection sqlTrans,
                                    rrDbFilterCollection dbfilters,
                                    bool ReadOnly
            )
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
        }
        #endregion

        #region *** SetupFields ***

        /// <summary>
        /// Sets the default values for each field (the parent class populates these from the same specified table schema)
        /// </summary>
        public override void SetupFields()
        {
            // auto-generate new_auto_increment fields when adding a new record, or cloning a recordset
            this.DisplayNewAutoIncrement = false;

            // Each handle is created from its column-name constant, so a constant that differs
            // from the real column name leaves that field unmatched.
            this.f_lk_rrid = InitialiseField(sLkRrId);
            this.f_rrid = InitialiseField(sRrId);
            // The column setup for comp_code is fetched first so its DefaultValue can be set to
            // the running company's code before the field is built; a new record then starts with
            // that company rather than an empty code.
            RRColumnDetails ud = DbSetup.GetRRColumnSetup(sCompCode);
            ud.DefaultValue = TM.Settings.tmCompany.CompanyCode;
            this.f_comp_code = InitialiseField(ud);
            this.f_card_no = InitialiseField(sCardNo);
            this.f_card_type = InitialiseField(sCardType);
            this.f_card_consecutive = InitialiseField(sCardConsecutive);
            this.f_card_replacement = InitialiseField(sCardReplacement);
            this.f_card_renewal = InitialiseField(sCardRenewal);
            // Same pattern as the lines around it; the explicit this. qualifier makes no
            // difference to which method is called.
            this.f_card_issuing_member_state = this.InitialiseField(sCardIssuingMemberState);
            this.f_card_issuing_authority_name = InitialiseField(sCardIssuingAuthorityName);
            this.f_card_issue_date = InitialiseField(sCardIssueDate);
            this.f_card_validity_begin = InitialiseField(sCardValidityBegin);
            this.f_card_expiry_date = InitialiseField(sCardExpiryDate);
            this.f_created = InitialiseField(sCreated);
            this.f_last_update = InitialiseField(sLastUpdate);
            this.f_vu_manu_name = InitialiseField(sVuManuName);
            this.f_vu_manu_address = InitialiseField(sVuManuAddress);
            this.f_vu_manu_date = InitialiseField(sVuManuDate);
            this.f_vu_part_number = InitialiseField(sVuPartNumber);
            this.f_vu_approval_number = InitialiseField(sVuApprovalNumber);
            this.f_vu_software_version = InitialiseField(sVuSoftwareVersion);
            this.f_vu_software_install_date = InitialiseField(sVuSoftwareInstallDate);

            // The parent setup is called only after every handle above is assigned, so anything it
            // does with the fields sees them all in place.
            base.SetupFields();
        }

        /// <summary>
        /// Shared by all three constructors as the table this object reads and writes; it is
        /// protected so derived classes can use the same name.
        /// </summary>
        protected const string tbName = "tg_card_issue";
        /// <summary>
        /// Each constant below is the exact column name passed to InitialiseField; its spelling
        /// must match the column as stored, so "vu_software_verison" is kept as it stands.
        /// </summary>
        private const string sLkRrId = "lk_rrid";
        private const string sRrId = "rrid";
        private const string sCompCode = "comp_code";
        private const string sCardNo = "card_no";
        private const string sCardType = "card_type";
        private const string sCardConsecutive = "card_consecutive";
        private const string sCardReplacement = "card_replacement";
        private const string sCardRenewal = "card_renewal";
        private const string sCardIssuingMemberState = "card_issuing_member_state";
        private const string sCardIssuingAuthorityName = "card_issuing_authority_name";
        private const string sCardIssueDate = "card_issue_date";
        private const string sCardValidityBegin = "card_validity_begin";
        private const string sCardExpiryDate = "card_expiry_date";
        private const string sCreated = "created";
        private const string sLastUpdate = "last_update";
        private const string sVuManuName = "vu_manu_name";
        private const string sVuManuAddress = "vu_manu_address";
        private const string sVuManuDate = "vu_manu_date";
        private const string sVuPartNumber = "vu_part_number";
        private const string sVuApprovalNumber = "vu_approval_number";
        private const string sVuSoftwareVersion = "vu_software_verison";
        private const string sVuSoftwareInstallDate = "vu_software_install_date";
        #endregion

        #region *** rrDataObjectFields ***
        /// <summary>
        /// Backing handles, one per column; only SetupFields assigns them.
        /// </summary>
        private rrDataObjectField f_lk_rrid;
        private rrDataObjectField f_rrid;
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_card_no;
        private rrDataObjectField f_card_type;
        private rrDataObjectField f_card_consecutive;
        private rrDataObjectField f_card_replacement;
        private rrDataObjectField f_card_renewal;
        private rrDataObjectField f_card_issuing_member_state;
        private rrDataObjectField f_card_issuing_authority_name;
        private rrDataObjectField f_card_issue_date;
        private rrDataObjectField f_card_validity_begin;
        private rrDataObjectField f_card_expiry_date;
        private rrDataObjectField f_created;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_vu_manu_name;
        private rrDataObjectField f_vu_manu_address;
        private rrDataObjectField f_vu_manu_date;
        private rrDataObjectField f_vu_part_number;
        private rrDataObjectField f_vu_approval_number;
        private rrDataObjectField f_vu_software_version;
        private rrDataObjectField f_vu_software_install_date;

        /// <summary>
        /// Each getter only returns its handle and has no setter, so callers can use a field but
        /// cannot replace it.
        /// </summary>
        public rrDataObjectField fLkRRID
        {
            get { return f_lk_rrid; }
        }

        /// <summary>
        /// Row key of the card-issue record; GetRRID in TachoImage reads this column by matching
        /// lk_rrid.
        /// </summary>
        public rrDataObjectField fRRID
        {
            get { return f_rrid; }
        }

        /// <summary>
        /// Defaults to the current company code set up in SetupFields.
        /// </summary>
        public rrDataObjectField fCompCode
        {
            get { return f_comp_code; }
        }

        public rrDataObjectField fCardNumber
        {
            get { return f_card_no; }
        }

        public rrDataObjectField fCardType
        {
            get { return f_card_type; }
        }

        public rrDataObjectField fConsecutive
        {
            get { return f_card_consecutive; }
        }

        public rrDataObjectField fReplacement
        {
            get { return f_card_replacement; }
        }

        public rrDataObjectField fRenewal
        {
            get { return f_card_renewal; }
        }

        public rrDataObjectField fIssuingMemberState
        {
            get { return f_card_issuing_member_state; }
        }

        public rrDataObjectField fIssuingAuthorityName
        {
            get { return f_card_issuing_authority_name; }
        }

        public rrDataObjectField fIssueDate
        {
            get { return f_card_issue_date; }
        }

        public rrDataObjectField fValidityBegin
        {
            get { return f_card_validity_begin; }
        }

        public rrDataObjectField fExpiryDate
        {
            get { return f_card_expiry_date; }
        }

        public rrDataObjectField fCreated
        {
            get { return f_created; }
        }

        public rrDataObjectField fLastUpdate
        {
            get { return f_last_update; }
        }

        public rrDataObjectField fVuManufacturerName
        {
            get { return f_vu_manu_name; }
        }

        public rrDataObjectField fVuManufacturerAddress
        {
            get { return f_vu_manu_address; }
        }

        public rrDataObjectField fVuManufacturingDate
        {
            get { return f_vu_manu_date; }
        }

        public rrDataObjectField fVuPartNumber
        {
            get { return f_vu_part_number; }
        }

        public rrDataObjectField fVuApprovalNumber
        {
            get { return f_vu_approval_number; }
        }

        /// <summary>
        /// The property name carries the same spelling as its column constant.
        /// </summary>
        public rrDataObjectField fVuSoftwareVerison
        {
            get { return f_vu_software_version; }
        }

        public rrDataObjectField fVuSoftwareInstallDate
        {
            get { return f_vu_software_install_date; }
        }
        #endregion
    }
    
    /// <summary>
    /// Common function for tacho data
    /// </summary>
    public class  TachoFunctions
    {
        /// <summary>
        /// Printout driver id
        /// </summary>
        public static string PrintDriverId(DriverCardHolderIdentification DriverId)
        {
            // The block is built up by repeated concatenation, starting from an empty string.
            string rString = String.Empty;
            // The birth date arrives as three separate parts whose Val values are converted to
            // int; a part that does not convert makes Convert.ToInt32 throw before any text is
            // built.
            int year = Convert.ToInt32(DriverId.CardHolderBirthDate.Year.Val);
            int month = Convert.ToInt32(DriverId.CardHolderBirthDate.Month.Val);
            int day = Convert.ToInt32(DriverId.CardHolderBirthDate.Day.Val);

            // DateTime throws ArgumentOutOfRangeException for an impossible combination, such as
            // month 0 or 31 February, so a card with a blank or corrupt birth date fails here
            // instead of printing.
            DateTime dtHolderBirthDt =  new DateTime(year, month, day);
            rString += "------------------------------------------" + Environment.NewLine;            
            // Each labelled line is looked up by a language key, with an English default text and
            // the field value supplied alongside it.
            rString += Language.GetText("lobj.ta.tafnc.dchi", "Driver Card Holder Identification")+Environment.NewLine;            
            rString += "------------------------------------------" + Environment.NewLine;
            rString += Language.GetText("obj.ta.tafnc.hldr.srnm", "Holder Surname     : %", DriverId.CardHolderName.HolderSurname.Val) + Environment.NewLine;
            rString += Language.GetText("obj.ta.tafnc.hldr.frstnm", "Holder First Names : %", DriverId.CardHolderName.HolderFirstNames.Val) + Environment.NewLine;
            // The date is printed through DateTime.ToString, so its layout follows the current
            // culture; for 1980, 5 and 17 it includes a midnight time part, because only the date
            // was set.
            rString += Language.GetText("obj.ta.tafnc.dob", "Birth Date         : %",dtHolderBirthDt.ToString()) + Environment.NewLine;
            // The preferred-language object is passed as it is, without taking a Val or calling
            // ToString as the other lines do.
            rString += Language.GetText("obj.ta.tafnc.preflang", "Preferred Language : %",DriverId.CardHolderPreferredLanguage) + Environment.NewLine;
            rString += "------------------------------------------" + Environment.NewLine;            
            
            // The text is written to the console as well as returned, so callers that also print
            // the result show it twice.
            Console.WriteLine(rString);
            return rString;            
        }

        /// <summary>
        /// Printout card id
        /// </summary>
        public static string PrintCardId(CardIdentification CardId)
        {
            // Same layout as PrintDriverId: a header between two dashed rules, one line per field,
            // and a closing rule.
            string rString = string.Empty;

            rString += "------------------------------------------" + Environment.NewLine;            
            rString += Language.GetText("obj.ta.tafnc.crdid","Card Idenitification") + Environment.NewLine;            
            rString += "------------------------------------------" + Environment.NewLine;            
            // Member state and card number are passed as text through ToString on their Val, while
            // the authority name Val is passed as it is.
            rString += Language.GetText("obj.ta.tafnc.ims"     , "IssuingMemberState   : %",CardId.CardIssuingMemberState.Val.ToString()   ) + Environment.NewLine;
            rString += Language.GetText("obj.ta.tafnc.cnum"    , "CardNumber           : %",CardId.CardNumber.Val.ToString()              ) + Environment.NewLine;            
            rString += Language.GetText("obj.ta.tafnc.ian"     , "IssuingAuthorityName : %",CardId.CardIssuingAuthorityName.Val           ) + Environment.NewLine;
            // The three dates are taken from each value's Time member and printed with its
            // ToString.
            rString += Language.GetText("obj.ta.tafnc.isdte"   , "IssueDate            : %",CardId.CardIssueDate.Time.ToString()          ) + Environment.NewLine;
            rString += Language.GetText("obj.ta.tafnc.validbegin", "ValidityBegin        : %", CardId.CardValidityBegin.Time.ToString()   ) + Environment.NewLine;
            rString += Language.GetText("obj.ta.tafnc.exppte"  , "ExpiryDate           : %",CardId.CardExpiryDate.Time.ToString()         ) + Environment.NewLine;
            rString += "------------------------------------------" + Environment.NewLine;
            
            // Echoed to the console before returning, like the other two methods.
            Console.WriteLine(rString);

            
            return rString;

        }

        /// <summary>
        /// Formats the first-generation application identification; unlike the two methods above,
        /// its labels come from plain string concatenation with no Language lookup.
        /// </summary>
        public static string PrintAppId(Gen1.DriverCardApplicationIdentification appId)
        {
            string rString = string.Empty;
            rString += "------------------------------------------" + Environment.NewLine;
            rString += "Driver Card Application Identification" + Environment.NewLine;
            rString += "------------------------------------------" + Environment.NewLine;
            // Each value is appended directly after its label text, using ToString where called
            // and the value's implicit string conversion otherwise.
            rString += "typeOfTachoCardId       : %" + appId.TypeOfTachographCardId.ToString() + Environment.NewLine;
            rString += "cardStructureVersion    : %"+appId.CardStructureVersion.StructureVersion+Environment.NewLine;
            rString += "noOfEventsPerType       : %"+appId.NoEventsPerType+Environment.NewLine;
            rString += "noOfFaultsPerType       : %"+appId.NoFaultsPerType+Environment.NewLine;
            // The activity length range is printed through its own ToString.
            rString += "activityStructureLength : %" + appId.CardActivityLengthRange.ToString() + Environment.NewLine;
            rString += "noOfCardVehicleRecords  : %"+appId.NoOfCardVehicleRecords+Environment.NewLine;
            rString += "noOfCardPlaceRecords    : %"+appId.NoOfPlaceRecords+Environment.NewLine;
            rString += "------------------------------------------" + Environment.NewLine;
            
            // Echoes the finished block to the console and returns the same text.
            Console.WriteLine(rString);
            return rString;

        }

    }
}
