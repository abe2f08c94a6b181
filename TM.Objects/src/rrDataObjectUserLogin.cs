/*
 * Manages the web-domain login of a parent member together with the list of sites that login may
 * access. ConstructDbFilters selects the parent's login row in the web domain. SetupFields adds a
 * confirm-password field that is checked against the password, and InitializeChildObjects creates
 * the worker options child and loads the site list from wtd_site_access. AddSiteAccess and
 * RemoveSiteAcces change the list in memory, raise SiteAccessListChanged and mark it dirty. DbSave
 * writes those changes through SqlTrans once the base save succeeds.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using VelvoVex;
using VelvoVex.Data;
using TM.Settings;
using VelvoVex.SQL.Data;
using VelvoVex.SQL;

namespace TM.Objects
{
    public class rrDataObjectUserLogin : rrDataObjectLoginChild
    {
        private const string name = "login_user";

        /// <summary>
        /// Holds the confirm password. DbSelect copies the password into it, so a freshly loaded
        /// login passes the match check.
        /// </summary>
        private rrDataObjectField f_confirm_pass;

        /// <summary>
        /// Current site entries: loaded ones have InDatabase true, and added ones have it false.
        /// </summary>
        ArrayList sites_access_list;
        /// <summary>
        /// Entries removed since the last successful save; they are written as soft deletes and
        /// cleared only after a save succeeds.
        /// </summary>
        ArrayList SitesRemovedList;
        /// <summary>
        /// Set by any add or remove and cleared after a successful save; while it is false,
        /// SaveSiteAccessRights writes nothing.
        /// </summary>
        bool site_access_dirty;

        rrDataObjectWorkerOptionsChild workeroptions;

        public rrDataObjectUserLogin(rrDataObject ParentObject)
            : base(name, ParentObject)
        {
        }

        protected override rrDbFilterCollection ConstructDbFilters()
        {
            rrDbFilterCollection filters = new rrDbFilterCollection(this.SqlCon);
            // Restricts the login to the parent's lk_mem_code in the "web" domain.
            filters.Add("lk_mem_code", parentObject.Fields["lk_mem_code"].Value, tbName);
            filters.Add("domain", "web", tbName);
            return filters;
        }

        public ArrayList SitesAccessList
        {
            get { return sites_access_list; }
        }

        public override void SetupFields()
        {
            // default fields
            base.SetupFields();

            // extra fields
            f_confirm_pass = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("confirm_pass"), this);

            // The two handlers keep the confirm field's read-only state in step with the password
            // and fail validation when the two values differ.
            fPassword.ReadOnlyChanged += new EventHandler(f_Password_ReadOnlyChanged);
            fPassword.ValidationCheck += new rrDataObjectFieldValidate(f_Password_ValidationCheck);

        }

        public rrDataObjectField fConfirmPassword
        {
            get { return f_confirm_pass; }
        }

        public rrDataObjectWorkerOptionsChild WorkerOptions
        {
            get { return workeroptions; }
        }

        protected override void InitializeChildObjects()
        {
            workeroptions = new rrDataObjectWorkerOptionsChild(this);
            Children.Add(workeroptions);

            // The site list is loaded before base child initialisation, read through SqlTrans
            // using the login code and domain fields.
            LoadSiteAccessList();
            base.InitializeChildObjects();
        }

        public override void DbSelect(DataRow dbRow)
        {
            base.DbSelect(dbRow);
            // Runs after the base read, so the confirm field receives the password value just
            // loaded.
            fConfirmPassword.Value = fPassword.Value;
        }

        public event EventHandler SiteAccessListChanged;

        private void f_Password_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (fPassword.ReadOnly)
            {
                fConfirmPassword.SetReadOnly(true);
            }
            else
            {
                fConfirmPassword.SetReadOnly(false);
            }
        }

        private void f_Password_ValidationCheck(object sender, EventArgs e, out bool Validated)
        {
            // Both values are compared as strings; on a mismatch the user gets an info message and
            // Validated is false.
            string pass = fPassword.Value.ToString();
            string pass2 = fConfirmPassword.Value.ToString();

            if (pass == pass2)
            {
                Validated = true;
            }
            else
            {
                SendInfoMessage(Language.GetText("login.pass_dont_match", "The Passwords you have entered do not match"), Language.GetText("login.checkpasstitle", "Check Password"));
                Validated = false;
            }
        }

        private void LoadSiteAccessList()
        {
            string sql = string.Empty;
            // Both lists are recreated, so loading discards any unsaved additions and removals.
            sites_access_list = new ArrayList();
            SitesRemovedList = new ArrayList();

            // Joins access rows to site to get the site name, skips rows with lk_deleted set, and
            // orders by site name. Login code and domain pass through SqlFunc.Escape before being
            // placed in the text.
            sql += "SELECT wtd_site_access.lk_site_no, site.name, wtd_site_access.created ";
            sql += "FROM wtd_site_access INNER JOIN site ON ";
            sql += "wtd_site_access.lk_site_no = site.lk_site_no ";
            sql += "WHERE lk_deleted = false AND ";
            sql += "login_code = '" + SqlFunc.Escape(fLoginCode.ToString()) + "' AND ";
            sql += "domain = '" + SqlFunc.Escape(fDomain.ToString()) + "' ";
            sql += "ORDER BY site.name";

            rrDbDataReader data = SqlTrans.Query(sql);

            while (data.Read())
            {
                SiteAccess access = new SiteAccess();
                // Columns are read by position in SELECT order: 0 is lk_site_no, 1 is name, 2 is
                // created.
                access.LkSiteNo = data.GetInt32(0);
                access.Name = data.GetString(1);
                access.Created = data.GetDateTime(2);
                // InDatabase true means a save will not insert this entry again.
                access.InDatabase = true;
                SitesAccessList.Add(access);
            }

            data.Close();

        }

        public void AddSiteAccess(int lksiteno, string name)
        {
            AddSiteAccess(lksiteno, name, true);
        }

        /// <summary>
        /// Adds an entry with InDatabase false, so the next save inserts or revives it; SendToWeb
        /// becomes the lk_new column on insert. The two-argument overload passes true. No check for
        /// an existing entry with the same site number is made here.
        /// </summary>
        public void AddSiteAccess(int lksiteno, string name, bool SendToWeb)
        {
            SiteAccess newaccess = new SiteAccess();
            newaccess.LkSiteNo = lksiteno;
            newaccess.Name = name;
            newaccess.InDatabase = false;
            newaccess.SendToWeb = SendToWeb;
            SitesAccessList.Add(newaccess);
            // Sort uses ArrayList's default comparer, so the order comes from SiteAccess's own
            // comparison.
            SitesAccessList.Sort();
            OnSiteAccessListChanged();
            site_access_dirty = true;
        }

        public void RemoveSiteAcces(long lksiteno)
        {
            // Removes only the first entry with this site number. The break right after Remove is
            // needed because continuing a foreach over an ArrayList after changing it throws
            // InvalidOperationException.
            foreach (SiteAccess a in SitesAccessList)
            {
                if (a.LkSiteNo == lksiteno)
                {
                    // The entry goes to the removed list even if it was added after the last save,
                    // so the save still issues its soft-delete update.
                    SitesRemovedList.Add(a);
                    SitesAccessList.Remove(a);
                    OnSiteAccessListChanged();
                    site_access_dirty = true;
                    break;
                }
            }
        }

        private void OnSiteAccessListChanged()
        {
            if (SiteAccessListChanged != null)
            {
                SiteAccessListChanged(this, new EventArgs());
            }
        }

        public override bool DbSave()
        {
            // The && short-circuits, so site access is written only when the base save returns
            // true.
            return base.DbSave() && SaveSiteAccessRights();
        }

        private bool SaveSiteAccessRights()
        {
            try
            {
                // No add or remove since the last successful save means there is nothing to write,
                // and this counts as success.
                if (!site_access_dirty)
                {
                    return true;
                }

                foreach (SiteAccess a in SitesRemovedList)
                {
                    // Removal is a soft delete: lk_deleted is set true for the matching login,
                    // domain, company and site.
                    string sql = "UPDATE wtd_site_access " +
                        "SET lk_deleted = true WHERE " +
                        "login_code = " + fLoginCode.SqlValue() + " AND " +
                        "domain = " + fDomain.SqlValue() + " AND " +
                        "comp_code = '" + SqlFunc.Escape(tmCompany.CompanyCode) + "' AND " +
                        "lk_site_no = '" + a.LkSiteNo + "'";
                    SqlTrans.ExecuteNoReturn(sql);
                }
                ArrayList stored = new ArrayList();

                foreach (SiteAccess i in SitesAccessList)
                {
                    if (!i.InDatabase)
                    {
                        bool exists = false;
                        // count(*) is cast to integer because PostgreSQL returns bigint for count,
                        // and the result is read with GetInt32.
                        string sql = "SELECT count(*)::integer FROM wtd_site_access WHERE " +
                            "login_code = " + fLoginCode.SqlValue() + " AND " +
                            "domain = " + fDomain.SqlValue() + " AND " +
                            "comp_code = '" + SqlFunc.Escape(tmCompany.CompanyCode) + "' AND " +
                            "lk_site_no = '" + i.LkSiteNo + "'";
                        rrDbDataReader a = SqlTrans.Query(sql);
                        if (a.Read())
                        {
                            if (a.GetInt32(0) > 0)
                            {
                                exists = true;
                            }
                        }
                        a.Close();
                        // An existing row, including one soft-deleted earlier, is revived by
                        // clearing lk_deleted instead of being inserted a second time.
                        if (exists)
                        {
                            sql = "UPDATE wtd_site_access set " +
                                "lk_deleted = FALSE WHERE " +
                                "login_code = " + fLoginCode.SqlValue() + " AND " +
                                "domain = " + fDomain.SqlValue() + " AND " +
                                "comp_code = '" + SqlFunc.Escape(tmCompany.CompanyCode) + "' AND " +
                                "lk_site_no = '" + i.LkSiteNo + "'";
                        }
                        else
                        {
                            // A new row records SendToWeb in lk_new.
                            sql = "INSERT INTO wtd_site_access (login_code, domain, comp_code, lk_site_no, lk_new) VALUES (" +
                                fLoginCode.SqlValue() + ", " +
                                fDomain.SqlValue() + ", '" +
                                SqlFunc.Escape(tmCompany.CompanyCode) + "', '" +
                                i.LkSiteNo + "', " +
                                i.SendToWeb.ToString() + ")";
                        }
                        SqlTrans.ExecuteNoReturn(sql);
                        // The entry is marked as stored once all statements succeed, so a later save does not write it again.
                        stored.Add(i);
                    }
                }

                // The removed list is cleared and added entries are marked as stored only here,
                // after every statement has run. A failed save therefore keeps both lists intact
                // and site_access_dirty true for a retry.
                SitesRemovedList.Clear();
                foreach (SiteAccess s in stored)
                {
                    s.InDatabase = true;
                }
                site_access_dirty = false;

                return true;

            }
            catch (Exception ex)
            {
                string err = CommonFunctions.ExceptionToString(ex);
                SendInfoMessage(err, "SaveSiteAccessRights: Exception");
                // Any exception is shown as an info message, then DbRollback is called and false
                // is returned.
                this.DbRollback();
                return false;
            }
        }
    }
}
