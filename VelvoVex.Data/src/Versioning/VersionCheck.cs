/*
 * Compares version numbers stored as flags against the running application or the required
 * database version, showing a modal upgrade form and returning false when the caller should stop.
 * Both checks read the flag through Flags, parse it with CommonFunctions.GetVersion, and log and
 * show a message when the flag is empty.
 */
using System;
using System.Windows.Forms;

namespace VelvoVex.Data.Versioning
{
	/// <summary>
	/// Summary description for VersionCheck.
	/// </summary>
	public class VersionCheck
	{
		public static bool CheckAppVersion(Linkage L,string Product,Version AppVersion,string UpgradeUrl)
		{
			// Passes UpdateFlags as true, so a newer application raises the stored version.
			return CheckAppVersion(L,Product,AppVersion,UpgradeUrl,true);
		}

		public static bool CheckAppVersion(Linkage L,string Product,Version AppVersion,string UpgradeUrl,bool UpdateFlags)
		{
			Flags aF = new Flags(L);
			
			string strVersion = string.Empty;
			Version ShortVersion;

			// look up last accepted version
			strVersion = aF.GetFlag(Product + " version");
			if (strVersion == string.Empty)
			{
				string msg = "Cannot determine the required application version!";
				ClientSettings.Log.LogEvent(msg);
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(msg);
				return false;
			}

			ShortVersion = CommonFunctions.GetVersion(strVersion);
			if (ShortVersion < AppVersion)
			{
				if (UpdateFlags)
				{
					Version nextVersion = new Version(AppVersion.Major,AppVersion.Minor,AppVersion.Build);
					aF.UpdateFlag(Product + " version",nextVersion.ToString());
				}
			}
			else
			{
				// The stored version is ahead of this build, so the modal form blocks until closed
				// and the check fails.
				if (ShortVersion > AppVersion)
				{
					frmAppUpgrade upgradeForm = new frmAppUpgrade(Product,UpgradeUrl,ShortVersion);
					upgradeForm.StartPosition = FormStartPosition.CenterScreen;
					upgradeForm.ShowDialog();
					return false;
				}
			}
			return true;
		}

		public static bool CheckDatabaseVersion(Linkage L,Version ReqVersion,string UpgradeUrl)
		{
			Flags aF = new Flags(L);
			
			string strVersion = string.Empty;
			Version DbVersion;

			// look up current DB version
			strVersion = aF.GetFlag("db_structure_version");
			if (strVersion == string.Empty)
			{
				string msg = "Cannot determine the version of the current database!";
				ClientSettings.Log.LogEvent(msg);
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(msg);
				return false;
			}

			DbVersion = CommonFunctions.GetVersion(strVersion);
			// Only an older database fails; an equal or newer one passes.
			if (DbVersion < ReqVersion)
			{
				frmDbUpgrade upgradeForm = new frmDbUpgrade("The Database",UpgradeUrl,ReqVersion);
				upgradeForm.StartPosition = FormStartPosition.CenterScreen;
				upgradeForm.ShowDialog();
				return false;
			}
			return true;
		}
	}
}
