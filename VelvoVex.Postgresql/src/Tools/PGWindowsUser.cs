using System;
using System.Security.Cryptography;

namespace VelvoVex.Postgresql.Tools
{
    /// <summary>
    /// The Windows account the PostgreSQL service runs under. The constructor adds it (net user),
    /// or gives an existing one a new password, so that Password is the account's password.
    /// </summary>
    public class PGWindowsUser
    {
        private const string username = "postgres";
        private string password;

        public PGWindowsUser()
        {
            byte[] b = new byte[12];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(b);
            password = "Pg" + Convert.ToBase64String(b).Replace('/', '9').Replace('+', '8');

            string args = "user " + username + " \"" + password + "\"";
            try
            {
                CommandLine.Run("net", args);
            }
            catch (Exception)
            {
                PGLog.LogEvent("Add windows user : " + username);
                CommandLine.Run("net", args + " /add /passwordchg:no /expires:never");
            }
        }

        public string Username
        {
            get { return username; }
        }

        public string Password
        {
            get { return password; }
        }
    }

    /// <summary>Directory rights on Windows (icacls).</summary>
    public class FilePermissions
    {
        /// <summary>Gives the user full control of the directory, its files and subdirectories.</summary>
        public static void SetPermisson(string directory, string username)
        {
            CommandLine.Run("icacls", "\"" + directory + "\" /grant " + username + ":(OI)(CI)F /T");
        }
    }
}
