using System;
using TM.Settings;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// Reports a step of the PostgreSQL setup or upgrade (PGInstaller, PGSetup).
    /// </summary>
    public delegate void PGInstallerStatus(object sender, EventArgs e, string stateDesc);

    /// <summary>
    /// The product details the PostgreSQL setup and the connect dialog show: the program's own
    /// settings (TM.Settings), read when asked.
    /// </summary>
    public class PGSetupConfig
    {
        public static string ProductName
        {
            get { return tmSettings.ServiceProductName; }
        }

        public static int ClientID
        {
            get { return tmSettings.ClientID; }
        }

        public static string CompanyCode
        {
            get { return tmCompany.CompanyCode; }
        }

        public static string SupportEmail
        {
            get { return tmSettings.SupportEmail; }
        }
    }
}
