using System;
using Npgsql;
using VelvoVex;
using VelvoVex.SQL;
using TM.Settings;
using TM.Server;
using TM.Server.WebService4;

namespace TM.Synchroniser.Setup
{
    /// <summary>
    /// First-run setup of a client against the server: the company and login that frmSetupLogin
    /// verified are kept as the company's set-up row, the client registers with the server (its
    /// first session gives it its client id) and the company and its subscription are filled from
    /// the server; the login is kept as a local login (the admin login's), with the domain and
    /// member of the server's answer. The rest of the data comes with the synchronisations the
    /// start then requires.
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

                TGAccess_S server = new TGAccess_S();
                WMCompany company = server.SelectCompany(TM.Server.ws.Sync.SessionId, compCode, wsData.NullDate);
                tmCompany.AddCompany(sqlCon, compCode, company == null ? compCode : company.name);
                WMSubscription sub = server.SelectSubscription(TM.Server.ws.Sync.SessionId, compCode, tmConvert.GetTMServiceCode(tmPartnerType.RTD), wsData.NullDate);
                tmCompany.UpdateMembership(sqlCon, compCode, sub.membership_status, null, null, sub.membership_on_stop, sub.demo_length,
                    wsData.IsNullDate(sub.demo_expiry) ? (DateTime?)null : sub.demo_expiry, wsData.NullDate);
                tmCompany.UpdateServiceDetails(sqlCon, compCode, sub.service_code, sub.country_code, sub.service_name, sub.service_product_name);
                NpgsqlCommand login = new NpgsqlCommand("INSERT INTO login (login_code, domain) SELECT :user, :domain WHERE NOT EXISTS (SELECT 1 FROM login WHERE login_code = :user AND domain = :domain); "
                    + "UPDATE login SET pword = :pass, lk_mem_code = :lkmemcode WHERE login_code = :user AND domain = :domain");
                login.Parameters.AddWithValue("user", user);
                login.Parameters.AddWithValue("pass", pass);
                login.Parameters.AddWithValue("domain", tmSession.UserDomain.ToLower());
                login.Parameters.AddWithValue("lkmemcode", tmCache.GetMemberLkCode(tmSession.UserMemCode, sqlCon));
                sqlCon.Execute(login);
                tmCompany.Load(sqlCon, compCode);
                return tmSettings.IsClientSetup(sqlCon);
            }
            catch (Exception ex)
            {
                TM.Server.tmMessage.LogError(ex, "SetupClient.RunSetup");
                return false;
            }
        }
    }
}
