/*
 * Gives Windows Forms tools one call to require administrator rights. It returns true straight
 * away when the process already has them; otherwise it explains the problem in a message box and,
 * on major version 6 or above, offers to relaunch elevated.
 */
using System;
using System.Windows.Forms;

namespace VelvoVex.Tools
{
    public class RTApplication
    {
        public RTApplication()
        {
        }

        public static bool RunningAsAdmin
        {
            get { return OperatingSystemInfo.IsAdmin(); }
        }

        /// <summary>
        /// Returns false in every case except the already-admin one, including when the user
        /// accepts elevation: a new elevated process has then been started and Application.Exit
        /// requested, so false means the current operation should not go ahead. ApplicationName is
        /// used as the caption and inside the message.
        /// </summary>
        public static bool EnsureRunningAsAdmin(string ApplicationName)
        {
            if (RunningAsAdmin)
                return true;

            string line1 = ApplicationName;
            string line2 = ApplicationName;
            line2 += " needs to be running Elevated to Perform this Operation";
            line2 += System.Environment.NewLine;
            line2 += System.Environment.NewLine;

            if (OperatingSystemInfo.IsVista)
            {
                line2 += "Do you want to Elevate to Administrator level for this application?";
                if (MessageBox.Show(line2, line1, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // RestartElevated returns without exiting if the elevated process could not be
                    // started, so false here does not by itself mean the application is closing.
                    OperatingSystemInfo.RestartElevated();
                    return false;
                }
            }
            else
            {
                line2 += "This application is not running as an Administrator, and as such, ";
                line2 += ApplicationName;
                line2 += " does not have permissions to perform the selected operation.";

                MessageBox.Show(line2, line1);
            }

            return false;
        }
    }
}
