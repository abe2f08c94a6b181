/*
 * Copies one downloaded member onto the local Member model and saves it. The member is loaded by
 * mem_code and company code, and every field is overwritten from the download. Optional dates and
 * ids pass through GetNullDate and GetNullInt, and the customer contract and site numbers are
 * translated to local link ids through the cache. A site that does not resolve stops the save and
 * returns false. The elapsed time is written to the console whether the call succeeds, fails or
 * throws.
 */
using System;
using VelvoVex.Data;
using Zenvavia.Model;

namespace TM.Synchroniser.Insert
{
    public class InsertMember
    {
        #region Constructors
        public InsertMember()
        {
        }
        #endregion

        #region Methods
        public bool Insert(TM.Server.WebService4.WMMember wmMember, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Insert member");

            Member member;
            System.DateTime Start = System.DateTime.Now;

            try
            {
                // There is no LocalNew check, so the fields below are set the same way whether the
                // member existed or not.
                member = Member.LoadMemCode(sqlCon, wmMember.mem_code, wmMember.comp_code);

                member.MemCode = wmMember.mem_code;
                member.FirstName = wmMember.c_name;
                member.Surname = wmMember.s_name;
                member.Gender = wmMember.gender;
                member.Title = wmMember.title;
                member.CompCode = wmMember.comp_code;
                member.Phone = wmMember.phone;
                member.Email = wmMember.email;
                member.Mobile = wmMember.mobile;
                member.Fax = wmMember.fax;
                member.OnStop = wmMember.on_stop;
                member.DateOfBirth = TM.Server.wsData.GetNullDate(wmMember.dob);
                member.EmployeeNumber = wmMember.employee_number;
                member.StartDate = TM.Server.wsData.GetNullDate(wmMember.start_date);
                member.FinishDate = TM.Server.wsData.GetNullDate(wmMember.finish_date);
                member.LastEmployDataDate = TM.Server.wsData.GetNullDate(wmMember.tg_last_employ_data_date);
                member.SupervisorMemCode = TM.Server.wsData.GetNullInt(wmMember.supervisor_mem_code);
                member.PreferredLanguage = wmMember.preferred_language;
                member.FeedbackCount = wmMember.feedback_count;
                member.FeedbackRatingSum = wmMember.feedback_rating_sum;
                member.FeedbackBadCount = wmMember.feedback_bad_count;
                // The server's customer contract id is turned into the local link rec id through
                // the cache on sqlCon.
                member.LkCustomerContract = TM.Server.wsData.GetNullInt(TM.Settings.tmCache.GetCustomerContractLkRecId(wmMember.tg_customer_contract, sqlCon));
                
                member.CreationDate = wmMember.creation_date;
                member.LastUpdate = wmMember.last_update;

                member.Updated = false;

                // The site lookup uses the transaction connection, unlike the customer contract
                // lookup above, which uses sqlCon.
                int siteLknMO = TM.Settings.tmCache.GetSiteLkNo(wmMember.site_no, sqlTrans);

                // Only a positive link number is accepted; 0 or less means the site is not known
                // locally, and the member is not saved.
                if (siteLknMO > 0)
                {
                    member.LkSiteNo = siteLknMO;
                }
                else
                {
                    sError.SetError(VelvoVex.Language.GetText(Message.Member.Type.CouldNotFindSite, "Site not found, Site No=", wmMember.site_no.ToString(), wmMember.mem_code.ToString()));
                    return false;
                }

                // Save writes through sqlCon; the transaction connection is used here only for the
                // site lookup.
                member.Save(sqlCon);

                return true;
            }
            catch (Exception ex)
            {
                sError.SetError(ex.Message, ex);

                return false;
            }
            finally
            {
                // The finally block runs on every exit, including the early return for a missing
                // site, so the timing is always printed.
                TimeSpan span = System.DateTime.Now.Subtract(Start);
                Console.WriteLine("MemberInsert time: " + span.TotalMilliseconds.ToString() + " ms");
                Console.WriteLine();
            }
        }
        #endregion
    }
}
