using System;
using System.Diagnostics;
using System.IO;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>
	/// The VU download tools' settings (part 013), kept in the local flags table (user "*") and read
	/// through the connection LoadFlags was given; before that, their defaults.
	/// </summary>
	public partial class tmSettings
	{
		public const string FlagVUDeviceRemoveUploadedFiles = "VUDeviceRemoveUploadedFiles";
		public const string FlagVUDeviceArchiveUploadedFiles = "VUDeviceArchiveUploadedFiles";
		public const string FlagVUDeviceArchiveDirectory = "VUDeviceArchiveDirectory";
		public const string FlagVUDeviceValnenixListener = "VUDeviceValnenixListener";
		public const string FlagVUDriveAutoPlayOff = "VUDriveAutoPlayOff";
		public const string FlagVUDeviceLogFile = "VUDeviceLogFile";

		static bool VUFlag(string name, bool defaultValue)
		{
			return sqlCon == null ? defaultValue : new Flags(sqlCon).GetFlagBool(Flags.defaultUser, name, defaultValue);
		}

		/// <summary>A download key's files are deleted once imported.</summary>
		public static bool VUDeviceRemoveUploadedFiles { get { return VUFlag(FlagVUDeviceRemoveUploadedFiles, true); } }

		/// <summary>A download key's files are copied to VUDeviceArchiveDirectory once imported.</summary>
		public static bool VUDeviceArchiveUploadedFiles { get { return VUFlag(FlagVUDeviceArchiveUploadedFiles, true); } }

		public static string VUDeviceArchiveDirectory
		{
			get
			{
				string directory = sqlCon == null ? string.Empty : new Flags(sqlCon).GetFlag(FlagVUDeviceArchiveDirectory);
				return directory == string.Empty ? GetDefaultVUDeviceArchiveDirectory() : directory;
			}
		}

		/// <summary>The VU device listener also listens for Valnenix devices.</summary>
		public static bool VUDeviceValnenixListener { get { return VUFlag(FlagVUDeviceValnenixListener, true); } }

		/// <summary>The program turned the drives' autorun off (and turns it on again).</summary>
		public static bool VUDriveAutoPlayOff { get { return VUFlag(FlagVUDriveAutoPlayOff, false); } }

		/// <summary>The VU device listener's log is also written to a file.</summary>
		public static bool VUDeviceLogFile { get { return VUFlag(FlagVUDeviceLogFile, false); } }

		public static string GetDefaultVUDeviceArchiveDirectory()
		{
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ServiceProductName), "VU Archive");
		}

		public static void SetVUDevice(SqlConnection con, bool removeUploadedFiles, bool archiveUploadedFiles, string archiveDirectory)
		{
			Flags flags = new Flags(con);
			flags.SaveFlag(FlagVUDeviceRemoveUploadedFiles, removeUploadedFiles.ToString());
			flags.SaveFlag(FlagVUDeviceArchiveUploadedFiles, archiveUploadedFiles.ToString());
			flags.SaveFlag(FlagVUDeviceArchiveDirectory, archiveDirectory);
		}

		public static void SetVUDriveAutoPlay(SqlConnection con, bool autoPlayOff)
		{
			new Flags(con).SaveFlag(FlagVUDriveAutoPlayOff, autoPlayOff.ToString());
		}
	}

	public partial class tmFunctions
	{
		// The Valnenix desktop programs that hold the same device as the VU tools.
		const string DigiConnectProcess = "digiConnect";
		const string DigiAuthenticateProcess = "digiAuthenticate";

		public static bool IsDigiConnectRunning() { return Process.GetProcessesByName(DigiConnectProcess).Length > 0; }
		public static bool IsDigiAuthenticateConnectRunning() { return Process.GetProcessesByName(DigiAuthenticateProcess).Length > 0; }
		public static void ShutdownDigiConnect() { Shutdown(DigiConnectProcess); }
		public static void ShutdownDigiAuthenticate() { Shutdown(DigiAuthenticateProcess); }

		static void Shutdown(string processName)
		{
			foreach (Process process in Process.GetProcessesByName(processName))
			{
				process.Kill();
				process.WaitForExit(5000);
			}
		}
	}
}
