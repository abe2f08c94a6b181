using System;

namespace VelvoVex.SQL.Data
{
    /// <summary>
    /// Runs a setup query through a series of fallback conditions and returns the reader of the
    /// first attempt that has rows.
    /// </summary>
    public class clsSetup
    {
        private SqlConnection sqlCon;

        public clsSetup(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
        }

        /// <summary>
        /// GetFromSchemaLanguage()
        /// From the Supplied SQL, use the 
        /// Language and Schema to try and 
        /// get the most suitable Setup details. We use the following
        /// 3 step process to try to find a suitable
        /// setup for a certain language and schema.
        /// <para>#1 Users Language, Users Schema</para>
        /// <para>#2 Default Language, Users Schema</para>
        /// <para>#3 Default Language, Default Schema</para>
        /// If none of above is successful, then we return null so that the programmer choses what to
        /// do. i.e. Throw an exception, etc.
        /// </summary>
        /// <param name="mSQL">SQL statement to perform to get setup table.</param>
        /// <returns>returns the rrDbDataReader when finds suitable setings. Null if none found.</returns>
        public rrDbDataReader GetFromSchemaLanguage(string mSQL, string table)
        {
            return GetFromSchemaLanguage(mSQL, table, String.Empty);
        }

        /// <summary>
        /// The supplied SQL must end inside a WHERE clause, because " AND table.language = ..." is
        /// appended to it. The table name qualifies the columns, so joined queries stay
        /// unambiguous.
        /// </summary>
        public rrDbDataReader GetFromSchemaLanguage(string mSQL, string table
            , string OrderBy)
        {
            ClientSettings.Log.LogEvent("Get From Schema/Language");
            rrDbDataReader ds;

            string test = mSQL + " AND "
                + table + ".language = '" + SqlFunc.Escape(ClientSettings.UserLanguage) + "' AND "
                + table + ".schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "' "
                + OrderBy;

            ds = sqlCon.Query(test);
            // The open reader is handed back on a hit, and the caller must close it. A miss is
            // closed here before the next attempt.
            if (ds.HasRows) return ds;
            ds.Close();


            test = mSQL + " AND "
                + table + ".language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND "
                + table + ".schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "' "
                + OrderBy;

            ds = sqlCon.Query(test);
            if (ds.HasRows) return ds;
            ds.Close();


            test = mSQL + " AND "
                + table + ".language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND "
                + table + ".schema = '" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "' "
                + OrderBy;

            ds = sqlCon.Query(test);
            if (ds.HasRows) return ds;
            ds.Close();


            return null;
        }

        /// <summary>
        /// GetFromUserProfile()
        /// From the Supplied SQL, use the 
        /// User Name and User profiles to try and 
        /// get the most suitable Settings. We use the following
        /// 3 step process to try to find a suitable
        /// setting for a certain user or profile.
        /// <para>#1 Users User Name</para>
        /// <para>#2 Users Profile</para>
        /// <para>#3 Default Profile (should have no Name)</para>
        /// If none of above is successful, then we return null so that the programmer choses what to
        /// do. i.e. Throw an exception, etc.
        /// </summary>
        /// <param name="mSQL">SQL statement to perform to get setup table.</param>
        /// <returns>returns the rrDbDataReader when finds suitable setings. Null if none found.</returns>
        public rrDbDataReader GetFromUserProfile(string mSQL)
        {
            return GetFromUserProfile(mSQL, String.Empty);
        }

        /// <summary>
        /// The supplied SQL must end inside a WHERE clause. The user name is tried first, then each
        /// profile in the order of ClientSettings.UserProfiles, then the '*' profile.
        /// </summary>
        public rrDbDataReader GetFromUserProfile(string mSQL, string OrderBy)
        {
            ClientSettings.Log.LogEvent("Get From User/Profile");
            rrDbDataReader ds;

            string test = mSQL + " AND username = '" + SqlFunc.Escape(ClientSettings.UserName) + "' "
                + OrderBy;

            ds = sqlCon.Query(test);
            if (ds.HasRows) return ds;
            ds.Close();

            foreach (string Profile in ClientSettings.UserProfiles)
            {
                test = mSQL + " AND profile = '" + SqlFunc.Escape(Profile) + "' " + OrderBy;

                ds = sqlCon.Query(test);
                if (ds.HasRows) return ds;
                ds.Close();
            }

            // '*' is the catch-all profile, the same value that the user and profile lookup lists
            // offer as "All".
            test = mSQL + " AND profile = '*' " + OrderBy;

            ds = sqlCon.Query(test);
            if (ds.HasRows) return ds;
            ds.Close();


            return null;
        }


        
    }
}
