/*
 * Builds a snapshot of a driver by joining the name and birth date read from a digital driver card
 * with the member record that the card is linked to for the current company. Create resolves the
 * card number, finds the member through tg_card_comp and fetches the lk_rrid. It then loads the
 * member, site, department and assessment columns and compares them with the card, setting the
 * access and match flags. CreateAnon fills the member fields from the card alone and does not
 * touch the database. Refresh reruns the member load on an existing instance, and StatusWarning
 * and AssessmentValid sum up the loaded values for callers.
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
    /// A data class to hold all of the data needed about a vehicle driver
    /// </summary>
    public class DriverIdentification
    {
        /// <summary>
        /// Private, so instances come only from the factory methods.
        /// </summary>
        private DriverIdentification() { }

        /// <summary>
        /// Takes the card and holder identification from a Gen1 driver card. The cast expects
        /// Identification to be a DriverCardIdentification, and this overload has no handler of its
        /// own if it is not.
        /// </summary>
        public static DriverIdentification Create(SqlConnection sqlCon, DriverCard dcard)
        {
            VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIdentification cardId = dcard.Identification.CardIdentification;
            VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardHolderIdentification driverId = ((VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardIdentification)dcard.Identification).DriverCardHolderIdentification;

            return Create(sqlCon, cardId, driverId);
        }

        /// <summary>
        /// Returns null when the card number is not linked to a member of tmCompany.CompanyCode.
        /// Any exception, such as int.Parse on a non-numeric birth date part or an impossible date
        /// like day 31 of month 2, is logged and rethrown. The member code must be set before
        /// GetDigitalLkRrid and loadMemberDetails, because both use it.
        /// </summary>
        public static DriverIdentification Create(SqlConnection sqlCon, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIdentification cardId, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardHolderIdentification driverId)
        {
            try
            {
                DriverIdentification dId = new DriverIdentification();
                DriverCardIssueManager issueTrackingData = new DriverCardIssueManager(sqlCon);

                dId.cardFirstname = tmFunctions.CleanName(driverId.CardHolderName.HolderFirstNames.Val);
                dId.cardSurname = tmFunctions.CleanName(driverId.CardHolderName.HolderSurname.Val);

                int year = int.Parse(driverId.CardHolderBirthDate.Year.Val);
                int month = int.Parse(driverId.CardHolderBirthDate.Month.Val);
                int day = int.Parse(driverId.CardHolderBirthDate.Day.Val);

                dId.cardDateOfBirth = new DateTime(year, month, day);

                dId.cardNo = issueTrackingData.GetDigitalCardNumber(cardId);

                // A zero code means tg_card_comp has no row for this card and company, so nothing
                // else is loaded.
                dId.lkMemberCode = dId.getCardsLkMemCode(sqlCon, dId.cardNo);
                if (dId.lkMemberCode == 0) return null;

                dId.lkrrid = issueTrackingData.GetDigitalLkRrid(cardId, dId.lkMemberCode);

                dId.loadMemberDetails(sqlCon);

                return dId;
            }
            catch (Exception ex)
            {
                tmMessage.LogError(ex, "CardDriverDetails.Create");
                throw ex;
            }
        }

        /// <summary>
        /// Copies the card values into the member fields too. No member code, lk_rrid, site or
        /// department is loaded and checkDriverStatus is not run, so the access and match flags
        /// keep their true defaults. The card number is taken as read rather than through
        /// GetDigitalCardNumber.
        /// </summary>
        public static DriverIdentification CreateAnon(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIdentification cardId, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardHolderIdentification driverId)
        {
            try
            {
                DriverIdentification dId = new DriverIdentification();

                dId.cardFirstname = tmFunctions.CleanName(driverId.CardHolderName.HolderFirstNames.Val);
                dId.cardSurname = tmFunctions.CleanName(driverId.CardHolderName.HolderSurname.Val);

                int year = int.Parse(driverId.CardHolderBirthDate.Year.Val);
                int month = int.Parse(driverId.CardHolderBirthDate.Month.Val);
                int day = int.Parse(driverId.CardHolderBirthDate.Day.Val);

                dId.cardDateOfBirth = new DateTime(year, month, day);
                dId.firstName = dId.CardFirstname;
                dId.surname = dId.CardSurname;
                dId.dateOfBirth = dId.cardDateOfBirth;

                dId.cardNo = cardId.CardNumber.Val;

                return dId;
            }
            catch (Exception ex)
            {
                tmMessage.LogError(ex, "CardDriverDetails.CreateAnon");
                throw ex;
            }
        }

        /// <summary>
        /// finishDate and dateOfBirth are reset first so that null columns on a refresh do not keep
        /// old values. The other fields are not reset, so when the inner joins return no row (for
        /// example a member without a wtd_worker, site or department row) those fields keep what
        /// they held. Only the first row is read.
        /// </summary>
        private void loadMemberDetails(SqlConnection sqlCon)
        {
            finishDate = DateTime.MinValue;
            dateOfBirth = DateTime.MinValue;

            string qry = "SELECT mem_code, c_name, s_name, dob, employee_type, ";
            qry += "member.lk_site_no, site.site_no, site.name, finish_date, ";
            qry += "wtd_dept, wtd_departments.dept, assessment_pass, assessment_expiry_date, assessment_category, ";
            qry += "assessment_name, assessment_grade, prohibited ";
            qry += "FROM member ";
            qry += "INNER JOIN wtd_worker ON member.lk_mem_code = wtd_worker.lk_mem_code ";
            qry += "INNER JOIN site ON member.lk_site_no = site.lk_site_no ";
            qry += "INNER JOIN wtd_departments ON wtd_worker.wtd_dept = wtd_departments.lk_id ";
            qry += "WHERE member.lk_mem_code = '" + lkMemberCode.ToString() + "'";

            rrDbDataReader drdr = sqlCon.Query(qry);

            if (drdr.Read())
            {
                if (!drdr.IsDBNull(0)) memberCode = drdr.GetInt32(0);
                firstName = drdr.GetString(1);
                surname = drdr.GetString(2);
                if (!drdr.IsDBNull(3)) dateOfBirth = drdr.GetDateTime(3);

                string sEmpType = drdr.GetString(4);
                // An empty employee type leaves employeeType as it was.
                if (sEmpType != String.Empty) employeeType = (EmploymentTypes)CommonFunctions.StringToEnum(typeof(EmploymentTypes), sEmpType);

                if (!drdr.IsDBNull(5)) lksiteNo = drdr.GetInt32(5);
                if (!drdr.IsDBNull(6)) siteNo = drdr.GetInt32(6);
                siteName = drdr.GetString(7);
                if (!drdr.IsDBNull(8)) finishDate = drdr.GetDateTime(8);

                lkDeptId = drdr.GetInt64(9);
                deptName = drdr.GetString(10);

                AssessmentPass = drdr.GetBoolean(11);
                AssessmentExpiry = SqlFunc.ReadNullDate(drdr, 12);
                AssessmentCategory = drdr[13].ToString();
                AssessmentName = drdr[14].ToString();
                AssessmentGrade = drdr[15].ToString();
                Prohibited = drdr.GetBoolean(16);
            }

            drdr.Close();

            // AssessmentRequired is set only for Normal, Agency and Casual. Any other type leaves
            // it as it was, which is false on a new instance.
            switch (EmployeeType)
            {
                case EmploymentTypes.Normal:
                    AssessmentRequired = CompanyRegistry.PassportEnabledPermanent(sqlCon, tmCompany.CompanyCode);
                    break;
                case EmploymentTypes.Agency:
                    AssessmentRequired = CompanyRegistry.PassportEnabledAgency(sqlCon, tmCompany.CompanyCode);
                    break;
                case EmploymentTypes.Casual:
                    AssessmentRequired = CompanyRegistry.PassportEnabledCasual(sqlCon, tmCompany.CompanyCode);
                    break;
            }
            

            // Runs after the reader is closed and the fields are filled, since the checks read
            // lkSiteNo, lkDeptId, the names and the birth date.
            checkDriverStatus();
        }

        /// <summary>
        /// Refresh the driver information from the data store.
        /// </summary>
        /// <param name="sqlCon"></param>
        public void Refresh(SqlConnection sqlCon)
        {
            loadMemberDetails(sqlCon);
        }
        
        /// <summary>
        /// Without session access rights, the site and department flags keep their current values,
        /// which are true by default. The birth date check is exact DateTime equality, so a null
        /// database date (left at MinValue) or a stored time of day counts as a mismatch.
        /// </summary>
        private void checkDriverStatus()
        {
            if (tmSession.AccessRights!= null)
            {
                accessToSite = tmSession.AccessRights.HasAccessToLkSite(lkSiteNo);
                accessToDept = tmSession.AccessRights.HasAccessToLkDept(lkDeptId);
            }

            nameMatch = compareNames();

            dobMatch = (dateOfBirth == cardDateOfBirth);
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the member names with the cleaned card names.
        /// </summary>
        private bool compareNames()
        {
            if (firstName != cardFirstname) return false;
            if (surname != cardSurname) return false;
            return true;
        }

        /// <summary>
        /// Returns the first lk_mem_code that links the card to the current company, or 0 when
        /// there is none.
        /// </summary>
        private int getCardsLkMemCode(SqlConnection sqlCon, string card_no)
        {
            string qry;
            rrDbDataReader drdr;
            int lkmemcode = 0;

            qry = "SELECT lk_mem_code FROM tg_card_comp ";
            qry += "WHERE card_no = " + SqlFunc.SqlValue(card_no) + " ";
            qry += "AND comp_code = " + SqlFunc.SqlValue(tmCompany.CompanyCode);

            drdr = sqlCon.Query(qry);
            if (drdr.Read())
            {
                lkmemcode = drdr.GetInt32(0);
            }

            drdr.Close();

            return lkmemcode;
        }

        public int LkMemberCode { get { return lkMemberCode; } }
        public int MemberCode { get { return memberCode; } }
        public int LkRRID { get { return lkrrid; } }

        public bool AssessmentRequired { get; private set; }

        public bool AssessmentPass { get; private set; }

        public DateTime? AssessmentExpiry { get; private set; }
        /// <summary>
        /// True when the assessment is passed and its expiry date is today or later, or when it is
        /// passed with no expiry. The time of day is dropped, so an expiry of today gives true and
        /// one of yesterday gives false.
        /// </summary>
        public bool AssessmentValid 
        { 
            get 
            {
                if (AssessmentPass)
                {
                    if (AssessmentExpiry.HasValue)
                    {
                        DateTime dt = AssessmentExpiry.Value.Date;
                        if (dt < DateTime.Now.Date) return false;
                        return true;
                    }
                    else return true; // Assessment exam done, and no expiry date set - therefore no expiry date.
                }
                else return false;
            }
        }

        public String CardNo { get { return cardNo; } }

        public String Surname { get { return surname; } }
        public String FirstName { get { return firstName; } }

        public DateTime DateOfBirth { get { return dateOfBirth; } }

        public EmploymentTypes EmployeeType { get { return employeeType; } }

        public int lkSiteNo { get { return lksiteNo; } }
        public int SiteNo { get { return siteNo; } }
        public String SiteName { get { return siteName; } }


        public DateTime FinishDate { get { return finishDate; } }

        public long LkDeptId { get { return lkDeptId; } }
        public String DeptartmentName { get { return deptName; } }

        public string AssessmentCategory { get; private set; }
        public string AssessmentName { get; private set; }
        public string AssessmentGrade { get; private set; }

        public String CardSurname { get { return cardSurname; } }
        public String CardFirstname { get { return cardFirstname; } }

        public DateTime CardDateOfBirth { get { return cardDateOfBirth; } }

        /// <summary>
        /// Built from the member names, which CreateAnon copies from the card.
        /// </summary>
        public string Name { get { return firstName + " " + surname; } }

        //_______________________________________ Date Integrity

        public bool IsCurrent 
        {
            // MinValue stands for no finish date, so the member counts as current. Otherwise the
            // comparison includes the time, so a finish date at midnight today is already past.
            get 
            {
                if (finishDate == DateTime.MinValue) return true;
                return finishDate > DateTime.Now; 
            }
        }

        //_______________________________________ Business Rules

        public bool AccessToSite { get{ return accessToSite;}  }
        public bool AccessToDept { get{ return accessToDept;}  }

        public bool CardNameMatch { get { return nameMatch; } }
        public bool CardDobMatch { get { return dobMatch; } }

        /// <summary>
        /// True when any access, date or card match check fails. Prohibited and AssessmentValid are
        /// not part of it.
        /// </summary>
        public bool StatusWarning
        {
            get
            {
                if (!AccessToSite) return true;
                if (!AccessToDept) return true;

                if (!IsCurrent) return true;

                if (!CardNameMatch) return true;
                if (!CardDobMatch) return true;

                return false;
            }
        }

        public bool Prohibited { get; private set; }

        private int lkMemberCode = 0;
        private int memberCode = 0;
        private int lkrrid = 0;

        private string cardNo = String.Empty;
        private string surname = String.Empty;
        private string firstName = String.Empty;
        private DateTime dateOfBirth = DateTime.MinValue;
        private EmploymentTypes employeeType;
        private int lksiteNo = 0;
        private int siteNo = 0;
        private string siteName = String.Empty;
        private DateTime finishDate = DateTime.MinValue;
        private long lkDeptId = 0;
        private string deptName = String.Empty;

        private string cardSurname = String.Empty;
        private string cardFirstname = String.Empty;
        private DateTime cardDateOfBirth = DateTime.MinValue;

        /// <summary>
        /// These start true, so a driver whose checks never ran gets no warning from them.
        /// </summary>
        private bool accessToSite = true;
        private bool accessToDept = true;
        private bool nameMatch = true;
        private bool dobMatch = true;
    }
}
