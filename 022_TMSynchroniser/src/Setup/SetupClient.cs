using System;
using VelvoVex;
using VelvoVex.SQL;
using TM.Settings;

namespace TM.Synchroniser.Setup
{
    /// <summary>
    /// First-run setup of a client against the server: the company and login that frmSetupLogin
    /// verified are kept as the company's set-up row, then a full synchronisation fills the local
    /// database (the server gives the client its id on the first session).
    /// </summary>
    public class SetupClient
    {
        SqlConnection sqlCon;
        SynchroniserStatus syncState;

        public SetupClient(SqlConnection sqlCon, SynchroniserStatus syncState)
        {
            this.sqlCon = sqlCon;
            this.syncState = syncState;
        }

        /// <summary>Runs the setup in the progress window; true when it completed.</summary>
        public bool RunSetup(string compCode, string user, string pass)
        {
            frmSyncProgress progress = new frmSyncProgress(this, SyncProgressOptions.Setup, syncState, compCode, user, pass);
            progress.ShowDialog();
            return progress.CompletedSuccessfully;
        }

        public bool RunSetup(SynchroniserProgress progress, string compCode, string user, string pass)
        {
            try
            {
                sqlCon.ExecuteNoReturn("INSERT INTO company_flags (comp_code) SELECT " + SqlFunc.SqlValue(compCode)
                    + " WHERE NOT EXISTS (SELECT 1 FROM company_flags WHERE comp_code = " + SqlFunc.SqlValue(compCode) + ")");
                sqlCon.ExecuteNoReturn("UPDATE company_flags SET company_setup = true, soap_user = " + SqlFunc.SqlValue(user)
                    + ", soap_password = " + SqlFunc.SqlValue(pass) + " WHERE comp_code = " + SqlFunc.SqlValue(compCode));
                tmCompany.Load(sqlCon, compCode);
                ClientSettings.UserName = user;
                ClientSettings.Password = pass;
                TM.Server.ws.ResetSessions();

                Synchroniser sync = new Synchroniser(sqlCon, syncState);
                bool ok = sync.RunSynchroniser(RunBy.Setup, progress, true);
                sync.Close();
                return ok;
            }
            catch (Exception ex)
            {
                TM.Server.tmMessage.LogError(ex, "SetupClient.RunSetup");
                return false;
            }
        }
    }
}
