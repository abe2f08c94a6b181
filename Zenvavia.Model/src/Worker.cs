/*
 * Groups a Member, its MemberTypeLnk and a WtdWorker into one worker that is loaded by a single
 * LkMemCode and saved in one transaction.
 */
using System;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class Worker
    {
        Member member;
        MemberTypeLnk memberTypeLnk;
        WtdWorker wtdWorker;
        
        /// <summary>
        /// A new worker's link is preset to service type WTD and type code A; WTD is the same
        /// service type Load asks for.
        /// </summary>
        public Worker()
        {
            Member = new Member();
            MemberTypeLnk = new MemberTypeLnk();
            MemberTypeLnk.ServiceType = "WTD";
            MemberTypeLnk.TypeCode = "A";

            WtdWorker = new WtdWorker();
        }
        
        public Member Member
        {
            get { return member; }
            set { member = value; }
        }
        
        public MemberTypeLnk MemberTypeLnk
        {
            get { return memberTypeLnk; }
            set { memberTypeLnk = value; }
        }
        
        public WtdWorker WtdWorker
        {
            get { return wtdWorker; }
            set { wtdWorker = value; }
        }

        /// <summary>
        /// Member is saved first because its LkMemCode is copied into the link and the WtdWorker
        /// whenever theirs is still 0, tying all three rows to the same member. Commit runs only
        /// after all three saves have returned.
        /// </summary>
        public void Save(SqlConnection sqlCon)
        {
            sqlCon.BeginTransaction();

            Member.Save(sqlCon);
            if (MemberTypeLnk.LkMemCode == 0)
            {
                MemberTypeLnk.LkMemCode = (int)Member.LkMemCode;
            }
            MemberTypeLnk.Save(sqlCon);

            if (WtdWorker.LkMemCode == 0)
            {
                WtdWorker.LkMemCode = (int)Member.LkMemCode;
            }
            WtdWorker.Save(sqlCon);

            sqlCon.Commit();
        }

        public static Worker LoadLkMemCode(SqlConnection sqlCon, int lkmemcode, string compcode)
        {
            Worker worker = new Worker();
            worker.Load(sqlCon, lkmemcode, compcode);

            return worker;
        }

        /// <summary>
        /// Replaces all three parts with freshly loaded objects, so the constructor's defaults do
        /// not survive a load.
        /// </summary>
        void Load(SqlConnection sqlCon, int lkmemcode, string compcode)
        {
            Member = Member.LoadLkMemCode(sqlCon, lkmemcode, compcode);
            MemberTypeLnk = MemberTypeLnk.LoadLkMemCode(sqlCon, lkmemcode, "WTD");
            WtdWorker = WtdWorker.LoadLkMemCode(sqlCon, lkmemcode);
        }
    }
}
