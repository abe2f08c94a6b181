/*
 * Supplies a PostgreSQL password to client tools in one of two ways: a pgpass.conf file in the
 * user's application data postgresql folder, or the PGPASSWORD environment variable. The file path
 * is recomputed from the environment on each call, so Exists, creation and removal all use the
 * same location. Creation writes a single wildcard line that matches any host, port and database
 * for the given user.
 */
using System;
using System.IO;

namespace VelvoVex.Postgresql
{
    public class PGPassword
    {
        #region Private Constants

        const string pgPassEnvVar = "PGPASSWORD";
        const string pgPassFilename = "pgpass.conf";
        const string pgDir = "postgresql";

        #endregion

        #region Constructors and Destructor

        public PGPassword()
        {            
        }
        #endregion        

        public bool Exists
        {
            get
            {
                return File.Exists(getFullPath());
            }
        }

        #region Private Functions
        private string getFullPath()
        {
            string pgpass = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            pgpass = Path.Combine(pgpass, pgDir);
            pgpass = Path.Combine(pgpass, pgPassFilename);
            return pgpass;
        }

        private void ensurePostgreSqlDirectoryExits()
        {
            string pgDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            pgDirectory = Path.Combine(pgDirectory, pgDir);
            if (!Directory.Exists(pgDirectory))
            {
                Directory.CreateDirectory(pgDirectory);
            }
        }

        /// <summary>
        /// pgpass.conf separates fields with colons, so backslashes are doubled first and colons
        /// escaped after. In the reverse order, the backslash added before each colon would be
        /// doubled too. For example, a:b\c becomes a\:b\\c.
        /// </summary>
        private static string escapePgPassField(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace(":", "\\:");
        }
        #endregion

        #region Public Functions

        #region Password File
        public void CreatePasswordFile(string user, string pass)
        {
            ensurePostgreSqlDirectoryExits();
            string pgpass = getFullPath();

            // StreamWriter opened on a path overwrites any existing file, so earlier entries in it
            // are lost.
            StreamWriter sr = new StreamWriter(pgpass);
            sr.WriteLine("*:*:*:" + escapePgPassField(user) + ":" + escapePgPassField(pass));
            sr.Close();
        }

        public void RemovePasswordFile()
        {   
            if (Exists)
            {
                File.Delete(getFullPath());
            }
        }
        #endregion

        #region Environment Variable
        public void CreateEnvironmentVariable(string pass)
        {
            // The Process target affects only this process and the child processes it starts
            // afterwards.
            CreateEnvironmentVariable(pass, EnvironmentVariableTarget.Process);
        }

        public void RemoveEnvironmentVariable()
        {
            RemoveEnvironmentVariable(EnvironmentVariableTarget.Process);
        }

        public void CreateEnvironmentVariable(string pass, EnvironmentVariableTarget target)
        {
             Console.WriteLine("Password environment variable : Set");
             Environment.SetEnvironmentVariable(pgPassEnvVar, pass, target);
        }

        public void RemoveEnvironmentVariable(EnvironmentVariableTarget target)
        {
            Console.WriteLine("Password environment variable : Clear");
            // Setting the value to an empty string deletes the variable rather than leaving it
            // defined and empty.
            Environment.SetEnvironmentVariable(pgPassEnvVar, string.Empty, target);
        }     
        #endregion

        #endregion
    }
}
