/*
 * Records one downloaded site access entry in TbTSiteAccess using hand-built SQL on the
 * transaction connection. The server site number is mapped to a local site link number, and an
 * unknown site fails the call. It then looks up the login's link code for the login code and
 * lower-cased domain; if none is found, it fetches the login from the web service and saves it
 * with InsertLogin. A SELECT on login code, domain, company and site chooses between an UPDATE of
 * the updated flag and last update, or an INSERT of a new row. Exceptions go to the sync handler,
 * which may restart the call.
 */
using System;
using VelvoVex.Data;
using VelvoVex.SQL;

namespace TM.Synchroniser.Insert
{
    /// <summary>
    /// Inserts site access
    /// </summary>
    [Obsolete()]
    public class InsertSiteAccess
    {
        #region Constructors
        public InsertSiteAccess()
        {
        }
        #endregion

        #region Testing
        /// <summary>
        /// Inserts in to site_access table
        /// </summary>
        public bool Insert(SqlConnection sqlCon, SqlConnection sqlTrans, TM.Server.WebService4.WTDSiteAccess siteAccess, out SyncError sError)
        {
            bool restart = false;
			string msg = null;
            
            sError = new SyncError("Insert siteaccess failed");

            string sSql = string.Empty;
            bool found = false;

            try
            {
                VelvoVex.ClientSettings.Log.LogEvent("updating siteAccess for loginCode=" + siteAccess.login_code + " site_no=" + siteAccess.site_no.ToString());
                // The domain is lower-cased here, so the login query and the InsertLogin call both
                // receive it in lower case; the later ToLower calls leave it unchanged.
                siteAccess.domain = siteAccess.domain.ToLower();

				int lnSiteNo = 0, lkLoginCode = 0;

                lnSiteNo = TM.Settings.tmCache.GetSiteLkNo(siteAccess.site_no, sqlTrans);

				// A value of 0 means the site is not linked locally, so nothing is written for
				// this access.
				if(lnSiteNo == 0)
				{
					sError.SetError(VelvoVex.Language.GetText(Message.Sync.SiteNoNotFound, @"LTG_SITES record not found, cannot create site access attached to this site
					No access details Saved just now"));
					return false;
				}

                sSql = "SELECT lk_login_code FROM " + TbTLogin.Name;
				sSql += " WHERE login_code=" + SqlFunc.SqlValue(siteAccess.login_code) + " ";
				sSql += "AND domain=" + SqlFunc.SqlValue(siteAccess.domain.ToLower());
				
				lkLoginCode = sqlTrans.QueryInt32(sSql);

                // A result of 0 is treated as no local login for this code and domain. lkLoginCode
                // is not read again afterwards; the queries below filter on the downloaded login
                // code.
                if(lkLoginCode == 0)
				{
					TM.Server.tmMessage.LogWarning("Site access download, could not find Login LK record in local store", "login code " + siteAccess.login_code + " domain " + siteAccess.domain, "Synchroniser->Download", "attempt to download login from online store");
					 
					TM.Server.WebService4.WMLogin tgM = new TM.Server.WebService4.TGAccess_S().SelectLogin(Server.ws.Sync.SessionId, siteAccess.login_code, siteAccess.domain);

                    if (tgM != null)
                    {
                        InsertLogin insLog = new InsertLogin();
                        // InsertLogin's outcome is not checked, and its SyncError replaces sError.
                        insLog.Insert(tgM, sqlCon, sqlTrans, out sError);
                    }
				}
				
				//
				// Find record
				//
				sSql = "SELECT ";
				// The lookup selects all columns but is read with QueryInt32, and any value above
				// 0 counts as found.
				sSql += "* FROM " + TbTSiteAccess.Name;
				sSql += " WHERE ";
				sSql += FieldTSiteAccess.LkLoginCode + "=" + SqlFunc.SqlValue(siteAccess.login_code) + " ";
				sSql += "AND " + FieldTSiteAccess.Domain + "=" + SqlFunc.SqlValue(siteAccess.domain.ToLower()) + " ";
				sSql += "AND " + FieldTSiteAccess.CompCode + "=" + SqlFunc.SqlValue(siteAccess.comp_code) + " ";
				// The local site link number is quoted in this WHERE but unquoted in the INSERT
				// below.
				sSql += "AND " + FieldTSiteAccess.LkSiteNo + "='" + lnSiteNo + "'";
				
				if(sqlTrans.QueryInt32(sSql) > 0)
				{
					found = true;
				}
				
                // An existing row only gets updated=1 and a last update taken from the download's
                // created time. A new row gets that time as its creation date and updated=0.
                if (found)
                {
                    sSql = "UPDATE " + TbTSiteAccess.Name + " SET " + FieldTSiteAccess.Updated + "=1," + FieldTSiteAccess.LastUpdate + "=";
                    // Here the DateTimeToString output is wrapped in single quotes, unlike the
                    // other insert classes, which concatenate it without quotes.
                    sSql += "'" + VelvoVex.CommonFunctions.DateTimeToString(siteAccess.created) + "' ";

					sSql += " WHERE ";
					sSql += FieldTSiteAccess.LkLoginCode + "=" + SqlFunc.SqlValue(siteAccess.login_code) + " ";
					sSql += "AND " + FieldTSiteAccess.Domain + "=" + SqlFunc.SqlValue(siteAccess.domain.ToLower()) + " ";
					sSql += "AND " + FieldTSiteAccess.CompCode + "=" + SqlFunc.SqlValue(siteAccess.comp_code) + " ";
					sSql += "AND " + FieldTSiteAccess.LkSiteNo + "='" + lnSiteNo + "'";
                }
                else
                {
                    sSql = "INSERT INTO " + TbTSiteAccess.Name + " (";
                    sSql += FieldTSiteAccess.LkLoginCode + ",";
                    sSql += FieldTSiteAccess.Domain + ",";
                    sSql += FieldTSiteAccess.CompCode + ",";
					sSql += FieldTSiteAccess.LkSiteNo + ",";
					sSql += FieldTSiteAccess.CreationDate + ",";
                    sSql += FieldTSiteAccess.Updated + "";

                    sSql += ") VALUES (";
                    sSql += SqlFunc.SqlValue(siteAccess.login_code) + ",";
                    sSql += SqlFunc.SqlValue(siteAccess.domain.ToLower()) + ",";
                    sSql += SqlFunc.SqlValue(siteAccess.comp_code) + ",";
					sSql += lnSiteNo + ",";
                    sSql += "'" + VelvoVex.CommonFunctions.DateTimeToString(siteAccess.created) + "',0)";
                }

				// Returns the execution result. A false result leaves sError at its default text,
				// unless InsertLogin replaced it earlier.
				return sqlTrans.ExecuteNoReturn(sSql);
			}
			catch(Exception ex)
			{
				// HandleException sets restart when the call should be retried; the retry runs the
				// whole method again with the same arguments.
				TM.Server.ws.Sync.HandleException(ex, true, ref msg, ref restart);
						
				if(restart)
				{
					return Insert(sqlCon, sqlTrans, siteAccess, out sError);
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
