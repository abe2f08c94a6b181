/*
 * Stores one downloaded login in the local store through the Login model. It first maps the server
 * mem_code to a local member link code. If none exists, it fetches the member from the web
 * service, saves it with InsertMember and looks again; if the member is still missing, it logs a
 * warning and reports success without saving. The login is then loaded by member link and
 * lower-cased domain, its password is decrypted with a key built from the company code and session
 * id, and fields are copied before Save. Exceptions go to the sync handler, which may ask for the
 * whole call to be retried.
 */
using System;
using Zenvavia.Model;
using VelvoVex.Data;

namespace TM.Synchroniser.Insert
{
    public class InsertLogin
    {
        #region Constructors
        public InsertLogin()
        {
        }
        #endregion

        #region Methods
        public bool Insert(TM.Server.WebService4.WMLogin wmLogin, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            bool restart = false;
            string msg = null;


            sError = new SyncError("Insert login error");
            Login login;
            int lkMemCode = 0;

            try
            {
                // A value of 0 from the cache means no local member is linked to this server
                // mem_code.
                lkMemCode = TM.Settings.tmCache.GetMemberLkCode(wmLogin.mem_code, sqlCon);

                //
                // If the mem_code doesn't match
                //
                if(lkMemCode == 0)
                {
                    TM.Server.tmMessage.LogWarning("Could not find mem_code for login download from server", "mem_code " + wmLogin.mem_code.ToString(), "Synchroniser->Download","FindMemberLK from server");

                    TM.Server.WebService4.WMMember tgM = new TM.Server.WebService4.TGAccess_S().SelectMember(Server.ws.Sync.SessionId, wmLogin.mem_code);

                    if (tgM != null)
                    {
                        InsertMember insMem = new InsertMember();
                        // The member insert's result is not checked. Its error object replaces
                        // sError, and the second lookup decides what happens next.
                        insMem.Insert(tgM, sqlCon, sqlTrans, out sError);
                    }

                    lkMemCode = TM.Settings.tmCache.GetMemberLkCode(wmLogin.mem_code, sqlCon);

                    if(lkMemCode == 0)
                    {
                        TM.Server.tmMessage.LogWarning("After update from server mem_code still not found", "mem_code " + wmLogin.mem_code.ToString(), "Synchroniser->Download","FindMemberLK from server");

					    // Returning true lets the sync continue even though this login was not
					    // stored.
					    return true;
                    }
                }

                // The domain is lower-cased before the load, so the lookup and the stored value
                // use the same case.
                wmLogin.domain = wmLogin.domain.ToLower();

                //
                // load login
                //
                login = Login.LoadLkMemCode(sqlCon, lkMemCode, wmLogin.domain);

                // Domain is set only on a new login; an existing one was found by this domain
                // already.
                if(login.LocalNew)
                {
                    login.Domain = wmLogin.domain;
                }

                #region Populating login
                {
                    // The decryption key is the company code followed by the session id as text;
                    // for example, company 7 and session 42 give "742".
                    string passKey = TM.Settings.tmCompany.CompanyCode + Server.ws.Sync.SessionId.ToString();

                    login.Password = TM.Server.wsEncryption.decrypt(wmLogin.epword, passKey);

                    // When the server login code equals the mem_code as text, the local member
                    // link code is stored instead. For example, mem_code 1500 with login_code
                    // "1500" and local link 23 stores "23".
                    if (wmLogin.login_code == wmLogin.mem_code.ToString())
					{
						login.LkLoginCode = lkMemCode.ToString();
					}
					else
					{
						login.LkLoginCode = wmLogin.login_code;
					}
					
					login.LoginCode = wmLogin.login_code;
					login.LkMemCode = lkMemCode;
					login.CreationDate = wmLogin.creation_date;
					login.LastUpdate = wmLogin.last_update;
					login.ServerUpdate = false;
					// Save writes through sqlCon, not the transaction connection.
					login.Save(sqlCon);
				}
				#endregion
				
				return true;
			}
			catch(Exception ex)
			{
				// HandleException sets restart when the insert should be tried again. The retry
				// calls Insert afresh with the same arguments, so the member lookup runs again.
				TM.Server.ws.Sync.HandleException(ex, true, ref msg, ref restart);
						
				if(restart)
				{
					return Insert(wmLogin, sqlCon, sqlTrans, out sError);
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
