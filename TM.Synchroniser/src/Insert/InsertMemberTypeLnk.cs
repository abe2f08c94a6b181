/*
 * Stores one downloaded member type link through the MemberTypeLnk model. The server mem_code is
 * first mapped to a local member link code. If it is absent, the member is fetched from the web
 * service, saved with InsertMember and looked up again, and a member that is still missing is
 * logged and reported as success without saving. The link is then loaded by lnk_id, given the
 * service type, type code, local member code and last update, and saved. Exceptions go to the sync
 * handler, which may restart the whole call.
 */
using System;
using VelvoVex.Data;
using Zenvavia.Model;
using VelvoVex.SQL;

namespace TM.Synchroniser.Insert
{
    public class InsertMemberTypeLnk
    {
        #region Constructors
        public InsertMemberTypeLnk()
        {
        }
        #endregion

        #region Methods
        public bool Insert(TM.Server.WebService4.WMMemberTypeLnk wmMemTypeLnk, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Insert member");

            int mem_code = 0;

            bool restart = false;
			string msg = null;
			
			try
			{
                // mem_code holds the local member link code here, not the server code; 0 means no
                // link was found.
                mem_code = TM.Settings.tmCache.GetMemberLkCode(wmMemTypeLnk.mem_code, sqlCon);

                //
                // If the mem_code doesn't match
                //
                if (mem_code == 0)
                {
                    TM.Server.tmMessage.LogWarning("Could not find mem_code for login download from server", "mem_code " + wmMemTypeLnk.mem_code.ToString(), "Synchroniser->Download", "After update M_LK from online store all Ok no error");

                    TM.Server.WebService4.WMMember tgM = new TM.Server.WebService4.TGAccess_S().SelectMember(Server.ws.Sync.SessionId, wmMemTypeLnk.mem_code);

                    if (tgM != null)
                    {
                        InsertMember insMem = new InsertMember();
                        // InsertMember's result is ignored and its SyncError replaces sError; only
                        // the second lookup decides whether to go on.
                        insMem.Insert(tgM, sqlCon, sqlTrans, out sError);
                    }

                    mem_code = TM.Settings.tmCache.GetMemberLkCode(wmMemTypeLnk.mem_code, sqlCon);

                    if (mem_code == 0)
                    {
                        TM.Server.tmMessage.LogWarning("After update from server mem_code still not found", "mem_code " + wmMemTypeLnk.mem_code.ToString(), "Synchroniser->Download", "After update M_LK from online store all Ok no error");

                        // A member that cannot be found still counts as success, so this link is
                        // skipped without failing the sync.
                        return true;
                    }
                }

                // The link is loaded by the server's lnk_id, and all the fields below are set
                // whether it existed or not.
                Zenvavia.Model.MemberTypeLnk memTypeLnk = MemberTypeLnk.LoadLnkId(sqlCon, wmMemTypeLnk.lnk_id);

                memTypeLnk.LnkID = wmMemTypeLnk.lnk_id;
                memTypeLnk.ServiceType = wmMemTypeLnk.service_type;
                memTypeLnk.TypeCode = wmMemTypeLnk.type_code;
                memTypeLnk.LkMemCode = mem_code;

                Console.WriteLine("Saving member");
                
                memTypeLnk.LastUpdate = wmMemTypeLnk.last_update;

                // Updated is cleared before Save, as in InsertMember.
                memTypeLnk.Updated = false;
                memTypeLnk.Save(sqlCon);

                return true;
			}
			catch(Exception ex)
			{
				// HandleException sets restart when the call should be retried; the retry repeats
				// the whole method, including the member lookup.
				TM.Server.ws.Sync.HandleException(ex, true, ref msg, ref restart);
				
				if(restart)
				{
					return Insert(wmMemTypeLnk, sqlCon, sqlTrans, out sError);
				}
				else
				{
                    sError.SetError(ex.Message, ex);
                    return false;
				}
			}
		}
		#endregion
	}
}
