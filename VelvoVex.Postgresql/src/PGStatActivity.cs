/*
 * Reads PostgreSQL's pg_stat_activity view through a SqlConnection and turns each row into a
 * read-only snapshot of one server process: its process id, user, database, client address and
 * port, and current query. The constructor is private, so instances come only from
 * GetCurrentActivity, which sets the fields directly while reading rows. The result is a
 * point-in-time copy and does not refresh.
 */
using System.Collections.Generic;
using System.Text;
using VelvoVex.SQL;

namespace VelvoVex.Postgresql
{
    public class PGStatActivity
    {
        private int procpid;
        private string usename;
        private string datname;
        private string client_addr;
        private int client_port;
        private string current_query;

        private PGStatActivity()
        {
        }

        public int ProcessID
        {
            get
            {
                return procpid;
            }
        }

        public string Username
        {
            get
            {
                return usename;
            }
        }

        public string DatabaseName
        {
            get
            {
                return datname;
            }
        }

        public string ClientAddress
        {
            get
            {
                return client_addr;
            }
        }

        public int ClientPort
        {
            get
            {
                return client_port;
            }
        }

        public string CurrentQuery
        {
            get
            {
                return current_query;
            }
        }

        /// <summary>
        /// Retrieve a list of all current activity
        /// </summary>
        public static PGStatActivity[] GetCurrentActivity(SqlConnection sqlCon)
        {
            List<PGStatActivity> retList = new List<PGStatActivity>();
            
            // client_addr is cast to varchar so the reader can return it with GetString instead of
            // as a network address type.
            string sql = @"SELECT procpid, usename, datname, client_addr::varchar, client_port, current_query ";
            sql +=         "FROM pg_stat_activity";
            
            rrDbDataReader reader = sqlCon.Query(sql);

            while(reader.Read())
            {
                PGStatActivity stat = new PGStatActivity();

                // procpid is read without a null test. Null text columns become empty strings, so
                // callers never get null from these properties.
                stat.procpid        = reader.GetInt32(0);
                stat.usename        = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                stat.datname        = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                stat.client_addr    = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                // A null client_port becomes -1, so callers must test for -1 rather than for null
                // or zero.
                stat.client_port    = reader.IsDBNull(4) ? -1 : reader.GetInt32(4);
                stat.current_query  = reader.IsDBNull(5) ? string.Empty : reader.GetString(5);

                retList.Add(stat);
            }
            reader.Close();

            // If the view returns no rows, the loop never runs and an empty array is returned, not
            // null.
            return retList.ToArray();
        }
    }
}
