/*
 * Holds one site as a number and a name, plus flags for whether it is in the database and whether
 * it goes to the web, and the time it was created. Instances sort by name through IComparable.
 */
using System;
using TM.Settings;

namespace TM.Objects
{
    public class SiteAccess : IComparable
    {
        private int lk_site_no;
        private string name;
        private bool in_database;
        private bool send_to_web;
        /// <summary>
        /// Set when the object is built, so each instance records its own construction time unless
        /// Created is later assigned.
        /// </summary>
        private DateTime created = DateTime.Now;

        public SiteAccess()
        {
        }

        public SiteAccess(int lksiteno, string sitename)
        {
            LkSiteNo = lksiteno;
            Name = sitename;
        }

        public int LkSiteNo
        {
            get { return lk_site_no; }
            set { lk_site_no = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool InDatabase
        {
            get { return in_database; }
            set { in_database = value; }
        }

        public bool SendToWeb
        {
            get { return send_to_web; }
            set { send_to_web = value; }
        }

        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Orders by name using string.CompareTo, which compares by the current culture. Any
        /// argument that is not a SiteAccess, null included, returns 0 and so ranks as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SiteAccess)
            {
                SiteAccess sa = (SiteAccess)obj;
                return name.CompareTo(sa.name);
            }
            return 0;
        }

        #endregion
    }
}
